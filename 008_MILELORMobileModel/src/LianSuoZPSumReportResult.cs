/*
 * Summary row shape that pairs branch_no with d_branch_no and carries item identity, brand and
 * size strings, with inout_qty and inout_amt as totals. Only softid is nullable. The decimals and
 * page_count read zero when unset.
 */
namespace MILELOR.Mobile.Model
{
    public class LianSuoZPSumReportResult
    {
        public int? softid
        {
            get;
            set;
        }

        public string branch_no
        {
            get;
            set;
        }

        public string branch_name
        {
            get;
            set;
        }

        public string d_branch_no
        {
            get;
            set;
        }

        public string item_no
        {
            get;
            set;
        }

        public string item_name
        {
            get;
            set;
        }

        public string item_subno
        {
            get;
            set;
        }

        public string item_barcode
        {
            get;
            set;
        }

        public string item_clsno
        {
            get;
            set;
        }

        public string item_brand
        {
            get;
            set;
        }
        /// <summary>
        /// Sits beside item_brand as a separate string, so the two can be set independently.
        /// </summary>
        public string item_brandname { get; set; }
        public string item_unit_no { get; set; }
        public string item_size { get; set; }
        /// <summary>
        /// Not nullable, so each reads 0 when never assigned.
        /// </summary>
        public decimal inout_qty { get; set; }
        public decimal inout_amt { get; set; }
        public int page_count { get; set; }
    }
}
