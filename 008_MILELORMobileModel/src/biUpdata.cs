/*
 * Adds flat values to updata. softid is non-nullable and defaults to 0. Both prices are nullable,
 * so an unset price stays null and is distinct from 0.
 */
namespace MILELOR.Mobile.Model
{
    public class biUpdata : updata
    {
        public int softid { get; set; }
        public string vipno { get; set; }
        public string branchNo { get; set; }
        public string item_id { get; set; }
        public decimal? sale_prc { get; set; }
        public decimal? vip_prc { get; set; }
        public string spec_type { get; set; }
        public string is_integral { get; set; }
    }
}
