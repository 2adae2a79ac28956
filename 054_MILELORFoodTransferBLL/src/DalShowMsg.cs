/*
 * Reads pending display messages from a local SQLite log database, marks them as shown, and clears
 * the rows already shown. GetMsg holds the instance lock for the whole read, mark and delete
 * sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

using MILELOR.Food.Transfer.Instal;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System.Threading;

namespace MILELOR.Food.Transfer.BLL
{
    public class DalShowMsg
    {
        DbHelperSQLite db = new DbHelperSQLite();
        public string DbPath
        {
            get
            {
                // The connection string is rebuilt from the base directory on every read, and
                // FailIfMissing=false lets SQLite create the file when it is absent.
                return string.Format("Data Source={0}\\update\\updata\\winfoodSrv\\Log.pos;Pooling=true;FailIfMissing=false", Tl.GetBaseDirectory);
            }
        }

        /// <summary>
        /// Instance lock, so only calls on the same DalShowMsg object are serialized.
        /// </summary>
        public object objMsg = new object(); 
        public List<ShowMsgInfo> GetMsg()
        {
            string sql = string.Empty;
            DataTable dt = null;
            string json = string.Empty;
            List<ShowMsgInfo> lstMsg = null;
            ShowMsgInfo msg = null;
            List<string> lstSql = null;
            string guid = string.Empty;
            try
            {
                Monitor.Enter(objMsg);
                // Only unshown messages stamped within the last two minutes of local time are
                // read; older unshown rows stay in the table and are never returned.
                sql = string.Format("select * from  bi_t_message_info  where isShow='0'  and nowdate>datetime('now','localtime','-2 minute')");
                dt = db.ExecuteDataTable(sql, DbPath);
                if (dt != null && dt.Rows.Count > 0)
                {
                    lstMsg = new List<ShowMsgInfo>();
                    lstSql = new List<string>();

                    foreach (DataRow row in dt.Rows)
                    {
                        sql = string.Empty;
                        msg = new ShowMsgInfo();
                        msg.IState = Tl.ToInt(row["state"]);
                        msg.MsgStr = Tl.ToString(row["msg"]);
                        msg.OperDate = Tl.ToString(row["nowDate"]);
                        lstMsg.Add(msg);

                        // Single quotes in the guid are doubled to keep it a valid SQL literal.
                        sql = string.Format("update bi_t_message_info set isShow='1' where guid='{0}'", (Tl.ToString(row["guid"]) ?? string.Empty).Replace("'", "''"));
                        lstSql.Add(sql);
                    }

                    // If the batch of updates fails, null is returned even though rows were read.
                    if (!db.ExecuteNonQuery(DbPath, lstSql))
                    {
                        lstMsg = null;
                    }

                    lstSql.Clear();
                    // Runs whatever the update result, deleting every row already marked as shown.
                    sql = "delete from  bi_t_message_info  where isShow='1'";
                    lstSql.Add(sql);

                    db.ExecuteNonQuery(DbPath, lstSql);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalShowMsg),ex);
            }
            finally
            {
                Monitor.Exit(objMsg);
            }
            // Null when nothing matched or an exception occurred.
            return lstMsg;
        }

    }
}
