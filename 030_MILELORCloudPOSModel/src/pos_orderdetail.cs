/*
 * One order line with item name and code, quantity, real and original price and amount, sell_way
 * and the entered barcode. The decimal fields start at zero and the ids start as null.
 * item_barcode shares storage with input_bar.
 */
using MILELOR.Utility;
using MILELOR.Utility.database;

namespace MILELOR.Cloud.POS.Model
{
    public class pos_orderdetail
    {
        /// <summary>
        /// softid is a string here, unlike the int softid in most other rows, so copying between
        /// them needs a conversion.
        /// </summary>
        private string _softid;

        public string softid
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

        /// <summary>
        /// sheet_sort and item_id are nullable ints, so an unset line number or item reads null.
        /// </summary>
        private int? _sheet_sort;

        public int? sheet_sort
        {
            get { return _sheet_sort; }
            set { _sheet_sort = value; }
        }

        private string _item_name;
        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }

        private string _item_subno;

        public string item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }

        /// <summary>
        /// sub_qty, real_amt, real_prc and org_prc start at decimal zero, so arithmetic on an unset
        /// row gives 0 instead of failing on null. Only assigning null makes them null.
        /// </summary>
        private decimal? _sub_qty = decimal.Zero;

        public decimal? sub_qty
        {
            get { return _sub_qty; }
            set { _sub_qty = value; }
        }

        private decimal? _real_amt = decimal.Zero;

        public decimal? real_amt
        {
            get { return _real_amt; }
            set { _real_amt = value; }
        }

        private decimal? _real_prc = decimal.Zero;

        public decimal? real_prc
        {
            get { return _real_prc; }
            set { _real_prc = value; }
        }

        private int? _item_id;
        public int? item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private string _sell_way;

        public string sell_way
        {
            get { return _sell_way; }
            set { _sell_way = value; }
        }

        private decimal? _org_prc = decimal.Zero;

        public decimal? org_prc
        {
            get { return _org_prc; }
            set { _org_prc = value; }
        }

        private string _input_bar;

        public string input_bar
        {
            get { return _input_bar; }
            set { _input_bar = value; }
        }

        /// <summary>
        /// item_barcode reads and writes the same field as input_bar, so setting either one changes
        /// both. If a mapper sets both, the last one set wins. Example: after input_bar = "A" and
        /// then item_barcode = "B", input_bar returns "B".
        /// </summary>
        public string item_barcode
        {
            get { return _input_bar; }
            set { _input_bar = value; }
        }
    }


}
