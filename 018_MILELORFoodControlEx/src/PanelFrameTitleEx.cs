using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// Title bar of a frame: a label that draws a line in BorderBottomColor along its bottom.
    /// </summary>
    public class PanelFrameTitleEx : Label
    {
        private Color borderBottomColor = Color.White;

        public PanelFrameTitleEx()
        {
        }

        public PanelFrameTitleEx(IContainer container) : this()
        {
            container.Add(this);
        }

        public Color BorderBottomColor
        {
            get { return borderBottomColor; }
            set { borderBottomColor = value; this.Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(borderBottomColor, 1))
            {
                e.Graphics.DrawLine(pen, 0, Height - 1, Width - 1, Height - 1);
            }
        }
    }
}
