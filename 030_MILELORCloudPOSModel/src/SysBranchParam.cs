/*
 * Holds one parameter as a sys_id and string sys_value pair, tagged with softid, branch_no, isort
 * and data_type.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 网点系统参数
    /// </summary>
    public class SysBranchParam
    {
        public int softid { get; set; }
        public int isort { get; set; }
        public string data_type { get; set; }
        public string branch_no { get; set; }
        public string sys_id { get; set; }
        public string sys_value { get; set; }
    }
}
