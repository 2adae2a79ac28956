/*
 * Pairs a row height with a list of per-column settings to describe a grid's style.
 */
using System.Collections.Generic;

namespace MILELOR.Tools.Model
{
	public class DataGridViewStyleEx
	{
		/// <summary>
		/// Row height starts at 10 unless assigned.
		/// </summary>
		private int _rowHeight = 10;
		public int RowHeight {
			get { return _rowHeight; }
			set { _rowHeight = value; }
		}
		public List<DataGridViewColumnEx> DataGridViewColumns { get; set; }
	}
}
