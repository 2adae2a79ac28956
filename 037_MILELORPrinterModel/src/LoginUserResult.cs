using MILELOR.DMSFrame.Entity;

namespace MILELOR.Printer.Model
{
    /// <summary>
    /// 授权服务器登录返回对象
    /// </summary>
    public class LoginUserResult : Result
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string sKey { get; set; }
        /// <summary>
        /// 机构编码
        /// </summary>
        public string sBranch_no { get; set; }

        /// <summary>
        /// 服务器时间
        /// </summary>
        public string dSerTime { get; set; }
        /// <summary>
        /// 授权
        /// </summary>
        public string sGrant { get; set; }
        /// <summary>
        /// 软件ID
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 用户凭证
        /// </summary>
        public string operid { get; set; }
        /// <summary>
        /// 软件名称
        /// </summary>
        public string softName { get; set; }
        /// <summary>
        /// 软件版本
        /// </summary>
        public string tradeVer { get; set; }

    }
}
