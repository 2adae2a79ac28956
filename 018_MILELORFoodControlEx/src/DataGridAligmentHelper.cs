using System.Windows.Forms;

namespace MILELOR.Food.ControlEx
{
    public static class DataGridAligmentHelper
    {
        /// <summary>
        /// The horizontal part of a cell alignment.
        /// </summary>
        public static HorizontalAlignment TranslateGridColumnAligment(DataGridViewContentAlignment alignment)
        {
            switch (alignment)
            {
                case DataGridViewContentAlignment.TopCenter:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.BottomCenter:
                    return HorizontalAlignment.Center;
                case DataGridViewContentAlignment.TopRight:
                case DataGridViewContentAlignment.MiddleRight:
                case DataGridViewContentAlignment.BottomRight:
                    return HorizontalAlignment.Right;
                default:
                    return HorizontalAlignment.Left;
            }
        }
    }
}
