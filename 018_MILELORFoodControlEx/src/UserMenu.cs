/*
 * Draws a hover-highlighted menu tile with a name centred in it and a hotkey in its lower-right
 * corner. The item and style constructors switch the control to self-painting with double
 * buffering. The item constructor copies the name and hotkey out of a sys_menuCodeParam, and the
 * style constructor maps a MenuStyle to a codeType string. Mouse enter and leave flip the private
 * style field and push the matching colour into BackColor, which triggers a repaint. The Paint
 * handler then picks fonts and text colours from that same field, so style is always set before
 * the repaint it causes.
 */
using System;
using System.ComponentModel;
using MILELOR.Food.Model;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Food.ControlEx
{
    public class UserMenu : UserControl
    {
        private string _menuCode;
        private string _codeType;
        private string _menuType;
        private string _menuKey;
        private string _menuModel;
        private int _menuValue = 1;
        private string _menuName = "";
        private string _menuHotKey = "";
        private string _menucodeGrant = "";
        private Color _borderColor = Color.FromArgb(151, 151, 151);
        private sys_menuCodeParam _sysmenu = null;
        int mCornerRadius = 8;//边框幅度
        Color mButtonGotColor = Color.FromArgb(248, 123, 54);//选择改变颜色
        Color mButtonLostColor = Color.FromArgb(255, 255, 255);//主色
        /// <summary>
        /// These are per-state name fonts: MenuDrawText overwrites mFontName with GotFont or
        /// LostFont on every paint, and the hotkey always uses mFontHotKey.
        /// </summary>
        Font mGotFont = new Font("微软雅黑", 13, FontStyle.Bold);
        Font mLostFont = new Font("微软雅黑", 12, FontStyle.Regular);
        Font mFontName = new Font("微软雅黑", 12, FontStyle.Regular);
        Font mFontHotKey = new Font("微软雅黑", 10, FontStyle.Regular);
        /// <summary>
        /// _hotKeyBak has no public property, so the hotkey colour for the not-hovered state can
        /// only be changed here.
        /// </summary>
        private Color _nameBak = Color.FromArgb(55, 54, 54);
        private Color _hotKeyBak = Color.FromArgb(151, 151, 151);

        #region 构造函数
        /// <summary>
        /// This constructor only runs InitializeComponent, so it keeps the default control styles
        /// instead of the custom-paint flags that the other two constructors set.
        /// </summary>
        public UserMenu()
        {
            InitializeComponent();
        }

        public UserMenu(sys_menuCodeParam item)
        {
            InitializeComponent();
            // UserPaint with AllPaintingInWmPaint makes the control draw itself from the Paint
            // handler, and double buffering avoids flicker on hover repaints. ResizeRedraw
            // repaints the whole tile on resize because the text positions depend on Width and
            // Height.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.UpdateStyles();
            try
            {
                sysMenu = item;
                // With a null item, the name and hotkey stay empty strings and the tile paints no
                // text.
                if (sysMenu != null)
                {
                    menuName = sysMenu.code_name;
                    menuHotKey = sysMenu.code_hotkey;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public enum MenuStyle
        {
            Desk,
            Sale,
            Pay,
            SMALL
        }

        public UserMenu(MenuStyle style)
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.UpdateStyles();
            // Desk maps to "10", Sale to "20" and Pay to "30". SMALL has no case of its own, so it
            // falls to the default and also yields "10".
            switch (style)
            {
                case MenuStyle.Desk:
                    this.codeType = "10";
                    break;
                case MenuStyle.Sale:
                    this.codeType = "20";
                    break;
                case MenuStyle.Pay:
                    this.codeType = "30";
                    break;
                default:
                    this.codeType = "10";
                    break;
            }
        }
        #endregion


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

        #region 自动生成
        private System.ComponentModel.Container components = null;
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserMenu
            // 
            this.Name = "UserMenu";
            this.Size = new System.Drawing.Size(100, 80);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.VistaButton_Paint);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The base class has already filled BackColor before this runs, so the text is drawn over
        /// it, followed by a bottom line when IsBorder is set.
        /// </summary>
        private void VistaButton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            // Calling DrawBack here syncs BackColor with the hover state, so changes to the colour
            // properties reach the background. When a BackgroundImage is set, this step is
            // skipped.
            if (this.BackgroundImage == null) DrawBack();           
            MenuDrawText(g);
          
            if (this.IsBorder)
            {
                DreawLine(g);
            }
        }
        #endregion

        /// <summary>
        /// Draws a 2-pixel line in _borderColor across the full width at y = Height - 1.
        /// </summary>
        private void DreawLine(Graphics pe)
        {
            using (Pen p = new Pen(_borderColor, 2))
            {
                pe.DrawLine(p, 0, this.Height - 1, this.Width, this.Height - 1);
            }
        }

        #region 属性
        /// <summary>
        /// Setting this or any of the other menu* identifiers below stores the value and repaints,
        /// but only menuName and menuHotKey appear in the drawing.
        /// </summary>
        public string menuCode
        {
            get { return _menuCode; }
            set { _menuCode = value; Invalidate(); }
        }
        [Browsable(true),
      Description("序号")]
        public int menuValue
        {
            get { return _menuValue; }
            set { _menuValue = value; Invalidate(); }
        }

        public string codeType
        {
            get { return _codeType; }
            set { _codeType = value; Invalidate(); }
        }

        public string menuType
        {
            get { return _menuType; }
            set { _menuType = value; Invalidate(); }
        }

        public string menuKey
        {
            get { return _menuKey; }
            set { _menuKey = value; Invalidate(); }
        }

        public string menuModel
        {
            get { return _menuModel; }
            set { _menuModel = value; Invalidate(); }
        }

        public string menuName
        {
            get { return _menuName; }
            set { _menuName = value; Invalidate(); }
        }

        public string menuHotKey
        {
            get { return _menuHotKey; }
            set { _menuHotKey = value; Invalidate(); }
        }

        public string menuCodeGrant
        {
            get { return _menucodeGrant; }
            set { _menucodeGrant = value; Invalidate(); }
        }

        /// <summary>
        /// IsBorder is read only by the Paint handler, and neither it nor BorderColor repaints when
        /// set, so a change shows at the next repaint.
        /// </summary>
        public bool IsBorder { get; set; }
        /// <summary>
        /// Assigning sysMenu after construction does not refresh menuName or menuHotKey; only the
        /// item constructor copies them.
        /// </summary>
        public sys_menuCodeParam sysMenu
        {
          get { return _sysmenu; }
          set { _sysmenu = value; Invalidate(); }
        }
        [ Browsable(true), Description("边框颜色")]
        public Color BorderColor
        {
            get { return this._borderColor; }
            set { this._borderColor = value; }
        }
     
        /// <summary>
        /// The radius feeds DrawBackground's rounded path and is used for all four corners.
        /// </summary>
        [ Browsable(true), Description("按钮幅度") ]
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
        /// This colour is used as BackColor while the pointer is over the tile. The Invalidate
        /// leads to Paint, whose DrawBack call copies the colour into BackColor when no
        /// BackgroundImage is set.
        /// </summary>
        [Category("按钮选择之后背景颜色值"), DefaultValue(typeof(Color), "248, 123, 54"), Description("按钮选择之后背景颜色值")]
        public Color ButtonGotColor
        {
            get { return mButtonGotColor; }
            set
            {
                mButtonGotColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// This is the not-hovered counterpart of ButtonGotColor, and the colour BackColor returns
        /// to on mouse leave.
        /// </summary>
        [Category("按钮失去焦点之后背景颜色值"), DefaultValue(typeof(Color), "255, 255, 255"), Description("按钮失去焦点之后背景颜色值")]
        public Color ButtonLostColor
        {
            get { return mButtonLostColor; }
            set
            {
                mButtonLostColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The name uses this font while hovered and LostFont otherwise.
        /// </summary>
        public Font GotFont {
          get { return mGotFont; }
            set {
              mGotFont = value;
              this.Invalidate();
            }
        }

        public Font LostFont {
          get { return mLostFont; }
          set {
            mLostFont = value;
            this.Invalidate();
          }
        }

        /// <summary>
        /// This is the name colour when not hovered; while hovered, the name and hotkey are both
        /// drawn white.
        /// </summary>
        public Color NameBak {
          get { return _nameBak; }
          set { _nameBak = value; Invalidate(); }
        }

        #endregion

        /// <summary>
        /// 绘制菜单文本
        /// </summary>
        /// <param name="g"></param>
        private void MenuDrawText(System.Drawing.Graphics g)
        {
            // Chooses the font and colours from style, then stacks the name and hotkey vertically
            // with equal gaps.
            Color nameColor, hotKeyColor;
            if (style == Style.Got) {
              hotKeyColor = nameColor = Color.White;
              mFontName = GotFont;
            }
            else {
              mFontName = LostFont;
              nameColor = this._nameBak;
              hotKeyColor = this._hotKeyBak;
            }
            SizeF size = new SizeF(g.MeasureString(this.menuName, this.mFontName));//g.MeasureString(字符串名称, 字体样式)，返回指的大小
            SizeF HotkeySize = new SizeF(g.MeasureString(this.menuHotKey, this.mFontHotKey));
            //计算
            float spaceOffect = (this.Height - (size.Height + HotkeySize.Height)) / 3;

            using (StringFormat sf = StringFormatAlignment(ContentAlignment.MiddleCenter))
            using (SolidBrush nameBrush = new SolidBrush(nameColor))
            {
                // The text is centred in a rectangle twice the name's height, so the middle of the
                // name lands at spaceOffect + size.Height.
                Rectangle nameRec = new Rectangle(0, spaceOffect.ToIntEx(), this.Width, Convert.ToInt32(size.Height * 2));
                g.DrawString(this.menuName, this.mFontName, nameBrush, nameRec, sf);
            }

            using (StringFormat sf1 = StringFormatAlignment(ContentAlignment.BottomRight))
            using (SolidBrush hotKeyBrush = new SolidBrush(hotKeyColor))
            {
                // The hotkey box starts after two gaps plus the name height (about 48.7 in the
                // example above). It stops 10 pixels short of the right edge, so bottom-right
                // alignment keeps the hotkey off the border.
                Rectangle HotkeyRec = new Rectangle(0, (spaceOffect * 2 + size.Height).ToIntEx(), this.Width - 10, Convert.ToInt32(HotkeySize.Height));
                g.DrawString(this.menuHotKey, this.mFontHotKey, hotKeyBrush, HotkeyRec, sf1);
            }

        }

        /// <summary>
        /// Converts a ContentAlignment into a StringFormat. The first switch sets LineAlignment,
        /// which is the vertical placement, and the second sets Alignment, the horizontal
        /// placement. The caller owns the returned StringFormat and disposes it.
        /// </summary>
        private StringFormat StringFormatAlignment(ContentAlignment textalign)
        {
            StringFormat sf = new StringFormat();
            //设置水平方向 单方向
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
            //设置垂直方向 单方向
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
        /// This hover state is shared by the mouse handlers, DrawBack, DrawBackground and
        /// MenuDrawText, and it starts as Lost.
        /// </summary>
        enum Style
        {
            Lost,
            Got
        }
        Style style = Style.Lost;

        /// <summary>
        /// Sets Got before calling DrawBack, so the new BackColor and the repaint it triggers both
        /// use the hovered look. DrawBack runs here even when a BackgroundImage is set.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)//鼠标移动到对象上
        {
            style = Style.Got;
            DrawBack(); 
            base.OnMouseEnter(e);
        }

       

        /// <summary>
        /// Restores the not-hovered colours and fonts, in the same order as OnMouseEnter.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)//鼠标移出对象
        {
            style = Style.Lost;
            DrawBack(); 
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Assigning BackColor repaints the control when the colour actually changes, which is how
        /// a hover switch reaches the screen.
        /// </summary>
        private void DrawBack() {
          switch (style) {
            case Style.Lost:
              this.BackColor = this.mButtonLostColor;
              break;
            case Style.Got:
              this.BackColor = this.mButtonGotColor;
              break;
          }

        }
        /// <summary>
        /// 绘制背景
        /// </summary>
        /// <param name="g"></param>
        private void DrawBackground(Graphics g) {
          //背景颜色处理
          Rectangle backgroundRectangle = this.ClientRectangle;//获取或设置一个矩形。
          // ClientRectangle's right and bottom edges lie one pixel outside the drawable area, so
          // shrinking by one keeps the filled path's outline inside the control.
          backgroundRectangle.Width -= 1;//获取/修改矩形的大小
          backgroundRectangle.Height -= 1;

          // Gives all four corners the same radius, fills the path with the colour for the current
          // style, and disposes the path afterwards.
          using (GraphicsPath bgPath = RoundRect(backgroundRectangle, this.mCornerRadius, mCornerRadius, mCornerRadius, mCornerRadius)) {
            switch (style) {
              case Style.Lost:
                using (SolidBrush bgB = new SolidBrush(this.ButtonLostColor)) {
                  g.FillPath(bgB, bgPath);
                }
                break;
              case Style.Got:
                using (SolidBrush bgB = new SolidBrush(this.ButtonGotColor)) {
                  g.FillPath(bgB, bgPath);
                }
              break;
            }
          }
      }

        /// <summary>
        /// Builds a rounded-rectangle outline clockwise from the top-left, where r1 to r4 are the
        /// radii of the top-left, top-right, bottom-right and bottom-left corners. Each corner is a
        /// Bezier whose first control point is the sharp corner itself, and straight edges join the
        /// corners. The last edge ends back at the start point (x, y + r1), and the caller disposes
        /// the returned path.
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
            path.AddBezier(x + width, y + height - r3, x + width, y + height, x + width - r3, y + height, x + width - r3, y + height);
            path.AddLine(x + width - r3, y + height, x + r4, y + height);
            path.AddBezier(x + r4, y + height, x, y + height, x, y + height - r4, x, y + height - r4);
            path.AddLine(x, y + height - r4, x, y + r1);
            return path;
        }
    }
}
