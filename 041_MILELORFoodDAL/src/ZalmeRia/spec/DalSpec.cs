/*
 * Looks up current-price rows that are active now for a softid. GetListSpec_currentprice_result
 * loads all such rows at once, and GetSpec_currentprice_result filters that list in memory for one
 * item_id.
 */
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using System.Data.Common;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model.spec;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.ZalmeRia.spec
{
    public class DalSpec : IDalSpec
    {
        /// <summary>
        /// 特价菜
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="item_id"></param>
        /// <returns></returns>
        public spec_currentprice_result GetSpec_currentprice_result(int softid, string branch_jg, int item_id = 0)
        {
            spec_currentprice_result result = null;
            try
            {
                // An item_id of zero or less, including the default, returns null without running
                // a query.
                if (item_id <= 0)
                {
                    return result;
                }

                List<spec_currentprice_result> listData = GetListSpec_currentprice_result(softid);

                if (listData != null && listData.Count > 0)
                {
                    // Find returns the first row with this item_id, or null when there is none.
                    // Only SqlException is caught, so other exceptions reach the caller.
                    result = listData.Find(x => x.item_id == item_id);
                    return result;
                }
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(DalSpec), ex);
            }

            return result;
        }

        #region  新零售APP
        /// <summary>
        /// 获取特价
        /// </summary>
        /// <returns></returns>
        public List<spec_currentprice_result> GetListSpec_currentprice_result(int softid)
        {
            List<spec_currentprice_result> list = new List<spec_currentprice_result>();
            try
            {

                StringBuilder strSql = new StringBuilder();
                // A row counts as active when GETDATE() lies between start_time and end_time. On a
                // SqlException the empty list is returned.
                strSql.AppendFormat("select  * from spec_currentprice_result  where  GETDATE() between start_time and end_time and softid={0} ",softid);
                list = JsonHelp.DataTableChangeList<spec_currentprice_result>(new DbHelper(softid).QueryTable(strSql.ToString()));

            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(DalSpec), ex);
            }
            return list;
        }

        #endregion
    }
}
