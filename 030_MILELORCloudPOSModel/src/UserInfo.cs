namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 登录用户
    /// </summary>
    public class UserInfo
    {
        public int? iSoftid { get; set; }
        public string sBranch_no { get; set; }
        public string sUserId { get; set; }
        public string sUserPwd { get; set; }
        /// <summary>
        /// 快速登录标志
        /// </summary>
        public string sIsfast { get; set; }
        public int pageIndex { get; set; }
        public int pageSize { get; set; }
    }
}
