/*
 * Holds one detail line of a sheet as plain fields behind pass-through properties, with no logic
 * or defaults. On construction softid and sheet_sort read 0, and every string and nullable member
 * reads null.
 */
using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 出库单明细
    /// </summary>
    public class pf_t_pick_out_detailResult
    {
        private int _softid;

        private string _sheet_no;

        /// <summary>
        /// sheet_sort is a non-nullable int, whereas voucher_sort is int?. An unset sheet_sort
        /// reads 0, but an unset voucher_sort reads null.
        /// </summary>
        private int _sheet_sort;

        private string _voucher_no;

        private int? _voucher_sort;

        private string _cust_no;

        private string _item_no;

        private string _item_subno;

        private string _barcode;

        private string _unit_no;

        /// <summary>
        /// Nothing here multiplies the quantities by unit_factor. Any unit conversion is done
        /// outside this class.
        /// </summary>
        private decimal? _unit_factor;

        /// <summary>
        /// The old and real quantity/gift pairs are stored independently. No difference between
        /// them is computed or checked.
        /// </summary>
        private decimal? _old_qty;

        private decimal? _old_gif;

        private decimal? _real_qty;

        private decimal? _real_gif;

        private string _color_no;

        private string _cm_no;

        private string _batch_no;

        /// <summary>
        /// No ordering is enforced between factory_date and valid_date. Either or both may be null.
        /// </summary>
        private DateTime? _factory_date;

        private DateTime? _valid_date;

        private string _chest_no;

        /// <summary>
        /// softid
        /// </summary>
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        /// <summary>
        /// sheet_no
        /// </summary>
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        /// <summary>
        /// sheet_sort
        /// </summary>
        public int sheet_sort
        {
            get { return _sheet_sort; }
            set { _sheet_sort = value; }
        }

        /// <summary>
        /// voucher_no
        /// </summary>
        public string voucher_no
        {
            get { return _voucher_no; }
            set { _voucher_no = value; }
        }

        /// <summary>
        /// voucher_sort
        /// </summary>
        public int? voucher_sort
        {
            get { return _voucher_sort; }
            set { _voucher_sort = value; }
        }

        /// <summary>
        /// cust_no
        /// </summary>
        public string cust_no
        {
            get { return _cust_no; }
            set { _cust_no = value; }
        }

        /// <summary>
        /// item_no
        /// </summary>
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }

        /// <summary>
        /// item_subno
        /// </summary>
        public string item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }

        /// <summary>
        /// barcode
        /// </summary>
        public string barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }

        /// <summary>
        /// unit_no
        /// </summary>
        public string unit_no
        {
            get { return _unit_no; }
            set { _unit_no = value; }
        }

        /// <summary>
        /// unit_factor
        /// </summary>
        public decimal? unit_factor
        {
            get { return _unit_factor; }
            set { _unit_factor = value; }
        }

        /// <summary>
        /// old_qty
        /// </summary>
        public decimal? old_qty
        {
            get { return _old_qty; }
            set { _old_qty = value; }
        }

        /// <summary>
        /// old_gif
        /// </summary>
        public decimal? old_gif
        {
            get { return _old_gif; }
            set { _old_gif = value; }
        }

        /// <summary>
        /// real_qty
        /// </summary>
        public decimal? real_qty
        {
            // Nullable arithmetic propagates null. For example, real_qty 5 plus a null real_gif
            // gives null, so a total must coalesce each part first.
            get { return _real_qty; }
            set { _real_qty = value; }
        }

        /// <summary>
        /// real_gif
        /// </summary>
        public decimal? real_gif
        {
            get { return _real_gif; }
            set { _real_gif = value; }
        }

        /// <summary>
        /// color_no
        /// </summary>
        public string color_no
        {
            get { return _color_no; }
            set { _color_no = value; }
        }

        /// <summary>
        /// cm_no
        /// </summary>
        public string cm_no
        {
            get { return _cm_no; }
            set { _cm_no = value; }
        }

        /// <summary>
        /// batch_no
        /// </summary>
        public string batch_no
        {
            get { return _batch_no; }
            set { _batch_no = value; }
        }

        /// <summary>
        /// factory_date
        /// </summary>
        public DateTime? factory_date
        {
            get { return _factory_date; }
            set { _factory_date = value; }
        }

        /// <summary>
        /// valid_date
        /// </summary>
        public DateTime? valid_date
        {
            get { return _valid_date; }
            set { _valid_date = value; }
        }

        /// <summary>
        /// chest_no
        /// </summary>
        public string chest_no
        {
            // chest_no is stored as given and is null until assigned.
            get { return _chest_no; }
            set { _chest_no = value; }
        }
    }
}
