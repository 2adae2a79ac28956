using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// One cell of a grid's summary row: draws its Text (a number shown in FormatString) with
    /// TextAlign inside a BorderColor frame.
    /// </summary>
    public class SummaryTextBox : Control
    {
        public SummaryTextBox()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public bool IsSummary { get; set; }

        public bool IsHeaderLabel { get; set; }

        public string FormatString { get; set; }

        public Color BorderColor { get; set; } = Color.Black;

        public HorizontalAlignment TextAlign { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string text = this.Text;
            decimal value;
            if (!string.IsNullOrEmpty(FormatString) && decimal.TryParse(text, out value))
            {
                text = value.ToString(FormatString);
            }
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;
            flags |= TextAlign == HorizontalAlignment.Center ? TextFormatFlags.HorizontalCenter : TextAlign == HorizontalAlignment.Right ? TextFormatFlags.Right : TextFormatFlags.Left;
            TextRenderer.DrawText(e.Graphics, text, this.Font, this.ClientRectangle, this.ForeColor, flags);
            using (Pen pen = new Pen(BorderColor))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
