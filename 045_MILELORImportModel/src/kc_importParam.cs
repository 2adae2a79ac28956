/*
 * Carries one line of a sales-sheet upload as a plain mutable record: the software ID, branch and
 * pay date, the item fields, quantity and amounts, the salesperson and contact details, and the
 * sheet and unit numbers. Every property is a straight get/set over its own private field. No
 * value is checked, converted or derived, so callers fill it and readers take it as is.
 */
namespace MILELOR.Import.Model
{
    /// <summary>
    /// 销售单上传
    /// </summary>
    public class kc_importParam
    {
        /// <summary>
        /// Nullable, so null shows that no ID was set. The non-nullable fields below cannot make
        /// that distinction.
        /// </summary>
        private int? _softid;
        /// <summary>
        /// 加密狗ID
        /// </summary>
        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _branch_jg;
        public string branch_jg
        {
            get { return _branch_jg; }
            set { _branch_jg = value; }
        }
        /// <summary>
        /// The pay date is kept as a string, so no date format is enforced and any text passes
        /// through unchanged.
        /// </summary>
        private string _pay_date;
        public string pay_date
        {
            get { return _pay_date; }
            set { _pay_date = value; }
        }
        private string _sku;
        public string sku
        {
            get { return _sku; }
            set { _sku = value; }
        }
        private string _item_name;
        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }
        /// <summary>
        /// qty, org_amt, zk_prc and new_amt are separate decimals. None is computed from the
        /// others, so any agreement between them is up to whoever sets them.
        /// </summary>
        private decimal _qty;
        public decimal qty
        {
            get { return _qty; }
            set { _qty = value; }
        }
        private decimal _org_amt;
        public decimal org_amt
        {
            get { return _org_amt; }
            set { _org_amt = value; }
        }
        private decimal _zk_prc;
        public decimal zk_prc
        {
            get { return _zk_prc; }
            set { _zk_prc = value; }
        }
        private decimal _new_amt;
        public decimal new_amt
        {
            get { return _new_amt; }
            set { _new_amt = value; }
        }
        private string _sale_man;
        public string sale_man
        {
            get { return _sale_man; }
            set { _sale_man = value; }
        }
        private string _addr;
        public string addr
        {
            get { return _addr; }
            set { _addr = value; }
        }
        private string _tel;
        public string tel
        {
            get { return _tel; }
            set { _tel = value; }
        }
        /// <summary>
        /// A decimal that defaults to 0 when unset, like the other decimal and int fields here.
        /// </summary>
        private decimal _vip_integral;
        public decimal vip_integral
        {
            get { return _vip_integral; }
            set { _vip_integral = value; }
        }
        /// <summary>
        /// An int, so an unset item_id reads as 0 rather than null.
        /// </summary>
        private int _item_id;
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        /// <summary>
        /// The sheet number is text, so any leading zeros or letters in it are kept as given.
        /// </summary>
        private string _sheet_no;
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }
        private string _unit_no;
        public string unit_no
        {
            get { return _unit_no; }
            set { _unit_no = value; }
        }
        private string _item_size;
        public string item_size
        {
            get { return _item_size; }
            set { _item_size = value; }
        }
    }
}
