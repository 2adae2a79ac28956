
/*
 * Holds one size of an item, with its memo and a set of alternative prices.
 */
namespace MILELOR.Food.Model
{
    public class bi_sizeParam : IParam
    {
        public int softid { get; set; } = SysParam.softId;
        public int item_id { get; set; }
        public string item_size { get; set; }
        public string size_memo { get; set; }
        /// <summary>
        /// Every price is nullable and starts null, so null means not set, and callers must treat
        /// it differently from a price of 0.
        /// </summary>
        public decimal? in_prc { get; set; } 
        public decimal? sale_prc { get; set; } 
        public decimal? vipdesk_prc { get; set; }
        public decimal? togo_prc { get; set; }
        public decimal? house_prc { get; set; }
        public decimal? viphouse_prc { get; set; }
        public decimal? dist_prc { get; set; }
        public decimal? out_prc1 { get; set; }
        public decimal? out_prc2 { get; set; }
        public decimal? out_prc3 { get; set; }
        public decimal? out_prc4 { get; set; }
        public decimal? out_prc5 { get; set; }
    }
}
