/*
 * A serializable quantity row with explicit private backing fields. It has the same members as
 * po_detailmore except pi_qty.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// Field-based serializers copy these private fields by name, so renaming a field changes the
    /// serialized form.
    /// </summary>
    [Serializable]
    public class ro_detailmore
    {
        private int _softid;
        private string _sheet_no;
        private int _sheet_sort;
        private int _voucher_sort;
        /// <summary>
        /// The three ids are nullable and start null; the int members start at 0.
        /// </summary>
        private int? _color_id;
        private int? _cm_id;
        private int? _item_id;
        /// <summary>
        /// Both quantities start at zero with scale eight, so they read 0.00000000 rather than null
        /// until set.
        /// </summary>
        private decimal? _detail_qty = 0.00000000M;
        private decimal? _give_qty = 0.00000000M;

        public ro_detailmore()
        {
        }
        /// <summary>
        /// Each property only reads or writes its field, with no range or null checks.
        /// </summary>
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        public int sheet_sort
        {
            set { _sheet_sort = value; }
            get { return _sheet_sort; }
        }
        public int voucher_sort
        {
            set { _voucher_sort = value; }
            get { return _voucher_sort; }
        }
        public int? color_id
        {
            set { _color_id = value; }
            get { return _color_id; }
        }
        public int? cm_id
        {
            set { _cm_id = value; }
            get { return _cm_id; }
        }
        public int? item_id
        {
            set { _item_id = value; }
            get { return _item_id; }
        }
        /// <summary>
        /// Still nullable, so an explicit null replaces the zero start value.
        /// </summary>
        public decimal? detail_qty
        {
            set { _detail_qty = value; }
            get { return _detail_qty; }
        }
        public decimal? give_qty
        {
            set { _give_qty = value; }
            get { return _give_qty; }
        }
    }
}
