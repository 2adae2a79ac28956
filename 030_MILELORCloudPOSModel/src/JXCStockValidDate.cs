/*
 * JXCStockValidDate holds one item's branch stock row, with birth_date, valid_date and valid_days
 * as strings and a nullable stock quantity; jxc_stock_valid keeps only the item id and the two
 * dates.
 */
namespace MILELOR.Cloud.POS.Model
{
   public class JXCStockValidDate
    {
        public int softid { get; set; }
        public string branch_no { get; set; }
        public int item_id { get; set; }
        public string item_subno { get; set; }
        public string item_name { get; set; }
        public string item_barcode { get; set; }
        public string unit_no { get; set; }
        public string birth_date { get; set; }
        public string valid_date { get; set; }
        public decimal? stock_qty { get; set; }
        public string valid_flag { get; set; }
        public string valid_days { get; set; }
    }
    public class jxc_stock_valid
    {
        public int item_id { get; set; }
        public string valid_date { get; set; }
        public string birth_date { get; set; }
    }
}
