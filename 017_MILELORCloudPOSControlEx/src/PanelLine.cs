using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// Panel that draws a border line in BorderColor: on the side BorderType names, or a rounded
    /// outline of CornerRadius for Fill; the DockStyle flags add a line on each side they name.
    /// </summary>
    public class PanelLine : Panel
    {
        private Color borderColor = Color.FromArgb(165, 172, 181);
        private DockStyle borderType = DockStyle.None;
        private int cornerRadius = 8;

        public PanelLine(System.ComponentModel.IContainer container) : this()
        {
            container.Add(this);
        }

        public PanelLine()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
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

        public int CornerRadius
        {
            get { return cornerRadius; }
            set { cornerRadius = value; this.Invalidate(); }
        }

        public Color GotColor { get; set; }

        public Color LostColor { get; set; }

        public int Grp { get; set; }

        public bool DockStyleTop { get; set; }

        public bool DockStyleBottom { get; set; }

        public bool DockStyleLeft { get; set; }

        public bool DockStyleRight { get; set; }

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
                        if (cornerRadius > 0)
                        {
                            ControlExHelper.SetGDIHigh(e.Graphics);
                            using (System.Drawing.Drawing2D.GraphicsPath path = ButtonEx.DrawRoundRect(0, 0, Width - 1, Height - 1, cornerRadius))
                                e.Graphics.DrawPath(pen, path);
                        }
                        else
                        {
                            e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                        }
                        break;
                }
                if (DockStyleTop) e.Graphics.DrawLine(pen, 0, 0, Width - 1, 0);
                if (DockStyleBottom) e.Graphics.DrawLine(pen, 0, Height - 1, Width - 1, Height - 1);
                if (DockStyleLeft) e.Graphics.DrawLine(pen, 0, 0, 0, Height - 1);
                if (DockStyleRight) e.Graphics.DrawLine(pen, Width - 1, 0, Width - 1, Height - 1);
            }
        }
    }
}
