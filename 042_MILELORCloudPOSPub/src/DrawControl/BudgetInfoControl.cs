/*
 * Paints a WinForms label as a rounded payment panel with three columns: amount due, amount
 * received and amount still to collect. In return mode the captions read as refunds instead.
 * OnPaint fills the rounded background, then draws the captions and amounts, then draws decorative
 * lines over them. Setters for the amounts, the rate and the styles invalidate the control, so the
 * next paint reads the new values through the computed getters. Receivable converts by
 * ExchangeRate, Accepted adds the points payment, and TobeCollected is derived from both.
 * Assigning PaymentMethod also calls the RefreshPaymentMethod callback.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    /// <summary>
    /// 支付信息控件
    /// </summary>
    public class BudgetInfoControl : Label
    {
        /// <summary>
        /// Invoked with PaymentMethodNo every time PaymentMethod is assigned. There is no null
        /// check, so a handler must be attached before the first assignment.
        /// </summary>
        public Action<string> RefreshPaymentMethod;

        private System.ComponentModel.IContainer components = null;
       
        #region 自定义属性

        /// <summary>
        /// Selects how DreawLine strokes the panel. HLine draws evenly spaced horizontal lines and
        /// VLine draws vertical ones. LLine draws diagonals running from upper right to lower left,
        /// and RLine draws diagonals from upper left to lower right.
        /// </summary>
        public enum LineStyles
        {
            HLine,
            VLine,
            LLine,
            RLine
        }
        [Browsable(true), Description("线条颜色")]
        public Color LineColor { get; set; } = Color.AliceBlue;

        /// <summary>
        /// Sets the line spacing in DreawLine. HLine and VLine divide the height or width by
        /// LineQty + 1, while the diagonal styles divide the height by LineQty. A value of zero
        /// therefore makes the diagonal styles throw DivideByZeroException, which OnPaint catches
        /// and logs.
        /// </summary>
        [Browsable(true), Description("线条数量")]
        public int LineQty { get; set; } = 3;

        /// <summary>
        /// DreawLine switches on this field directly; the setter only adds a repaint.
        /// </summary>
        private LineStyles mLineStyle = LineStyles.LLine;
        [Browsable(true), DefaultValue(typeof(LineStyles), "LLine"), Description("线条样式")]
        public LineStyles LineStyle
        {
            get { return mLineStyle; }
            set
            {
                mLineStyle = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// One radius is used for all four corners when DrawBackground builds the outline.
        /// </summary>
        private int mCornerRadius = 8;
        [Browsable(true), Description("按钮幅度")]
        public int CornerRadius
        {
            get { return mCornerRadius; }
            set
            {
                mCornerRadius = value;
                this.Invalidate();
            }
        }

        private Color mLblColor = System.Drawing.Color.FromArgb(214, 224, 234);

        [Browsable(true), Description("圆角框背景色")]
        public Color LblColor
        {
            get { return mLblColor; }
            set
            {
                mLblColor = value;
                this.Invalidate();
            }
        }

        private decimal mReceivable = 0;

        [Browsable(true), Description("应收金额")]
        public decimal Receivable
        {
            get
            {
                // Divides the stored amount by ExchangeRate and rounds it through the 2-place
                // amount string, so the painted value matches the one TobeCollected subtracts
                // from. For example, 100 at rate 7 gives 14.29. A rate of zero throws
                // DivideByZeroException.
                return Utils.ToDecimal(Utils.ToStringAmtEx(mReceivable / ExchangeRate, 2));
            }
            set
            {
                mReceivable = value;
                Invalidate();
            }
        }

        private decimal mAccepted = 0;
        /// <summary>
        /// 已支付金额(顾客给得支付价格拆算比率)
        /// </summary>
        [Browsable(true), Description("已收金额")]
        public decimal Accepted
        {
            // Includes the points payment (SDMLPrice), so the received column counts it without it
            // being assigned here.
            get { return (mAccepted + SDMLPrice); }
            set
            {
                // Each assignment adds to the running total instead of replacing it: setting 10
                // and then 5 leaves 15.
                mAccepted += value;
                Invalidate();
            }
        }
        /// <summary>
        /// 待收金额
        /// </summary>
        [Browsable(true), Description("待收金额")]
        public decimal TobeCollected
        {
            // The result is clamped at zero, so overpayment never shows as negative. With
            // Receivable 100 and Accepted 120, the result is 0 rather than -20.
            get { return Receivable - Accepted < 0 ? 0 : Receivable - Accepted; }
        }

        public decimal ZCAmt = 0;

        private decimal mExchangeRate = 1.0M;
        /// <summary>
        /// 汇率
        /// </summary>
        [Browsable(true), Description("支付币种汇率")]
        public decimal ExchangeRate
        {
            get { return mExchangeRate; }
            set
            {
                mExchangeRate = value;
                Invalidate();
            }
        }

        private string mCurrency = "人民币";

        [Browsable(true), Description("支付币种")]
        public string Currency
        {
            get { return mCurrency; }
            set
            {
                mCurrency = value;
                Invalidate();
            }
        }

        private string mPaymentMethod = "现金";
        [Browsable(true), Description("付款方式")]
        public string PaymentMethod
        {
            get { return mPaymentMethod; }
            set
            {
                // The callback receives the current PaymentMethodNo, not this name, so
                // PaymentMethodNo has to be updated before this property is set.
                mPaymentMethod = value;
                //触发事件
                RefreshPaymentMethod(PaymentMethodNo);
            }
        }
        /// <summary>
        /// 系统币种兑换率
        /// </summary>
        public decimal SystemExchangeRate = 1;

        public string CurrencyNo = "RMB";
        public string PaymentMethodNo = "A";

        private decimal _MLPrice;
        /// <summary>
        /// 目前抹零价格
        /// </summary>
        public decimal MLPrice
        {
            get { return _MLPrice; }
            set
            {
                _MLPrice = value;
                Invalidate();
            }
        }

        private bool _ReturnGoods = false;

        /// <summary>
        /// 退换货时显示“应退、已退、待退”
        /// </summary>
        public bool ReturnGoods
        {
            get { return _ReturnGoods; }
            set { _ReturnGoods = value; Invalidate(); }
        }
        /// <summary>
        /// 积分支付价格
        /// </summary>
        private decimal _SDMLPrice = 0;
        /// <summary>
        /// 积分支付价格
        /// </summary>
        public decimal SDMLPrice
        {
            get { return _SDMLPrice; }
            set { _SDMLPrice = value; Invalidate(); }
        }


        public decimal YPriceTotal { get; set; }

        public decimal GiveChangePrice { get; set; }

       
        /// <summary>
        /// Unlike most other properties, this setter does not invalidate. A new display type
        /// appears only at the next repaint.
        /// </summary>
        private AmtImageType mAmtImageType = AmtImageType.None;
        [System.ComponentModel.Category("自定义")]
        [System.ComponentModel.Description("金额显示类型")]
        [System.ComponentModel.DefaultValue(typeof(AmtImageType), "None")]
        [System.ComponentModel.Browsable(true)]
        public AmtImageType AmtImageType
        {
            get { return mAmtImageType; }
            set
            {
                mAmtImageType = value;
            }
        }

        /// <summary>
        /// LineWidth, NumWidth and NumHeight only reach the painting through CreateAmtImageParam
        /// when AmtImageType is not None. Each setter calls Refresh, which repaints immediately
        /// rather than queuing an invalidation.
        /// </summary>
        private int m_lineWidth = 4;

        [Description("线宽度，为了更好的显示效果，请使用偶数"), Category("自定义")]
        public int LineWidth
        {
            get { return m_lineWidth; }
            set
            {
                m_lineWidth = value;
                Refresh();
            }
        }

        private int m_numWidth = 25;

        [Description("单个控件宽度"), Category("自定义")]
        public int NumWidth
        {
            get { return m_numWidth; }
            set
            {
                m_numWidth = value;
                Refresh();
            }
        }

        private int m_numHeight = 50;

        [Description("单个控件高度"), Category("自定义")]
        public int NumHeight
        {
            get { return m_numHeight; }
            set
            {
                m_numHeight = value;
                Refresh();
            }
        }

        #endregion

        #region 控件默认方法

        public BudgetInfoControl()
        {
            InitializeComponent();
        }
        public BudgetInfoControl(System.ComponentModel.IContainer container)
        {
            // Registering with the container lets the designer-owned container dispose this
            // control along with its other components.
            container.Add(this);
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // base.OnPaint is not called, so the Label's own Text is never painted; everything
            // visible comes from the three steps below. Any exception is logged and swallowed,
            // leaving a partly drawn panel instead of an error in the paint loop.
            try
            {
                Graphics g = e.Graphics;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                // 背景
                DrawBackground(g);
                // 文本
                DrawText(g);
                // 线条
                DreawLine(g);

            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex.ToString());
            }
        }


        private void DrawText(Graphics g)
        {
            // Only the height of this measurement is used, as the caption row height. The column
            // width is the control width divided by 3, or by 3.5 when MLPrice is nonzero to leave
            // room for the rounding-off note at the right. For example, a width of 350 gives 117
            // per column without rounding-off and 100 with it.
            SizeF sizef = g.MeasureString("应收", this.Font);
            // 把宽度拆分三份
            int width0 = Convert.ToInt32(this.Width / (MLPrice != 0 ? 3.5 : 3.0));
            sizef.Width = 0;
            //格式居中打印
            StringFormat f = new StringFormat() { Alignment = StringAlignment.Center };
            using (SolidBrush blackBrush = new SolidBrush(Color.Black))
            {
                if (!ReturnGoods)
                {
                    g.DrawString("应收", Font, blackBrush, new Rectangle(0, 5, width0, Convert.ToInt32(sizef.Height) + 1), f);
                    g.DrawString("已收", Font, blackBrush, new Rectangle(width0, 5, width0, Convert.ToInt32(sizef.Height) + 1), f);
                    g.DrawString("待收", Font, blackBrush, new Rectangle(width0 * 2, 5, width0, Convert.ToInt32(sizef.Height) + 1), f);
                }
                else
                {
                    //应退、已退、待退
                    g.DrawString("应退", Font, blackBrush, new Rectangle(0, 5, width0, Convert.ToInt32(sizef.Height) + 1), f);
                    g.DrawString("已退", Font, blackBrush, new Rectangle(width0, 5, width0, Convert.ToInt32(sizef.Height) + 1), f);
                    g.DrawString("待退", Font, blackBrush, new Rectangle(width0 * 2, 5, width0, Convert.ToInt32(sizef.Height) + 1), f);
                }
            }
            // Each column's amounts start at a multiple of this width, offset 2 pixels inward.
            int jiange = width0;
            //应收
            if (AmtImageType == AmtImageType.None)
            {
                // Text mode places the amounts in the lower half of the control: top at Height/2 +
                // 5, height Height/2 - 2. The pending amount uses a 14pt red font, and the other
                // two use 12pt orange.
                using (Font amtFont = new Font("微软雅黑", 12f))
                using (Font amtFont14 = new Font("微软雅黑", 14f))
                using (SolidBrush amtBrush = new SolidBrush(Color.FromArgb(223, 95, 25)))
                using (SolidBrush redBrush = new SolidBrush(Color.Red))
                {
                    //应收金额
                    Rectangle rec = new Rectangle(2, Utils.ToIntEx(this.Height) / 2 + 5, jiange - 2, Utils.ToIntEx(this.Height) / 2 - 2);
                    g.DrawString("￥" + Utils.ToStringAmtEx(Receivable, 2), amtFont, amtBrush, rec, f);
                    //已收
                    Rectangle rec1 = new Rectangle(jiange + 2, Utils.ToIntEx(this.Height) / 2 + 5, jiange - 2, Utils.ToIntEx(this.Height) / 2 - 2);
                    g.DrawString("￥" + Utils.ToStringAmtEx(Accepted, 2), amtFont, amtBrush, rec1, f);
                    //待收金额
                    Rectangle rec2 = new Rectangle(jiange * 2 + 2, Utils.ToIntEx(this.Height) / 2 + 5, jiange - 2, Utils.ToIntEx(this.Height) / 2 - 2);
                    g.DrawString("￥" + Utils.ToStringAmtEx(TobeCollected, 2), amtFont14, redBrush, rec2, f);
                }
            }
            else
            {
                // Image mode renders each amount as a bitmap through CreateAmtImage, placed just
                // under the caption row and filling the rest of the height.
                CreateAmtImageParam param = new CreateAmtImageParam();
                param.AmtTextAlign = ContentAlignment.MiddleCenter;
                param.AmtType = AmtImageType;
                param.BackColor = LblColor;
                param.Font = new Font("微软雅黑", 18f, FontStyle.Bold);
                param.ForeColor = Color.FromArgb(223, 95, 25);
                param.LineWidth = LineWidth;
                param.NumHeight = NumHeight;
                param.NumWidth = NumWidth;
                param.RightToLeft = RightToLeft == RightToLeft.Yes;

                //应收金额
                Rectangle rec = new Rectangle(2, Convert.ToInt32(sizef.Height) + 2, jiange - 2, Utils.ToIntEx(this.Height) - Convert.ToInt32(sizef.Height) - 2);
                // One parameter object serves all three images; this works because the three
                // rectangles share the same width and height.
                param.Height = rec.Height;
                param.Width = rec.Width;
                // Each bitmap is disposed right after it is drawn, since a new one is created for
                // every paint.
                using (Bitmap img = CreateAmtImage.Create(Utils.ToStringAmtEx(Receivable, 2), param, CurrencyNo))
                {
                    g.DrawImage(img, rec);
                }
                //已收
                Rectangle rec1 = new Rectangle(jiange + 2, Convert.ToInt32(sizef.Height) + 2, jiange - 2, Utils.ToIntEx(this.Height) - Convert.ToInt32(sizef.Height) - 2);
                using (Bitmap img1 = CreateAmtImage.Create(Utils.ToStringAmtEx(Accepted, 2), param, CurrencyNo))
                {
                    g.DrawImage(img1, rec1);
                }
                //待收金额
                Rectangle rec2 = new Rectangle(jiange * 2 + 2, Convert.ToInt32(sizef.Height) + 2, jiange - 2, Utils.ToIntEx(this.Height) - Convert.ToInt32(sizef.Height) - 2);
                using (Bitmap img2 = CreateAmtImage.Create(Utils.ToStringAmtEx(TobeCollected, 2), param, CurrencyNo))
                {
                    g.DrawImage(img2, rec2);
                }
                // The bold 18pt font is disposed only after all three Create calls have used it,
                // so this line must stay after them.
                param.Font.Dispose();
            }
            //自动抹零
            if (MLPrice != 0)
            {
                // The note is drawn only for a nonzero rounding-off amount, matching the narrower
                // columns chosen above.
                string MLText = "自动抹零：" + MLPrice.ToString();
                SizeF mlSizeF = g.MeasureString(MLText, Font);
                // The note is right-aligned by starting it one text width in from the right edge.
                // For example, with Width 350 and text 80 wide, it starts at x = 271 on the
                // caption row.
                Rectangle mlRec = new Rectangle(Width - Convert.ToInt32(mlSizeF.Width) + 1, 5, Convert.ToInt32(mlSizeF.Width) + 1, Convert.ToInt32(mlSizeF.Height) + 1);
                using (SolidBrush mlBrush = new SolidBrush(Color.Red))
                using (StringFormat mlFormat = new StringFormat() { Alignment = StringAlignment.Near })
                    g.DrawString(MLText, Font, mlBrush, mlRec, mlFormat);
            }
            f.Dispose();
        }

        private void DrawBackground(Graphics g)
        {
            // 在显示时，要减小1，不然会在控件周围出现8个蓝色的空点
            // 当鼠标经过时，还会在那8个空点里造成控件闪烁
            Rectangle rec = this.ClientRectangle;
            rec.Width--;
            rec.Height--;
            // The fill uses LblColor inside the rounded outline; with BackColor set to
            // Transparent, the parent shows through the cut corners.
            using (GraphicsPath p = RoundRect(rec, mCornerRadius, mCornerRadius, mCornerRadius, mCornerRadius))
            {
                using (SolidBrush b = new SolidBrush(LblColor))
                {
                    g.FillPath(b, p);
                }
            }
        }

        /// <summary>
        /// Builds a rounded outline with radii r1 top-left, r2 top-right, r3 bottom-right and r4
        /// bottom-left, in clockwise order from the top-left corner. The caller owns the returned
        /// path and must dispose it.
        /// </summary>
        private GraphicsPath RoundRect(RectangleF r, float r1, float r2, float r3, float r4)
        {
            // 这个函数形成一个自定义的圆角矩形，
            // 并返回一个GraphicsPath对象
            float x = r.X;
            float y = r.Y;
            float width = r.Width;
            float height = r.Height;
            GraphicsPath path = new GraphicsPath();
            // Each corner is a cubic Bezier whose middle control points sit on the rectangle's
            // corner, ending the radius distance along each edge. This gives a rounded corner that
            // is not an exact arc.
            path.AddBezier(x, y + r1, x, y, x + r1, y, x + r1, y);
            path.AddLine(x + r1, y, x + width - r2, y);
            path.AddBezier(x + width - r2, y, x + width, y, x + width, y + r2, x + width, y + r2);
            path.AddLine(x + width, y + r2, x + width, y + height - r3);
            path.AddBezier(x + width, y + height - r3, x + width, y + height,
             x + width - r3, y + height, x + width - r3, y + height);

            path.AddLine(x + width - r3, y + height, x + r4, y + height);
            path.AddBezier(x + r4, y + height, x, y + height, x, y + height - r4, x, y + height - r4);

            // The path ends where it started but is left open; FillPath treats open figures as
            // closed, so the fill is complete.
            path.AddLine(x, y + height - r4, x, y + r1);
            return path;
        }

        private void DreawLine(Graphics pe)
        {
            // Although this is a decimal, Height and Width are divided as integers before
            // conversion, so spacing is truncated. For example, 100 / 3 gives 33, not 33.33.
            decimal sumOfHeight = 1;
            Pen mypen = new Pen(LineColor, 1);
            switch (mLineStyle)
            {
                case LineStyles.HLine:
                    int tempInt0 = LineQty + 1;
                    // With Height 100 and LineQty 3, the spacing is 25, and lines fall at y = 25,
                    // 50, 75 and 100. The last one lies on the bottom edge.
                    sumOfHeight = this.Height / tempInt0;
                    //按高度平均划线条
                    for (int i = 1; i <= tempInt0; i++)
                    {
                        pe.DrawLine(mypen, new Point(0, Convert.ToInt32(i * sumOfHeight)), new Point(this.Width, Convert.ToInt32(i * sumOfHeight)));
                    }
                    break;
                case LineStyles.VLine:
                    int tempInt1 = LineQty + 1;
                    // With Width 350 and LineQty 3, the spacing is 87, and lines start at x = 0
                    // and then fall at 87, 174 and 261.
                    sumOfHeight = this.Width / tempInt1;
                    //按宽度平均划线条
                    for (int i = 0; i < tempInt1; i++)
                    {
                        pe.DrawLine(mypen, new Point(Convert.ToInt32(i * sumOfHeight), 0), new Point(Convert.ToInt32(i * sumOfHeight), this.Height));
                    }
                    break;
                case LineStyles.LLine:
                    //按高度平均划线条
                    sumOfHeight = this.Height / LineQty;
                    int tempInt2 = LineQty;
                    // Counts how many spacing steps fit across the width. With Width 350 and
                    // spacing 33, Convert.ToInt32 rounds 10.6 up to 11 lines.
                    int tempInt3 = Convert.ToInt32(this.Width / sumOfHeight);
                    for (int i = 1; i <= tempInt2; i++)
                    {
                        // These short diagonals fill the top-left triangle: (33,0) to (0,33), up
                        // to (99,0) to (0,99) for spacing 33.
                        pe.DrawLine(mypen, new Point(Convert.ToInt32(i * sumOfHeight), 0), new Point(0, Convert.ToInt32(i * sumOfHeight)));
                    }
                    //按宽度平均划线条
                    for (int i = 1; i <= tempInt3; i++)
                    {
                        // Each main diagonal runs from the top, shifted right by LineQty steps,
                        // down to i steps at the bottom, giving parallel lines that continue the
                        // corner ones.
                        pe.DrawLine(mypen, new Point(Convert.ToInt32((i + tempInt2) * sumOfHeight), 0), new Point(Convert.ToInt32(i * sumOfHeight), this.Height));
                    }
                    break;
                case LineStyles.RLine:
                    //按高度平均划线条
                    sumOfHeight = this.Height / LineQty;
                    int tempInt4 = LineQty;
                    int tempInt5 = Convert.ToInt32(this.Width / sumOfHeight);
                    for (int i = 1; i <= tempInt4; i++)
                    {
                        // This mirrors the LLine corner lines into the bottom-left triangle. For i
                        // = 1 the line runs from (0,66) to (33,100), and for i = 3 from (0,0) to
                        // (99,100).
                        pe.DrawLine(mypen, new Point(0, Convert.ToInt32((tempInt4 - i) * sumOfHeight)), new Point(Convert.ToInt32(i * sumOfHeight), this.Height));
                    }
                    //按宽度平均划线条
                    for (int i = 1; i <= tempInt5; i++)
                    {
                        // Each main diagonal starts i steps along the top and ends LineQty steps
                        // further right at the bottom, parallel to the corner lines.
                        pe.DrawLine(mypen, new Point(Convert.ToInt32(i * sumOfHeight), 0), new Point(Convert.ToInt32((i + tempInt4) * sumOfHeight), this.Height));
                    }
                    break;
                default:
                    break;
            }
            // The pen is created per paint, so it is released here.
            mypen.Dispose();
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the components container when called from Dispose, then lets Label
            // release its handle and resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BudgetInfoControl
            // 
            this.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Font = new Font("微软雅黑", 12f);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion

    }
}
