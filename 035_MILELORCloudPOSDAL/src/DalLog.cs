/*
 * Writes operator-action records into the pos_log table on the unity SQLite connection. AddLog
 * inserts one record on its own connection. AddLogs inserts a list on one connection between
 * BeginTransaction and CommitTransaction, and calls RollbackTransaction when any step in its try
 * block throws. Both fill the same eleven parameters: softid, operator id and jh_no come from
 * SysPara, other_flag is the constant "PC", flow_id is freshly generated per row, and the
 * remaining columns come from the model. Exceptions raised inside the try blocks are logged with
 * Log.WriteLog and not rethrown.
 */
using System;
using System.Data;
using System.Data.SQLite;
using MILELOR.DBUtility;
using MILELOR.Cloud.POS.Model;
using System.Collections.Generic;
using MILELOR.Utility;
using System.Text;

namespace MILELOR.Cloud.POS.DAL
{
    public class DalLog
    {
        /// <summary>
        /// A null model fails at its first member access inside the try, so the exception is logged
        /// and nothing is inserted.
        /// </summary>
        public void AddLog(pos_log model)
        {
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append("insert into pos_log(");
                strSql.Append("softid,flow_id,oper_date,jh_no,other_flag,oper_id,power_id,oper_type,sheet_no,item_id,oper_txt)");
                strSql.Append(" values (");
                strSql.Append("@softid,@flow_id,@oper_date,@jh_no,@other_flag,@oper_id,@power_id,@oper_type,@sheet_no,@item_id,@oper_txt)");
                // The array order must match the index assignments below, because values are set
                // by position and not by name.
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@flow_id", DbType.String,32),
                    new SQLiteParameter("@oper_date", DbType.DateTime),                    
					new SQLiteParameter("@jh_no", DbType.String,2),  
                    new SQLiteParameter("@other_flag", DbType.String,1), 
                    new SQLiteParameter("@oper_id", DbType.String,4),              
					new SQLiteParameter("@power_id", DbType.String,4),
					new SQLiteParameter("@oper_type", DbType.String,2),                    
					new SQLiteParameter("@sheet_no", DbType.String,20),
					new SQLiteParameter("@item_id", DbType.Int32,4),
                    new SQLiteParameter("@oper_txt", DbType.String,200)
                    };
                parameters[0].Value = SysPara.softid;
                // A GUID string is 36 characters, and dropping its four dashes leaves 32 hex
                // digits, which is exactly the declared size of the flow_id parameter.
                parameters[1].Value = System.Guid.NewGuid().ToString().Replace("-", "");
                // The date is bound as text in a fixed "yyyy-MM-dd HH:mm:ss.fff" form, and AddLogs
                // uses the same form, so both paths store identically formatted values.
                parameters[2].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                // A null, empty or whitespace-only SysPara.Jh is stored as "99".
                parameters[3].Value = string.IsNullOrWhiteSpace(SysPara.Jh) ? "99" : SysPara.Jh;
                parameters[4].Value = "PC";
                parameters[5].Value = SysPara.operId;
                parameters[6].Value = model.power_id;
                parameters[7].Value = model.oper_type;
                parameters[8].Value = model.sheet_no;
                parameters[9].Value = model.item_id;
                // Blank text is stored as an empty string, not NULL. Any other text has its single
                // quotes removed, so "it's" is stored as "its".
                if (string.IsNullOrWhiteSpace(model.oper_txt))
                    parameters[10].Value = "";
                else
                    parameters[10].Value = model.oper_txt.Replace("'", "");
                // Each call opens its own helper, and the using block disposes it even if the
                // insert throws.
                using (DbHelperSQLite h = new DbHelperSQLite(DbOperate.UnityConnection))
                {
                    h.ExecuteNonQuery(strSql.ToString(), parameters);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalLog), ex);
            }
        }

        /// <summary>
        /// An empty list runs no inserts and just commits. A null list throws at the foreach inside
        /// the try, which is logged and rolled back.
        /// </summary>
        public void AddLogs(List<pos_log> pos_Logs)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_log(");
            strSql.Append("softid,flow_id,oper_date,jh_no,other_flag,oper_id,power_id,oper_type,sheet_no,item_id,oper_txt)");
            strSql.Append(" values (");
            strSql.Append("@softid,@flow_id,@oper_date,@jh_no,@other_flag,@oper_id,@power_id,@oper_type,@sheet_no,@item_id,@oper_txt)");

            using (DbHelperSQLite h = new DbHelperSQLite(DbOperate.UnityConnection))
            {
                try
                {
                    h.BeginTransaction();
                    // One parameter array is shared by every row. Indexes 0, 4 and 5 are set once
                    // before the loop, and the other indexes are overwritten on each iteration.
                    SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32,4),
					new SQLiteParameter("@flow_id", DbType.String,32),
                    new SQLiteParameter("@oper_date", DbType.DateTime),
					new SQLiteParameter("@jh_no", DbType.String,2),  
                    new SQLiteParameter("@other_flag", DbType.String,1), 
                    new SQLiteParameter("@oper_id", DbType.String,4),              
					new SQLiteParameter("@power_id", DbType.String,4),
					new SQLiteParameter("@oper_type", DbType.String,2),                    
					new SQLiteParameter("@sheet_no", DbType.String,20),
					new SQLiteParameter("@item_id", DbType.Int32,4),
                    new SQLiteParameter("@oper_txt", DbType.String,200)
                                  };
                    parameters[0].Value = SysPara.softid;
                    parameters[4].Value = "PC";
                    parameters[5].Value = SysPara.operId;

                    foreach (pos_log log in pos_Logs)
                    {
                        parameters[1].Value = System.Guid.NewGuid().ToString().Replace("-", "");

                        // When oper_date converts to an empty string the current time is used.
                        // Otherwise the value is parsed with Convert.ToDateTime and reformatted.
                        // Text that cannot be parsed throws, which rolls back the whole batch,
                        // including rows already executed.
                        parameters[2].Value = string.IsNullOrEmpty(Utils.ToStringEx(log.oper_date, false)) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") : Convert.ToDateTime(log.oper_date).ToString("yyyy-MM-dd HH:mm:ss.fff");

                        // SysPara.Jh is re-read for every row, with the same "99" fallback as
                        // AddLog.
                        parameters[3].Value = string.IsNullOrWhiteSpace(SysPara.Jh) ? "99" : SysPara.Jh;

                        parameters[6].Value = log.power_id;
                        parameters[7].Value = log.oper_type;
                        parameters[8].Value = log.sheet_no;
                        parameters[9].Value = log.item_id;
                        if (string.IsNullOrWhiteSpace(log.oper_txt))
                            parameters[10].Value = "";
                        else
                            parameters[10].Value = log.oper_txt.Replace("'", "");
                        // Each row reuses the same SQL text with the updated parameter values.
                        h.ExecuteSqlTran(strSql.ToString(), parameters);
                    }
                    h.CommitTransaction();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(DalLog), ex);
                    // Rollback runs only after the failure has been logged. Rows executed before
                    // the failing one are rolled back together with it.
                    h.RollbackTransaction();
                }
            }
        }
    }
}
