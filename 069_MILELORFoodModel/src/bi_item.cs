/*
 * Holds one item row as a plain mutable record. Every property reads or writes its own backing
 * field, with no validation and no value derived from another. softid is taken from
 * SysParam.softId each time an instance is built. Several prices and flags start with fixed
 * defaults, so a new item is not all nulls. Because the class is marked Serializable, runtime
 * serializers copy its private fields, and those defaults and softid travel with it.
 */
using MILELOR.Utility;
using System;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// bi_item:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class bi_item
    {
        /// <summary>
        /// The body is empty. Every default comes from the field initializers below, which run on
        /// each construction before this body does.
        /// </summary>
        public bi_item() { }

        /// <summary>
        /// This is a plain get and set over _softid, so reassigning it changes only this instance.
        /// </summary>
        public int softid { get { return _softid; } set { _softid = value; } }
        /// <summary>
        /// The value is read from SysParam.softId when each instance is built. Since it is an int,
        /// the number is copied, and later changes to SysParam.softId do not reach items that
        /// already exist.
        /// </summary>
        private int _softid = SysParam.softId;

        #region Model
        /// <summary>
        /// This is 0 until set. The class neither generates nor checks ids, so two items can hold
        /// the same value.
        /// </summary>
        private int _item_id;
        private string _cls_no;
        private string _brand_no;
        private string _item_flag;
        private string _item_subno;
        private string _item_barcode;
        private string _item_name;
        private string _item_alias;
        private string _py_code;
        private string _unit_no;
        private string _maxunit_no;
        /// <summary>
        /// This stays null until set. No property here multiplies it into the big_* prices, so
        /// whoever writes the unit prices and the big-unit prices keeps them in line.
        /// </summary>
        private Nullable<decimal> _unit_factor;
        private string _item_size;
        /// <summary>
        /// in_prc and sale_prc start null, not 0. Lifted arithmetic on an unset one gives null:
        /// with sale_prc unset, sale_prc * 2 is null, not 0.
        /// </summary>
        private Nullable<decimal> _in_prc;
        private Nullable<decimal> _sale_prc;
        /// <summary>
        /// vipdesk_prc, togo_prc, house_prc and viphouse_prc start at 0 rather than null, so an
        /// unset one reads as a price of 0, not as missing.
        /// </summary>
        private Nullable<decimal> _vipdesk_prc = 0;
        private Nullable<decimal> _togo_prc = 0;
        private Nullable<decimal> _house_prc = 0;
        private Nullable<decimal> _viphouse_prc = 0;
        /// <summary>
        /// base_prc and dist_prc have no initializer and read null until assigned.
        /// </summary>
        private Nullable<decimal> _base_prc;
        private Nullable<decimal> _dist_prc;
        /// <summary>
        /// The five out_prc values start at 0. Their accessors further down are expression-bodied
        /// wrappers and accept null as well.
        /// </summary>
        private Nullable<decimal> _out_prc1 = 0;
        private Nullable<decimal> _out_prc2 = 0;
        private Nullable<decimal> _out_prc3 = 0;
        private Nullable<decimal> _out_prc4 = 0;
        private Nullable<decimal> _out_prc5 = 0;
        private string _sup_no;
        private string _item_status;
        /// <summary>
        /// integral_rate starts at 0 rather than null, so an unset item reads as a rate of 0.
        /// </summary>
        private Nullable<decimal> _integral_rate = 0;
        /// <summary>
        /// The flags are strings, not bools. A new item starts with sale_flag "1", stock_flag "0"
        /// and zk_flag "1". The setters accept any text, so nothing here limits a flag to "0" or
        /// "1", and a comparison must match the exact string.
        /// </summary>
        private string _sale_flag = "1";
        private string _stock_flag = "0";
        private string _zk_flag = "1";
        /// <summary>
        /// Sort order starts at 0, so every item that was never sorted ties at 0.
        /// </summary>
        private Nullable<int> _item_sort = 0;
        private string _product_area;
        /// <summary>
        /// This is nullable decimal, so a fractional time such as 90.5 can be held. It stays null
        /// until set.
        /// </summary>
        private Nullable<decimal> _do_time;
        /// <summary>
        /// temp_flag, snack_flag and currentprc_flag all start as the string "0".
        /// </summary>
        private string _temp_flag = "0";
        private string _snack_flag = "0";
        private string _currentprc_flag = "0";
        /// <summary>
        /// Unlike the flags around it, this one has no initializer and reads null until set.
        /// </summary>
        private string _foodcssc_flag;
        /// <summary>
        /// The big-unit barcode and the five big-unit prices start null. None of them is computed
        /// from the single-unit values.
        /// </summary>
        private string _big_barcode;
        private Nullable<decimal> _big_inprc;
        private Nullable<decimal> _big_saleprc;
        private Nullable<decimal> _big_vipprc;
        private Nullable<decimal> _big_baseprc;
        private Nullable<decimal> _big_distprc;
        private string _print_flag;
        private string _print_lable;
        private string _weigh_flag;
        private string _cs_flag;
        /// <summary>
        /// This starts as "0". Here it is a plain field with no normalization, so a null or blank
        /// value assigned to it reads back as given.
        /// </summary>
        private string _itemcs_flag = "0";
        private string _item_memo;
        /// <summary>
        /// last_date starts null and last_change starts at 0. Neither is updated when other
        /// properties change.
        /// </summary>
        private Nullable<DateTime> _last_date;
        private Nullable<int> _last_change = 0;
        private string _dcb_flag;
        private string _dcb_no;
        /// <summary>
        /// output_flag and many_flag start as "1", and manyorn_flag starts as "0".
        /// </summary>
        private string _output_flag = "1";
        private string _many_flag = "1";
        private string _manyorn_flag = "0";

        /// <summary>
        /// 门店自动生成ID
        /// </summary>
        public int item_id
        {
            set { _item_id = value; }
            get { return _item_id; }
        }
        /// <summary>
        /// 商品类型
        /// </summary>
        public string cls_no
        {
            set { _cls_no = value; }
            get { return _cls_no; }
        }
        /// <summary>
        /// 品牌
        /// </summary>
        public string brand_no
        {
            set { _brand_no = value; }
            get { return _brand_no; }
        }
        /// <summary>
        /// 商品种类
        /// </summary>
        public string item_flag
        {
            set { _item_flag = value; }
            get { return _item_flag; }
        }
        /// <summary>
        /// 商品货号
        /// </summary>
        public string item_subno
        {
            set { _item_subno = value; }
            get { return _item_subno; }
        }
        /// <summary>
        /// 商品条码
        /// </summary>
        public string item_barcode
        {
            set { _item_barcode = value; }
            get { return _item_barcode; }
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
        /// 商品简称
        /// </summary>
        public string item_alias
        {
            set { _item_alias = value; }
            get { return _item_alias; }
        }
        /// <summary>
        /// 助记代码
        /// </summary>
        public string py_code
        {
            set { _py_code = value; }
            get { return _py_code; }
        }
        /// <summary>
        /// 商品单位
        /// </summary>
        public string unit_no
        {
            set { _unit_no = value; }
            get { return _unit_no; }
        }
        /// <summary>
        /// 商品大单位
        /// </summary>
        public string maxunit_no
        {
            set { _maxunit_no = value; }
            get { return _maxunit_no; }
        }
        /// <summary>
        /// 商品单位比率
        /// </summary>
        public Nullable<decimal> unit_factor
        {
            // Any ratio is stored as given, including zero, a negative value or null.
            set { _unit_factor = value; }
            get { return _unit_factor; }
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
        /// 进货价
        /// </summary>
        public Nullable<decimal> in_prc
        {
            set { _in_prc = value; }
            get { return _in_prc; }
        }
        /// <summary>
        /// 零售价
        /// </summary>
        public Nullable<decimal> sale_prc
        {
            // The setter is a plain store. It does not update big_saleprc or any other price.
            set { _sale_prc = value; }
            get { return _sale_prc; }
        }
        /// <summary>
        /// VIP桌边价
        /// </summary>
        public Nullable<decimal> vipdesk_prc
        {
            set { _vipdesk_prc = value; }
            get { return _vipdesk_prc; }
        }
        /// <summary>
        /// 外卖价
        /// </summary>
        public Nullable<decimal> togo_prc
        {
            set { _togo_prc = value; }
            get { return _togo_prc; }
        }

        /// <summary>
        /// 桌边价
        /// </summary>
        public Nullable<decimal> house_prc
        {
            set { _house_prc = value; }
            get { return _house_prc; }
        }
        /// <summary>
        /// VIP桌边价
        /// </summary>
        public Nullable<decimal> viphouse_prc
        {
            // This has the same description as vipdesk_prc but its own backing field, so setting
            // one leaves the other unchanged.
            set { _viphouse_prc = value; }
            get { return _viphouse_prc; }
        }
        /// <summary>
        /// 基准销价
        /// </summary>
        public Nullable<decimal> base_prc
        {
            set { _base_prc = value; }
            get { return _base_prc; }
        }
        /// <summary>
        /// 配送价
        /// </summary>
        public Nullable<decimal> dist_prc
        {
            set { _dist_prc = value; }
            get { return _dist_prc; }
        }

        /// <summary>
        /// Assigning null here is kept, and the property then reads back null, not the initial 0.
        /// </summary>
        public Nullable<decimal> out_prc1 { get => _out_prc1; set => _out_prc1 = value; }
        public Nullable<decimal> out_prc2 { get => _out_prc2; set => _out_prc2 = value; }
        public Nullable<decimal> out_prc3 { get => _out_prc3; set => _out_prc3 = value; }
        public Nullable<decimal> out_prc4 { get => _out_prc4; set => _out_prc4 = value; }
        public Nullable<decimal> out_prc5 { get => _out_prc5; set => _out_prc5 = value; }

        /// <summary>
        /// 供应商
        /// </summary>
        public string sup_no
        {
            set { _sup_no = value; }
            get { return _sup_no; }
        }
        /// <summary>
        /// 商品状态
        /// </summary>
        public string item_status
        {
            set { _item_status = value; }
            get { return _item_status; }
        }
        /// <summary>
        /// 积分率
        /// </summary>
        public Nullable<decimal> integral_rate
        {
            // The rate is stored as given, and this record derives nothing from it.
            set { _integral_rate = value; }
            get { return _integral_rate; }
        }
        /// <summary>
        /// 是否参加销售
        /// </summary>
        public string sale_flag
        {
            set { _sale_flag = value; }
            get { return _sale_flag; }
        }
        /// <summary>
        /// 是否参加盘点
        /// </summary>
        public string stock_flag
        {
            set { _stock_flag = value; }
            get { return _stock_flag; }
        }
        /// <summary>
        /// 是否参加打折
        /// </summary>
        public string zk_flag
        {
            set { _zk_flag = value; }
            get { return _zk_flag; }
        }
        /// <summary>
        /// 商品排序
        /// </summary>
        public Nullable<int> item_sort
        {
            set { _item_sort = value; }
            get { return _item_sort; }
        }
        /// <summary>
        /// 制作区域
        /// </summary>
        public string product_area
        {
            set { _product_area = value; }
            get { return _product_area; }
        }
        /// <summary>
        /// 制作时间（秒）
        /// </summary>
        public Nullable<decimal> do_time
        {
            // The value is stored unchanged. Negative or null values are not rejected.
            set { _do_time = value; }
            get { return _do_time; }
        }
        /// <summary>
        /// 暂估商品
        /// </summary>
        public string temp_flag
        {
            set { _temp_flag = value; }
            get { return _temp_flag; }
        }
        /// <summary>
        /// 零头商品
        /// </summary>
        public string snack_flag
        {
            set { _snack_flag = value; }
            get { return _snack_flag; }
        }
        /// <summary>
        /// 时价商品
        /// </summary>
        public string currentprc_flag
        {
            set { _currentprc_flag = value; }
            get { return _currentprc_flag; }
        }
        /// <summary>
        /// 是否出品
        /// </summary>
        public string foodcssc_flag
        {
            set { _foodcssc_flag = value; }
            get { return _foodcssc_flag; }
        }
        /// <summary>
        /// 大条码
        /// </summary>
        public string big_barcode
        {
            set { _big_barcode = value; }
            get { return _big_barcode; }
        }
        /// <summary>
        /// 进货价(大单位)
        /// </summary>
        public Nullable<decimal> big_inprc
        {
            set { _big_inprc = value; }
            get { return _big_inprc; }
        }
        /// <summary>
        /// 零售价(大单位)
        /// </summary>
        public Nullable<decimal> big_saleprc
        {
            set { _big_saleprc = value; }
            get { return _big_saleprc; }
        }
        /// <summary>
        /// VIP桌边价(大单位)
        /// </summary>
        public Nullable<decimal> big_vipprc
        {
            set { _big_vipprc = value; }
            get { return _big_vipprc; }
        }
        /// <summary>
        /// 基准销价(大单位)
        /// </summary>
        public Nullable<decimal> big_baseprc
        {
            set { _big_baseprc = value; }
            get { return _big_baseprc; }
        }
        /// <summary>
        /// 配送价(大单位)
        /// </summary>
        public Nullable<decimal> big_distprc
        {
            set { _big_distprc = value; }
            get { return _big_distprc; }
        }
        /// <summary>
        /// 菜式是否打印标签
        /// </summary>
        public string print_flag
        {
            set { _print_flag = value; }
            get { return _print_flag; }
        }
        /// <summary>
        /// /菜式打印预览模版
        /// </summary>
        public string print_lable
        {
            set { _print_lable = value; }
            get { return _print_lable; }
        }
        /// <summary>
        /// 标签返回
        /// </summary>
        public string weigh_flag
        {
            set { _weigh_flag = value; }
            get { return _weigh_flag; }
        }
        /// <summary>
        /// 菜式类型
        /// </summary>
        public string cs_flag
        {
            set { _cs_flag = value; }
            get { return _cs_flag; }
        }
        /// <summary>
        /// 套菜标记
        /// </summary>
        public string itemcs_flag
        {
            set { _itemcs_flag = value; }
            get { return _itemcs_flag; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string item_memo
        {
            set { _item_memo = value; }
            get { return _item_memo; }
        }
        /// <summary>
        /// 定位更改日期
        /// </summary>
        public Nullable<DateTime> last_date
        {
            // The setter does not stamp the current time. Callers set this date themselves.
            set { _last_date = value; }
            get { return _last_date; }
        }
        /// <summary>
        /// 定位修改方式
        /// </summary>
        public Nullable<int> last_change
        {
            // The setter stores any int, or null, without mapping it to a set of allowed values.
            set { _last_change = value; }
            get { return _last_change; }
        }
        /// <summary>
        /// 定胃提示标记
        /// </summary>
        public string dcb_flag
        {
            set { _dcb_flag = value; }
            get { return _dcb_flag; }
        }
        /// <summary>
        /// 定胃提示单号
        /// </summary>
        public string dcb_no
        {
            set { _dcb_no = value; }
            get { return _dcb_no; }
        }

        /// <summary>
        /// 附属点单
        /// </summary>
        public string output_flag { get => _output_flag; set => _output_flag = value; }
        /// <summary>
        /// 点单时间:多次消费标注
        /// </summary>
        public string many_flag { get => _many_flag; set => _many_flag = value; }
        /// <summary>
        /// 限制堂做外卖
        /// </summary>
        public string manyorn_flag { get => _manyorn_flag; set => _manyorn_flag = value; }
        #endregion Model
    }
}
