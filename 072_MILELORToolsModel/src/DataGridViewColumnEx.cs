/*
 * Plain settings for one grid column: its naming, ordering, weight, lock flag and visibility.
 */
namespace MILELOR.Tools.Model
{
	public class DataGridViewColumnEx
	{
		/// <summary>
		/// Backs Show, so every column starts visible until set otherwise.
		/// </summary>
		private bool _show = true;
		public string Name { get; set; }
		public int Sort { get; set; }
		public int Weight { get; set; }
		public bool isLock { get; set; }
		public string DisplayName { get; set; }
		public bool Show { get { return _show; } set { _show = value; } }
	}
}
