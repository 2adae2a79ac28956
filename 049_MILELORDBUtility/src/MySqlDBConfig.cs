namespace MILELOR.DBUtility
{
    /// <summary>
    /// 数据库连接配置
    /// </summary>
    public class MySqlDBConfig
    {
        /// <summary>
        /// 获取连接串
        /// </summary>
        /// <param name="softid">子系统ID，如果使用连接串则传null值</param>
        /// <param name="connectionString">连接串</param>
        /// <returns>连接串</returns>
        public static string GetConnectionString(int? softid, string connectionString = null)
        {
            if (!string.IsNullOrEmpty(connectionString))
            {
                return connectionString;
            }
            if (softid.HasValue)
            {
                return PubConstant.GetConStr(softid.Value);
            }
            return PubConstant.ConnectionString;
        }

        /// <summary>
        /// 获取命令超时时间
        /// </summary>
        public static int GetCommandTimeout()
        {
            return PubConstant.GetCommandTimeout();
        }
    }
}
