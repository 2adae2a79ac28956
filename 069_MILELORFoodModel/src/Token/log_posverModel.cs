/*
 * Records a terminal's current and target version with operator, source and memo, and reads softid
 * and branch_no from SysParam on creation.
 */
namespace MILELOR.Food.Model.Token
{
    public class log_posverModel
    {
        public string jh_no { get; set; }
        public string oper_id { get; set; }
        public string current_ver { get; set; }
        public string item_ver { get; set; }
        public string pos_from { get; set; }
        public string memo { get; set; }
        public int softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;
    }
}
