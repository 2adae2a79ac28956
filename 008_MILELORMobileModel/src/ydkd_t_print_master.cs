/*
 * Holds one [Serializable] master record of seven plain get/set properties over private fields,
 * with no validation.
 */
using System;

namespace MILELOR.Mobile.Model
{
	[Serializable]
	public class ydkd_t_print_master
	{
	    /// <summary>
	    /// use_flag starts as "0", so it is non-null without assignment. The other strings start as
	    /// null.
	    /// </summary>
	    private String _use_flag = "0";		
		public String use_flag
		{
			get {return _use_flag;}
			set { _use_flag  = value;}
		}
	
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
		   
	    private String _jh;
		
		public String jh
		{
			get { return _jh;}
			set { _jh = value;}
		}   
		   
	    private String _oper_id;
		
		public String oper_id
		{
			get { return _oper_id;}
			set { _oper_id = value;}
		}   
		   
	    /// <summary>
	    /// oper_date is DateTime?, so it stays null until set.
	    /// </summary>
	    private DateTime? _oper_date;
		
		public DateTime? oper_date
		{
			get { return _oper_date;}
			set { _oper_date = value;}
		}   
		   
	}
}
