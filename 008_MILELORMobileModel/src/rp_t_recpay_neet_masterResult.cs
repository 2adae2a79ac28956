/*
 * Holds one master record as a plain mutable object. Every property is a direct getter and setter
 * over its own private field, with no validation, defaults or links between members. Amounts and
 * dates are nullable, so null means not supplied, while tobank_flag is a plain int that starts at
 * 0. Status and flag values are kept as strings the class does not restrict. from_date and to_date
 * are not checked against each other, so an end before the start is accepted. System is imported
 * for DateTime.
 */
using System;
namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// rp_t_recpay_neet_master:单据主表-model
    /// </summary>
    public class rp_t_recpay_neet_masterResult
    {
        #region Model
            /// <summary>
            /// sheet_no is a string with no format or emptiness check, so an instance can exist
            /// with it null.
            /// </summary>
            private string _sheet_no;
            private string _supcust_no;
            private string _sup_name;
            private string _supcust_flag;
            private string _voucher_no;
            /// <summary>
            /// total_amount, free_money, coin_rate and prepay_amt are decimal? and stored as given;
            /// nothing here derives one from another or keeps them in step. Multiplying with a null
            /// operand gives null, so total_amount 100 times a null coin_rate is null and needs a
            /// ?? fallback.
            /// </summary>
            private decimal? _total_amount;
            private decimal? _free_money;
            private string _coin_no;
            private decimal? _coin_rate;
            private string _pay_way;
            private string _approve_flag;
            private string _oper_id;
            /// <summary>
            /// oper_date, approve_date, zw_appdate, from_date and to_date are DateTime?, so an
            /// instance built without them reports null rather than DateTime.MinValue. Comparing
            /// two of them with &lt; or &gt; returns false when either is null.
            /// </summary>
            private DateTime? _oper_date;
            private string _deal_man;
            private string _approve_man;
            private DateTime? _approve_date;
            private string _other1;
            private string _other2;
            private string _other3;
            private decimal? _num1;
            private decimal? _num2;
            private string _cm_branch;
            private string _branch_no;
            private DateTime? _from_date;
            private DateTime? _to_date;
            private string _zw_man;
            private string _zw_appr;
            private DateTime? _zw_appdate;
            private decimal? _prepay_amt;
            private string _card_id;
            /// <summary>
            /// parent_sheet is a string held independently of sheet_no; nothing stops it from being
            /// null, empty or equal to sheet_no.
            /// </summary>
            private string _parent_sheet;
            private string _remote_flag;
            private string _create_branch;
            private string _visa_id;
            /// <summary>
            /// tobank_flag is the only non-nullable value-type field here, so a fresh instance
            /// reads 0 and an unset value looks the same as an explicit 0.
            /// </summary>
            private int _tobank_flag;
            private string _sheet_status;
            /// <summary>
            /// branch_str is a single string; the class does not split, parse or check its content.
            /// </summary>
            private string _branch_str;
        #endregion

        #region get/set
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }
        public string supcust_no
        {
            get { return _supcust_no; }
            set { _supcust_no = value; }
        }
        public string sup_name
        {
            get { return _sup_name; }
            set { _sup_name = value; }
        }
        public string supcust_flag
        {
            get { return _supcust_flag; }
            set { _supcust_flag = value; }
        }
        public string voucher_no
        {
            get { return _voucher_no; }
            set { _voucher_no = value; }
        }
        public decimal? total_amount
        {
            get { return _total_amount; }
            set { _total_amount = value; }
        }
        public decimal? free_money
        {
            get { return _free_money; }
            set { _free_money = value; }
        }
        public string coin_no
        {
            get { return _coin_no; }
            set { _coin_no = value; }
        }
        public decimal? coin_rate
        {
            get { return _coin_rate; }
            set { _coin_rate = value; }
        }
        public string pay_way
        {
            get { return _pay_way; }
            set { _pay_way = value; }
        }
        public string approve_flag
        {
            get { return _approve_flag; }
            set { _approve_flag = value; }
        }
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        public DateTime? oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        public string deal_man
        {
            get { return _deal_man; }
            set { _deal_man = value; }
        }
        public string approve_man
        {
            get { return _approve_man; }
            set { _approve_man = value; }
        }
        public DateTime? approve_date
        {
            get { return _approve_date; }
            set { _approve_date = value; }
        }
        public string other1
        {
            get { return _other1; }
            set { _other1 = value; }
        }
        public string other2
        {
            get { return _other2; }
            set { _other2 = value; }
        }
        public string other3
        {
            get { return _other3; }
            set { _other3 = value; }
        }
        public decimal? num1
        {
            get { return _num1; }
            set { _num1 = value; }
        }
        public decimal? num2
        {
            get { return _num2; }
            set { _num2 = value; }
        }
        public string cm_branch
        {
            get { return _cm_branch; }
            set { _cm_branch = value; }
        }
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        public DateTime? from_date
        {
            get { return _from_date; }
            set { _from_date = value; }
        }
        public DateTime? to_date
        {
            get { return _to_date; }
            set { _to_date = value; }
        }
        public string zw_man
        {
            get { return _zw_man; }
            set { _zw_man = value; }
        }
        public string zw_appr
        {
            get { return _zw_appr; }
            set { _zw_appr = value; }
        }
        public DateTime? zw_appdate
        {
            get { return _zw_appdate; }
            set { _zw_appdate = value; }
        }
        public decimal? prepay_amt
        {
            get { return _prepay_amt; }
            set { _prepay_amt = value; }
        }
        public string card_id
        {
            get { return _card_id; }
            set { _card_id = value; }
        }
        public string parent_sheet
        {
            get { return _parent_sheet; }
            set { _parent_sheet = value; }
        }
        public string remote_flag
        {
            get { return _remote_flag; }
            set { _remote_flag = value; }
        }
        public string create_branch
        {
            get { return _create_branch; }
            set { _create_branch = value; }
        }
        public string visa_id
        {
            get { return _visa_id; }
            set { _visa_id = value; }
        }
        public int tobank_flag
        {
            get { return _tobank_flag; }
            set { _tobank_flag = value; }
        }
        /// <summary>
        /// sheet_status and approve_flag are both strings stored independently, so setting one
        /// never changes the other.
        /// </summary>
        public string sheet_status
        {
            get { return _sheet_status; }
            set { _sheet_status = value; }
        }
        public string branch_str
        {
            get { return _branch_str; }
            set { _branch_str = value; }
        }
        #endregion
    }
}
