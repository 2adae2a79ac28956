/*
 * Holds one detail row of a sheet, identified by softid, sheet number and sort position, with an
 * item name, unit, child id, quantity, cost price and add_range. Each property simply stores and
 * returns its value.
 */
using MILELOR.DMSFrame.Entity;


namespace MILELOR.Printer.Model
{
	/// <summary>
	/// 数据对象:pos_detailcs
	/// </summary>
	public class pos_detailcs
	{
		#region Model
		private int _softid;
		private string _sheet_no;
		private string _item_name;
		private string _unit_no;
		private int _sheet_sort;
		private int _child_id;
		/// <summary>
		/// A new object starts with quantity 1 and cost price 0, though both are nullable and can
		/// later be set to null.
		/// </summary>
		private decimal? _cs_qty=1;
		private decimal? _cost_prc=0;
		public int softid
		{
			set{ _softid=value;}
			get{return _softid;}
		}
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}
		public string item_name
		{
			set{ _item_name=value;}
			get{return _item_name;}
		}
		public string unit_no
		{
			set{ _unit_no=value;}
			get{return _unit_no;}
		}
		public int sheet_sort
		{
			set{ _sheet_sort=value;}
			get{return _sheet_sort;}
		}
		public int child_id
		{
			set{ _child_id=value;}
			get{return _child_id;}
		}
		public decimal? cs_qty
		{
			set{ _cs_qty=value;}
			get{return _cs_qty;}
		}
		public decimal? cost_prc
		{
			set{ _cost_prc=value;}
			get{return _cost_prc;}
		}

	    
	    /// <summary>
	    /// Non-nullable, so it starts at 0 and can never be null.
	    /// </summary>
	    public decimal add_range { get; set; }
	    #endregion Model

	}
}
