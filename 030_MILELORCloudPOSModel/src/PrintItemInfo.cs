/*
 * Holds one item's values in eleven private fields. Each field is exposed through a public
 * property that reads and writes it unchanged, with no validation, conversion or derived values.
 * String fields stay null and decimal fields stay 0 until a caller assigns them.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 多个标签的信息
    /// </summary>
    public class PrintItemInfo
    {
        /// <summary>
        /// 商品名
        /// </summary>
        private string _item_name;

        /// <summary>
        /// 商品单位
        /// </summary>
        private string _item_unit;

        /// <summary>
        /// 标签价
        /// </summary>
        private decimal _sub_price;

        /// <summary>
        /// 金额
        /// </summary>
        private decimal _sub_amt;

        /// <summary>
        /// 数量
        /// </summary>
        private decimal _sub_qty;

        /// <summary>
        /// 有效天数
        /// </summary>
        private string _valid_day;

        /// <summary>
        /// 商品规格
        /// </summary>
        private string _item_size;

        /// <summary>
        /// 商品条码标签使用
        /// </summary>
        private string _barcode;

        /// <summary>
        /// 商品产地
        /// </summary>
        private string _item_origin;

        /// <summary>
        /// 供应商
        /// </summary>
        private string _item_sup;

        /// <summary>
        /// 品牌
        /// </summary>
        private string _item_brand;

        /// <summary>
        /// Each property name is its field name without the leading underscore, so renaming a
        /// property changes the public names that callers and any name-based mapping depend on.
        /// </summary>
        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }

        public string item_unit
        {
            get { return _item_unit; }
            set { _item_unit = value; }
        }

        public decimal sub_price
        {
            get { return _sub_price; }
            set { _sub_price = value; }
        }

        public decimal sub_qty
        {
            get { return _sub_qty; }
            set { _sub_qty = value; }
        }

        /// <summary>
        /// sub_amt is stored on its own and is never computed from sub_price and sub_qty, so
        /// nothing here keeps the three in step. Setting a price of 2.50 and a quantity of 4 leaves
        /// sub_amt at 0 until it is assigned.
        /// </summary>
        public decimal sub_amt
        {
            get { return _sub_amt; }
            set { _sub_amt = value; }
        }

        /// <summary>
        /// valid_day is held as text rather than a number, so this class does no parsing and no
        /// range check on it.
        /// </summary>
        public string valid_day
        {
            get { return _valid_day; }
            set { _valid_day = value; }
        }

        public string item_size
        {
            get { return _item_size; }
            set { _item_size = value; }
        }

        /// <summary>
        /// barcode is kept as a string, so leading zeros and non-digit characters are preserved as
        /// given.
        /// </summary>
        public string barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }

        public string item_origin
        {
            get { return _item_origin; }
            set { _item_origin = value; }
        }

        public string item_sup
        {
            get { return _item_sup; }
            set { _item_sup = value; }
        }

        public string item_brand
        {
            get { return _item_brand; }
            set { _item_brand = value; }
        }
    }
}
