/*
 * A PictureBox-based button that paints its own rounded background, text and an optional border
 * line, and acts as one member of a radio-style group. Clicking sets Checked on this control and
 * clears it on every other BtnStateEx with the same parent. The Checked setter copies the got or
 * lost colours into BackColor and ForeColor through DrawBack, then asks for a repaint. OnPaint
 * fills the path from RoundRect in the got or lost colour, draws the text with a StringFormat from
 * StringFormatAlignment, and draws the border chosen by BorderType. The appearance setters store
 * their value and invalidate, so a change shows on the next paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    public class BtnStateEx : PictureBox
    {
        #region ButtonRoundEdge 用于自定义圆角按钮

        /// <summary>
        /// 按钮上显示的文本
        /// </summary>
        private String mText;

        /// <summary>
        /// 幅度
        /// </summary>
        private int mCornerRadius = 8;

        /// <summary>
        /// 状态 true被选中 false 未被选中 
        /// </summary>
        private bool _checked = false;

        /// <summary>
        /// 离开选中文本颜色
        /// </summary>
        private Color mLostForeColor = Color.Black;

        /// <summary>
        /// 选中文本颜色
        /// </summary>
        private Color mGotForeColor = Color.White;

        /// <summary>
        /// 选择之后背景颜色
        /// </summary>
        private Color mButtonGotColor = Color.Black;

        /// <summary>
        /// 离开选择之后背景颜色
        /// </summary>
        private Color mButtonLostColor = Color.Black;

        /// <summary>
        /// 文本对齐方式
        /// </summary>
        private System.Drawing.ContentAlignment mTextAlign = ContentAlignment.MiddleCenter;
        #endregion

        #region BorderType 用于绘制边框线
        /// <summary>
        /// 边框绘制类型
        /// </summary>
        private System.Windows.Forms.DockStyle _borderType = DockStyle.None;

        /// <summary>
        /// 边框颜色
        /// </summary>
        private Color _borderColor = Color.FromArgb(78, 78, 78);

        /// <summary>
        /// 边框边距
        /// </summary>
        private int _gap = 2;

        #endregion

        /// <summary>
        /// Holds the container created by InitializeComponent; Dispose releases it together with
        /// the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///    构造函数
        /// </summary>
        public BtnStateEx()
        {
            // The container is created before the paint styles are set.
            InitializeComponent();


            // 获取控件的用户绘制样式，以确定控件绘制要素。 
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            //通知控件对自己的图形缓冲，而不是直接绘制到屏幕上。   
            SetStyle(ControlStyles.DoubleBuffer, true);
            //控件先绘制到缓冲区，再输出到屏幕上，以减少闪烁。 
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            //控件大小改变时重绘整个控件   
            SetStyle(ControlStyles.ResizeRedraw, true);
            //指示控件是否可接收焦点。 
            SetStyle(ControlStyles.Selectable, true);
            //获取控件是否支持 Alpha 通道透明的背景颜色。  
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            //指示控件是否将自己绘制到屏幕上。   
            SetStyle(ControlStyles.UserPaint, true);

            // UpdateStyles applies the flags set above. UserPaint with AllPaintingInWmPaint sends
            // all drawing through OnPaint, and SupportsTransparentBackColor allows DrawBackground
            // to set BackColor to Transparent.
            UpdateStyles();//通知     
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="container">承载控件的项目</param>
        public BtnStateEx(IContainer container)
        {
            // This overload registers the control with the given container, so the container
            // disposes it. It does not set the paint styles that the parameterless constructor
            // sets.
            container.Add(this);
            InitializeComponent();
        }

        #region ButtonRoundEdge 用于自定义圆角按钮

        /// <summary>
        /// 获取或设置边缘幅度
        /// </summary>
        [Browsable(true), Description("按钮幅度")]
        public int CornerRadius
        {
            get { return mCornerRadius; }
            set
            {
                // There is no range check: the value goes straight to RoundRect as the size of all
                // four corners, and 0 gives square corners.
                mCornerRadius = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 是否选中
        /// </summary>
        [Category("按钮状态，true选择，false 不选择"), Browsable(true), DefaultValue(typeof(bool), "false"), Description("文本颜色.")]
        public bool Checked
        {
            get { return _checked; }
            set
            {
                // Setting the same value still runs DrawBack and repaints. DrawText paints with
                // ForeColor, which only DrawBack sets, so a new GotForeColor or LostForeColor
                // reaches the text the next time Checked is assigned.
                _checked = value;
                DrawBack();
                Invalidate();
            }
        }

        /// <summary>
        /// 离开文本颜色
        /// </summary>
        [Category("Text"), Browsable(true), DefaultValue(typeof(Color), "Black"), Description("离开之后文本颜色")]
        public System.Drawing.Color LostForeColor
        {
            get { return mLostForeColor; }
            set
            {
                // Stored only. It reaches ForeColor through DrawBack when Checked is next set.
                mLostForeColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 选中文本颜色
        /// </summary>
        [Category("Text"), Browsable(true), DefaultValue(typeof(Color), "White"), Description("选择之后文本颜色")]
        public System.Drawing.Color GotForeColor
        {
            get { return mGotForeColor; }
            set
            {
                mGotForeColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 选择之后背景颜色
        /// </summary>
        [Category("按钮选择之后背景颜色值")]
        [DefaultValue(typeof(Color), "Black")]
        [Description("按钮选择之后背景颜色值")]
        public System.Drawing.Color ButtonGotColor
        {
            get { return mButtonGotColor; }
            set
            {
                // DrawBackground reads this at paint time, so the fill changes on the repaint this
                // setter requests.
                mButtonGotColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 离开选择之后背景颜色
        /// </summary>
        [Category("离开选择之后背景颜色值")]
        [DefaultValue(typeof(Color), "Black")]
        [Description("离开选择之后背景颜色值")]
        public System.Drawing.Color ButtonLostColor
        {
            get { return mButtonLostColor; }
            set
            {
                mButtonLostColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 文本内容
        /// </summary>
        [Category("Text")]
        [Description("按钮上显示的文本.")]
        public string ButtonText
        {
            get { return mText; }
            set
            {
                mText = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 获取或设置文本在控件中的对齐方式。
        /// </summary>
        [Category("Text"), DefaultValue(typeof(ContentAlignment), "Text"), Description("文本对齐方式")]
        public ContentAlignment TextAlign
        {
            get { return mTextAlign; }
            set
            {
                // StringFormatAlignment turns this into a StringFormat on every paint.
                mTextAlign = value;
                Invalidate();
            }
        }
        #endregion

        #region 边框
        [Browsable(true), Description("显示边框")]
        public DockStyle BorderType
        {
            // Only Top, Left, Right, Bottom and Fill draw anything in DrawLine; any other value
            // draws no border.
            set { _borderType = value; Invalidate(); }
            get { return _borderType; }
        }

        [Browsable(true), Description("边框颜色")]
        public Color BorderColor
        {
            set { _borderColor = value; Invalidate(); }
            get { return _borderColor; }
        }

        [Browsable(true), Description("边框边距")]
        public int Grp
        {
            get { return _gap; }
            // Grp is the gap DrawLine takes off the far edges, and for Fill the inset it uses on
            // every side.
            set { _gap = value; Invalidate(); }
        }
        #endregion

        protected override void OnClick(EventArgs e)
        {
            // Checked is set before the siblings are cleared and before base.OnClick. Click
            // handlers therefore see this button checked and the others unchecked.
            Checked = true;
            // Only BtnStateEx controls in the same Parent.Controls take part, so buttons under
            // another parent keep their state.
            foreach (BtnStateEx b in Parent.Controls.OfType<BtnStateEx>())
                if (b != this)
                    b.Checked = false;

            base.OnClick(e);
        }


        #region ButtonRoundEdge 用于自定义圆角按钮

        /// <summary>
        /// DrawBack copies the colours for the current state into the inherited BackColor and
        /// ForeColor. DrawBackground later replaces BackColor with Transparent when it paints the
        /// rounded fill.
        /// </summary>
        private void DrawBack()
        {
            if (Checked)
            {
                BackColor = this.mButtonGotColor;
                ForeColor = this.GotForeColor;
            }
            else
            {
                BackColor = this.mButtonLostColor;
                ForeColor = this.LostForeColor;
            }

        }

        private void DrawText(Graphics g)
        {
            using (StringFormat sf = StringFormatAlignment(TextAlign))
            using (var brush = new SolidBrush(ForeColor))
            {
                // The text box is inset 8 pixels at left and top and 9 at right and bottom. For
                // example, a 100x40 control gives an 83x23 box from (8,8) to (91,31), and
                // DrawString wraps and clips the text inside it.
                var r = new Rectangle(8, 8, Width - 17, Height - 17);
                g.DrawString(mText, Font, brush, r, sf);
            }
        }


        private void DrawLine(Graphics pe)
        {
            // The using statement covers the whole switch, so the pen is disposed after whichever
            // line is drawn.
            using (Pen p = new Pen(_borderColor, 1))
            switch (_borderType)
            {
                case DockStyle.Top:
                    // Top, Left and Bottom lines start at 0 and are shortened by the gap at the
                    // far end. With Width 100 and Grp 2, the top line runs from x 0 to 98.
                    pe.DrawLine(p, 0, 0, Width - _gap, 0);
                    break;
                case DockStyle.Left:
                    pe.DrawLine(p, 0, 0, 0, Height - _gap);
                    break;
                case DockStyle.Right:
                    // Right and Bottom lines sit Grp pixels in from the right or bottom edge, not
                    // on it.
                    pe.DrawLine(p, Width - _gap, 0, Width - _gap, Height - _gap);
                    break;
                case DockStyle.Bottom:
                    pe.DrawLine(p, 0, Height - _gap, Width - _gap, Height - _gap);
                    break;
                case DockStyle.Fill:
                    // Fill insets by the gap on all four sides. At 100x40 with Grp 2 the rectangle
                    // runs from (2,2) to (98,38).
                    pe.DrawRectangle(p, _gap, _gap, Width - _gap * 2, Height - _gap * 2);
                    break;

            }
        }


        /// <summary>
        /// Builds a new StringFormat from the two halves of a ContentAlignment: the row picks
        /// LineAlignment (vertical) and the column picks Alignment (horizontal). For example,
        /// BottomRight gives Far and Far. A value outside the nine cases leaves both at their
        /// default, Near. The caller owns the result and must dispose it, as DrawText does with
        /// using.
        /// </summary>
        private StringFormat StringFormatAlignment(ContentAlignment textalign)
        {
            StringFormat sf = new StringFormat();
            //垂直
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    sf.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    sf.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    sf.LineAlignment = StringAlignment.Far;
                    break;
            }

            //水平
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    sf.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    sf.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    sf.Alignment = StringAlignment.Far;
                    break;
            }
            return sf;
        }

        /// <summary>
        /// 绘制圆角背景、文本和边框
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics grs = e.Graphics;
            grs.SmoothingMode = SmoothingMode.AntiAlias;  //消除模糊
            grs.InterpolationMode = InterpolationMode.HighQualityBicubic; //得到了较高的图像和呈现质量。
            // The rounded fill and the border are drawn only when neither BackgroundImage nor
            // Image is set. When either is set, this method draws only the text.
            if (this.BackgroundImage == null && Image == null)
                DrawBackground(grs, Checked);

            // Order matters: the text goes over the fill, and the border comes last so it lies on
            // top of both.
            DrawText(grs);

            if (this.BackgroundImage == null && Image == null)
                DrawLine(grs);
        }


        private void DrawBackground(Graphics g, bool flag)
        {
            // 背景
            Rectangle btnRect = this.ClientRectangle;
            // Shrinking by one pixel keeps the right and bottom edges of the anti-aliased path
            // inside the client area. A 100x40 control gives a path over 0,0,99,39.
            btnRect.Width--;
            btnRect.Height--;

            // The same CornerRadius is used for all four corners.
            using (GraphicsPath path = RoundRect(btnRect, mCornerRadius, mCornerRadius, mCornerRadius, mCornerRadius))
            {
                // The flag is Checked as passed from OnPaint and picks the got or lost fill
                // colour.
                if (flag)
                {
                    using (SolidBrush border = new SolidBrush(this.ButtonGotColor))
                    {
                        // With BackColor cleared, the area outside the rounded path shows the
                        // parent, so the corners look cut away.
                        BackColor = Color.Transparent;
                        g.FillPath(border, path);
                    }
                }
                else
                {
                    using (SolidBrush border = new SolidBrush(this.ButtonLostColor))
                    {
                        BackColor = Color.Transparent;
                        g.FillPath(border, path);
                    }
                }
            }
        }


        /// <summary>
        /// Each corner is a cubic Bezier whose first control point sits on the rectangle corner and
        /// whose second equals its end point. Each curve starts r in from the corner on one edge
        /// and ends r in on the next. With 0,0,99,39 and r 8, the top-left curve runs from (0,8) to
        /// (8,0) and the top edge from (8,0) to (91,0). Segments go clockwise, and FillPath closes
        /// the last line back to the start. The caller disposes the path.
        /// </summary>
        private GraphicsPath RoundRect(RectangleF r, float r1, float r2, float r3, float r4)
        {
            //r1左上角弧线 r2 右上角弧线 r3 右下角弧线 r4 左下角弧线
            float tlx = r.X;
            float tly = r.Y;
            float w = r.Width;
            float h = r.Height;

            GraphicsPath path = new GraphicsPath();
            path.AddBezier(tlx, tly + r1, tlx, tly, tlx + r1, tly, tlx + r1, tly); //左上角
            path.AddLine(tlx + r1, tly, tlx + w - r2, tly); //上边线
            path.AddBezier(tlx + w - r2, tly, tlx + w, tly, tlx + w, tly + r2, tlx + w, tly + r2);  //右上角
            path.AddLine(tlx + w, tly + r2, tlx + w, tly + h - r3); //右边线
            path.AddBezier(tlx + w, tly + h - r3, tlx + w, tly + h, tlx + w - r3, tly + h, tlx + w - r3, tly + h); //右下角
            path.AddLine(tlx + w - r3, tly + h, tlx + r4, tly + h);  //下边线
            path.AddBezier(tlx + r4, tly + h, tlx, tly + h, tlx, tly + h - r4, tlx, tly + h - r4);   //左下角
            path.AddLine(tlx, tly + h - r4, tlx, tly + r1);   //最左边线
            return path;
        }

        #endregion


        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on explicit disposal, then lets the base release the
            // control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only creates the container; the parameterless constructor calls this before setting
        /// styles.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
