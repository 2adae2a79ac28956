using System;
namespace MILELOR.Mobile.Model
{  
	/// <summary>
	/// Serializable because instances are copied whole between the handheld client and the server.
	/// Every nullable quantity starts at 0 rather than null, so unset lines add up without null
	/// checks.
	/// </summary>
	[Serializable]
	public class tz_t_detail
	{		
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public decimal flow_id { get; set; }    		
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public string sheet_no { get; set; }   		
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public string item_no { get; set; }   		
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public string unit_no { get; set; }   		
		/// <summary>
		/// Desc:
		/// Default:1
		/// Nullable:False
		/// </summary>           
		public decimal unit_factor { get; set; }    		
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		public string voucher_no { get; set; }   		
		/// <summary>
		/// Desc:
		/// Default:0
		/// Nullable:True
		/// </summary>           
		private decimal? _org_qty = 0;		
		/// <summary>
		/// org_qty starts at 0 to match the column default. An explicit null still overwrites it,
		/// so readers must still allow for null.
		/// </summary>
		public decimal? org_qty 
        {
			get{ return _org_qty;}
			set{ _org_qty = value; }
		}		
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public DateTime? org_time { get; set; }    		
		/// <summary>
		/// Desc:
		/// Default:0
		/// Nullable:True
		/// </summary>           
		private decimal? _real_qty = 0;		
		/// <summary>
		/// real_qty starts at 0 like org_qty, so a new line reads 0 until a count is entered.
		/// </summary>
		public decimal? real_qty 
        {
			get{ return _real_qty;}
			set{ _real_qty = value; }
		}		
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public DateTime? real_time { get; set; }    		
		/// <summary>
		/// Desc:
		/// Default:0
		/// Nullable:True
		/// </summary>           
		private decimal? _ok_qty = 0;		
		/// <summary>
		/// ok_qty also defaults to 0. Assigning null is kept as null and is not reset to 0.
		/// </summary>
		public decimal? ok_qty 
        {
			get{ return _ok_qty;}
			set{ _ok_qty = value; }
		}		
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string other1 { get; set; }   		
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string other2 { get; set; }   		
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string other3 { get; set; }   
		/// <summary>
		/// Desc:
		/// Default:0
		/// Nullable:True
		/// </summary>           
		private decimal? _num1 = 0;		
		/// <summary>
		/// num1 through num3 share the 0 default, so summing them over fresh lines gives 0, not
		/// null.
		/// </summary>
		public decimal? num1 
        {
			get{ return _num1;}
			set{ _num1 = value; }
		}		
		/// <summary>
		/// Desc:
		/// Default:0
		/// Nullable:True
		/// </summary>           
		private decimal? _num2 = 0;		
		public decimal? num2 
        {
			get{ return _num2;}
			set{ _num2 = value; }
		}		
		/// <summary>
		/// Desc:
		/// Default:0
		/// Nullable:True
		/// </summary>           
		private decimal? _num3 = 0;		
		public decimal? num3 
        {
			get{ return _num3;}
			set{ _num3 = value; }
		}		
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string barcode { get; set; }   		
		/// <summary>
		/// Desc:
		/// Default:0
		/// Nullable:True
		/// </summary>           
		private int? _sheet_sort = 0;		
		/// <summary>
		/// sheet_sort defaults to 0. Lines that are never numbered all share position 0, so
		/// ordering by it does not separate them.
		/// </summary>
		public int? sheet_sort 
        {
			get{ return _sheet_sort;}
			set{ _sheet_sort = value; }
		}		
		/// <summary>
		/// Desc:
		/// Default:0
		/// Nullable:False
		/// </summary>           
		private string _batch_no = "0";		
		/// <summary>
		/// batch_no is the text "0", not null, because the column is not nullable. Comparing
		/// against null will not find unbatched lines.
		/// </summary>
		public string batch_no 
        {
			get{ return _batch_no;}
			set{ _batch_no = value; }
		}		
		/// <summary>
		/// Desc:
		/// Default:0
		/// Nullable:False
		/// </summary>           
		private string _color_no = "0";		
		/// <summary>
		/// color_no uses the text "0" as its non-null default, the same convention as batch_no and
		/// cm_no.
		/// </summary>
		public string color_no 
        {
			get{ return _color_no;}
			set{ _color_no = value; }
		}		
		/// <summary>
		/// Desc:
		/// Default:0
		/// Nullable:False
		/// </summary>           
		private string _cm_no = "0";		
		/// <summary>
		/// cm_no defaults to "0" so an insert into the non-nullable column succeeds when no size
		/// code is chosen.
		/// </summary>
		public string cm_no 
        {
			get{ return _cm_no;}
			set{ _cm_no = value; }
		}		
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string trans_type { get; set; }   		
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public decimal? trans_temperature { get; set; }    		
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public decimal? trans_humidity { get; set; }    		
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public decimal? in_price { get; set; }    		
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public decimal? sub_amount { get; set; }    		
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public decimal? tax { get; set; }    		
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public decimal? real_nprice { get; set; }    		
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public decimal? tax_amt { get; set; }    		
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public decimal? sub_namt { get; set; }    		
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public DateTime? birth_date { get; set; }    		
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public DateTime? valid_date { get; set; }    		
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public int? voucher_sheet_sort { get; set; }   
        /// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public decimal? check_qty { get; set; }    		
		/// <summary>
		/// Desc:
		/// Default:0
		/// Nullable:True
		/// </summary>           
		private decimal? _receive_qty = 0;		
		/// <summary>
		/// receive_qty starts at 0, while check_qty above has no initializer and starts as null.
		/// Code reading both must handle each case.
		/// </summary>
		public decimal? receive_qty 
        {
			get{ return _receive_qty;}
			set{ _receive_qty = value; }
		}		
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:True
		/// </summary>           
		public string refuse_reason { get; set; }   
   
	}
}
