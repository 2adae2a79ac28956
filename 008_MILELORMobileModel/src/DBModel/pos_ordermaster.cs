/*
 * Mutable serializable record with an empty constructor and plain store-and-return properties.
 * Field initializers set the only defaults, and the class holds no reference to any detail records
 * and computes no totals itself. [Serializable] serializers write the private fields by name, so
 * renaming a backing field changes the serialized shape even if the public property keeps its
 * name.
 */
using System;

namespace MILELOR.Mobile.Model.DBModel
{
	/// <summary>
	/// pos_ordermaster:实体类
	/// </summary>
	[Serializable]
    public class pos_ordermaster
    {
		public pos_ordermaster()
		{}
		#region Model
		/// <summary>
		/// softid is a non-nullable int, so a new object reports 0 rather than null, and an unset
		/// key cannot be told apart from a real 0.
		/// </summary>
		private int _softid;
		private string _sheet_type;
		private string _sheet_no;
		private string _sale_sheet;
		private string _branch_no;
		private DateTime? _oper_date;
		private string _oper_txt;
		private string _deal_no;
		private string _oper_id;
		private string _jh_no;
		private string _vip_no;
		/// <summary>
		/// The four amount fields start at zero with eight decimal places, so an untouched object
		/// reports 0.00000000 for each. Every string field and _oper_date start as null, and
		/// assigning null to an amount clears its default.
		/// </summary>
		private decimal? _org_amt=0.00000000M;
		private decimal? _real_amt=0.00000000M;
		private decimal? _pay_amt=0.00000000M;
		private decimal? _ml_amt=0.00000000M;
		private string _pos_memo;
		private string _order_mobile;
		private string _order_memo;
		private string _order_addr;
		private string _order_man;
		public int softid
		{
			set{ _softid=value;}
			get{return _softid;}
		}
		public string sheet_type
		{
			set{ _sheet_type=value;}
			get{return _sheet_type;}
		}
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}
		public string sale_sheet
		{
			set{ _sale_sheet=value;}
			get{return _sale_sheet;}
		}
        public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		public DateTime? oper_date
		{
			set{ _oper_date=value;}
			get{return _oper_date;}
		}
		public string oper_txt
		{
			set{ _oper_txt=value;}
			get{return _oper_txt;}
		}
		public string deal_no
		{
			set{ _deal_no=value;}
			get{return _deal_no;}
		}
		public string oper_id
		{
			set{ _oper_id=value;}
			get{return _oper_id;}
		}
		public string jh_no
		{
			set{ _jh_no=value;}
			get{return _jh_no;}
		}
		public string vip_no
		{
			set{ _vip_no=value;}
			get{return _vip_no;}
		}
		public decimal? org_amt
		{
			set{ _org_amt=value;}
			get{return _org_amt;}
		}
		public decimal? real_amt
		{
			set{ _real_amt=value;}
			get{return _real_amt;}
		}
		public decimal? pay_amt
		{
			set{ _pay_amt=value;}
			get{return _pay_amt;}
		}
		public decimal? ml_amt
		{
			set{ _ml_amt=value;}
			get{return _ml_amt;}
		}
		public string pos_memo
		{
			set{ _pos_memo=value;}
			get{return _pos_memo;}
		}
		public string order_mobile
		{
			set{ _order_mobile=value;}
			get{return _order_mobile;}
		}
		public string order_memo
		{
			set{ _order_memo=value;}
			get{return _order_memo;}
		}
		public string order_addr
		{
			set{ _order_addr=value;}
			get{return _order_addr;}
		}
		public string order_man
		{
			set{ _order_man=value;}
			get{return _order_man;}
		}
		#endregion Model

	}
}
