/*
 * Carries an item as a mutable IParam. It repeats the item record's columns and adds joined
 * display names, order-time state, combo links and search settings. Two members compute on read:
 * itemcs_flag turns a null or blank value into "0" and stores that back, and is_integral reports
 * whether integral_rate is set and non-zero. softid is seeded from SysParam.softId for each
 * instance. Some defaults differ from the record: output_flag and many_flag start null here, and
 * big_togoprc is a non-nullable decimal that starts at 0.
 */
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// bi_itemParam:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class bi_itemParam : IParam
    {
        public bi_itemParam() { }

        public int softid { get { return _softid; } set { _softid = value; } }
        /// <summary>
        /// The value is copied from SysParam.softId when each instance is built. Later changes to
        /// SysParam.softId do not reach existing instances.
        /// </summary>
        private int _softid = SysParam.softId;

        #region Model

        // flag
        public bool showShowSalePriBak { get; set; } = false;

        /// <summary>
        /// These backing fields follow the record type's defaults. Ids and codes start at 0 or
        /// null, and only the initializers shown set anything.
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
        private Nullable<decimal> _unit_factor;
        private string _item_size;
        private Nullable<decimal> _in_prc;
        private Nullable<decimal> _sale_prc;
        /// <summary>
        /// The original price is kept apart from sale_prc and starts null. Nothing here fills it
        /// from sale_prc.
        /// </summary>
        private Nullable<decimal> _org_prc;
        /// <summary>
        /// vipdesk_prc, togo_prc, house_prc and viphouse_prc start at 0, so an unset one reads as 0
        /// rather than null.
        /// </summary>
        private Nullable<decimal> _vipdesk_prc = 0;
        private Nullable<decimal> _togo_prc = 0;
        private Nullable<decimal> _house_prc = 0;
        private Nullable<decimal> _viphouse_prc = 0;
        private Nullable<decimal> _base_prc;
        private Nullable<decimal> _dist_prc;
        /// <summary>
        /// The five out_prc fields start at 0. Their accessors accept null, which then reads back
        /// as null.
        /// </summary>
        private Nullable<decimal> _out_prc1 = 0;
        private Nullable<decimal> _out_prc2 = 0;
        private Nullable<decimal> _out_prc3 = 0;
        private Nullable<decimal> _out_prc4 = 0;
        private Nullable<decimal> _out_prc5 = 0;
        private string _sup_no;
        private string _item_status;
        private Nullable<decimal> _integral_rate = 0;
        /// <summary>
        /// The flags are strings. A new instance starts with sale_flag "1", stock_flag "0" and
        /// zk_flag "1", and the setters accept any text.
        /// </summary>
        private string _sale_flag = "1";
        private string _stock_flag = "0";
        private string _zk_flag = "1";
        private Nullable<int> _item_sort = 0;
        private string _product_area;
        private Nullable<decimal> _do_time;
        /// <summary>
        /// temp_flag, snack_flag and currentprc_flag start as "0". Other string flags such as
        /// print_flag and cs_flag start null.
        /// </summary>
        private string _temp_flag = "0";
        private string _snack_flag = "0";
        private string _currentprc_flag = "0";
        private string _foodcssc_flag;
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
        private string _item_memo;
        private Nullable<DateTime> _last_date;
        private string _dcb_flag;
        private string _dcb_no;
        /// <summary>
        /// manyprn_flag has no initializer and reads null until assigned.
        /// </summary>
        private string _manyprn_flag;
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
            set { _sale_prc = value; }
            get { return _sale_prc; }
        }

        /// <summary>
        /// This auto-property starts null. Nothing in this class copies sale_prc into it, so
        /// whatever needs a saved sale price writes it explicitly.
        /// </summary>
        public Nullable<decimal> sale_prc_bak { get; set; }

        /// <summary>
        /// 原价
        /// </summary>
        public Nullable<decimal> org_prc
        {
            // The setter is a plain store and is independent of sale_prc.
            set { _org_prc = value; }
            get { return _org_prc; }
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
        /// These are expression-bodied wrappers with no checks. Assigning null replaces the initial
        /// 0.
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
        /// 备注
        /// </summary>
        public string item_memo
        {
            set { _item_memo = value; }
            get { return _item_memo; }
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
        /// 供应商名称
        /// </summary>
        public string sup_name { get; set; }

        /// <summary>
        /// 菜式类别
        /// </summary>
        public string cls_name { get; set; }

        /// <summary>
        /// 外卖原价
        /// </summary>
        public Decimal big_togoprc { get; set; }

        /// <summary>
        /// 品牌名称
        /// </summary>
        public string brand_name { get; set; }
        /// <summary>
        /// 称重类型
        /// </summary>
        public UnitType unitType { get; set; }

        /// <summary>
        /// 仅当表中item_id=master_id 的时候为0 --> 用来做套餐明细区分
        /// </summary>
        private string _itemcs_flag = "0";
        /// <summary>
        /// 明细菜式标记：主0 子1  --> 用来做套餐明细区分 
        /// </summary>
        public string itemcs_flag { get { if (string.IsNullOrWhiteSpace(_itemcs_flag)) _itemcs_flag = "0";return _itemcs_flag; } set { _itemcs_flag = value; } }

        /// <summary>
        /// 是否是主菜
        /// </summary>
        private bool _isPrimary = false;
        /// <summary>
        /// This starts false and is only stored, never derived from itemcs_flag or master_id.
        /// </summary>
        public bool isPrimary { get { return _isPrimary; } set { _isPrimary = value; } }

        /// <summary>
        /// 菜单加价方案
        /// </summary>
        public string add_pri { get; set; }

        /// <summary>
        /// 菜式分量，或份量用于做点菜存储允许小数量
        /// </summary>
        private decimal _item_qty = 1;
        /// <summary>
        /// This starts at 1 and is a decimal, so a fractional portion such as 0.5 can be stored.
        /// Zero and negative values are not rejected.
        /// </summary>
        public decimal item_qty { get =>this._item_qty; set =>_item_qty=value; }

        /// <summary>
        /// 即便积分信息（就暂时解释Qt客户端，暂时先不制作独立Model）
        /// </summary>
        public string unit_type { get; set; }
        /// <summary>
        /// This public field starts false and is what the is_integral setter writes.
        /// </summary>
        public bool _is_integral = false;

        /// <summary>菜式是否参与积分</summary>
        public bool is_integral
        {
            // The result is recomputed from integral_rate on every read.
            get
            {
                // Both tests are needed because of lifted comparison. With integral_rate null,
                // null != 0 is true, so only the second test turns null into false. With a rate of
                // 0, the first test fails. With 0.5, both pass.
                if (integral_rate != 0 && integral_rate != null)
                {
                    // Reached only when the rate has a value other than 0, negative values
                    // included.
                    return true;
                }
                // Covers both a null rate and a rate of exactly 0.
                return false;
            }
            // The value goes to _is_integral.
            set { _is_integral = value; }
        }
        /// <summary>
        /// The accumulated points value starts at 0 and is exposed through Integral.
        /// </summary>
        private decimal _Integral = 0;

        /// <summary>
        /// 菜式状态
        /// </summary>
        public string sale_status { get; set; }

        /// <summary>
        /// 出品方式
        /// </summary>
        public string sell_way { get; set; }

        /// <summary>
        /// 关联主菜ID
        /// </summary>
        public int master_id { get; set; }
        /// <summary>
        /// 搜索类型： 1 null -->模糊全字段查询， 2 item_id --> 精确ID查询 ， 3 item_subno --> 精确item_subno查询 ， 4 item_barcode --> 精确条码查询 ， 5 item_alias --> 精确别名查询
        /// </summary>
        private int _selectType = 0;
        /// <summary>
        /// This starts at 0. The class only stores the mode, and applies none of the listed search
        /// types itself.
        /// </summary>
        public int SelectType { get { return _selectType; } set { _selectType = value; } }
        /// <summary>
        /// This starts as a non-null empty string, so reading SelectValue before it is set never
        /// gives null.
        /// </summary>
        private string _selectValue = string.Empty;
        /// <summary>
        /// The like-search switch starts false, so a new instance asks for no pattern matching
        /// unless it is set.
        /// </summary>
        private bool _islike = false;
        public bool isLike { get { return _islike; } set { _islike = value; } }
        /// <summary>
        /// The text is stored as given. It is not trimmed or checked against SelectType.
        /// </summary>
        public string SelectValue { get { return _selectValue; } set { _selectValue = value; } }

        ///<summary>按类查询菜时给的类参数</summary>
        public string getType { get; set; }
        /// <summary>
        /// child_id and main_id are plain ints that start at 0. They are not tied to master_id or
        /// to the detailcs list.
        /// </summary>
        public int child_id { get; set; }
        public int main_id { get; set; }
        /// <summary>
        /// 套菜子菜的定位单号
        /// </summary>
        public string child_dcb_no { get; set; }

        /// <summary>
        /// 附属点单
        /// </summary>
        public string output_flag { get; set; }

        /// <summary>
        /// 多次消费标记用于扫码判断是否点第二道
        /// </summary>
        public string many_flag { get; set; }

        /// <summary>
        /// 多次消费的菜
        /// </summary>
        public bool isMany { get; set; } = false;

        /// <summary>
        /// 明细菜式口味
        /// </summary>
        public System.Collections.Generic.List<pos_detailtaste> detailtaste { get; set; }

        /// <summary>
        /// 明细菜式套餐
        /// </summary>
        public System.Collections.Generic.List<pos_detailcs> detailcs { get; set; }

        /// <summary>
        /// 套菜子菜是否打印单据
        /// </summary>
        public string csprn_flag { get; set; }

        private Nullable<int> _last_change = 0;
        /// <summary>
        /// 点单时间限制倒计时提示:多次消费标注
        /// </summary>
        public string manyprn_flag { get => _manyprn_flag; set => _manyprn_flag = value; }
        /// <summary>
        /// The branch code starts null. Unlike softid, it is not seeded from SysParam.
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// This wraps _Integral and does not use integral_rate or is_integral.
        /// </summary>
        public decimal Integral { get => _Integral; set => _Integral = value; }
        /// <summary>
        /// This starts null, so readers of spec_currentprice must handle an item that has no
        /// current-price spec.
        /// </summary>
        private spec.spec_currentprice_result _spec_currentprice = null;
        public spec.spec_currentprice_result spec_currentprice { get => _spec_currentprice; set => _spec_currentprice = value; }

        /// <summary>
        /// 三级目录菜式新增显示
        /// </summary>
        public string cls_sort { get; set; }

        /// <summary>
        /// This starts null and is a plain string with no format check.
        /// </summary>
        public string pos_menu { get; set; }

        #region  item 保存外部菜式更新使用 
        /// <summary>
        /// These supplier details are plain strings that start null. They are not filled from
        /// sup_no.
        /// </summary>
        public string sup_man { get; set; }
        public string sup_addr { get; set; }
        public string sup_email { get; set; }
        public string sup_fax { get; set; }
        public string sup_mobile { get; set; }
        public string sup_tel { get; set; }
        public string sup_status { get; set; }
        /// <summary>
        /// This flag is a string that starts null, unlike the string flags that start as "0".
        /// </summary>
        public string is_tmpfood { get; set; }
        /// <summary>
        /// The raw picture bytes start null. Assigning an array stores the reference, so later
        /// changes to the caller's array show through here.
        /// </summary>
        public byte[] picStream { get; set; }
        #endregion

        #region 扫称重商品
        /// <summary>
        /// menu_cls_no and menu_no start null and are stored as given.
        /// </summary>
        public string menu_cls_no { get; set; }
        public string menu_no { get; set; }
        #endregion
        #endregion Model
    }
}
