/*
 * Mutable serializable record with an empty constructor. Its starting state comes entirely from
 * field initializers, and its properties store and return values without checks. It carries softid
 * and sheet_no with the same types as mo_detail, but neither class holds a reference to the other.
 */
using System;

namespace MILELOR.Mobile.Model.DBModel
{
	/// <summary>
	/// mo_master:实体类
	/// </summary>
	[Serializable]
    public class mo_master
    {
		public mo_master()
		{}
		#region Model
		private int _softid;
		private string _sheet_no;
		private string _branch_no;
		private string _d_branch_no;
		private string _bn_sheet;
		/// <summary>
		/// The two flag strings start as "00" and "0" rather than null. Code comparing them with
		/// those literals therefore matches on a new object until a caller assigns something else.
		/// </summary>
		private string _mi_flag="00";
		private decimal? _sheet_amt=0.00000000M;
		private string _oper_id;
		private string _deal_man;
		/// <summary>
		/// The three dates have no initializer and remain null until set.
		/// </summary>
		private DateTime? _oper_date;
		private DateTime? _approve_date;
		private DateTime? _pay_date;
		private string _approve_flag="0";
		private string _m_memo;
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
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		public string d_branch_no
		{
			set{ _d_branch_no=value;}
			get{return _d_branch_no;}
		}
		public string bn_sheet
		{
			set{ _bn_sheet=value;}
			get{return _bn_sheet;}
		}
		public string mi_flag
		{
			set{ _mi_flag=value;}
			get{return _mi_flag;}
		}
		public decimal? sheet_amt
		{
			set{ _sheet_amt=value;}
			get{return _sheet_amt;}
		}
		public string oper_id
		{
			set{ _oper_id=value;}
			get{return _oper_id;}
		}
		public string deal_man
		{
			set{ _deal_man=value;}
			get{return _deal_man;}
		}
		public DateTime? oper_date
		{
			set{ _oper_date=value;}
			get{return _oper_date;}
		}
		public DateTime? approve_date
		{
			set{ _approve_date=value;}
			get{return _approve_date;}
		}
		public DateTime? pay_date
		{
			set{ _pay_date=value;}
			get{return _pay_date;}
		}
		public string approve_flag
		{
			set{ _approve_flag=value;}
			get{return _approve_flag;}
		}
		public string m_memo
		{
			set{ _m_memo=value;}
			get{return _m_memo;}
		}
		#endregion Model

	}
}
