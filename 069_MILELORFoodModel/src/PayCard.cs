/*
 * Pairs a card name and number with the software id and branch number, both copied from SysParam
 * at construction.
 */
namespace MILELOR.Food.Model
{
    public class PayCard
    {
        public int softid { get; set; } = SysParam.softId;
        public string branchNo { get; set; } = SysParam.BranchNo;
        public string CardName { get; set; }
        public string CardNo { get; set; }
    }
}
