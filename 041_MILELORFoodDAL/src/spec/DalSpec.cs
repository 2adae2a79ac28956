/*
 * Reads from MySQL the price-comparison results in effect today for one softid, either as a list
 * or as the single entry for an item id. The single lookup calls the list method and searches the
 * result in memory, so each lookup runs a full query for that softid. Both methods catch
 * MySqlException and log it, so a database error yields null or an empty list rather than an
 * exception.
 */
using System.Collections.Generic;

using MILELOR.DBUtility;
using MySql.Data.MySqlClient;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model.spec;
using System.Text;
using MILELOR.Utility;
namespace MILELOR.Food.DAL.spec
{
    /// <summary>
    /// 指定模式
    /// </summary>
    public class DalSpec : IDalSpec
    {
        #region spec_currentprice_result 获取指定的数据

        /// <summary>
        /// 获取当前适合的比价结果
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="item_id">明细Id</param>
        /// <returns></returns>
        public MILELOR.Food.Model.spec.spec_currentprice_result GetSpec_currentprice_result(int softid, string branch_jg, int item_id = 0)
        {
            var result = (MILELOR.Food.Model.spec.spec_currentprice_result)null;
            try
            {
                // An item_id of zero or less, which includes the default, returns null without
                // querying.
                if (item_id <= 0)
                {
                    return result;
                }
                var models = GetListSpec_currentprice_result(softid);
                if (models != null && models.Count > 0)
                {
                    // List.Find returns the first entry with this item_id, or null when none
                    // matches.
                    result = models.Find(x => x.item_id == item_id);
                    return result;
                }

            }
            catch (MySqlException ex)
            {
                Log.WriteLog(typeof(DalSpec), ex);
            }

            return result;
        }
        #endregion

        #region List<spec_currentprice_result> 获取列表数据
        /// <summary>
        /// 获取 当前适合的比价结果 列表 
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public List<MILELOR.Food.Model.spec.spec_currentprice_result> GetListSpec_currentprice_result(int softid)
        {
            // Starts empty, so a MySqlException during the query returns an empty list.
            var result = new List<MILELOR.Food.Model.spec.spec_currentprice_result>();

            try
            {
                StringBuilder Sql = new StringBuilder();
                // curdate() has no time part, so the window is inclusive of start_time and
                // end_time dates; rows are limited to the given softid.
                Sql.Append(@"select  * from spec_currentprice_result  where  curdate() between start_time and end_time ");
                Sql.Append(" and softid=@softid ");
                // softid is bound by name as a MySqlParameter, and JsonHelp.DataTableChangeList
                // turns the returned table into model objects.
                result = JsonHelp.DataTableChangeList<MILELOR.Food.Model.spec.spec_currentprice_result>(DBHelperMySQL.QueryTable(Sql.ToString(), new MySqlParameter[] { new MySqlParameter("@softid", softid) }));

            }
            catch (MySqlException ex)
            {
                Log.WriteLog(typeof(DalSpec), ex);
            }

            return result;
        }
        #endregion
    }
}
