/*
 * Draws a rounded, owner-painted push button on a PictureBox, with a main caption, an optional
 * second line of shortcut-key text and an optional border. Mouse enter, mouse leave and focus
 * leave switch a private Got/Lost state and invalidate. OnPaint then fills a rounded path with the
 * colour for that state, draws the text and draws the border. The fill colours come from BtnStyle:
 * Button1 to Button8 return fixed presets, and the other values fall back to stored colours.
 * Reading those colour getters can also change the border colour or border type, so the background
 * must be painted before the border.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.ComponentModel.Design;
using MILELOR.Utility;
using WindowsInput;

namespace MILELOR.Cloud.POS.ControlEx
{
    public class ButtonEx : PictureBox
    {
        public bool UseVisualStyleBackColor { get; set; }

        /// <summary>
        /// Adds the button to the designer container so it is disposed with that container. It then
        /// turns on the same painting styles as the parameterless constructor; UpdateStyles applies
        /// them at once.
        /// </summary>
        public ButtonEx(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.UpdateStyles();
        }

        public ButtonEx()
        {
            // The double-buffer flags reduce flicker, since every hover change invalidates and
            // repaints the whole control.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.UpdateStyles();
        }

        #region 属性


        #region 文本颜色和字体
        /// <summary>
        /// Colour of the single brush used for both the main caption and the shortcut text.
        /// </summary>
        private System.Drawing.Color mForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
        /// <summary>
        /// 文本颜色.
        /// </summary>
        [Category("Text")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "White")]
        [Description("文本颜色.")]
        public override System.Drawing.Color ForeColor
        {
            get { return mForeColor; }
            set { mForeColor = value; this.Invalidate(); }
        }

        /// <summary>
        /// Always reports Transparent and ignores assignments, so the corners outside the rounded
        /// fill show through (SupportsTransparentBackColor is on).
        /// </summary>
        public override System.Drawing.Color BackColor
        {
            get
            {
                return System.Drawing.Color.Transparent;
            }
            set
            {

            }
        }

        /// <summary>
        /// Font used for the main caption. The Font override below reads and writes this same
        /// field.
        /// </summary>
        private System.Drawing.Font mForeFont = new System.Drawing.Font("宋体", 12, FontStyle.Regular);
        [Category("Text")]
        [Browsable(true)]
        [DefaultValue(typeof(System.Drawing.Font), "微软雅黑")]
        [Description("文字字体.")]
        public System.Drawing.Font ForeFont
        {
            get { return mForeFont; }
            set { mForeFont = value; this.Invalidate(); }
        }

        public override System.Drawing.Font Font
        {
            get { return ForeFont; }
            set { ForeFont = value; }
        }

        #endregion

        #region 背景颜色
        /// <summary>
        /// Hover state that DrawBackground uses to choose between the Got and Lost colours. It
        /// starts as Lost.
        /// </summary>
        private Style style = Style.Lost;

        private System.Drawing.Color mButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
        [Category("按钮选择之后背景颜色值")]
        [Description("按钮选择之后背景颜色值")]
        public System.Drawing.Color ButtonGotColor
        {
            get
            {
                return GetButtonGotColor();
            }
            set
            {
                // Assignments are dropped unless BtnStyle is already Default. Set BtnStyle to
                // Default first, or the stored colour never takes effect.
                if (_buttonStyle == ButtonStyle.Default)
                {
                    mButtonGotColor = value;
                    this.Invalidate();
                }
            }
        }

        private System.Drawing.Color mButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
        [Category("按钮失去焦点之后背景颜色值")]
        [Description("按钮失去焦点之后背景颜色值")]
        public System.Drawing.Color ButtonLostColor
        {
            get
            {
                return GetButtonLotColor();

            }
            set
            {
                // Same rule as ButtonGotColor: the value is kept only while BtnStyle is Default.
                if (_buttonStyle == ButtonStyle.Default)
                {
                    mButtonLostColor = value;
                    this.Invalidate();
                }
            }
        }
        #endregion

        #region 按钮样式设置

        /// <summary>
        /// Maps the preset style to the hover fill. Button4 and Button8 also overwrite
        /// _borderColor, so a hover repaint replaces any BorderColor set earlier. Default, Style9
        /// and Blue fall through to mButtonGotColor.
        /// </summary>
        private System.Drawing.Color GetButtonGotColor()
        {

            switch (_buttonStyle)
            {
                case ButtonStyle.Button1:
                    return System.Drawing.Color.FromArgb(246, 188, 121);
                case ButtonStyle.Button2:
                    return System.Drawing.Color.FromArgb(252, 155, 101);
                case ButtonStyle.Button3:
                    return System.Drawing.Color.FromArgb(104, 164, 245);
                case ButtonStyle.Button4:
                    {
                        _borderColor = System.Drawing.Color.FromArgb(220, 218, 218);
                        return System.Drawing.Color.FromArgb(245, 245, 245);
                    }
                case ButtonStyle.Button5:
                    return System.Drawing.Color.FromArgb(238, 117, 31);
                case ButtonStyle.Button6:
                    return System.Drawing.Color.FromArgb(213, 213, 213);
                case ButtonStyle.Button7:
                    return System.Drawing.Color.FromArgb(255, 62, 62);

                case ButtonStyle.Button8:
                    {
                        _borderColor = System.Drawing.Color.FromArgb(59, 123, 246);
                        return System.Drawing.Color.FromArgb(59, 123, 246);
                    }

                default:
                    return mButtonGotColor;


            }


        }
        /// <summary>
        /// Border pen colour. Both the BorderColor property and the style colour getters write it;
        /// the last writer before DrawLine wins.
        /// </summary>
        private System.Drawing.Color _borderColor = System.Drawing.Color.FromArgb(79, 116, 222);
        /// <summary>
        /// Returns the non-hover fill for each preset. Button1 to Button3 also force _borderType to
        /// None, so no border is drawn. Button4, Button5, Button7 and Button8 overwrite
        /// _borderColor. Because OnPaint fills the background before drawing the border, these
        /// changes show in the same paint. Example: with Button5 and BorderType Fill, the rounded
        /// outline takes the same colour as the fill.
        /// </summary>
        private System.Drawing.Color GetButtonLotColor()
        {
            switch (_buttonStyle)
            {
                case ButtonStyle.Button1:
                    {
                        _borderType = DockStyle.None;
                        return System.Drawing.Color.FromArgb(236, 162, 81);
                    }

                case ButtonStyle.Button2:
                    {
                        _borderType = DockStyle.None;
                        return System.Drawing.Color.FromArgb(248, 123, 54);
                    }
                case ButtonStyle.Button3:
                    {
                        _borderType = DockStyle.None;
                        return System.Drawing.Color.FromArgb(60, 125, 214);
                    }

                case ButtonStyle.Button4:
                    _borderColor = System.Drawing.Color.FromArgb(220, 218, 218);
                    return System.Drawing.Color.FromArgb(233, 233, 233);
                case ButtonStyle.Button5:
                    {
                        var colo = System.Drawing.Color.FromArgb(243, 136, 61);
                        _borderColor = colo;
                        return colo;

                    }
                case ButtonStyle.Button6:


                    return System.Drawing.Color.FromArgb(213, 213, 213);
                case ButtonStyle.Button7:
                    {
                        var colo = System.Drawing.Color.FromArgb(255, 62, 62);
                        _borderColor = colo;
                        return colo;
                    }

                case ButtonStyle.Button8:
                    {
                        _borderColor = System.Drawing.Color.FromArgb(59, 123, 246);
                        return System.Drawing.Color.FromArgb(59, 123, 246);
                    }
                default:
                    return mButtonLostColor;
            }
        }
        /// <summary>
        /// Starts as Button8, so by default both fill colours and the border colour come from that
        /// preset.
        /// </summary>
        private ButtonStyle _buttonStyle = ButtonStyle.Button8;

        /// <summary>
        /// 设置按钮风格
        /// </summary>
        [Category("设置按钮风格")]
        [Description("设置按钮风格")]
        public ButtonStyle BtnStyle
        {
            get { return _buttonStyle; }
            set
            {
                // There is no Invalidate here, so a style change at run time appears at the next
                // repaint, for example the next hover.
                _buttonStyle = value;

            }

        }
        #endregion

        #region 主文本格式
        private string mText = String.Empty;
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
        /// The control's own Text, drawn only where no ButtonText is set (the designers set an older
        /// Text after ButtonText).
        /// </summary>
        public override string Text { get => base.Text; set { base.Text = value; this.Invalidate(); } }

        /// <summary>
        /// Alignment of the main caption. DrawText turns it into a StringFormat through
        /// ControlExHelper.
        /// </summary>
        private ContentAlignment mTextAlign = ContentAlignment.MiddleCenter;
        [
        Category("Text"),
        DefaultValue(typeof(ContentAlignment), "Text"),
        Description("文本对齐方式")]
        public ContentAlignment TextAlign
        {
            get { return mTextAlign; }
            set { mTextAlign = value; this.Invalidate(); }
        }
        #endregion

        #region 快捷键文本
        /// <summary>
        /// When this is not blank, DrawText splits the face into a caption area and a shortcut-key
        /// strip along the bottom.
        /// </summary>
        private string _FuncKeyText = string.Empty;
        /// <summary>
        /// 按钮上显示的快捷键的文本.
        /// </summary>
        [Category("快捷键文本")]
        [Browsable(true)]
        [Description("按钮上显示的快捷键的文本.")]
        public string FuncKeyText
        {
            get { return _FuncKeyText; }
            set { _FuncKeyText = value; this.Invalidate(); }
        }

        private Font _keyFont = new System.Drawing.Font("微软雅黑", 10, FontStyle.Regular);
        [Category("快捷键文本")]
        [Browsable(true)]
        [DefaultValue(typeof(System.Drawing.Font), "微软雅黑")]
        [Description("快捷键显示文字字体.")]
        public System.Drawing.Font mkeyFont
        {
            get { return _keyFont; }
            set { _keyFont = value; this.Invalidate(); }
        }

        ContentAlignment KeyTextAlign = ContentAlignment.MiddleCenter;
        [Category("快捷键文本")]
        [Browsable(true)]
        [DefaultValue(typeof(ContentAlignment), "Text")]
        [Description("按钮上显示的快捷键的文本对齐方式")]
        public ContentAlignment FuncKeyTextAlign
        {
            get { return KeyTextAlign; }
            set { KeyTextAlign = value; this.Invalidate(); }
        }

        /// <summary>
        /// Height in pixels of the shortcut strip. The caption rectangle shrinks by this amount
        /// when shortcut text is present.
        /// </summary>
        int _keyHeight = 15;
        /// <summary>
        /// 快捷键高度
        /// </summary>
        [Category("快捷键文本")]
        [Browsable(true)]
        [Description("快捷键文本高度")]
        public int FunckeyHeight
        {
            get { return _keyHeight; }
            set { _keyHeight = value; this.Invalidate(); }
        }
        #endregion

        #region 边框
        /// <summary>
        /// Chooses which edge DrawLine strokes; Fill draws a rounded outline. None draws nothing.
        /// </summary>
        private DockStyle _borderType = DockStyle.None;
        /// <summary>
        /// 显示边框
        /// </summary>
        [Browsable(true)]
        [Description("显示边框")]
        public DockStyle BorderType
        {
            get { return _borderType; }
            set { _borderType = value; this.Invalidate(); }
        }

        /// <summary>
        /// 边框颜色
        /// </summary>
        [Browsable(true)]
        [Description("边框颜色")]
        public System.Drawing.Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; this.Invalidate(); }
        }

        /// <summary>
        /// Pixels pulled in from the right and bottom edges by the Top, Left, Right and Bottom
        /// border lines. The Fill outline ignores it.
        /// </summary>
        private int _gap = 2;
        /// <summary>
        /// 边框和按钮距离
        /// </summary>
        [Browsable(true)]
        [Description("边框边距")]
        public int Grp
        {
            get { return _gap; }
            set { _gap = value; this.Invalidate(); }
        }

        #endregion

        #region 按钮弧度
        /// <summary>
        /// Used for all four corner insets of the background path. The Fill border uses a fixed 16
        /// instead.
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

        #endregion

        #region 方法

        protected override void OnMouseEnter(EventArgs e)
        {
            // Got makes the next paint use ButtonGotColor; the Invalidate forces that paint now.
            style = Style.Got;
            this.Invalidate();
            this.Cursor = Cursors.Hand;

            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            style = Style.Lost;
            this.Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            // Losing focus also returns the button to the Lost colours, so tabbing away from a
            // hovered button clears the highlight.
            style = Style.Lost;
            this.Invalidate();
            base.OnLeave(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Enter raises Click and is not passed on to the base handler, so KeyDown subscribers
            // never see Enter. Other keys go through normally.
            if (e.KeyCode == Keys.Enter)
            {
                OnClick(e);
            }
            else
                base.OnKeyDown(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
        }
        #endregion

        #region 扩展
        public string buttonValue { set; get; }
        #endregion

        #region 绘画
        #region 字体
        private void DrawText(Graphics g)
        {
            // Lays the text out inside an 8-pixel margin, with both texts drawn by the same brush.
            // The caption falls back to Text when ButtonText is null or empty. Example: Width 100,
            // Height 60 and key height 15 give a caption box of (8,8,83,40) and a shortcut box of
            // (8,43,83,15). Without shortcut text, the caption box is (8,8,83,43).
            using (StringFormat sf = ControlExHelper.StringFormatAlignment(this.TextAlign))
            using (StringFormat func = ControlExHelper.StringFormatAlignment(this.FuncKeyTextAlign))
            using (SolidBrush brush = new SolidBrush(this.ForeColor))
            if (!string.IsNullOrWhiteSpace(this._FuncKeyText))
            {
                //绘制按钮的主文字
                #region 绘制按钮的主文字
                Rectangle strRect = new Rectangle(8, 8, (this.Width - 17), (this.Height - _keyHeight) - 5);
                g.DrawString(string.IsNullOrEmpty(this.mText) ? this.Text : this.mText, this.mForeFont,
                    brush, strRect, sf);
                #endregion

                //绘制按钮的快捷键文字
                #region 绘制按钮的快捷键文字
                Rectangle funRect = new Rectangle(8, 8 + ((this.Height - _keyHeight) - 10), (this.Width - 17), _keyHeight);
                g.DrawString(this._FuncKeyText, this.mkeyFont,
                    brush, funRect, func);
                #endregion

            }
            else
            {
                Rectangle strRect = new Rectangle(8, 8, (this.Width - 17), (this.Height - 17));
                g.DrawString(string.IsNullOrEmpty(this.mText) ? this.Text : this.mText, this.mForeFont,
                    brush, strRect, sf);
            }

        }
        #endregion

        #region 线
        private void DrawLine(Graphics pe)
        {

            // The using statement covers the whole switch, so the pen is disposed after whichever
            // edge is drawn.
            using (Pen LinePen = new Pen(_borderColor, 1))

            switch (_borderType)
            {
                case DockStyle.Top:

                    pe.DrawLine(LinePen, 0, 0, Width - _gap, 0);
                    pe.DrawLine(LinePen, 0, 0, Width - (_gap - 1), 0);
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
                    // Passes the full client rectangle with a fixed radius of 16, independent of
                    // CornerRadius.
                    Draw(ClientRectangle, pe, 16);
                    break;
            }
        }

        private void Draw(Rectangle rectangle, Graphics g, int _radius)
        {

            // Width shrinks by 2 and height by 1, so the right and bottom strokes fall inside the
            // client area.
            using (Pen pen = new Pen(BorderColor))
            using (GraphicsPath path = DrawRoundRect(rectangle.X, rectangle.Y, rectangle.Width - 2, rectangle.Height - 1, _radius))
            {
                g.DrawPath(pen, path);
            }
        }

        /// <summary>
        /// Builds a closed outline from four quarter arcs, each in a radius-by-radius box, so
        /// radius acts as the arc diameter. Consecutive arcs are joined by straight lines, and
        /// CloseAllFigures closes the last side. The right and bottom arcs are placed from width
        /// and height alone, without adding x or y. Example: 98×49 at radius 16 puts the arc boxes
        /// at (0,0), (82,0), (82,33) and (0,33). The caller owns and disposes the path.
        /// </summary>
        public static GraphicsPath DrawRoundRect(int x, int y, int width, int height, int radius)
        {

            GraphicsPath gp = new GraphicsPath();
            gp.AddArc(x, y, radius, radius, 180, 90);
            gp.AddArc(width - radius, y, radius, radius, 270, 90);
            gp.AddArc(width - radius, height - radius, radius, radius, 0, 90);
            gp.AddArc(x, height - radius, radius, radius, 90, 90);
            gp.CloseAllFigures();
            return gp;

        }
        #endregion

        public void PerformClick()
        {
            // Raises Click with null event args, so Click handlers must not depend on the args.
            this.OnClick(null);
        }

        enum Style
        {
            Lost, Got
        }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
        }

        /// <summary>
        /// Only Button1 to Button8 have preset colours. Default, Style9 and Blue use
        /// mButtonGotColor and mButtonLostColor.
        /// </summary>
        public enum ButtonStyle
        {
            Button1, Button2, Button3, Button4, Button5, Button6, Button7, Button8, Default, Style9, Blue
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            // The background fill and border are drawn only when neither Image nor BackgroundImage
            // is set; the text is drawn in every case. The background goes first because the
            // colour getters it calls may reset the border colour or type that DrawLine reads.
            if (this.BackgroundImage == null && this.Image == null)
                DrawBackground(g);

            DrawText(g);
            if (this.BackgroundImage == null && this.Image == null)
                DrawLine(g);
        }

        private void DrawBackground(Graphics g)
        {
            // Shrinking by 1 puts the path's right and bottom edges on the last pixel row and
            // column inside the client area.
            Rectangle r = this.ClientRectangle;
            r.Width -= 1;
            r.Height -= 1;
            using (GraphicsPath gp = RoundRect(r, mCornerRadius, mCornerRadius, mCornerRadius, mCornerRadius))
            {
                switch (style)
                {
                    case Style.Lost:
                        using (SolidBrush brush = new SolidBrush(this.ButtonLostColor))
                        {
                            g.FillPath(brush, gp);
                        }
                        break;
                    case Style.Got:
                        using (SolidBrush brush = new SolidBrush(this.ButtonGotColor))
                        {
                            g.FillPath(brush, gp);
                        }
                        break;
                }
            }
        }


        /// <summary>
        /// Builds the rounded rectangle from four straight edges and four Bézier corners. r1 to r4
        /// are the top-left, top-right, bottom-right and bottom-left insets. Each curve's first
        /// control point is the sharp corner, and its second control point equals its end point.
        /// Example: r = (0,0,99,49) with all insets 8 gives a top edge from (8,0) to (91,0), then a
        /// curve bending through (99,0) to (99,8).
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


        #endregion
    }
}
