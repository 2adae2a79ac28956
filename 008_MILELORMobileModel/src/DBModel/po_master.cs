/*
 * Holds one po_master header row as plain get/set properties, with no checks. approve_flag,
 * order_flag and order_type all start as the string "0", and sheet_amt starts at a zero with eight
 * decimal places. softid is a non-nullable int reading 0 until set, while both dates start null.
 * Compared with pi_master, it lacks voucher_no, repay_amt and pay_date and adds the two order
 * fields.
 */
using System;

namespace MILELOR.Mobile.Model.DBModel
{
	/// <summary>
	/// 实体类po_master 。(属性说明自动提取数据库表的说明信息)
	/// </summary>
	public class po_master
	{
		public po_master()
		{}
		#region Model
		private int _softid;
		private string _sheet_no;
		private string _sup_no;
		private string _branch_no;
		/// <summary>
		/// As in pi_master, this zero carries scale 8 and prints as "0.00000000" until another
		/// value is assigned.
		/// </summary>
		private decimal? _sheet_amt= 0.00000000M;
		private string _approve_flag="0";
		private string _oper_id;
		private string _deal_man;
		/// <summary>
		/// oper_date and approve_date are nullable and start null, so null rather than
		/// DateTime.MinValue marks an unset date.
		/// </summary>
		private DateTime? _oper_date;
		private DateTime? _approve_date;
		private string _m_memo;
		/// <summary>
		/// order_flag and order_type are strings defaulting to "0". No list of allowed codes is
		/// enforced, so comparisons must use the exact string "0", not the number 0.
		/// </summary>
		private string _order_flag = "0";
		private string _order_type = "0";
		/// <summary>
		/// 
		/// </summary>
		public int softid
		{
			set{ _softid=value;}
			get{return _softid;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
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
		public string approve_flag
		{
			set{ _approve_flag=value;}
			get{return _approve_flag;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string order_flag
		{
			set{ _order_flag=value;}
			get{return _order_flag;}
		}
		/// <summary>
		/// 订单种类
		/// </summary>
		public string order_type
		{
			set{ _order_type=value;}
			get{return _order_type;}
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
