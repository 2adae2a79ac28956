/*
 * Reads the active execution plan row from the sys_exeplan table of the Down database and turns it
 * into a sys_exeplan model. GetModel runs a parameterized query filtered on softid, oper_id and
 * status '01'. It then hands the first returned row to DataRowToModel, which parses the dates and
 * the numeric id from their text form.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using MILELOR.DBUtility;//Please add references
namespace MILELOR.Cloud.POS.DAL
{
	/// <summary>
	/// 数据访问类:sys_exeplan
	/// </summary>
	public class DalSysExeplan
	{
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MILELOR.Cloud.POS.Model.sys_exeplan GetModel(int softid, string oper_id)
        {
            StringBuilder strSql = new StringBuilder();
            DataTable dt = null;
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Down))
            {
                strSql.Append("select softid,oper_id,start_date,end_date,start_time,end_time,status,last_date,last_change from sys_exeplan ");
                // Only rows with status '01' count, and if several match, only the first row
                // returned is used below.
                strSql.Append(" where softid=@softid and oper_id=@oper_id and status='01' ");
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@oper_id", DbType.String,4)};
                parameters[0].Value = softid;
                parameters[1].Value = oper_id;

                dt = db.ExecuteDataTable(strSql.ToString(), parameters);
            }
            // An empty result gives null rather than an empty model, so callers must check for
            // null.
            if (dt != null && dt.Rows.Count > 0)
            {
                return DataRowToModel(dt.Rows[0]);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MILELOR.Cloud.POS.Model.sys_exeplan DataRowToModel(DataRow row)
        {
            MILELOR.Cloud.POS.Model.sys_exeplan model = new MILELOR.Cloud.POS.Model.sys_exeplan();
            if (row != null)
            {
                // A SQL NULL arrives as DBNull, whose ToString is empty, so the empty-text test is
                // what skips NULL columns; non-integer text makes int.Parse throw.
                if (row["softid"] != null && row["softid"].ToString() != "")
                {
                    model.softid = int.Parse(row["softid"].ToString());
                }
                if (row["oper_id"] != null)
                {
                    model.oper_id = row["oper_id"].ToString();
                }
                if (row["start_date"] != null && row["start_date"].ToString() != "")
                {
                    // DateTime.Parse reads the stored text with the current culture and throws
                    // FormatException on text it cannot parse.
                    model.start_date = DateTime.Parse(row["start_date"].ToString());
                }
                if (row["end_date"] != null && row["end_date"].ToString() != "")
                {
                    model.end_date = DateTime.Parse(row["end_date"].ToString());
                }
                // Text columns are copied without the empty check, so a NULL value becomes an
                // empty string.
                if (row["start_time"] != null)
                {
                    model.start_time = row["start_time"].ToString();
                }
                if (row["end_time"] != null)
                {
                    model.end_time = row["end_time"].ToString();
                }
                if (row["status"] != null)
                {
                    model.status = row["status"].ToString();
                }
            }
            return model;
        }
	}
}
