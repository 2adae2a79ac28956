/*
 * Holds one bt_master record's values in a flat object whose properties each wrap a private field
 * with no logic. Assignment order does not matter, and every value reads back as set. Identifiers
 * and flags are strings, amounts are decimal? and dates are DateTime?, so each amount or date can
 * be absent rather than forced to a default.
 */
using System;
namespace MILELOR.Mobile.Model
{
	/// <summary>
	/// 表bt_master的数据结构
	/// </summary>
	public class bt_masterResult
	{
		#region 表字段属性
		/// <summary>
		/// softid is a non-nullable int, so a fresh instance reads 0 until it is assigned.
		/// </summary>
		private int _softid;
		public int softid
		{
			set{ _softid=value;}
			get{return _softid;}
		}

		private string _sheet_no;
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}

		private string _branch_no;
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}

		private string _d_branch_no;
		public string d_branch_no
		{
			set{ _d_branch_no=value;}
			get{return _d_branch_no;}
		}

		private string _trans_no;
		public string trans_no
		{
			set{ _trans_no=value;}
			get{return _trans_no;}
		}

		private string _voucher_no;
		public string voucher_no
		{
			set{ _voucher_no=value;}
			get{return _voucher_no;}
		}

		/// <summary>
		/// total_amount, tax_amount and discount are nullable. C# lifted arithmetic makes the
		/// result null whenever any operand is null, so total_amount + tax_amount with 100 and null
		/// gives null, not 100. To get 100, a caller has to substitute a value, for example with ??
		/// 0.
		/// </summary>
		private decimal? _total_amount;
		public decimal? total_amount
		{
			set{ _total_amount=value;}
			get{return _total_amount;}
		}

		private decimal? _tax_amount;
		public decimal? tax_amount
		{
			set{ _tax_amount=value;}
			get{return _tax_amount;}
		}

		/// <summary>
		/// oper_date, approve_date and valid_date use DateTime?, so a missing date stays null. A
		/// plain DateTime would instead default to DateTime.MinValue.
		/// </summary>
		private DateTime? _oper_date;
		public DateTime? oper_date
		{
			set{ _oper_date=value;}
			get{return _oper_date;}
		}

		private string _oper_id;
		public string oper_id
		{
			set{ _oper_id=value;}
			get{return _oper_id;}
		}

		private string _deal_man;
		public string deal_man
		{
			set{ _deal_man=value;}
			get{return _deal_man;}
		}

		private string _approve_man;
		public string approve_man
		{
			set{ _approve_man=value;}
			get{return _approve_man;}
		}

		private DateTime? _approve_date;
		public DateTime? approve_date
		{
			set{ _approve_date=value;}
			get{return _approve_date;}
		}

		/// <summary>
		/// Flag and status strings such as approve_flag, app_flag, del_flag, sheet_status and
		/// dh_status accept any text or null. The class enforces no set of allowed values.
		/// </summary>
		private string _approve_flag;
		public string approve_flag
		{
			set{ _approve_flag=value;}
			get{return _approve_flag;}
		}

		private string _cm_branch;
		public string cm_branch
		{
			set{ _cm_branch=value;}
			get{return _cm_branch;}
		}

		private DateTime? _valid_date;
		public DateTime? valid_date
		{
			set{ _valid_date=value;}
			get{return _valid_date;}
		}

		private string _order_status;
		public string order_status
		{
			set{ _order_status=value;}
			get{return _order_status;}
		}

		private string _other1;
		public string other1
		{
			set{ _other1=value;}
			get{return _other1;}
		}

		private string _dhsheet_no;
		public string dhsheet_no
		{
			set{ _dhsheet_no=value;}
			get{return _dhsheet_no;}
		}

		private string _presheet_no;
		public string presheet_no
		{
			set{ _presheet_no=value;}
			get{return _presheet_no;}
		}

		private string _app_flag;
		public string app_flag
		{
			set{ _app_flag=value;}
			get{return _app_flag;}
		}

		private decimal? _discount;
		public decimal? discount
		{
			set{ _discount=value;}
			get{return _discount;}
		}

		private string _del_flag;
		public string del_flag
		{
			set{ _del_flag=value;}
			get{return _del_flag;}
		}

		private string _sheet_status;
		public string sheet_status
		{
			set{ _sheet_status=value;}
			get{return _sheet_status;}
		}

		private string _dh_status;
		public string dh_status
		{
			set{ _dh_status=value;}
			get{return _dh_status;}
		}

		private string _memo;
		public string memo
		{
			set{ _memo=value;}
			get{return _memo;}
		}
		#endregion Model

	}
}
