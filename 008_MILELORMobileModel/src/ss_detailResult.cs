/*
 * Holds one detail row of 28 fields: two plain ints, eight strings, one nullable DateTime and
 * seventeen nullable decimals. Every property passes straight through to its field, so no amount
 * here is computed from a quantity, price or rate. The nullable types let an unassigned value stay
 * null instead of reading as 0, and instances compare by reference because Equals is not
 * overridden.
 */
using System;

namespace MILELOR.Mobile.Model
{
     public class ss_detailResult
    {

        /// <summary>
        /// softid and sheet_sort are non-nullable ints, unlike the nullable softid in
        /// QianTaiShouYinJiaoBanReportResult, so an unassigned value reads as 0 rather than null.
        /// </summary>
        private int _softid;
        private string _sheet_no;
        private int _sheet_sort;
        private string _item_id;
        private string _input_bar;
        /// <summary>
        /// Arithmetic on these nullable decimals is lifted: if either operand is null, the result
        /// is null. So sub_qty * real_prc with sub_qty null gives null, while 3m * 2.50m gives
        /// 7.50m. Use GetValueOrDefault() or ?? 0 where a zero is wanted.
        /// </summary>
        private decimal? _max_pack;
        private decimal? _max_qty;
        private string _unit_no;
        private decimal? _base_qty;
        private decimal? _sub_qty;
        private decimal? _give_qty;
        private decimal? _so_qty;
        private decimal? _so_give_qty;
        private decimal? _real_prc;
        /// <summary>
        /// Comparisons on a nullable decimal, such as zk_rate &gt; 0 or zk_rate &lt;= 0, are both
        /// false when the value is null. A null check has to come first.
        /// </summary>
        private decimal? _zk_rate;
        private decimal? _sub_amt;
        /// <summary>
        /// valid_date is null until assigned and never falls back to DateTime.MinValue, unlike the
        /// plain DateTime fields in the report result class.
        /// </summary>
        private DateTime? _valid_date;
        private string _m_memo;
        private decimal? _curr_pack;
        private decimal? _tax_rate;
        private decimal? _real_nprice;
        private decimal? _sub_namt;
        /// <summary>
        /// Nothing here keeps tax_amt, sub_amt, sub_namt, org_amt and their prices consistent with
        /// each other. Changing one leaves the others as they were.
        /// </summary>
        private decimal? _tax_amt;
        private decimal? _org_prc;
        private decimal? _org_amt;
        private string _color_no;
        private string _cm_no;
        /// <summary>
        /// barcode and input_bar are separate strings, so setting one leaves the other untouched,
        /// and either may be null independently.
        /// </summary>
        private string _barcode;
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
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
        public string item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        public string input_bar
        {
            get { return _input_bar; }
            set { _input_bar = value; }
        }
        public decimal? max_pack
        {
            get { return _max_pack; }
            set { _max_pack = value; }
        }
        public decimal? max_qty
        {
            get { return _max_qty; }
            set { _max_qty = value; }
        }
        public string unit_no
        {
            get { return _unit_no; }
            set { _unit_no = value; }
        }
        public decimal? base_qty
        {
            get { return _base_qty; }
            set { _base_qty = value; }
        }
        public decimal? sub_qty
        {
            get { return _sub_qty; }
            set { _sub_qty = value; }
        }
        public decimal? give_qty
        {
            get { return _give_qty; }
            set { _give_qty = value; }
        }
        public decimal? so_qty
        {
            get { return _so_qty; }
            set { _so_qty = value; }
        }
        public decimal? so_give_qty
        {
            get { return _so_give_qty; }
            set { _so_give_qty = value; }
        }
        public decimal? real_prc
        {
            get { return _real_prc; }
            set { _real_prc = value; }
        }
        public decimal? zk_rate
        {
            get { return _zk_rate; }
            set { _zk_rate = value; }
        }
        public decimal? sub_amt
        {
            get { return _sub_amt; }
            set { _sub_amt = value; }
        }
        public DateTime? valid_date
        {
            get { return _valid_date; }
            set { _valid_date = value; }
        }
        public string m_memo
        {
            get { return _m_memo; }
            set { _m_memo = value; }
        }
        public decimal? curr_pack
        {
            get { return _curr_pack; }
            set { _curr_pack = value; }
        }
        public decimal? tax_rate
        {
            get { return _tax_rate; }
            set { _tax_rate = value; }
        }
        public decimal? real_nprice
        {
            get { return _real_nprice; }
            set { _real_nprice = value; }
        }
        public decimal? sub_namt
        {
            get { return _sub_namt; }
            set { _sub_namt = value; }
        }
        public decimal? tax_amt
        {
            get { return _tax_amt; }
            set { _tax_amt = value; }
        }
        public decimal? org_prc
        {
            get { return _org_prc; }
            set { _org_prc = value; }
        }
        public decimal? org_amt
        {
            get { return _org_amt; }
            set { _org_amt = value; }
        }
        public string color_no
        {
            get { return _color_no; }
            set { _color_no = value; }
        }
        public string cm_no
        {
            get { return _cm_no; }
            set { _cm_no = value; }
        }
        public string barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }
    }
}
