/*
 * Declares two record shapes for the same kind of sheet. ic_t_check_init is the full serializable
 * record, and ic_t_check_initResult carries a subset of its columns plus sheet_status. Both are
 * plain fields behind get/set properties, whose behaviour comes only from field initializers.
 * Shared flag fields start with the same string codes in both classes. No member converts one
 * class into the other, so values must be copied property by property.
 */
using System;

namespace MILELOR.Mobile.Model
{
	//ic_t_check_init
	[Serializable]
	public class ic_t_check_init
	{
		/// <summary>
		/// Field initializers set the defaults before this empty body runs, for example pd_type =
		/// "1", remote_flag = "0" and local_change = 0.
		/// </summary>
		public ic_t_check_init()
		{ }
		/// <summary>
		/// softid is a non-nullable int, so it reads 0, never null, until assigned.
		/// </summary>
		private int _softid;
		private string _sheet_no;
		private string _branch_no;
		private string _oper_id;
		private string _approve_flag;
		private string _check_status;
		/// <summary>
		/// begin_date is a non-nullable DateTime and starts at DateTime.MinValue unless set.
		/// end_date, approve_date, local_date and cancel_date are nullable and start null.
		/// </summary>
		private DateTime _begin_date;
		private DateTime? _end_date;
		private string _memo;
		private string _cm_branch;
		private decimal? _max_change;
		private string _approve_man;
		private DateTime? _approve_date;
		private string _item_clsno;
		private string _pd_type = "1";
		private string _item_brand;
		private string _supcust_no;
		private string _pd_item;
		private string _storage_no;
		private string _item_brandname;
		private string _apply_no;
		private string _cm_flag;
		/// <summary>
		/// local_change and old_change start at 0, but max_change has no initializer and starts
		/// null.
		/// </summary>
		private decimal? _local_change = 0;
		private DateTime? _local_date;
		/// <summary>
		/// The string flags remote_flag, cancel_flag, is_disconn, pdup_flag and pd_flag default to
		/// "0", while is_moresup defaults to "1".
		/// </summary>
		private string _remote_flag = "0";
		private decimal? _old_change = 0;
		private string _cancel_flag = "0";
		private string _cancel_oper;
		private DateTime? _cancel_date;
		private string _is_disconn = "0";
		private string _pdup_flag = "0";
		private string _is_moresup = "1";
		private string _create_branch;
		private string _pd_flag = "0";
		private string _computer_name;
		private string _appr_text;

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
		public string approve_flag
		{
			set { _approve_flag = value; }
			get { return _approve_flag; }
		}
		public string check_status
		{
			set { _check_status = value; }
			get { return _check_status; }
		}
		/// <summary>
		/// Because the type cannot be null, code that checks whether begin_date was set must
		/// compare it with DateTime.MinValue, not with null.
		/// </summary>
		public DateTime begin_date
		{
			set { _begin_date = value; }
			get { return _begin_date; }
		}
		public DateTime? end_date
		{
			set { _end_date = value; }
			get { return _end_date; }
		}
		public string memo
		{
			set { _memo = value; }
			get { return _memo; }
		}
		public string cm_branch
		{
			set { _cm_branch = value; }
			get { return _cm_branch; }
		}
		public decimal? max_change
		{
			set { _max_change = value; }
			get { return _max_change; }
		}
		public string approve_man
		{
			set { _approve_man = value; }
			get { return _approve_man; }
		}
		public DateTime? approve_date
		{
			set { _approve_date = value; }
			get { return _approve_date; }
		}
		public string item_clsno
		{
			set { _item_clsno = value; }
			get { return _item_clsno; }
		}
		public string pd_type
		{
			set { _pd_type = value; }
			get { return _pd_type; }
		}
		public string item_brand
		{
			set { _item_brand = value; }
			get { return _item_brand; }
		}
		public string supcust_no
		{
			set { _supcust_no = value; }
			get { return _supcust_no; }
		}
		public string pd_item
		{
			set { _pd_item = value; }
			get { return _pd_item; }
		}
		public string storage_no
		{
			set { _storage_no = value; }
			get { return _storage_no; }
		}
		public string item_brandname
		{
			set { _item_brandname = value; }
			get { return _item_brandname; }
		}
		public string apply_no
		{
			set { _apply_no = value; }
			get { return _apply_no; }
		}
		public string cm_flag
		{
			set { _cm_flag = value; }
			get { return _cm_flag; }
		}
		public decimal? local_change
		{
			set { _local_change = value; }
			get { return _local_change; }
		}
		public DateTime? local_date
		{
			set { _local_date = value; }
			get { return _local_date; }
		}
		public string remote_flag
		{
			set { _remote_flag = value; }
			get { return _remote_flag; }
		}
		public decimal? old_change
		{
			set { _old_change = value; }
			get { return _old_change; }
		}
		public string cancel_flag
		{
			set { _cancel_flag = value; }
			get { return _cancel_flag; }
		}
		public string cancel_oper
		{
			set { _cancel_oper = value; }
			get { return _cancel_oper; }
		}
		public DateTime? cancel_date
		{
			set { _cancel_date = value; }
			get { return _cancel_date; }
		}
		public string is_disconn
		{
			set { _is_disconn = value; }
			get { return _is_disconn; }
		}
		public string pdup_flag
		{
			set { _pdup_flag = value; }
			get { return _pdup_flag; }
		}
		public string is_moresup
		{
			set { _is_moresup = value; }
			get { return _is_moresup; }
		}
		public string create_branch
		{
			set { _create_branch = value; }
			get { return _create_branch; }
		}
		public string pd_flag
		{
			set { _pd_flag = value; }
			get { return _pd_flag; }
		}
		public string computer_name
		{
			set { _computer_name = value; }
			get { return _computer_name; }
		}
		public string appr_text
		{
			set { _appr_text = value; }
			get { return _appr_text; }
		}
	}

