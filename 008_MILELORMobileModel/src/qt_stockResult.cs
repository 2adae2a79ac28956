/*
 * Describes one row of the warehouse stock query. Like jxc_stockResult, it derives from
 * PagingEntity and is only get/set properties over private fields with no logic, but it holds
 * fewer members. Shared members keep the same names and types in both classes, yet neither
 * inherits from the other, so each must be edited on its own. Strings stay null and decimals 0
 * until assigned.
 */
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 仓库查询
    /// </summary>
    public class qt_stockResult : PagingEntity
    {
        /// <summary>
        /// Nullable, so an unset software number is null rather than 0.
        /// </summary>
        private int? _softid;
        /// <summary>
        /// 软件编号
        /// </summary>
        public int? softid { get { return _softid; } set { _softid = value; } }

        private string _branch_no;
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no { get { return this._branch_no; } set { this._branch_no = value; } }

        private string _branch_name;
        /// <summary>
        /// 门店名称
        /// </summary>
        public string branch_name { get { return this._branch_name; } set { this._branch_name = value; } }

        private string _item_id;
        /// <summary>
        /// 商品编码
        /// </summary>
        public string item_id { get { return this._item_id; } set { this._item_id = value; } }

        private string _item_name;
        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name { get { return this._item_name; } set { this._item_name = value; } }

        private string _item_subno;
        /// <summary>
        /// 商品辅码
        /// </summary>
        public string item_subno { get { return this._item_subno; } set { this._item_subno = value; } }

        /// <summary>
        /// stock_qty and r_pos_stock_qty are independent, and no difference between them is
        /// computed here. For example, book 12 and counted 11 are just two stored numbers.
        /// </summary>
        private decimal _stock_qty;
        /// <summary>
        /// 账存数量
        /// </summary>
        public decimal stock_qty { get { return this._stock_qty; } set { this._stock_qty = value; } }

        private string _unit_no;
        /// <summary>
        /// 单位编号
        /// </summary>
        public string unit_no { get { return this._unit_no; } set { this._unit_no = value; } }

        private string _item_product_area;
        /// <summary>
        /// 产地
        /// </summary>
        public string item_product_area { get { return this._item_product_area; } set { this._item_product_area = value; } }

        /// <summary>
        /// decimal allows fractional or negative values; no range is checked.
        /// </summary>
        private decimal _item_valid_day;
        /// <summary>
        /// 有效天数
        /// </summary>
        public decimal item_valid_day { get { return this._item_valid_day; } set { this._item_valid_day = value; } }

        private string _colorcm_barcode;
        /// <summary>
        /// 颜色尺码条码
        /// </summary>
        public string colorcm_barcode { get { return this._colorcm_barcode; } set { this._colorcm_barcode = value; } }

        private string _color_no;
        /// <summary>
        /// 颜色编号
        /// </summary>
        public string color_no { get { return this._color_no; } set { this._color_no = value; } }

        private string _cm_no;
        /// <summary>
        /// 尺码编号
        /// </summary>
        public string cm_no { get { return this._cm_no; } set { this._cm_no = value; } }

        /// <summary>
        /// A single decimal per row; no currency or rounding is applied in this class.
        /// </summary>
        private decimal _cost_price;
        /// <summary>
        /// 成本价
        /// </summary>
        public decimal cost_price { get { return this._cost_price; } set { this._cost_price = value; } }

        private string _item_barcode;
        /// <summary>
        /// 货号条码
        /// </summary>
        public string item_barcode { get { return this._item_barcode; } set { this._item_barcode = value; } }

        /// <summary>
        /// Not computed from stock_qty and cost_price. For example, stock_qty 4 with cost_price 5
        /// leaves stock_amt at 0 until a caller sets 20.
        /// </summary>
        private decimal _stock_amt;
        /// <summary>
        /// 库存金额
        /// </summary>
        public decimal stock_amt { get { return this._stock_amt; } set { this._stock_amt = value; } }

        private decimal _r_pos_stock_qty;
        /// <summary>
        /// 盘点数量
        /// </summary>
        public decimal r_pos_stock_qty { get { return this._r_pos_stock_qty; } set { this._r_pos_stock_qty = value; } }

        /// <summary>
        /// Defaults to 0, which is indistinguishable from an explicit zero.
        /// </summary>
        private decimal _sale_qty;
        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal sale_qty { get { return this._sale_qty; } set { this._sale_qty = value; } }
    }
}
