/*
 * Holds one sale record's identifier strings, a sort number and three decimal amounts as unchecked
 * get/set pairs.
 */
namespace MILELOR.Mobile.Model
{
  public  class SelectCuXiaoSuiJiSale
    {
        private string _sheet_no;
        /// <summary>
        /// sheet_sort is an int that defaults to 0 and has no range check.
        /// </summary>
        private int _sheet_sort;
        private string _flow_no;
        private string _branch_jg;
        private string _jh;
        /// <summary>
        /// The amount fields are non-nullable decimals that read 0 when unset, so a missing amount
        /// cannot be told apart from zero. No sign check or ordering between sale_totamt, sale_amt
        /// and max_free is enforced here.
        /// </summary>
        private decimal _sale_totamt;
        private decimal _sale_amt;
        private decimal _max_free;

        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        public int sheet_sort
        {
            get { return _sheet_sort; }
            set { _sheet_sort = value; }
        }

        public string flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }

        public string branch_jg
        {
            get { return _branch_jg; }
            set { _branch_jg = value; }
        }

        public string jh
        {
            get { return _jh; }
            set { _jh = value; }
        }

        public decimal sale_totamt
        {
            get { return _sale_totamt; }
            set { _sale_totamt = value; }
        }

        public decimal sale_amt
        {
            get { return _sale_amt; }
            set { _sale_amt = value; }
        }

        public decimal max_free
        {
            get { return _max_free; }
            set { _max_free = value; }
        }

    }
}
