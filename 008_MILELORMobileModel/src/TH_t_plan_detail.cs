/*
 * Holds one detail line as plain properties: each reads and writes its private field, with no
 * checks and no property computed from another. Defaults give unit_factor 1, th_qty, th_prc,
 * th_amt and source_price 0, and color_no, cm_no and batch_no the string "0". Every other field
 * reads null, or 0 for the int fields, until set.
 */
namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// Unlike pos_t_saleorder_master it implements no interface, and unlike pos_t_saleflow_gj it is
    /// not marked [Serializable].
    /// </summary>
    public class th_t_plan_detail
    {
        /// <summary>
        /// softid and sheet_sort are non-nullable ints, so a new object reads 0 for both and never
        /// null.
        /// </summary>
        private int _softid;
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _sheet_no;
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }
        private int _sheet_sort;
        public int sheet_sort
        {
            get { return _sheet_sort; }
            set { _sheet_sort = value; }
        }
        private string _item_no;
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        private string _unit_no;
        public string unit_no
        {
            get { return _unit_no; }
            set { _unit_no = value; }
        }
        /// <summary>
        /// unit_factor is a non-nullable decimal starting at 1, so a line with no unit set still
        /// reads a factor of 1; nothing here multiplies it into th_qty.
        /// </summary>
        private decimal _unit_factor = 1;
        public decimal unit_factor
        {
            get { return _unit_factor; }
            set { _unit_factor = value; }
        }
        private string _barcode;
        public string barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }
        private decimal? _th_qty = 0;
        public decimal? th_qty
        {
            get { return _th_qty; }
            set { _th_qty = value; }
        }
        private decimal? _th_prc = 0;
        public decimal? th_prc
        {
            get { return _th_prc; }
            set { _th_prc = value; }
        }
        /// <summary>
        /// th_amt is stored as given: setting th_qty to 3 and th_prc to 2 leaves th_amt at 0 until
        /// a caller assigns it.
        /// </summary>
        private decimal? _th_amt = 0;
        public decimal? th_amt
        {
            get { return _th_amt; }
            set { _th_amt = value; }
        }
        private string _sup_no;
        public string sup_no
        {
            get { return _sup_no; }
            set { _sup_no = value; }
        }
        /// <summary>
        /// 商品原单价
        /// </summary>
        private decimal? _source_price = 0;
        public decimal? source_price
        {
            get { return _source_price; }
            set { _source_price = value; }
        }

        private string _other1;
        public string other1
        {
            get { return _other1; }
            set { _other1 = value; }
        }
        private string _other2;
        public string other2
        {
            get { return _other2; }
            set { _other2 = value; }
        }
        private string _other3;
        public string other3
        {
            get { return _other3; }
            set { _other3 = value; }
        }
        /// <summary>
        /// num1 to num3 have no initializer and read null, unlike the zero-started num fields of
        /// the other two classes.
        /// </summary>
        private decimal? _num1;
        public decimal? num1
        {
            get { return _num1; }
            set { _num1 = value; }
        }
        private decimal? _num2;
        public decimal? num2
        {
            get { return _num2; }
            set { _num2 = value; }
        }
        private decimal? _num3;
        public decimal? num3
        {
            get { return _num3; }
            set { _num3 = value; }
        }
        /// <summary>
        /// color_no, cm_no and batch_no start as "0", the same defaults pos_t_saleflow_gj uses.
        /// </summary>
        private string _color_no = "0";
        public string color_no
        {
            get { return _color_no; }
            set { _color_no = value; }
        }
        private string _cm_no = "0";
        public string cm_no
        {
            get { return _cm_no; }
            set { _cm_no = value; }
        }
        private string _batch_no = "0";
        public string batch_no
        {
            get { return _batch_no; }
            set { _batch_no = value; }
        }
    }
}
