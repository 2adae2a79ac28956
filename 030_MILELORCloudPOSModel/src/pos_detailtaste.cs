/*
 * Holds one taste entry attached to an order line. It is keyed by softid, sheet_no, sheet_sort and
 * item_id, the same four fields that pos_detailtasteParam carries. It adds taste_no, taste_name,
 * taste_type, an optional add_range and a qty_dou count kept as text. Every property is a plain
 * get/set over a backing field, with no checks.
 */
using MILELOR.Utility.database;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// pos_detailtaste单体
    /// </summary>
    public class pos_detailtaste
    {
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

        private string _taste_no;

        public string taste_no
        {
            get { return _taste_no; }
            set { _taste_no = value; }
        }

        /// <summary>
        /// add_range is nullable, so a missing value is null rather than 0. Callers adding it to a
        /// price must handle null.
        /// </summary>
        private decimal? _add_range;

        public decimal? add_range
        {
            get { return _add_range; }
            set { _add_range = value; }
        }

        private int _item_id;

        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private string _taste_name;

        public string taste_name
        {
            get { return _taste_name; }
            set { _taste_name = value; }
        }

        private string _taste_type;

        public string taste_type
        {
            get { return _taste_type; }
            set { _taste_type = value; }
        }

        /// <summary>
        /// isFetch defaults to false until it is set.
        /// </summary>
        public bool isFetch { get; set; }

        /// <summary>
        /// qty_dou is stored as a string, so numeric use needs parsing. Empty or non-numeric text
        /// is kept as given.
        /// </summary>
        private string _qty_dou;

        /// <summary>
        /// 做法使用个数
        /// </summary>
        public string qty_dou
        {
            get { return _qty_dou; }
            set { _qty_dou = value; }
        }
    }
}
