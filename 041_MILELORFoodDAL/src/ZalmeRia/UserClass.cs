using MILELOR.DBUtility;

namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// 单据库连接信息
    /// </summary>
    public static class UserClass
    {
        /// <summary>
        /// 单据库连接串：单据与基础资料同在配置的数据库中
        /// </summary>
        public static string BillConnStr
        {
            get { return PubConstant.ConnectionString; }
        }
    }
}
