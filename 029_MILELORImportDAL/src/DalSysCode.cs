/*
 * Loads the code_no/code_value pairs of one code_type from sys_code where is_system is '2'. It
 * merges global rows stored under softid 0 with rows for the caller's softid and returns them as a
 * DataTable.
 */
using MILELOR.DBUtility;
using System;
using System.Text;
using System.Data;
using System.Data.SQLite;
using MILELOR.Utility;
using MILELOR.Import.Model;

namespace MILELOR.Import.DAL
{
    public class DalSysCode
    {

        /// <summary>
        /// 获取系统编码
        /// </summary>
        /// <param name="sCodeType">获取的类型</param>
        /// <returns>从数据库中获取数据</returns>
        public DataTable GetSysCodeValue(int softId, string sCodeType)
        {
            DataTable dt = null;
            using (DbHelperSQLite dbhelper = new DbHelperSQLite(DbOperate.Query))
            {
                dbhelper.OpenConnection();
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select code_no,code_value from ");
                // The global half is narrowed by item_ver only when SysPara.posTrade is not blank;
                // the softid half never is. UNION drops duplicate pairs, so a code defined
                // identically in both halves appears once.
                strSql.Append("(select code_no,code_value from  sys_code where softid=0  and code_type=@code_type  and is_system='2'");
                if (!string.IsNullOrWhiteSpace(SysPara.posTrade))
                    strSql.AppendFormat(" and item_ver=@item_ver ", SysPara.posTrade);
                strSql.Append(@"union  ");
                strSql.Append(@"select code_no,code_value from  sys_code where softid=@softid  and code_type=@code_type and is_system='2'");
                strSql.Append(")aa ");
                SQLiteParameter[] parameters ={
                            new SQLiteParameter("@softid",System.Data.DbType.Int32),
                             new SQLiteParameter("@code_type",System.Data.DbType.String,20)};
                parameters[0].Value = softId;
                parameters[1].Value = sCodeType;
                // Uses the same test as the SQL branch above, so the third parameter is added
                // exactly when @item_ver appears in the query text.
                if (!string.IsNullOrWhiteSpace(SysPara.posTrade))
                {
                    Array.Resize(ref parameters, 3);
                    parameters[2] = new SQLiteParameter("@item_ver", System.Data.DbType.String);
                    parameters[2].Value = SysPara.posTrade;
                }
                dt = dbhelper.ExecuteDataTable(strSql.ToString(), parameters);
            }
            return dt;
        }
    }
}
