namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 登录信息
    /// </summary>
    public class UserInfo
    {
        public int? iSoftid { get; set; }
        public string sUserId { get; set; }
        public string sUserPwd { get; set; }
        /// <summary>
        /// "0" 按商户、工号登录, 其它按QQ、邮箱、手机登录
        /// </summary>
        public string sIsfast { get; set; }
    }
}
