/*
 * Runs a caller's batch of SQL statements as one transaction through DBHelperMySQL.ExecuteSqlTran,
 * and logs a failure instead of throwing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.DBUtility;
using MySql.Data.MySqlClient;
using MILELOR.Utility;

namespace MILELOR.Food.Transfer.DAL
{
    /// <summary>
    /// 下表数据
    /// </summary>
    public class DalDwTabData
    {

        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="listsql"></param>
        public void AddData(List<string> listsql)
        {
            List<string> ls = new List<string>();
            try
            {
                foreach (string sql in listsql)
                {
                    ls.Add(sql);
                }
                DBHelperMySQL.ExecuteSqlTran(ls);
            }
            catch (Exception ex)
            {
                // The log entry holds the error message and every statement, joined by a separator
                // line, and nothing is rethrown, so the caller cannot tell that the batch failed.
                Log.WriteLog(typeof(DalDwTabData), "事务批量执行SQL语句出错  " + ex.Message + "语句：" + string.Join("\r\n下一条:\r\n", listsql));
            }
        }
    }
}
