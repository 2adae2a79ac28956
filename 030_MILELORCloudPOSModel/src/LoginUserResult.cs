/*
 * Adds login-time fields to the inherited Result members: key, branch and grant strings, a server
 * time kept as text, softid, operator, BranchInfo and agent contact fields.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 用户登录返回结果集
    /// </summary>
    public class LoginUserResult : Result
    {
        public string sKey { get; set; }
        public string sBranch_no { get; set; }
        /// <summary>
        /// The server time stays a string, so no date format is checked here.
        /// </summary>
        public string dSerTime { get; set; }
        public string sGrant { get; set; }
        public string sGrantValue { get; set; }
        public int softid { get; set; }
        public string operid { get; set; }
        /// <summary>
        /// 软件名称
        /// </summary>
        public string softName { get; set; }
        /// <summary>
        /// 交易版本
        /// </summary>
        public string tradeVer { get; set; }
        /// <summary>
        /// 门店信息
        /// </summary>
        public sys_t_branch_info BranchInfo { get; set; }
        /// <summary>
        /// 校验信息登陆成功后会返回机号
        /// </summary>
        public string jhNo { get; set; }


        public string agent_id { get; set; }
        public string agent_name { get; set; }
        public string mobile { get; set; }

    }
}
