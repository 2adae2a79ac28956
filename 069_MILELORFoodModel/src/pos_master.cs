/*
 * Represents one sale sheet as a set of properties with no behaviour: identifiers (sheet, shift,
 * operator, table), customer details, code strings for sheet type, sale type and payment kind, and
 * money amounts. The amount fields are decimal? but start at decimal.Zero, so a new sheet reads 0
 * rather than null until something assigns null; the dates and pos_ver are nullable with no
 * default. branch_jg and softid are copied from SysParam when the object is created, and ret_flag
 * and appr_flag start as "0". The class derives nothing, so related amounts such as totalPay_amt,
 * real_amt and discount stay consistent only if the code filling them keeps them so.
 */
using System;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 表示单笔销售单
    /// </summary>
    public class pos_master : IParam
    {
        /// <summary>
        /// By the layout below, a sheet number is 2 + 6 + 4 = 12 characters; the setter checks
        /// neither length nor format, so any string is kept.
        /// </summary>
        private string _sheet_no;
        /// <summary>
        /// 单据编号，开单时，交班号（2)+日期(6)+单号（4)
        /// </summary>
        public string sheet_no
        {
            get
            {
                return _sheet_no;
            }
            set
            {
                _sheet_no = value;
            }
        }

        /// <summary>
        /// Every listed type is a five-digit string, and leading zeros matter because the value is
        /// text: "00000" and "0" are different strings.
        /// </summary>
        private string _sheet_type;
        /// <summary>
        /// 单据类型:
        /// “00000”或“00001”销售单
        /// “20002”employee payment
        /// “40000”commission payment
        /// “40001”deposit payment
        /// “40002”cost of the item
        /// “40003”payroll for the employee
        /// “40004”gift card payment
        /// “40005”meal or promotion
        /// “40006”maintanence
        /// “40007”Sundry Expense
        /// “40008”supermarket payment
        /// “40009”Discount
        /// “40010”water and gas
        /// “40011”public utilities
        /// “40012”electric charges
        /// “40013”water and electrically charges
        /// “10001”pos交易单
        /// 
        /// “30000”满足条件打折优惠单
        /// “30001”指定优惠单
        /// “30002”整单赠送
        /// “30003”整单打折 
        /// “30004”非会员赠送 
        /// “30005”整单收银折 
        /// “30006”pos市场商品免单
        /// “30007”品牌商品免单
        /// “30008”订金赠送
        /// </summary>
        public string sheet_type
        {
            get
            {
                return _sheet_type;
            }
            set
            {
                _sheet_type = value;
            }
        }

        /// <summary>
        /// 销售分公司号
        /// </summary>
        private string _branch_jg = SysParam.BranchNo;
        /// <summary>
        /// The default is captured from SysParam.BranchNo at construction, and a later change to
        /// SysParam does not update sheets that already exist.
        /// </summary>
        public string branch_jg
        {
            get
            {
                return _branch_jg;
            }
            set
            {
                _branch_jg = value;
            }
        }

        /// <summary>
        /// Nullable with no default, so a new sheet has no date; per the comments, the time of day
        /// is kept separately as text in oper_txt.
        /// </summary>
        private DateTime? _oper_date;
        /// <summary>
        /// 操作日期YYYY-MM-DD
        /// </summary>
        public DateTime? oper_date
        {
            get
            {
                return _oper_date;
            }
            set
            {
                _oper_date = value;
            }
        }

        /// <summary>
        /// Held as text in hh:mi:ss:mmm form, so combining it with oper_date requires parsing it
        /// first.
        /// </summary>
        private string _oper_txt;
        /// <summary>
        /// 操作时间hh:mi:ss:mmm
        /// </summary>
        public string oper_txt
        {
            get
            {
                return _oper_txt;
            }
            set
            {
                _oper_txt = value;
            }
        }

        private string _deal_no;
        /// <summary>
        /// 交台号
        /// </summary>
        public string deal_no
        {
            get
            {
                return _deal_no;
            }
            set
            {
                _deal_no = value;
            }
        }

        private string _oper_id;
        /// <summary>
        /// 交接班员工
        /// </summary>
        public string oper_id
        {
            get
            {
                return _oper_id;
            }
            set
            {
                _oper_id = value;
            }
        }

        /// <summary>
        /// The sheet_no layout begins with a 2-character shift segment, but this class does not
        /// derive either value from the other.
        /// </summary>
        private string _jh_no;
        /// <summary>
        /// 交班号
        /// </summary>
        public string jh_no
        {
            get
            {
                return _jh_no;
            }
            set
            {
                _jh_no = value;
            }
        }

        private string _vip_no;
        /// <summary>
        /// 会员卡号（会员证号）
        /// </summary>
        public string vip_no
        {
            get
            {
                return _vip_no;
            }
            set
            {
                _vip_no = value;
            }
        }


        /// <summary>
        /// Starts at 0 rather than null, yet null can still be assigned, so sums over these amounts
        /// must handle null, for example with GetValueOrDefault().
        /// </summary>
        private decimal? _org_amt = decimal.Zero;
        /// <summary>
        /// 原始应付现金折后金额
        /// </summary>
        public decimal? org_amt
        {
            get
            {
                return _org_amt;
            }
            set
            {
                _org_amt = value;
            }
        }

        /// <summary>
        /// Set independently of org_amt, free_amt and service_amt; nothing here computes one from
        /// the others.
        /// </summary>
        private decimal? _real_amt = decimal.Zero;
        /// <summary>
        /// 实际应收
        /// </summary>
        public decimal? real_amt
        {
            get
            {
                return _real_amt;
            }
            set
            {
                _real_amt = value;
            }
        }

        /// <summary>
        /// Defaults to 0 like the other amounts; any change given back is not held in this class.
        /// </summary>
        private decimal? _pay_amt = decimal.Zero;
        /// <summary>
        /// 客户付款现款
        /// </summary>
        public decimal? pay_amt
        {
            get
            {
                return _pay_amt;
            }
            set
            {
                _pay_amt = value;
            }
        }

        /// <summary>
        /// The gross margin is stored as given and is not calculated from the other amounts.
        /// </summary>
        private decimal? _ml_amt = decimal.Zero;
        /// <summary>
        /// 毛利额
        /// </summary>
        public decimal? ml_amt
        {
            get
            {
                return _ml_amt;
            }
            set
            {
                _ml_amt = value;
            }
        }

        /// <summary>
        /// Defaults to "0", the normal-sale case in the comment below.
        /// </summary>
        private string _ret_flag = "0";
        /// <summary>
        /// 退换货标志0.正常  1.退货  2.换货单,正数。（pos软件不允许产生退货单据）
        /// </summary>
        public string ret_flag
        {
            get
            {
                return _ret_flag;
            }
            set
            {
                _ret_flag = value;
            }
        }

        /// <summary>
        /// Defaults to "0", the unaudited state.
        /// </summary>
        private string _appr_flag = "0";
        /// <summary>
        /// 销售单稽核标志            0：未稽核             1：已审核
        /// </summary>
        public string appr_flag
        {
            get
            {
                return _appr_flag;
            }
            set
            {
                _appr_flag = value;
            }
        }



        private string _pos_memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string pos_memo
        {
            get
            {
                return _pos_memo;
            }
            set
            {
                _pos_memo = value;
            }
        }

        /// <summary>
        /// Starts null; dr_name further down is a separate auto-property, so setting one does not
        /// fill the other.
        /// </summary>
        private string _dr_no;
        /// <summary>
        /// 桌号
        /// </summary>
        public string dr_no
        {
            get
            {
                return _dr_no;
            }
            set
            {
                _dr_no = value;
            }
        }

        public string dr_name { get; set; }

        private string _cust_name;
        /// <summary>
        /// 客户姓名
        /// </summary>
        public string cust_name
        {
            get
            {
                return _cust_name;
            }
            set
            {
                _cust_name = value;
            }
        }

        private string _cust_tel;
        /// <summary>
        /// 电话
        /// </summary>
        public string cust_tel
        {
            get
            {
                return _cust_tel;
            }
            set
            {
                _cust_tel = value;
            }
        }

        private string _cust_addr;
        /// <summary>
        /// 地址（客人位置）
        /// </summary>
        public string cust_addr
        {
            get
            {
                return _cust_addr;
            }
            set
            {
                _cust_addr = value;
            }
        }

        /// <summary>
        /// A code held as text, so "1" is not the number 1.
        /// </summary>
        private string _sect_no;
        /// <summary>
        /// 餐别  1.早餐 2.午餐3.晚餐4.夜宵5.
        /// </summary>
        public string sect_no
        {
            get
            {
                return _sect_no;
            }
            set
            {
                _sect_no = value;
            }
        }

        /// <summary>
        /// Has no default, so a new sheet carries no sale type until one of the listed letters is
        /// assigned; the letters are kept as case-sensitive strings.
        /// </summary>
        private string _sale_type;
        /// <summary>
        /// 销售类型(外卖，宴会，积分兑换，外卖预约订单)
        /// 
        /// “W”堂食(Dine In)
        /// “T”外卖(Take Away)
        /// “E”宴会(Banquet)
        /// “O”积分兑换(Integral Exchange)
        /// “Y”配送、送货上门、外卖 (Delivery)
        /// “M”外卖自提预约订单(Take Away Order)
        /// “L”积分兑换(Discount Exchange)
        /// </summary>
        public string sale_type
        {
            get
            {
                return _sale_type;
            }
            set
            {
                _sale_type = value;
            }
        }

        /// <summary>
        /// Codes run from "0" to "12", so some are two characters long: compare whole strings,
        /// because "1" and "10" share a first character.
        /// </summary>
        private string _pay_status;
        /// <summary>
        /// 付款类型
        /// “0”现金，“1”刷卡,“2”储值，“3”赠送，“4”签单，“5”微信,“6”支付宝,"7"微信现金
        /// "8"支付宝现金,“9”购物券，“10”京东支付，“11”京喜支付,"12"银行本地支付
        /// </summary>
        public string pay_status
        {
            get
            {
                return _pay_status;
            }
            set
            {
                _pay_status = value;
            }
        }

        /// <summary>
        /// Defaults to 0 and is held apart from the per-table service fee objects.
        /// </summary>
        private decimal? _service_amt = decimal.Zero;
        /// <summary>
        /// 服务费
        /// </summary>
        public decimal? service_amt
        {
            get
            {
                return _service_amt;
            }
            set
            {
                _service_amt = value;
            }
        }

        private string _service_man;
        /// <summary>
        /// 经手人（服务员）
        /// </summary>
        public string service_man
        {
            get
            {
                return _service_man;
            }
            set
            {
                _service_man = value;
            }
        }

        private string _zk_man;
        /// <summary>
        /// 品牌两位收银员工编号
        /// </summary>
        public string zk_man
        {
            get
            {
                return _zk_man;
            }
            set
            {
                _zk_man = value;
            }
        }

        private string _order_no;
        /// <summary>
        /// 预定编号
        /// </summary>
        public string order_no
        {
            get
            {
                return _order_no;
            }
            set
            {
                _order_no = value;
            }
        }

        /// <summary>
        /// Per its comment, this reads as a reservation deposit only when sale_type is "M"; the
        /// class does not enforce that pairing.
        /// </summary>
        private decimal? _order_amt = decimal.Zero;
        /// <summary>
        /// 预定金额。sale_type=M时，为预约金
        /// </summary>
        public decimal? order_amt
        {
            get
            {
                return _order_amt;
            }
            set
            {
                _order_amt = value;
            }
        }

        /// <summary>
        /// The rounded-off amount starts at 0 and is not subtracted from anything here.
        /// </summary>
        private decimal? _free_amt = decimal.Zero;
        /// <summary>
        /// 抹零金额
        /// </summary>
        public decimal? free_amt
        {
            get
            {
                return _free_amt;
            }
            set
            {
                _free_amt = value;
            }
        }

        /// <summary>
        /// 挂账兑换卡券券种
        /// </summary>
        public string drsheet_no { get; set; }

        /// <summary>
        /// 原销售单据编号
        /// </summary>
        public string org_sheet { get; set; }

        /// <summary>
        /// 销售来源(0：pos销售单 1：手机点菜 2：微信点餐)
        /// </summary>
        public string pos_frm { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        public string oper_name { get; set; }

        /// <summary>
        /// 退款弹窗提示
        /// </summary>
        public string ret_memo { get; set; }

        /// <summary>
        /// Unlike the amount fields, this int? starts null.
        /// </summary>
        private int? _pos_ver;
        /// <summary>
        /// 本地后台数据库
        /// </summary>
        public int? pos_ver
        {
            get
            {
                return _pos_ver;
            }
            set
            {
                _pos_ver = value;
            }
        }

        /// <summary>
        /// 业务日期查询
        /// </summary>
        public string jxc_date { get; set; }

        /// <summary>
        /// 业务时间查询
        /// </summary>
        public string jxc_time { get; set; }

        /// <summary>
        /// 优惠及押金认定标识
        /// </summary>
        public bool isDeskRet { get; set; }

        /// <summary>
        /// 销售区域
        /// </summary>
        public string sect_name { get; set; }

        /// <summary>
        /// 下单时间
        /// </summary>
        public string sign_time { get; set; }

        /// <summary>
        /// 预约时间
        /// </summary>
        public DateTime? settle_date { get; set; }

        /// <summary>
        /// The pre-discount total starts at 0; discount below is a non-nullable decimal, so it also
        /// starts at 0 but can never hold null.
        /// </summary>
        private decimal? _totalPay_amt = decimal.Zero;
        /// <summary>
        /// 折前金额
        /// </summary>
        public decimal? totalPay_amt
        {
            get
            {
                return _totalPay_amt;
            }
            set
            {
                _totalPay_amt = value;
            }
        }

        /// <summary>
        /// 折前折后差价
        /// </summary>
        public decimal discount { get; set; }

        /// <summary>
        /// 局部单类型
        /// </summary>
        public string order_type { get; set; }

        /// <summary>
        /// 桌牌号
        /// </summary>
        public string tablet_no { get; set; }

        /// <summary>
        /// 挂账单号
        /// </summary>
        public string kc_dr_no { get; set; }

        /// <summary>
        /// 扩展字段
        /// </summary>
        public string model { get; set; }

        /// <summary>
        /// 押金总额
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private decimal _depositamt;
        /// <summary>
        /// The attribute on _depositamt hides that field from debugger variable windows, so inspect
        /// this property instead; it is non-nullable and starts at 0.
        /// </summary>
        public decimal depositamt
        {
            get { return _depositamt; }
            set { _depositamt = value; }
        }

        /// <summary>
        /// The same hiding applies to _olddepositamt; it is a separate value, and nothing here
        /// copies depositamt into it.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private decimal _olddepositamt;
        public decimal olddepositamt
        {
            get { return _olddepositamt; }
            set { _olddepositamt = value; }
        }

        /// <summary>
        /// Captured from SysParam.softId when the sheet is constructed.
        /// </summary>
        private int _softid = SysParam.softId;
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
    }
}
