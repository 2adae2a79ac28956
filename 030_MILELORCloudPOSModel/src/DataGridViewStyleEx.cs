/*
 * Holds a grid row height, 10 unless set, and a column list that stays null until assigned.
 */
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    public class DataGridViewStyleEx
    {
        private int _rowHeight = 10;

        public int RowHeight
        {
            get { return _rowHeight; }
            set { _rowHeight = value; }
        }

        public List<DataGridViewColumnEx> DataGridViewColumns { get; set; }
    }
}
