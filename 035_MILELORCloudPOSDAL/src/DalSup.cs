/*
 * Maintains bi_sup_branch, which pairs a sup_no with a branch_jg under a softid. Delete and Insert
 * each handle a whole list inside one transaction: each item runs one statement, the batch commits
 * only after every item succeeds, and any failure rolls back, logs and rethrows. A null or empty
 * list returns without opening a helper. GetSupBranch reads all rows for a softid.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace MILELOR.Cloud.POS.DAL
{
    public class DalSup
    {
        public void Delete(List<bi_sup_branch> param)
        {
            try
            {
                // With the null-conditional operator, both a null list (null > 0 is false) and an
                // empty list skip the block.
                if (param?.Count > 0)
                {
                    using (DbHelperSQLite helpder = new DbHelperSQLite(DbOperate.Read))
                    {
                        try
                        {
                            helpder.BeginTransaction();
                            foreach (bi_sup_branch item in param)
                            {
                                // The match is only on softid and sup_no, so every branch row of
                                // that supplier is removed, whatever its branch_jg. A sup_no that
                                // appears twice in the list simply deletes nothing the second
                                // time.
                                var strSql = "delete from  bi_sup_branch where softid=@softid and sup_no=@sup_no";
                                helpder.ExecuteNonQuery(strSql,
                                    new SQLiteParameter("@softid", (object)item.softid),
                                    new SQLiteParameter("@sup_no", string.Format("{0}", item.sup_no)));
                            }
                            helpder.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            // After rollback the error is logged and rethrown, so callers know that
                            // nothing was deleted.
                            helpder.RollbackTransaction();
                            Log.WriteLog(this.GetType(), ex);
                            throw;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // This catch also receives the exception rethrown by the inner catch, so a failure
                // inside the transaction is written to the log twice before it reaches the caller.
                Log.WriteLog(this.GetType(), ex);
                throw;
            }
        }

        public void Insert(List<bi_sup_branch> param)
        {
            try
            {
                if (param?.Count > 0)
                {
                    using (DbHelperSQLite helpder = new DbHelperSQLite(DbOperate.Read))
                    {
                        try
                        {
                            helpder.BeginTransaction();
                            foreach (bi_sup_branch item in param)
                            {
                                // Nothing is deleted first. Inserting a softid, sup_no and
                                // branch_jg set that already exists adds another row unless the
                                // table rejects it, and a rejection rolls back the whole batch.
                                var strSql = "insert into bi_sup_branch(softid,sup_no,branch_jg)values(@softid,@sup_no,@branch_jg)";
                                helpder.ExecuteNonQuery(strSql,
                                    new SQLiteParameter("@softid", (object)item.softid),
                                    new SQLiteParameter("@sup_no", string.Format("{0}", item.sup_no)),
                                    new SQLiteParameter("@branch_jg", string.Format("{0}", item.branch_jg)));
                            }
                            helpder.CommitTransaction();
                        }
                        catch (System.Exception ex)
                        {
                            // Errors are logged and rethrown after rollback; the caller sees the exception.
                            helpder.RollbackTransaction();
                            Log.WriteLog(this.GetType(), ex);
                            throw;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // This catch handles errors from creating the helper and errors rethrown from the
                // inner catch, so those are logged a second time here.
                Log.WriteLog(this.GetType(), ex);
                throw;
            }
        }

        public System.Data.DataTable GetSupBranch(int softid)
        {
            try
            {
                // The int softid is formatted into the SQL text: 3 gives "where softid=3". The
                // helper is disposed when the return leaves the using block.
                var strSql = string.Format("select * from bi_sup_branch where softid={0}", softid);
                using (DbHelperSQLite helpder = new DbHelperSQLite(DbOperate.Read))
                {
                    return helpder.ExecuteDataTable(strSql);
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
    }
}
