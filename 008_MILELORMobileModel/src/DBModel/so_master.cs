/*
 * Holds one so_master header row as plain get/set properties, with no validation. softid is a
 * non-nullable int reading 0 until set. sheet_amt starts at 0 and approve_flag at the string "0".
 * ret_flag and the other strings start null. oper_date and pay_date are non-nullable, while
 * approve_date is nullable, so the three dates report "unset" differently.
 */
using System;

namespace MILELOR.Mobile.Model.DBModel
{
	/// <summary>
	/// 实体类so_master 。(属性说明自动提取数据库表的说明信息)
	/// </summary>
	[Serializable]
	public class so_master
	{
		public so_master()
		{}
		#region Model
		private int _softid;
		private string _sheet_no;
		private string _branch_no;
		private string _cust_no;
		private string _order_sheet;
		/// <summary>
		/// This zero has scale 0, so an untouched sheet_amt prints "0", whereas pi_master and
		/// po_master print "0.00000000"; the values compare equal.
		/// </summary>
		private decimal? _sheet_amt=0;
		private string _approve_flag="0";
		private string _oper_id;
		private string _deal_man;
		/// <summary>
		/// oper_date and pay_date are non-nullable DateTime, so an unset value reads as
		/// DateTime.MinValue rather than null. Code checking whether they were filled must test for
		/// MinValue.
		/// </summary>
		private DateTime _oper_date;
		private DateTime _pay_date;
		private string _m_memo;
		/// <summary>
		/// approve_date is nullable, so null, not MinValue, marks it as unset, unlike the two dates
		/// above.
		/// </summary>
		private DateTime? _approve_date;
		/// <summary>
		/// ret_flag is a free-form string with no initializer, so it reads null until assigned; no
		/// allowed values are enforced.
		/// </summary>
		private string _ret_flag;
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
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
        /// <summary>
        /// 
        /// </summary>
        public string cust_no
        {
            set { _cust_no = value; }
            get { return _cust_no; }
        }
		/// <summary>
		/// 
		/// </summary>
		public string order_sheet
		{
			set{ _order_sheet=value;}
			get{return _order_sheet;}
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
		public string approve_flag
		{
			set{ _approve_flag=value;}
			get{return _approve_flag;}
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
		public DateTime oper_date
		{
			set{ _oper_date=value;}
			get{return _oper_date;}
		}
		/// <summary>
		/// 
		/// </summary>
		public DateTime pay_date
		{
			set{ _pay_date=value;}
			get{return _pay_date;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string m_memo
		{
			set{ _m_memo=value;}
			get{return _m_memo;}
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
		/// 退货标志
		/// </summary>
		public string ret_flag
		{
			set{ _ret_flag=value;}
			get{return _ret_flag;}
		}
		#endregion Model

	}
}
