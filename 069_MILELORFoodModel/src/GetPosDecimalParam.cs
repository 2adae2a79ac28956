
/*
 * Carries one decimal value, with softid and branchNo taken from SysParam at construction.
 */
namespace MILELOR.Food.Model
{
    public class GetPosDecimalParam : IParam
    {
        public decimal dVal { get; set; }

        public int softid { get; set; } = SysParam.softId;

        public string branchNo { get; set; } = SysParam.BranchNo;
    }
}
