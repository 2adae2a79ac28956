/*
 * Writes to the local SQLite databases. Two methods run a list of SQL statements as one
 * transaction, one against the download database and one against the upload database. ChgDBFlag
 * records a table's download or upload flag in cm_trans. Each method opens its own DbHelperSQLite
 * in a using block, so no connection or transaction outlives a call. ChgDBFlag takes softid and
 * branch from SysPara, checks whether a cm_trans row exists for that table, and then either
 * updates the matching flag column or inserts a new row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MILELOR.DBUtility;
using System.Data.SQLite;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
namespace MILELOR.Cloud.POS.DAL
{
    public class DalDwTabData
    {
        /// <summary>
        /// 事务批量执行SQL语句
        /// </summary>
        public  void AddData(List<string> listsql)
        {
            // Statements run in list order inside one transaction; an empty list begins and
            // commits with nothing executed.
            using (DbHelperSQLite dbsys = new DbHelperSQLite(DbOperate.download))
            {
                string sql=string.Empty;
                try
                {
                    dbsys.BeginTransaction();
                    foreach (string sqls in listsql)
                    {
                        // sql keeps the statement being run so the log shows which one failed; it
                        // stays empty if BeginTransaction itself throws.
                        sql = sqls;
                        dbsys.ExecuteSqlTran(sqls);
                    }
                    dbsys.CommitTransaction();
                }
                catch (Exception ex)
                {
                    // The whole batch is discarded and logged, and the error is passed on to the
                    // caller so it can tell that the data was not written.
                    dbsys.RollbackTransaction();
                    Log.WriteLog(typeof(DalDwTabData), "事务批量执行SQL语句出错，SQL:"+sql+ex.Message);
                    throw;
                }
            }
        }
        /// <summary>
        /// Same as AddData but against the upload database; the rollback, log and rethrow work the
        /// same way.
        /// </summary>
        public void AddData_UP(List<string> listsql)
        {
            using (DbHelperSQLite dbsys = new DbHelperSQLite(DbOperate.upload))
            {
                string sql = string.Empty;
                try
                {
                    dbsys.BeginTransaction();
                    foreach (string sqls in listsql)
                    {
                        sql = sqls;
                        dbsys.ExecuteSqlTran(sqls);
                    }
                    dbsys.CommitTransaction();
                }
                catch (Exception ex)
                {
                    dbsys.RollbackTransaction();
                    Log.WriteLog(typeof(DalDwTabData), "事务批量执行SQL语句出错，SQL:" + sql + ex.Message);
                    throw;
                }
            }
        }
        /// <summary>
        ///更新当前表的下载或上传标志位
        /// </summary>
        /// <param name="tabname">表名</param>
        public void ChgDBFlag(string tabname, int flag,MILELOR.Cloud.POS.Model.FlagType  flagtype)
        {
            using (DbHelperSQLite sysTrans = new DbHelperSQLite(DbOperate.download))
            {
                // softid and branch come from the global SysPara, not from the caller, so the row
                // written belongs to the current settings.
                int? _softid = SysPara.softid;
                string _branchNo = SysPara.BranchNo;
                string _tabSql = string.Empty;
                SQLiteParameter[] selpara = new SQLiteParameter[]{
                    new SQLiteParameter("@softid", DbType.Int32, 4),
                    new SQLiteParameter("@branch_no", DbType.String),
                    new SQLiteParameter("@table_id", DbType.String)};
                selpara[0].Value = _softid;
                selpara[1].Value = _branchNo ?? string.Empty;
                selpara[2].Value = tabname ?? string.Empty;
                // The existence check and the update below both match on branch_no, so only the
                // current branch's row is updated.
                DataTable dt = sysTrans.ExecuteDataTable("select * from cm_trans where softid=@softid and branch_no=@branch_no and table_id=@table_id", selpara);
                // An existing row gets only its flag column changed; other columns such as can_up
                // and can_down keep their values.
                if (dt.Rows.Count > 0)
                {
                    if (flagtype == FlagType.download)
                        _tabSql = "update cm_trans set down_flag=@flag where softid=@softid and branch_no=@branch_no and table_id=@table_id";
                    else if (flagtype == FlagType.upload)
                        _tabSql = "update cm_trans set up_flag=@flag where softid=@softid and branch_no=@branch_no and table_id=@table_id";
                }
                else
                {
                    // A new row gets flag in the chosen column and 0 in the other, and is enabled
                    // only for that direction: for example ChgDBFlag("t", 1, FlagType.download)
                    // with no row inserts up_flag 0, down_flag 1, can_up 0, can_down 1.
                    if (flagtype == FlagType.download)
                        _tabSql = "insert into cm_trans (softid,branch_no,table_id,IsBranch,up_flag,down_flag,can_up,can_down) values (@softid,@branch_no,@table_id,0,0,@flag,0,1)";
                    else if (flagtype == FlagType.upload)
                        _tabSql = "insert into cm_trans (softid,branch_no,table_id,IsBranch,up_flag,down_flag,can_up,can_down) values (@softid,@branch_no,@table_id,0,@flag,0,1,0)";
                }
                // @branch_no is used by both the update and the insert, so one parameter set
                // serves both statements.
                SQLiteParameter[] sqlpara = new SQLiteParameter[]{
                    new SQLiteParameter("@softid", DbType.Int32, 4),
                    new SQLiteParameter("@branch_no", DbType.String),
                    new SQLiteParameter("@table_id", DbType.String),
                    new SQLiteParameter("@flag", DbType.Int32, 4)};
                sqlpara[0].Value = _softid;
                sqlpara[1].Value = _branchNo ?? string.Empty;
                sqlpara[2].Value = tabname ?? string.Empty;
                sqlpara[3].Value = flag;
                // Runs the update or insert chosen above; the select and this statement are
                // separate calls with no transaction around them.
                sysTrans.ExecuteNonQuery(_tabSql, sqlpara);
            }       
        }
    }
}
