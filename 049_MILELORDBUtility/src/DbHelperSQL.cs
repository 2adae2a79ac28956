using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using MILELOR.Utility;

namespace MILELOR.DBUtility
{
    /// <summary>
    /// SQL Server数据访问类
    /// </summary>
    public static class DbHelperSQL
    {
        /// <summary>
        /// 默认连接串：程序目录（移动站点或 007）config.xml 里的 SQL Server 连接，按 006/007 的拼法
        /// （server、库名 ipAddr、用户 dbName、口令 dbPwd）；没有该文件时取 PubConstant 的连接串
        /// </summary>
        public static string connectionString = ConfigConnectionString() ?? PubConstant.ConnectionString;

        private static string ConfigConnectionString()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.xml");
            if (!File.Exists(file)) return null;
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            XmlElement server = doc.DocumentElement;
            if (server.Name != "Server") return null;
            return string.Format("server={0};database={1};uid={2};pwd={3}", server["server"]?.InnerText, server["ipAddr"]?.InnerText, server["dbName"]?.InnerText, server["dbPwd"]?.InnerText);
        }

        /// <summary>
        /// 连接串，末尾接连接超时秒数
        /// </summary>
        public static string connectionStringBy15 = connectionString + ";Connect Timeout=";

        #region 连接

        /// <summary>
        /// 打开默认连接，返回数据库版本
        /// </summary>
        public static string CreateSqlConnection()
        {
            return CreateSqlConnection(connectionString);
        }

        /// <summary>
        /// 打开连接，返回数据库版本
        /// </summary>
        public static string CreateSqlConnection(string conn)
        {
            using (SqlConnection connection = new SqlConnection(conn))
            {
                connection.Open();
                return connection.ServerVersion;
            }
        }

        #endregion

        #region 执行简单SQL语句

        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        public static int ExecuteSql(string SQLString, params SqlParameter[] cmdParms)
        {
            return ExecuteSql1(SQLString, connectionString, cmdParms);
        }

