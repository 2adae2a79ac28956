using MySql.Data.MySqlClient;

namespace MILELOR.DBUtility
{
    /// <summary>
    /// MySql连接池
    /// </summary>
    public class ConnectionPool
    {
        private static ConnectionPool pool = new ConnectionPool();

        /// <summary>
        /// 获取连接池
        /// </summary>
        public static ConnectionPool GetPool()
        {
            return pool;
        }

        /// <summary>
        /// 获取已打开的连接
        /// </summary>
        public MySqlConnection getConnection()
        {
            MySqlConnection conn = new MySqlConnection(PubConstant.ConnectionString);
            conn.Open();
            return conn;
        }

        /// <summary>
        /// 归还连接
        /// </summary>
        public void closeConnection(MySqlConnection conn)
        {
            if (conn != null)
            {
                conn.Close();
            }
        }
    }
}
