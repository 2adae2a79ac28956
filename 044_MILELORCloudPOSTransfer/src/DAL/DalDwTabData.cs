/*
 * Writes downloaded data into the down SQLite database (DbOperate.SQLite). It runs batches of
 * insert and update statements, removes rows the server has deleted while keeping a copy of each
 * in the matching _bak table, and maintains each table's download and upload flags in cm_trans.
 * The methods are independent of each other. ChgDBFlag reads cm_trans first to decide between an
 * update and an insert.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using MILELOR.Cloud.POS.Transfer.Model;
using MILELOR.DBUtility;
using MILELOR.DBUtility.DapperSqlite;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Transfer.DAL
{
    public class DalDwTabData : BaseRepository
    {
        /// <summary>
        /// 批量添加SQL insert,update数据
        /// </summary>
        /// <param name="listsql">SQL语句集合</param>
        public void AddData(System.Collections.Generic.List<string> listsql, bool IsThrow = false)
        {
            string strSql = string.Empty;
            try
            {
                // The whole list runs as one TransExecute call. On failure, the log entry holds
                // every statement joined with ";" followed by the error message. The error reaches
                // the caller, wrapped in a new exception, only when IsThrow is true; otherwise it
                // is swallowed.
                TransExecute(listsql, DbOperate.SQLite, 5);
            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(DalDwTabData), "事务批量执行SQL语句出错，SQL:" + string.Join(";", listsql) + err.Message);
                if (IsThrow)
                    throw new Exception("批量执行SQL语句出错:" + err.Message);
            }
         }

        /// <summary>
        /// 删除服务端已删除的数据: each row (its columns that bakTab holds; last_date and
        /// last_change are not matched on) is deleted from the table and from bakTab, then kept in
        /// bakTab.
        /// </summary>
        public void DelBakRows(string bakTab, List<Dictionary<string, string>> rows, ICollection<string> columns)
        {
            // The main table name is bakTab with "_bak" removed, so "bi_item_bak" gives "bi_item".
            string tabName = bakTab.Replace("_bak", "");
            foreach (var row in rows)
            {
                var param = new Dapper.DynamicParameters();
                var where = new List<string>();
                var fields = new List<string>();
                foreach (var kv in row)
                {
                    // Keys not found in columns are ignored entirely. last_date and last_change
                    // are bound and inserted but are left out of the match, so a row is found by
                    // its other values even when those two differ. Example: {item_id:5,
                    // last_date:d} gives the where clause "item_id=@item_id" and the insert
                    // "(item_id,last_date) values (@item_id,@last_date)".
                    if (!columns.Contains(kv.Key)) continue;
                    param.Add("@" + kv.Key, kv.Value);
                    fields.Add(kv.Key);
                    if (kv.Key != "last_date" && kv.Key != "last_change") where.Add(kv.Key + "=@" + kv.Key);
                }
                // A row with no usable keys is skipped, since otherwise the delete would end in
                // "where" with nothing after it.
                if (where.Count == 0) continue;
                string whereStr = string.Join(" and ", where);
                // Deleting the matches from bakTab before the insert leaves exactly one bak copy
                // for this key set. The three statements run as separate Execute calls.
                Execute(string.Format("delete from {0} where {1}", tabName, whereStr), param, DbOperate.SQLite);
                Execute(string.Format("delete from {0} where {1}", bakTab, whereStr), param, DbOperate.SQLite);
                Execute(string.Format("insert into {0} ({1}) values (@{2})", bakTab, string.Join(",", fields), string.Join(",@", fields)), param, DbOperate.SQLite);
            }
        }

        /// <summary>
        /// 依据表名更新最后下载下载标识
        /// </summary>
        /// <param name="tabname">表名</param>
        /// <param name="flag">flag_no</param>
        public void ChgDBFlag(string tabname, int flag, FlagType flagtype,int? softid,string branch_no)
        {
            string strsql = string.Empty;
            SQLiteParameter[] par = new SQLiteParameter[] {
                new SQLiteParameter("@softid", softid),
                new SQLiteParameter("@branch_no", branch_no),
                new SQLiteParameter("@table_id", tabname)
            };
            // An existing cm_trans row for this softid, branch_no and table is updated in place;
            // otherwise a new row is inserted.
            var dtTrans = QueryToDataTable_New("select * from cm_trans where softid=@softid and branch_no=@branch_no and table_id=@table_id", DbOperate.SQLite, par);
            if (dtTrans.Rows.Count > 0)
            {
                if (flagtype == FlagType.down_flag)
                    strsql = "update cm_trans set down_flag=@flag where softid=@softid and branch_no=@branch_no and table_id=@table_id";
                else if (flagtype == FlagType.up_flag)
                    strsql = "update cm_trans set up_flag=@flag where softid=@softid and branch_no=@branch_no and table_id=@table_id";
            }
            else
            {
                // A row created for a download flag is download-only: can_down 1, can_up 0 and
                // up_flag 0. A row created for an upload flag is upload-only: can_up 1, can_down 0
                // and down_flag 0. IsBranch is 0 in both.
                if (flagtype == FlagType.down_flag)
                    strsql = "insert into cm_trans (softid,branch_no,table_id,IsBranch,up_flag,down_flag,can_up,can_down) values (@softid,@branch_no,@table_id,0,0,@flag,0,1)";
                else if (flagtype == FlagType.up_flag)
                    strsql = "insert into cm_trans (softid,branch_no,table_id,IsBranch,up_flag,down_flag,can_up,can_down) values (@softid,@branch_no,@table_id,0,@flag,0,1,0)";
            }
            Execute(strsql, new { softid = softid, branch_no = branch_no, table_id = tabname, flag = flag }, DbOperate.SQLite);
             
        }

    }
}
