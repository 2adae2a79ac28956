/*
 * Runs a list of CommandInfo items against SQL Server on one connection and one transaction, so
 * either every item takes effect or none does. For each item, a non-null DataTable is bulk copied
 * through the transaction-bound SqlBulkCopyInsert; otherwise its CommandText and SqlParameter
 * array are prepared on one reused SqlCommand by PrepareProcCommand or PrepareCommand and then
 * executed. The MySql, DbParameter and SQLite fields of CommandInfo are not read here. On a
 * failure the transaction is rolled back, the statement and its parameter values are logged, and
 * the exception is rethrown. The connection-string SqlBulkCopyInsert lets SqlBulkCopy open its own
 * connection and takes no caller transaction.
 */
namespace MILELOR.DBUtility {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;

    /// <summary>
    /// 批量处理(事务批量)
    /// </summary>
    public class DbHelperNewSQL  {

        /// <summary>
        /// SqlBulkCopy导入,,,必须在相同服务器 ，数据库名语句前必须加数据库名否则能会出错
        /// </summary>
        public static void SqlBulkCopyInsert(string conStr, string strTableName, DataTable dtData) {
            try {
                using (SqlBulkCopy bulkCopy = new SqlBulkCopy(conStr))
                {
                    bulkCopy.DestinationTableName = strTableName;
                    // NotifyAfter equal to the row count would raise SqlRowsCopied once, after the
                    // last row; for example, 500 rows raise it once at 500.
                    bulkCopy.NotifyAfter = dtData.Rows.Count;
                    bulkCopy.WriteToServer(dtData);
                    bulkCopy.Close();
                }
            }
            catch (Exception ex) {
                throw ex;
            }
        }
        
