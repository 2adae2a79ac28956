/*
 * Defines two serializable data holders, a master record and its line records, each keeping values
 * in private backing fields behind public get/set properties with no validation, no defaults and
 * no derived values. Both classes carry softid and sheet_no under the same names, but nothing here
 * links a detail object to a master or keeps the two in step. Every value-type field is nullable,
 * so a freshly constructed object reports null for every property until a caller assigns it.
 */
using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// [Serializable] lets runtime serializers that check this attribute, such as BinaryFormatter,
    /// write the private fields; any field added here must have a serializable type or serializing
    /// the whole object fails.
    /// </summary>
    [Serializable]
    public class pd_master
    {
        #region Model
        /// <summary>
        /// Nullable int, so an unassigned softid reads as null rather than 0; callers comparing it
        /// must allow for HasValue being false.
        /// </summary>
        private int? _softid;
        private string _sheet_no;
        private string _branch_no;
        private string _oper_id;
        /// <summary>
        /// The three dates are independent nullable values and the class imposes no order, so an
        /// approve_date earlier than oper_date, or a pay_date with no approve_date, is accepted as
        /// given.
        /// </summary>
        private DateTime? _oper_date;
        private DateTime? _approve_date;
        private DateTime? _pay_date;
        /// <summary>
        /// approve_flag has no default here, so a new object returns null, whereas approve_flag in
        /// pos_t_saleflow starts at "0".
        /// </summary>
        private string _approve_flag;
        private string _m_memo;
        public int? softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        public DateTime? approve_date
        {
            set { _approve_date = value; }
            get { return _approve_date; }
        }
        public DateTime? pay_date
        {
            set { _pay_date = value; }
            get { return _pay_date; }
        }
        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }
        public string m_memo
        {
            set { _m_memo = value; }
            get { return _m_memo; }
        }
        #endregion Model
        /// <summary>
        /// enter_batch and cm_branch sit outside the Model region but behave like the fields inside
        /// it: plain storage, null until set.
        /// </summary>
        string _enter_batch;
        
        public string enter_batch
        {
            get
            {
                return _enter_batch;
            }
            set
            {
                _enter_batch = value;
            }
        }
        string _cm_branch;
        
        public string cm_branch
        {
            get
            {
                return _cm_branch;
            }
            set
            {
                _cm_branch = value;
            }
        }
    }
    /// <summary>
    /// Also [Serializable]; each instance is one line and holds no reference to a pd_master object.
    /// </summary>
    [Serializable]
    public class pd_detail
    {
        #region Model
        private int? _softid;
        private string _sheet_no;
        private string _item_id;
        private string _chg_flag;
        /// <summary>
        /// Quantities and prices are stored as given with no range check, so negative or null
        /// values pass through unchanged.
        /// </summary>
        private decimal? _stock_qty;
        private decimal? _cost_prc;
        /// <summary>
        /// cost_amt is not computed here: setting stock_qty to 3 and cost_prc to 2.5 leaves
        /// cost_amt null until a caller assigns 7.5 or any other value.
        /// </summary>
        private decimal? _cost_amt;
        private decimal? _real_qty;
        private decimal? _real_prc;
        /// <summary>
        /// real_amt is likewise independent of real_qty and real_prc and stays null until set.
        /// </summary>
        private decimal? _real_amt;
        public int? softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        public string item_id
        {
            set { _item_id = value; }
            get { return _item_id; }
        }
        public string chg_flag
        {
            set { _chg_flag = value; }
            get { return _chg_flag; }
        }
        public decimal? stock_qty
        {
            set { _stock_qty = value; }
            get { return _stock_qty; }
        }
        public decimal? cost_prc
        {
            set { _cost_prc = value; }
            get { return _cost_prc; }
        }
        public decimal? cost_amt
        {
            set { _cost_amt = value; }
            get { return _cost_amt; }
        }
        public decimal? real_qty
        {
            set { _real_qty = value; }
            get { return _real_qty; }
        }
        public decimal? real_prc
        {
            set { _real_prc = value; }
            get { return _real_prc; }
        }
        public decimal? real_amt
        {
            set { _real_amt = value; }
            get { return _real_amt; }
        }
        #endregion Model

        /// <summary>
        /// unit_factor is only stored; no quantity or amount in this class is scaled by it.
        /// </summary>
        decimal? _unit_factor;
        
        public decimal? unit_factor
        {
            get
            {
                return _unit_factor;
            }
            set
            {
                _unit_factor = value;
            }
        }
        string _color_no;
        
        public string color_no
        {
            get
            {
                return _color_no;
            }
            set
            {
                _color_no = value;
            }
        }
        string _cm_no;
        
        public string cm_no
        {
            get
            {
                return _cm_no;
            }
            set
            {
                _cm_no = value;
            }
        }
		
		
		/// <summary>
		/// item_name and item_batch are plain strings; empty or whitespace values are kept as
		/// given.
		/// </summary>
		string _item_name;
        public string item_name
        {
            get
            {
                return _item_name;
            }
            set
            {
                _item_name = value;
            }
        }
		
		
				string _item_batch;
        public string item_batch
        {
            get
            {
                return _item_batch;
            }
            set
            {
                _item_batch = value;
            }
        }
    }
}
