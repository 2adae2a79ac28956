/*
 * Carries one price-flow detail line as public get/set properties, each over its own private
 * field, with no constructor, checks or calculations. Prices come in ten old/new pairs: old_price
 * and new_price, then the suffixes 2 to 9 and A. Each price is a nullable decimal with no
 * initializer, so it reads null until set. Item description fields, a voucher number and a group
 * of appoint_ fields follow, and none is derived from another.
 */
namespace MILELOR.Mobile.Model
{
    public class pm_t_price_flow_detialResult
    {
        /// <summary>
        /// softid is a non-nullable int and flow_id a non-nullable decimal, so both read 0 on a new
        /// instance; a record whose flow_id was never set looks the same as one with flow_id 0.
        /// </summary>
        private int _softid;
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private decimal _flow_id;
        public decimal flow_id
        {
            get { return _flow_id; }
            set { _flow_id = value; }
        }
        private string _sheet_no;
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }
        private string _item_no;
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        /// <summary>
        /// price_type is a plain string; the class does not use it to choose which of the ten price
        /// pairs are filled.
        /// </summary>
        private string _price_type;
        public string price_type
        {
            get { return _price_type; }
            set { _price_type = value; }
        }
        /// <summary>
        /// new_price is not computed from old_price and discount. For example, setting old_price to
        /// 10 and discount to 0.9 leaves new_price null until a value is assigned.
        /// </summary>
        private decimal? _old_price;
        public decimal? old_price
        {
            get { return _old_price; }
            set { _old_price = value; }
        }
        private decimal? _new_price;
        public decimal? new_price
        {
            get { return _new_price; }
            set { _new_price = value; }
        }
        private decimal? _discount;
        public decimal? discount
        {
            get { return _discount; }
            set { _discount = value; }
        }
        /// <summary>
        /// buy_qnty and stock_qty are nullable and null until set, and nothing here checks one
        /// against the other.
        /// </summary>
        private decimal? _buy_qnty;
        public decimal? buy_qnty
        {
            get { return _buy_qnty; }
            set { _buy_qnty = value; }
        }
        private string _other1;
        public string other1
        {
            get { return _other1; }
            set { _other1 = value; }
        }
        private decimal? _stock_qty;
        public decimal? stock_qty
        {
            get { return _stock_qty; }
            set { _stock_qty = value; }
        }
        /// <summary>
        /// num1 to num3 are extra nullable decimals with no meaning assigned in this class.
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
        /// old_price2 to old_price5 continue the old-side series. Their matches, new_price2 to
        /// new_price5, are declared further down, so pairs are split by declaration order rather
        /// than kept together.
        /// </summary>
        private decimal? _old_price2;
        public decimal? old_price2
        {
            get { return _old_price2; }
            set { _old_price2 = value; }
        }
        private decimal? _old_price3;
        public decimal? old_price3
        {
            get { return _old_price3; }
            set { _old_price3 = value; }
        }
        private decimal? _old_price4;
        public decimal? old_price4
        {
            get { return _old_price4; }
            set { _old_price4 = value; }
        }
        private decimal? _old_price5;
        public decimal? old_price5
        {
            get { return _old_price5; }
            set { _old_price5 = value; }
        }
        private decimal? _new_price2;
        public decimal? new_price2
        {
            get { return _new_price2; }
            set { _new_price2 = value; }
        }
        private decimal? _new_price3;
        public decimal? new_price3
        {
            get { return _new_price3; }
            set { _new_price3 = value; }
        }
        private decimal? _new_price4;
        public decimal? new_price4
        {
            get { return _new_price4; }
            set { _new_price4 = value; }
        }
        private decimal? _new_price5;
        public decimal? new_price5
        {
            get { return _new_price5; }
            set { _new_price5 = value; }
        }
        /// <summary>
        /// branch_no sits between the fifth and sixth price pairs; its position does not affect
        /// behavior.
        /// </summary>
        private string _branch_no;
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        /// <summary>
        /// old_price6 to old_price9 and old_priceA bring the old side to ten values. The tenth uses
        /// the letter A after 9, so code that builds property names from a counter must treat it
        /// separately from the digits.
        /// </summary>
        private decimal? _old_price6;
        public decimal? old_price6
        {
            get { return _old_price6; }
            set { _old_price6 = value; }
        }
        private decimal? _old_price7;
        public decimal? old_price7
        {
            get { return _old_price7; }
            set { _old_price7 = value; }
        }
        private decimal? _old_price8;
        public decimal? old_price8
        {
            get { return _old_price8; }
            set { _old_price8 = value; }
        }
        private decimal? _old_price9;
        public decimal? old_price9
        {
            get { return _old_price9; }
            set { _old_price9 = value; }
        }
        private decimal? _old_priceA;
        public decimal? old_priceA
        {
            get { return _old_priceA; }
            set { _old_priceA = value; }
        }
        /// <summary>
        /// new_price6 to new_price9 and new_priceA mirror the old-side names one for one, giving
        /// ten new values to match the ten old ones.
        /// </summary>
        private decimal? _new_price6;
        public decimal? new_price6
        {
            get { return _new_price6; }
            set { _new_price6 = value; }
        }
        private decimal? _new_price7;
        public decimal? new_price7
        {
            get { return _new_price7; }
            set { _new_price7 = value; }
        }
        private decimal? _new_price8;
        public decimal? new_price8
        {
            get { return _new_price8; }
            set { _new_price8 = value; }
        }
        private decimal? _new_price9;
        public decimal? new_price9
        {
            get { return _new_price9; }
            set { _new_price9 = value; }
        }
        private decimal? _new_priceA;
        public decimal? new_priceA
        {
            get { return _new_priceA; }
            set { _new_priceA = value; }
        }
        /// <summary>
        /// The item_ strings are stored as given and are not looked up or filled from item_no here.
        /// </summary>
        private string _item_unit_no;
        public string item_unit_no
        {
            get { return _item_unit_no; }
            set { _item_unit_no = value; }
        }
        private string _item_size;
        public string item_size
        {
            get { return _item_size; }
            set { _item_size = value; }
        }
        private string _item_subno;
        public string item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }
        private string _item_name;
        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }
        private string _item_subname;
        public string item_subname
        {
            get { return _item_subname; }
            set { _item_subname = value; }
        }
        private string _item_barcode;
        public string item_barcode
        {
            get { return _item_barcode; }
            set { _item_barcode = value; }
        }
        private string _voucher_no;
        public string voucher_no
        {
            get { return _voucher_no; }
            set { _voucher_no = value; }
        }
        /// <summary>
        /// The appoint_ fields mix strings, nullable ints and a nullable decimal. Each can be null
        /// on its own, so a partly filled group is possible.
        /// </summary>
        private string _appoint_type;
        public string appoint_type
        {
            get { return _appoint_type; }
            set { _appoint_type = value; }
        }
        private string _appoint_pact;
        public string appoint_pact
        {
            get { return _appoint_pact; }
            set { _appoint_pact = value; }
        }
        private string _appoint_no;
        public string appoint_no
        {
            get { return _appoint_no; }
            set { _appoint_no = value; }
        }
        private int? _appoint_sort;
        public int? appoint_sort
        {
            get { return _appoint_sort; }
            set { _appoint_sort = value; }
        }
        private int? _appoint_dsort;
        public int? appoint_dsort
        {
            get { return _appoint_dsort; }
            set { _appoint_dsort = value; }
        }
        private decimal? _appoint_qty;
        public decimal? appoint_qty
        {
            get { return _appoint_qty; }
            set { _appoint_qty = value; }
        }
        /// <summary>
        /// appoint_tkey is nullable, so null stays distinct from 0.
        /// </summary>
        private int? _appoint_tkey;
        public int? appoint_tkey
        {
            get { return _appoint_tkey; }
            set { _appoint_tkey = value; }
        }
        /// <summary>
        /// object_type is a plain string, null until set.
        /// </summary>
        private string _object_type;
        public string object_type
        {
            get { return _object_type; }
            set { _object_type = value; }
        }

    }
}
