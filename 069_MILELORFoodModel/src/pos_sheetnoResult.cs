/*
 * Returns a sheetNo string along with softid and branch_jg, both defaulted from SysParam.
 */
namespace MILELOR.Food.Model
{
    public class pos_sheetnoResult : IResult
    {
        public string sheetNo { get; set; }

        public int softid { get; set; } = SysParam.softId;
        public string branch_jg { get; set; } = SysParam.BranchNo;
    }
}
