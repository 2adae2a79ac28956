/*
 * Loads the taste entries of one sheet line and looks up a single taste's qty_dou.
 * GetPrintDetailTaste runs a private query against both the live pos_detailtaste table and its
 * _bak copy, each joined to bi_taste. It merges the two results and converts them with ToModel
 * from PrintDetailTasteCommon. GetQtyDou is a separate lookup that reads bi_taste directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MySql.Data.MySqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL
{

    /// <summary>
    /// 数据访问类:PrintDetailTaste
    /// </summary>
    public class PrintDetailTasteManager : PrintDetailTasteCommon,IPrintDetailTasteManager
    {
        #region  MyRegion


        /// <summary>
        /// 得到一个实体对象
        /// </summary>
        public  List<MILELOR.Food.Model.pos_detailtaste> GetPrintDetailTaste(int softid, string sheetno, int sheetsort)
        {
            DataTable dt = GetPrintDetailTasteTable(softid, sheetno, sheetsort);
            var myModel = ToModel(dt);
            // A null from ToModel is passed on, so callers can get null as well as an empty list.
            if (myModel == null)
            {
                return null;
            }
            return myModel;
        }
        

        
        /// <summary>
        /// 得到一个实体对象
        /// </summary>
        private DataTable GetPrintDetailTasteTable(int softid, string sheetno, int sheetsort)
        {
            StringBuilder s= new StringBuilder();
            s.Append("select a.softid,a.sheet_no,a.sheet_sort,a.taste_no,a.teste_txt,a.add_range,b.taste_type,b.qty_dou,b.add_type  ");
            s.Append("from pos_detailtaste a,bi_taste b  ");
            // The join is an inner join on softid and taste_no, so an entry whose taste_no has no
            // bi_taste row for the same store is left out.
            s.Append(" where a.softid=b.softid and a.taste_no=b.taste_no and a.softid=@softid and  a.sheet_no=@sheet_no and a.sheet_sort=@sheet_sort  ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4)};
            parameters[0].Value = softid;
            parameters[1].Value = sheetno;
            parameters[2].Value = sheetsort;
            // Queries the live table first; its result is kept even if the backup query returns
            // nothing.
            DataTable dt = DBHelperMySQL.QueryTable(s.ToString(), parameters);
            // 查询历史的备份数据

            StringBuilder s1 = new StringBuilder();
            s1.Append("select a.softid,a.sheet_no,a.sheet_sort,a.taste_no,a.teste_txt,a.add_range,b.taste_type,b.qty_dou,b.add_type  ");
            s1.Append("from pos_detailtaste_bak a,bi_taste b  ");
            s1.Append(" where a.softid=b.softid and a.taste_no=b.taste_no and a.softid=@softid and  a.sheet_no=@sheet_no and a.sheet_sort=@sheet_sort  ");
            // Runs the same filter against the backup table, reusing the same parameter objects
            // and values.
            DataTable dt1 = DBHelperMySQL.QueryTable(s1.ToString(), parameters);
            // When the backup has no rows, only the live rows are returned. Otherwise the live
            // rows are merged into the backup table and the backup table is returned.
            if (dt1 != null && dt1.Rows.Count > 0)
            {
                bool isprimarykey = false;
                // Merge with preserveChanges false and MissingSchemaAction.AddWithKey brings dt's
                // rows and any missing columns or key information into dt1.
                dt1.Merge(dt, isprimarykey, MissingSchemaAction.AddWithKey);
                return dt1;
            }
            return dt;
        }
        /// <summary>
        /// 获取口味的qty_dou
        /// </summary>
        public string GetQtyDou(MILELOR.Food.Model.pos_detailtaste model)
        {
            StringBuilder s = new StringBuilder();
            s.Append("select qty_dou from bi_taste  ");
            s.Append(" where softid=@softid and taste_no=@taste_no");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@taste_no", MySqlDbType.VarChar,3)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.taste_no;

            DataTable dt = DBHelperMySQL.QueryTable(s.ToString(), parameters);
            string qty_dou = "";
            // The null-conditional checks make a null table or no matching row give the empty
            // string, not an exception.
            if (dt?.Rows?.Count > 0)
            {
                // Only the first row is read, since softid and taste_no are expected to pick out
                // one taste.
                qty_dou = Utils.ToStringEx(dt.Rows[0]["qty_dou"]);
            }
            return qty_dou;
        }
        #endregion
    }
}
