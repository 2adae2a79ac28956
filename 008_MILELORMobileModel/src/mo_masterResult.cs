/*
 * Carries one sheet record as seventeen settable properties over private backing fields, with no
 * logic between them. None of the fields has an initializer, so each member starts at its type's
 * default. softid starts at 0, and the strings, the nullable amount and the nullable dates start
 * at null.
 */
using System;

namespace MILELOR.Mobile.Model
{
	public class mo_masterResult
	{
	    private Int32 _softid;
		public Int32 softid
		{
			get { return _softid;}
			set { _softid = value;}
		}   
		   
	    private String _sheet_no;
		
		public String sheet_no
		{
			get { return _sheet_no;}
			set { _sheet_no = value;}
		}   
		   
	    private String _branch_no;
		
		public String branch_no
		{
			get { return _branch_no;}
			set { _branch_no = value;}
		}   
		   
	    private String _d_branch_no;
		
		public String d_branch_no
		{
			get { return _d_branch_no;}
			set { _d_branch_no = value;}
		}   
		   
	    private String _bn_sheet;
		
		public String bn_sheet
		{
			get { return _bn_sheet;}
			set { _bn_sheet = value;}
		}   
		   
	    private String _mi_flag;
		
		public String mi_flag
		{
			get { return _mi_flag;}
			set { _mi_flag = value;}
		}   
		   
	    /// <summary>
	    /// sheet_amt is a Decimal?, so a missing amount stays null and is distinct from 0.
	    /// </summary>
	    private Decimal? _sheet_amt;
		
		public Decimal? sheet_amt
		{
			get { return _sheet_amt;}
			set { _sheet_amt = value;}
		}   
		   
	    private String _oper_id;
		
		public String oper_id
		{
			get { return _oper_id;}
			set { _oper_id = value;}
		}   
		   
	    private String _deal_man;
		
		public String deal_man
		{
			get { return _deal_man;}
			set { _deal_man = value;}
		}   
		   
	    /// <summary>
	    /// oper_date, approve_date and pay_date are all DateTime?, and each is null until assigned.
	    /// Readers must test HasValue before taking Value.
	    /// </summary>
	    private DateTime? _oper_date;
		
		public DateTime? oper_date
		{
			get { return _oper_date;}
			set { _oper_date = value;}
		}   
		   
	    private DateTime? _approve_date;
		
		public DateTime? approve_date
		{
			get { return _approve_date;}
			set { _approve_date = value;}
		}   
		   
	    private DateTime? _pay_date;
		
		public DateTime? pay_date
		{
			get { return _pay_date;}
			set { _pay_date = value;}
		}   
		   
	    /// <summary>
	    /// approve_flag has no initializer, so an instance that never had it set returns null, not
	    /// "0" as fh_master does.
	    /// </summary>
	    private String _approve_flag;
		
		public String approve_flag
		{
			get { return _approve_flag;}
			set { _approve_flag = value;}
		}   
		   
	    private String _m_memo;
		
		public String m_memo
		{
			get { return _m_memo;}
			set { _m_memo = value;}
		}   
		   
	    private String _startpick_flag;
		
		public String startpick_flag
		{
			get { return _startpick_flag;}
			set { _startpick_flag = value;}
		}   
		   
	    private String _picksheet_no;
		
		public String picksheet_no
		{
			get { return _picksheet_no;}
			set { _picksheet_no = value;}
		}   
		   
	    /// <summary>
	    /// del_flag is a plain string like the other flags here, and nothing in this class
	    /// restricts which values it may hold.
	    /// </summary>
	    private String _del_flag;
		
		public String del_flag
		{
			get { return _del_flag;}
			set { _del_flag = value;}
		}   
		   
	}
}
