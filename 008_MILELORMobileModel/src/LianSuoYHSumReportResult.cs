/*
 * Row shape for a summary report: branch and item identifiers as strings, three decimal quantities
 * or amounts, and a page_count. Only softid is nullable, so an unset softid reads as null.
 */
namespace MILELOR.Mobile.Model
{
    public class LianSuoYHSumReportResult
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

        public string item_unit_no
        {
            get;
            set;
        }

        /// <summary>
        /// The three decimals read as 0 when never set, so an unset value cannot be told from a
        /// real zero.
        /// </summary>
        public decimal order_qty
        {
            get;
            set;
        }

        public decimal inout_qty
        {
            get;
            set;
        }

        public decimal sub_amount
        {
            get;
            set;
        }

        /// <summary>
        /// A plain int, so it reads 0 unless assigned.
        /// </summary>
        public int page_count { get; set; }
    }
}
