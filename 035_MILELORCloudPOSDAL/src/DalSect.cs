/*
 * Reads the shift table bi_sect for one softid from the DbOperate.SqLiteDs target and returns
 * sect_no, sect_name and start_time as a DataTable.
 */
using System;
using System.Text;
using System.Data;
using MILELOR.DBUtility;
using System.Data.SQLite;
using MILELOR.Cloud.POS.Model;
namespace MILELOR.Cloud.POS.DAL
{
    public class DalSect
    {
        /// <summary>
        /// 获取班次数据
        /// </summary>
        public DataTable GetModel(Int32 softid)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select sect_no,sect_name,start_time from bi_sect ");
            // Sorted by start_time, so rows come back from the earliest start to the latest.
            strSql.Append(" where softid=@softid  order by  start_time ");
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.SqLiteDs))
            {
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32,4)			};
                parameters[0].Value = softid;
                return db.ExecuteDataTable(strSql.ToString(), parameters);
            }
        }
    }
}
