/*
 * Paints a trade amount on a panel, either as text or as a composed bitmap, and overlays a pattern
 * of thin lines. SetAmt is the entry point. With AmtImageType None, it stores the string, with an
 * optional currency symbol, in sale_amt, and the Paint handler draws it with DrawAmt. Otherwise
 * CreateAmtImage builds a bitmap from the current font, colours and size, and that bitmap becomes
 * the BackgroundImage, which the Paint handler stretches over the control. DreawLine runs on every
 * paint after the amount, so the lines sit on top of it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.ControlEx {
    public class UserAmtNew : UserControl {

        #region 线条风格
        /// <summary>
        /// Selects the overlay pattern drawn by DreawLine. Only HLine, VLine, LLine and RLine have
        /// cases there, so Bottom, Line3 and Dot, which shares Bottom's value, draw no lines.
        /// </summary>
        public enum LineStyles {
            /// <summary> 横线</summary>
            HLine,
            /// <summary> 竖线</summary>
            VLine,
            /// <summary> '\线</summary>
            LLine,
            /// <summary> /线</summary>
            RLine,
            Bottom,
            Line3,
            // 064 NewFrmMainOrderList draws the total with Dot, as 042's order list UCtrlOrderTmp
            // draws it with Bottom.
            Dot = Bottom
        }
        #endregion 线条风格

        #region 类变量
        /// <summary>
        /// 线条样式
        /// </summary>
        private LineStyles mLineStyle = LineStyles.RLine;
        /// <summary>
        /// 线条颜色
        /// </summary>
        private Color _lineColor = Color.FromArgb(204, 196, 194);
        /// <summary>
        /// 线条数量
        /// </summary>
        private int _lineQty = 3;
        /// <summary>
        /// 按钮背景颜色值
        /// </summary>
        private Color mButtonBackColor = Color.FromArgb(218, 241, 238);

        /// <summary>
        /// 总额字体
        /// </summary>
        private Font mAmtFont = new Font("微软雅黑", 14f, FontStyle.Bold);
        /// <summary>
        /// 交易金额
        /// </summary>
        private string _sale_amt = "0.00";
        /// <summary>
        /// 金额字体颜色
        /// </summary>
        private Color _bakAmt = Color.FromArgb(223, 95, 25);

        /// <summary>
        /// '文本对齐方式
        /// </summary>
        private ContentAlignment mTextAlign = ContentAlignment.MiddleRight;
      
        /// <summary>
        /// 线宽度
        /// </summary>
        private int m_lineWidth = 4;
        /// <summary>
        /// 数字宽度
        /// </summary>
        private int m_numWidth = 25;
        /// <summary>
        /// 数字高度
        /// </summary>
        private int m_numHeight = 50;
        /// <summary>
        /// 显示类型
        /// </summary>
        private AmtImageType mAmtImageType = AmtImageType.None;
        /// <summary>
        /// 当前合成的金额图片
        /// </summary>
        private Bitmap mAmtBmp = null;
        #endregion 类变量

        #region 构造

        public UserAmtNew() {
            InitializeComponent();
            // Double buffering together with UserPaint and AllPaintingInWmPaint keeps the frequent
            // Invalidate calls from flickering. ResizeRedraw repaints the whole control, so line
            // spacing is recomputed whenever the size changes.
            SetStyle(ControlStyles.AllPaintingInWmPaint,true);
            SetStyle(ControlStyles.DoubleBuffer,true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer,true);
            SetStyle(ControlStyles.ResizeRedraw,true);
            SetStyle(ControlStyles.Selectable,true);
            SetStyle(ControlStyles.SupportsTransparentBackColor,true);
            SetStyle(ControlStyles.UserPaint,true);
            UpdateStyles();
            // GetBackColor hands this colour to the image composer as long as it is not
            // Transparent.
            this.BackColor = mButtonBackColor;
            
        }
        #endregion 构造

        #region 属性访问
        /// <summary>
        /// 获取或设置线条样式
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(LineStyles), "RLine"), Description("线条样式")]
        public LineStyles LineStyle {
            get { return mLineStyle; }
            set {
                mLineStyle = value;
                Invalidate(); // 强制立即重画客户区
            }
        }

        /// <summary>
        /// 获取或设置线条颜色值
        /// </summary>
        [Browsable(true), Description("线条颜色")]
        public Color LineColor {
            get { return _lineColor; }
            // LineColor, LineQty and TextAlign store the value without invalidating, so a new
            // value appears on the next repaint that happens for another reason.
            set { _lineColor = value; }
        }

        /// <summary>
        /// 获取或设置线条数量
        /// </summary>
        [Browsable(true), Description("线条数量")]
        public int LineQty {
            get { return _lineQty; }
            // HLine and VLine draw LineQty + 1 lines. The diagonal styles divide Height by this
            // value.
            set { _lineQty = value; }
        }

        /// <summary>
        /// 获取或设置按钮背景颜色
        /// </summary>
        [Category("按钮背景颜色值")]
        [DefaultValue(typeof(Color), "Black"), Description("按钮背景颜色值")]
        public Color ButtonBackColor {
            get { return mButtonBackColor; }
            set {
                mButtonBackColor = value;
                Invalidate();// 强制立即重画客户区
            }
        }
        /// <summary>
        /// 获取或设置文本字体
        /// </summary>
        [Category("总额字体")]
        [Browsable(true)]
        [DefaultValue(typeof(Font), "微软雅黑"), Description("总额字体")]
        public Font AmtFont {
            get { return mAmtFont; }
            set {
                mAmtFont = value;
                Invalidate(); // 强制立即重画客户区
            }
        }
        /// <summary>
        /// 获取或设置文本
        /// </summary>
        public String sale_amt {
            get { return _sale_amt; }
            set { _sale_amt = value; Invalidate();/*强制立即重画客户区*/ }
        }
        /// <summary>
        /// 获取或设置金额字体颜色
        /// </summary>
        [Category("金额字体颜色")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "223, 95, 25"), Description("金额字体颜色")]
        public Color BakAmt {
            get { return _bakAmt; }
            set { _bakAmt = value; Invalidate(); /*强制立即重画客户区*/ }
        }

        /// <summary>
        /// 获取或设置文本对齐方式
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(ContentAlignment), "MiddleRight"), Description("文本对齐方式")]
        public ContentAlignment TextAlign {
            get { return mTextAlign; }
            set { mTextAlign = value; }
        }
       
        /// <summary>
        /// 线宽度
        /// </summary>
        [Description("线宽度，为了更好的显示效果，请使用偶数")]
        [Category("自定义")]
        public int LineWidth {
            get {
                return m_lineWidth;
            }
            set {
                // LineWidth, NumWidth and NumHeight are read only when SetAmt composes an image.
                // Refresh repaints the existing bitmap, so new values show after the next SetAmt
                // call.
                m_lineWidth = value;
                Refresh();
            }
        }
        /// <summary>
        /// 数字宽度
        /// </summary>
        [Description("单个控件宽度")]
        [Category("自定义")]
        public int NumWidth {
            get { return m_numWidth; }
            set {
                m_numWidth = value;
                Refresh();
            }
        }
        /// <summary>
        /// 数字高度
        /// </summary>
        [Description("单个控件高度")]
        [Category("自定义")]
        public int NumHeight {
            get {
                return m_numHeight;
            }
            set {
                m_numHeight = value;
                Refresh();
            }
        }
        /// <summary>
        /// 显示类型
        /// </summary>
        [Category("自定义")]
        [Browsable(true)]
        [DefaultValue(typeof(AmtImageType), "None"), Description("金额显示类型")]
        public AmtImageType AmtImageType {
            get { return mAmtImageType; }
            // The paint handler switches mode at once, but the amount is rebuilt for the new mode
            // only by the next SetAmt. Until then, None mode draws the last sale_amt as text.
            set { mAmtImageType = value; Refresh(); }
        }

        #endregion 属性访问

        #region 对象销毁

        // 覆盖dispose方法以清除组件列表。
        protected override void Dispose(bool disposing) {
            if(disposing) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion 对象销毁

        #region 自动产生代码
        // 注: 以下过程是 Windows 窗体设计器所必需的
        // 可以使用 Windows 窗体设计器修改此过程。
        // 不要使用代码编辑器修改它。

        private System.ComponentModel.Container components = null;
       
        private void InitializeComponent() {
            this.SuspendLayout();
            this.Name = "UserAmt";
            this.Size = new System.Drawing.Size(180, 80);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.VistaButton_Paint);
            this.ResumeLayout(false);
        }
        #endregion

        #region 绘制
        private void VistaButton_Paint(object sender,PaintEventArgs e) {
            Graphics pe = e.Graphics;
            ControlExHelper.SetGDIHigh(pe);
            Image _img = this.BackgroundImage;
            //存在背景图片，且显示类型不是直接以背景图片显示，则绘制背景图片，如果是None，则它
            //是根据背景图片中的数字图片合成的一张图片
            if(_img != null && AmtImageType != AmtImageType.None) {
                Rectangle destRect = new Rectangle(0,0,this.Width,this.Height);
                pe.DrawImage(_img,destRect);
            }
            //交易金额的绘制
            if(AmtImageType == AmtImageType.None) {
                DrawAmt(pe);
            }

            //线条
            DreawLine( pe );
        }

        /// <summary>
        /// 绘制线条
        /// </summary>
        /// <param name="pe"></param>
        private void DreawLine(Graphics pe) {
            decimal _Distance = 1;
            Pen _pen = new Pen(_lineColor,1);
            switch(mLineStyle) {
                case LineStyles.HLine://横线
                    int LineQty;
                    // The integer division runs before the cast. Height 80 with 3 lines gives a
                    // spacing of 20 and four lines at y 20, 40, 60 and 80, the last one on the
                    // bottom edge.
                    LineQty = _lineQty + 1;
                    _Distance =(decimal)(this.Height / LineQty);
                    for( int i = 1;i <= LineQty; i++ ) {
                        pe.DrawLine(_pen,new Point(0,(Convert.ToInt32((i * _Distance )))),
                                new Point(this.Width,Convert.ToInt32((i * _Distance))));
                    }
                    break;
                case LineStyles.VLine:
                    int iLineQty;
                    iLineQty = _lineQty + 1;
                    _Distance = (decimal)(this.Width / iLineQty);
                    // Starting at 1 leaves the left edge clear. Width 180 with 3 lines
                    // gives x 45, 90, 135 and 180, the last one on the right edge.
                    for (int i = 1; i <= iLineQty; i++) {
                        pe.DrawLine(_pen, new Point(Convert.ToInt32((i * _Distance)), 0),
                                new Point(Convert.ToInt32(i * _Distance), this.Height));
                    }
                    break;
                
                case LineStyles.LLine:
                    // LineQty 0 draws no diagonals. LineQty must be no greater than Height for the
                    // diagonal styles: a spacing of 0 makes the width division below throw.
                    if (_lineQty == 0)
                        break;
                    // Height 80 with 3 lines gives a spacing of 26, and iW = 7 for width 180. The
                    // first loop cuts across the top-left corner, from (26,0)-(0,26) up to
                    // (78,0)-(0,78). The second loop continues from (104,0)-(26,80) to
                    // (260,0)-(182,80), so the outer lines run past the right edge and are
                    // clipped.
                    _Distance =(decimal)(this.Height / _lineQty );
                    int iQty = _lineQty;
                    int iW = Convert.ToInt32( ( (decimal)this.Width / (decimal)_Distance) );
                    for( int i = 1;i <= iQty ; i++ ) {
                        pe.DrawLine(_pen , new Point(Convert.ToInt32(i*_Distance),0) ,new Point(0,Convert.ToInt32(i*_Distance)) );
                    }
                    for( int j = 1; j <= iW; j++ ) {
                        pe.DrawLine(_pen , new Point(Convert.ToInt32((j + iQty)*_Distance),0) ,new Point(Convert.ToInt32(j * _Distance),this.Height) );
                    }

                    break;
                case LineStyles.RLine:
                    // The int division runs before the cast. Height 80 with 3 lines gives spacing
                    // 26, and W = Convert.ToInt32(180 / 26m) = 7 for width 180. The first loop
                    // fills the lower-left corner, from (0,52)-(26,80) up to (0,0)-(78,80). The
                    // second loop starts on the top edge at x 26, 52 … 182. LineQty 0 draws none.
                    if (_lineQty == 0)
                        break;
                    _Distance =(decimal)(this.Height / _lineQty );
                    int Qty = _lineQty;
                    int W = Convert.ToInt32( ( (decimal)this.Width / (decimal)_Distance) );
                    for( int i = 1;i <= Qty ; i++ ) {
                        pe.DrawLine(_pen , new Point(0,Convert.ToInt32((Qty - i)*_Distance)) ,new Point(Convert.ToInt32(i*_Distance),this.Height) );
                    }
                    for( int j = 1; j <= W; j++ ) {
                        pe.DrawLine(_pen , new Point(Convert.ToInt32((j)*_Distance),0) ,new Point(Convert.ToInt32((j + Qty) * _Distance),this.Height) );
                    }

                    break;
            }
            // A new pen is created and released on every paint.
            _pen.Dispose();

        }

        /// <summary>
        /// 绘制交易金额
        /// </summary>
        /// <param name="g"></param>
        private void DrawAmt(Graphics g) {
            // The layout rectangle is only as tall as the measured text and is centred vertically,
            // so the vertical part of TextAlign barely moves the text, while the horizontal part
            // uses the full width. Height 80 and a text height of 25 give a rectangle at y 28
            // (27.5 rounded to even) with height 25.
            SizeF _size = new SizeF(g.MeasureString(_sale_amt, mAmtFont));
            StringFormat _sF = StringFormatAlignment( TextAlign );

            Rectangle _rect = new Rectangle(0,Convert.ToInt32((this.Height - _size.Height)/2),
                this.Width,Convert.ToInt32( _size.Height ));
            SolidBrush _brush = new SolidBrush( _bakAmt );
            g.DrawString(_sale_amt,mAmtFont,_brush, _rect,_sF);
            // The brush and the StringFormat built for this call are released once the text is
            // drawn.
            _brush.Dispose();
            _sF.Dispose();

        }
        /// <summary>
        /// 依据ContentAlignment转换成StringFormat对齐方式
        /// </summary>
        /// <param name="textalign">ContentAlignment枚举值</param>
        /// <returns>StringFromatString </returns>
        private StringFormat StringFormatAlignment(ContentAlignment textalign) {
            // Builds a new StringFormat: LineAlignment comes from the row of the alignment and
            // Alignment from its column. The caller owns the result and must dispose it. A value
            // outside the nine alignments leaves both settings at the StringFormat defaults.
            StringFormat _StrFormat = new StringFormat();
            switch(textalign) {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    _StrFormat.LineAlignment=StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    _StrFormat.LineAlignment=StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    _StrFormat.LineAlignment=StringAlignment.Far;
                    break;
            }
            switch(textalign) {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    _StrFormat.Alignment=StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    _StrFormat.Alignment=StringAlignment.Center;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    _StrFormat.Alignment=StringAlignment.Far;
                    break;
            }
            return _StrFormat;
        }

        #endregion 绘制

        #region 金额函数

        /// <summary>
        /// 设置金额值
        /// </summary>
        /// <param name="KeyValue">需要显示的金额</param>
        public void SetAmt(String KeyValue, string Currency = "") {
            // Any exception from the composer or the setters is written to the log and swallowed,
            // so the caller gets no error and the earlier text or image stays in place.
            try {
                if (this.AmtImageType == AmtImageType.None) {
                    // A blank Currency shows KeyValue unchanged. Otherwise the symbol returned by
                    // GetCurrencySymbol is placed in front of it.
                    if (string.IsNullOrWhiteSpace(Currency)) {
                    	sale_amt = KeyValue;    
                    } else {
                        Currency = CreateAmtImage.GetCurrencySymbol(Currency);
                        sale_amt = Currency + KeyValue;
                    }
                        
                } else {
                    // The bitmap is built at the control's current Width and Height. After a
                    // resize, the paint handler stretches the old bitmap until SetAmt runs again.
                    // Currency is passed here unconverted.
                    Bitmap bmp = CreateAmtImage.Create(KeyValue, new CreateAmtImageParam {
                        AmtTextAlign = this.TextAlign,
                        AmtType = this.AmtImageType,
                        BackColor = GetBackColor(),
                        Font = this.AmtFont,
                        ForeColor = this.BakAmt,
                        Height = this.Height,
                        Width = this.Width,
                        RightToLeft = this.RightToLeft == RightToLeft.Yes,
                        LineWidth = LineWidth,
                        NumWidth = NumWidth,
                        NumHeight = NumHeight
                    }, Currency);
                    // The new bitmap is installed as BackgroundImage before the old one is
                    // disposed, so the control never points at a disposed image. The identity
                    // check skips disposal when Create returns the same object.
                    Bitmap oldBmp = mAmtBmp;
                    mAmtBmp = bmp;
                    this.BackgroundImage = bmp;
                    if (oldBmp != null && oldBmp != bmp) {
                        oldBmp.Dispose();
                    }
                    // sale_amt records the raw value without a currency, and its setter triggers
                    // the repaint.
                    sale_amt = KeyValue;
                }
            }
            catch(Exception ex) {
                Log.WriteLog(typeof(UserAmt) , ex );
            }
        }
        /// <summary>
        /// 获取背景颜色，如果当前颜色是transparent,则回溯5级父控件，直到获取到颜色
        /// 为止，如果没有找到，则返回白色
        /// </summary>
        /// <returns></returns>
        private Color GetBackColor() {
            // The constructor sets BackColor to the button colour, so the walk up the parents runs
            // only after a host sets Transparent. If this control and its parent are Transparent
            // and the grandparent is solid, the grandparent's colour is returned on the second
            // pass. More than five transparent ancestors, or reaching a control with no parent,
            // yields white.
            if(this.BackColor != Color.Transparent) {
                return this.BackColor;
            }
            Color c = Color.White;
            //尝试5级，尝试不到，返回white颜色
            try {
                Control _Control = this;
                for( int i=0;i< 5; i ++ ) {
                    if(_Control.Parent != null) {
                        _Control = _Control.Parent;
                        if(_Control.BackColor != Color.Transparent) {
                            return _Control.BackColor;
                        }
                    } else {
                        return c;
                    }
                }

                return c;
            }
            catch(Exception) {

                return c;
            }

        }

        #endregion 金额函数

  
    }
}
