/*
 * Row shape for a detailed report, holding sheet and branch header fields alongside per-item
 * fields, quantities and prices in one flat object. The using directive is there for the nullable
 * oper_date. Nothing is computed here, so sub_amount holds whatever the filler supplies. Unlike
 * the nullable softid and oper_date, the decimals and page_count take zero when unset.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public class LianSuoZPDetailReportResult
    {
        public int? softid
        {
            get;
            set;
        }

        public string sheet_no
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

        public string voucher_no
        {
            get;
            set;
        }

        public string oper_id
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so a row with no operation date holds null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? oper_date
        {
            get;
            set;
        }

        public string deal_man
        {
            get;
            set;
        }

        public string approve_man
        {
            get;
            set;
        }

        public string ms_other1
        {
            get;
            set;
        }

        public string ms_other2
        {
            get;
            set;
        }
        public string ms_other3
        {
            get;
            set;
        }

        /// <summary>
        /// A decimal, not an integer type, and 0 when unset.
        /// </summary>
        public decimal flow_id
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

        public string barcode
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
        /// Each string from here to trans_no is null until assigned.
        /// </summary>
        public string unit_no { get; set; }
        public string item_size { get; set; }
        public string other1 { get; set; }
        public string other2 { get; set; }
        public string other3 { get; set; }
        public string del_flag { get; set; }
        public string trans_no { get; set; }
        /// <summary>
        /// The four decimals here are not nullable: they read 0 when unset, so a missing price
        /// cannot be told from a zero price.
        /// </summary>
        public decimal inout_qty { get; set; }
        public decimal out_price { get; set; }
        public decimal sub_amount { get; set; }
        public decimal max_price { get; set; }
        /// <summary>
        /// Reads 0 unless the filler assigns it.
        /// </summary>
        public int page_count { get; set; }
    }
}
