using System.Data.SQLite;

namespace MILELOR.DBUtility.DapperSqlite
{
    /// <summary>
    /// dapper 参数类
    /// </summary>
    public class DapperParam
    {
        /// <summary>
        /// SQL语句或者存储过程名称
        /// </summary>
        public string SQlModel { get; set; }

        /// <summary>
        /// 参数
        /// </summary>
        public object Param { get; set; }
    }
    /// <summary>
    /// Sqlite参数类
    /// </summary>
    public class SqliteParam
    {
        /// <summary>
        /// SQL语句或者存储过程名称
        /// </summary>
        public string SQlModel { get; set; }

        /// <summary>
        /// 参数
        /// </summary>
        public SQLiteParameter[] Param { get; set; }
    }
}
