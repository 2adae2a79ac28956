/*
 * Saves a snapshot of a machine's hardware and environment details, taken from a hardinfo object,
 * into two SQLite tables. AddHardWareLog keeps log_hardinfo at one row per guid by deleting that
 * guid's row before it inserts. AddHardWare empties the hardinfo table and writes a single row,
 * renaming some fields to other column names on the way. Both build parameterized insert text, run
 * the delete and then the insert on one write-mode DbHelperSQLite, and return a bool instead of
 * throwing. Most values are bound through CreateTextParameter, which turns them into strings;
 * softid and item_id keep their own type.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace MILELOR.Cloud.POS.DAL
{
    public class DalHardware
    {
        /// <summary>
        /// The delete and the insert run as two separate statements, and no transaction is begun
        /// here. If the insert throws after the delete has run, the guid is left with no row and
        /// the method returns false.
        /// </summary>
        public bool AddHardWareLog(hardinfo hardinfo)
        {
            bool result = false;
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append(" insert into log_hardinfo ( ");
                strSql.Append(" guid,item_id,device_type, ");
                strSql.Append(" softid,branch_no,oper_id, ");
                strSql.Append(" jh_no,computername,memory, ");
                strSql.Append(" systype,user_name,diskid, ");
                strSql.Append(" ip,mac,winver, ");
                strSql.Append(" appver,sysfreespace,freespace, ");
                strSql.Append(" cpu,board,oper_date,memo,compile_date ");
                strSql.Append(" )values( ");
                strSql.Append(" @guid,@item_id,@device_type, ");
                strSql.Append(" @softid,@branch_no,@oper_id, ");
                strSql.Append(" @jh_no,@computername,@memory, ");
                strSql.Append(" @systype,@user_name,@diskid, ");
                strSql.Append(" @ip,@mac,@winver, ");
                strSql.Append(" @appver,@sysfreespace,@freespace, ");
                strSql.Append(" @cpu,@board,@oper_date,@memo,@compile_date ");
                strSql.Append(" ) ");
                // Parameters are matched to the placeholders by name, so the order of the array
                // does not matter, but every name must match its placeholder exactly. item_id and
                // softid go through CreateParameter and keep their own value type; every other
                // field is bound as text.
                SQLiteParameter[] parameters =
                {
                    CreateTextParameter("@guid", hardinfo.guid),
                    CreateParameter("@item_id", hardinfo.item_id),
                    CreateTextParameter("@device_type", hardinfo.device_type),
                    CreateParameter("@softid", hardinfo.softid),
                    CreateTextParameter("@branch_no", hardinfo.branch_no),
                    CreateTextParameter("@oper_id", hardinfo.oper_id),
                    CreateTextParameter("@jh_no", hardinfo.jh_no),
                    CreateTextParameter("@computername", hardinfo.computername),
                    CreateTextParameter("@memory", hardinfo.memory),
                    CreateTextParameter("@systype", hardinfo.systype),
                    CreateTextParameter("@user_name", hardinfo.user_name),
                    CreateTextParameter("@diskid", hardinfo.diskid),
                    CreateTextParameter("@ip", hardinfo.ip),
                    CreateTextParameter("@mac", hardinfo.mac),
                    CreateTextParameter("@winver", hardinfo.winver),
                    CreateTextParameter("@appver", hardinfo.appver),
                    CreateTextParameter("@sysfreespace", hardinfo.sysfreespace),
                    CreateTextParameter("@freespace", hardinfo.freespace),
                    CreateTextParameter("@cpu", hardinfo.cpu),
                    CreateTextParameter("@board", hardinfo.board),
                    CreateTextParameter("@oper_date", hardinfo.oper_date),
                    CreateTextParameter("@memo", hardinfo.memo),
                    CreateTextParameter("@compile_date", hardinfo.compile_date)
                };
                using (DbHelperSQLite helpder = new DbHelperSQLite(DbOperate.Write))
                {
                    // The delete makes a repeated report from the same guid replace the earlier
                    // row instead of adding another one.
                    helpder.ExecuteNonQuery("delete from log_hardinfo where guid=@guid ", CreateTextParameter("@guid", hardinfo.guid));
                    helpder.ExecuteNonQuery(strSql.ToStringEx(), parameters);
                    // This line is reached only after both statements return. An exception from
                    // either one skips it and goes to the catch, so result stays false.
                    result = true;
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(DalHardware), ex);
            }
            // True once the insert completes; a failure is logged and returns false.
            return result;
        }

        /// <summary>
        /// Writes the snapshot as the only row of hardinfo. This table has no guid, item_id,
        /// device_type, memo or compile_date columns, so those fields are dropped.
        /// </summary>
        public bool AddHardWare(hardinfo hardinfo)
        {
            bool result = false;
            StringBuilder strSql = new StringBuilder();
            string strSql2 = string.Empty;
            HardwareEx info = new HardwareEx();
            try
            {
                strSql.Append(" insert into hardinfo ( ");
                strSql.Append(" softid,jg,operid,jh ");
                strSql.Append(" ,computername,memory,systype,username ");
                strSql.Append(" ,diskid,ip,mac,winver,appver ");
                strSql.Append(" ,sysfreespace,freespace,cpu,board,oper_date ");
                strSql.Append(" )values( ");
                strSql.Append(" @softid,@jg,@operid,@jh ");
                strSql.Append(" ,@computername,@memory,@systype,@username ");
                strSql.Append(" ,@diskid,@ip,@mac,@winver,@appver ");
                strSql.Append(" ,@sysfreespace,@freespace,@cpu,@board,@oper_date ");
                strSql.Append(" ) ");
                // The column names differ from log_hardinfo: branch_no is bound as @jg, oper_id as
                // @operid, jh_no as @jh and user_name as @username. A change to the model has to
                // be mapped here as well as in AddHardWareLog.
                SQLiteParameter[] parameters =
                {
                    CreateParameter("@softid", hardinfo.softid),
                    CreateTextParameter("@jg", hardinfo.branch_no),
                    CreateTextParameter("@operid", hardinfo.oper_id),
                    CreateTextParameter("@jh", hardinfo.jh_no),
                    CreateTextParameter("@computername", hardinfo.computername),
                    CreateTextParameter("@memory", hardinfo.memory),
                    CreateTextParameter("@systype", hardinfo.systype),
                    CreateTextParameter("@username", hardinfo.user_name),
                    CreateTextParameter("@diskid", hardinfo.diskid),
                    CreateTextParameter("@ip", hardinfo.ip),
                    CreateTextParameter("@mac", hardinfo.mac),
                    CreateTextParameter("@winver", hardinfo.winver),
                    CreateTextParameter("@appver", hardinfo.appver),
                    CreateTextParameter("@sysfreespace", hardinfo.sysfreespace),
                    CreateTextParameter("@freespace", hardinfo.freespace),
                    CreateTextParameter("@cpu", hardinfo.cpu),
                    CreateTextParameter("@board", hardinfo.board),
                    CreateTextParameter("@oper_date", hardinfo.oper_date)
                };
                using (DbHelperSQLite helpder = new DbHelperSQLite(DbOperate.Write))
                {
                    // The delete has no where clause and clears the whole table. After a
                    // successful call, hardinfo holds exactly this one row, whatever softid or
                    // branch it had before.
                    helpder.ExecuteNonQuery("delete from hardinfo ");
                    helpder.ExecuteNonQuery(strSql.ToStringEx(), parameters);
                    result = true;
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(DalHardware), ex);
            }
            // True on success, as in AddHardWareLog; errors are only logged.
            return result;
        }

        /// <summary>
        /// The value is passed through with its own type, so a numeric softid is bound as a number
        /// and not as text.
        /// </summary>
        private static SQLiteParameter CreateParameter(string name, object value)
        {
            return new SQLiteParameter(name, value);
        }

        private static SQLiteParameter CreateTextParameter(string name, object value)
        {
            // string.Format("{0}", value) turns null into an empty string instead of a database
            // null, and formats every other value with the current culture. For example, a null
            // memo is stored as "" and the number 12 as "12". A DateTime oper_date is stored as
            // text whose layout depends on the machine's culture settings.
            return new SQLiteParameter(name, string.Format("{0}", value));
        }
    }
}
