namespace MILELOR.Mobile.Model
{
    using System;

    /// <summary>
    /// Header of a stock-receipt sheet. Its amounts start at zero and its dates start null, so a
    /// blank header needs no null checks on amounts.
    /// </summary>
    public class pi_master
    {
        public int softid { get; set; }
        public string sheet_no { get; set; }
        public string voucher_no { get; set; }
        public string sup_no { get; set; }
        public string branch_no { get; set; }
        /// <summary>
        /// The literal keeps eight decimal places, so the value prints as 0.00000000, not 0.
        /// </summary>
        public Nullable<decimal> sheet_amt { get; set; } = 0.00000000m;
        public Nullable<decimal> repay_amt { get; set; } = 0.00000000m;
        public string oper_id { get; set; }
        public string deal_man { get; set; }
        public Nullable<System.DateTime> oper_date { get; set; }
        public Nullable<System.DateTime> approve_date { get; set; }
        public Nullable<System.DateTime> pay_date { get; set; }
        /// <summary>
        /// Starts as the text "0", so a new header never holds null here.
        /// </summary>
        public string approve_flag { get; set; } = "0";
        public string m_memo { get; set; }
        public string cm_branch { get; set; }
        public string computer_name { get; set; }
        public string appr_text { get; set; }
        public string sale_no { get; set; }
        public string coin_no { get; set; }
        public string other2 { get; set; }
        public string gsp_no { get; set; }
        public string invoice_flag { get; set; }
    }
}
