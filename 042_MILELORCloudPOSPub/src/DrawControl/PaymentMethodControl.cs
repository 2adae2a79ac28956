/*
 * Draws a payment-method button on a Label. OnPaint fills a rounded rectangle in LblColor, then
 * stacks text from the top down: a centred title, an optional shortcut-key line, and then either
 * ZWText or the accumulated amount. Each display property setter calls Invalidate, so any change
 * repaints the button. CalculationPriceText adds amounts into PriceText through its setter.
 * PayCode is stored without being drawn. PerformClick raises Click from code, for example when a
 * shortcut key is pressed. Exceptions raised while painting are logged rather than thrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using System.Drawing.Text;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    public class PaymentMethodControl : Label
    {
        /// <summary>
        /// Corner radius in pixels for all four corners of the background; it defaults to 8.
        /// </summary>
        private int mCornerRadius = 8;
        private string mTitleText = "";
        /// <summary>
        /// A value of exactly zero hides the amount line.
        /// </summary>
        private decimal mPriceText = 0;
        private string mText = "";
        /// <summary>
        /// Default fill colour of the rounded background.
        /// </summary>
        private Color mLblColor = Color.FromArgb(79, 117, 221);
        private string _FuncKeyText = string.Empty;
        /// <summary>
        /// Created as null, because this InitializeComponent does not assign it, so the check in
        /// Dispose skips it.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// 按钮幅度
        /// </summary>
        [Browsable(true)]
        [Description("按钮幅度")]
        public int CornerRadius
        {
            get
            {
                return mCornerRadius;
            }
            set
            {
                mCornerRadius = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 标题文本内容
        /// </summary>
        [Browsable(true)]
        [Description("标题文本内容")]
        public string TitleText
        {
            get
            {
                return mTitleText;
            }
            set
            {
                mTitleText = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 金额文本内容
        /// </summary>
        [Browsable(true)]
        [Description("金额文本内容")]
        public decimal PriceText
        {
            get
            {
                return mPriceText;
            }
            set
            {
                mPriceText = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 中文文本内容
        /// </summary>
        [Browsable(true)]
        [Description("中文文本内容")]
        public string ZWText
        {
            get
            {
                return mText;
            }
            set
            {
                mText = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 圆角框背景色
        /// </summary>
        [Browsable(true)]
        [Description("圆角框背景色")]
        public Color LblColor
        {
            get
            {
                return mLblColor;
            }
            set
            {
                mLblColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 按钮上显示的快捷键的文本.
        /// </summary>
        [Category("快捷键文本")]
        [Browsable(true)]
        [Description("按钮上显示的快捷键的文本.")]
        public string FuncKeyText
        {
            get
            {
                return _FuncKeyText;
            }
            set
            {
                _FuncKeyText = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Default font for the shortcut-key line; the setter swaps the reference without disposing
        /// the previous font.
        /// </summary>
        private Font _keyFont = new Font("微软雅黑", 11, FontStyle.Regular);
        /// <summary>
        /// 快捷键显示文字字体.
        /// </summary>
        [Category("快捷键文本")]
        [Browsable(true)]
        [DefaultValue(typeof(Font), "微软雅黑")]
        [Description("快捷键显示文字字体.")]
        public Font mkeyFont
        {
            get
            {
                return _keyFont;
            }
            set
            {
                _keyFont = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Backing value for FuncKeyTextAlign; StringFormatAlignment turns it into horizontal and
        /// vertical alignment.
        /// </summary>
        private ContentAlignment KeyTextAlign = ContentAlignment.MiddleCenter;
        /// <summary>
        /// 按钮上显示的快捷键的文本对齐方式
        /// </summary>
        [Category("快捷键文本")]
        [Browsable(true)]
        [DefaultValue(typeof(ContentAlignment), "MiddleCenter")]
        [Description("按钮上显示的快捷键的文本对齐方式")]
        public ContentAlignment FuncKeyTextAlign
        {
            get
            {
                return KeyTextAlign;
            }
            set
            {
                KeyTextAlign = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Height in pixels of the shortcut-key row; it also sets where the lower text starts when
        /// key text is present.
        /// </summary>
        private int _keyHeight = 15;
        /// <summary>
        /// 快捷键文本高度
        /// </summary>
        [Category("快捷键文本")]
        [Browsable(true)]
        [Description("快捷键文本高度")]
        public int FunckeyHeight
        {
            get
            {
                return _keyHeight;
            }
            set
            {
                _keyHeight = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Only stored and returned; nothing draws it, so its setter does not invalidate.
        /// </summary>
        private string pay_code = "";
        /// <summary>
        /// 快捷支付码
        /// </summary>
        [Browsable(true)]
        [Description("快捷支付码")]
        public string PayCode
        {
            get
            {
                return pay_code;
            }
            set
            {
                pay_code = value;
            }
        }

        /// <summary>
        /// 计算金额
        /// </summary>
        public void CalculationPriceText(decimal Amt)
        {
            // Adds to the running amount through the PriceText setter, so the button repaints. For
            // example, 10.50 plus 5 gives 15.50, and a negative Amt subtracts. A total of exactly
            // 0 hides the amount line.
            PriceText = PriceText + Amt;
        }

        #region 初始化

        public PaymentMethodControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding the control to a designer container lets that container dispose it along with
        /// itself.
        /// </summary>
        public PaymentMethodControl(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }
        #endregion
        /// <summary>
        /// base.OnPaint is not called, so the Label's own Text is never drawn; background first,
        /// then the stacked text.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                DrawBackground(g);
                DrawText(g);
            }
            catch (Exception ex)
            {

                Log.WriteLog(this.GetType(), ex.ToString());
            }
        }

        private void DrawText(Graphics g)
        {
            // The title fills a band at the top whose height is the control's FontHeight, centred
            // horizontally and drawn in the control's Font and ForeColor.
            Rectangle rectangle = new Rectangle(2, 2, Width - 2, FontHeight);
            using (SolidBrush brush = new SolidBrush(this.ForeColor))
            using (StringFormat format = new StringFormat() { Alignment = StringAlignment.Center })
                g.DrawString(TitleText, this.Font, brush, rectangle, format);
            // The key line sits just under the title band, at y FontHeight + 2, and is
            // FunckeyHeight tall.
            if (!string.IsNullOrEmpty(FuncKeyText))
            {
                Rectangle key_rectangle = new Rectangle(2, FontHeight + 2, Width - 2, FunckeyHeight);
                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                using (StringFormat keyFormat = StringFormatAlignment(FuncKeyTextAlign))
                    g.DrawString(FuncKeyText, this.mkeyFont, brush, key_rectangle, keyFormat);
            }
            // ZWText takes precedence over the amount: the amount is drawn only when ZWText is
            // empty and the amount is non-zero.
            if (!string.IsNullOrEmpty(ZWText))
            {
                using (Font ZWFond = new Font("微软雅黑", 10))
                {
                    SizeF zw_size = new SizeF(g.MeasureString(ZWText, ZWFond));
                    // Without key text, the line is anchored to the bottom: on a 70-pixel-high
                    // button with a measured height of 19 it starts at y 49. With key text it
                    // starts at FontHeight + FunckeyHeight, which is 41 if FontHeight is 26 and
                    // the key row is 15.
                    int zw_Y = string.IsNullOrEmpty(FuncKeyText) ? Height.ToIntEx() - zw_size.Height.ToIntEx() - 2 : FontHeight + FunckeyHeight;
                    Rectangle key_rectangle = new Rectangle(2, zw_Y, Width - 2, zw_size.Height.ToIntEx());
                    using (SolidBrush brush = new SolidBrush(this.ForeColor))
                    using (StringFormat format = new StringFormat() { Alignment = StringAlignment.Center })
                        g.DrawString(ZWText, ZWFond, brush, key_rectangle, format);
                }
            }
            else if (mPriceText != 0)
            {
                // The amount is formatted with ToStringAmtEx(2) and measured in the control's
                // Font; its position follows the same rule as the ZWText line.
                SizeF price_size = new SizeF(g.MeasureString(PriceText.ToStringAmtEx(2), this.Font));
                int pr_h = string.IsNullOrEmpty(FuncKeyText) ? Height.ToIntEx() - price_size.Height.ToIntEx() - 2 : FontHeight + FunckeyHeight;
                Rectangle key_rectangle = new Rectangle(2, pr_h, Width - 2, price_size.Height.ToIntEx());
                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                using (StringFormat format = new StringFormat() { Alignment = StringAlignment.Center })
                    g.DrawString(PriceText.ToStringAmtEx(2), this.Font, brush, key_rectangle, format);
            }
        }

        /// <summary>
        /// The first switch picks the vertical alignment from the row (Top, Middle, Bottom) and the
        /// second picks the horizontal alignment from the column (Left, Center, Right). For
        /// example, BottomRight gives LineAlignment Far and Alignment Far. Both default to Near
        /// when the value matches no case. The caller disposes the returned StringFormat.
        /// </summary>
        private StringFormat StringFormatAlignment(ContentAlignment textalign)
        {
            StringFormat format = new StringFormat();
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    format.LineAlignment = StringAlignment.Far;
                    break;
            }
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    format.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    format.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    format.Alignment = StringAlignment.Far;
                    break;
            }
            return format;
        }

        private void DrawBackground(Graphics g)
        {
            // Shrinking the rectangle by one pixel keeps the right and bottom edges inside the
            // client area.
            Rectangle r = ClientRectangle;
            r.Width--;
            r.Height--;
            using (GraphicsPath RoundRectPath = RoundRect(r, mCornerRadius, mCornerRadius, mCornerRadius, mCornerRadius))
            {
                using (SolidBrush b = new SolidBrush(this.LblColor)) //背景色
                {
                    g.FillPath(b, RoundRectPath);
                }
            }
        }

        /// <summary>
        /// Same clockwise outline as in ItemControl: Bezier corners, with r1 to r4 running
        /// top-left, top-right, bottom-right, bottom-left, joined by straight edges.
        /// </summary>
        private GraphicsPath RoundRect(RectangleF r, float r1, float r2, float r3, float r4)
        {
            float startx = r.X;
            float starty = r.Y;
            float width = r.Width;
            float height = r.Height;

            GraphicsPath roundRect = new GraphicsPath();

            roundRect.AddBezier(startx, starty + r1, startx, starty, startx + r1, starty, startx + r1, starty);
            roundRect.AddLine(startx + r1, starty, startx + width - r2, starty);
            roundRect.AddBezier(startx + width - r2, starty, startx + width, starty, startx + width, starty + r2,
                startx + width, starty + r2);
            roundRect.AddLine(startx + width, starty + r2, startx + width, starty + height - r3);
            roundRect.AddBezier(startx + width, starty + height - r3, startx + width, starty + height,
                startx + width - r3, starty + height, startx + width - r3, starty + height);
            roundRect.AddLine(startx + width - r3, starty + height, startx + r4, starty + height);
            roundRect.AddBezier(startx + r4, starty + height, startx, starty + height, startx, starty + height - r4,
                startx, starty + height - r4);
            roundRect.AddLine(startx, starty + height - r4, startx, starty + r1);

            return roundRect;
        }

        /// <summary>
        /// Calls the base OnClick with null, so Click handlers run with a null EventArgs argument.
        /// </summary>
        public void PerformClick()
        {
            base.OnClick(null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the defaults: transparent back colour, hand cursor, 14-point font, white text and a
        /// 100x70 size, all applied in one suspended layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = Color.Transparent;
            this.Cursor = Cursors.Hand;
            this.Font = new Font("微软雅黑", 14F);
            this.ForeColor = Color.White;
            this.Size = new Size(100, 70);
            this.ResumeLayout(false);
        }
    }
}
