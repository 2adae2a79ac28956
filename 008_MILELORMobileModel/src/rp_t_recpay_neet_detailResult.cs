/*
 * Describes one detail line made of identifiers, amounts, rates, spare text and number slots, a
 * date and branch strings. Each is exposed through a get/set pair that stores and returns its
 * private field unchanged. The doc comment above each property only restates its name in upper
 * case. No property is computed from another, so any relationship among the amount fields, such as
 * totals or balances, is not maintained here and must be kept consistent by whoever fills the
 * object.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public class rp_t_recpay_neet_detailResult
    {
        /// <summary>
        /// flow_no is the only non-nullable numeric field, so an unset instance reads 0 here while
        /// every other amount, rate and number reads null.
        /// </summary>
        private decimal _flow_no;
        private string _sheet_no;
        private string _voucher_no;
        /// <summary>
        /// These nullable decimals let a caller tell a value that was never supplied (null) from a
        /// real zero. This matters when summing: adding a null decimal? to another yields null in
        /// C#, so totals built from these properties need explicit handling such as
        /// GetValueOrDefault.
        /// </summary>
        private decimal? _sheet_amount;
        private decimal? _paid_amount;
        private decimal? _paid_free;
        private decimal? _pay_amount;
        private decimal? _pay_free;
        private string _memo;
        /// <summary>
        /// other1 to other3 and num1 to num3 are generic slots whose meaning is not fixed by this
        /// class; they accept any value and default to null.
        /// </summary>
        private string _other1;
        private string _other2;
        private string _other3;
        private decimal? _num1;
        private decimal? _num2;
        private decimal? _num3;
        /// <summary>
        /// pay_date is nullable, so an absent date reads null rather than DateTime.MinValue.
        /// </summary>
        private DateTime? _pay_date;
        private string _coin_no;
        /// <summary>
        /// coin_rate and master_coin_rate are stored as given; nothing here applies them to any
        /// amount or rejects zero or negative values.
        /// </summary>
        private decimal? _coin_rate;
        private decimal? _master_coin_rate;
        private string _branch_jg;
        private string _branch_str;
        /// <summary>
        /// ypay_amt and ypay_free default to null like the other amounts and are not derived from
        /// paid_amount, pay_amount or their free counterparts.
        /// </summary>
        private decimal? _ypay_amt;
        private decimal? _ypay_free;
        /// <summary>
        /// this_pay is independent of pay_amount, ypay_amt and the other amount fields; setting it
        /// does not update them.
        /// </summary>
        private decimal? _this_pay;
        /// <summary>
        /// FLOW_NO
        /// </summary>
        public decimal flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }
        /// <summary>
        /// SHEET_NO
        /// </summary>
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }
        /// <summary>
        /// VOUCHER_NO
        /// </summary>
        public string voucher_no
        {
            get { return _voucher_no; }
            set { _voucher_no = value; }
        }
        /// <summary>
        /// SHEET_AMOUNT
        /// </summary>
        public decimal? sheet_amount
        {
            get { return _sheet_amount; }
            set { _sheet_amount = value; }
        }
        /// <summary>
        /// PAID_AMOUNT
        /// </summary>
        public decimal? paid_amount
        {
            get { return _paid_amount; }
            set { _paid_amount = value; }
        }
        /// <summary>
        /// PAID_FREE
        /// </summary>
        public decimal? paid_free
        {
            get { return _paid_free; }
            set { _paid_free = value; }
        }
        /// <summary>
        /// PAY_AMOUNT
        /// </summary>
        public decimal? pay_amount
        {
            get { return _pay_amount; }
            set { _pay_amount = value; }
        }
        /// <summary>
        /// PAY_FREE
        /// </summary>
        public decimal? pay_free
        {
            get { return _pay_free; }
            set { _pay_free = value; }
        }
        /// <summary>
        /// MEMO
        /// </summary>
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        /// <summary>
        /// OTHER1
        /// </summary>
        public string other1
        {
            get { return _other1; }
            set { _other1 = value; }
        }
        /// <summary>
        /// OTHER2
        /// </summary>
        public string other2
        {
            get { return _other2; }
            set { _other2 = value; }
        }
        /// <summary>
        /// OTHER3
        /// </summary>
        public string other3
        {
            get { return _other3; }
            set { _other3 = value; }
        }
        /// <summary>
        /// NUM1
        /// </summary>
        public decimal? num1
        {
            get { return _num1; }
            set { _num1 = value; }
        }
        /// <summary>
        /// NUM2
        /// </summary>
        public decimal? num2
        {
            get { return _num2; }
            set { _num2 = value; }
        }
        /// <summary>
        /// NUM3
        /// </summary>
        public decimal? num3
        {
            get { return _num3; }
            set { _num3 = value; }
        }
        /// <summary>
        /// PAY_DATE
        /// </summary>
        public DateTime? pay_date
        {
            get { return _pay_date; }
            set { _pay_date = value; }
        }
        /// <summary>
        /// COIN_NO
        /// </summary>
        public string coin_no
        {
            get { return _coin_no; }
            set { _coin_no = value; }
        }
        /// <summary>
        /// COIN_RATE
        /// </summary>
        public decimal? coin_rate
        {
            get { return _coin_rate; }
            set { _coin_rate = value; }
        }
        /// <summary>
        /// MASTER_COIN_RATE
        /// </summary>
        public decimal? master_coin_rate
        {
            get { return _master_coin_rate; }
            set { _master_coin_rate = value; }
        }
        /// <summary>
        /// BRANCH_JG
        /// </summary>
        public string branch_jg
        {
            get { return _branch_jg; }
            set { _branch_jg = value; }
        }
        /// <summary>
        /// BRANCH_STR
        /// </summary>
        public string branch_str
        {
            get { return _branch_str; }
            set { _branch_str = value; }
        }
        /// <summary>
        /// YPAY_AMT
        /// </summary>
        public decimal? ypay_amt
        {
            get { return _ypay_amt; }
            set { _ypay_amt = value; }
        }
        /// <summary>
        /// YPAY_FREE
        /// </summary>
        public decimal? ypay_free
        {
            get { return _ypay_free; }
            set { _ypay_free = value; }
        }
        /// <summary>
        /// THIS_PAY
        /// </summary>
        public decimal? this_pay
        {
            get { return _this_pay; }
            set { _this_pay = value; }
        }
    }
}
