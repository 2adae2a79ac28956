/*
 * Holds one record as private fields behind plain get/set properties, marked [Serializable] so
 * runtime serializers that need the attribute accept it. Values move in and out unchanged: no
 * setter checks ranges, formats or how one field relates to another, such as whether start_date
 * comes before end_date. Strings and nullable dates start null, while the decimal and int fields
 * start at 0.
 */
using System;

namespace MILELOR.Mobile.Model
{
    [Serializable]
    public class lq_info
    {
        private string _lq_no;
        private string _lqat_no;
        private string _lq_type;
        private string _lq_status;
        private string _valid_flag;
        /// <summary>
        /// start_date and end_date are DateTime? and may each be null on its own, so code comparing
        /// them must handle either side being missing.
        /// </summary>
        private DateTime? _start_date;
        private DateTime? _end_date;
        private string _limit_type;
        private string _lq_attr;
        /// <summary>
        /// lq_value and low_amt are non-nullable decimals, so a fresh object reads 0 for both, and
        /// an unset value cannot be told apart from a real 0.
        /// </summary>
        private decimal _lq_value;
        private decimal _low_amt;
        /// <summary>
        /// limit_nums is an int that reads 0 until set; the class attaches no meaning to 0 and
        /// enforces no upper or lower bound, so negative counts are stored as given.
        /// </summary>
        private int _limit_nums;
        private string _alone_flag;
        /// <summary>
        /// sale_flowno and sale_date are separate fields with no link between them; setting one
        /// leaves the other unchanged.
        /// </summary>
        private string _sale_flowno;
        private DateTime? _sale_date;
        /// <summary>
        /// The create, pub and cancel groups each pair a branch, a person and a date, but each
        /// field is set on its own, so a group can be partly filled.
        /// </summary>
        private string _create_branch;
        private DateTime? _create_date;
        private string _create_man;
        private string _pub_branch;
        private DateTime? _pub_date;
        private string _pub_man;
        private string _pub_type;
        private string _pub_memo;
        private DateTime? _cancel_date;
        private string _cancel_branch;
        private string _cancel_man;
        /// <summary>
        /// pseudocode and barcode are separate strings, and nothing derives one from the other.
        /// </summary>
        private string _pseudocode;
        private string _barcode;
        private string _viparea_no;
        /// <summary>
        /// lock_date and lock_str are likewise independent; setting one to null leaves the other as
        /// it was.
        /// </summary>
        private DateTime? _lock_date;
        private string _lock_str;

        public string lq_no
        {
            get { return _lq_no; }
            set { _lq_no = value; }
        }
        public string lqat_no
        {
            get { return _lqat_no; }
            set { _lqat_no = value; }
        }
        public string lq_type
        {
            get { return _lq_type; }
            set { _lq_type = value; }
        }
        public string lq_status
        {
            get { return _lq_status; }
            set { _lq_status = value; }
        }
        public string valid_flag
        {
            get { return _valid_flag; }
            set { _valid_flag = value; }
        }
        public DateTime? start_date
        {
            get { return _start_date; }
            set { _start_date = value; }
        }
        public DateTime? end_date
        {
            get { return _end_date; }
            set { _end_date = value; }
        }
        public string limit_type
        {
            get { return _limit_type; }
            set { _limit_type = value; }
        }
        public string lq_attr
        {
            get { return _lq_attr; }
            set { _lq_attr = value; }
        }
        public decimal lq_value
        {
            get { return _lq_value; }
            set { _lq_value = value; }
        }
        public decimal low_amt
        {
            get { return _low_amt; }
            set { _low_amt = value; }
        }
        public int limit_nums
        {
            get { return _limit_nums; }
            set { _limit_nums = value; }
        }
        public string alone_flag
        {
            get { return _alone_flag; }
            set { _alone_flag = value; }
        }
        public string sale_flowno
        {
            get { return _sale_flowno; }
            set { _sale_flowno = value; }
        }
        public DateTime? sale_date
        {
            get { return _sale_date; }
            set { _sale_date = value; }
        }
        public string create_branch
        {
            get { return _create_branch; }
            set { _create_branch = value; }
        }
        public DateTime? create_date
        {
            get { return _create_date; }
            set { _create_date = value; }
        }
        public string create_man
        {
            get { return _create_man; }
            set { _create_man = value; }
        }
        public string pub_branch
        {
            get { return _pub_branch; }
            set { _pub_branch = value; }
        }
        public DateTime? pub_date
        {
            get { return _pub_date; }
            set { _pub_date = value; }
        }
        public string pub_man
        {
            get { return _pub_man; }
            set { _pub_man = value; }
        }
        public string pub_type
        {
            get { return _pub_type; }
            set { _pub_type = value; }
        }
        public string pub_memo
        {
            get { return _pub_memo; }
            set { _pub_memo = value; }
        }
        public DateTime? cancel_date
        {
            get { return _cancel_date; }
            set { _cancel_date = value; }
        }
        public string cancel_branch
        {
            get { return _cancel_branch; }
            set { _cancel_branch = value; }
        }
        public string cancel_man
        {
            get { return _cancel_man; }
            set { _cancel_man = value; }
        }
        public string pseudocode
        {
            get { return _pseudocode; }
            set { _pseudocode = value; }
        }
        public string barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }
        public string viparea_no
        {
            get { return _viparea_no; }
            set { _viparea_no = value; }
        }
        public DateTime? lock_date
        {
            get { return _lock_date; }
            set { _lock_date = value; }
        }
        public string lock_str
        {
            get { return _lock_str; }
            set { _lock_str = value; }
        }
    }
}
