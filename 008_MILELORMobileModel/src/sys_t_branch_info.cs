namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 机构信息: the branch a login belongs to (LoginUserResult.branchInfo) and the branch list.
    /// The validity dates are text.
    /// </summary>
    public class sys_t_branch_info
    {
        public int softid { get; set; }
        public string branch_no { get; set; }
        public string branch_name { get; set; }
        public string branch_start { get; set; }
        public string branch_end { get; set; }
        public string branch_ver { get; set; }
        public string branch_status { get; set; }
        public int iDay { get; set; }
    }
}