        /// <summary>
        /// SqlBulkCopy导入,,,必须在相同服务器 ，数据库名语句前必须加数据库名否则能会出错
        /// </summary>
        public static int SqlBulkCopyInsert(SqlConnection connection,SqlTransaction trans,DataTable dtData)
        {
            try
            {
                //SqlBulkCopyOptions.Default，默认情况下Bulk-Insert操作，会遵循着数据约束、触发器约束、唯一性约束。如果想要忽略这些约束检查，需要使用重载构造函数，为第2个参数指定合适的SqlBulkCopyOptions值
                using (SqlBulkCopy bulkCopy = new SqlBulkCopy(connection, SqlBulkCopyOptions.Default, trans))
                {
                    // The destination is the DataTable's TableName, so the caller must set it
                    // before queuing the table. The copy joins trans, so a later failing item in
                    // the batch undoes it too.
                    bulkCopy.DestinationTableName = dtData.TableName;
                    bulkCopy.NotifyAfter = dtData.Rows.Count;
                    bulkCopy.WriteToServer(dtData);
                    bulkCopy.Close();
                }
                // Returns the DataTable's row count, not a count read back from the server; for
                // example, a 200-row table returns 200 once WriteToServer completes.
                return dtData.Rows.Count;
            }
            catch (Exception ex)
            {
                // On failure the column names and .NET types are joined for the log, which helps
                // match a type mismatch against the destination table. For example, columns Id
                // (Int32) and Name (String) give "Id,Name," and "System.Int32,System.String,".
                string strCol=string.Empty;
                string strColType = string.Empty;
                foreach (DataColumn col in dtData.Columns)
                {
                    strCol = strCol + col.ColumnName + ",";
                    strColType = strColType + col.DataType + ",";
                }
                MILELOR.Utility.Log.WriteLog(typeof (DbHelperSQL), "SqlBulkCopy 特殊插入 批量插入表:" + dtData.TableName + "失败,数量:" + dtData.Rows.Count + "条");
                MILELOR.Utility.Log.WriteLog(typeof (DbHelperSQL), "SqlBulkCopy 特殊插入 批量插入表:" + strCol + "   ,  " + strColType);
                // The rethrown exception's text combines the table name, the row count and the
                // original message.
                throw new Exception("SqlBulkCopy 特殊插入 批量插入表:" + dtData.TableName + "失败,数量:" + dtData.Rows.Count + "条" + ex.Message);
            }
        }

       
        /// <summary>
        /// 执行多条SQL语句，实现数据库事务。
        /// </summary>
        ///<param name="sqlLst">多条SQL语句</param>
        public bool dataExecuteSqlTran(List<CommandInfo> sqlLst) {
            bool bCreated = true;
            using ( SqlConnection conn = new SqlConnection(DbHelperSQL.connectionString) )
            {
                conn.Open();
                // Every item shares this transaction. ReadUncommitted lets reads inside the batch
                // see other sessions' uncommitted changes.
                using ( SqlTransaction trans = conn.BeginTransaction(IsolationLevel.ReadUncommitted) ) {
                    using ( SqlCommand cmd = new SqlCommand() ) {
                        // One SqlCommand is reused for every item, and the 70-second timeout
                        // applies to each ExecuteNonQuery, not to the whole batch.
                        cmd.CommandTimeout = 70;
                        string commandText=string.Empty;
                        string cmdParam = "";
                        try
                        {
                            foreach (CommandInfo cmdInfo in sqlLst)
                            {
                                // Resetting both before each item keeps the failure log scoped to
                                // the failing item. A bulk-copy item leaves commandText empty, so
                                // its failure logs no statement text.
                                commandText = string.Empty;
                                cmdParam = string.Empty;
                                int val = 0;
                                // An item with a DataTable is treated only as a bulk insert, and
                                // its CommandText and Parameters are skipped.
                                if (cmdInfo.dt != null)
                                {
                                    val = SqlBulkCopyInsert(conn, trans, cmdInfo.dt);
                                    continue;
                                }

                                commandText = cmdInfo.CommandText;
                                SqlParameter[] param = cmdInfo.Parameters;
                                // Any command type other than StoredProcedure runs as plain text,
                                // because PrepareCommand forces CommandType.Text.
                                if (cmdInfo.cmdType == CommandType.StoredProcedure)
                                {
                                    PrepareProcCommand(cmd, conn, trans, commandText, param);
                                }
                                else
                                {
                                    PrepareCommand(cmd, conn, trans, commandText, param);
                                }
                                // Parameter values are joined for the failure log; for example,
                                // values 7 and "abc" give "7,abc,". A null input value has already
                                // become DBNull.Value, which adds just ",".
                                if (cmdInfo.Parameters != null)
                                {
                                    DbParameter[] prams = cmdInfo.Parameters;
                                    for (int i = 0; i < prams.Length; i++)
                                    {
                                        cmdParam = cmdParam + prams[i].Value + ",";
                                    }
                                }
                                val = cmd.ExecuteNonQuery();
                                // Clearing after each execution detaches this item's parameters
                                // before the next item. PrepareCommand does not clear, so without
                                // this a text command would carry the previous item's parameters,
                                // and a SqlParameter still attached to one collection cannot be
                                // added to another.
                                cmd.Parameters.Clear();
                            }
                            // Commit runs only after every item has executed; any exception skips
                            // it and goes to the rollback below.
                            if (bCreated)
                            {
                                trans.Commit();
                            }
                        }
                        catch (Exception ee)
                        {
                            // Rollback undoes all earlier items, including bulk copies in this
                            // transaction. The exception is then logged and rethrown, so callers
                            // see the failure as an exception.
                            trans.Rollback();
                            bCreated = false;
                            MILELOR.Utility.Log.WriteLog(typeof(DbHelperSQL), "执行语句 ：" + commandText + " 参数："+ cmdParam);
                            MILELOR.Utility.Log.WriteLog(typeof(DbHelperSQL), ee.Message);
                            throw ee;
                        }
                        return bCreated;
                    }
                }
            }
        }


