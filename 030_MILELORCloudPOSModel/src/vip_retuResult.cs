/*
 * Result record for a viptype with retu_type text and three optional decimals, start_integral,
 * retu_rate and use_integral, each of which stays null when absent.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class vip_retuResult
    {
        public int? softid { get; set; }

        public string viptype_no { get; set; }

        public string viptype_name { get; set; }

        public string retu_type { get; set; }

        public decimal? start_integral { get; set; }

        public decimal? retu_rate { get; set; }

        public decimal? use_integral { get; set; }
    }
}
