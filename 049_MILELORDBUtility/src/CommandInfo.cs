namespace MILELOR.DBUtility {
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Data.SQLite;
    using MySql.Data.MySqlClient;
    /// <summary>
    /// 执行参数对象
    /// </summary>
    public class CommandInfo
    {
        /// <summary>
        /// Used only when dt is null.
        /// </summary>
        public string CommandText;
        public SqlParameter[] Parameters;
        /// <summary>
        /// Text by default; set to StoredProcedure to run CommandText as a procedure name.
        /// </summary>
        public CommandType cmdType = CommandType.Text;
        /// <summary>
        /// When set, the entry becomes a bulk insert into the table named by dt.TableName, and the
        /// other fields are ignored.
        /// </summary>
        public DataTable dt;
        public MySqlParameter[] MyParameters;
        public EffentNextType EffentNextType = EffentNextType.None;
        public string strSql;
        public DbParameter[] parameters;
        public SQLiteParameter[] SqliteParameters;
        /// <summary>
        /// 构造函数
        /// </summary>
        public CommandInfo()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">插入数据表</param>
        public CommandInfo(DataTable data)
        {
            // The table's TableName must be the destination table, since the bulk insert uses it
            // directly.
            this.dt = data;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sqlText">sql命令</param>
        /// <param name="para">参数</param>
        public CommandInfo(string sqlText, SqlParameter[] para)
        {
            this.CommandText = sqlText;
            // The same parameter objects get added to a command when the batch runs, so they can't
            // be in another command's collection at the same time.
            this.Parameters = para;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sqlText">sql命令</param>
        /// <param name="para">参数</param>
        /// <param name="cmdType">命令类型</param>
        public CommandInfo(string sqlText, SqlParameter[] para, CommandType cmdType)
        {
            this.CommandText = sqlText;
            this.Parameters = para;
            this.cmdType = cmdType;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sqlText">sql命令</param>
        /// <param name="para">参数</param>
        /// <param name="type">特殊操作类型</param>
        public CommandInfo(string sqlText, SqlParameter[] para, EffentNextType type)
        {
            this.CommandText = sqlText;
            this.Parameters = para;
            this.EffentNextType = type;
        }

        /// <summary>
        /// 构造函数(MySql)
        /// </summary>
        /// <param name="para">参数</param>
        /// <param name="sqlText">sql命令</param>
        public CommandInfo(MySqlParameter[] para, string sqlText)
        {
            this.CommandText = sqlText;
            this.MyParameters = para;
        }

        /// <summary>
        /// 构造函数(MySql)
        /// </summary>
        /// <param name="para">参数</param>
        /// <param name="sqlText">sql命令</param>
        /// <param name="cmdType">命令类型</param>
        public CommandInfo(MySqlParameter[] para, string sqlText, CommandType cmdType)
        {
            this.CommandText = sqlText;
            this.MyParameters = para;
            this.cmdType = cmdType;
        }

        /// <summary>
        /// 构造函数(strSql, parameters)
        /// </summary>
        /// <param name="sqlText">sql命令</param>
        /// <param name="para">参数</param>
        public CommandInfo(string sqlText, DbParameter[] para)
        {
            this.strSql = sqlText;
            this.parameters = para;
        }
    }
}
