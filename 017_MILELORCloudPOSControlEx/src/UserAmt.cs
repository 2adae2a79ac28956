/*
 * Shows a sale amount in a WinForms control, either as text drawn with GDI+ or as a background
 * image built by CreateAmtImage, and lays a pattern of guide lines over it. Callers feed values
 * through SetAmt, which picks the path from AmtImageType: in None mode it prefixes an optional
 * currency symbol and stores the string, otherwise it renders an image from the control's font,
 * colors, size and digit metrics and stores the raw value. Storing into sale_amt invalidates the
 * control and, unless dosaleAmtChanged is false, reports the new string through saleAmtChanged.
 * The Paint handler then stretches the background image in image modes, draws the text in None
 * mode, and always calls the line drawer last.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    public class UserAmt : UserControl
    {
        /// <summary>
        /// Receives the stored string each time sale_amt is set while dosaleAmtChanged is true; in
        /// None mode that string includes any currency symbol added by SetAmt, in image modes it is
        /// the raw KeyValue.
        /// </summary>
        public Action<string> saleAmtChanged;
        private System.ComponentModel.Container components = null;
        public UserAmt()
        {
            InitializeComponent();
            // Double buffering with AllPaintingInWmPaint and UserPaint lets VistaButton_Paint draw
            // the whole face off screen, and ResizeRedraw repaints after every resize so the line
            // spacing, computed from Width and Height, follows the new size.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.UpdateStyles();
            // Field initializers run before this body, so BackColor starts as the pale button
            // color; later ButtonBackColor changes only invalidate and are not copied into
            // BackColor, and SetAmt passes BackColor, not ButtonBackColor, to the image builder.
            this.BackColor = mButtonBackColor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default 180 by 80 size and wires the Paint event to VistaButton_Paint, where
        /// all drawing happens.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "UserAmt";
            this.Size = new Size(180, 80);
            this.Paint += new PaintEventHandler(this.VistaButton_Paint);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only HLine, VLine, LLine and RLine produce lines in DreawLine; every other value falls
        /// through its switch and draws nothing, and Down shares value 5 with Bottom, so the two
        /// are interchangeable.
        /// </summary>
        public enum LineStyles
        {
            /// <summary>
            /// 横线
            /// </summary>
            HLine = 0,
            /// <summary>
            /// 竖线
            /// </summary>
            VLine = 1,
            /// <summary>
            /// 左到右下到上斜线
            /// </summary>
            LLine = 2,
            /// <summary>
            /// 左上到右下斜线
            /// </summary>
            RLine = 3,
            NotShout = 4,
            Bottom = 5,
            Rectangle = 6,
            Solid = 7,
            // FrmMain2's layout (055 FrmMain2.cs.Designer.cs) names the line under the amount Down.
            Down = Bottom
        }
        LineStyles mLineStyle = LineStyles.HLine;
        Color _lineColor = Color.FromArgb(204, 196, 194);
        /// <summary>
        /// For HLine and VLine the height or width is split into LineQty + 1 bands, for LLine and
        /// RLine into LineQty.
        /// </summary>
        int _lineQty = 3;
        Color mButtonBackColor = Color.FromArgb(218, 241, 238);
        Font mAmtFont = new Font("微软雅黑", 14f, FontStyle.Bold);
        string _sale_amt = "0.00";
        public bool dosaleAmtChanged { get; set; } = true;
        Color _bakAmt = Color.FromArgb(223, 95, 25);
        private ContentAlignment mTextAlign = ContentAlignment.MiddleRight;
        /// <summary>
        /// These three metrics are used only when SetAmt builds an amount image; painting itself
        /// ignores them.
        /// </summary>
        private int m_lineWidth = 4;
        private int m_numWidth = 25;
        private int m_numHeight = 50;

        private AmtImageType mAmtImageType = MILELOR.Cloud.POS.ControlEx.AmtImageType.None;

        [Browsable(true), DefaultValue(typeof(UserAmt.LineStyles), "线条样式"), Description("线条样式")]
        public UserAmt.LineStyles LineStyle
        {
            set
            {
                mLineStyle = value;
                this.Invalidate();
            }
            get
            {
                return mLineStyle;
            }
        }
        [Browsable(true), Description("线条颜色")]
        public Color LineColor
        {
            // This setter does not invalidate, so a new color shows at the next repaint, such as
            // one caused by a resize or a new amount; LineQty and TextAlign behave the same way.
            set
            {
                _lineColor = value;
            }
            get
            {
                return _lineColor;
            }
        }
        [Browsable(true), Description("线条数量")]
        public int LineQty
        {
            get { return _lineQty; }
            set
            {
                _lineQty = value;
            }
        }
        [Category("按钮背景颜色值"), Description("按钮背景颜色值")]
        [DefaultValue(typeof(Color), "Black")]
        public Color ButtonBackColor
        {
            get { return mButtonBackColor; }
            set
            {
                mButtonBackColor = value;
                this.Invalidate();
            }
        }
        [Category("总额字体"), Description("总额字体"), Browsable(true)]
        [DefaultValue(typeof(Font), "微软雅黑")]
        public Font AmtFont
        {
            get { return mAmtFont; }
            set
            {
                mAmtFont = value;
                this.Invalidate();
            }
        }
        public string sale_amt
        {
            get { return _sale_amt; }
            // The value is stored before the callback runs, so a handler that reads sale_amt sees
            // the new string; clearing dosaleAmtChanged lets code update the display without
            // notifying listeners.
            set
            {
                _sale_amt = value;
                this.Invalidate();
                if (dosaleAmtChanged)
                    saleAmtChanged?.Invoke(_sale_amt);
            }
        }

        [DefaultValue(typeof(Color), "223, 95, 25"), Category("金额字体颜色"), Description("金额字体颜色"), Browsable(true)]
        public Color BakAmt
        {
            get { return _bakAmt; }
            set
            {
                _bakAmt = value;
                this.Invalidate();
            }
        }

        [Browsable(true), DefaultValue(typeof(ContentAlignment), "MiddleRight"), Description("文本对齐方式")]
        public ContentAlignment TextAlign
        {
            get { return mTextAlign; }
            set
            {
                mTextAlign = value;
            }
        }

        /// <summary>
        /// 线宽，为了更好的显示效果
        /// </summary>
        [Description("线宽度，为了更好的显示效果，请使用偶数"),Category("自定义")]
        public int LineWidth
        {
            get { return m_lineWidth; }
            // Refresh repaints at once, but the painted face does not use this value; an amount
            // image built with it appears only after the next SetAmt call.
            set
            {
                m_lineWidth = value;
                this.Refresh();
            }
        }
        [Description("单个控件宽度"), Category("自定义")]
        public int NumWidth
        {
            get { return m_numWidth; }
            set
            {
                m_numWidth = value;
                this.Refresh();
            }
        }
        [Description("单个控件高度"), Category("自定义")]
        public int NumHeight
        {
            get { return m_numHeight; }
            set
            {
                m_numHeight = value;
                this.Refresh();
            }
        }
        [Description("金额显示类型"), Browsable(true)]
        [DefaultValue(typeof(AmtImageType), "None"), Category("自定义")]
        public AmtImageType AmtImageType
        {
            get { return mAmtImageType; }
            // Switching to an image mode keeps whatever BackgroundImage is present until SetAmt
            // builds a new one; switching to None shows sale_amt as text, which after an
            // image-mode SetAmt holds the value without a currency symbol.
            set
            {
                mAmtImageType = value;
                this.Refresh();
            }
        }

        private void VistaButton_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            ControlExHelper.SetGDIHigh(g);
            var bgImg = this.BackgroundImage;
            // The image, built by SetAmt at the control's size at that moment, is stretched into
            // the current client area, so after a resize it scales rather than being rebuilt.
            if (bgImg != null && AmtImageType != AmtImageType.None)
            {
                Rectangle imgRec = new Rectangle(0, 0, this.Width, this.Height);
                g.DrawImage(bgImg, imgRec);
            }
            // In image modes the amount is already part of the background image, so text is drawn
            // only in None mode.
            if(AmtImageType==AmtImageType.None)
            {
                DrawAmt(g);
            }
            // Lines are drawn last so they sit over the amount in both modes.
            DreawLine(g);
        }

        private void DrawAmt(Graphics g)
        {
            // The drawing box is as tall as the measured text and centered vertically. Example:
            // Height 80 and a measured height of 30 give a box from y 25 to y 55 across the full
            // width, so the vertical part of TextAlign has little room to act and mainly the
            // horizontal part shows.
            SizeF AmtSize = new SizeF(g.MeasureString(_sale_amt, mAmtFont));
            using (StringFormat fg = StringFormatAlignment(TextAlign))
            using (SolidBrush brush = new SolidBrush(_bakAmt))
            {
                Rectangle rt = new Rectangle(0, Convert.ToInt32((this.Height - AmtSize.Height) / 2), this.Width, Convert.ToInt32(AmtSize.Height));
                g.DrawString(_sale_amt, mAmtFont, brush, rt, fg);
            }
        }
        private void DreawLine(Graphics pe)
        {
            // ipointtemp is decimal, but each division by a line count below is between ints, so
            // the step is truncated before it is stored; positions are then rounded back to ints
            // for GDI+.
            decimal ipointtemp = 1;
            Pen p = new Pen(_lineColor, 1f);
            switch (mLineStyle)
            {
                case LineStyles.HLine:
                    // Example: Height 80 with LineQty 3 gives 80 / 4 = 20, and lines at y = 20,
                    // 40, 60, 80.
                    int rowqty = _lineQty + 1;
                    ipointtemp = this.Height / rowqty;
                    for (int i = 1; i <= rowqty; i++)
                    {
                        pe.DrawLine(p, new Point(0, Convert.ToInt32(i * ipointtemp)), new Point(this.Width, Convert.ToInt32(i * ipointtemp)));
                    }
                    break;
                case LineStyles.VLine:
                    int colqty = _lineQty + 1;
                    // Integer division again. Example: Width 180 with 3 lines gives 180 / 4 = 45,
                    // and lines land at x = 45, 90, 135, 180.
                    ipointtemp = this.Width / colqty;
                    // Starting at 1 leaves the left edge clear, like the horizontal lines.
                    for (int i = 1; i <= colqty; i++)
                    {
                        pe.DrawLine(p, new Point(Convert.ToInt32(i * ipointtemp), 0), new Point(Convert.ToInt32(i * ipointtemp), this.Height));
                    }
                    break;
                case LineStyles.LLine:
                    // Spacing here divides by _lineQty itself, not _lineQty + 1, so LineQty 0
                    // draws no diagonals. Example: Height 80 with 3 lines
                    // gives a step of 26.
                    if (_lineQty == 0)
                        break;
                    ipointtemp = this.Height / _lineQty;
                    int t1 = _lineQty;
                    // Width is divided by the decimal step and rounded by Convert.ToInt32: with
                    // Width 180 and step 26, 180 / 26 ≈ 6.92 becomes 7 further lines.
                    int t2 = Convert.ToInt32(this.Width / ipointtemp);
                    // These lines run from (i·step, 0) to (0, i·step) and fill the top-left
                    // corner: with step 26, (26,0)-(0,26) through (78,0)-(0,78).
                    for (int i = 1; i <= t1; i++)
                    {
                        pe.DrawLine(p, new Point(Convert.ToInt32(i * ipointtemp), 0), new Point(0, Convert.ToInt32(i * ipointtemp)));
                    }
                    // Each line starts LineQty steps further right on the top edge than where it
                    // ends on the bottom, keeping it parallel to the corner lines; the last,
                    // (260,0)-(182,80), runs past the 180 width and is cut off at the control's
                    // edge.
                    for (int i = 1; i <= t2; i++)
                    {
                        pe.DrawLine(p, new Point(Convert.ToInt32((i + t1) * ipointtemp), 0), new Point(Convert.ToInt32(i * ipointtemp), this.Height));
                    }
                    break;
                case LineStyles.RLine:
                    // This has the same step and the same zero-quantity handling as LLine.
                    if (_lineQty == 0)
                        break;
                    ipointtemp = this.Height / _lineQty;
                    int bianqty = _lineQty;
                    int t6 = Convert.ToInt32(this.Width / ipointtemp);
                    // These lines fill the bottom-left corner: with step 26, i = 1 draws
                    // (0,52)-(26,80) and i = 3 draws (0,0)-(78,80), the line leaving the top-left
                    // corner.
                    for (int i = 1; i <= bianqty; i++)
                    {
                        pe.DrawLine(p, new Point(0, Convert.ToInt32((bianqty - i) * ipointtemp)), new Point(Convert.ToInt32(i * ipointtemp), this.Height));
                    }
                    // Each line runs from (i·step, 0) down to ((i + LineQty)·step, Height), for
                    // example (26,0)-(104,80), mirroring the LLine slant.
                    for (int i = 1; i <= t6; i++)
                    {
                        pe.DrawLine(p, new Point(Convert.ToInt32(i * ipointtemp), 0), new Point(Convert.ToInt32((i + bianqty) * ipointtemp), this.Height));
                    }
                    break;
            }
            // The pen is created on each paint and released here.
            p.Dispose();
        }

        /// <summary>
        /// Builds a StringFormat from the nine ContentAlignment values, first the vertical
        /// LineAlignment, then the horizontal Alignment; any other value leaves both at
        /// StringFormat's defaults. The caller owns the result and must dispose it, as DrawAmt does
        /// with using.
        /// </summary>
        private StringFormat StringFormatAlignment(ContentAlignment textalign)
        {
            StringFormat sf = new StringFormat();
            //文本的高度对齐方式
            switch (textalign)
            {
                //顶端对齐
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    {
                        sf.LineAlignment = StringAlignment.Near;
                        break;
                    }
                //垂直居中
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.MiddleLeft:
                    {
                        sf.LineAlignment = StringAlignment.Center;
                        break;
                    }
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    {
                        sf.LineAlignment = StringAlignment.Far;
                        break;
                    }
            }
            //文本的水平对齐方式
            switch (textalign)
            {
                //左对齐
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    {
                        sf.Alignment = StringAlignment.Near;
                        break;
                    }
                //水平居中
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    {
                        sf.Alignment = StringAlignment.Center;
                        break;
                    }
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    {
                        sf.Alignment = StringAlignment.Far;
                        break;
                    }
            }
            return sf;
        }
        /// <summary>
        /// KeyValue is stored as given, with no parsing or formatting, so callers pass it ready to
        /// show.
        /// </summary>
        public void SetAmt(string KeyValue ,string Currency="")
        {
            try
            {
                if (this.AmtImageType == AmtImageType.None)
                {
                    // A blank Currency means no symbol; otherwise CreateAmtImage.GetCurrencySymbol
                    // maps it to the prefix placed before KeyValue.
                    if (string.IsNullOrWhiteSpace(Currency))
                        sale_amt = KeyValue;
                    //货币标识替换
                    else
                    {
                        Currency = CreateAmtImage.GetCurrencySymbol(Currency);
                        sale_amt = Currency + KeyValue;
                    }
                }
                else
                {
                    // The image is built from the current size, alignment, font, colors and digit
                    // metrics, so later changes to any of them show only after SetAmt runs again.
                    var CreateAmtImage1 = CreateAmtImage.Create(KeyValue, new CreateAmtImageParam()
                    {
                        AmtTextAlign = TextAlign,
                        AmtType = AmtImageType,
                        BackColor = this.BackColor,
                        Font = AmtFont,
                        ForeColor = BakAmt,
                        Height = this.Height,
                        Width = this.Width,
                        RightToLeft = this.RightToLeft == RightToLeft.Yes,
                        LineWidth = LineWidth,
                        NumWidth = NumWidth,
                        NumHeight = NumHeight
                    }, Currency);
                    // The image is set before sale_amt so that the repaint requested by the
                    // sale_amt setter already finds the new image.
                    this.BackgroundImage = CreateAmtImage1;
                    sale_amt = KeyValue;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown by a saleAmtChanged handler, is logged and not
                // rethrown; if the image build throws, neither BackgroundImage nor sale_amt
                // changes.
                MILELOR.Utility.Log.WriteLog(typeof(UserAmt), ex);
            }
        }
    }
}
