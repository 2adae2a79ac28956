/*
 * Header record shape with sheet numbers, branch pair, related sheet numbers, status flags, people
 * and dates. Unlike the report rows, softid here is a non-nullable int that reads 0 when unset.
 * Amounts, discount and dates are nullable, so unset values stay null instead of zero or
 * DateTime.MinValue. The using directive is there for DateTime.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public class ic_t_dist_inout_masterResult
    {
        /// <summary>
        /// Non-nullable, so 0 cannot be told from never set.
        /// </summary>
        public int softid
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

        public string d_branch_no
        {
            get;
            set;
        }

        public string trans_no
        {
            get;
            set;
        }

        public string voucher_no
        {
            get;
            set;
        }

        public string startpick_flag
        {
            get;
            set;
        }

        public string picksheet_no
        {
            get;
            set;
        }

        /// <summary>
        /// Both amounts are nullable decimals, so null means absent rather than zero.
        /// </summary>
        public decimal? total_amount
        {
            get;
            set;
        }

        public decimal? tax_amount
        {
            get;
            set;
        }

        /// <summary>
        /// Dates here are nullable, so a missing approve_date or valid_date stays null.
        /// </summary>
        public DateTime? oper_date
        {
            get;
            set;
        }

        public string oper_id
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

        public DateTime? approve_date
        {
            get;
            set;
        }

        /// <summary>
        /// Flags and statuses are free strings; no allowed values are enforced here.
        /// </summary>
        public string approve_flag
        {
            get;
            set;
        }

        public string cm_branch
        {
            get;
            set;
        }

        public DateTime? valid_date
        {
            get;
            set;
        }

        public string order_status
        {
            get;
            set;
        }

        public string other1
        {
            get;
            set;
        }

        public string dhsheet_no
        {
            get;
            set;
        }

        public string presheet_no
        {
            get;
            set;
        }

        public string app_flag { get; set; }
        /// <summary>
        /// Nullable decimal, null when unset.
        /// </summary>
        public decimal? discount { get; set; }

        public string del_flag { get; set; }
        public string sheet_status { get; set; }
    }
}
