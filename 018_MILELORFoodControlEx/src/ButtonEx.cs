/*
 * Implements an owner-drawn button on top of PictureBox whose background is a filled rounded shape
 * rather than a back color. A private Style value records whether the pointer is over the control.
 * Mouse enter and leave switch that value and also change BorderType, whose setter triggers the
 * repaint. OnPaint fills the rounded shape with the hover or normal color, draws the caption and
 * then strokes the border chosen by BorderType; it skips the fill and border whenever an image is
 * set. BtnStyle supplies fixed colors for Button1 to Button7 and can overwrite border fields while
 * those colors are read; all other styles use the stored colors.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace MILELOR.Food.ControlEx
{
    public class ButtonEx : PictureBox
    {
        public bool UseVisualStyleBackColor { get; set; }
        /// <summary>
        /// Hover state read by DrawBackground; it starts as Lost, so the normal color shows until
        /// the pointer first enters.
        /// </summary>
        private Style style = Style.Lost;
        private Color mForeColor = Color.FromArgb(255, 255, 255);
        /// <summary>
        /// The caption is drawn in this font instead of the inherited Font property.
        /// </summary>
        private Font mForeFont = new Font("宋体", 12, FontStyle.Regular);
        private Color mButtonGotColor = Color.FromArgb(153, 147, 145);
        private Color mButtonLostColor = Color.FromArgb(128, 128, 128);
        private ButtonStyle _buttonStyle = ButtonStyle.Default;
        private String mText = string.Empty;
        private ContentAlignment mTextAlign = ContentAlignment.MiddleCenter;
        private DockStyle _borderType = DockStyle.None;
        private Color _borderColor = Color.FromArgb(254, 178, 69);
        private int _gap = 2;
        /// <summary>
        /// Corner offset in pixels for the background fill only; the border outline uses its own
        /// fixed value of 16.
        /// </summary>
        private int mCornerRadius = 8;

        /// <summary>
        /// Adds the control to the supplied container, so disposing that container also disposes
        /// it, then applies the same paint styles as the parameterless constructor.
        /// </summary>
        public ButtonEx(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            this.UpdateStyles();
        }
        // The designers call these directly; the base class has them only through ISupportInitialize.
        public void BeginInit() { ((ISupportInitialize)this).BeginInit(); }
        public void EndInit() { ((ISupportInitialize)this).EndInit(); }

        public ButtonEx()
        {
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            this.UpdateStyles();
        }

        [Category("Text")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "White")]
        [Description("文本颜色.")]
        public override Color ForeColor
        {
            get { return mForeColor; }
            set 
            { 
                mForeColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Always reports Transparent and discards assignments, so any color set in the designer
        /// has no effect. With SupportsTransparentBackColor the parent shows around the rounded
        /// fill, and the path that DrawBackground fills is the only colored area.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return Color.Transparent;
            }
            set
            {
            }
        }

        [Category("Text")]
        [Browsable(true)]
        [DefaultValue(typeof(Font), "微软雅黑")]
        [Description("文字字体.")]
        public Font ForeFont
        {
            get { return mForeFont; }
            set
            {
                mForeFont = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The getter goes through GetButtonGotColor, so for Button1 to Button7 it returns the
        /// fixed style color rather than the stored one. The setter keeps a value only while
        /// BtnStyle is Default. If BtnStyle is set to another style first, a later color assignment
        /// is dropped, and the getter keeps returning the previously stored color.
        /// </summary>
        [Category("按钮选择之后背景颜色值")]
        [Description("按钮选择之后背景颜色值")]
        public Color ButtonGotColor
        {
            get { return GetButtonGotColor(); }
            set 
            {
                if (_buttonStyle == ButtonStyle.Default)
                {
                    mButtonGotColor = value;
                    this.Invalidate(); 
                }
            }
        }

        /// <summary>
        /// Follows the same rules as ButtonGotColor but reads through GetButtonLotColor, which can
        /// also change border fields.
        /// </summary>
        [Category("按钮失去焦点之后背景颜色值")]
        [Description("按钮失去焦点之后背景颜色值")]
        public Color ButtonLostColor
        {
            get { return GetButtonLotColor(); }
            set 
            {
                if (_buttonStyle == ButtonStyle.Default)
                {
                    mButtonLostColor = value;
                    this.Invalidate(); 
                }
            }
        }

        /// <summary>
        /// For Button4 this also overwrites the border color without repainting, and the next
        /// border drawn uses it. Every style outside Button1 to Button7, Default included, returns
        /// the stored mButtonGotColor.
        /// </summary>
        private Color GetButtonGotColor()
        {
            Color color=Color.Black;
            switch (_buttonStyle)
            {
                case ButtonStyle.Button1:
                    color = Color.FromArgb(246, 188, 121);
                    break;
                case ButtonStyle.Button2:
                    color = Color.FromArgb(252, 155, 101);
                    break;
                case ButtonStyle.Button3:
                    color = Color.FromArgb(104, 164, 245);
                    break;
                case ButtonStyle.Button4:
                    color = Color.FromArgb(245, 245, 245);
                    _borderColor = Color.FromArgb(220, 218, 218);
                    break;
                case ButtonStyle.Button5:
                    color = Color.FromArgb(238, 117, 31);
                    break;
                case ButtonStyle.Button6:
                    color = Color.FromArgb(213, 213, 213);
                    break;
                case ButtonStyle.Button7:
                    color = Color.FromArgb(255, 62, 62);
                    break;
                default:
                    color = mButtonGotColor;
                    break;
            }
            return color;
        }

        /// <summary>
        /// Besides returning the normal color, this forces BorderType to None for Button1 to
        /// Button3 and sets the border color for Button4, writing the fields directly with no
        /// Invalidate. DrawBackground reads it while the pointer is out, just before DrawLine runs.
        /// For Button1 to Button3, the Fill border that OnMouseLeave requested is therefore cleared
        /// within the same paint, and no outline appears.
        /// </summary>
        private Color GetButtonLotColor()
        {
            Color color = Color.Black;
            switch (_buttonStyle)
            { 
                case ButtonStyle.Button1:
                    color = Color.FromArgb(236, 162, 81);
                    _borderType = DockStyle.None;
                    break;
                case ButtonStyle.Button2:
                    color = Color.FromArgb(248, 123, 54);
                    _borderType = DockStyle.None;
                    break;
                case ButtonStyle.Button3:
                    color = Color.FromArgb(60, 125, 214);
                    _borderType = DockStyle.None;
                    break;
                case ButtonStyle.Button4:
                    color = Color.FromArgb(233, 233, 233);
                    _borderColor = Color.FromArgb(220, 218, 218);
                    break;
                case ButtonStyle.Button5:
                    color = Color.FromArgb(243, 136, 61);
                    break;
                case ButtonStyle.Button6:
                    color = Color.FromArgb(213, 213, 213);
                    break;
                case ButtonStyle.Button7:
                    color = Color.FromArgb(255, 62, 62);
                    break;
                default:
                    color = mButtonLostColor;
                    break;
            }
            return color;
        }
        /// <summary>
        /// The style is stored without invalidating, so the new colors appear at the next repaint,
        /// such as the next mouse enter or leave.
        /// </summary>
        [Category("设置按钮风格")]
        [Description("设置按钮风格")]
        public ButtonStyle BtnStyle
        {
            get { return _buttonStyle; }
            set { _buttonStyle = value;}
        }

        [Category("Text")]
        [Description("按钮上显示的文本.")]
        public String ButtonText
        {
            get { return mText; }
            set { mText = value; this.Invalidate(); }
        }

        [Category("Text")]
        [DefaultValue(typeof(ContentAlignment), "Text")]
        [Description("文本对齐方式")]
        public ContentAlignment TextAlign
        {
            get { return mTextAlign; }
            set { mTextAlign = value; this.Invalidate(); }
        }

        /// <summary>
        /// Changes to this, BorderColor, Grp and CornerRadius each repaint at once. The mouse and
        /// focus handlers rely on this Invalidate to redraw after they change the hover state.
        /// </summary>
        [Browsable(true)]
        [Description("显示边框")]
        public DockStyle BorderType
        {
            get { return _borderType; }
            set { _borderType = value;this.Invalidate(); }
        }

        [Browsable(true)]
        [Description("边框颜色")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; this.Invalidate(); }
        }

        [Browsable(true)]
        [Description("边框边距")]
        public int Grp
        {
            get { return _gap; }
            set { _gap = value; this.Invalidate(); }
        }

        [Browsable(true)]
        [Description("按钮幅度")]
        public int CornerRadius
        {
            get { return mCornerRadius; }
            set { mCornerRadius = value; this.Invalidate(); }
        }
        /// <summary>
        /// Shows the hover color without a border; assigning through BorderType rather than the
        /// field is what schedules the repaint.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            style = Style.Got;
            BorderType = DockStyle.None;
            base.OnMouseEnter(e);
        }
        /// <summary>
        /// Restores the normal color and requests the rounded Fill outline, so a button the pointer
        /// has left shows an outline unless GetButtonLotColor clears it during painting.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            style = Style.Lost;
            BorderType = DockStyle.Fill;
            base.OnMouseLeave(e);
        }
        /// <summary>
        /// On focus loss the normal color returns with no border, unlike after a mouse leave.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            style = Style.Lost;
            BorderType = DockStyle.None;
            base.OnLeave(e);
        }

        /// <summary>
        /// Enter raises Click, with the key arguments passed as the event args. The base handler is
        /// skipped for that key, so the KeyDown event is not raised for it, while other keys pass
        /// through. The control can take focus because the constructors set Selectable.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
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
        public string buttonValue { get; set; }

        /// <summary>
        /// Draws mText, or the inherited Text when mText is null or empty, inside a box inset 8 px
        /// at the top-left and 9 px at the right and bottom; a 100×40 button gives (8,8,83,23).
        /// </summary>
        private void DrawText(Graphics g)
        {
            using (StringFormat sf = StringFormatAlignment(TextAlign))
            using (SolidBrush brush = new SolidBrush(ForeColor))
            {
                Rectangle rt = new Rectangle(8, 8, this.Width - 17, this.Height - 17);
                g.DrawString(string.IsNullOrEmpty(mText) ? Text : mText, mForeFont, brush, rt, sf);
            }
        }

        /// <summary>
        /// Top strokes the edge twice, the second time one pixel longer (to Width − gap + 1). Left,
        /// Right and Bottom stop gap pixels short of the far edge. Fill ignores the gap and passes
        /// the whole client area to Draw with a fixed corner size of 16.
        /// </summary>
        private void DrawLine(Graphics pe)
        {
            using (Pen p = new Pen(_borderColor, 1))
            switch (_borderType)
            {
                case DockStyle.Top:
                    pe.DrawLine(p, 0, 0, this.Width - _gap, 0);
                     pe.DrawLine(p, 0, 0, this.Width - (_gap - 1), 0);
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
                    Draw(this.ClientRectangle, pe, 16);
                    break;
            }
        }

        /// <summary>
        /// Trims 2 px from the width and 1 px from the height so the right and bottom strokes stay
        /// inside the client area; a 100×40 client gives a path whose right edge is at 98 and
        /// bottom at 39.
        /// </summary>
        private void Draw(Rectangle rectangle, Graphics g, int _radius)
        {
            using (Pen pen = new Pen(this.BorderColor))
            using (GraphicsPath path = DrawRoundRect(rectangle.X, rectangle.Y, rectangle.Width - 2, rectangle.Height - 1, _radius))
            {
                g.DrawPath(pen, path);
            }
        }

        /// <summary>
        /// Each AddArc uses a square whose side is radius, so the visible corner curve has
        /// radius/2. The arcs run clockwise from the top-left, consecutive arcs in the figure are
        /// joined by straight segments, and CloseAllFigures adds the left edge. The right and
        /// bottom arcs sit at width − radius and height − radius, so width and height act as right
        /// and bottom coordinates; Draw passes a rectangle whose origin is 0,0. With 98, 39 and 16,
        /// the squares sit at (0,0), (82,0), (82,23) and (0,23).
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
        /// <summary>
        /// The row of the alignment sets LineAlignment and the column sets Alignment, so
        /// MiddleCenter, the default, centers both ways. The caller owns the result, and DrawText
        /// disposes it with using.
        /// </summary>
        private StringFormat StringFormatAlignment(ContentAlignment textalign)
        {
            StringFormat strformat = new StringFormat();
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    strformat.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    strformat.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    strformat.LineAlignment = StringAlignment.Far;
                    break;
            }
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    strformat.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    strformat.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    strformat.Alignment = StringAlignment.Far;
                    break;
            }
            return strformat;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
        }

        /// <summary>
        /// The caption is drawn after the fill so it lies on top. The fill and border are skipped
        /// whenever BackgroundImage or Image is set, which leaves only the caption drawn here.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            if (this.BackgroundImage == null && Image ==null)
            DrawBackground(g);
            DrawText(g);
            if (this.BackgroundImage == null && Image ==null)
            DrawLine(g);
        }

        /// <summary>
        /// Shrinks the client rectangle by one pixel each way so the path's right and bottom edges
        /// fall on the last pixel column and row; a 100×40 client gives a 99×39 path that ends at
        /// x=99, y=39. The brush color follows the hover state, and reading ButtonLostColor here
        /// can change border fields before DrawLine runs.
        /// </summary>
        private void DrawBackground(Graphics g)
        {
            Rectangle rec = this.ClientRectangle;
            rec.Width--;
            rec.Height--;
            using (GraphicsPath path = RoundRect((RectangleF)rec, mCornerRadius, mCornerRadius, mCornerRadius, mCornerRadius))
            {
                switch (style)
                {
                    case Style.Lost:
                        using (SolidBrush b = new SolidBrush(ButtonLostColor))
                        {
                            g.FillPath(b, path);
                        }
                        break;
                    case Style.Got:
                        using (SolidBrush b = new SolidBrush(ButtonGotColor))
                        {
                            g.FillPath(b, path);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the outline clockwise with one offset per corner: r1 top-left, r2 top-right, r3
        /// bottom-right, r4 bottom-left. Each corner is a Bézier whose first control point is the
        /// sharp corner and whose second equals its end point, and straight lines join the corners.
        /// With the default 8 on a 99×39 rectangle, the top edge runs from x=8 to x=91. The last
        /// line ends at the starting point, so the shape is closed for filling.
        /// </summary>
        private GraphicsPath RoundRect(RectangleF r, float r1, float r2, float r3, float r4)
        {
            float x = r.X;
            float y = r.Y;
            float width = r.Width;
            float height = r.Height;
            GraphicsPath path = new GraphicsPath();
            path.AddBezier(x, y + r1, x, y, x + r1, y, x + r1, y);
            path.AddLine(x + r1, y, x + width - r2, y);
            path.AddBezier(x + width - r2, y, x + width, y, x + width, y + r2, x + width, y + r2);
            path.AddLine(x + width, y + r2, x + width, y + height - r3);
            path.AddBezier(x + width, y + height - r3, x + width, y + height,
            x + width - r3, y + height, x + width - r3, y + height);
            path.AddLine(x + width - r3, y + height, x + r4, y + height);
            path.AddBezier(x + r4, y + height, x, y + height, x, y + height - r4, x, y + height - r4);
            path.AddLine(x, y + height - r4, x, y + r1);
            return path;
        }      
        /// <summary>
        /// Default is not the zero value, so default(ButtonStyle) is Button1.
        /// Fields must be initialised explicitly, as _buttonStyle is.
        /// </summary>
        public enum ButtonStyle
        {
            /// <summary>
            /// Only Button1 to Button7 have fixed colors in GetButtonGotColor and
            /// GetButtonLotColor; every later member reaches the default case and uses the stored
            /// colors.
            /// </summary>
            Button1, 
            Button2, 
            Button3, 
            Button4, 
            Button5,
            Button6,
            Button7,
            /// <summary>
            /// This is the only style under which the ButtonGotColor and ButtonLostColor setters
            /// keep an assigned value.
            /// </summary>
            Default,
            Orange,
            YesBtn,
            NoBtn,
            ButtonStyle1,
            ButtonStyle2,
            Highlighted,
            Pressed,
            Grp2Up,
            Grp2Down,
            Blue,
            Normal,
            Common,
            Custom,
            Style1,
            MouseStyle,
            Flash,
            Attention,
            标签式,
            圆角式,
            // Named by the designers of 007 (Rounded, Style2), 051 (Style5), 047 (RoundedRect), 005 (Red)
            // and 070/076 (from Any on);
            // appended after the original members, drawn like the styles the painter does not name.
            Rounded,
            Style2,
            Style5,
            RoundedRect,
            Red,
            Any, Attention1, BTN_N3, BackStyle, BlueButton, BlueStyle, BtnStyle1, BtnStyle2, ButtonFixed, ButtonMid,
            Cancel, ChangeColor, Confirm, Cubic, Dark, DarkOrange, DeepOrange, DefaultCancel, DefaultFrist,
            FilletBlue, FilletOrange, FilletYellow, General, Glass, GotOK, Gray, Green, GreenStyle, Hot, Key,
            LabelButton, LightOrange, Manage, MenuStyle, Minus, Modify, Normal1, Normal2, NumKey, Number, Ok,
            OnlyText, OrangeButton, OrangeLight, Other, Page, PictureButton, PngButton, Primary, Quick, RectButton,
            RedStyle, Rightleft, Round, RoundButton, RoundCorner, RoundRect, RuleButton1, RuleButton4, SearchBtn,
            SearchBtn2, SearchBtn4, SearchBtn7, SerachStyle, Single, Skin, Skin_CommonSub, Skin_Default, Skin_History,
            Square, Style3, Style7, Tab, Transparent, Union, WashButton, WithImage, WithoutImage, Yellow,
            YellowButton, Yellow_Left, Yellow_Right, blue, extOpacity, orange, png_png, styleRight, userDefined,
            white, withText
        }
        /// <summary>
        /// Two-state hover flag switched by the mouse and focus handlers; DrawBackground picks the
        /// Got or Lost color from it.
        /// </summary>
        private enum Style
        {
            Lost,
            Got,
        }
    }
}