        /// <summary>
        /// 执行多条SQL语句，实现数据库事务。
        /// </summary>
        ///<param name="sqlLst">多条SQL语句</param>
        public bool dataExecuteSqlTran(List<CommandInfo> sqlLst, string connectStr = "") {
            // A null, empty or whitespace-only connectStr, such as "  ", falls back to
            // DbHelperSQL.connectionString. A call that passes only the list binds to the
            // one-argument overload above, not to this one.
            string strConnectionString = string.Empty;
            if (string.IsNullOrWhiteSpace(connectStr))
            {
                strConnectionString = DbHelperSQL.connectionString;
            }
            else
            {
                strConnectionString = connectStr;
            }
            bool bCreated = true;
            using ( SqlConnection conn = new SqlConnection(strConnectionString) )
            {
                conn.Open();
                using ( SqlTransaction trans = conn.BeginTransaction(IsolationLevel.ReadUncommitted) ) {
                    using ( SqlCommand cmd = new SqlCommand() ) {
                        cmd.CommandTimeout = 70;
                        string commandText = string.Empty;
                        string cmdParam = "";
                        try {
                            foreach ( CommandInfo cmdInfo in sqlLst ) {
                                commandText = string.Empty;
                                cmdParam = string.Empty;
                                int val = 0;
                                if ( cmdInfo.dt != null ) {
                                    val = SqlBulkCopyInsert( conn, trans, cmdInfo.dt );
                                    continue;
                                }
                                commandText = cmdInfo.CommandText;
                                SqlParameter[] param = cmdInfo.Parameters;
                                if ( cmdInfo.cmdType == CommandType.StoredProcedure ) {
                                    PrepareProcCommand( cmd, conn, trans, commandText, param );
                                } else {
                                    PrepareCommand( cmd, conn, trans, commandText, param );
                                }
                                if ( cmdInfo.Parameters != null ) {
                                    DbParameter[] prams = cmdInfo.Parameters;
                                    for ( int i = 0 ; i < prams.Length ; i++ ) {
                                        cmdParam = cmdParam + prams[ i ].Value + ",";
                                    }
                                }
                                val = cmd.ExecuteNonQuery();
                                // As in the overload above, clearing keeps one item's parameters
                                // from reaching the next and frees them for reuse.
                                cmd.Parameters.Clear();
                            }
                            if ( bCreated ) {
                                trans.Commit();
                            }
                        } catch ( Exception ee ) {
                            trans.Rollback();
                            bCreated = false;
                            MILELOR.Utility.Log.WriteLog( typeof( DbHelperSQL ), "执行语句 ：" + commandText + " 参数："+ cmdParam);
                            MILELOR.Utility.Log.WriteLog(typeof(DbHelperSQL), ee.Message);
                            throw ee;
                        }
                        return bCreated;
                    }
                }
            }
        }

        /// <summary>
        /// Prepares cmd to call the stored procedure named by cmdText and clears any earlier
        /// parameters first. Input and InputOutput parameters with a null Value are sent as
        /// DBNull.Value, written into the caller's parameter objects, while Output and ReturnValue
        /// parameters keep their values.
        /// </summary>
        private static void PrepareProcCommand(SqlCommand cmd, SqlConnection conn, SqlTransaction trans, string cmdText, SqlParameter[] cmdParms) {
            if ( conn.State != ConnectionState.Open )
                conn.Open();
		if (cmd.Parameters != null)
		{
		    cmd.Parameters.Clear();
		}
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            if ( trans != null )
                cmd.Transaction = trans;
            cmd.CommandType = CommandType.StoredProcedure;
            if ( cmdParms != null ) {
                foreach ( SqlParameter parm in cmdParms ) {
                    if ( (parm.Direction == ParameterDirection.InputOutput || parm.Direction == ParameterDirection.Input) &&
                        (parm.Value == null) ) {
                        parm.Value = DBNull.Value;
                    }
                    cmd.Parameters.Add( parm );
                }
            }
        }

        /// <summary>
        /// Performs the same preparation for text commands but does not clear existing parameters,
        /// so callers clear cmd.Parameters after each execution. Null input values are replaced
        /// with DBNull.Value in the caller's parameter objects.
        /// </summary>
        private void PrepareCommand(DbCommand cmd, DbConnection conn, DbTransaction trans, string cmdText, DbParameter[] cmdParms) {
            if ( conn.State != ConnectionState.Open )
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            if ( trans != null )
                cmd.Transaction = trans;
            // The type is set to Text unconditionally, overriding whatever cmd carried from a
            // previous stored-procedure item.
            cmd.CommandType = CommandType.Text;
            if ( cmdParms != null ) {
                foreach ( DbParameter parm in cmdParms ) {
                    if ( (parm.Direction == ParameterDirection.InputOutput || parm.Direction == ParameterDirection.Input) &&
                        (parm.Value == null) ) {
                        parm.Value = DBNull.Value;
                    }
                    cmd.Parameters.Add( parm );
                }
            }
        }
    }
}
