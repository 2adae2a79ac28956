using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// Framed panel: with ShowBorder it draws its outline in BorderColor. BorderColorAss is the
    /// second border colour the designers give; nothing reads it.
    /// </summary>
    public class PanelFrameEx : Panel
    {
        private Color borderColor = Color.FromArgb(165, 172, 181);
        private bool showBorder;

        public PanelFrameEx()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public PanelFrameEx(IContainer container) : this()
        {
            container.Add(this);
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; this.Invalidate(); }
        }

        public Color BorderColorAss { get; set; }

        public bool ShowBorder
        {
            get { return showBorder; }
            set { showBorder = value; this.Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (showBorder)
            {
                using (Pen pen = new Pen(borderColor, 1))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }
    }
}
