namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// Ids of the local system parameters the login stores (sys_systemParam.sys_id); as in SysIds,
    /// each id's string equals its field name.
    /// </summary>
    public static class SysParamID
    {
        public static readonly string agent_name = "agent_name";
        public static readonly string branchName = "branchName";
        public static readonly string branchVipTrade = "branchVipTrade";
        public static readonly string branch_end_Date = "branch_end_Date";
        public static readonly string dSerTime = "dSerTime";
        public static readonly string loginTimes = "loginTimes";
    }
}
