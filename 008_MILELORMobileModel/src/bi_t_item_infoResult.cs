/*
 * Holds one record of item data as plain mutable values. Each public property reads and writes its
 * own private backing field with no checks, conversion or side effects, so whatever a caller
 * assigns, including null, empty or negative values, comes back unchanged. Every numeric member is
 * nullable, so an unset number reads as null rather than zero. item_demo1 alone is an
 * auto-property with a compiler-generated field.
 */
namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 商品信息表实体类
    /// </summary>
    public class bi_t_item_infoResult
    {
        #region Model
            /// <summary>
            /// softid is int?, so a new instance reports null here, not 0; callers must check
            /// HasValue or use ?? before treating it as a number.
            /// </summary>
            private int? _softid;
            private string _item_no;
            private string _item_subno;
            private string _barcode;
            private string _item_name;
            private string _item_subname;
            private string _item_clsno;
            private string _item_brand;
            private string _item_brandname;
            private string _unit_no;
            private string _item_size;
            /// <summary>
            /// The four price fields and unit_factor are decimal?, which keeps null apart from 0.
            /// Arithmetic between them uses lifted operators, so price 5.00 times a null
            /// unit_factor gives null, not 0 and not 5.00.
            /// </summary>
            private decimal? _price;
            private decimal? _base_price;
            private decimal? _sale_price;
            /// <summary>
            /// These flag-like members are plain strings; the class accepts any text, including
            /// null or empty, and does not restrict them to a fixed set of values.
            /// </summary>
            private string _combine_sta;
            private string _display_flag;
            private string _sup_no;
            private string _have_stock;
            private string _allow_discount;
            private string _change_price;
            private string _item_flag;
            private decimal? _vip_price;
            private decimal? _unit_factor;
        #endregion     

        #region get/set
        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        public string item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }
        public string barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }
        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }
        public string item_subname
        {
            get { return _item_subname; }
            set { _item_subname = value; }
        }
        public string item_clsno
        {
            get { return _item_clsno; }
            set { _item_clsno = value; }
        }
        public string item_brand
        {
            get { return _item_brand; }
            set { _item_brand = value; }
        }
        public string item_brandname
        {
            get { return _item_brandname; }
            set { _item_brandname = value; }
        }
        public string unit_no
        {
            get { return _unit_no; }
            set { _unit_no = value; }
        }
        public string item_size
        {
            get { return _item_size; }
            set { _item_size = value; }
        }
        public decimal? price
        {
            get { return _price; }
            set { _price = value; }
        }
        public decimal? base_price
        {
            get { return _base_price; }
            set { _base_price = value; }
        }
        public decimal? sale_price
        {
            get { return _sale_price; }
            set { _sale_price = value; }
        }
        public string combine_sta
        {
            get { return _combine_sta; }
            set { _combine_sta = value; }
        }
        public string display_flag
        {
            get { return _display_flag; }
            set { _display_flag = value; }
        }
        public string sup_no
        {
            get { return _sup_no; }
            set { _sup_no = value; }
        }
        public string have_stock
        {
            get { return _have_stock; }
            set { _have_stock = value; }
        }
        public string allow_discount
        {
            get { return _allow_discount; }
            set { _allow_discount = value; }
        }
        public string change_price
        {
            get { return _change_price; }
            set { _change_price = value; }
        }
        public string item_flag
        {
            get { return _item_flag; }
            set { _item_flag = value; }
        }
        public decimal? vip_price
        {
            get { return _vip_price; }
            set { _vip_price = value; }
        }
        public decimal? unit_factor
        {
            get { return _unit_factor; }
            set { _unit_factor = value; }
        }
        /// <summary>
        /// Unlike the members above, this property has no named private field, so code inside the
        /// class can only reach its value through the property; to outside callers it behaves the
        /// same and defaults to null.
        /// </summary>
        public string item_demo1 { get; set; }
        #endregion
    }
}
