/*
 * Plain data-carrier classes: request parameter objects for stock, batch and item-stock queries,
 * and record shapes for batch rows, supplier spec detail rows, login-log entries and VIP types.
 * None of the types hold logic; apart from two empty constructors, every public member is a
 * property, either auto-implemented or backed by a private field, so values come back exactly as
 * they were set. Some backing fields have initializers that give non-null starting values (0 for
 * several nullable decimals, 1 for unit_factor, and string flags set to "0" or "1"), and a newly
 * built object reports these until something overwrites them. The types share no state and need no
 * particular call order.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Mobile.Model {
    /// <summary>
    /// Query parameters for a stock lookup. Every filter is a string or a nullable int, so a filter
    /// the caller leaves out arrives as null; the class itself does no validation.
    /// </summary>
    public class selStockParam {
        /// <summary>
        /// Nullable, so a request can leave it out. ic_t_supspec_detailResult uses a non-nullable
        /// int softid instead, which defaults to 0 rather than null.
        /// </summary>
        public int? softid { get; set; }
        public string branch_type { get; set; }
        public string branch_no { get; set; }
        public string sech_key { get; set; }
        public string colorcm_barcode { get; set; }
        public string item_clsno { get; set; }
        public string item_brand { get; set; }
        public string sup_no { get; set; }
        public string sale_no { get; set; }
        public string item_display_flag { get; set; }
        public string item_stock { get; set; }
        public string item_sale_no { get; set; }
        /// <summary>
        /// Held as a string, so any conversion to a number happens wherever it is read, and
        /// non-numeric text is not rejected here.
        /// </summary>
        public string order_qty { get; set; }
        /// <summary>
        /// Plain int, so an unset page index is 0, not null. Nothing here fixes whether paging
        /// starts at 0 or 1, and nothing rejects a negative index or a zero page_count.
        /// </summary>
        public int pageIndex { get; set; }
        public int page_count { get; set; }
    }

    /// <summary>
    /// Stock request carrying a branch and two lists. Both lists start null, not empty, so code
    /// that reads itemList or itemFZList has to handle null when the caller never assigned them.
    /// </summary>
    public class ssStockParam
    {
        public int? softid { get; set; }
        public string branch_no { get; set; }
        public string is_stock { get; set; }
        public List<string> itemList { get; set; }
        public List<itemStock> itemFZList { get; set; }
    }

    /// <summary>
    /// Names one item at one branch for a batch query. Every member is a reference or nullable
    /// type, so any of them may be null.
    /// </summary>
    public class batchParam {
        public int? softid { get; set; }
        public string branch_no { get; set; }
        public string item_no { get; set; }
    }

    /// <summary>
    /// One batch row. Its two DateTime fields are non-nullable, so a row built without dates holds
    /// DateTime.MinValue rather than null, and its decimals start at 0.
    /// </summary>
    public class batchResult {
        public string batch_no { get; set; }
        public decimal stock_qty { get; set; }
        public decimal real_qty { get; set; }
        public DateTime birth_date { get; set; }
        public DateTime valid_date { get; set; }
        public string tmp_sort { get; set; }
        /// <summary>
        /// Nothing here derives this total from stock_qty or real_qty or keeps the three in step.
        /// Whatever sets them decides how they relate.
        /// </summary>
        public decimal real_totalqty { get; set; }

        public decimal cost_price { get; set; }
        public decimal last_price { get; set; }
    }

    /// <summary>
    /// Item-stock query parameters. It adds a date range, item_name, item_brandname and clsno_type
    /// to most of selStockParam's filters, but it is a separate class, not a subclass, so a change
    /// to one does not carry over to the other.
    /// </summary>
    public class selItemStockParam {
        public int? softid { get; set; }
        /// <summary>
        /// Dates are strings, so their format is whatever the caller sends. Nothing here parses
        /// them or checks that begin_date comes before end_date.
        /// </summary>
        public string begin_date { get; set; }
        public string end_date { get; set; }
        public string branch_type { get; set; }
        public string branch_no { get; set; }
        public string sech_key { get; set; }
        public string item_name { get; set; }
        public string colorcm_barcode { get; set; }
        public string clsno_type { get; set; }
        public string item_clsno { get; set; }
        public string item_brand { get; set; }
        public string item_brandname { get; set; }
        public string sup_no { get; set; }
        public string sale_no { get; set; }
        public string item_display_flag { get; set; }
        public string item_stock { get; set; }
        public int pageIndex { get; set; }
        public int page_count { get; set; }
    }

    /// <summary>
    /// Detail row built mostly on explicit backing fields. Its nullable quantities and prices
    /// differ in their starting values, so a new instance mixes 0 and null.
    /// </summary>
    public class ic_t_supspec_detailResult
    {
        public int softid { get; set; }

        /// <summary>
        /// Non-nullable decimal, so it starts at 0 and can never be null.
        /// </summary>
        private decimal _flow_id;
        public decimal flow_id
        {
            get { return this._flow_id; }
            set { this._flow_id = value; }
        }
		private string _sheet_no;
        public string sheet_no
        {
            get { return this._sheet_no; }
            set { this._sheet_no = value; }
        }
        private string _item_no;
        public string item_no
        {
            get { return this._item_no; }
            set { this._item_no = value; }
        }
        /// <summary>
        /// Nullable but initialized to 0, so a new instance reports 0 until it is set, while an
        /// explicit null assignment still stores null. spec_qty, num1, num2, num3 and sour_prc
        /// follow the same pattern.
        /// </summary>
        private decimal? _spec_prc = 0;
        public decimal? spec_prc
        {
            get { return this._spec_prc; }
            set { this._spec_prc = value; }
        }
        private decimal? _spec_qty = 0;
        public decimal? spec_qty
        {
            get { return this._spec_qty; }
            set { this._spec_qty = value; }
        }
        private string _other1;
        public string other1
        {
            get { return this._other1; }
            set { this._other1 = value; }
        }
        private string _other2;
        public string other2
        {
            get { return this._other2; }
            set { this._other2 = value; }
        }
        private string _other3;
        public string other3
        {
            get { return this._other3; }
            set { this._other3 = value; }
        }
        private decimal? _num1 = 0;
        public decimal? num1
        {
            get { return this._num1; }
            set { this._num1 = value; }
        }
        private decimal? _num2 = 0;
        public decimal? num2
        {
            get { return this._num2; }
            set { this._num2 = value; }
        }
        private decimal? _num3 = 0;
        public decimal? num3
        {
            get { return this._num3; }
            set { this._num3 = value; }
        }
        private string _barcode;
        public string barcode
        {
            get { return this._barcode; }
            set { this._barcode = value; }
        }
        private string _in_sheet;
        public string in_sheet
        {
            get { return this._in_sheet; }
            set { this._in_sheet = value; }
        }
        /// <summary>
        /// Unlike spec_prc and sour_prc, this nullable price has no initializer and starts null.
        /// spec_price and price behave the same way, so a reader cannot treat the price fields
        /// alike.
        /// </summary>
        private decimal? _salespec_price;
        //新单位零售价
        public decimal? salespec_price
        {
            get { return this._salespec_price; }
            set { this._salespec_price = value; }
        }
        private decimal? _sour_prc = 0;
        public decimal? sour_prc
        {
            get { return this._sour_prc; }
            set { this._sour_prc = value; }
        }
        private string _unit_no;
        public string unit_no
        {
            get { return this._unit_no; }
            set { this._unit_no = value; }
        }
        /// <summary>
        /// Starts at 1 rather than the decimal default of 0. A factor of 1 leaves a value unchanged
        /// when multiplied, where 0 would turn, for example, 5 into 0.
        /// </summary>
        private decimal _unit_factor = 1;
        public decimal unit_factor
        {
            get { return this._unit_factor; }
            set { this._unit_factor = value; }
        }
        //新单位参考进价
        private decimal? _spec_price;
        public decimal? spec_price
        {
            get { return this._spec_price; }
            set { this._spec_price = value; }
        }
        //新单位零售价
        private decimal? _price;
        public decimal? price
        {
            get { return this._price; }
            set { this._price = value; }
        }
        //货号
        public string item_subno { get; set; }
        //货名
        public string item_name { get; set; }
        //品名
        public string item_subname { get; set; }
        //货品规格
        public string item_size { get; set; }
    }

    /// <summary>
    /// yd_login_log:包含信息的日志
    /// </summary>
    public class yd_login_log
    {
        /// <summary>
        /// Empty explicit constructor. It does nothing beyond running the field initializers, and
        /// it stays available even if a constructor with parameters is added.
        /// </summary>
        public yd_login_log()
        { }

        /// <summary>
        /// 店铺标识
        /// </summary>
        public string guid_id { get; set; }

        private string _jh;
        /// <summary>
        /// 机号
        /// </summary>
        public string jh
        {
            get { return this._jh; }
            set { this._jh = value; }
        }

        private string _ip;
        /// <summary>
        /// ip
        /// </summary>
        public string ip
        {
            get { return this._ip; }
            set { this._ip = value; }
        }

        private string _comp_name;
        /// <summary>
        /// 机器名称
        /// </summary>
        public string comp_name
        {
            get { return this._comp_name; }
            set { this._comp_name = value; }
        }

        private string _memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            get { return this._memo; }
            set { this._memo = value; }
        }

        private string _softpath;
        /// <summary>
        /// 软件路径
        /// </summary>
        public string softpath
        {
            get { return this._softpath; }
            set { this._softpath = value; }
        }

        private string _branch_no;
        /// <summary>
        /// 店铺号
        /// </summary>
        public string branch_no
        {
            get { return this._branch_no; }
            set { this._branch_no = value; }
        }

        /// <summary>
        /// Starts as the string "0", not null, so a new entry always carries a flag. Being a
        /// string, it accepts any text, and nothing limits it to a fixed set of values.
        /// </summary>
        private string _reg_flag="0";
        public string reg_flag
        {
            get { return this._reg_flag; }
            set { this._reg_flag = value; }
        }

        /// <summary>
        /// No initializer, so it starts null, and so does reg_value1. Only reg_flag among the reg_
        /// members has a default.
        /// </summary>
        private string _reg_value;
        public string reg_value
        {
            get { return this._reg_value; }
            set { this._reg_value = value; }
        }

        private string _reg_value1;
        public string reg_value1
        {
            get { return this._reg_value1; }
            set { this._reg_value1 = value; }
        }

        /// <summary>
        /// Named soft_id and typed string, whereas the parameter classes use softid as int?, so
        /// moving a value between them needs a conversion that can fail on non-numeric text.
        /// </summary>
        private string _soft_id;
        /// <summary>
        /// 云端店铺id
        /// </summary>
        public string soft_id
        {
            get { return this._soft_id; }
            set { this._soft_id = value; }
        }

        private string _user_id;
        /// <summary>
        /// 用户号
        /// </summary>
        public string user_id
        {
            get { return this._user_id; }
            set { this._user_id = value; }
        }

        private string _user_name;
        /// <summary>
        /// 用户名
        /// </summary>
        public string user_name
        {
            get { return this._user_name; }
            set { this._user_name = value; }
        }

        /// <summary>
        /// Nullable and never filled in automatically. It stays null unless the code that builds
        /// the entry assigns it, and the same holds for modify_date.
        /// </summary>
        private DateTime? _create_date;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? create_date
        {
            get { return this._create_date; }
            set { this._create_date = value; }
        }

        private DateTime? _modify_date;
        /// <summary>
        /// 最后修改时间
        /// </summary>
        public DateTime? modify_date
        {
            get { return this._modify_date; }
            set { this._modify_date = value; }
        }

        //app安装类型B2B/Mobile等
        public string app_ver_type { get; set; }
        /// <summary>
        /// Versions are kept as strings, and nothing here parses or compares app_ver, min_app_ver
        /// or service_ver. Compared as plain strings, "10" orders before "9".
        /// </summary>
        private string _app_ver;
        /// <summary>
        /// 软件版本
        /// </summary>
        public string app_ver
        {
            get { return this._app_ver; }
            set { this._app_ver = value; }
        }
        private string _min_app_ver;
        /// <summary>
        /// 上线版本
        /// </summary>
        public string min_app_ver
        {
            get { return this._min_app_ver; }
            set { this._min_app_ver = value; }
        }
        private string _service_ver;
        /// <summary>
        /// 服务器的版本
        /// </summary>
        public string service_ver
        {
            get { return this._service_ver; }
            set { this._service_ver = value; }
        }
    }

    /// <summary>
    /// Carries ten of yd_login_log's properties under the same names and types. It leaves out the
    /// reg_ members, softpath, memo, branch_no, soft_id, user_name and create_date.
    /// </summary>
    public class yd_login_logResult
    {
        /// <summary>
        /// 店铺标识
        /// </summary>
        public string guid_id { get; set; }
        /// <summary>
        /// 机号
        /// </summary>
        public string jh { get; set; }
        /// <summary>
        /// ip
        /// </summary>
        public string ip { get; set; }
        /// <summary>
        /// 机器名称
        /// </summary>
        public string comp_name { get; set; }
        /// <summary>
        /// 用户号
        /// </summary>
        public string user_id { get; set; }
        /// <summary>
        /// 最后修改时间
        /// </summary>
        public DateTime? modify_date { get; set; }
        //app安装类型B2B/Mobile等
        public string app_ver_type { get; set; }
        /// <summary>
        /// 软件版本
        /// </summary>
        public string app_ver { get; set; }
        /// <summary>
        /// 上线版本
        /// </summary>
        public string min_app_ver { get; set; }
        /// <summary>
        /// 服务器的版本
        /// </summary>
        public string service_ver { get; set; }
    }

    /// <summary>
    /// Under [Serializable], the runtime's formatters serialize the private backing fields by name.
    /// Renaming a field such as _type_id therefore changes the serialized form even if the property
    /// keeps its name.
    /// </summary>
    [Serializable]
    public class pos_t_vip_type
    {
        /// <summary>
        /// Empty explicit constructor. A new instance gets only the field initializers below.
        /// </summary>
        public pos_t_vip_type()
        { }

        private string _type_id;
        /// <summary>
        /// 类型号
        /// </summary>
        public string type_id
        {
            get { return this._type_id; }
            set { this._type_id = value; }
        }

        private string _type_name;
        /// <summary>
        /// 类型名称
        /// </summary>
        public string type_name
        {
            get { return this._type_name; }
            set { this._type_name = value; }
        }

        private string _sale_way;
        /// <summary>
        /// 购物优先方式
        /// </summary>
        public string sale_way
        {
            get { return this._sale_way; }
            set { this._sale_way = value; }
        }

        /// <summary>
        /// Nullable with no initializer, so it starts null, as pay_rate does. Nothing here sets its
        /// scale or range.
        /// </summary>
        private decimal? _discount;
        /// <summary>
        /// 折扣
        /// </summary>
        public decimal? discount
        {
            get { return this._discount; }
            set { this._discount = value; }
        }

        private string _memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            get { return this._memo; }
            set { this._memo = value; }
        }

        private string _oper_id;
        /// <summary>
        /// 操作员号
        /// </summary>
        public string oper_id
        {
            get { return this._oper_id; }
            set { this._oper_id = value; }
        }

        /// <summary>
        /// Non-nullable DateTime, so an unset value is DateTime.MinValue, whereas update_time and
        /// local_date are nullable and start null.
        /// </summary>
        private DateTime _oper_date;
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime oper_date
        {
            get { return this._oper_date; }
            set { this._oper_date = value; }
        }

        private string _other1;
        /// <summary>
        /// 备用1
        /// </summary>
        public string other1
        {
            get { return this._other1; }
            set { this._other1 = value; }
        }

        private string _other2;
        /// <summary>
        /// 备用2
        /// </summary>
        public string other2
        {
            get { return this._other2; }
            set { this._other2 = value; }
        }

        private string _other3;
        /// <summary>
        /// 备用3
        /// </summary>
        public string other3
        {
            get { return this._other3; }
            set { this._other3 = value; }
        }

        private DateTime? _update_time;
        /// <summary>
        /// 新增修改时间
        /// </summary>
        public DateTime? update_time
        {
            get { return this._update_time; }
            set { this._update_time = value; }
        }

        /// <summary>
        /// Non-nullable decimal, so it starts at 0 and cannot record "not set" apart from a real 0.
        /// </summary>
        private decimal _max_change;
        /// <summary>
        /// 能倒分积分限额
        /// </summary>
        public decimal max_change
        {
            get { return this._max_change; }
            set { this._max_change = value; }
        }

        /// <summary>
        /// The only string flag in this class that defaults to "1". remote_flag and card_group
        /// default to "0", and the other strings start null.
        /// </summary>
        private string _can_mobile = "1";
        /// <summary>
        /// 可否电子卡
        /// </summary>
        public string can_mobile
        {
            get { return this._can_mobile; }
            set { this._can_mobile = value; }
        }

        private decimal? _pay_rate;
        /// <summary>
        /// 支付折扣
        /// </summary>
        public decimal? pay_rate
        {
            get { return this._pay_rate; }
            set { this._pay_rate = value; }
        }

        /// <summary>
        /// Nullable but initialized to 0, like old_change, so both report 0 until they are
        /// assigned, while local_date beside it starts null.
        /// </summary>
        private decimal? _local_change = 0;
        /// <summary>
        /// 本地积分
        /// </summary>
        public decimal? local_change
        {
            get { return this._local_change; }
            set { this._local_change = value; }
        }

        private DateTime? _local_date;
        /// <summary>
        /// 本地积分时间
        /// </summary>
        public DateTime? local_date
        {
            get { return this._local_date; }
            set { this._local_date = value; }
        }

        /// <summary>
        /// Defaults to the string "0". Any other text is stored unchanged, since nothing here
        /// checks the value.
        /// </summary>
        private string _remote_flag = "0";
        /// <summary>
        /// 转换标志
        /// </summary>
        public string remote_flag
        {
            get { return this._remote_flag; }
            set { this._remote_flag = value; }
        }

        private string _cm_branch;
        /// <summary>
        /// 优惠仓管店铺
        /// </summary>
        public string cm_branch
        {
            get { return this._cm_branch; }
            set { this._cm_branch = value; }
        }

        private decimal? _old_change = 0;
        /// <summary>
        /// 上次结转积分
        /// </summary>
        public decimal? old_change
        {
            get { return this._old_change; }
            set { this._old_change = value; }
        }

        private string _wmb_type;
        /// <summary>
        /// 大会员结账方式
        /// </summary>
        public string wmb_type
        {
            get { return this._wmb_type; }
            set { this._wmb_type = value; }
        }

        private string _must_sfz;
        /// <summary>
        /// 购物面额限制
        /// </summary>
        public string must_sfz
        {
            get { return this._must_sfz; }
            set { this._must_sfz = value; }
        }

        private string _query_proj;
        /// <summary>
        /// 查询项目
        /// </summary>
        public string query_proj
        {
            get { return this._query_proj; }
            set { this._query_proj = value; }
        }

        /// <summary>
        /// Defaults to "0", so a new instance always has a group value even if the source never
        /// sets one.
        /// </summary>
        private string _card_group = "0";
        /// <summary>
        /// 分组标识
        /// </summary>
        public string card_group
        {
            get { return this._card_group; }
            set { this._card_group = value; }
        }

        /// <summary>
        /// Non-nullable DateTime, so a new instance holds DateTime.MinValue until it is assigned.
        /// Code comparing versions by this value sees that minimum rather than null.
        /// </summary>
        private DateTime _local_version;
        /// <summary>
        /// Local_version
        /// </summary>
        public DateTime local_version
        {
            get { return this._local_version; }
            set { this._local_version = value; }
        }
    }
}
