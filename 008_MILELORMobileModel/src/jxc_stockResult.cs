/*
 * Describes one row of the stock (进销存) summary query. It derives from PagingEntity in
 * MILELOR.DMSFrame.Entity and carries whatever members that base defines. Everything declared here
 * is a get/set property over a private field with no logic. Quantities, prices and amounts are
 * stored as given and never cross-checked, and strings stay null until set. Its members overlap
 * with qt_stockResult, but the two are unrelated types, so a change to one is not carried into the
 * other.
 */
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 进销存汇总查询
    /// </summary>
    public class jxc_stockResult : PagingEntity
    {
        /// <summary>
        /// Nullable, so a row can leave the software number unset; a plain int would read 0.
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
        /// stock_qty, r_stock_qty and r_pos_stock_qty are three independent decimals. No difference
        /// between book and counted stock is computed here, so a caller needing it must subtract,
        /// e.g. 10 − 8 = 2.
        /// </summary>
        private decimal _stock_qty;
        /// <summary>
        /// 账存数量
        /// </summary>
        public decimal stock_qty { get { return this._stock_qty; } set { this._stock_qty = value; } }

        private decimal _r_stock_qty;
        /// <summary>
        /// 盘点数量
        /// </summary>
        public decimal r_stock_qty { get { return this._r_stock_qty; } set { this._r_stock_qty = value; } }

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
        /// Held as decimal, so fractional day counts such as 1.5 are accepted; nothing rejects
        /// negatives.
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

        private string _big_unit;
        /// <summary>
        /// 大单位
        /// </summary>
        public string big_unit { get { return this._big_unit; } set { this._big_unit = value; } }

        /// <summary>
        /// A string flag rather than a bool, so its values are whatever text the source supplies.
        /// </summary>
        private string _item_display_flag;
        /// <summary>
        /// 是否陈列
        /// </summary>
        public string item_display_flag { get { return this._item_display_flag; } set { this._item_display_flag = value; } }

        /// <summary>
        /// stock_amt is not derived from stock_qty and cost_price. With stock_qty 3 and cost_price
        /// 2.50, it stays 0 unless a caller sets it to 7.50 or another value.
        /// </summary>
        private decimal _stock_amt;
        /// <summary>
        /// 库存金额
        /// </summary>
        public decimal stock_amt { get { return this._stock_amt; } set { this._stock_amt = value; } }

        private decimal _item_vip_price;
        /// <summary>
        /// VIP价
        /// </summary>
        public decimal item_vip_price { get { return this._item_vip_price; } set { this._item_vip_price = value; } }

        private string _standard_code;
        /// <summary>
        /// 标准码
        /// </summary>
        public string standard_code { get { return this._standard_code; } set { this._standard_code = value; } }

        private string _item_chem_name;
        /// <summary>
        /// 通用名
        /// </summary>
        public string item_chem_name { get { return this._item_chem_name; } set { this._item_chem_name = value; } }

        /// <summary>
        /// batch_no, r_stock_qty and several item details exist only in this class, not in
        /// qt_stockResult.
        /// </summary>
        private string _batch_no;
        /// <summary>
        /// 批次号
        /// </summary>
        public string batch_no { get { return this._batch_no; } set { this._batch_no = value; } }

        private decimal _r_pos_stock_qty;
        /// <summary>
        /// 盘点数量
        /// </summary>
        public decimal r_pos_stock_qty { get { return this._r_pos_stock_qty; } set { this._r_pos_stock_qty = value; } }

        /// <summary>
        /// Defaults to 0, so an unset value cannot be told apart from a real zero.
        /// </summary>
        private decimal _sale_qty;
        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal sale_qty { get { return this._sale_qty; } set { this._sale_qty = value; } }
    }
}
