/*
 * Plain request holder for type, softid, branchNo and sheetNo, with no logic or validation.
 */
namespace MILELOR.Cloud.POS.Model.BrileNor
{
    public class ApproveParam
    {
        public string type { get; set; }
        public int softid { get; set; }
        public string branchNo { get; set; }
        public string sheetNo { get; set; }
    }
}
