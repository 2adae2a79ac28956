/*
 * Holds the values of one ls_t_pick_out_detail row as plain properties over private fields, with
 * no behaviour or checks, so each value reads back exactly as assigned. sheet_no with sheet_sort,
 * and voucher_no with voucher_sort, are kept as separate fields. Nothing here combines or
 * validates them.
 */
using System;
namespace MILELOR.Mobile.Model
{
	/// <summary>
	/// 表ls_t_pick_out_detail的数据结构
	/// </summary>
	public class ls_t_pick_out_detailResult
	{
		#region 表字段属性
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

		/// <summary>
		/// sheet_sort is a non-nullable int that defaults to 0, while voucher_sort below is int?
		/// and defaults to null.
		/// </summary>
		private int _sheet_sort;
		public int sheet_sort
		{
			set{ _sheet_sort=value;}
			get{return _sheet_sort;}
		}

		private string _voucher_type;
		public string voucher_type
		{
			set{ _voucher_type=value;}
			get{return _voucher_type;}
		}

		private string _voucher_no;
		public string voucher_no
		{
			set{ _voucher_no=value;}
			get{return _voucher_no;}
		}

		private int? _voucher_sort;
		public int? voucher_sort
		{
			set{ _voucher_sort=value;}
			get{return _voucher_sort;}
		}

		private string _tobranch_no;
		public string tobranch_no
		{
			set{ _tobranch_no=value;}
			get{return _tobranch_no;}
		}

		private string _item_subno;
		public string item_subno
		{
			set{ _item_subno=value;}
			get{return _item_subno;}
		}

		private string _item_no;
		public string item_no
		{
			set{ _item_no=value;}
			get{return _item_no;}
		}

		private string _barcode;
		public string barcode
		{
			set{ _barcode=value;}
			get{return _barcode;}
		}

		private string _unit_no;
		public string unit_no
		{
			set{ _unit_no=value;}
			get{return _unit_no;}
		}

		/// <summary>
		/// unit_factor, old_qty and real_qty are decimal?, so any arithmetic on them is lifted. For
		/// example, real_qty * unit_factor gives 36 for 3 and 12, but null if either value is
		/// unset.
		/// </summary>
		private decimal? _unit_factor;
		public decimal? unit_factor
		{
			set{ _unit_factor=value;}
			get{return _unit_factor;}
		}

		private decimal? _old_qty;
		public decimal? old_qty
		{
			set{ _old_qty=value;}
			get{return _old_qty;}
		}

		private decimal? _real_qty;
		public decimal? real_qty
		{
			set{ _real_qty=value;}
			get{return _real_qty;}
		}

		private string _color_no;
		public string color_no
		{
			set{ _color_no=value;}
			get{return _color_no;}
		}

		private string _cm_no;
		public string cm_no
		{
			set{ _cm_no=value;}
			get{return _cm_no;}
		}

		private string _batch_no;
		public string batch_no
		{
			set{ _batch_no=value;}
			get{return _batch_no;}
		}

		/// <summary>
		/// factory_date and valid_date are DateTime? and stay null when not assigned.
		/// </summary>
		private DateTime? _factory_date;
		public DateTime? factory_date
		{
			set{ _factory_date=value;}
			get{return _factory_date;}
		}

		private DateTime? _valid_date;
		public DateTime? valid_date
		{
			set{ _valid_date=value;}
			get{return _valid_date;}
		}

		/// <summary>
		/// mx_memo and chest_no are free strings, and no length or format limit is applied to them
		/// here.
		/// </summary>
		private string _mx_memo;
		public string mx_memo
		{
			set{ _mx_memo=value;}
			get{return _mx_memo;}
		}

		private string _chest_no;
		public string chest_no
		{
			set{ _chest_no=value;}
			get{return _chest_no;}
		}
		#endregion Model

	}
}
