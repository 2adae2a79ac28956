/*
 * Holds one [Serializable] detail row: softid, sheet_no, sheet_sort, item_no, print_qty and two
 * string codes. Each is a plain property over a private field.
 */
using System;

namespace MILELOR.Mobile.Model
{
	[Serializable]
	public class ydkd_t_print_detail
	{
	    /// <summary>
	    /// color_no and cm_no start as "0" rather than null, so a row built without them still
	    /// carries a non-null value.
	    /// </summary>
	    private String _color_no="0";		
		public String color_no
		{
			get {return _color_no;}
			set { _color_no  = value;}
		}
	    private String _cm_no="0";		
		public String cm_no
		{
			get {return _cm_no;}
			set { _cm_no  = value;}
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
		   
	    private Int32 _sheet_sort;
		
		public Int32 sheet_sort
		{
			get { return _sheet_sort;}
			set { _sheet_sort = value;}
		}   
		   
	    private String _item_no;
		
		public String item_no
		{
			get { return _item_no;}
			set { _item_no = value;}
		}   
		   
	    private Int32 _print_qty;
		
		public Int32 print_qty
		{
			get { return _print_qty;}
			set { _print_qty = value;}
		}   
		   
	}
}
