/*
 * Holds one print line, made up of sheet and item identifiers, a barcode, a quantity, free text
 * and spare slots, as serializable fields behind plain properties.
 */
using System;

namespace MILELOR.Mobile.Model
{
	//ic_t_branch_print_detail
	[Serializable]
	public class ic_t_branch_print_detail
	{
		/// <summary>
		/// Defaults come from the field initializers. flow_id and print_qty are non-nullable
		/// decimals, so they start at 0 and cannot be null.
		/// </summary>
		public ic_t_branch_print_detail()
		{ }
		private decimal _flow_id;
		private string _sheet_no;
		private string _item_no;
		private string _barcode;
		private decimal _print_qty;
		private string _memo;
		/// <summary>
		/// color_no and cm_no start as the string "0" instead of null, so unset lines still carry a
		/// value in both columns.
		/// </summary>
		private string _color_no = "0";
		private string _cm_no = "0";
		private string _other1;
		private string _other2;
		private string _other3;
		/// <summary>
		/// num1 to num3 are nullable and have no initializer, so they start null, unlike flow_id
		/// and print_qty.
		/// </summary>
		private decimal? _num1;
		private decimal? _num2;
		private decimal? _num3;
		public decimal flow_id
		{
			set { _flow_id = value; }
			get { return _flow_id; }
		}
		public string sheet_no
		{
			set { _sheet_no = value; }
			get { return _sheet_no; }
		}
		public string item_no
		{
			set { _item_no = value; }
			get { return _item_no; }
		}
		public string barcode
		{
			set { _barcode = value; }
			get { return _barcode; }
		}
		public decimal print_qty
		{
			set { _print_qty = value; }
			get { return _print_qty; }
		}
		public string memo
		{
			set { _memo = value; }
			get { return _memo; }
		}
		public string color_no
		{
			set { _color_no = value; }
			get { return _color_no; }
		}
		public string cm_no
		{
			set { _cm_no = value; }
			get { return _cm_no; }
		}
		public string other1
		{
			set { _other1 = value; }
			get { return _other1; }
		}
		public string other2
		{
			set { _other2 = value; }
			get { return _other2; }
		}
		public string other3
		{
			set { _other3 = value; }
			get { return _other3; }
		}
		public decimal? num1
		{
			set { _num1 = value; }
			get { return _num1; }
		}
		public decimal? num2
		{
			set { _num2 = value; }
			get { return _num2; }
		}
		public decimal? num3
		{
			set { _num3 = value; }
			get { return _num3; }
		}
	}
}
