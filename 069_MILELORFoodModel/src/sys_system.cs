/*
 * Two system-parameter records, each with id, name, min, max, value, default and display-flag
 * strings. sys_systemParam also carries an operation date and a station. Each copies softid and
 * the branch number from SysParam at construction.
 */
namespace MILELOR.Food.Model
{
    /// <summary>
    /// 系统参数
    /// </summary>
    public class sys_systemParam : IParam
    {
        public string sys_id { get; set; }
        public string sys_name { get; set; }
        public string sys_min { get; set; }
        public string sys_max { get; set; }
        public string sys_value { get; set; }
        public string sys_default { get; set; }
        public string is_disp { get; set; }
        public string oper_date { get; set; }
        public string jh { get; set; }
        public int softid { get; set; } = SysParam.softId;
        public string branchNo { get; set; } = SysParam.BranchNo;
    }

    /// <summary>
    /// Branch-level variant: it names its branch field branch_no rather than branchNo and does not
    /// implement IParam.
    /// </summary>
    public class sys_system_branchParam
    {
        public string sys_id { get; set; }
        public string sys_name { get; set; }
        public string sys_min { get; set; }
        public string sys_max { get; set; }
        public string sys_value { get; set; }
        public string sys_default { get; set; }
        public string is_disp { get; set; }
        public int softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;
    }
}
