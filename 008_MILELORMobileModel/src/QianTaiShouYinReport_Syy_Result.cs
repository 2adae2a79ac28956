/*
 * Holds one row of a front-desk cashier summary report: branch, operator, currency and till
 * identifiers, a sale count, a set of monetary totals split by payment channel, and a page count
 * for paged results. Every member is a plain get/set pair over a private backing field except
 * oper_date, whose getter and setter both rewrite oper_dates with the date formatted as
 * "yyyy-MM-dd HH:mm:ss". Because of that coupling, oper_dates follows oper_date after any write or
 * read of oper_date. A value assigned directly to oper_dates lasts only until oper_date is next
 * touched. The two nullable members start as null and every other numeric member starts at zero.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public class QianTaiShouYinReport_Syy_Result
    {
        /// <summary>
        /// softid
        /// </summary>   
        private int? _softid;
        /// <summary>
        /// Being nullable, softid can report "not set" (HasValue false) separately from 0, so
        /// callers reading Value must check HasValue first.
        /// </summary>
        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        /// <summary>
        /// 日期
        /// </summary>
        private DateTime _oper_date;
        public DateTime oper_date
        {
            get
            {
                // Each read of oper_date recomputes oper_dates, replacing whatever string was
                // stored there. Convert.ToDateTime on a DateTime hands the same value back, so the
                // call only serves the formatting. HH is the 24-hour clock, so a time with hour 15
                // shows "15", not "03". In .NET custom formats ':' is the culture's time
                // separator, so the output can vary by culture.
                oper_dates = Convert.ToDateTime(_oper_date).ToString("yyyy-MM-dd HH:mm:ss");

                return _oper_date;

            }
            set
            {
                _oper_date = value;
                // The field is assigned before formatting, so oper_dates reflects the new value;
                // formatting first would capture the previous one.
                oper_dates = Convert.ToDateTime(_oper_date).ToString("yyyy-MM-dd HH:mm:ss");

            }
        }

        /// <summary>
        /// 日期
        /// </summary>
        private string _oper_dates;
        /// <summary>
        /// This can be set on its own, for example by a serializer or mapper. If it is assigned
        /// after oper_date, it keeps that string only until oper_date is read or written again.
        /// Before oper_date is touched at all it is null.
        /// </summary>
        public string oper_dates
        {
            get { return _oper_dates; }
            set { _oper_dates = value; }
        }

        /// <summary>
        /// 分店
        /// </summary>
        private string _branch_no;
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }

        /// <summary>
        /// 分店名称
        /// </summary>
        private string _branch_name;
        public string branch_name
        {
            get { return _branch_name; }
            set { _branch_name = value; }
        }

        /// <summary>
        /// 汇率
        /// </summary>
        private decimal _coin_rate;
        /// <summary>
        /// No validation is done here, so a rate of 0 or a negative rate is stored as given.
        /// </summary>
        public decimal coin_rate
        {
            get { return _coin_rate; }
            set { _coin_rate = value; }
        }

        /// <summary>
        /// 币别
        /// </summary>
        private string _coin_no;
        public string coin_no
        {
            get { return _coin_no; }
            set { _coin_no = value; }
        }

        /// <summary>
        /// 当班员
        /// </summary>
        private string _oper_id;
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }

        /// <summary>
        /// 当班员
        /// </summary>
        private string _oper_name;
        public string oper_name
        {
            get { return _oper_name; }
            set { _oper_name = value; }
        }

        /// <summary>
        /// 订金应收
        /// </summary>
        private decimal _order_yiamt;
        public decimal order_yiamt
        {
            get { return _order_yiamt; }
            set { _order_yiamt = value; }
        }

        /// <summary>
        /// 券补笔数
        /// </summary>
        private decimal _vip_owe_amt;
        /// <summary>
        /// Stored as decimal with no rounding or range check, like the other totals.
        /// </summary>
        public decimal vip_owe_amt
        {
            get { return _vip_owe_amt; }
            set { _vip_owe_amt = value; }
        }



        /// <summary>
        /// 库号
        /// </summary>
        private string _jh;
        public string jh
        {
            get { return _jh; }
            set { _jh = value; }
        }

        /// <summary>
        /// 销售笔数
        /// </summary>
        private int _sheet_qty;
        /// <summary>
        /// Plain int count; nothing here ties it to the amounts, so a row can carry sales amounts
        /// with a zero count.
        /// </summary>
        public int sheet_qty
        {
            get { return _sheet_qty; }
            set { _sheet_qty = value; }
        }

        /// <summary>
        /// 现金收入
        /// </summary>
        private decimal _xj_amt;
        public decimal xj_amt
        {
            get { return _xj_amt; }
            set { _xj_amt = value; }
        }

        /// <summary>
        /// 销售金额
        /// </summary>
        private decimal _sale_amt;
        /// <summary>
        /// sale_amt, sale_ret_amt and rsale_amt are three independent fields.
        /// </summary>
        public decimal sale_amt
        {
            get { return _sale_amt; }
            set { _sale_amt = value; }
        }

        /// <summary>
        /// 退货金额
        /// </summary>
        private decimal _sale_ret_amt;
        public decimal sale_ret_amt
        {
            get { return _sale_ret_amt; }
            set { _sale_ret_amt = value; }
        }

        /// <summary>
        /// 现实金额
        /// </summary>
        private decimal _rsale_amt;
        /// <summary>
        /// The class does not derive this from sale_amt and sale_ret_amt. Whatever fills the row
        /// must keep the three consistent, because changing one leaves the others untouched.
        /// </summary>
        public decimal rsale_amt
        {
            get { return _rsale_amt; }
            set { _rsale_amt = value; }
        }

        /// <summary>
        /// 刷卡金额
        /// </summary>
        private decimal? _visa_amt;
        /// <summary>
        /// Unlike the neighbouring amounts this one is nullable. Summing it across rows needs
        /// something such as GetValueOrDefault(), so a null row counts as 0 instead of turning a
        /// lifted sum into null.
        /// </summary>
        public decimal? visa_amt
        {
            get { return _visa_amt; }
            set { _visa_amt = value; }
        }

        /// <summary>
        /// 支票金额
        /// </summary>
        private decimal _zp_amt;
        public decimal zp_amt
        {
            get { return _zp_amt; }
            set { _zp_amt = value; }
        }

        /// <summary>
        /// 会员卡金额
        /// </summary>
        private decimal _vip_amt;
        public decimal vip_amt
        {
            get { return _vip_amt; }
            set { _vip_amt = value; }
        }

        /// <summary>
        /// 券抵金额
        /// </summary>
        private decimal _paper_amt;
        public decimal paper_amt
        {
            get { return _paper_amt; }
            set { _paper_amt = value; }
        }

        /// <summary>
        /// 礼券金额
        /// </summary>
        private decimal _lq_amt;
        public decimal lq_amt
        {
            get { return _lq_amt; }
            set { _lq_amt = value; }
        }

        /// <summary>
        /// 折让金额
        /// </summary>
        private decimal _ml_amt;
        public decimal ml_amt
        {
            get { return _ml_amt; }
            set { _ml_amt = value; }
        }

        /// <summary>
        /// 会员已兑金额
        /// </summary>
        private decimal _vip_ret_amt;
        public decimal vip_ret_amt
        {
            get { return _vip_ret_amt; }
            set { _vip_ret_amt = value; }
        }

        /// <summary>
        /// 订金金额
        /// </summary>
        private decimal _order_amt;
        public decimal order_amt
        {
            get { return _order_amt; }
            set { _order_amt = value; }
        }

        /// <summary>
        /// 其它金额
        /// </summary>
        private decimal _other_amt;
        public decimal other_amt
        {
            get { return _other_amt; }
            set { _other_amt = value; }
        }

        /// <summary>
        /// 渐变积分
        /// </summary>
        private decimal _ua_amt;
        /// <summary>
        /// ua_amt, ub_amt and uc_amt are independent decimals defaulting to 0; no relation between
        /// them is enforced.
        /// </summary>
        public decimal ua_amt
        {
            get { return _ua_amt; }
            set { _ua_amt = value; }
        }

        /// <summary>
        /// 固定积分
        /// </summary>
        private decimal _ub_amt;
        public decimal ub_amt
        {
            get { return _ub_amt; }
            set { _ub_amt = value; }
        }

        /// <summary>
        /// 退货返积分
        /// </summary>
        private decimal _uc_amt;
        public decimal uc_amt
        {
            get { return _uc_amt; }
            set { _uc_amt = value; }
        }

        /// <summary>
        /// 提货金额
        /// </summary>
        private decimal _tp_amt;
        public decimal tp_amt
        {
            get { return _tp_amt; }
            set { _tp_amt = value; }
        }

        /// <summary>
        /// 微信代金卷
        /// </summary>
        private decimal _vd_amt;
        public decimal vd_amt
        {
            get { return _vd_amt; }
            set { _vd_amt = value; }
        }

        /// <summary>
        /// 兑换金额
        /// </summary>
        private decimal _vc_amt;
        public decimal vc_amt
        {
            get { return _vc_amt; }
            set { _vc_amt = value; }
        }

        /// <summary>
        /// 微信金额
        /// </summary>
        private decimal _wx_amt;
        public decimal wx_amt
        {
            get { return _wx_amt; }
            set { _wx_amt = value; }
        }

        /// <summary>
        /// 自定义付款
        /// </summary>
        private decimal _udefine_amt;
        /// <summary>
        /// Like the other channel amounts, this is not checked against any total, so the channel
        /// figures need not add up to a sale amount.
        /// </summary>
        public decimal udefine_amt
        {
            get { return _udefine_amt; }
            set { _udefine_amt = value; }
        }

        /// <summary>
        /// 分页总页码
        /// </summary>
        private int _page_count;
        /// <summary>
        /// The page count lives on each row object, and nothing here keeps it equal across the rows
        /// of one result. A reader should take it from one row rather than combine rows.
        /// </summary>
        public int page_count
        {
            get { return _page_count; }
            set { _page_count = value; }
        }

        /// <summary>
        /// 员工编号
        /// </summary>
        private string _zg_no;
        /// <summary>
        /// Plain string with no format check; it is null until assigned.
        /// </summary>
        public string zg_no
        {
            get { return _zg_no; }
            set { _zg_no = value; }
        }
    }
}
