/*
 * Reads rows from bi_distprc for one softid through a DbHelper bound to that softid. It returns
 * either one item's price of a given type for a branch, or all rows of one branch mapped with the
 * inherited ToModel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.ZalmeRia
{
    public class DalDistPrc : DistPrcCommon, IDalDistPrc
    {
        /// <summary>
        /// 分店或总部（*）的时价
        /// </summary>
        public DataTable GetbranchPrice(bi_distprcParam param)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select item_prc,prc_type from bi_distprc");
            // Rows for the given branch and rows with branch_no '*' both match, so the table can
            // hold more than one price for the item, and no ordering is applied.
            strSql.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*')");
            strSql.Append(" and item_id=@item_id and prc_type=@prc_type");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@item_id", SqlDbType.Int,4),
					new SqlParameter("@prc_type",SqlDbType.VarChar,10)};
            parameters[0].Value = param.softid;
            parameters[1].Value = param.branch_no;
            parameters[2].Value = param.item_id;
            parameters[3].Value = param.prc_type;

            DbHelper sysDB = new DbHelper((int)param.softid);
            return sysDB.QueryTable(strSql.ToString(), parameters);
        }

        public List<bi_distprcParam> GetRedisData(int softid, string branch_jg)
        {
            List<bi_distprcParam> result = new List<bi_distprcParam>();
            try
            {
                // Only rows whose branch_no matches branch_jg exactly are loaded, so '*' rows are
                // included only when branch_jg itself is '*'.
                string sql = string.Format("select * from bi_distprc where softid={0} and branch_no=@branch_no", softid);
                // A null branch_jg is sent as an empty string.
                SqlParameter[] parameters = { new SqlParameter("@branch_no", branch_jg ?? string.Empty) };
                var dt = new DbHelper(softid).QueryTable(sql, parameters);
                result = ToModel(dt);
            }
            catch (Exception ex)
            {
                // Errors are logged and then rethrown with their original stack.
                Log.WriteLog(this.GetType(), ex);
                throw;
            }
            return result;
        }
    }
}
