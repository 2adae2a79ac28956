/*
 * Property bag holding a nullable softid, pageIndex and pageSize integers, and a sechkey string.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class bi_branchParam
    {
        public int? softid { get; set; }
        public int pageIndex { get; set; }
        public int pageSize { get; set; }
        public string sechkey { get; set; }
    }
}
