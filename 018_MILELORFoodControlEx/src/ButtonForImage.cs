/*
 * A touch-screen WinForms button that draws itself: a rounded background filled with BackColor, an
 * optional image, a caption, and an optional one-pixel border. VistaButton_Paint draws these
 * layers in that order, so each later layer paints over the earlier ones. DrawIcon and
 * ItemDrawText share one vertical layout for the image and text, and both handle only the Top and
 * Left values of ImageDock. Most property setters call Invalidate so the next paint picks up the
 * change. Hover and focus events switch BackColor between GotColor and LostColor, which repaints
 * the background.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// 这是用于触摸屏的按钮控件。
    /// 容易使用，拖动带有图片的文字。
    /// </summary>    
    /// <remarks>
    /// 自定义按钮,除了上部有图片,下部有文字的情况.
    /// </remarks> 
    public class ButtonForImage : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Standard dispose pattern: managed components are released only when disposing is true,
        /// then the base control cleans up its window handle.
        /// </summary>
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
        /// Sets the default size of 180 by 80 and hooks Paint to VistaButton_Paint; without that
        /// hook nothing custom would be drawn.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "ButtonForImage";
            this.Size = new System.Drawing.Size(180, 80);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.VistaButton_Paint);
            this.ResumeLayout(false);
        }

        #region "1 公共函数"

        /// <summary>
        /// UserPaint with AllPaintingInWmPaint and double buffering lets the control paint
        /// everything itself without flicker. ResizeRedraw repaints on every resize, since the
        /// layout depends on Width and Height. Selectable lets the control take focus, so the focus
        /// handlers below can fire. SupportsTransparentBackColor allows a transparent BackColor.
        /// UpdateStyles applies the flags.
        /// </summary>
        public ButtonForImage()
        {
            this.InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.UpdateStyles();
        }

        #region 1-1 属性

        /// <summary>
        /// Only Top (image centred above the text) and Left (image at the left edge, text
        /// right-aligned) are laid out; any other value draws neither the image nor the text.
        /// </summary>
        private DockStyle mImageDock = DockStyle.Top;

        /// <summary>
        /// 图片停靠位置。
        /// </summary>
        /// <value>新属性值。</value>
        [Browsable(true)]
        public DockStyle ImageDock
        {
            get { return mImageDock; }
            set { mImageDock = value; this.Invalidate(); }
        }

        private Image mBackImage = null;

        /// <summary>
        /// 按钮的背景图片。
        /// </summary>
        /// <remarks>
        /// 按钮的背景图片。
        /// </remarks>
        [Description("背景图片")]
        [Browsable(true)]
        [Category("Text")]
        [DefaultValue(typeof(Image), "图片")]
        public Image BackImage
        {
            get { return mBackImage; }
            // A null assignment is ignored, so once an image is set it cannot be cleared through
            // this property.
            set
            {
                if (value != null)
                {
                    mBackImage = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Used only for drawing the caption; the layout height in ItemDrawText and DrawIcon is
        /// measured with the control's Font instead.
        /// </summary>
        private Font mTextFont = new Font("黑体", 11, FontStyle.Regular);

        [Description("文字字体.")]
        [Category("Text")]
        [DefaultValue(typeof(Font), "黑体")]
        [Browsable(true)]
        public Font TextFont
        {
            get { return mTextFont; }
            set
            {
                mTextFont = value;
                this.Invalidate();
            }
        }

        private Color _FontColor = Color.FromArgb(255, 255, 255);
        [Description("文字颜色")]
        [Browsable(true)]
        public Color FontColor
        {
            get { return _FontColor; }
            set { _FontColor = value; this.Invalidate(); }
        }
        /// <summary>
        /// Reuses DockStyle to pick the border: a single edge for Top, Left, Right or Bottom, a
        /// full rectangle for Fill, and nothing for None.
        /// </summary>
        private DockStyle _borderType = DockStyle.None;
        [Description("显示边框")]
        [Browsable(true)]
        public DockStyle BorderType
        {
            get { return _borderType; }
            set
            {
                _borderType = value;
                this.Invalidate();
            }
        }

        private Color _borderColor = Color.FromArgb(204, 196, 194);
        [Description("边框颜色")]
        [Browsable(true)]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; this.Invalidate(); }
        }
        /// <summary>
        /// Inset in pixels that DreawLine subtracts from the far ends of the border lines, or from
        /// every side for Fill.
        /// </summary>
        private int _gap = 1;
        [Description("边框内距离")]
        [Browsable(true)]
        public int Grp
        {
            get { return _gap; }
            // Unlike the other setters this does not invalidate, so a new value shows only on the
            // next repaint.
            set { _gap = value; }
        }

        private string mText = string.Empty;

        /// <summary>
        /// 按钮上显示的文本。
        /// </summary>
        /// <remarks>
        /// 按钮上显示的文本。
        /// </remarks>
        [Description("按钮上显示的文本.")]
        [Category("Text")]
        public string ButtonText
        {
            get { return mText; }
            set
            {
                mText = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Background colour set on mouse hover and on gaining focus.
        /// </summary>
        private Color _GotColor = Color.FromArgb(251, 187, 146);
        [Description("按钮选择之后背景颜色值")]
        [Category("按钮选择之后背景颜色值")]
        public Color GotColor
        {
            get { return _GotColor; }
            set
            {
                _GotColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Background colour set on mouse leave and on losing focus.
        /// </summary>
        private Color _LostColor = Color.FromArgb(204, 196, 194);
        [Description("按钮失去焦点之后背景颜色值")]
        [Category("按钮失去焦点之后背景颜色值")]
        public Color LostColor
        {
            get { return _LostColor; }
            set
            {
                _LostColor = value;
                this.Invalidate();
            }
        }
        #endregion


        #region 1-2 函数

        /// <summary>
        /// Maps a ContentAlignment to a StringFormat: the first switch sets the vertical
        /// LineAlignment and the second sets the horizontal Alignment. The caller owns the returned
        /// StringFormat and must dispose it.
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


        /// <summary>
        /// Draws the caption in the area the image leaves free, using the image size, or 0 by 0
        /// when there is no image, to offset the text rectangle.
        /// </summary>
        private void ItemDrawText(System.Drawing.Graphics g)
        {
            int imgWidth = 0;
            int imgHeight = 0;
            int width = 0;
            int height = 0;

            int x = 0;
            int y = 0;

            if (mBackImage != null)
            {
                imgWidth = mBackImage.Width;
                imgHeight = mBackImage.Height;
            }

            // Only the height is used later, for the Top layout; it is measured with the control's
            // Font.
            width = Convert.ToInt32(g.MeasureString(ButtonText, this.Font).Width);
            height = Convert.ToInt32(g.MeasureString(ButtonText, this.Font).Height);

            switch (mImageDock)
            {
                case DockStyle.Left:
                    // The text rectangle starts right after the image width and fills the
                    // remaining width. MiddleRight alignment puts the text against the right edge,
                    // centred vertically.
                    x = imgWidth;
                    y = 0;

                    var format = StringFormatAlignment(ContentAlignment.MiddleRight);
                    Rectangle rectArea = new Rectangle(x, y, this.Width - imgWidth, this.Height);
                    using (SolidBrush textBrush = new SolidBrush(_FontColor))
                        g.DrawString(mText, TextFont, textBrush, rectArea, format);
                    format.Dispose();

                    break;
                case DockStyle.Top:
                    //' TopCenter
                    x = 0;
                    // Centres the image and text block vertically and adds 2 pixels below the
                    // image. Example: Height 80, image 32 high, text 18 high gives y = 32 + (80 -
                    // 32 - 18) / 2 + 2 = 49.
                    y = imgHeight + (this.Height - imgHeight - height) / 2 + 2;
                    format = StringFormatAlignment(ContentAlignment.TopCenter);
                    rectArea = new Rectangle(new Point(x, y), new Size(this.Width, this.Height - imgHeight));
                    using (SolidBrush textBrush = new SolidBrush(_FontColor))
                        g.DrawString(mText, TextFont, textBrush, rectArea, format);
                    format.Dispose();
                    break;
            }
        }

        /// <summary>
        /// Draws the image at its own pixel size, with no scaling. Its position must match
        /// ItemDrawText's layout so the two don't overlap.
        /// </summary>
        private void DrawIcon(System.Drawing.Graphics g)
        {
            Rectangle rectArea = default(Rectangle);
            //'图像坐标
            int x = 0;
            int y = 0;
            if (mBackImage != null)
            {
                switch (mImageDock)
                {
                    case DockStyle.Top:
                        // Example: Width 180, a 32 by 32 image, text 18 high and Height 80 give x
                        // = (180 - 32) / 2 = 74 and y = (80 - 32 - 18) / 2 = 15. The image then
                        // spans rows 15 to 47, and the text starts at row 49. Integer division
                        // rounds each offset down.
                        x = (this.Width - mBackImage.Width) / 2;
                        y = (this.Height - mBackImage.Height - Convert.ToInt32(g.MeasureString(ButtonText, this.Font).Height)) / 2;

                        rectArea = new Rectangle(new System.Drawing.Point(((int)x), ((int)y)),
                                                    new System.Drawing.Size(((int)mBackImage.Width), ((int)mBackImage.Height)));
                        g.DrawImage(mBackImage, rectArea);
                        break;
                    case DockStyle.Left:
                        // For Left the image sits 10 pixels from the left edge and is centred
                        // vertically.
                        x = 10;
                        y = (this.Height - mBackImage.Height) / 2;
                        rectArea = new Rectangle(new System.Drawing.Point(((int)x), ((int)y)),
                                                    new System.Drawing.Size(((int)mBackImage.Width), ((int)mBackImage.Height)));
                        g.DrawImage(mBackImage, rectArea);
                        break;
                }
            }
        }

        /// <summary>
        /// Order matters: the background fill comes first so that the image, text and border stay
        /// visible on top of it.
        /// </summary>
        private void VistaButton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            // Antialiasing smooths the rounded background edges, and bicubic interpolation applies
            // whenever DrawImage resamples.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            DrawBackground(g);
            DrawIcon(g);
            ItemDrawText(g);
            DreawLine(g);
        }

        /// <summary>
        /// Draws the border chosen by BorderType with a one-pixel pen, which is disposed before
        /// returning.
        /// </summary>
        private void DreawLine(Graphics pe)
        {
            Pen p = new Pen(_borderColor, 1);

            switch (_borderType)
            {
                case DockStyle.Top:
                    // The single edges start at 0 and end _gap pixels short of the far side.
                    pe.DrawLine(p, 0, 0, this.Width - _gap, 0);
                    break;
                case DockStyle.Left:
                    pe.DrawLine(p, 0, 0, 0, this.Height - _gap);
                    break;
                case DockStyle.Right:
                    pe.DrawLine(p, this.Width - _gap, 0, this.Width - _gap, this.Height - _gap);
                    break;
                case DockStyle.Bottom:
                    pe.DrawLine(p, 0, this.Height - _gap, this.Width - _gap, this.Height - _gap);
                    break;
                case DockStyle.Fill:
                    // Example: Width 180, Height 80, _gap 1 gives a rectangle at (1, 1) of 178 by
                    // 78, whose right and bottom lines fall on x 179 and y 79.
                    pe.DrawRectangle(p, _gap, _gap, this.Width - 2 * _gap, this.Height - 2 * _gap);
                    break;
            }
            p.Dispose();
        }
        #endregion



        #region 1-3 事件
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
        }
        /// <summary>
        /// Mouse hover and focus both set GotColor. Leaving with the mouse resets LostColor even
        /// while the control still has focus.
        /// </summary>
        protected override void OnMouseHover(EventArgs e)
        {
            BackColor = _GotColor;
            base.OnMouseHover(e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            BackColor = _LostColor;
            base.OnMouseLeave(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            BackColor = _GotColor;
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            BackColor = _LostColor;
            base.OnLostFocus(e);
        }



        /// <summary>
        /// Corner size in pixels, applied to all four corners of the background.
        /// </summary>
        private int mCornerRadius = 8;
        /// <summary>
        /// 按钮幅度
        /// </summary>
        [Description("按钮幅度")]
        [Browsable(true)]
        public int CornerRadius
        {
            get { return mCornerRadius; }
            set
            {
                mCornerRadius = value;
                this.Invalidate();
            }
        }

        /// <summary>
		/// 绘制背景图像。
		/// </summary>
		/// <param name="g">绘图操作界面。</param>
        private void DrawBackground(System.Drawing.Graphics g)
        {
            // The client rectangle shrinks by one pixel in width and height so the antialiased
            // right and bottom edges of the path stay inside the drawable area.
            Rectangle rect = this.ClientRectangle;
            rect.Width -= 1;
            rect.Height -= 1;

            // Fills with the current BackColor, so the hover and focus colour changes appear here;
            // the outside of the rounded corners is left unpainted.
            using (GraphicsPath path = RoundRect(rect, mCornerRadius, mCornerRadius, mCornerRadius, mCornerRadius))
            {
                using (SolidBrush br = new SolidBrush(this.BackColor))
                {
                    g.FillPath(br, path);
                }
            }
        }

        /// <summary>
        /// Builds a rounded-rectangle outline clockwise from the top-left corner. r1 is the
        /// top-left radius, r2 top-right, r3 bottom-right and r4 bottom-left. Each corner is a
        /// cubic Bezier whose first control point sits on the sharp corner, joined by straight
        /// edges. The caller disposes the returned path.
        /// </summary>
        private GraphicsPath RoundRect(RectangleF r, float r1, float r2, float r3, float r4)
        {

            float x = r.X;
            float y = r.Y;
            float w = r.Width;
            float h = r.Height;

            GraphicsPath gp = new GraphicsPath();
            // For this corner the curve runs from (x, y + r1) to (x + r1, y), pulled towards (x,
            // y); the last control point equals the end point.
            gp.AddBezier(x, y + r1, x, y, x + r1, y, x + r1, y);
            gp.AddLine(x + r1, y, x + w - r2, y);
            gp.AddBezier(x + w - r2, y, x + w, y, x + w, y + r2, x + w, y + r2);
            gp.AddLine(x + w, y + r2, x + w, y + h - r3);
            gp.AddBezier(x + w, y + h - r3, x + w, y + h, x + w - r3, y + h, x + w - r3, y + h);
            gp.AddLine(x + w - r3, y + h, x + r4, y + h);
            gp.AddBezier(x + r4, y + h, x, y + h, x, y + h - r4, x, y + h - r4);
            gp.AddLine(x, y + h - r4, x, y + r1);
            return gp;
        }
        #endregion

        #endregion


    }
}
