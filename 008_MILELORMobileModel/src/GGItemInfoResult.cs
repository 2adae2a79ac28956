/*
 * Holds five settable values describing an item and a file: an id, a name, a length, MD5 text and
 * a file name. Each is a plain backing field with no checks.
 */
using System;

namespace MILELOR.Mobile.Model
{
	public class GGItemInfoResult
	{
	    private String _item_id;
		
		public String item_id
		{
			get { return _item_id;}
			set { _item_id = value;}
		}   
		   
	    private String _item_name;
		
		public String item_name
		{
			get { return _item_name;}
			set { _item_name = value;}
		}   
		   
	    /// <summary>
	    /// The length is a non-nullable Decimal, so an unset length reads as 0 rather than null.
	    /// </summary>
	    private Decimal _file_lenth;
		
		public Decimal file_lenth
		{
			get { return _file_lenth;}
			set { _file_lenth = value;}
		}   
		   
	    private String _file_md5;
		
		public String file_md5
		{
			get { return _file_md5;}
			set { _file_md5 = value;}
		}   
		   
	    private String _file_name;
		
		public String file_name
		{
			get { return _file_name;}
			set { _file_name = value;}
		}   
		   
	}
}
