/*
 * Reads the cooking-method (taste) entries attached to one sheet line, plus the per-taste qty_dou
 * value from bi_taste. GetPrintDetailTaste joins pos_detailtaste with bi_taste so each entry
 * carries its taste_type, qty_dou and add_type, then maps the table through the inherited ToModel.
 * GetQtyDou reads the single qty_dou of one taste number as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using System.Data.SqlClient;
using System.Data.Common;
using System.Data;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.ZalmeRia
{
    public class PrintDetailTasteManager : PrintDetailTasteCommon, IPrintDetailTasteManager
    {
        /// <summary>
        /// 打印做法 
        /// </summary>
        /// <returns></returns>
        public List<pos_detailtaste> GetPrintDetailTaste(int softid, string sheetno, int sheetsort)
        {

            DataTable dt = GetPrintDetailTasteTable(softid, sheetno, sheetsort);
            List<pos_detailtaste> parms = ToModel(dt);
            return parms;
        }

        /// <summary>
        /// 获取打印份数
        /// </summary>
        /// <returns></returns>
        public string GetQtyDou(pos_detailtaste model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select qty_dou from bi_taste  ");
            strSql.Append(" where softid=@softid and taste_no=@taste_no");
            SqlParameter[] parameters = new SqlParameter[]{     
                                            new SqlParameter("@softid", SqlDbType.Int,4), 
                                            new SqlParameter("@taste_no", SqlDbType.VarChar,3)
                                            };
            parameters[0].Value = model.softid;
            parameters[1].Value = model.taste_no;

            DbHelper helper = new DbHelper(model.softid);
            DataTable dt = helper.QueryTable(strSql.ToString(), parameters);
            string result = string.Empty;
            // Returns an empty string when the taste number has no row; with several rows, only
            // the first is read.
            if (dt != null && dt.Rows.Count > 0)
            {
                result = dt.Rows[0]["qty_dou"].ToStringEx();
            }
            return result;

        }

        private DataTable GetPrintDetailTasteTable(int softid, string sheetno, int sheetsort)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select a.softid,a.sheet_no,a.sheet_sort,a.taste_no,a.teste_txt,a.add_range,b.taste_type,b.qty_dou,b.add_type  ");
            strSql.Append("from pos_detailtaste a,bi_taste b  ");
            // The inner join drops any pos_detailtaste entry whose taste_no has no bi_taste row
            // under the same softid. No ORDER BY is given, so row order is left to the database.
            strSql.Append(" where a.softid=b.softid and a.taste_no=b.taste_no and a.softid=@softid and  a.sheet_no=@sheet_no and a.sheet_sort=@sheet_sort  ");
            SqlParameter[] parameters = new SqlParameter[]{     
                                            new SqlParameter("@softid", SqlDbType.Int,4), 
                                            new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                                            new SqlParameter("@sheet_sort", SqlDbType.Int,4)
                                            };
            parameters[0].Value = softid;
            parameters[1].Value = sheetno;
            parameters[2].Value = sheetsort;
            try
            {
                DbHelper helper = new DbHelper(softid);
                return helper.QueryTable(strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // Failures propagate to the caller without being logged here.
                throw ex;
            }

        }

    }
}
