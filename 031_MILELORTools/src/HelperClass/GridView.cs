using System.Windows.Forms;

namespace MILELOR.Tools.HelperClass
{
    /// <summary>
    /// The item grid of the print screens, which give a row's unit and assist-barcode columns a combo or text cell
    /// of their own. Mono's DataGridViewCellCollection inserts the cell that its indexer is given, which moves the
    /// old cell and every cell after it one column on; SetCell takes the old cell out again, so the row holds what
    /// .NET's indexer leaves, and the grid's own indexer goes through it.
    /// </summary>
    public class GridView : DataGridView
    {
        public new DataGridViewCell this[string columnName, int rowIndex]
        {
            get { return base[columnName, rowIndex]; }
            set { SetCell(Rows[rowIndex], columnName, value); }
        }

        public static void SetCell(DataGridViewRow row, string column, DataGridViewCell cell)
        {
            int index = row.DataGridView.Columns[column].Index;
            row.Cells[index] = cell;
            if (row.Cells.Count > row.DataGridView.Columns.Count)
                row.Cells.RemoveAt(index + 1);
        }
    }
}