        /// <summary>
        /// 在指定连接上执行SQL语句，返回影响的记录数
        /// </summary>
        public static int ExecuteSql1(string SQLString, string conStr, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(conStr))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    PrepareCommand(cmd, connection, null, CommandType.Text, SQLString, cmdParms);
                    int rows = cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    return rows;
                }
            }
        }

        /// <summary>
        /// 执行查询，返回第一行第一列
        /// </summary>
        public static object GetSingle(string SQLString, params SqlParameter[] cmdParms)
        {
            return GetSingle(SQLString, connectionString, cmdParms);
        }

        /// <summary>
        /// 在指定连接上执行查询，返回第一行第一列
        /// </summary>
        public static object GetSingle(string SQLString, string conStr, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(conStr))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    PrepareCommand(cmd, connection, null, CommandType.Text, SQLString, cmdParms);
                    object obj = cmd.ExecuteScalar();
                    cmd.Parameters.Clear();
                    if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
                    {
                        return null;
                    }
                    return obj;
                }
            }
        }

        /// <summary>
        /// 是否存在记录
        /// </summary>
        public static bool Exists(string strSql)
        {
            object obj = GetSingle(strSql);
            int cmdresult = obj == null ? 0 : int.Parse(obj.ToString());
            return cmdresult != 0;
        }

        /// <summary>
        /// 根据From字段和Where条件，计算得到查询的结果条数
        /// </summary>
        public static int GetCount(string From, string Where)
        {
            string sql = string.Format("select count(1) from {0}", From);
            if (!string.IsNullOrEmpty(Where))
            {
                sql += " where " + Where;
            }
            return Convert.ToInt32(GetSingle(sql));
        }

        /// <summary>
        /// 获取可用ID
        /// </summary>
        public static int GetMaxID(int softid, string FieldName, string TableName)
        {
            string strsql = "select max(isnull(" + FieldName + ",0))+1 from " + TableName;
            object obj = GetSingle(strsql);
            if (obj == null)
            {
                return 1;
            }
            return int.Parse(obj.ToString());
        }

        #endregion

        #region 查询

        /// <summary>
        /// 执行查询，返回DataTable
        /// </summary>
        public static DataTable QueryTable(string SQLString, params SqlParameter[] cmdParms)
        {
            return QueryTable(SQLString, connectionString, 0, cmdParms);
        }

        /// <summary>
        /// 在指定连接上执行查询，返回DataTable
        /// </summary>
        public static DataTable QueryTable(string SQLString, string conStr)
        {
            return QueryTable(SQLString, conStr, 0);
        }

        /// <summary>
        /// 在指定连接上执行查询，返回DataTable
        /// </summary>
        /// <param name="timeOut">命令超时秒数，0为默认</param>
        public static DataTable QueryTable(string SQLString, string conStr, int timeOut, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(conStr))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    PrepareCommand(cmd, connection, null, CommandType.Text, SQLString, cmdParms);
                    if (timeOut > 0)
                    {
                        cmd.CommandTimeout = timeOut;
                    }
                    using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                    {
                        DataTable dt = new DataTable();
                        da.Fill(dt);
                        cmd.Parameters.Clear();
                        return dt;
                    }
                }
            }
        }

        /// <summary>
        /// 以15秒超时执行查询，返回DataTable
        /// </summary>
        public static DataTable QueryTableBy15(string SQLString)
        {
            return QueryTable(SQLString, connectionStringBy15 + "15;", 15);
        }

        #endregion

        #region 事务

        /// <summary>
        /// 执行多条SQL语句，实现数据库事务，失败时抛出异常
        /// </summary>
        public static int ExecuteSqlTran(List<string> SQLStringList)
        {
            return ExecuteSqlTran(SQLStringList, connectionString);
        }

        /// <summary>
        /// 在指定连接上执行多条SQL语句，实现数据库事务，失败时抛出异常
        /// </summary>
        public static int ExecuteSqlTran(List<string> SQLStringList, string conStr)
        {
            return RunTran(SQLStringList, conStr, IsolationLevel.ReadCommitted, 0);
        }

        /// <summary>
        /// 执行多条SQL语句，实现数据库事务，失败时返回0并输出错误信息
        /// </summary>
        public static int ExecuteSqlTran(List<string> SQLStringList, out string errMsg)
        {
            errMsg = string.Empty;
            return ExecuteSqlTran(SQLStringList, ref errMsg);
        }

        /// <summary>
        /// 执行多条SQL语句，实现数据库事务，失败时返回0并输出错误信息
        /// </summary>
        public static int ExecuteSqlTran(IList<string> SQLStringList, ref string errMsg)
        {
            try
            {
                return RunTran(SQLStringList, connectionString, IsolationLevel.ReadCommitted, 0);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return 0;
            }
        }

        /// <summary>
        /// 以ReadUncommitted执行多条SQL语句，失败时返回0并输出错误信息
        /// </summary>
        public static int ExecuteSqlTranUnCommit(List<string> SQLStringList, out string errMsg)
        {
            errMsg = string.Empty;
            return ExecuteSqlTranUnCommit(SQLStringList, 0, ref errMsg);
        }

        /// <summary>
        /// 以ReadUncommitted执行多条SQL语句，失败时返回0并输出错误信息
        /// </summary>
        public static int ExecuteSqlTranUnCommit(IList<string> SQLStringList, ref string errMsg)
        {
            return ExecuteSqlTranUnCommit(SQLStringList, 0, ref errMsg);
        }

        /// <summary>
        /// 以ReadUncommitted执行多条SQL语句，失败时返回0并输出错误信息
        /// </summary>
        /// <param name="timeOut">命令超时秒数，0为默认</param>
        public static int ExecuteSqlTranUnCommit(IList<string> SQLStringList, int timeOut, ref string errMsg)
        {
            try
            {
                return RunTran(SQLStringList, connectionString, IsolationLevel.ReadUncommitted, timeOut);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return 0;
            }
        }

        /// <summary>
        /// 在同一事务中执行多条SQL语句后执行查询，失败时输出错误信息
        /// </summary>
        public static int ExecuteSqlTranByQuery(List<string> SQLStringList, string querySql, ref string errMsg, out DataTable dt)
        {
            dt = null;
            int rows = 0;
            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    using (SqlTransaction tx = conn.BeginTransaction())
                    {
                        try
                        {
                            rows = RunList(SQLStringList, conn, tx, 0);
                            using (SqlCommand cmd = new SqlCommand(querySql, conn, tx))
                            {
                                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                                {
                                    dt = new DataTable();
                                    da.Fill(dt);
                                }
                            }
                            tx.Commit();
                        }
                        catch
                        {
                            tx.Rollback();
                            throw;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DbHelperSQL), ex);
                errMsg = ex.Message;
                dt = null;
                return 0;
            }
            return rows;
        }

        /// <summary>
        /// 执行多条带参数的SQL语句，实现数据库事务，失败时抛出异常
        /// </summary>
        public static int ExecuteSqlTran(List<CommandInfo> cmdList)
        {
            return RunTran(cmdList, null);
        }

        /// <summary>
        /// 上传数据：执行多条带参数的SQL语句，实现数据库事务，失败时抛出异常
        /// </summary>
        public static int ExecuteSqlTranByUp(List<CommandInfo> cmdList)
        {
            return RunTran(cmdList, null);
        }

        /// <summary>
        /// 上传数据：主表语句与明细语句在同一事务中执行；
        /// 标为ExcuteEffectRows的主表语句未影响任何行时回滚并返回0
        /// </summary>
        public static int ExecuteSqlTranByUp(List<CommandInfo> masterList, List<CommandInfo> detailList)
        {
            return RunTran(masterList, detailList);
        }

        private static int RunTran(IList<string> SQLStringList, string conStr, IsolationLevel level, int timeOut)
        {
            using (SqlConnection conn = new SqlConnection(conStr))
            {
                conn.Open();
                using (SqlTransaction tx = conn.BeginTransaction(level))
                {
                    try
                    {
                        int count = RunList(SQLStringList, conn, tx, timeOut);
                        tx.Commit();
                        return count;
                    }
                    catch (Exception ex)
                    {
                        tx.Rollback();
                        Log.WriteLog(typeof(DbHelperSQL), ex);
                        throw;
                    }
                }
            }
        }

        private static int RunList(IList<string> SQLStringList, SqlConnection conn, SqlTransaction tx, int timeOut)
        {
            int count = 0;
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.Connection = conn;
                cmd.Transaction = tx;
                if (timeOut > 0)
                {
                    cmd.CommandTimeout = timeOut;
                }
                foreach (string strsql in SQLStringList)
                {
                    if (strsql != null && strsql.Trim().Length > 1)
                    {
                        cmd.CommandText = strsql;
                        count += cmd.ExecuteNonQuery();
                    }
                }
            }
            return count;
        }

        private static int RunTran(List<CommandInfo> cmdList, List<CommandInfo> detailList)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        string cmdText = string.Empty;
                        try
                        {
                            int count = 0;
                            List<CommandInfo> all = new List<CommandInfo>(cmdList);
                            if (detailList != null)
                            {
                                all.AddRange(detailList);
                            }
                            foreach (CommandInfo myDE in all)
                            {
                                cmdText = myDE.CommandText;
                                PrepareCommand(cmd, conn, trans, myDE.cmdType, cmdText, myDE.Parameters);
                                int val = cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                                if (myDE.EffentNextType == EffentNextType.ExcuteEffectRows && val == 0)
                                {
                                    trans.Rollback();
                                    return 0;
                                }
                                count += val;
                            }
                            trans.Commit();
                            return count;
                        }
                        catch (Exception ex)
                        {
                            trans.Rollback();
                            Log.WriteLog(typeof(DbHelperSQL), "执行语句失败:" + cmdText);
                            Log.WriteLog(typeof(DbHelperSQL), ex);
                            throw;
                        }
                    }
                }
            }
        }

        #endregion

        #region 存储过程

        /// <summary>
        /// 执行存储过程，返回DataSet
        /// </summary>
        public static DataSet RunProcedure(string storedProcName, IDataParameter[] parameters, string tableName)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                DataSet dataSet = new DataSet();
                connection.Open();
                using (SqlDataAdapter sqlDA = new SqlDataAdapter())
                {
                    sqlDA.SelectCommand = BuildQueryCommand(connection, storedProcName, parameters);
                    sqlDA.Fill(dataSet, tableName);
                    sqlDA.SelectCommand.Parameters.Clear();
                }
                return dataSet;
            }
        }

        /// <summary>
        /// 执行存储过程，返回DataSet，失败时返回null并输出错误信息
        /// </summary>
        public static DataSet RunProcedure(string storedProcName, SqlParameter[] parameters, string tableName, out string errMsg)
        {
            errMsg = string.Empty;
            return RunProcedure(storedProcName, (IDataParameter[])parameters, tableName, ref errMsg);
        }

        /// <summary>
        /// 执行存储过程，返回DataSet，失败时返回null并输出错误信息
        /// </summary>
        public static DataSet RunProcedure(string storedProcName, IDataParameter[] parameters, string tableName, ref string errMsg)
        {
            try
            {
                return RunProcedure(storedProcName, parameters, tableName);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DbHelperSQL), ex);
                errMsg = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// 执行存储过程，成功返回1，失败返回0并输出错误信息
        /// </summary>
        public static int RunProcedure(string storedProcName, SqlParameter[] parameters, out string errMsg)
        {
            errMsg = string.Empty;
            return RunProcedure(storedProcName, (IDataParameter[])parameters, ref errMsg);
        }

        /// <summary>
        /// 执行存储过程，成功返回1，失败返回0并输出错误信息
        /// </summary>
        public static int RunProcedure(string storedProcName, IDataParameter[] parameters, ref string errMsg)
        {
            return RunProc(storedProcName, parameters, ref errMsg) ? 1 : 0;
        }

        /// <summary>
        /// 执行存储过程，是否成功
        /// </summary>
        public static bool RunProc(string storedProcName, IDataParameter[] parameters)
        {
            string errMsg = string.Empty;
            return RunProc(storedProcName, parameters, ref errMsg);
        }

        private static bool RunProc(string storedProcName, IDataParameter[] parameters, ref string errMsg)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    using (SqlCommand command = BuildQueryCommand(connection, storedProcName, parameters))
                    {
                        command.ExecuteNonQuery();
                        command.Parameters.Clear();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DbHelperSQL), ex);
                errMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 执行存储过程，输出参数的值写入value，返回影响的行数
        /// </summary>
        /// <param name="outParamName">输出参数名称</param>
        public static int RunProcedureValue(string storedProcName, SqlParameter[] parameters, string outParamName, out string value)
        {
            value = string.Empty;
            return RunProcedureValue(storedProcName, (IDataParameter[])parameters, outParamName, ref value);
        }

        /// <summary>
        /// 执行存储过程，输出参数的值写入value，返回影响的行数
        /// </summary>
        /// <param name="outParamName">输出参数名称</param>
        public static int RunProcedureValue(string storedProcName, IDataParameter[] parameters, string outParamName, ref string value)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                using (SqlCommand command = BuildQueryCommand(connection, storedProcName, parameters))
                {
                    int rows = command.ExecuteNonQuery();
                    value = Utils.ToStringEx(command.Parameters[outParamName].Value);
                    command.Parameters.Clear();
                    return rows;
                }
            }
        }

        private static SqlCommand BuildQueryCommand(SqlConnection connection, string storedProcName, IDataParameter[] parameters)
        {
            SqlCommand command = new SqlCommand(storedProcName, connection);
            command.CommandType = CommandType.StoredProcedure;
            if (parameters != null)
            {
                foreach (SqlParameter parameter in parameters)
                {
                    if (parameter != null)
                    {
                        if ((parameter.Direction == ParameterDirection.InputOutput || parameter.Direction == ParameterDirection.Input) &&
                            (parameter.Value == null))
                        {
                            parameter.Value = DBNull.Value;
                        }
                        command.Parameters.Add(parameter);
                    }
                }
            }
            return command;
        }

        #endregion

        #region 日志

        /// <summary>
        /// 生成对象的插入语句文本，用于写操作日志
        /// </summary>
        public static string InsertToDB<T>(T model, string tableName)
        {
            StringBuilder fields = new StringBuilder();
            StringBuilder values = new StringBuilder();
            foreach (PropertyInfo property in typeof(T).GetProperties())
            {
                if (fields.Length > 0)
                {
                    fields.Append(",");
                    values.Append(",");
                }
                fields.Append(property.Name);
                values.Append("'" + Utils.ToStringEx(property.GetValue(model, null)).Replace("'", "''") + "'");
            }
            return string.Format("insert into {0}({1}) values({2})", tableName, fields, values);
        }

        #endregion

        private static void PrepareCommand(SqlCommand cmd, SqlConnection conn, SqlTransaction trans, CommandType cmdType, string cmdText, SqlParameter[] cmdParms)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            if (trans != null)
            {
                cmd.Transaction = trans;
            }
            cmd.CommandType = cmdType;
            if (cmdParms != null)
            {
                foreach (SqlParameter parameter in cmdParms)
                {
                    if ((parameter.Direction == ParameterDirection.InputOutput || parameter.Direction == ParameterDirection.Input) &&
                        (parameter.Value == null))
                    {
                        parameter.Value = DBNull.Value;
                    }
                    cmd.Parameters.Add(parameter);
                }
            }
        }
    }
}
