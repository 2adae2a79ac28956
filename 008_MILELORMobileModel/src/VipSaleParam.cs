/*
 * Data carriers for member sales lookups. VipSaleParam bundles one sale record's branch, sheet,
 * card, balance, points, date, discount and payment details; VipopenIDParam pairs a nullable
 * softid with an openid; and VipIntegralUse carries an amount and points pair. Every property
 * reads or writes its own backing field with no checks or conversions. Dates and codes therefore
 * keep whatever text the caller assigned.
 */
namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 小票查询 销售记录
    /// </summary>
    public class VipSaleParam//流水表打印
    {
        /// <summary>
        /// Nullable so callers can leave it unset, while the decimal fields in this class default
        /// to 0 instead.
        /// </summary>
        private int? _softid;
        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        /// <summary>
        /// 门店
        /// </summary>
        private string _branch_no;
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        private string _user;
        /// <summary>
        ///机器号
        /// </summary>
        public string user
        {
            get { return _user; }
            set { _user = value; }
        }
        /// <summary>
        /// 单号
        /// </summary>
        private string _sheet_no;
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }
        /// <summary>
        /// 会员卡
        /// </summary>
        private string _vip_no;
        public string vip_no
        {
            get { return _vip_no; }
            set { _vip_no = value; }
        }
        /// <summary>
        /// 会员密码
        /// </summary>
        private string _vip_pwd;
        public string vip_pwd
        {
            get { return _vip_pwd; }
            set { _vip_pwd = value; }
        }
        /// <summary>
        /// 储值余额
        /// </summary>
        private decimal _sheet_amt;
        /// <summary>
        /// Shares the name sheet_amt with VipFullCouponParam, where it is documented as an amount
        /// rather than a balance, so values should not be copied between the two on the name alone.
        /// </summary>
        public decimal sheet_amt
        {
            get { return _sheet_amt; }
            set { _sheet_amt = value; }
        }
        /// <summary>
        /// 积分余额
        /// </summary>
        private decimal _vip_integral;
        /// <summary>
        /// Decimal rather than int, so fractional points pass through unchanged.
        /// </summary>
        public decimal vip_integral
        {
            get { return _vip_integral; }
            set { _vip_integral = value; }
        }
        private string _memo;
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        /// <summary>
        /// 日期
        /// </summary>
        private string _sale_date;
        /// <summary>
        /// Kept as text, so no date parsing or format check happens here, and sorting or comparing
        /// these values compares strings rather than dates.
        /// </summary>
        public string sale_date
        {
            get { return _sale_date; }
            set { _sale_date = value; }
        }
        /// <summary>
        /// 优惠方式
        /// </summary>
        private string _sell_way;
        public string sell_way
        {
            get { return _sell_way; }
            set { _sell_way = value; }
        }
        /// <summary>
        /// 付款方式
        /// </summary>
        private string _pay_way;
        public string pay_way
        {
            get { return _pay_way; }
            set { _pay_way = value; }
        }
        private string _company;
        public string company
        {
            get { return _company; }
            set { _company = value; }
        }
        private string _card_type;
        public string card_type
        {
            get { return _card_type; }
            set { _card_type = value; }
        }
        /// <summary>
        /// 相应付款方式的付款总额
        /// </summary>
        private decimal _pay_amt;
        /// <summary>
        /// Each instance holds a single pay_way and a single pay_amt, so a sale paid several ways
        /// needs one instance per method.
        /// </summary>
        public decimal pay_amt
        {
            get { return _pay_amt; }
            set { _pay_amt = value; }
        }
        /// <summary>
        /// 赠送的积分或金额
        /// </summary>
        private decimal _give_amt;
        /// <summary>
        /// Documented as either points or money, and nothing in this class records which unit
        /// applies, so the reader must tell them apart from context.
        /// </summary>
        public decimal give_amt
        {
            get { return _give_amt; }
            set { _give_amt = value; }
        }
        /// <summary>
        /// 参见POS_SALE表字段FLOW_FROM
        /// 1 正销 
        /// 2 补销 
        /// 3 订单销售
        /// 4 收银外单
        /// </summary>
        private string _flow_from;
        /// <summary>
        /// The documented codes are numbers but the field is a string, so comparisons must use text
        /// such as "1". An unset value stays null and matches none of the four codes.
        /// </summary>
        public string flow_from
        {
            get { return _flow_from; }
            set { _flow_from = value; }
        }
    }

    /// <summary>
    /// Carries only the nullable softid and an openid string, with no validation of either.
    /// </summary>
    public class VipopenIDParam
    {
        private int? _softid;
        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        /// <summary>
        /// openid
        /// </summary>
        private string _openid;
        public string openid
        {
            get { return _openid; }
            set { _openid = value; }
        }
    }

    /// <summary>
    /// Unlike the other classes in this file it has no softid, and both values default to 0 when
    /// not set.
    /// </summary>
    public class VipIntegralUse
    {
        /// <summary>
        /// 可使用金额
        /// </summary>
         private decimal  _ret_payamt;
        public decimal ret_payamt
        {
            get { return _ret_payamt; }
            set { _ret_payamt = value; }
        }

        /// <summary>
        /// 可使用积分
        /// </summary>
        private decimal  _ret_interger;
        /// <summary>
        /// The backing field is spelled _ret_interger while the property is ret_integral; outside
        /// code refers to the property name, not the field.
        /// </summary>
        public decimal ret_integral
        {
            get { return _ret_interger; }
            set { _ret_interger = value; }
        }
    }
}
