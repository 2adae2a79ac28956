/*
 * Holds the details returned for a logged-in user on top of the Result base type. The software id
 * and branch number are copied from SysParam when an instance is built, and every other property
 * is a string that stays null until set.
 */
namespace MILELOR.Food.Model
{
    /// <summary>
    /// 获取登录用户信息
    /// </summary>
    public class LoginUserResult:Result
    {
        /// <summary>
        /// Read from SysParam once, at construction, so later changes to SysParam do not reach an
        /// existing instance.
        /// </summary>
        public int softid { get; set; } = SysParam.softId;
        public string sBranch_no { get; set; } = SysParam.BranchNo;
        public string sKey { get; set; }
        public string sBranch_Deptno { get; set; }
        public string dSerTime { get; set; }
        public string sGrant { get; set; }
        public string sGrantValue { get; set; }
        public string operid { get; set; }
        public string softName { get; set; }
        public string tradeVer { get; set; }
        public string branch_name { get; set; }
        public string branch_addr { get; set; }
        public string branch_tel { get; set; }
        public string oper_pw { get; set; }
        public string use_flag { get; set; }
        public string use_guid { get; set; }
        public string oper_name { get; set; }
        public string menu_no { get; set; }
        public string MenuType { get; set; }
        public string isCloud { get; set; }
    }
}
