using System;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// A group title over SpanColumn grid columns from StartIndex; titles sort by StartIndex.
    /// </summary>
    public class DataGridHeaderTitle : IComparable<DataGridHeaderTitle>
    {
        public string Text { get; set; }

        public int Level { get; set; }

        public int SpanColumn { get; set; }

        public int StartIndex { get; set; }

        public int CompareTo(DataGridHeaderTitle other)
        {
            return StartIndex.CompareTo(other.StartIndex);
        }
    }
}
