/*
 * Wraps ADO.NET calls to SQL Server. Each call opens its own SqlConnection from a connection
 * string, runs one command or batch, and disposes the connection. Several methods report SQL
 * errors by returning false, -1, 0, null or an empty string and writing the message into a ref
 * errMsg. TestSystemDB, QueryTable and RunProcedure let errors escape as exceptions. CmdClose
 * first reads a list of session ids and then sends a KILL for each one on a new connection.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Collections;

namespace MILELOR.Food.Transfer.Instal
{
    public class DBHelper
    {
        #region "Base"
        
        /// <summary>
        /// Unlike the other members this is an instance method; it returns true when the connection
        /// opens and rethrows any failure to open, so it never returns false.
        /// </summary>
        public  bool TestSystemDB(string strConnetion)
        {
            bool is_ok = false;

            string strConn = string.Empty;
            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = strConnetion;
            try
            {
                conn.Open();
                is_ok = true;
            }
            catch (Exception ex)
            {
                is_ok = false;
                throw ex;
            }
            finally
            {
                conn.Close();
            }
            return is_ok;
        }


        /// <summary>
        /// Returns the first column of the first row; no row, DBNull and any error all give null,
        /// and only an error writes errMsg, so a caller must clear errMsg first to tell them apart.
        /// </summary>
        public static Object GetSingleObj(string safeSql, string connectionString, ref string errMsg)
        {
            int result = 0;
            Object obj = null;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand(safeSql, connection))
                {
                    try
                    {
                        connection.Open();
                        obj = cmd.ExecuteScalar();
                        if (Object.Equals(obj, null) || Object.Equals(obj, System.DBNull.Value))
                        {
                            obj = null;
                        }
                        result = 1;
                    }
                    catch (System.Data.SqlClient.SqlException er)
                    {
                        result = -1;
                        errMsg = er.Message;
                    }
                    catch (Exception e)
                    {
                        result = -1;
                        errMsg = e.Message;
                    }
                    finally
                    {
                        cmd.Dispose();
                        connection.Close();
                    }
                }
            }

            return obj;
        }
        /// <summary>
        /// Same as the overload above, with CommandTimeout set to times seconds; 0 means the
        /// command waits with no limit.
        /// </summary>
        public static Object GetSingleObj(string safeSql, string connectionString, ref string errMsg, int times)
        {
            int result = 0;
            Object obj = null;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand(safeSql, connection))
                {
                    try
                    {
                        connection.Open();
                        cmd.CommandTimeout = times;
                        obj = cmd.ExecuteScalar();
                        if (Object.Equals(obj, null) || Object.Equals(obj, System.DBNull.Value))
                        {
                            obj = null;
                        }
                        result = 1;
                    }
                    catch (System.Data.SqlClient.SqlException er)
                    {
                        result = -1;
                        errMsg = er.Message;
                    }
                    catch (Exception e)
                    {
                        result = -1;
                        errMsg = e.Message;
                    }
                    finally
                    {
                        cmd.Dispose();
                        connection.Close();
                    }
                }
            }

            return obj;
        }
        /// <summary>
        /// Exes the SQL int.
        /// </summary>
        /// <param name="safeSql">The safe SQL.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="errMsg">The err MSG.</param>
        /// <returns>System.Int32.</returns>
        public static int ExeSqlInt(string safeSql, string connectionString, ref string errMsg)
        {
            int result = 0;
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand(safeSql, connection))
                {
                    try
                    {
                        // 86400 seconds lets one statement run for up to a day; the result is 1 on
                        // success and -1 with errMsg on any exception.
                        cmd.CommandTimeout = 86400;
                        connection.Open();
                        cmd.ExecuteNonQuery();
                        result = 1;
                    }
                    catch (System.Data.SqlClient.SqlException er)
                    {
                        result = -1;
                        errMsg = er.Message;
                    }
                    catch (Exception e)
                    {
                        result = -1;
                        errMsg = e.Message;
                    }
                    finally
                    {
                        cmd.Dispose();
                        connection.Close();
                    }
                }
            }
            return result;
        }
        #endregion


        /// <summary>
        /// 在事务中执行多条SQL语句，返回执行的语句数
        /// </summary>
        public static int ExecuteSqlTran(List<String> SQLStringList, string connectionString, ref string errMsg)
        {
            // Opening the connection and beginning the transaction happen outside the try, so a
            // failure to connect throws to the caller instead of returning 0.
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                SqlTransaction tx = conn.BeginTransaction();
                cmd.Transaction = tx;
                try
                {
                    int count = 0;
                    for (int n = 0; n < SQLStringList.Count; n++)
                    {
                        string strsql = SQLStringList[n];
                        // Pieces whose trimmed length is 0 or 1 are skipped, such as the blank
                        // text between GO separators; count includes only the statements actually
                        // executed.
                        if (strsql.Trim().Length > 1)
                        {
                            cmd.CommandText = strsql;
                            cmd.ExecuteNonQuery();
                            count += 1;
                        }
                    }
                    tx.Commit();
                    return count;
                }
                catch (SqlException E)
                {
                    errMsg = E.Message;
                    tx.Rollback();
                    return 0;
                }
                finally
                {
                    tx.Dispose();
                }
            }
        }

        /// <summary>
        /// 执行一条查询语句，返回第一行第一列的值
        /// </summary>
        /// <param name="strConnetion"></param>
        /// <param name="SQLString"></param>
        /// <returns></returns>
        public static Object GetSingle(string strConnetion, string SQLString)
        {
            // Returns null for no row or DBNull, and an empty string on a SQL error, so a caller
            // can tell the two cases apart by the type of the result.
            using (SqlConnection connection = new SqlConnection(strConnetion))
            {
                using (SqlCommand cmd = new SqlCommand(SQLString, connection))
                {
                    try
                    {
                        connection.Open();
                        object obj = cmd.ExecuteScalar();
                        cmd.CommandTimeout = 3600; 
                        if (Object.Equals(obj, null) || Object.Equals(obj, System.DBNull.Value))
                        {
                            return null;
                        }
                        else
                        {
                            return obj;
                        }
                    }
                    catch (SqlException)
                    {
                        connection.Close();
                        return string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// 执行SQL语句，返回是否成功
        /// </summary>
        /// <param name="SQLString">SQL语句</param>
        /// <returns>是否成功</returns>
        public static bool ExecuteSql(string SQLString,string strCon,ref string errMsg)
        {
            // Only SqlException becomes false with errMsg; other exceptions propagate, e.g. a
            // malformed connection string is rejected when the SqlConnection is constructed.
            bool has=false;
            using (SqlConnection connection = new SqlConnection(strCon))
            {               
                using (SqlCommand cmd = new SqlCommand(SQLString, connection))
                {                   
                    try
                    {
                        connection.Open();
                        cmd.ExecuteNonQuery();
                        has = true;

                    }
                    catch (SqlException ex)
                    {
                        errMsg = ex.Message;  
                        connection.Close();
                        has= false; 
                    }                      
                }
            }

            return has;
        }

        #region DataSet

        /// <summary>
        /// Runs the procedure.
        /// </summary>
        /// <param name="storedProcName">Name of the stored proc.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>DataSet.</returns>
        public static DataSet RunProcedure(string storedProcName, string strCon, IDataParameter[] parameters, string tableName,ref string errMsg)
        {
            // There is no error handling: connection or fill failures throw to the caller and
            // errMsg is never set; the result table is named tableName in the returned DataSet.
            using (SqlConnection connection = new SqlConnection(strCon))
            {
                DataSet dataSet = new DataSet();
                connection.Open();
                SqlDataAdapter sqlDA = new SqlDataAdapter();
                sqlDA.SelectCommand = BuildQueryCommand(connection, storedProcName, parameters);
                sqlDA.SelectCommand.CommandTimeout = 3600;
                sqlDA.Fill(dataSet, tableName);
                connection.Close();
                return dataSet;
            }
        }

        /// <summary>
        /// Builds the query command.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="storedProcName">Name of the stored proc.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>SqlCommand.</returns>
        private static SqlCommand BuildQueryCommand(SqlConnection connection, string storedProcName, IDataParameter[] parameters)
        {
            SqlCommand command = new SqlCommand(storedProcName, connection);
            command.CommandType = CommandType.StoredProcedure;
            if (parameters != null)
            {
                // Each entry is cast to SqlParameter, so any other IDataParameter type throws
                // InvalidCastException; null entries are skipped.
                foreach (SqlParameter parameter in parameters)
                {
                    if (parameter != null)
                    {
                        // 检查未分配值的输出参数,将其分配以DBNull.Value.
                        if ((parameter.Direction == ParameterDirection.InputOutput || parameter.Direction == ParameterDirection.Input) && parameter.Value == null)
                        {
                            parameter.Value = DBNull.Value;
                        }
                        command.Parameters.Add(parameter);
                    }
                }
            }
            return command;
        }

      
        /// <summary>
        /// Queries the table.
        /// </summary>
        /// <param name="SQLString">The SQL string.</param>
        /// <param name="strCon">The string con.</param>
        /// <param name="cmdParms">The command parms.</param>
        /// <returns>DataTable.</returns>
        /// <exception cref="System.Exception"></exception>
        public static DataTable QueryTable(string SQLString, string strCon, SqlParameter[] cmdParms)
        {
            // PrepareCommand opens the connection before the adapter runs; Fill leaves an already
            // open connection open, and the using block closes it.
            using (SqlConnection connection = new SqlConnection(strCon))
            {
                SqlCommand cmd = new SqlCommand();
                PrepareCommand(cmd, connection, null, SQLString, cmdParms);                
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    DataTable ds = new DataTable();
                    try
                    {                       
                        da.Fill(ds);
                        // Clearing the collection lets the caller's SqlParameter objects be added
                        // to another command, since a parameter can belong to only one collection
                        // at a time.
                        cmd.Parameters.Clear();
                    }
                    catch (SqlException ex)
                    {  
                         // SQL errors are rethrown as a plain Exception that keeps only the
                         // message; a failure to open in PrepareCommand happens outside the try
                         // and escapes as SqlException.
                         throw new Exception(ex.Message);
                    }
                    return ds;
                }
            }
        }

        /// <summary>
        /// Prepares the command.
        /// </summary>
        /// <param name="cmd">The CMD.</param>
        /// <param name="conn">The connection.</param>
        /// <param name="trans">The trans.</param>
        /// <param name="cmdText">The CMD text.</param>
        /// <param name="cmdParms">The CMD parms.</param>
        private static void PrepareCommand(SqlCommand cmd, SqlConnection conn, SqlTransaction trans, string cmdText, SqlParameter[] cmdParms)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;

            if (trans != null)
                cmd.Transaction = trans;

            cmd.CommandType = CommandType.Text;

            // Input and InputOutput parameters left null are sent as DBNull.Value, as in
            // BuildQueryCommand; a given transaction must belong to conn.
            if (cmdParms != null)
            {
                foreach (SqlParameter parm in cmdParms)
                {
                    if ((parm.Direction == ParameterDirection.InputOutput || parm.Direction == ParameterDirection.Input) &&
                        (parm.Value == null))
                    {
                        parm.Value = DBNull.Value;
                    }
                    cmd.Parameters.Add(parm);
                }
            }
        }
        #endregion
         #region 关闭连接

        /// <summary>
        /// Cmds the close.
        /// </summary>
        /// <param name="SQLString">The query returning the connection ids.</param>
        /// <param name="strCon">The string con.</param>
        /// <param name="errMsg">The err MSG.</param>
        /// <returns>System.Boolean.</returns>
        public static bool CmdClose(string SQLString, string strCon,ref string errMsg)
        {
            bool has = false;
            // Holds the session ids from column 0 of the query, read as 16-bit integers to match
            // sysprocesses.spid; a column of any other type makes GetInt16 throw
            // InvalidCastException, which is not caught here.
            ArrayList ListTable = new ArrayList();
            using (SqlConnection connection = new SqlConnection(strCon))
            {
                using (SqlCommand cmd = new SqlCommand(SQLString, connection))
                {
                    try
                    {
                        connection.Open();
                        cmd.CommandTimeout = 3600;
                        SqlDataReader MyReader = cmd.ExecuteReader();
                        while (MyReader.Read())
                        {
                            ListTable.Add(MyReader.GetInt16(0));
                        }
                        MyReader.Close();
                        // has reports only whether the listing succeeded, not whether the KILLs
                        // did.
                        has = true;
                    }
                    catch (SqlException ex)
                    {
                        errMsg = ex.Message;
                        connection.Close();
                        has = false;
                    }
                }
            }
            // Each KILL runs on a new connection outside any try, so one failed KILL throws to the
            // caller and stops the later ones. If the listing failed partway, the ids read before
            // the error are still killed.
            for (int i = 0; i < ListTable.Count; i++)
            {
                using (SqlConnection cn = new SqlConnection(strCon))
                {
                    string Strsql = "KILL " + ListTable[i].ToString();
                    using (SqlCommand cd = new SqlCommand(Strsql, cn))
                    {
                        cn.Open();
                        cd.CommandTimeout = 3600;
                        cd.ExecuteNonQuery();

                    }
                }
            }
            return has;

        }
        #endregion
    }
}
