/*
 * Holds one item record as a serializable bag of fields covering identifiers, names, several price
 * tiers, string-coded flags, tax and weight values, audit stamps, and child lists of colours,
 * barcodes and custom data. Nothing here computes or validates: each setter stores its argument
 * unchanged and each getter returns the field, so any rule about allowed codes or price ranges
 * must be enforced by whoever fills or reads the object. Construction fixes the starting state:
 * the price fields start at 0 instead of null, several flags start at fixed codes, update_time
 * takes the local clock, and every list starts null.
 */
namespace MILELOR.Mobile.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Field-based serializers that honour this attribute copy every private field, lists included,
    /// so bi_t_item_color, bi_t_item_smbarcode and t_custom_data must be serializable too or
    /// serializing a filled object fails.
    /// </summary>
    [Serializable]
    public class bi_t_item_info
    {
        #region Model
        /// <summary>
        /// Text fields with no initializer start as null, not an empty string, so a fresh object
        /// returns null for item_no, item_name and the like until a caller sets them.
        /// </summary>
        private string _item_no;
        private string _item_subno;
        private string _item_name;
        private string _item_subname;
        private string _item_clsno;
        private string _item_brand;
        private string _item_brandname;
        private string _unit_no;
        private string _item_size;
        private string _product_area;
        /// <summary>
        /// price starts at 0 rather than null, so an unfilled object reads as 0; only an explicit
        /// assignment of null restores the no-value state. The other fields initialised with
        /// (decimal?)0m follow the same rule.
        /// </summary>
        private decimal? _price = (decimal?)0m;
        private decimal? _base_price = (decimal?)0m;
        private decimal? _sale_price = (decimal?)0m;
        /// <summary>
        /// Flags are string codes, here defaulting to "0" for combine_sta and "2" for display_flag;
        /// a value such as " 1" with a space is stored as given and compares unequal to "1".
        /// </summary>
        private string _combine_sta = "0";
        private string _display_flag = "2";
        private string _item_other1;
        private string _sup_no;
        private string _barcode;
        /// <summary>
        /// have_stock, allow_discount and change_price start as "1", while item_flag and data_lock
        /// start as "0"; these codes stay until a caller overwrites them.
        /// </summary>
        private string _have_stock = "1";
        private string _allow_discount = "1";
        private string _change_price = "1";
        private string _item_flag = "0";
        private decimal? _integral_rate = (decimal?)0m;
        private string _data_lock = "0";
        private decimal? _vip_price = (decimal?)0m;
        private string _counter_code = "0";
        /// <summary>
        /// update_time is stamped once at construction from the local clock, not UTC; nothing here
        /// refreshes it, so an object built and sent an hour later still carries the earlier time
        /// unless reassigned.
        /// </summary>
        private DateTime? _update_time = (DateTime?)DateTime.Now;
        private decimal? _base_price2 = (decimal?)0m;
        private decimal? _base_price3 = (decimal?)0m;
        private decimal? _base_price4 = (decimal?)0m;
        private decimal? _base_price5 = (decimal?)0m;
        private decimal? _vip_price2 = (decimal?)0m;
        private decimal? _vip_price3 = (decimal?)0m;
        /// <summary>
        /// Day counts such as valid_day are decimal? rather than int, so a fractional value like
        /// 1.5 is accepted and kept unchanged.
        /// </summary>
        private decimal? _valid_day = (decimal?)0m;
        /// <summary>
        /// abc, sale_no and cost_type all start as "A"; sn_flag, declared between them, has no
        /// initializer and starts null.
        /// </summary>
        private string _abc = "A";
        private string _sn_flag;
        private string _sale_no = "A";
        private decimal? _ly_kl = (decimal?)0m;
        private string _cost_type = "A";
        /// <summary>
        /// The create and modify dates and their operator IDs have no defaults, so unlike
        /// update_time they stay null until filled by the caller.
        /// </summary>
        private DateTime? _create_date;
        private string _create_man;
        private DateTime? _modify_date;
        private string _modify_man;
        private decimal? _tip_day1 = (decimal?)0m;
        private decimal? _tip_day2 = (decimal?)0m;
        /// <summary>
        /// Both tax fields start null, not 0; with lifted decimal arithmetic an expression such as
        /// 100m * item_in_tax then yields null instead of 0, so callers must test HasValue first.
        /// </summary>
        private decimal? _item_in_tax;
        private decimal? _item_out_tax;
        /// <summary>
        /// integral_type starts at "0", the first of the two codes its property comment lists.
        /// </summary>
        private string _integral_type = "0";
        private decimal? _weight;
        private string _fb_quit_branch;
        private string _item_flag_jf;
        /// <summary>
        /// bottom_sale_price and item_useday default to 0, while item_rate and bottom_order_qty
        /// just below start null, so the unset state reads as 0 for the first pair and null for the
        /// second.
        /// </summary>
        private decimal? _bottom_sale_price = (decimal?)0m;
        private decimal? _item_useday = (decimal?)0m;
        private decimal? _item_rate;
        private decimal? _bottom_order_qty;
        /// <summary>
        /// softid is set to null explicitly, which equals the int? default; unlike the int softid
        /// on YdOperGrantParam and its sibling parameter classes, this one can be absent rather
        /// than 0.
        /// </summary>
        private int? _softid = null;
        private string _item_other2;
        private string _item_other3;
        private string _item_year;
        private string _ps_dominate;
        private decimal? _ps_dominate_qty;
        private string _cmgrp_no;
        private string _colorcm_bar;
        private string _colorcm_type;
        private string _item_season;
        private string _item_mianliao;
        private string _item_deliao;
        private string _item_stuff;
        private string _isfreedelivery;
        /// <summary>
        /// The colour list starts null, not empty; enumerating bi_item_colorList or calling Add on
        /// it before assignment throws NullReferenceException, so check for null or assign a new
        /// list first.
        /// </summary>
        private List<bi_t_item_color> _bi_item_colorList;
        private string _oper_id;
        private string _branch_no;
        /// <summary>
        /// unit_factor starts null; code that divides by it must guard against both null and 0,
        /// since the setter accepts 0 like any other value.
        /// </summary>
        private decimal? _unit_factor;
        private string _colorgrp_no;
        /// <summary>
        /// item_barcode_list is held apart from the single barcode string above, and no code here
        /// keeps the two in step.
        /// </summary>
        private List<bi_t_item_smbarcode> _item_barcode_list;
        private string _create_branch;
        private string _item_chem_name;
        private string _store_condition;
        private string _have_batch;
        private string _item_type;
        private string _birth_doc;
        private string _birth_com;
        private string _sheet_type;
        private string _safety;
        private string _mstore_cls;
        /// <summary>
        /// custom_data_list starts null like the other lists; its setter stores the caller's
        /// reference itself, so later changes made through that reference show up in this object.
        /// </summary>
        private List<t_custom_data> _custom_data_list;

        public int? softid
        {
            // Any int? is stored, including 0, negatives and null; no range check is made.
            set { _softid = value; }
            get { return _softid; }
        }

        /// <summary>
        /// 商品编号
        /// </summary>
        public string item_no
        {
            // Stored exactly as given, without trimming or format checks; null and an empty string
            // remain distinct values for the reader.
            set { _item_no = value; }
            get { return _item_no; }
        }
        /// <summary>
        /// 款式编号
        /// </summary>
        public string item_subno
        {
            set { _item_subno = value; }
            get { return _item_subno; }
        }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name
        {
            set { _item_name = value; }
            get { return _item_name; }
        }
        /// <summary>
        /// 款名
        /// </summary>
        public string item_subname
        {
            set { _item_subname = value; }
            get { return _item_subname; }
        }
        /// <summary>
        /// 商品类别
        /// </summary>
        public string item_clsno
        {
            set { _item_clsno = value; }
            get { return _item_clsno; }
        }
        /// <summary>
        /// 商品品牌
        /// </summary>
        public string item_brand
        {
            set { _item_brand = value; }
            get { return _item_brand; }
        }
        /// <summary>
        /// 真牌名
        /// </summary>
        public string item_brandname
        {
            set { _item_brandname = value; }
            get { return _item_brandname; }
        }
        /// <summary>
        /// 计量单位
        /// </summary>
        public string unit_no
        {
            set { _unit_no = value; }
            get { return _unit_no; }
        }
        /// <summary>
        /// 商品规格
        /// </summary>
        public string item_size
        {
            set { _item_size = value; }
            get { return _item_size; }
        }
        /// <summary>
        /// 产地
        /// </summary>
        public string product_area
        {
            set { _product_area = value; }
            get { return _product_area; }
        }
        /// <summary>
        /// 考核价
        /// </summary>
        public decimal? price
        {
            // Any decimal is accepted, negatives and null included; no relation to base_price or
            // sale_price is enforced, so a price below cost is stored unchanged.
            set { _price = value; }
            get { return _price; }
        }
        /// <summary>
        /// 成本价
        /// </summary>
        public decimal? base_price
        {
            // base_price is a plain stored value; nothing here derives it from or pushes it into
            // base_price2 through base_price5.
            set { _base_price = value; }
            get { return _base_price; }
        }
        /// <summary>
        /// 零售价
        /// </summary>
        public decimal? sale_price
        {
            // sale_price is not checked against bottom_sale_price or vip_price; setting 50 while
            // bottom_sale_price holds 80 is accepted as is.
            set { _sale_price = value; }
            get { return _sale_price; }
        }
        /// <summary>
        /// 组合商品标识
        /// </summary>
        public string combine_sta
        {
            // Any string is stored, not only the default "0"; no known set of codes is enforced
            // here.
            set { _combine_sta = value; }
            get { return _combine_sta; }
        }
        /// <summary>
        /// 销售是否显示款式标志
        /// </summary>
        public string display_flag
        {
            set { _display_flag = value; }
            get { return _display_flag; }
        }
        /// <summary>
        /// 备用字段1
        /// </summary>
        public string item_other1
        {
            set { _item_other1 = value; }
            get { return _item_other1; }
        }
        /// <summary>
        /// 备用字段2
        /// </summary>
        public string item_other2
        {
            set { _item_other2 = value; }
            get { return _item_other2; }
        }
        /// <summary>
        /// 备用字段3
        /// </summary>
        public string item_other3
        {
            set { _item_other3 = value; }
            get { return _item_other3; }
        }
        /// <summary>
        /// 备用字段4
        /// </summary>
        public string item_year
        {
            set { _item_year = value; }
            get { return _item_year; }
        }
        /// <summary>
        /// 供应商编号
        /// </summary>
        public string sup_no
        {
            set { _sup_no = value; }
            get { return _sup_no; }
        }
        /// <summary>
        /// 条码
        /// </summary>
        public string barcode
        {
            set { _barcode = value; }
            get { return _barcode; }
        }
        /// <summary>
        /// 有库存
        /// </summary>
        public string have_stock
        {
            set { _have_stock = value; }
            get { return _have_stock; }
        }
        /// <summary>
        /// 允许打折
        /// </summary>
        public string allow_discount
        {
            set { _allow_discount = value; }
            get { return _allow_discount; }
        }
        /// <summary>
        /// 允许改价
        /// </summary>
        public string change_price
        {
            set { _change_price = value; }
            get { return _change_price; }
        }
        /// <summary>
        /// 商品标志
        /// </summary>
        public string item_flag
        {
            set { _item_flag = value; }
            get { return _item_flag; }
        }
        /// <summary>
        /// 积分合计比例
        /// </summary>
        public decimal? integral_rate
        {
            // integral_rate starts at 0 and is stored unchanged; no scale such as fraction or
            // percent is fixed by this code.
            set { _integral_rate = value; }
            get { return _integral_rate; }
        }
        /// <summary>
        /// 数据锁定
        /// </summary>
        public string data_lock
        {
            // data_lock is only stored here; setting it to any code does not stop later setters on
            // this object from changing other fields.
            set { _data_lock = value; }
            get { return _data_lock; }
        }
        /// <summary>
        /// 会员价
        /// </summary>
        public decimal? vip_price
        {
            // vip_price, vip_price2 and vip_price3 are separate fields, each starting at 0; none
            // is computed from sale_price.
            set { _vip_price = value; }
            get { return _vip_price; }
        }
        /// <summary>
        /// 商品柜台分类（1—时装类，2—化妆品类）
        /// </summary>
        public string counter_code
        {
            set { _counter_code = value; }
            get { return _counter_code; }
        }
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime? update_time
        {
            // Assigning null here drops the construction-time stamp, and the getter then returns
            // null.
            set { _update_time = value; }
            get { return _update_time; }
        }
        /// <summary>
        /// 成本价2
        /// </summary>
        public decimal? base_price2
        {
            // Each numbered cost tier is an independent field with its own 0 default; changing
            // base_price leaves base_price2 at its previous value.
            set { _base_price2 = value; }
            get { return _base_price2; }
        }
        /// <summary>
        /// 成本价3
        /// </summary>
        public decimal? base_price3
        {
            set { _base_price3 = value; }
            get { return _base_price3; }
        }
        /// <summary>
        /// 成本价4
        /// </summary>
        public decimal? base_price4
        {
            set { _base_price4 = value; }
            get { return _base_price4; }
        }
        /// <summary>
        /// 成本价5
        /// </summary>
        public decimal? base_price5
        {
            set { _base_price5 = value; }
            get { return _base_price5; }
        }
        /// <summary>
        /// 会员价2
        /// </summary>
        public decimal? vip_price2
        {
            set { _vip_price2 = value; }
            get { return _vip_price2; }
        }
        /// <summary>
        /// 会员价3
        /// </summary>
        public decimal? vip_price3
        {
            set { _vip_price3 = value; }
            get { return _vip_price3; }
        }
        public decimal? valid_day
        {
            set { _valid_day = value; }
            get { return _valid_day; }
        }
        /// <summary>
        /// 商品ABC分类
        /// </summary>
        public string abc
        {
            set { _abc = value; }
            get { return _abc; }
        }
        /// <summary>
        /// 是否有序列号
        /// </summary>
        public string sn_flag
        {
            set { _sn_flag = value; }
            get { return _sn_flag; }
        }
        /// <summary>
        /// 销售分类
        /// </summary>
        public string sale_no
        {
            set { _sale_no = value; }
            get { return _sale_no; }
        }
        /// <summary>
        /// 进项扣率
        /// </summary>
        public decimal? ly_kl
        {
            // ly_kl starts at 0 and accepts any decimal; no bound such as 0 to 1 or 0 to 100 is
            // checked.
            set { _ly_kl = value; }
            get { return _ly_kl; }
        }
        /// <summary>
        /// 成本计价方式，固定传入”A”
        /// </summary>
        public string cost_type
        {
            // The setter takes values other than "A" as well; only the field initializer supplies
            // "A".
            set { _cost_type = value; }
            get { return _cost_type; }
        }
        /// <summary>
        /// 商品创建日期
        /// </summary>
        public DateTime? create_date
        {
            set { _create_date = value; }
            get { return _create_date; }
        }
        /// <summary>
        /// 商品添加人员ID
        /// </summary>
        public string create_man
        {
            set { _create_man = value; }
            get { return _create_man; }
        }
        /// <summary>
        /// 商品修改日期
        /// </summary>
        public DateTime? modify_date
        {
            set { _modify_date = value; }
            get { return _modify_date; }
        }
        /// <summary>
        /// 商品修改人员ID
        /// </summary>
        public string modify_man
        {
            set { _modify_man = value; }
            get { return _modify_man; }
        }
        public decimal? tip_day1
        {
            set { _tip_day1 = value; }
            get { return _tip_day1; }
        }
        public decimal? tip_day2
        {
            set { _tip_day2 = value; }
            get { return _tip_day2; }
        }
        /// <summary>
        /// 进项税
        /// </summary>
        public decimal? item_in_tax
        {
            // Tax values go in unchanged, so whatever scale the caller uses, such as 0.13 or 13,
            // is what every reader gets back.
            set { _item_in_tax = value; }
            get { return _item_in_tax; }
        }
        /// <summary>
        /// 销项税
        /// </summary>
        public decimal? item_out_tax
        {
            set { _item_out_tax = value; }
            get { return _item_out_tax; }
        }
        /// <summary>
        /// 积分类别标识（0：有积分，1：无积分）
        /// </summary>
        public string integral_type
        {
            // The setter does not limit input to the two listed codes; a value such as "2" is
            // stored as is.
            set { _integral_type = value; }
            get { return _integral_type; }
        }
        /// <summary>
        /// 商品重量
        /// </summary>
        public decimal? weight
        {
            // weight has no default and stays null until set, unlike the price fields.
            set { _weight = value; }
            get { return _weight; }
        }
        /// <summary>
        /// 加盟店退货分公司代码
        /// </summary>
        public string fb_quit_branch
        {
            set { _fb_quit_branch = value; }
            get { return _fb_quit_branch; }
        }
        /// <summary>
        /// 商品积分属性（0-正常（参与积分计算），1-赠品（积分*0），2-退货（积分*-1）
        /// </summary>
        public string item_flag_jf
        {
            // No default is set, so this returns null until assigned, unlike integral_type, which
            // starts at "0".
            set { _item_flag_jf = value; }
            get { return _item_flag_jf; }
        }
        /// <summary>
        /// 优势供应商编号
        /// </summary>
        public string ps_dominate
        {
            set { _ps_dominate = value; }
            get { return _ps_dominate; }
        }
        /// <summary>
        /// 优势产品数量
        /// </summary>
        public decimal? ps_dominate_qty
        {
            set { _ps_dominate_qty = value; }
            get { return _ps_dominate_qty; }
        }
        /// <summary>
        /// 颜色组编号
        /// </summary>
        public string cmgrp_no
        {
            set { _cmgrp_no = value; }
            get { return _cmgrp_no; }
        }
        /// <summary>
        /// 颜色条
        /// </summary>
        public string colorcm_bar
        {
            set { _colorcm_bar = value; }
            get { return _colorcm_bar; }
        }
        /// <summary>
        /// 颜色条类型(分组:G,颜色:C,尺码:S)
        /// </summary>
        public string colorcm_type
        {
            // Stores any string; the listed letters are not enforced, and lowercase "g" is kept as
            // a different value from "G".
            set { _colorcm_type = value; }
            get { return _colorcm_type; }
        }
        /// <summary>
        /// 商品季节
        /// </summary>
        public string item_season
        {
            set { _item_season = value; }
            get { return _item_season; }
        }
        /// <summary>
        /// 商品面料
        /// </summary>
        public string item_mianliao
        {
            set { _item_mianliao = value; }
            get { return _item_mianliao; }
        }
        /// <summary>
        /// 商品里料
        /// </summary>
        public string item_deliao
        {
            set { _item_deliao = value; }
            get { return _item_deliao; }
        }
        /// <summary>
        /// 商品填充物
        /// </summary>
        public string item_stuff
        {
            set { _item_stuff = value; }
            get { return _item_stuff; }
        }
        /// <summary>
        /// 免配送费
        /// </summary>
        public string isfreedelivery
        {
            set { _isfreedelivery = value; }
            get { return _isfreedelivery; }
        }
        public List<bi_t_item_color> bi_item_colorList
        {
            set { _bi_item_colorList = value; }
            // The getter returns the stored list reference itself, so a caller adding to it
            // changes this object's contents.
            get { return _bi_item_colorList; }
        }
        /// <summary>
        /// 底线售价
        /// </summary>
        public decimal? bottom_sale_price
        {
            set { _bottom_sale_price = value; }
            get { return _bottom_sale_price; }
        }
        /// <summary>
        /// 商品有效天数
        /// </summary>
        public decimal? item_useday
        {
            set { _item_useday = value; }
            get { return _item_useday; }
        }
        /// <summary>
        /// 商品最低折扣率
        /// </summary>
        public decimal? item_rate
        {
            // No bound check is made; a rate above 1 or below 0 is stored as given.
            set { _item_rate = value; }
            get { return _item_rate; }
        }
        /// <summary>
        /// 商品底订货量
        /// </summary>
        public decimal? bottom_order_qty
        {
            set { _bottom_order_qty = value; }
            get { return _bottom_order_qty; }
        }
        /// <summary>
        /// oper_id has no default and no doc comment; it is independent of create_man and
        /// modify_man, and setting one does not fill the others.
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        /// <summary>
        /// 分公司代码（当standard.paramvalue=1时生效，取t_branch.branch_no）
        /// </summary>
        public string branch_no
        {
            // The setter stores the value regardless of the setting named in the comment above;
            // nothing in this class reads that setting.
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 折合系数
        /// </summary>
        public decimal? unit_factor
        {
            set { _unit_factor = value; }
            get { return _unit_factor; }
        }
        /// <summary>
        /// 颜色组编号
        /// </summary>
        public string colorgrp_no
        {
            set { _colorgrp_no = value; }
            get { return _colorgrp_no; }
        }
        public List<bi_t_item_smbarcode> item_barcode_list
        {
            // Assigning null is allowed and replaces any list held before; the previous list
            // object is not cleared.
            set { _item_barcode_list = value; }
            get { return _item_barcode_list; }
        }
        /// <summary>
        /// 开单人所属分公司代码
        /// </summary>
        public string create_branch
        {
            set { _create_branch = value; }
            get { return _create_branch; }
        }

        //自定义字段
        /// <summary>
        /// 包装化学名称
        /// </summary>
        public string item_chem_name
        {
            // Like the other custom fields, this holds free text with no default and no format
            // check.
            set { _item_chem_name = value; }
            get { return _item_chem_name; }
        }
        /// <summary>
        /// 商品储藏条件
        /// </summary>
        public string store_condition
        {
            set { _store_condition = value; }
            get { return _store_condition; }
        }
        /// <summary>
        /// 是否批次要求
        /// </summary>
        public string have_batch
        {
            set { _have_batch = value; }
            get { return _have_batch; }
        }
        /// <summary>
        /// 新农药分类
        /// </summary>
        public string item_type
        {
            set { _item_type = value; }
            get { return _item_type; }
        }
        /// <summary>
        /// 登记证编号
        /// </summary>
        public string birth_doc
        {
            set { _birth_doc = value; }
            get { return _birth_doc; }
        }
        /// <summary>
        /// 生产企业
        /// </summary>
        public string birth_com
        {
            set { _birth_com = value; }
            get { return _birth_com; }
        }
        /// <summary>
        /// 剂型
        /// </summary>
        public string sheet_type
        {
            set { _sheet_type = value; }
            get { return _sheet_type; }
        }
        /// <summary>
        /// 安全监管
        /// </summary>
        public string safety
        {
            set { _safety = value; }
            get { return _safety; }
        }
        /// <summary>
        /// 母公司商品分类
        /// </summary>
        public string mstore_cls
        {
            set { _mstore_cls = value; }
            get { return _mstore_cls; }
        }
        public List<t_custom_data> custom_data_list
        {
            set { _custom_data_list = value; }
            // The getter hands back the same list instance, or null when unset; it never creates a
            // list on demand.
            get { return _custom_data_list; }
        }
        #endregion Model
    }
}
