using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// Bntex that, with IsShowRect, draws an outline of RectWidth in RectColor, rounded by
    /// ConerRadius when IsRadius is set.
    /// </summary>
    public class BntexNew : Bntex
    {
        private bool isShowRect;
        private bool isRadius;
        private int conerRadius = 8;
        private Color rectColor = Color.FromArgb(220, 220, 220);
        private int rectWidth = 1;

        public bool IsShowRect
        {
            get { return isShowRect; }
            set { isShowRect = value; Invalidate(); }
        }

        public bool IsRadius
        {
            get { return isRadius; }
            set { isRadius = value; Invalidate(); }
        }

        public int ConerRadius
        {
            get { return conerRadius; }
            set { conerRadius = value; Invalidate(); }
        }

        public Color RectColor
        {
            get { return rectColor; }
            set { rectColor = value; Invalidate(); }
        }

        public int RectWidth
        {
            get { return rectWidth; }
            set { rectWidth = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (isShowRect) DrawRect(e.Graphics, rectColor);
        }

        /// <summary>
        /// Draws the outline in the given colour, inside the control.
        /// </summary>
        protected void DrawRect(Graphics g, Color color)
        {
            int half = rectWidth / 2;
            using (Pen pen = new Pen(color, rectWidth))
            {
                if (isRadius && conerRadius > 0)
                {
                    using (GraphicsPath gp = DrawRoundRect(half, half, Width - rectWidth, Height - rectWidth, conerRadius))
                    {
                        g.DrawPath(pen, gp);
                    }
                }
                else
                {
                    g.DrawRectangle(pen, half, half, Width - rectWidth, Height - rectWidth);
                }
            }
        }
    }
}
