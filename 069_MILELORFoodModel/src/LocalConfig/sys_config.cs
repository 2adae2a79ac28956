/*
 * Holds one configuration entry as content and type text for a till number, with softid and
 * branch_jg taken from SysParam when each instance is created.
 */
namespace MILELOR.Food.Model.LocalConfig
{
    /// <summary>
    /// 系统收款参数配置
    /// </summary>
    public class sys_config : IParam
    {
        public int softid { get; set; } = SysParam.softId;

        public string jh_no { get; set; }
        public string branch_jg { get; set; } = SysParam.BranchNo;
        public string content { get; set; }
        public string type { get; set; }
    }
}
