/*
 * Returns the viptype_no and viptype_name of each vip_typeinfo row for one softid as a DataTable.
 * The integer softid is written directly into the SQL text, and the helper is disposed when the
 * method returns.
 */
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using MILELOR.Utility;
using MILELOR.Import.Model;
using MILELOR.DBUtility;

namespace MILELOR.Import.DAL
{
    public class DalVipType
    {
        /// <summary>
        /// 获取会员类型
        /// </summary>
        /// <param name="softid">系统标识</param>
        public DataTable GetVipType(int softid)
        {
            using (DbHelperSQLite dbHelper = new DbHelperSQLite(DbOperate.Query))
            {
                dbHelper.OpenConnection();
                string strSql = @"select viptype_no,viptype_name from vip_typeinfo where softid=" + softid;
                DataTable dataTable = dbHelper.ExecuteDataTable(strSql);
                return dataTable;
            }
        }
    }
}