	//ic_t_check_init输出参数
	public class ic_t_check_initResult
	{
		/// <summary>
		/// As in the full record, the defaults come from the initializers. Here pd_type and
		/// is_moresup start at "1", and cancel_flag, is_disconn, pdup_flag and pd_flag start at
		/// "0".
		/// </summary>
		public ic_t_check_initResult()
		{ }
		/// <summary>
		/// softid and begin_date are non-nullable, so they start at 0 and DateTime.MinValue.
		/// </summary>
		private int _softid;
		private string _sheet_no;
		private string _branch_no;
		private string _oper_id;
		private string _approve_flag;
		private string _check_status;
		private DateTime _begin_date;
		private DateTime? _end_date;
		private string _memo;
		private string _cm_branch;
		private decimal? _max_change;
		private string _approve_man;
		private DateTime? _approve_date;
		private string _item_clsno;
		private string _pd_type = "1";
		private string _is_moresup = "1";
		private string _cancel_flag = "0";
		private string _cancel_oper;
		private DateTime? _cancel_date;
		private string _is_disconn = "0";
		private string _pdup_flag = "0";
		private string _create_branch;
		private string _pd_flag = "0";
		/// <summary>
		/// sheet_status appears only in this class and starts null.
		/// </summary>
		private string _sheet_status;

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
		public string approve_flag
		{
			set { _approve_flag = value; }
			get { return _approve_flag; }
		}
		public string check_status
		{
			set { _check_status = value; }
			get { return _check_status; }
		}
		public DateTime begin_date
		{
			set { _begin_date = value; }
			get { return _begin_date; }
		}
		public DateTime? end_date
		{
			set { _end_date = value; }
			get { return _end_date; }
		}
		public string memo
		{
			set { _memo = value; }
			get { return _memo; }
		}
		public string cm_branch
		{
			set { _cm_branch = value; }
			get { return _cm_branch; }
		}
		public string approve_man
		{
			set { _approve_man = value; }
			get { return _approve_man; }
		}
		public DateTime? approve_date
		{
			set { _approve_date = value; }
			get { return _approve_date; }
		}
		public string pd_type
		{
			set { _pd_type = value; }
			get { return _pd_type; }
		}
		public string is_moresup
		{
			set { _is_moresup = value; }
			get { return _is_moresup; }
		}
		public string cancel_flag
		{
			set { _cancel_flag = value; }
			get { return _cancel_flag; }
		}
		public string cancel_oper
		{
			set { _cancel_oper = value; }
			get { return _cancel_oper; }
		}
		public DateTime? cancel_date
		{
			set { _cancel_date = value; }
			get { return _cancel_date; }
		}
		public string is_disconn
		{
			set { _is_disconn = value; }
			get { return _is_disconn; }
		}
		public string pdup_flag
		{
			set { _pdup_flag = value; }
			get { return _pdup_flag; }
		}
		public string create_branch
		{
			set { _create_branch = value; }
			get { return _create_branch; }
		}
		public string pd_flag
		{
			set { _pd_flag = value; }
			get { return _pd_flag; }
		}
		public string sheet_status
		{
			set { _sheet_status = value; }
			get { return _sheet_status; }
		}
	}
}
