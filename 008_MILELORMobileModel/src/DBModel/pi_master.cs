/*
 * Holds one pi_master header row as plain get/set properties, with no validation. softid is a
 * non-nullable int, so it reads 0 until set. sheet_amt and repay_amt start at a zero with eight
 * decimal places, and approve_flag starts as the string "0". The three dates, and every other
 * string, start as null. Nothing relates repay_amt to sheet_amt, so either can be assigned alone.
 */
using System;

namespace MILELOR.Mobile.Model.DBModel
{
	/// <summary>
	/// 实体类pi_master 。(属性说明自动提取数据库表的说明信息)
	/// </summary>
	public class pi_master
	{
		public pi_master()
		{}
		#region Model
		private int _softid;
		private string _sheet_no;
		private string _voucher_no;
		private string _sup_no;
		private string _branch_no;
		/// <summary>
		/// The literal 0.00000000M keeps a scale of 8, so an untouched sheet_amt prints as
		/// "0.00000000" rather than "0". Arithmetic and comparisons are unaffected, since
		/// 0.00000000M equals 0M.
		/// </summary>
		private decimal? _sheet_amt= 0.00000000M;
		private decimal? _repay_amt= 0.00000000M;
		/// <summary>
		/// approve_flag is a string, so "0", null and the empty string are three different values.
		/// A new header starts at "0", but assigning null is accepted.
		/// </summary>
		private string _approve_flag="0";
		private string _oper_id;
		private string _deal_man;
		/// <summary>
		/// The dates are nullable with no initializer, so null means not set; nothing checks their
		/// order against each other.
		/// </summary>
		private DateTime? _oper_date;
		private DateTime? _approve_date;
		private DateTime? _pay_date;
		private string _m_memo;
		/// <summary>
		/// 
		/// </summary>
		public int softid
		{
			set{ _softid=value;}
			get{return _softid;}
		}
		/// <summary>
		/// 单号
		/// </summary>
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}
		/// <summary>
		/// 票据号
		/// </summary>
		public string voucher_no
		{
			set{ _voucher_no=value;}
			get{return _voucher_no;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string sup_no
		{
			set{ _sup_no=value;}
			get{return _sup_no;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? sheet_amt
		{
			set{ _sheet_amt=value;}
			get{return _sheet_amt;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? repay_amt
		{
			set{ _repay_amt=value;}
			get{return _repay_amt;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string oper_id
		{
			set{ _oper_id=value;}
			get{return _oper_id;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string deal_man
		{
			set{ _deal_man=value;}
			get{return _deal_man;}
		}
		/// <summary>
		/// 
		/// </summary>
		public DateTime? oper_date
		{
			set{ _oper_date=value;}
			get{return _oper_date;}
		}
		/// <summary>
		/// 
		/// </summary>
		public DateTime? approve_date
		{
			set{ _approve_date=value;}
			get{return _approve_date;}
		}
		/// <summary>
		/// 
		/// </summary>
		public DateTime? pay_date
		{
			set{ _pay_date=value;}
			get{return _pay_date;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string approve_flag
		{
			set{ _approve_flag=value;}
			get{return _approve_flag;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string m_memo
		{
			set{ _m_memo=value;}
			get{return _m_memo;}
		}
		#endregion Model

	}
}
