/*
 * Reads per-item distribution prices from bi_distprc for one store. One query fetches an item's
 * price of a given type for a branch, also taking rows whose branch_no is '*'; the other loads
 * every row of one branch and maps them to models with ToModel.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using MySql.Data.MySqlClient;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.DBUtility;

namespace MILELOR.Food.DAL.ItemInfo
{
    /// <summary>
    /// 数据表:单品配送价
    /// </summary>
    public class DalDistPrc : DistPrcCommon, IDalDistPrc
    {
        /// <summary>
        /// 根据分店和价格类型获取配送价
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataTable GetbranchPrice(bi_distprcParam param)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("select item_prc,prc_type from bi_distprc");
            // Rows with branch_no '*' apply to any branch, so the result can hold both the
            // branch's own row and a '*' row, in no set order; the caller has to pick between
            // them.
            sbSql.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*')");
            sbSql.Append(" and item_id=@item_id and prc_type=@prc_type");

            MySqlParameter[] mySqlParams ={
                 new MySqlParameter("@softid", MySqlDbType.Int32),
                  new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
                  new MySqlParameter("@item_id", MySqlDbType.Int32),
                   new MySqlParameter("@prc_type", MySqlDbType.VarChar,10)
            };

            mySqlParams[0].Value = param.softid;
            mySqlParams[1].Value = param.branch_no;
            mySqlParams[2].Value = param.item_id;
            mySqlParams[3].Value = param.prc_type;

            // Returns the raw table with item_prc and prc_type columns, not mapped models.
            return DBHelperMySQL.QueryTable(sbSql.ToString(), mySqlParams);
        }
        #region 推redis数据

        /// <summary>
        /// 读取redis数据
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <returns></returns>
        public List<bi_distprcParam> GetRedisData(int softid, string branch_jg)
        {
            List<bi_distprcParam> list = new List<bi_distprcParam>();
            try
            {
                //找出对应的数据
                MySqlParameter[] mySqlParams ={
                    new MySqlParameter("@softid", MySqlDbType.Int32),
                    new MySqlParameter("@branch_no", MySqlDbType.VarChar)
                };
                mySqlParams[0].Value = softid;
                // A null branch becomes an empty string, so it matches rows whose branch_no is
                // empty; '*' rows are not included because this match is exact.
                mySqlParams[1].Value = branch_jg ?? string.Empty;
                DataTable dt = DBHelperMySQL.QueryTable("select * from bi_distprc where softid=@softid and branch_no=@branch_no", mySqlParams);
                list = ToModel(dt);
            }
            catch (Exception ex)
            {
                // Errors are logged and passed on, so a failed load is not mistaken for a store
                // with no prices.
                Log.WriteLog(this.GetType(), ex);
                throw;
            }
            return list;
        }
        #endregion
    }
}
