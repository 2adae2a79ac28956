/*
 * Result subtype that adds one branchInfo payload of type sysTBranchInfoNum.
 */
namespace MILELOR.Food.Model
{
    public class sys_t_branch_infos_numResult:Result
    {
        public sysTBranchInfoNum branchInfo { get; set; }
    }
}
