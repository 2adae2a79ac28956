/*
 * Mutable serializable record whose constructor is empty, so every starting value comes from the
 * field initializers, which run before the constructor body and before any object-initializer
 * assignments. Each property only stores and returns its backing field. There is no validation,
 * rounding or cross-field calculation, so quantities, prices and amounts stay exactly as the
 * caller sets them. [Serializable] serialization works on the private fields, so renaming or
 * retyping a field changes the serialized form even when the property name stays the same.
 */
using System;

namespace MILELOR.Mobile.Model.DBModel
{
	/// <summary>
	/// mo_detail:实体类
	/// </summary>
	[Serializable]
    public class mo_detail
    {
		public mo_detail()
		{}
		#region Model
		private int _softid;
		private string _sheet_no;
		private int _sheet_sort;
		private string _item_id;
		private string _input_bar;
		/// <summary>
		/// The nullable decimals start at zero written with eight decimal places. Decimal keeps
		/// that scale, so an untouched value prints as 0.00000000 rather than 0, and assigning null
		/// replaces the default outright.
		/// </summary>
		private decimal? _max_pack=0.00000000M;
		private decimal? _max_qty=0.00000000M;
		private string _unit_no;
		private decimal? _base_qty=0.00000000M;
		private decimal? _sub_qty=0.00000000M;
		private decimal? _org_prc=0.00000000M;
		private decimal? _org_amt=0.00000000M;
		private decimal? _real_prc=0.00000000M;
		/// <summary>
		/// Unlike the other nullable decimals, this field and _curr_pack start at 1.00000000
		/// instead of zero.
		/// </summary>
		private decimal? _zk_rate=1.00000000M;
		private decimal? _sub_amt=0.00000000M;
		/// <summary>
		/// There is no initializer, so the date stays null until set, as do all the string fields
		/// and _voucher_sort.
		/// </summary>
		private DateTime? _valid_date;
		private string _m_memo;
		private decimal? _mi_qty=0.00000000M;
		private string _voucher_no;
		private int? _voucher_sort;
		private decimal? _curr_pack=1.00000000M;
        private string _color_no;
        private string _cm_no;
		public int softid
		{
			set{ _softid=value;}
			get{return _softid;}
		}
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}
		public int sheet_sort
		{
			set{ _sheet_sort=value;}
			get{return _sheet_sort;}
		}
		public string item_id
		{
			set{ _item_id=value;}
			get{return _item_id;}
		}
		public string input_bar
		{
			set{ _input_bar=value;}
			get{return _input_bar;}
		}
		public decimal? max_pack
		{
			set{ _max_pack=value;}
			get{return _max_pack;}
		}
		public decimal? max_qty
		{
			set{ _max_qty=value;}
			get{return _max_qty;}
		}
		public string unit_no
		{
			set{ _unit_no=value;}
			get{return _unit_no;}
		}
		public decimal? base_qty
		{
			set{ _base_qty=value;}
			get{return _base_qty;}
		}
		public decimal? sub_qty
		{
			set{ _sub_qty=value;}
			get{return _sub_qty;}
		}
		public decimal? org_prc
		{
			set{ _org_prc=value;}
			get{return _org_prc;}
		}
		public decimal? org_amt
		{
			set{ _org_amt=value;}
			get{return _org_amt;}
		}
		public decimal? real_prc
		{
			set{ _real_prc=value;}
			get{return _real_prc;}
		}
		public decimal? zk_rate
		{
			set{ _zk_rate=value;}
			get{return _zk_rate;}
		}
		public decimal? sub_amt
		{
			set{ _sub_amt=value;}
			get{return _sub_amt;}
		}
		public DateTime? valid_date
		{
			set{ _valid_date=value;}
			get{return _valid_date;}
		}
		public string m_memo
		{
			set{ _m_memo=value;}
			get{return _m_memo;}
		}
		public decimal? mi_qty
		{
			set{ _mi_qty=value;}
			get{return _mi_qty;}
		}
		public string voucher_no
		{
			set{ _voucher_no=value;}
			get{return _voucher_no;}
		}
		public int? voucher_sort
		{
			set{ _voucher_sort=value;}
			get{return _voucher_sort;}
		}
		public decimal? curr_pack
		{
			set{ _curr_pack=value;}
			get{return _curr_pack;}
		}

        /// <summary>
        /// The last two properties use expression-bodied accessors but behave like the rest: they
        /// store and return values with no default, so both are null on a new object.
        /// </summary>
        public string color_no
        {
            get => _color_no;
            set => _color_no = value;
        }

        public string cm_no
        {
            get => _cm_no;
            set => _cm_no = value;
        }

        #endregion Model

    }
}
