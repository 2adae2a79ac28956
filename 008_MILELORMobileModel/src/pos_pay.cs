/*
 * Records one payment line of a POS sheet as a serializable record. sheet_no and sheet_sort place
 * the line within a sheet, pay_type and pay_way describe it, and the amounts and card or trade
 * numbers carry the details. Every property stores its value unchecked. Currency defaults to "RMB"
 * at rate 1, while every other field reads null until set.
 */
using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// pos_pay:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class pos_pay
    {
        public pos_pay()
        { }
        #region Model
        /// <summary>
        /// softid and sheet_sort are nullable ints with no default, so a payment line may carry no
        /// sequence until one is assigned.
        /// </summary>
        private int? _softid;
        private string _sheet_no;
        private int? _sheet_sort;
        private DateTime? _oper_date;
        private string _pay_type;
        private string _pay_way;
        private string _card_no;
        private decimal? _pay_amt;
        private string _pay_memo;
        /// <summary>
        /// Currency defaults to "RMB" at rate 1, so a line built without currency data reads as
        /// that currency at par. coin_rate is nullable, so assigning null drops the rate.
        /// </summary>
        private string _coin_no = "RMB";
        private decimal? _coin_rate = 1;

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
        /// <summary>
		/// softid:
		/// </summary>
		public int? softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        /// <summary>
        /// sheet_no:
        /// </summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// sheet_sort:
        /// </summary>
        public int? sheet_sort
        {
            set { _sheet_sort = value; }
            get { return _sheet_sort; }
        }
        /// <summary>
        /// oper_date:
        /// </summary>
        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        /// <summary>
        /// pay_type:
        /// </summary>
        public string pay_type
        {
            set { _pay_type = value; }
            get { return _pay_type; }
        }
        /// <summary>
        /// pay_way:
        /// </summary>
        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }
        /// <summary>
        /// 卡号/扫码支付的交易号
        /// </summary>
        public string card_no
        {
            set { _card_no = value; }
            get { return _card_no; }
        }
        /// <summary>
        /// sale_amount, pay_amt and old_amount are separate nullable fields with no defaults;
        /// nothing here relates the paid amount to the sale amount.
        /// </summary>
        private decimal? _sale_amount;
        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal? sale_amount
        {
            set { _sale_amount = value; }
            get { return _sale_amount; }
        }

        /// <summary>
        /// pay_amt:
        /// </summary>
        public decimal? pay_amt
        {
            set { _pay_amt = value; }
            get { return _pay_amt; }
        }
        private decimal? _old_amount;
        /// <summary>
        /// 剩余积分
        /// </summary>
        public decimal? old_amount
        {
            set { _old_amount = value; }
            get { return _old_amount; }
        }
        /// <summary>
        /// pay_memo:
        /// </summary>
        public string pay_memo
        {
            set { _pay_memo = value; }
            get { return _pay_memo; }
        }
        private string _trade_no;
        /// <summary>
        /// 交易号
        /// </summary>
        public string trade_no
        {
            set { _trade_no = value; }
            get { return _trade_no; }
        }
        private decimal? _give_pay;
        /// <summary>
        /// 已赠送积分/储值
        /// </summary>
        public decimal? give_pay
        {
            set { _give_pay = value; }
            get { return _give_pay; }
        }
        private string _vip_no;
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string vip_no
        {
            set { _vip_no = value; }
            get { return _vip_no; }
        }

        /// <summary>
        /// These are auto-properties without backing fields or defaults; each reads null until set.
        /// </summary>
        public string trans_flow_no { get; set; }
        public string visa_no { get; set; }
        public decimal? coin_money { get; set; }
        public decimal? pay_remnant { get; set; }
        public string credit { get; set; }
        /// <summary>
        /// The second currency set has no defaults, unlike coin_no and coin_rate. A line without it
        /// reads null for all three fields rather than "RMB" and 1.
        /// </summary>
        public string coin_no_b { get; set; }
        public decimal? coin_rate_b { get; set; }
        public decimal? coin_money_b { get; set; }
        #endregion Model

    }
}
