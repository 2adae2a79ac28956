using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    /// 数据清理流程
    /// </summary>
    public class DalDataClearFlow
    {
        /// <summary>
        /// Saves the clear flows got from the server in one transaction and sets the shop's
        /// data-clear version (sys_system 1007) to the highest clear_ver among them.
        /// </summary>
        public void Insert(List<data_clear_flow> param)
        {
            if (param?.Count > 0)
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Down))
                {
                    try
                    {
                        helper.BeginTransaction();
                        foreach (data_clear_flow item in param)
                        {
                            helper.ExecuteNonQuery("insert into data_clear_flow(softid,clear_ver,clear_type,last_date)values(@softid,@clear_ver,@clear_type,@last_date)",
                                new SQLiteParameter("@softid", (object)item.softid),
                                new SQLiteParameter("@clear_ver", (object)item.clear_ver),
                                new SQLiteParameter("@clear_type", string.Format("{0}", item.clear_type)),
                                new SQLiteParameter("@last_date", string.Format("{0}", item.last_date)));
                        }
                        helper.ExecuteNonQuery("update sys_system set sys_value=@sys_value where softid=@softid and sys_id='1007'",
                            new SQLiteParameter("@sys_value", param.Max(m => m.clear_ver).ToString()),
                            new SQLiteParameter("@softid", (object)param[0].softid));
                        helper.CommitTransaction();
                    }
                    catch (System.Exception ex)
                    {
                        helper.RollbackTransaction();
                        Log.WriteLog(this.GetType(), ex);
                    }
                }
            }
        }
    }
}
