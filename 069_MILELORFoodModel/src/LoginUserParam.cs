namespace MILELOR.Food.Model
{
    /// <summary>
    /// 用户登录时使用的查询参数
    /// </summary>
    public class LoginUserParam : IParam
    {
        /// <summary>
        /// 软件ID
        /// </summary>
        public int? iSoftid { get; set; }

        /// <summary>
        /// 用户编码
        /// </summary>
        public string sUserId { get; set; }

        /// <summary>
        /// 用户密码
        /// </summary>
        public string sUserPwd { get; set; }

        /// <summary>
        /// 门店编码
        /// </summary>
        public string sBranch_no { get; set; }

        /// <summary>
        /// 是否快餐(空1.可出现快餐快单手单 0.只能出现快单)
        /// </summary>
        public string sIsfast { get; set; }
    }
}
