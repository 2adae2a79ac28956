/*
 * Draws an image-and-caption button entirely by hand. The Paint handler fills a rounded background
 * in the current BackColor, then draws the image, then the caption with an optional hotkey line
 * beside or under it, and finally a border. ImageDock picks the layout: Top stacks the image over
 * centered text, and Left puts the image at the left with right-aligned text. Mouse hover and
 * focus swap BackColor between GotColor and LostColor, and that color change is what repaints the
 * background in the new shade. Most setters call Invalidate so a change shows on the next paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>  
    /// 自制图片按钮控件，带文字显示。  
    /// </summary>  
    public class ButtonForImageEx : UserControl
    {
        #region 变量声明

        // 按钮位置类型  
        private DockStyle mImageDock = DockStyle.Top;
        // 按钮背景图   
        private Image mBackImage = null;
        // 文本字体   
        private Font mTextFont = new Font("黑体", 11, FontStyle.Regular);
        // 热键文本字体   
        private Font mHotKeyFont = new Font("黑体", 9, FontStyle.Regular);
        // 文本字体颜色   
        private Color _FontColor = Color.FromArgb(255, 255, 255);
        // 热键文本字体颜色   
        private Color _HotKeyFontColor = Color.FromArgb(255, 255, 255);
        // 边框样式   
        private DockStyle _borderType = DockStyle.None;
        // 边框颜色   
        private Color _borderColor = Color.FromArgb(204, 196, 194);
        // 边框内距离   
        private int _gap = 1;
        // 按钮文本   
        private string mText = string.Empty;
        // 热键文本   
        private string mHotKeyText = string.Empty;
        // 按钮选中的高亮显示背景色  
        private Color _GotColor = Color.FromArgb(251, 187, 146);
        // 按钮失去焦点后的显示背景色  
        private Color _LostColor = Color.FromArgb(204, 196, 194);
        // 幅度   
        private int mCornerRadius = 8;

        #endregion

        #region 构造函数
        /// <summary>
        /// InitializeComponent runs first; it hooks the Paint handler and sets the 172 by 85
        /// default size. The styles after it make the control paint itself into a double buffer,
        /// repaint fully on resize and accept focus, and UpdateStyles applies them at once.
        /// </summary>
        public ButtonForImageEx()
        {
            InitializeComponent();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);//禁止擦除背景.  
            SetStyle(ControlStyles.DoubleBuffer, true);//双缓冲  
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);//双缓冲  
            SetStyle(ControlStyles.ResizeRedraw, true);//调整大小时重绘  
            SetStyle(ControlStyles.Selectable, true);//支持获取焦点  
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);//透明背景  
            SetStyle(ControlStyles.UserPaint, true);//控件自行绘制  
            UpdateStyles();
        }
        #endregion

        #region 属性
        /// <summary>  
        /// 按钮位置类型  
        /// </summary>  
        [Browsable(true)]
        public DockStyle ImageDock
        {
            set
            {
                // Only Top and Left have layouts in DrawIcon and ItemDrawText; any other value
                // draws neither image nor text, though the background and border still paint.
                mImageDock = value;
                this.Invalidate();
            }
            get
            {
                return mImageDock;
            }
        }

        /// <summary>  
        /// 图片文本  
        /// </summary>  
        [Category("Text"),
        Browsable(true),
        DefaultValue(typeof(Image), "图片"),
        Description("背景图片")]
        public Image BackImage
        {

            get
            {
                return mBackImage;
            }
            set
            {
                // A null value is ignored, so once an image is set this property can replace it
                // but not clear it.
                if (value != null)
                {
                    mBackImage = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 字体
        /// </summary>
        [Category("Text"),
        Browsable(true),
        DefaultValue(typeof(Font), "黑体"),
        Description("文字字体.")]
        public Font TextFont
        {
            set
            {
                mTextFont = value;
                this.Invalidate();
            }
            get
            {
                return mTextFont;
            }
        }

        /// <summary>
        /// 热键文本字体
        /// </summary>
        [Category("Text"),
        Browsable(true),
        DefaultValue(typeof(Font), "黑体"),
        Description("热键字体.")]
        public Font HotKeyFont
        {
            set
            {
                mHotKeyFont = value;
                this.Invalidate();
            }
            get
            {
                return mHotKeyFont;
            }
        }

        /// <summary>
        /// 文字颜色
        /// </summary>
        [Browsable(true), Description("文字颜色")]
        public Color FontColor
        {
            set
            {
                _FontColor = value;
                this.Invalidate();
            }
            get
            {
                return _FontColor;
            }
        }
        /// <summary>
        /// 热键文字颜色
        /// </summary>
        [Browsable(true), Description("热键文字颜色")]
        public Color HotKeyFontColor
        {
            // Unlike the other text settings, this setter does not call Invalidate, so the new
            // color shows only when something else triggers a repaint.
            set
            {
                _HotKeyFontColor = value;
            }
            get
            {
                return _HotKeyFontColor;
            }
        }

        /// <summary>  
        /// 边框显示与否  
        /// </summary>  
        [Browsable(true), Description("显示边框")]
        public DockStyle BorderType
        {
            set
            {
                _borderType = value;
                this.Invalidate();
            }
            get
            {
                return _borderType;
            }
        }

        /// <summary>
        /// 边框颜色
        /// </summary>
        [Browsable(true), Description("边框颜色")]
        public Color BorderColor
        {
            set
            {
                _borderColor = value;
                this.Invalidate();
            }
            get
            {
                return _borderColor;
            }
        }

        /// <summary>  
        /// 边框距离  
        /// </summary>  
        [Browsable(true), Description("边框内距离")]
        public int Grp
        {
            // This value is also stored without Invalidate. DreawLine reads it on the next paint
            // to pull the border in from the right and bottom edges, and from all sides for Fill.
            set
            {
                _gap = value;
            }
            get
            {
                return _gap;
            }
        }

        /// <summary>
        /// 显示的文本
        /// </summary>
        [Category("Text"), Description("按钮上显示的文本.")]
        public string ButtonText
        {

            set
            {
                mText = value;
                this.Invalidate();
            }
            get
            {
                return mText;
            }
        }

        /// <summary>
        /// 热键文本
        /// </summary>
        [Category("Text"), Description("热键文本.")]
        public string HotKeyText
        {

            set
            {
                mHotKeyText = value;
                this.Invalidate();
            }
            get
            {
                return mHotKeyText;
            }
        }

        /// <summary>
        /// 按钮选中的高亮显示背景颜色
        /// </summary>
        [Category("按钮选择之后背景颜色值"), Description("按钮选择之后背景颜色值")]
        public Color GotColor
        {
            // OnMouseHover and OnGotFocus copy this value into BackColor. Changing it while the
            // button is already highlighted leaves BackColor as it is, so the old shade stays
            // until the next hover or focus.
            set
            {
                _GotColor = value;
                this.Invalidate();
            }
            get
            {
                return _GotColor;
            }
        }

        /// <summary>
        /// 按钮失去焦点后的显示背景颜色
        /// </summary>
        [Category("按钮失去焦点之后背景颜色值"), Description("按钮失去焦点之后背景颜色值")]
        public Color LostColor
        {
            // OnMouseLeave and OnLostFocus copy this value into BackColor; until one of those
            // runs, BackColor does not take it.
            set
            {
                _LostColor = value;
                this.Invalidate();
            }
            get
            {
                return _LostColor;
            }
        }

        #endregion

        #region 方法  
        // 设置文本显示位置  
        private StringFormat StringFormatAlignment(ContentAlignment textalign)
        {
            // The first switch takes the vertical placement from the alignment's row, and the
            // second takes the horizontal placement from its column; MiddleRight gives
            // LineAlignment Center and Alignment Far. A value matching no case keeps the
            // StringFormat defaults. The caller owns the result and must dispose it, as both
            // layouts in ItemDrawText do.
            StringFormat str = new StringFormat();
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    str.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    str.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    str.LineAlignment = StringAlignment.Far;
                    break;

            }
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    str.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    str.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    str.Alignment = StringAlignment.Far;
                    break;
            }
            return str;
        }

        // 绘制文本  
        private void ItemDrawText(Graphics g)
        {
            int x = 0;
            int y = 0;
            int iTextW = 0;
            int iTextH = 0;
            int iHotKeyTextW = 0;
            int iHotKeyTextH = 0;
            // Without an image, w and h stay 0, so the text uses the whole control from the left
            // edge (Left) or from the top edge (Top).
            int w = 0;
            int h = 0;

            bool Hotkey = false;  //按钮是否有热键  

            // 如果有背景图片 取的宽度和高度位置  
            if (mBackImage != null)
            {
                w = mBackImage.Width;
                h = mBackImage.Height;
            }

            //获取是否有热键  
            if ((!string.IsNullOrEmpty(HotKeyText)) && (HotKeyText.Trim() != ""))
            {
                // Text that is only whitespace counts as no hotkey, so no room is reserved for it
                // in either layout.
                Hotkey = true;
            }

            // 获取文字的宽和高  
            if (Hotkey)
            {
                // Convert.ToInt32 rounds each measured float to the nearest whole pixel.
                iHotKeyTextW = Convert.ToInt32(g.MeasureString(HotKeyText, HotKeyFont).Width);
                iHotKeyTextH = Convert.ToInt32(g.MeasureString(HotKeyText, HotKeyFont).Height);
            }

            // This is measured with TextFont, the font the caption is drawn in. iTextW and iTextH
            // only position the hotkey text.
            iTextW = Convert.ToInt32(g.MeasureString(ButtonText, TextFont).Width);
            iTextH = Convert.ToInt32(g.MeasureString(ButtonText, TextFont).Height);

            // Both brushes are disposed when the switch ends; each case disposes its own
            // StringFormat before break.
            using (SolidBrush textBrush = new SolidBrush(this._FontColor))
            using (SolidBrush hotKeyBrush = new SolidBrush(HotKeyFontColor))
            switch (mImageDock)
            {
                // 按钮图片在左侧  
                case DockStyle.Left:
                    // 绘制文本  
                    x = w;
                    y = 0;
                    // MiddleRight pushes the caption to the right edge of its box and centers it
                    // vertically over the full control height.
                    var format = StringFormatAlignment(ContentAlignment.MiddleRight);
                    if (Hotkey)
                    {
                        //绘制文字  
                        Rectangle container = new Rectangle(x, y, Width - w - iHotKeyTextW, Height);
                        // The caption box runs from the image width to the control width minus the
                        // hotkey width. For example, Width 172, w 48 and a 30 px hotkey give a box
                        // 94 px wide starting at x 48.
                        g.DrawString(mText, TextFont, textBrush, container, format);

                        //绘制热键  
                        container = new Rectangle(container.X + iTextW, y, iHotKeyTextW, Height);
                        // The hotkey box starts at container.X + iTextW. With w 48 and a 40 px
                        // caption, that is 48 + 40 = 88.
                        g.DrawString(mHotKeyText, HotKeyFont, hotKeyBrush, container, format);
                    }
                    else                                 //如果没有热键     
                    {
                        // Without a hotkey, the box spans everything right of w: with w 48 on a
                        // 172 px control, that is 124 px.
                        Rectangle container = new Rectangle(x, y, Width - w, Height);
                        g.DrawString(mText, TextFont, textBrush, container, format);
                    }

                    format.Dispose();
                    break;

                // 按钮图片在上面  
                case DockStyle.Top:
                    // 绘制文本  
                    x = 0;
                    // The text band starts at the image height and runs to the bottom.
                    // For example, Height 85 with a 48 px image gives y 48.
                    y = h;
                    // MiddleCenter centers the caption and the hotkey across the full width, and
                    // centers each vertically within its own box.
                    var format1 = StringFormatAlignment(ContentAlignment.MiddleCenter);
                    if (Hotkey)
                    {
                        //绘制文字  
                        Point point = new Point(x, y);
                        // With a hotkey, the caption box is shortened by the hotkey height. For
                        // example, Height 85, image 48 and hotkey 16 give a 21 px box starting at
                        // y 48.
                        Size size = new Size(Width, Height - h - iHotKeyTextH);
                        Rectangle container = new Rectangle(point, size);
                        g.DrawString(mText, TextFont, textBrush, container, format1);

                        //绘制热键  
                        int hotY = container.Y + iTextH + 2;
                        // The hotkey line sits 2 px below the measured caption height. For
                        // example, y 48 with an 18 px caption puts it at 68.
                        point = new Point(x, hotY);
                        // The hotkey box is exactly one measured hotkey line tall, so vertical
                        // centering keeps the text on that line.
                        size = new Size(Width, iHotKeyTextH);
                        Rectangle descontainer = new Rectangle(point, size);
                        g.DrawString(mHotKeyText, HotKeyFont, hotKeyBrush, descontainer, format1);
                    }
                    else
                    {
                        Point point = new Point(x, y);
                        // Without a hotkey, the caption box takes all the height below the image:
                        // Height 85 with a 48 px image leaves 37 px.
                        Size size = new Size(Width, Height - h);
                        Rectangle container = new Rectangle(point, size);
                        g.DrawString(mText, TextFont, textBrush, container, format1);
                    }
                    format1.Dispose();
                    break;
            }
        }

        // 绘制图像  
        private void DrawIcon(Graphics g)
        {
            Rectangle rect;
            int imgx = 0;
            int imgy = 0;
            bool Hotkey = false;   //按钮是否有热键  
            if (mBackImage != null)
            {
                switch (mImageDock)
                {
                    // 图片在上面  
                    case DockStyle.Top:
                        // Centers the image horizontally, and integer division drops any half
                        // pixel: Width 172 with a 48 px image gives imgx 62.
                        imgx = (Width - mBackImage.Width) / 2;

                        //获取是否有热键  
                        if ((!string.IsNullOrEmpty(HotKeyText)) && (HotKeyText.Trim() != ""))
                        {
                            Hotkey = true;
                        }
                        if (Hotkey)
                        {
                            // Splits the spare height evenly above and below the stack of image,
                            // caption line and hotkey line. For example, Height 85, image 48,
                            // caption 18 and hotkey 16 leave 3 px, so imgy is 1. When the stack is
                            // taller than the control, imgy is negative and the image starts above
                            // the top edge.
                            imgy = (Height - mBackImage.Height - Convert.ToInt32(g.MeasureString(ButtonText, TextFont).Height) -
                                Convert.ToInt32(g.MeasureString(HotKeyText, HotKeyFont).Height)) / 2;
                        }
                        else
                            imgy = (Height - mBackImage.Height - Convert.ToInt32(g.MeasureString(ButtonText, TextFont).Height)) / 2;

                        // The image is drawn at its own pixel size, not scaled to the control.
                        rect = new Rectangle(new Point(imgx, imgy), new Size(mBackImage.Width, mBackImage.Height));
                        g.DrawImage(mBackImage, rect);
                        break;

                    // 图片在左边  
                    case DockStyle.Left:
                        // The Left layout uses a fixed 10 px left margin and centers the image
                        // vertically only; Height 85 with a 48 px image gives imgy 18.
                        imgx = 10;
                        imgy = (Height - mBackImage.Height) / 2;
                        rect = new Rectangle(new Point(imgx, imgy), new Size(mBackImage.Width, mBackImage.Height));
                        g.DrawImage(mBackImage, rect);
                        break;
                }
            }

        }

        /// <summary>
        /// Each step paints over the one before it. The background must come first or it would
        /// cover everything, and the border drawn last stays visible over image and text. AntiAlias
        /// smooths the rounded background and the border lines.
        /// </summary>
        private void VistaButton_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;//消除锯齿     
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;//高质量插值法  
            DrawBackground(g);
            DrawIcon(g);
            ItemDrawText(g);
            DreawLine(g);
        }
        /// <summary>
        /// BorderType picks one edge line, or a full rectangle for Fill; None and any other value
        /// draw nothing. Grp pulls the far coordinates inward: with Width 172, Height 85 and Grp 1,
        /// Fill draws a rectangle at (1,1) of 170 by 83. The pen is disposed when the switch ends.
        /// </summary>
        private void DreawLine(Graphics pe)
        {
            using (Pen pen = new Pen(this._borderColor, 1))
            switch (this._borderType)
            {
                case DockStyle.Top:
                    pe.DrawLine(pen, 0, 0, this.Width - _gap, 0);
                    break;
                case DockStyle.Left:
                    pe.DrawLine(pen, 0, 0, 0, this.Height - _gap);
                    break;
                case DockStyle.Right:
                    pe.DrawLine(pen, this.Width - _gap, 0, this.Width - _gap, this.Height - _gap);
                    break;
                case DockStyle.Bottom:
                    pe.DrawLine(pen, 0, this.Height - _gap, this.Width - _gap, this.Height - _gap);
                    break;
                case DockStyle.Fill:
                    pe.DrawRectangle(pen, _gap, _gap, this.Width - _gap * 2, this.Height - _gap * 2);
                    break;
            }
        }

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
        {//防止失去焦点之后又高亮显示  
            base.OnLeave(e);
        }
        protected override void OnMouseHover(EventArgs e)
        {
            // Setting BackColor makes the control repaint, and DrawBackground fills with
            // BackColor, so this is how the highlight appears.
            this.BackColor = this._GotColor;
            base.OnMouseHover(e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            // LostColor is restored even if the control still has focus, so a focused button loses
            // its highlight when the mouse leaves.
            this.BackColor = this._LostColor;
            base.OnMouseLeave(e);
        }
        protected override void OnGotFocus(EventArgs e)
        {
            // Keyboard focus uses the same highlight as hover; the Selectable style set in the
            // constructor is what lets the control take focus.
            this.BackColor = _GotColor;

            base.OnGotFocus(e);
        }
        protected override void OnLostFocus(EventArgs e)
        {
            this.BackColor = _LostColor;
            base.OnLostFocus(e);
        }

        /// <summary>  
        /// 按钮幅度  
        /// </summary>  
        [Browsable(true), Description("按钮幅度")]
        public int CornerRadius
        {

            set
            {
                // DrawBackground uses this one value for all four corners; 0 gives square corners
                // because each corner curve collapses to a single point.
                mCornerRadius = value;
                this.Invalidate();
            }
            get
            {
                return this.mCornerRadius;
            }
        }

        private void DrawBackground(Graphics g)
        {
            // The client rectangle shrinks by one pixel each way so the path's right and bottom
            // edges fall on the last pixel column and row. A 172 by 85 control gives a path from
            // (0,0) to (171,84).
            Rectangle rect = ClientRectangle;
            rect.Width -= 1;
            rect.Height -= 1;
            using (GraphicsPath graphicsPath = RoundRect(rect, this.mCornerRadius, this.mCornerRadius, this.mCornerRadius, this.mCornerRadius))
            {
                // FillPath closes the open path itself, joining the last point back to the first.
                using (SolidBrush brush = new SolidBrush(BackColor))
                {
                    g.FillPath(brush, graphicsPath);
                }
            }
        }
        private GraphicsPath RoundRect(RectangleF r, float r1, float r2, float r3, float r4)
        {
            // Builds the outline clockwise, starting on the left edge just below the top-left
            // corner. Each corner is a cubic Bezier whose first control point is the true
            // rectangle corner and whose second equals its end point; radius 8 at top-left curves
            // from (tx, ty+8) to (tx+8, ty), pulled toward (tx, ty). r1 to r4 are top-left,
            // top-right, bottom-right and bottom-left, and the final line returns to the start
            // point.
            var tx = r.X;
            var ty = r.Y;
            var w = r.Width;
            var h = r.Height;
            GraphicsPath path = new GraphicsPath();
            path.AddBezier(tx, ty + r1, tx, ty, tx + r1, ty, tx + r1, ty);
            path.AddLine(tx + r1, ty, tx + w - r2, ty);
            path.AddBezier(tx + w - r2, ty, tx + w, ty, tx + w, ty + r2, tx + w, ty + r2);
            path.AddLine(tx + w, ty + r2, tx + w, ty + h - r3);
            path.AddBezier(tx + w, ty + h - r3, tx + w, ty + h, tx + w - r3, ty + h, tx + w - r3, ty + h);
            path.AddLine(tx + w - r3, ty + h, tx + r4, ty + h);
            path.AddBezier(tx + r4, ty + h, tx, ty + h, tx, ty + h - r4, tx, ty + h - r4);
            path.AddLine(tx, ty + h - r4, tx, ty + r1);
            return path;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All custom drawing runs from the Paint subscription made here; without it the control
        /// would show none of the rounded background, image, text or border.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // ButtonForImageEx  
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ButtonForImageEx";
            this.Size = new System.Drawing.Size(172, 85);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.VistaButton_Paint);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
