/*
 * Describes one item record as private fields behind property pairs that copy values in and out
 * with no checks or conversion. The defaults region gives most descriptive text fields the literal
 * text NULL, not a null reference. Prices, the unit factor, the integral rate and the sort order
 * start at 0. The sale and discount flags start as the text 1, the stock flag as the text 0, and
 * is_integral as true. The fields above that region, which hold the big-package, memo and
 * colour-size data, have no initializer, so their strings read null and their numbers 0 until set.
 * A new item therefore mixes the text NULL with real nulls, and code reading it must test for each
 * according to the field.
 */
namespace MILELOR.Import.Model
{
	/// <summary>
	/// bi_item:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class bi_item
	{
        /// <summary>
        /// These fields have no initializer, so until set their strings are null and their numbers
        /// 0, unlike the defaults region below.
        /// </summary>
        private int _softid;
        private int _item_id;
        private decimal _big_inprc;
        private decimal _big_saleprc;
        private decimal _big_vipprc;
        private string _big_barcode;
        private string _unit_type;
        private string _sale_memo;
        private string _colorcm_qty;
        private int _color_id;
        private int _cm_id;
        private string _color_name;
        private string _cm_name;
        private string _colorcm_bar;

        #region 默认值
        /// <summary>
        /// The default is the four-letter text NULL, not a null reference, so a freshly built item
        /// reports this text for cls_no and a null check will not show that it was never set.
        /// </summary>
        private string _cls_no = "NULL";
        private string _brand_no = "NULL";
        private string _brand_name = "NULL";
        private string _item_flag = "NULL";
        private string _item_subno = "NULL";
        private string _item_barcode = "NULL";
        private string _item_name = "NULL";
        private string _item_alias = "NULL";
        private string _py_code = "NULL";
        private string _unit_no = "NULL";
        /// <summary>
        /// maxunit_no is the only defaulted text field that starts as an empty string instead of
        /// the text NULL.
        /// </summary>
        private string _maxunit_no = "";
        /// <summary>
        /// The conversion rate starts at 0 until a value is assigned.
        /// </summary>
        private decimal _unit_factor = 0;
        private string _item_size = "NULL";
        /// <summary>
        /// All four unit prices start at 0 until assigned.
        /// </summary>
        private decimal _in_prc = 0;
        private decimal _sale_prc = 0;
        private decimal _org_prc = 0;
        private decimal _vip_prc = 0;
        private string _sup_no = "NULL";
        private string _sup_name = "NULL";
        private string _item_status = "NULL";
        /// <summary>
        /// The rate starts at 0 while is_integral starts true, so an unset item is marked as taking
        /// part in integral but with a zero rate.
        /// </summary>
        private decimal _integral_rate = 0;
        /// <summary>
        /// The sale and discount flags start as the text 1 and the stock flag as the text 0; they
        /// are strings, so comparisons must use text values, not integers.
        /// </summary>
        private string _sale_flag = "1";
        private string _stock_flag = "0";
        private string _zk_flag = "1";
        /// <summary>
        /// Display order starts at 0, so items never given a position all share the same value.
        /// </summary>
        private int _item_sort = 0;
        private bool _is_integral = true;
        #endregion
        /// <summary>
        /// Each property below passes its value straight to its field, so assigning null replaces a
        /// default such as the text NULL with a real null.
        /// </summary>
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        public int item_id
        {
            set { _item_id = value; }
            get { return _item_id; }
        }
        
        public string cls_no
        {
            set { _cls_no = value; }
            // Returns the text NULL until a class number is assigned.
            get { return _cls_no; }
        }
        public string brand_no
        {
            set { _brand_no = value; }
            get { return _brand_no; }
        }
        public string brand_name
        {
            set { _brand_name = value; }
            get { return _brand_name; }
        }
        public string item_flag
        {
            set { _item_flag = value; }
            get { return _item_flag; }
        }
        public string item_subno
        {
            set { _item_subno = value; }
            get { return _item_subno; }
        }
        public string item_barcode
        {
            set { _item_barcode = value; }
            // Returns the text NULL until assigned, while big_barcode and colorcm_bar further down
            // return null instead.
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
        public string item_alias
        {
            set { _item_alias = value; }
            get { return _item_alias; }
        }
        /// <summary>
        /// 拼音码
        /// </summary>
        public string py_code
        {
            set { _py_code = value; }
            get { return _py_code; }
        }
        /// <summary>
        /// 主单位编码
        /// </summary>
        public string unit_no
        {
            set { _unit_no = value; }
            get { return _unit_no; }
        }
        /// <summary>
        /// 最小单位编码
        /// </summary>
        public string maxunit_no
        {
            set { _maxunit_no = value; }
            // Reads back an empty string until assigned.
            get { return _maxunit_no; }
        }
        /// <summary>
        /// 单位换算率
        /// </summary>
        public decimal unit_factor
        {
            // Stored as decimal, so fractional factors are kept exactly.
            set { _unit_factor = value; }
            get { return _unit_factor; }
        }
        /// <summary>
        /// 规格描述
        /// </summary>
        public string item_size
        {
            set { _item_size = value; }
            get { return _item_size; }
        }
        /// <summary>
        /// 进价
        /// </summary>
        public decimal in_prc
        {
            set { _in_prc = value; }
            get { return _in_prc; }
        }
        /// <summary>
        /// 售价
        /// </summary>
        public decimal sale_prc
        {
            set { _sale_prc = value; }
            get { return _sale_prc; }
        }
        /// <summary>
        /// 原售价
        /// </summary>
        public decimal org_prc
        {
            set { _org_prc = value; }
            get { return _org_prc; }
        }
        /// <summary>
        /// 会员价
        /// </summary>
        public decimal vip_prc
        {
            set { _vip_prc = value; }
            get { return _vip_prc; }
        }
        /// <summary>
        /// 默认供应商
        /// </summary>
        public string sup_no
        {
            set { _sup_no = value; }
            get { return _sup_no; }
        }
        /// <summary>
        /// 默认供应商
        /// </summary>
        public string sup_name
        {
            set { _sup_name = value; }
            get { return _sup_name; }
        }
        /// <summary>
        /// 状态
        /// </summary>
        public string item_status
        {
            set { _item_status = value; }
            get { return _item_status; }
        }
        /// <summary>
        /// 积分比例
        /// </summary>
        public decimal integral_rate
        {
            set { _integral_rate = value; }
            get { return _integral_rate; }
        }
        /// <summary>
        /// 销售状态
        /// </summary>
        public string sale_flag
        {
            // Accepts any string; nothing here limits the flag to 0 or 1.
            set { _sale_flag = value; }
            get { return _sale_flag; }
        }
        /// <summary>
        /// 出入库状态
        /// </summary>
        public string stock_flag
        {
            set { _stock_flag = value; }
            get { return _stock_flag; }
        }
        /// <summary>
        /// 折扣状态
        /// </summary>
        public string zk_flag
        {
            set { _zk_flag = value; }
            get { return _zk_flag; }
        }
        /// <summary>
        /// 显示顺序号
        /// </summary>
        public int item_sort
        {
            set { _item_sort = value; }
            get { return _item_sort; }
        }

        /// <summary>
        /// 是否参加积分
        /// </summary>
        public bool is_integral
        {
            // True by default, so only an explicit false excludes the item.
            set { _is_integral = value; }
            get { return _is_integral; }
        }

        /// <summary>
        /// 商品数量，用于散称商品
        /// </summary>
        public decimal item_qty { get; set; }

        #region 大包装信息
       
        /// <summary>
        ///  大包装进价
        /// </summary>
        public decimal big_inprc
        {
            // The big-package values have no default: the three prices read 0 and unit_type and
            // big_barcode read null until set.
            set { _big_inprc = value; }
            get { return _big_inprc; }
        }
       
        /// <summary>
        /// 大包装售价
        /// </summary>
        public decimal big_saleprc
        {
            set { _big_saleprc = value; }
            get { return _big_saleprc; }
        }
       
        /// <summary>
        /// 大包装会员价
        /// </summary>
        public decimal big_vipprc
        {
            set { _big_vipprc = value; }
            get { return _big_vipprc; }
        }

        /// <summary>
        /// 大包装单位
        /// </summary>
        public string unit_type
        {
            set { _unit_type = value; }
            get { return _unit_type; }
        }
       
        /// <summary>
        /// 大包装条码
        /// </summary>
        public string big_barcode
        {
            set { _big_barcode = value; }
            get { return _big_barcode; }
        }
        #endregion

        /// <summary>
        /// 备注信息(说明)
        /// </summary>
        public string sale_memo
        {
            // Returns null until a memo is assigned.
            set {_sale_memo=value; }
            get { return _sale_memo; }
        }

        #region 颜色尺码
        /// <summary>
        /// 码量
        /// </summary>
        public string colorcm_qty
        {
            // The size quantity is kept as a string, so no numeric check or arithmetic happens
            // here.
            set { _colorcm_qty = value; }
            get { return _colorcm_qty; }
        }

        /// <summary>
        /// 颜色代码
        /// </summary>
        public int color_id
        {
            // Colour and size ids read 0 until assigned.
            set { _color_id = value; }
            get { return _color_id; }
        }
        /// <summary>
        /// 尺码代码
        /// </summary>
        public int cm_id
        {
            set { _cm_id = value; }
            get { return _cm_id; }
        }
        /// <summary>
        /// 颜色名称
        /// </summary>
        public string color_name
        {
            set { _color_name = value; }
            get { return _color_name; }
        }
        /// <summary>
        /// 尺码名称
        /// </summary>
        public string cm_name
        {
            set { _cm_name = value; }
            get { return _cm_name; }
        }
        /// <summary>
        /// 颜色尺码条码
        /// </summary>
        public string colorcm_bar
        {
            // Returns null until assigned, as do the other colour-size text fields.
            set { _colorcm_bar = value; }
            get { return _colorcm_bar; }
        }
        #endregion
    }
}
