using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// Panel that draws a border line in BorderColor on the side BorderType names, or all round
    /// for Fill.
    /// </summary>
    public class PanelEx : Panel
    {
        private Color borderColor = Color.FromArgb(165, 172, 181);
        private DockStyle borderType = DockStyle.None;

        public PanelEx()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public PanelEx(IContainer container) : this()
        {
            container.Add(this);
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; this.Invalidate(); }
        }

        public DockStyle BorderType
        {
            get { return borderType; }
            set { borderType = value; this.Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(borderColor, 1))
            {
                switch (borderType)
                {
                    case DockStyle.Top:
                        e.Graphics.DrawLine(pen, 0, 0, Width - 1, 0);
                        break;
                    case DockStyle.Bottom:
                        e.Graphics.DrawLine(pen, 0, Height - 1, Width - 1, Height - 1);
                        break;
                    case DockStyle.Left:
                        e.Graphics.DrawLine(pen, 0, 0, 0, Height - 1);
                        break;
                    case DockStyle.Right:
                        e.Graphics.DrawLine(pen, Width - 1, 0, Width - 1, Height - 1);
                        break;
                    case DockStyle.Fill:
                        e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                        break;
                }
            }
        }
    }
}
