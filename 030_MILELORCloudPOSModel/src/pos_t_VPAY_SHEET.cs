/*
 * Row for a payment sheet: flow_no, order_no, platorderno, status_flag, amount, pay_way, tpc_no,
 * sheet_type, transaction_id, settle_amt, pay_name and card_no.
 */
using MILELOR.Utility.database;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    ///pos_t_VPAY_SHEET
    ///</summary>
    public class pos_t_vpay_sheet
    {
        /// <summary>
        /// These private fields back the one-line properties below with no extra logic. Unlike in
        /// pos_payment, pay_way here is stored exactly as assigned, with no code rewriting.
        /// </summary>
        private int _softid;
        private string _flow_no;
        private string _order_no;
        private string _platorderno;
        private string _other1;
        private string _status_flag;
        /// <summary>
        /// pay_amt is nullable, while settle_amt is a plain decimal that reads 0 when unset.
        /// </summary>
        private decimal? _pay_amt;
        private string _oper_date;
        private string _pay_way;
        private string _tpc_no;

        public int softid { get { return _softid; } set { _softid = value; } }
        public string flow_no { get { return _flow_no; } set { _flow_no = value; } }
        public string order_no { get { return _order_no; } set { _order_no = value; } }
        public string platorderno { get { return _platorderno; } set { _platorderno = value; } }
        public string other1 { get { return _other1; } set { _other1 = value; } }
        public string status_flag { get { return _status_flag; } set { _status_flag = value; } }
        public decimal? pay_amt { get { return _pay_amt; } set { _pay_amt = value; } }
        /// <summary>
        /// oper_date is a string, so its format depends on the code that fills it.
        /// </summary>
        public string oper_date { get { return _oper_date; } set { _oper_date = value; } }
        public string pay_way { get { return _pay_way; } set { _pay_way = value; } }
        public string tpc_no { get { return _tpc_no; } set { _tpc_no = value; } }

        public string sheet_type { get; set; }

        /// <summary>
        /// transaction_id and card_no start as empty strings, not null.
        /// </summary>
        public string transaction_id { get; set; } = string.Empty;

        public decimal settle_amt { get; set; }

        public string pay_name{ get; set; }

        public string card_no { get; set; } = string.Empty;
    }
}
