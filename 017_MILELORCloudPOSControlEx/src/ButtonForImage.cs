/*
 * Paints a rounded user control that shows an image and a caption, with the image either above the
 * text or at the left, plus an optional edge or rectangle border. The Paint handler wired up in
 * InitializeComponent does all the drawing, in this order: background fill from BackColor, image,
 * caption, border. Hover and focus handlers never paint themselves. They copy GotColor or
 * LostColor into BackColor, and the control's own BackColor change then invalidates and repaints.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace MILELOR.Cloud.POS.ControlEx
{
    public class ButtonForImage : UserControl
    {
        private System.ComponentModel.Container components = null;

        public ButtonForImage()
        {
            // 该调用是 Windows 窗体设计器所必需的。
            InitializeComponent();
            // These flags are set after InitializeComponent. UserPaint with double buffering keeps
            // the full repaint from flickering each time BackColor changes.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.UpdateStyles();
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

        #region 组件设计器生成的代码

        /// <summary>
        /// Gives the control a default 180×80 size and subscribes VistaButton_Paint to Paint.
        /// Without that subscription, none of the custom drawing happens.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.Name = "ButtonForImage";
            this.Size = new System.Drawing.Size(180, 80);
            this.Paint += new System.Windows.Forms.PaintEventHandler(VistaButton_Paint);

            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Only Top and Left are laid out; any other value draws neither the image nor the caption.
        /// </summary>
        System.Windows.Forms.DockStyle mImageDock = System.Windows.Forms.DockStyle.Top;
        /// <summary>
        /// 图片默认停靠边框
        /// </summary>
        [Browsable(true)]
        public DockStyle ImageDock
        {
            get { return mImageDock; }
            set { mImageDock = value; this.Invalidate(); }
        }

        System.Drawing.Image mBackImage = null;   //背景图片

        [Category("Text")]
        [Browsable(true)]
        [DefaultValue(typeof(System.Drawing.Image), "图片")]
        [Description("背景图片")]
        public System.Drawing.Image BackImage
        {

            get { return mBackImage; }
            // Null assignments are ignored, so an image stays in place once it is set.
            set { if (value != null) { mBackImage = value; this.Invalidate(); } }

        }

        System.Drawing.Font mTextFont = new Font("黑体", 11, FontStyle.Regular);
        [Category("Text")]
        [Browsable(true)]
        [DefaultValue(typeof(System.Drawing.Font), "黑体")]
        [Description("文字字体.")]
        public System.Drawing.Font TextFont
        {
            get { return mTextFont; }
            set { mTextFont = value; this.Invalidate(); }
        }

        Color _FontColor = Color.FromArgb(255, 255, 255);
        /// <summary>
        /// 文字颜色
        /// </summary>
        [Browsable(true)]
        [Description("文字颜色")]
        public Color FontColor
        {
            get { return _FontColor; }
            set { _FontColor = value; this.Invalidate(); }
        }

        private DockStyle _borderType = DockStyle.None; /// <summary> /// 显示边框 /// </summary> 
        [Browsable(true)]
        [Description("显示边框")]
        public DockStyle BorderType
        { get { return _borderType; } set { _borderType = value; this.Invalidate(); } }
        private Color _borderColor = Color.FromArgb(204, 196, 194);             ///<summary>///边框颜色///</summary>  
        [Browsable(true)]
        [Description("边框颜色")]
        public Color BorderColor
        { get { return _borderColor; } set { _borderColor = value; this.Invalidate(); } }
        /// <summary>
        /// Inset for the border. Edge lines pull in from the right and bottom, and the Fill
        /// rectangle pulls in on all sides. Example: gap 1 on a 180×80 control draws the Fill
        /// rectangle at (1,1) with size 178×78.
        /// </summary>
        private int _gap = 1; ///<summary>///边框和按钮距离///</summary>
        [Browsable(true)]
        [Description("边框内距离")]
        public int Grp { get { return _gap; } set { _gap = value; } }

        string mText = System.String.Empty;
        /// <summary>
        /// 按钮上显示的文本.
        /// </summary>
        [Category("Text")]
        [Description("按钮上显示的文本.")]
        public string ButtonText
        {
            get { return mText; }
            set { mText = value; this.Invalidate(); }
        }

        /// <summary>
        /// Copied into BackColor on mouse hover and on gaining focus. DrawBackground fills with
        /// BackColor, so this becomes the visible fill.
        /// </summary>
        Color _GotColor = Color.FromArgb(251, 187, 146);
        [Category("按钮选择之后背景颜色值")]
        [Description("按钮选择之后背景颜色值")]
        public Color GotColor
        {
            get { return _GotColor; }
            set { _GotColor = value; this.Invalidate(); }
        }
        /// <summary>
        /// Copied into BackColor on mouse leave and on losing focus, whichever happens last.
        /// </summary>
        Color _LostColor = Color.FromArgb(204, 196, 194);
        [Category("按钮失去焦点之后背景颜色值")]
        [Description("按钮失去焦点之后背景颜色值")]
        public Color LostColor
        {
            get { return _LostColor; }
            set { _LostColor = value; this.Invalidate(); }
        }


        #region 格式化文本字符串

        /// <summary>
        /// Splits a ContentAlignment into a vertical LineAlignment (top, middle or bottom row) and
        /// a horizontal Alignment (left, centre or right column). Unmatched values leave both at
        /// the StringFormat defaults. The caller owns and must dispose the result. Example:
        /// MiddleRight gives Center vertically and Far horizontally.
        /// </summary>
        private StringFormat StringFormatAlignment(ContentAlignment textalign)
        {
            StringFormat stringFormat = new StringFormat();
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    stringFormat.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    stringFormat.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    stringFormat.LineAlignment = StringAlignment.Far;
                    break;
            }
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    stringFormat.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    stringFormat.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    stringFormat.Alignment = StringAlignment.Far;
                    break;
            }
            return stringFormat;
        }
        #endregion

        #region 绘制


        /// <summary>
        /// Positions the caption relative to the image, using 0 for the image size when there is no
        /// image. With Left docking, the text box starts at the image width, right-aligned and
        /// vertically centred. With Top docking, the text top sits below the image, halfway into
        /// the space left, plus 2 pixels. Example: Height 80, a 32-pixel image and 16-pixel text
        /// give TextY = 32 + (80−32−16)/2 + 2 = 50.
        /// </summary>
        private void ItemDrawText(Graphics g)
        {
            int ImageWidth = 0;
            int ImageHeight = 0;
            int TextWidth = 0;
            int TextHeight = 0;

            int TextX = 0;
            int TextY = 0;
            if (mBackImage != null)
            {
                ImageWidth = mBackImage.Width;
                ImageHeight = mBackImage.Height;
            }

            TextWidth = Convert.ToInt32(g.MeasureString(this.ButtonText, this.Font).Width);
            TextHeight = Convert.ToInt32(g.MeasureString(this.ButtonText, this.Font).Height);
            switch (mImageDock)
            {
                case DockStyle.Left:
                    {
                        TextX = ImageWidth;
                        TextY = 0;
                        StringFormat stringFormat1 = StringFormatAlignment(ContentAlignment.MiddleRight);
                        Rectangle rectangle = new Rectangle(TextX, TextY, this.Width - ImageWidth, this.Height);
                        using (SolidBrush textBrush = new SolidBrush(_FontColor))
                            g.DrawString(mText, TextFont, textBrush, rectangle, stringFormat1);
                        stringFormat1.Dispose();
                    }
                    break;
                case DockStyle.Top:
                    {
                        TextX = 0;
                        TextY = (ImageHeight + (this.Height - ImageHeight - TextHeight) / 2) + 2;
                        StringFormat stringFormat = StringFormatAlignment(ContentAlignment.TopCenter);
                        var Rectangle = new Rectangle(new Point(0, TextY), new Size(this.Width, (this.Height - ImageHeight)));

                        using (SolidBrush textBrush = new SolidBrush(_FontColor))
                            g.DrawString(mText, TextFont, textBrush, Rectangle, stringFormat);
                        stringFormat.Dispose();
                    }
                    break;
                default: break;
            }
        }


        /// <summary>
        /// /绘制图标
        /// </summary>
        private void DrawIcon(Graphics g)
        {
            // With Top docking, the image is centred horizontally, and the image and caption are
            // centred together vertically using the measured caption height. With Left docking, it
            // sits 10 pixels from the left edge and is centred vertically. Example: a 180×80
            // control with a 32×32 image and 16-pixel text gives x = 74 and y = 16, so the image
            // ends at 48, just above the text at 50.
            Rectangle ImageSize;
            int x = 0;
            int y = 0;
            if (mBackImage != null)
            {
                switch (mImageDock)
                {
                    case DockStyle.Top:
                        {
                            x = (this.Width - mBackImage.Width) / 2;
                            y = (this.Height - mBackImage.Height - Convert.ToInt32(g.MeasureString(this.ButtonText, this.Font).Height)) / 2;
                            ImageSize = new Rectangle(new Point(x, y), new Size(mBackImage.Width, mBackImage.Height));

                            g.DrawImage(mBackImage, ImageSize);
                        }
                        break;
                    case DockStyle.Left:
                        {
                            int marginX = 10;
                            x = marginX;
                            y = (this.Height - mBackImage.Height) / 2;
                            ImageSize = new Rectangle(new Point(x, y), new Size(mBackImage.Width, mBackImage.Height));

                            g.DrawImage(mBackImage, ImageSize);
                        }
                        break;

                    default: break;
                }
            }


        }
        #endregion

        #region  draw
        /// <summary>
        /// The order matters: the fill comes first so the image, caption and border are drawn over
        /// it.
        /// </summary>
        private void VistaButton_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            DrawBackground(g);
            DrawIcon(g);
            ItemDrawText(g);
            DreawLine(g);
        }

        /// <summary>
        /// Strokes a single-pixel line on the BorderType edge. Fill draws a square-cornered
        /// rectangle inset by the gap, not following the rounded background. The pen is disposed
        /// after the switch.
        /// </summary>
        private void DreawLine(Graphics pe)
        {
            Pen LinePen = new Pen(_borderColor, 1);


            switch (_borderType)
            {
                case DockStyle.Top:
                    pe.DrawLine(LinePen, 0, 0, Width - _gap, 0);
                    break;
                case DockStyle.Left:
                    pe.DrawLine(LinePen, 0, 0, 0, Height - _gap);
                    break;
                case DockStyle.Right:
                    pe.DrawLine(LinePen, Width - _gap, 0, Width - _gap, Height - _gap);
                    break;
                case DockStyle.Bottom:
                    pe.DrawLine(LinePen, 0, Height - _gap, Width - _gap, Height - _gap);

                    break;
                case DockStyle.Fill:
                    pe.DrawRectangle(LinePen, _gap, _gap, this.Width - _gap * 2, this.Height - _gap * 2);
                    break;
            }
            LinePen.Dispose();

        }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
        }
        #endregion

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

        protected override void OnMouseHover(EventArgs e)
        {
            // MouseHover fires only after the pointer rests on the control, so the Got colour
            // appears after a short pause, not at entry.
            this.BackColor = _GotColor;
            base.OnMouseHover(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Restores the Lost colour whether or not the control still has focus.
            this.BackColor = _LostColor;
            base.OnMouseLeave(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // Keyboard focus shows the same colour as hovering.
            this.BackColor = _GotColor;
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            this.BackColor = _LostColor;
            base.OnLostFocus(e);
        }


        #region 按钮弧度
        /// <summary>
        /// Used for all four corner insets of the background fill. The Fill border does not follow
        /// it.
        /// </summary>
        private int mCornerRadius = 8;

        /// <summary>
        /// 按钮圆边
        /// </summary>
        [Browsable(true)]
        [Description("按钮幅度")]
        public int CornerRadius
        {
            get { return mCornerRadius; }
            set { mCornerRadius = value; this.Invalidate(); }
        }
        #endregion



        private void DrawBackground(Graphics g)
        {
            // Fills with BackColor, which the hover and focus handlers swap. The 1-pixel shrink
            // keeps the right and bottom edges inside the client area.
            Rectangle r = this.ClientRectangle;
            r.Width -= 1;
            r.Height -= 1;
            using (GraphicsPath gp = RoundRect(r, mCornerRadius, mCornerRadius, mCornerRadius, mCornerRadius))
            {
                using (SolidBrush brush = new SolidBrush(this.BackColor))
                {
                    g.FillPath(brush, gp);
                }
            }
        }

        /// <summary>
        /// Uses the same construction as ButtonEx: straight edges inset by r1 to r4 from each
        /// corner, joined by Bézier curves whose first control point is the sharp corner. The
        /// caller disposes the returned path.
        /// </summary>
        private GraphicsPath RoundRect(RectangleF r, float r1, float r2, float r3, float r4)
        {
            float x = r.X;
            float y = r.Y;
            float w = r.Width;
            float h = r.Height;
            GraphicsPath gp = new GraphicsPath();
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

    }
}
