/*
 * Holds document and member data as plain record types: master classes for document headers,
 * detail classes with a sheet_sort for their rows, a pos_detailcs row and a vip_info member
 * record. Each property reads and writes its own private field with no checks, so the only
 * behaviour is the starting value given by each field initializer. Every constructor is empty, so
 * those initializers set the state of each new instance. Master and detail classes both carry
 * softid and sheet_no, but nothing here links rows to a header, totals amounts or keeps fields in
 * step; callers fill every value. All classes are partial, so more members may be declared under
 * the same name in the same namespace and assembly.
 */
using System;
using MILELOR.DMSFrame.Entity;


/// <summary>
/// 手机单据
/// 
/// 尽量使用不可空类型
/// 构造方法与数据库默认值要一致
/// </summary>
namespace MILELOR.Mobile.Model.DBModel
{
    /// <summary>
    /// 采购订单主信息
    /// </summary>
    [Serializable]
    public partial class ri_master
    {
        /// <summary>
        /// The empty body adds nothing; field initializers run before any constructor body, so a
        /// new ri_master already holds amounts of 0 and an approve_flag of "0".
        /// </summary>
        public ri_master()
        {

        }
        /// <summary>
        /// Non-nullable, so a new instance reads 0 here rather than null; vip_info's softid is int?
        /// and starts null instead.
        /// </summary>
        private int _softid;
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        /// <summary>
        /// Starts null because no initializer is given; the setter stores any string, including
        /// empty or duplicate document numbers, without checking.
        /// </summary>
        private string _sheet_no;
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        private string _voucher_no;
        public string voucher_no
        {
            set { _voucher_no = value; }
            get { return _voucher_no; }
        }
        private string _cust_no;
        public string cust_no
        {
            set { _cust_no = value; }
            get { return _cust_no; }
        }
        private string _branch_no;
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// The literal 0.00000000M keeps eight decimal places, so a fresh sheet_amt has a value and
        /// its ToString() gives "0.00000000", not an empty string. Assigning null is still allowed.
        /// </summary>
        private decimal? _sheet_amt = 0.00000000M;
        public decimal? sheet_amt
        {
            set { _sheet_amt = value; }
            get { return _sheet_amt; }
        }
        /// <summary>
        /// Starts at the same eight-place zero as sheet_amt; no code here compares it with
        /// sheet_amt or stops it from exceeding that amount.
        /// </summary>
        private decimal? _repay_amt = 0.00000000M;
        public decimal? repay_amt
        {
            set { _repay_amt = value; }
            get { return _repay_amt; }
        }
        private string _oper_id;
        /// <summary>
        /// 开单员编号
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        private string _deal_man;
        public string deal_man
        {
            set { _deal_man = value; }
            get { return _deal_man; }
        }
        /// <summary>
        /// DateTime? with no initializer, so a new instance has HasValue false rather than
        /// DateTime.MinValue; callers must test for null before reading Value.
        /// </summary>
        private DateTime? _oper_date;
        /// <summary>
        /// 开单日期
        /// </summary>
        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        private DateTime? _approve_date;
        /// <summary>
        /// 审批日期
        /// </summary>
        public DateTime? approve_date
        {
            set { _approve_date = value; }
            get { return _approve_date; }
        }
        /// <summary>
        /// Like the other dates in this class, it stays null until set, and nothing orders it
        /// against oper_date or approve_date.
        /// </summary>
        private DateTime? _pay_date;
        /// <summary>
        /// 付款日期
        /// </summary>
        public DateTime? pay_date
        {
            set { _pay_date = value; }
            get { return _pay_date; }
        }
        /// <summary>
        /// Starts as the string "0" rather than null, so a comparison such as approve_flag == "0"
        /// is true on a fresh instance; the setter accepts any string, null included.
        /// </summary>
        private string _approve_flag = "0";
        /// <summary>
        /// 审批标志
        /// </summary>
        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }
        /// <summary>
        /// Stays null until assigned; there is no length limit or trimming here, so whatever the
        /// caller sets is kept as is.
        /// </summary>
        private string _m_memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string m_memo
        {
            set { _m_memo = value; }
            get { return _m_memo; }
        }

    }

     /// <summary>
    /// 采购入库单明细
     /// </summary>
    [Serializable]
    public partial class ri_detail
    {
        /// <summary>
        /// Empty constructor; every quantity and price of a new row comes from the field
        /// initializers below, all zero except zk_rate and curr_pack.
        /// </summary>
        public ri_detail()
        { }
        private int _softid;
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        private string _sheet_no;
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// int with no initializer, so every new row starts at 0; nothing here keeps numbers unique
        /// among rows that share a sheet_no.
        /// </summary>
        private int _sheet_sort;
        public int sheet_sort
        {
            set { _sheet_sort = value; }
            get { return _sheet_sort; }
        }
        /// <summary>
        /// Null until set; no check ties it to input_bar, so a row may carry a barcode and an
        /// item_id that disagree.
        /// </summary>
        private string _item_id;
        /// <summary>
        /// 货号
        /// </summary>
        public string item_id
        {
            set { _item_id = value; }
            get { return _item_id; }
        }
        private string _input_bar;
        /// <summary>
        /// 输入条码
        /// </summary>
        public string input_bar
        {
            set { _input_bar = value; }
            get { return _input_bar; }
        }
        /// <summary>
        /// Starts at the eight-place zero; no code derives it from max_qty or unit_no.
        /// </summary>
        private decimal? _max_pack = 0.00000000M;
        /// <summary>
        /// 箱套数
        /// </summary>
        public decimal? max_pack
        {
            set { _max_pack = value; }
            get { return _max_pack; }
        }
        private decimal? _max_qty = 0.00000000M;
        /// <summary>
        /// 箱数量
        /// </summary>
        public decimal? max_qty
        {
            set { _max_qty = value; }
            get { return _max_qty; }
        }
        private string _unit_no;
        /// <summary>
        /// 单位编号
        /// </summary>
        public string unit_no
        {
            set { _unit_no = value; }
            get { return _unit_no; }
        }
        /// <summary>
        /// Eight-place zero by default; negative values are stored unchanged, since the setter does
        /// no range check.
        /// </summary>
        private decimal? _in_qty = 0.00000000M;
        public decimal? in_qty
        {
            set { _in_qty = value; }
            get { return _in_qty; }
        }
        private decimal? _sub_qty = 0.00000000M;
        public decimal? sub_qty
        {
            set { _sub_qty = value; }
            get { return _sub_qty; }
        }
        /// <summary>
        /// Kept apart from sub_qty; nothing here adds one to the other, so a total that counts both
        /// must sum them itself.
        /// </summary>
        private decimal? _give_qty = 0.00000000M;
        public decimal? give_qty
        {
            set { _give_qty = value; }
            get { return _give_qty; }
        }
        private decimal? _org_prc = 0.00000000M;
        /// <summary>
        /// 订货原价
        /// </summary>
        public decimal? org_prc
        {
            set { _org_prc = value; }
            get { return _org_prc; }
        }
        /// <summary>
        /// Set independently of org_prc and zk_rate; for example, setting org_prc to 10 and zk_rate
        /// to 0.8 leaves real_prc at 0 until a caller assigns it.
        /// </summary>
        private decimal? _real_prc = 0.00000000M;
        /// <summary>
        /// 订货实价
        /// </summary>
        public decimal? real_prc
        {
            set { _real_prc = value; }
            get { return _real_prc; }
        }
        /// <summary>
        /// Together with curr_pack, one of only two decimals in this class that start at 1 instead
        /// of 0. Because decimal scales add under multiplication, 20M * 1.00000000M gives
        /// 20.00000000M.
        /// </summary>
        private decimal? _zk_rate = 1.00000000M;
        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal? zk_rate
        {
            set { _zk_rate = value; }
            get { return _zk_rate; }
        }
        private decimal? _org_amt = 0.00000000M;
        /// <summary>
        /// 订货原价金额
        /// </summary>
        public decimal? org_amt
        {
            set { _org_amt = value; }
            get { return _org_amt; }
        }
        /// <summary>
        /// No code keeps this amount in step with real_prc and sub_qty; it stays at zero until the
        /// caller sets it after changing either one.
        /// </summary>
        private decimal? _sub_amt = 0.00000000M;
        /// <summary>
        /// 订货实价金额
        /// </summary>
        public decimal? sub_amt
        {
            set { _sub_amt = value; }
            get { return _sub_amt; }
        }
        /// <summary>
        /// Null on a new row; no initializer supplies a date, and nothing checks it against any
        /// document date.
        /// </summary>
        private DateTime? _valid_date;
        /// <summary>
        /// 有效期至
        /// </summary>
        public DateTime? valid_date
        {
            set { _valid_date = value; }
            get { return _valid_date; }
        }
        private string _m_memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string m_memo
        {
            set { _m_memo = value; }
            get { return _m_memo; }
        }
        private string _voucher_no;
        public string voucher_no
        {
            set { _voucher_no = value; }
            get { return _voucher_no; }
        }
        /// <summary>
        /// int? with no initializer, so it starts null, while sheet_sort is plain int and starts at
        /// 0; code reading it needs a null check.
        /// </summary>
        private int? _voucher_sort;
        public int? voucher_sort
        {
            set { _voucher_sort = value; }
            get { return _voucher_sort; }
        }
        /// <summary>
        /// Defaults to zero; nothing here computes it from real_prc, so it must be filled
        /// separately.
        /// </summary>
        private decimal? _cost_prc = 0.00000000M;
        /// <summary>
        /// 成本单价
        /// </summary>
        public decimal? cost_prc
        {
            set { _cost_prc = value; }
            get { return _cost_prc; }
        }
        /// <summary>
        /// Set separately from cost_prc; with cost_prc 5 and sub_qty 3, this still reads 0 until
        /// assigned.
        /// </summary>
        private decimal? _cost_amt = 0.00000000M;
        /// <summary>
        /// 成本金额
        /// </summary>
        public decimal? cost_amt
        {
            set { _cost_amt = value; }
            get { return _cost_amt; }
        }
        /// <summary>
        /// Starts at 1.00000000M, so a row built without setting it reads HasValue true and a value
        /// of 1, not null or 0.
        /// </summary>
        private decimal? _curr_pack = 1.00000000M;
        /// <summary>
        /// 实际进货比例
        /// </summary>
        public decimal? curr_pack
        {
            set { _curr_pack = value; }
            get { return _curr_pack; }
        }
        /// <summary>
        /// Unlike the other prices in this class, it has no initializer, so it starts null and
        /// HasValue is false on a new row.
        /// </summary>
        private decimal? _orgi_price;
        /// <summary>
        /// 吊牌价
        /// </summary>	
        public decimal? orgi_price
        {
            // Getter written before setter here, unlike most properties above; the order has no
            // effect on behaviour.
            get { return _orgi_price; }
            set { _orgi_price = value; }
        }
        /// <summary>
        /// Null until set; the setter keeps any string, and nothing checks it against cm_no or
        /// item_id.
        /// </summary>
        private string _color_no;
        /// <summary>
        /// 颜色代码
        /// </summary>
        public string color_no
        {
            get { return _color_no; }
            set { _color_no = value; }
        }
        /// <summary>
        /// Stored apart from color_no; a row can carry a size code with no color code and vice
        /// versa.
        /// </summary>
        private string _cm_no;
        /// <summary>
        /// 尺码代码
        /// </summary>	
        public string cm_no
        {
            get { return _cm_no; }
            set { _cm_no = value; }
        }
    }



    /// <summary>
    /// pos_detailcs:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public partial class pos_detailcs
    {
        /// <summary>
        /// Empty constructor; this class has no Serializable attribute, unlike most classes in this
        /// namespace, and its defaults come only from the initializers below.
        /// </summary>
        public pos_detailcs()
        { }
        #region Model

        /// <summary>
        /// Plain int, so it reads 0 on a new instance until assigned.
        /// </summary>
        private int _softid;
        /// <summary>
        /// 系统编号
        /// </summary>
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        private string _sheet_no;
        /// <summary>
        /// 单据编号
        /// </summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// Starts at 0; nothing here checks it against child_id.
        /// </summary>
        private int _sheet_sort;
        /// <summary>
        /// 单据序号
        /// </summary>
        public int sheet_sort
        {
            set { _sheet_sort = value; }
            get { return _sheet_sort; }
        }
        /// <summary>
        /// Plain int with no initializer, so it starts at 0; nothing ties it to sheet_sort.
        /// </summary>
        private int _child_id;
        /// <summary>
        /// 组合明细序号
        /// </summary>
        public int child_id
        {
            set { _child_id = value; }
            get { return _child_id; }
        }
        /// <summary>
        /// Initialized with the integer literal 1, converted to decimal with scale 0, so ToString()
        /// gives "1"; the 1.00000000M defaults elsewhere give "1.00000000", though == treats the
        /// two as equal.
        /// </summary>
        private decimal? _cs_qty = 1;
        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal? cs_qty
        {
            set { _cs_qty = value; }
            get { return _cs_qty; }
        }
        /// <summary>
        /// Integer literal 0 gives a zero with no decimal places, printed as "0" rather than the
        /// "0.00000000" of the other classes' cost_prc.
        /// </summary>
        private decimal? _cost_prc = 0;
        /// <summary>
        /// 成本单价
        /// </summary>
        public decimal? cost_prc
        {
            set { _cost_prc = value; }
            get { return _cost_prc; }
        }
        /// <summary>
        /// Non-nullable decimal with no initializer, so it starts at 0 and cannot hold null, unlike
        /// every other decimal in this class.
        /// </summary>
        private decimal _add_range;/// <summary>
        /// 加价幅度
        /// </summary>
        public decimal add_range { get => _add_range; set => _add_range = value; }
        #endregion Model

    }


    /// <summary>
    /// 会员信息
    /// </summary>
    [Serializable]
    public partial class vip_info
    {
        /// <summary>
        /// Empty constructor; no field in this class has an initializer, so every reference and
        /// nullable member starts null and each bool starts false.
        /// </summary>
        public vip_info()
        { }
        #region Model
        /// <summary>
        /// int? here, unlike the int softid of the other classes, so a new member reads null rather
        /// than 0.
        /// </summary>
        private int? _softid;
        /// <summary>
        /// 系统编号
        /// </summary>
        public int? softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        /// <summary>
        /// Starts null; the setter stores any string, and nothing here checks it against vipin_id.
        /// </summary>
        private string _vip_no;
        /// <summary>
        /// 会员编号
        /// </summary>
        public string vip_no
        {
            set { _vip_no = value; }
            get { return _vip_no; }
        }
        private string _vipin_id;
        /// <summary>
        /// 会员内码
        /// </summary>
        public string vipin_id
        {
            set { _vipin_id = value; }
            get { return _vipin_id; }
        }
        /// <summary>
        /// Stored exactly as assigned; no code in this class transforms or checks it.
        /// </summary>
        private string _vip_pass;
        /// <summary>
        /// 会员密码
        /// </summary>
        public string vip_pass
        {
            set { _vip_pass = value; }
            get { return _vip_pass; }
        }
        /// <summary>
        /// Null on a new instance; any string is kept, with no lookup against a list of types.
        /// </summary>
        private string _viptype_no;
        /// <summary>
        /// 会员类型
        /// </summary>
        public string viptype_no
        {
            set { _viptype_no = value; }
            get { return _viptype_no; }
        }
        private string _vip_name;
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string vip_name
        {
            set { _vip_name = value; }
            get { return _vip_name; }
        }
        private string _vip_sex;
        /// <summary>
        /// 会员性别
        /// </summary>
        public string vip_sex
        {
            set { _vip_sex = value; }
            get { return _vip_sex; }
        }
        private string _vip_addr;
        /// <summary>
        /// 会员地址
        /// </summary>
        public string vip_addr
        {
            set { _vip_addr = value; }
            get { return _vip_addr; }
        }
        private string _vip_zip;
        /// <summary>
        /// 邮政编码
        /// </summary>
        public string vip_zip
        {
            set { _vip_zip = value; }
            get { return _vip_zip; }
        }
        private string _vip_tel;
        /// <summary>
        /// 电话号码
        /// </summary>
        public string vip_tel
        {
            set { _vip_tel = value; }
            get { return _vip_tel; }
        }
        /// <summary>
        /// Stored apart from vip_tel; setting one leaves the other unchanged.
        /// </summary>
        private string _vip_mobile;
        /// <summary>
        /// 手机号码
        /// </summary>
        public string vip_mobile
        {
            set { _vip_mobile = value; }
            get { return _vip_mobile; }
        }
        private string _vip_fax;
        /// <summary>
        /// 传真号码
        /// </summary>
        public string vip_fax
        {
            set { _vip_fax = value; }
            get { return _vip_fax; }
        }
        private string _vip_email;
        /// <summary>
        /// 电子邮件
        /// </summary>
        public string vip_email
        {
            set { _vip_email = value; }
            get { return _vip_email; }
        }
        private string _vip_qq;
        /// <summary>
        /// QQ号码
        /// </summary>
        public string vip_qq
        {
            set { _vip_qq = value; }
            get { return _vip_qq; }
        }
        private string _vip_wx;
        /// <summary>
        /// 微信号码
        /// </summary>
        public string vip_wx
        {
            set { _vip_wx = value; }
            get { return _vip_wx; }
        }
        /// <summary>
        /// Full date, kept separate from birth_date2; assigning one does not update the other, so
        /// callers must keep both in step.
        /// </summary>
        private DateTime? _birth_date;
        /// <summary>
        /// 生日
        /// </summary>
        public DateTime? birth_date
        {
            set { _birth_date = value; }
            get { return _birth_date; }
        }
        /// <summary>
        /// String copy of the birthday; nothing here formats it from birth_date, so it stays null
        /// until set even when birth_date has a value.
        /// </summary>
        private string _birth_date2;
        /// <summary>
        /// 生日(月日)
        /// </summary>
        public string birth_date2
        {
            set { _birth_date2 = value; }
            get { return _birth_date2; }
        }
        /// <summary>
        /// Null by default; no code maps it to valid_flag or is_valid.
        /// </summary>
        private string _vip_status;
        /// <summary>
        /// 会员状态
        /// </summary>
        public string vip_status
        {
            set { _vip_status = value; }
            get { return _vip_status; }
        }
        /// <summary>
        /// String flag, separate from the bool is_valid below; neither setter updates the other.
        /// </summary>
        private string _valid_flag;
        /// <summary>
        /// 有效标志
        /// </summary>
        public string valid_flag
        {
            set { _valid_flag = value; }
            get { return _valid_flag; }
        }
        /// <summary>
        /// Null until set; nothing here checks that it comes before end_date.
        /// </summary>
        private DateTime? _start_date;
        /// <summary>
        /// 起用日期
        /// </summary>
        public DateTime? start_date
        {
            set { _start_date = value; }
            get { return _start_date; }
        }
        /// <summary>
        /// May be set earlier than start_date or left null; the setter does no ordering check.
        /// </summary>
        private DateTime? _end_date;
        /// <summary>
        /// 截止日期
        /// </summary>
        public DateTime? end_date
        {
            set { _end_date = value; }
            get { return _end_date; }
        }
        /// <summary>
        /// decimal? with no initializer, so it starts null rather than the zero the document
        /// classes use for their amounts.
        /// </summary>
        private decimal? _vip_totamt;
        /// <summary>
        /// 充值总额
        /// </summary>
        public decimal? vip_totamt
        {
            set { _vip_totamt = value; }
            get { return _vip_totamt; }
        }
        /// <summary>
        /// String, not bool, and null by default; callers comparing it must handle null.
        /// </summary>
        private string _is_integral;
        /// <summary>
        /// 允许积分
        /// </summary>
        public string is_integral
        {
            set { _is_integral = value; }
            get { return _is_integral; }
        }
        /// <summary>
        /// bool with no initializer, so every new member reads false here until it is set.
        /// </summary>
        private bool _is_valid;
        /// <summary>
        /// 是否有效
        /// </summary>
        public bool is_valid
        {
            set { _is_valid = value; }
            get { return _is_valid; }
        }
        /// <summary>
        /// Starts null; there is no floor at zero, so negative values are kept.
        /// </summary>
        private decimal? _vip_integral;
        /// <summary>
        /// 会员积分
        /// </summary>
        public decimal? vip_integral
        {
            set { _vip_integral = value; }
            get { return _vip_integral; }
        }


        /// <summary>
        /// int? starting null; nothing increments it automatically.
        /// </summary>
        private int? _sale_nums;
        /// <summary>
        /// 销售次数
        /// </summary>
        public int? sale_nums
        {
            set { _sale_nums = value; }
            get { return _sale_nums; }
        }
        /// <summary>
        /// String flag, null by default, set independently of spare_amt.
        /// </summary>
        private string _is_spare;
        /// <summary>
        /// 允许赊销
        /// </summary>
        public string is_spare
        {
            set { _is_spare = value; }
            get { return _is_spare; }
        }
        /// <summary>
        /// Null on a new member; no code limits it by is_spare or least_amt.
        /// </summary>
        private decimal? _spare_amt;
        /// <summary>
        /// 赊销金额
        /// </summary>
        public decimal? spare_amt
        {
            set { _spare_amt = value; }
            get { return _spare_amt; }
        }
        /// <summary>
        /// Null until assigned; any string is kept.
        /// </summary>
        private string _pub_branch;
        /// <summary>
        /// 发卡柜组
        /// </summary>
        public string pub_branch
        {
            set { _pub_branch = value; }
            get { return _pub_branch; }
        }
        private DateTime? _pub_date;
        /// <summary>
        /// 发卡日期
        /// </summary>
        public DateTime? pub_date
        {
            set { _pub_date = value; }
            get { return _pub_date; }
        }
        private string _vip_memo;
        /// <summary>
        /// 备    注
        /// </summary>
        public string vip_memo
        {
            set { _vip_memo = value; }
            get { return _vip_memo; }
        }
        private string _py_code;
        /// <summary>
        /// 拼音码
        /// </summary>
        public string py_code
        {
            set { _py_code = value; }
            get { return _py_code; }
        }
        /// <summary>
        /// Starts null rather than 0; a caller adding to it must handle the missing value.
        /// </summary>
        private decimal? _least_amt;
        /// <summary>
        /// 最低消费金额
        /// </summary>
        public decimal? least_amt
        {
            set { _least_amt = value; }
            get { return _least_amt; }
        }
        /// <summary>
        /// bool, so false on a new member until set.
        /// </summary>
        private bool _issavepass;/// <summary>
        /// 是否保存密码
        /// </summary>
        public bool issavepass { get => _issavepass; set => _issavepass = value; }
        /// <summary>
        /// Null on a new instance; any string is stored unchecked.
        /// </summary>
        private string _viparea_no;/// <summary>
        /// 客户区域
        /// </summary>	
        public string viparea_no { get => _viparea_no; set => _viparea_no = value; }
        /// <summary>
        /// index is an ordinary identifier in C#, not a keyword, so it needs no @ prefix; it starts
        /// null.
        /// </summary>
        private string _index;/// <summary>
        /// 索引
        /// </summary>
        public string index { get => _index; set => _index = value; }
        #endregion Model

    }


    /// <summary>
    /// 销售单主表
    /// </summary>
    [Serializable]
    public partial class ss_master
    {
        /// <summary>
        /// Empty constructor; the three string flags below start at "0" and sheet_amt at zero
        /// through their initializers.
        /// </summary>
        public ss_master()
        {
        }
        /// <summary>
        /// Plain int, so it starts at 0.
        /// </summary>
        private int _softid;
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        private string _sheet_no;
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
     
        /// <summary>
        /// No initializer, so it stays null on a new instance; the text in the existing comment is
        /// not applied here.
        /// </summary>
        private string _cust_no;
        /// <summary>
        ///  零售客户:@LSCUST_NO
        /// </summary>
        public string cust_no
        {
            set { _cust_no = value; }
            get { return _cust_no; }
        }
        /// <summary>
        /// Null until set; no check against any list of stores.
        /// </summary>
        private string _branch_no;
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
      
        /// <summary>
        /// Eight-place zero by default; this class has no repay_amt, so it is the only amount field
        /// in this class.
        /// </summary>
        private decimal? _sheet_amt = 0.00000000M;
        public decimal? sheet_amt
        {
            set { _sheet_amt = value; }
            get { return _sheet_amt; }
        }
      
        private string _oper_id;
        /// <summary>
        /// 开单员编号
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        private string _deal_man;
        public string deal_man
        {
            set { _deal_man = value; }
            get { return _deal_man; }
        }
        /// <summary>
        /// Null on a new instance; nothing checks it against approve_date.
        /// </summary>
        private DateTime? _oper_date;
        /// <summary>
        /// 开单日期
        /// </summary>
        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        private DateTime? _approve_date;
        /// <summary>
        /// 审批日期
        /// </summary>
        public DateTime? approve_date
        {
            set { _approve_date = value; }
            get { return _approve_date; }
        }
        /// <summary>
        /// Starts as "0", like order_flag and order_type, so all three flags read "0" on a fresh
        /// sales header.
        /// </summary>
        private string _approve_flag = "0";
        /// <summary>
        /// 审批标志
        /// </summary>
        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }
        /// <summary>
        /// Defaults to "0" and is set independently of order_type; changing one leaves the other as
        /// it was.
        /// </summary>
        private string _order_flag = "0";
        /// <summary>
        /// 是否已转其他单据
        /// </summary>
        public string order_flag
        {
            set { _order_flag = value; }
            get { return _order_flag; }
        }
        /// <summary>
        /// Also starts as "0"; no code here checks it against order_flag.
        /// </summary>
        private string _order_type = "0";
        /// <summary>
        /// 转类型
        /// </summary>
        public string order_type
        {
            set { _order_type = value; }
            get { return _order_type; }
        }
        private string _m_memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string m_memo
        {
            set { _m_memo = value; }
            get { return _m_memo; }
        }
     
    }



    /// <summary>
    /// ss_detail:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class ss_detail
    {
        /// <summary>
        /// Empty constructor; quantities and amounts start at the eight-place zero, while zk_rate
        /// and curr_pack start at 1.00000000M.
        /// </summary>
        public ss_detail()
        { }
        private int _softid;
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        private string _sheet_no;
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// int with no initializer, so each new row reads 0 until numbered.
        /// </summary>
        private int _sheet_sort;
        public int sheet_sort
        {
            set { _sheet_sort = value; }
            get { return _sheet_sort; }
        }
        private string _item_id;
        /// <summary>
        /// 货号
        /// </summary>
        public string item_id
        {
            set { _item_id = value; }
            get { return _item_id; }
        }
        private string _input_bar;
        /// <summary>
        /// 输入条码
        /// </summary>
        public string input_bar
        {
            set { _input_bar = value; }
            get { return _input_bar; }
        }
        private decimal? _max_pack = 0.00000000M;
        /// <summary>
        /// 箱套数
        /// </summary>
        public decimal? max_pack
        {
            set { _max_pack = value; }
            get { return _max_pack; }
        }
        private decimal? _max_qty = 0.00000000M;
        /// <summary>
        /// 箱数量
        /// </summary>
        public decimal? max_qty
        {
            set { _max_qty = value; }
            get { return _max_qty; }
        }
        private string _unit_no;
        /// <summary>
        /// 单位编号
        /// </summary>
        public string unit_no
        {
            set { _unit_no = value; }
            get { return _unit_no; }
        }
        /// <summary>
        /// Defaults to zero and is kept apart from sub_qty; no unit conversion through curr_pack
        /// happens here.
        /// </summary>
        private decimal? _base_qty = 0.00000000M;
        /// <summary>
        /// 基本单位数量
        /// </summary>
        public decimal? base_qty
        {
            set { _base_qty = value; }
            get { return _base_qty; }
        }
        private decimal? _sub_qty = 0.00000000M;
        /// <summary>
        /// 实际数量
        /// </summary>
        public decimal? sub_qty
        {
            set { _sub_qty = value; }
            get { return _sub_qty; }
        }
        private decimal? _give_qty = 0.00000000M;
        /// <summary>
        /// 赠送数量
        /// </summary>
        public decimal? give_qty
        {
            set { _give_qty = value; }
            get { return _give_qty; }
        }
        /// <summary>
        /// Separate from sub_qty; nothing copies one into the other, so both start at zero and must
        /// be filled apart.
        /// </summary>
        private decimal? _so_qty = 0.00000000M;
        /// <summary>
        /// 原单实际数量
        /// </summary>
        public decimal? so_qty
        {
            set { _so_qty = value; }
            get { return _so_qty; }
        }
        /// <summary>
        /// Set independently of give_qty, starting at the same eight-place zero.
        /// </summary>
        private decimal? _so_give_qty = 0.00000000M;
        /// <summary>
        /// 原单赠送数量
        /// </summary>
        public decimal? so_give_qty
        {
            set { _so_give_qty = value; }
            get { return _so_give_qty; }
        }
        private decimal? _real_prc = 0.00000000M;
        /// <summary>
        /// 销售实价
        /// </summary>
        public decimal? real_prc
        {
            set { _real_prc = value; }
            get { return _real_prc; }
        }
        /// <summary>
        /// Starts at 1.00000000M; no code applies it to real_prc or sub_amt.
        /// </summary>
        private decimal? _zk_rate = 1.00000000M;
        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal? zk_rate
        {
            set { _zk_rate = value; }
            get { return _zk_rate; }
        }
        /// <summary>
        /// Not derived from real_prc and sub_qty; with real_prc 12 and sub_qty 2 it still reads 0
        /// until assigned.
        /// </summary>
        private decimal? _sub_amt = 0.00000000M;
        /// <summary>
        /// 实际金额
        /// </summary>
        public decimal? sub_amt
        {
            set { _sub_amt = value; }
            get { return _sub_amt; }
        }
        private DateTime? _valid_date;
        /// <summary>
        /// 有效期至
        /// </summary>
        public DateTime? valid_date
        {
            set { _valid_date = value; }
            get { return _valid_date; }
        }
        private string _m_memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string m_memo
        {
            set { _m_memo = value; }
            get { return _m_memo; }
        }
        /// <summary>
        /// Defaults to 1.00000000M, so it has a value even if a caller never sets it.
        /// </summary>
        private decimal? _curr_pack = 1.00000000M;
        /// <summary>
        /// 转销比例
        /// </summary>
        public decimal? curr_pack
        {
            set { _curr_pack = value; }
            get { return _curr_pack; }
        }
        /// <summary>
        /// Expression-bodied accessors behave the same as the block-bodied properties above; the
        /// field starts null.
        /// </summary>
        private string _color_no;/// <summary>
        /// 颜色代码	
        /// </summary>
        public string color_no { get => _color_no; set => _color_no = value; }
        /// <summary>
        /// Null until set, stored apart from color_no.
        /// </summary>
        private string _cm_no;/// <summary>
        /// 尺码代码	
        /// </summary>
        public string cm_no { get => _cm_no; set => _cm_no = value; }

    }



    /// <summary>
    /// 成品采购订货单主表
    /// </summary>
    public partial class ro_master
    {
        /// <summary>
        /// Empty constructor; defaults come from field initializers. The members and defaults match
        /// ri_master except that sup_no takes the place of cust_no.
        /// </summary>
        public ro_master()
        {

        }
        /// <summary>
        /// int, so 0 on a new instance.
        /// </summary>
        private int _softid;
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        private string _sheet_no;
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        private string _voucher_no;
        public string voucher_no
        {
            set { _voucher_no = value; }
            get { return _voucher_no; }
        }
        /// <summary>
        /// Null until assigned; any string is stored without lookup.
        /// </summary>
        private string _sup_no;
        public string sup_no
        {
            set { _sup_no = value; }
            get { return _sup_no; }
        }
        private string _branch_no;
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// Eight-place zero on a new instance; null can still be assigned later.
        /// </summary>
        private decimal? _sheet_amt = 0.00000000M;
        public decimal? sheet_amt
        {
            set { _sheet_amt = value; }
            get { return _sheet_amt; }
        }
        /// <summary>
        /// Starts at zero; nothing here relates it to sheet_amt.
        /// </summary>
        private decimal? _repay_amt = 0.00000000M;
        public decimal? repay_amt
        {
            set { _repay_amt = value; }
            get { return _repay_amt; }
        }
        private string _oper_id;
        /// <summary>
        /// 开单员编号
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        private string _deal_man;
        public string deal_man
        {
            set { _deal_man = value; }
            get { return _deal_man; }
        }
        private DateTime? _oper_date;
        /// <summary>
        /// 开单日期
        /// </summary>
        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        private DateTime? _approve_date;
        /// <summary>
        /// 审批日期
        /// </summary>
        public DateTime? approve_date
        {
            set { _approve_date = value; }
            get { return _approve_date; }
        }
        /// <summary>
        /// Null by default; no check orders it against oper_date.
        /// </summary>
        private DateTime? _pay_date;
        /// <summary>
        /// 付款日期
        /// </summary>
        public DateTime? pay_date
        {
            set { _pay_date = value; }
            get { return _pay_date; }
        }
        /// <summary>
        /// Starts as "0", so a fresh header reads that string rather than null.
        /// </summary>
        private string _approve_flag = "0";
        /// <summary>
        /// 审批标志
        /// </summary>
        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }
        private string _m_memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string m_memo
        {
            set { _m_memo = value; }
            get { return _m_memo; }
        }
        
    }



    /// <summary>
    /// 成品采购订货单明细
    /// </summary>
   public partial class ro_detail
    {
        /// <summary>
        /// Empty constructor; this class declares the same property names, types and defaults as
        /// ri_detail, so code filling one can be mirrored for the other.
        /// </summary>
        public ro_detail()
        { }
        
        private int _softid;
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        private string _sheet_no;
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// Plain int starting at 0; uniqueness within a sheet_no is not enforced here.
        /// </summary>
        private int _sheet_sort;
        public int sheet_sort
        {
            set { _sheet_sort = value; }
            get { return _sheet_sort; }
        }
        private string _item_id;
        /// <summary>
        /// 货号
        /// </summary>
        public string item_id
        {
            set { _item_id = value; }
            get { return _item_id; }
        }
        private string _input_bar;
        /// <summary>
        /// 输入条码
        /// </summary>
        public string input_bar
        {
            set { _input_bar = value; }
            get { return _input_bar; }
        }
        private decimal? _max_pack = 0.00000000M;
        /// <summary>
        /// 箱套数
        /// </summary>
        public decimal? max_pack
        {
            set { _max_pack = value; }
            get { return _max_pack; }
        }
        private decimal? _max_qty = 0.00000000M;
        /// <summary>
        /// 箱数量
        /// </summary>
        public decimal? max_qty
        {
            set { _max_qty = value; }
            get { return _max_qty; }
        }
        private string _unit_no;
        /// <summary>
        /// 单位编号
        /// </summary>
        public string unit_no
        {
            set { _unit_no = value; }
            get { return _unit_no; }
        }
        /// <summary>
        /// Eight-place zero by default; negative values are stored unchanged.
        /// </summary>
        private decimal? _in_qty = 0.00000000M;
        public decimal? in_qty
        {
            set { _in_qty = value; }
            get { return _in_qty; }
        }
        private decimal? _sub_qty = 0.00000000M;
        public decimal? sub_qty
        {
            set { _sub_qty = value; }
            get { return _sub_qty; }
        }
        private decimal? _give_qty = 0.00000000M;
        public decimal? give_qty
        {
            set { _give_qty = value; }
            get { return _give_qty; }
        }
        private decimal? _org_prc = 0.00000000M;
        /// <summary>
        /// 订货原价
        /// </summary>
        public decimal? org_prc
        {
            set { _org_prc = value; }
            get { return _org_prc; }
        }
        private decimal? _real_prc = 0.00000000M;
        /// <summary>
        /// 订货实价
        /// </summary>
        public decimal? real_prc
        {
            set { _real_prc = value; }
            get { return _real_prc; }
        }
        /// <summary>
        /// Starts at 1.00000000M rather than 0; no code multiplies it into any price here.
        /// </summary>
        private decimal? _zk_rate = 1.00000000M;
        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal? zk_rate
        {
            set { _zk_rate = value; }
            get { return _zk_rate; }
        }
        private decimal? _org_amt = 0.00000000M;
        /// <summary>
        /// 订货原价金额
        /// </summary>
        public decimal? org_amt
        {
            set { _org_amt = value; }
            get { return _org_amt; }
        }
        /// <summary>
        /// Not derived from any other field; stays zero until the caller sets it.
        /// </summary>
        private decimal? _sub_amt = 0.00000000M;
        /// <summary>
        /// 订货实价金额
        /// </summary>
        public decimal? sub_amt
        {
            set { _sub_amt = value; }
            get { return _sub_amt; }
        }
        private DateTime? _valid_date;
        /// <summary>
        /// 有效期至
        /// </summary>
        public DateTime? valid_date
        {
            set { _valid_date = value; }
            get { return _valid_date; }
        }
        private string _m_memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string m_memo
        {
            set { _m_memo = value; }
            get { return _m_memo; }
        }
        private string _voucher_no;
        public string voucher_no
        {
            set { _voucher_no = value; }
            get { return _voucher_no; }
        }
        /// <summary>
        /// int? starting null, unlike the int sheet_sort.
        /// </summary>
        private int? _voucher_sort;
        public int? voucher_sort
        {
            set { _voucher_sort = value; }
            get { return _voucher_sort; }
        }
        private decimal? _cost_prc = 0.00000000M;
        /// <summary>
        /// 成本单价
        /// </summary>
        public decimal? cost_prc
        {
            set { _cost_prc = value; }
            get { return _cost_prc; }
        }
        private decimal? _cost_amt = 0.00000000M;
        /// <summary>
        /// 成本金额
        /// </summary>
        public decimal? cost_amt
        {
            set { _cost_amt = value; }
            get { return _cost_amt; }
        }
        /// <summary>
        /// Defaults to 1.00000000M, one of two decimals in this class that do not start at zero.
        /// </summary>
        private decimal? _curr_pack = 1.00000000M;
        /// <summary>
        /// 实际进货比例
        /// </summary>
        public decimal? curr_pack
        {
            set { _curr_pack = value; }
            get { return _curr_pack; }
        }
        /// <summary>
        /// No initializer, so it starts null, unlike the other prices here, which start at zero.
        /// </summary>
        private decimal? _orgi_price;/// <summary>
        /// 吊牌价
        /// </summary>
        public decimal? orgi_price { get => _orgi_price; set => _orgi_price = value; }
        private string _color_no;/// <summary>
        /// 颜色代码
        /// </summary>		
        public string color_no { get => _color_no; set => _color_no = value; }
        /// <summary>
        /// Null until set; stored apart from color_no with no check between them.
        /// </summary>
        private string _cm_no;/// <summary>
        /// 尺码代码
        /// </summary>
        	
        public string cm_no { get => _cm_no; set => _cm_no = value; }
    }
}
