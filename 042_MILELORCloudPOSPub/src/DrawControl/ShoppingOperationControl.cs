/*
 * Draws a strip of green buttons with square tops, rounded bottoms and white captions, and reports
 * clicks through ShoppingOperation_Click with a string code. IsFastModifyPrice chooses between two
 * buttons (codes "1" and "2") and four buttons (codes "1" to "4"). DrawBackground fills the shapes
 * from RoundRect, and DrawNormal or DrawFastModifyPrice then places captions at matching cell
 * positions. OnMouseClick hit-tests by splitting Width into equal parts rather than by the painted
 * shapes. IsFastModifyPrice has no repaint in its setter, so changing it does not redraw the
 * control by itself.
 */
using MILELOR.Utility;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    public class ShoppingOperationControl : Label
    {
        private IContainer components = null;

        public ShoppingOperationControl()
        {
            InitializeComponent();
        }

        public ShoppingOperationControl(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        [Browsable(true)]
        [Description("按钮幅度")]
        public int CornerRadius
        {
            get { return mCornerRadius; }
            set
            {
                mCornerRadius = value;
                this.Invalidate();
            }
        }

        public bool IsFastModifyPrice { get; set; }

        private int mCornerRadius = 8;

        /// <summary>
        /// Arguments are the sender and the code of the pressed button.
        /// </summary>
        public event Action<object, string> ShoppingOperation_Click;

        protected override void OnPaint(PaintEventArgs e)
        {
            if (IsFastModifyPrice)
            {
                DrawFastModifyPrice(e);
            }
            else
            {
                DrawNormal(e);
            }
        }

        private void DrawNormal(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            DrawBackground(g);

            var rectangle = this.ClientRectangle;

            // The width and height are reduced by 1 so shapes drawn to the right and bottom edges
            // stay inside the client area.
            rectangle.Width -= 1;
            rectangle.Height -= 1;



            for (int i = 0; i < 4; i++)
            {
                // The 25 is five 5-pixel gaps, one before, between and after the four buttons.
                // Example: Width 400 gives (400 - 25) / 4 = 93 in integer division, with buttons
                // at x = 5, 103, 201 and 299.
                var width = (rectangle.Width - 25) / 4;

                var positionX = rectangle.X + width * i + 5 * (i + 1);
                var positionY = rectangle.Y;
                var recWidth = width;
                var recHeight = rectangle.Height;
                // This is the caption for i = 0; the switch replaces it for 1 to 3.
                var text = "赠送 F9";

                switch (i)
                {
                    case 1:
                        text = "改价 F5";
                        break;
                    case 2:
                        text = "数量 F2";
                        break;
                    case 3:
                        text = "删除 F3";
                        break;
                }

                using (var font = new Font("微软雅黑", 10f))
                using (var brush = new SolidBrush(Color.White))
                using (var format = new StringFormat() { Alignment = StringAlignment.Center })
                {
                    var measuringStrings = new SizeF(g.MeasureString(text, font));
                    // The cell starts at half the free height, so with a height of 40 and text 20
                    // high the caption starts at y = 10.
                    var rec = new Rectangle((positionX).ToIntEx(), (recHeight - measuringStrings.Height).ToIntEx() / 2, recWidth.ToIntEx(), recHeight.ToIntEx());

                    g.DrawString(text, font, brush, rec, format);
                }
            }
        }

        private void DrawFastModifyPrice(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;


            DrawBackground(g);


            var rectangle = this.ClientRectangle;

            rectangle.Width -= 1;
            rectangle.Height -= 1;



            for (int i = 0; i < 2; i++)
            {
                // Text cells here subtract 15 like RoundRect does for two buttons, so each label
                // is centred over its green shape.
                var width = (rectangle.Width - 15) / 2;

                var positionX = rectangle.X + width * i + 5 * (i + 1);
                var positionY = rectangle.Y;
                var recWidth = width;
                var recHeight = rectangle.Height;
                var text = "";

                switch (i)
                {
                    case 0:
                        text = "修改";
                        break;
                    case 1:
                        text = "删除";
                        break;
                }

                using (var font = new Font("微软雅黑", 10f))
                using (var brush = new SolidBrush(Color.White))
                using (var format = new StringFormat() { Alignment = StringAlignment.Center })
                {
                    var measuringStrings = new SizeF(g.MeasureString(text, font));
                    var rec = new Rectangle((positionX).ToIntEx(), (recHeight - measuringStrings.Height).ToIntEx() / 2, recWidth.ToIntEx(), recHeight.ToIntEx());

                    g.DrawString(text, font, brush, rec, format);
                }
            }
        }

        private void DrawBackground(Graphics g)
        {
            var rectangle = this.ClientRectangle;

            rectangle.Width -= 1;
            rectangle.Height -= 1;



            // The button count must match the divisor used in RoundRect, or the shapes and the
            // captions drift apart.
            for (int i = 0; i < (IsFastModifyPrice ? 2 : 4); i++)
            {
                using (var path = RoundRect(rectangle, mCornerRadius, mCornerRadius, mCornerRadius, mCornerRadius, i))
                {
                    using (var bru = new SolidBrush(Color.FromArgb(29, 195, 142)))
                    {
                        g.FillPath(bru, path);
                    }

                }
            }
        }

        private System.Drawing.Drawing2D.GraphicsPath RoundRect(RectangleF r, float r1, float r2, float r3, float r4, int i)
        {
            System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();

            // This is computed in floating point, while the caption cells use integer division, so
            // a shape can be a fraction of a pixel wider than its caption cell.
            var width = (r.Width - (IsFastModifyPrice ? 15 : 25)) / (IsFastModifyPrice ? 2 : 4);

            var positionX = r.X + width * i + 5 * (i + 1);
            var positionY = r.Y;
            var recWidth = width;
            var recHeight = r.Height;

            // The path runs down the right side, through a Bezier corner of radius r3, along the
            // bottom, through a Bezier corner of radius r4 and up the left side. FillPath closes
            // the figure back to the start.
            graphicsPath.AddLine(positionX, positionY, positionX + recWidth, positionY);
            graphicsPath.AddLine(positionX + recWidth, positionY + r2, positionX + recWidth, positionY + recHeight - r3);
            graphicsPath.AddBezier(positionX + recWidth, positionY + recHeight - r3, positionX + recWidth, positionY + recHeight, positionX + recWidth - r3, positionY + recHeight, positionX + recWidth - r3, positionY + recHeight);
            graphicsPath.AddLine(positionX + recWidth - r3, positionY + recHeight, positionX + r4, positionY + recHeight);
            graphicsPath.AddBezier(positionX + r4, positionY + recHeight, positionX, positionY + recHeight, positionX, positionY + recHeight - r4, positionX, positionY + recHeight - r4);
            graphicsPath.AddLine(positionX, positionY + recHeight - r4, positionX, positionY + r1);

            return graphicsPath;
        }


        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (IsFastModifyPrice)
            {
                // Integer half of Width; with Width 400, clicks at x 0 to 200 send "1" and 201 to
                // 400 send "2", gaps included.
                var double1 = this.Width / 2;

                if (e.X <= double1)
                {
                    //修改.
                    ShoppingOperation_Click(this, "1");
                }
                else if (e.X <= double1 * 2)
                {
                    //删除
                    ShoppingOperation_Click(this, "2");
                }
            }
            else
            {
                // With Width 400, the thresholds are 100, 200, 300 and 400. These differ slightly
                // from the painted button starts, for example 103 for the second button.
                var double1 = this.Width / 4;

                if (e.X <= double1)
                {
                    //赠送.
                    ShoppingOperation_Click(this, "1");
                }
                else if (e.X <= double1 * 2)
                {
                    //改价
                    ShoppingOperation_Click(this, "2");
                }
                else if (e.X <= double1 * 3)
                {
                    //数量
                    ShoppingOperation_Click(this, "3");
                }
                else if (e.X <= double1 * 4)
                {
                    //删除
                    ShoppingOperation_Click(this, "4");
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // components is disposed only when disposing is true.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
