/*
 * A custom-painted WinForms tile that shows one menu item, category, sale line or taste option,
 * with a fixed pixel layout chosen by buttonType. The Paint handler runs DrawIcon, ItemDrawText
 * and DreawLine in that order, each reading whichever data object is bound (itemInfo, itemCls,
 * tasteInfo or tasteInfos) plus the font and border fields. Setters for the type, fonts, image and
 * border type call Invalidate so the tile repaints. Clicking a sale tile gives it a delete icon
 * and strips that icon from sibling tiles, while clicking a taste tile toggles a check icon and
 * the Checked flag. Clicking the icon can raise DelSaleInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using WindowsInput;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx.Properties;
using System.Linq;


namespace MILELOR.Cloud.POS.ControlEx
{
    public class UserItemSelfSrv : UserControl
    {
        /// <summary>
        /// Selects both the default background image and the layout used by DrawIcon and
        /// ItemDrawText. Normal shares Item's value, so every switch case on Item also handles
        /// Normal.
        /// </summary>
        public enum ButtonType
        {
            Item,

            Cls,

            Sale,

            Taste,

            // 036 BizItemSelfSrv lists the dishes to pick from with Normal: drawn as a menu dish.
            Normal = Item
        }


        #region///  变量定义  ///
        /// <summary>
        /// Backing field for buttonType. Assigning through the property instead also triggers a
        /// repaint.
        /// </summary>
        private ButtonType _buttonType;
        /// <summary>
        /// Stays null until a non-null image is assigned. While null, BackImage falls back to a
        /// per-type resource.
        /// </summary>
        private Image mBackImage;

        [Category("按钮大小"),
            Description("按钮大小")]
        public ButtonType buttonType
        {
            set { _buttonType = value; Invalidate(); }
            get { return _buttonType; }
        }
        private Container components = null;
        /// <summary>
        /// Name and label font. Price text uses mPriceFont, which is the same face and size but
        /// bold.
        /// </summary>
        private Font mTextFont = new System.Drawing.Font("黑体", 11f, FontStyle.Regular);
        private Color _FontColor = Color.Black;
        private Font mPriceFont = new Font("黑体", 11f, FontStyle.Bold);

        private DockStyle _borderType = DockStyle.None;
        /// <summary>
        /// Defaults to the same colour as BackColor, so a border set through BorderType stays
        /// invisible until BorderColor is changed.
        /// </summary>
        private Color _borderColor = Color.FromArgb(245, 242, 240);
        /// <summary>
        /// Inset in pixels that DreawLine subtracts from Width and Height, so lines land on the
        /// last visible pixel row or column instead of just outside it.
        /// </summary>
        private int _gap = 1;
        #endregion


        #region///  构造函数  ///
        /// <summary>
        /// Parameterless form used by the designer; no data is bound, so painting falls back to
        /// fixed text.
        /// </summary>
        public UserItemSelfSrv()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            BackColor = Color.FromArgb(245, 242, 240); //设置背景色

            // UserPaint with AllPaintingInWmPaint and double buffering routes all drawing through
            // the Paint handler into an off-screen buffer, avoiding flicker. ResizeRedraw is
            // needed because every layout rectangle uses Width or Height.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
            UpdateStyles();

        }
        /// <summary>
        /// Binds a menu item. Setting buttonType last invalidates the control, so the first paint
        /// already sees itemInfo.
        /// </summary>
        public UserItemSelfSrv(bi_item itemInfo, ButtonType buttonSize)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            BackColor = Color.FromArgb(245, 242, 240); //设置背景色

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
            UpdateStyles();
            this.itemInfo = itemInfo;
            this.buttonType = buttonSize;

        }

        /// <summary>
        /// Binds a category. Only the Cls layout reads itemCls.
        /// </summary>
        public UserItemSelfSrv(bi_cls itemCls, ButtonType buttonSize)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            BackColor = Color.FromArgb(245, 242, 240); //设置背景色

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
            UpdateStyles();
            this.itemCls = itemCls;
            this.buttonType = buttonSize;

        }
        /// <summary>
        /// Binds a single taste option, drawn by the Taste layout with its add_range as the price.
        /// </summary>
        public UserItemSelfSrv(bi_taste tasteInfo, ButtonType buttonSize)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            BackColor = Color.FromArgb(245, 242, 240); //设置背景色

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
            UpdateStyles();
            this.tasteInfo = tasteInfo;
            this.buttonType = buttonSize;

        }





        #endregion

        #region///  释放掉资源  ///
        /// <summary>
        /// Disposes the designer container when called from Dispose(); child controls such as
        /// picDel go through the base class.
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
        #endregion

        #region///  组件绘制  ///
        /// <summary>
        /// Sets the 160x100 default size and hooks VistaButton_Paint, which does all the drawing.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserItemSelfSrv
            // 
            this.Name = "UserItemSelfSrv";
            this.Size = new System.Drawing.Size(160, 100);
            this.Paint += new PaintEventHandler(VistaButton_Paint);
            this.ResumeLayout(false);

        }
        #endregion

        #region///  设置按钮背景属性  ///
        [Category("Text")]
        [Browsable(true)]
        [DefaultValue(typeof(Image), "图片")]
        [Description("背景图片")]
        public Image BackImage
        {
            // Never returns null while the resources exist: an unset image yields the type's
            // default resource.
            get
            {
                if (mBackImage == null)
                {
                    return GetDefaultImage();
                }
                else
                    return mBackImage;
            }
            set
            {
                // A null assignment is ignored, so once an image is set the control cannot go back
                // to the type-based default through this setter.
                if (value != null)
                {
                    mBackImage = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Item (and so Normal) gets the item resource; Cls, Sale and Taste all get the cls
        /// resource, though DrawIcon draws nothing for Taste.
        /// </summary>
        private Image GetDefaultImage()
        {
            switch (this.buttonType)
            {
                case ButtonType.Item:
                    return Resources.item;
                default:
                    return Resources.cls;
            }
        }
        #endregion


        #region///  字体属性  ///
        [Category("Text")]
        [Browsable(true)]
        [DefaultValue(typeof(Font), "黑体")]
        [Description("文字字体.")]
        public Font TextFont
        {
            get { return mTextFont; }
            set
            {
                mTextFont = value;
                this.Invalidate();
            }
        }


        [Browsable(true)]
        [Description("文字颜色")]
        public Color FontColor
        {
            get
            {
                return _FontColor;
            }
            set
            {
                _FontColor = value;
            }
        }
        [Category("Text")]
        [Browsable(true)]
        [DefaultValue(typeof(Font), "黑体")]
        [Description("文字字体.")]
        public Font PirceFont
        {
            get { return mPriceFont; }
            set
            {
                mPriceFont = value;
                this.Invalidate();
            }
        }



        [Browsable(true)]
        [Description("显示边框")]
        public DockStyle BorderType
        {
            get
            {
                return _borderType;
            }
            set
            {
                _borderType = value;
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [Description("边框颜色")]
        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                _borderColor = value;
            }
        }

        [Browsable(true)]
        [Description("边框内距离")]
        public int Grp
        {
            get
            {
                return _gap;
            }
            set
            {
                _gap = value;
            }
        }

        #endregion


        #region  数据属性
        public bi_item itemInfo { get; set; }
        public bi_cls itemCls { get; set; }
        public bi_taste tasteInfo { get; set; }
        public List<bi_taste> tasteInfos { get; set; }
        public decimal item_qty { get; set; }
        public decimal sale_amt { get; set; }
        public string unit_type { get; set; }
        public Decimal sale_prc { get; set; }

        #endregion

        #region///  绘制文本 ///
        /// <summary>
        /// Maps a ContentAlignment to a StringFormat: the row (Top/Middle/Bottom) sets
        /// LineAlignment and the column (Left/Center/Right) sets Alignment. For example, MiddleLeft
        /// gives LineAlignment Center and Alignment Near. The caller owns the result and must
        /// dispose it.
        /// </summary>
        private StringFormat StringFormatAlignment(ContentAlignment textalign)
        {
            StringFormat drawformat = new StringFormat();
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    drawformat.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    drawformat.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    drawformat.LineAlignment = StringAlignment.Far;
                    break;
            }
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    drawformat.Alignment = StringAlignment.Near;
                    break;

                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    drawformat.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    drawformat.Alignment = StringAlignment.Far;
                    break;
            }
            return drawformat;
        }



        /// <summary>
        /// Draws the price and name text for the current mode, using hard-coded rectangles. The
        /// brush and both StringFormats are released in finally even if a draw call throws.
        /// </summary>
        private void ItemDrawText(Graphics g)
        {
            StringFormat sf = null;
            StringFormat sfPrice = null;
            SolidBrush brush = new SolidBrush(_FontColor);
            try
            {

                string itemPrice = String.Empty;
                string itemName = String.Empty;
                string clsName = String.Empty;
                string tasteName = String.Empty;
                // With no bound item, a fixed name and price are drawn instead. Otherwise the
                // price is formatted with two decimals, so 12.5 shows as 12.50.
                if (itemInfo == null)
                {
                    itemName = "湖南特色小炒肉";
                    itemPrice = "219.00";
                }
                else
                {
                    itemName = itemInfo.item_name;
                    itemPrice = itemInfo.sale_prc.ToString("0.00");
                }


                if (itemCls == null)
                {
                    clsName = "商品分类";
                }
                else
                {
                    clsName = itemCls.cls_name;
                }
                // Names are centred both ways in their rectangle, while prices are left-aligned
                // and vertically centred, so the price starts exactly at the rectangle's x.
                sf = StringFormatAlignment(ContentAlignment.MiddleCenter);
                sfPrice = StringFormatAlignment(ContentAlignment.MiddleLeft);
                Rectangle rec;
                switch (buttonType)
                {
                    // The price starts at x=150 on the top line. The name occupies y=180..220,
                    // just under the 160-pixel image that DrawIcon puts at y=20, so the control
                    // must be at least 220 pixels high to show it.
                    case ButtonType.Item:
                        rec = new Rectangle(150, 0, this.Width, 20);
                        g.DrawString("￥" + itemPrice, PirceFont, brush, rec, sfPrice);
                        rec = new Rectangle(0, 180, this.Width, 40);
                        g.DrawString(itemName, TextFont, brush, rec, sf);
                        break;
                    // The category name sits at y=140..180, directly under the 140-pixel image
                    // drawn from y=0.
                    case ButtonType.Cls:
                        rec = new Rectangle(0, 140, this.Width, 40);
                        g.DrawString(clsName, TextFont, brush, rec, sf);
                        break;
                    // Sale rows append the chosen tastes in parentheses: names A and B build
                    // "(A，B，", then TrimEnd drops the last full-width comma, giving "(A，B)". An
                    // empty or null list adds nothing. The price still comes from itemInfo.
                    case ButtonType.Sale:
                        var lblTaste = String.Empty;
                        if (tasteInfos != null && tasteInfos.Count > 0)
                        {
                            lblTaste = "(";
                            foreach (var t in tasteInfos)
                            {
                                lblTaste += t.taste_name + "，";
                            }
                            lblTaste = lblTaste.TrimEnd('，');
                            lblTaste += ")";
                        }
                        sfPrice.Dispose();
                        sfPrice = StringFormatAlignment(ContentAlignment.MiddleLeft);
                        // The price starts at x=120, just right of the 120-pixel image at x=10,
                        // and the name sits at y=140, 20 pixels below that image.
                        rec = new Rectangle(120, 5, this.Width, 20);
                        g.DrawString("￥" + itemPrice, PirceFont, brush, rec, sfPrice);
                        rec = new Rectangle(0, 140, this.Width, 40);
                        g.DrawString(itemName + lblTaste, TextFont, brush, rec, sf);
                        break;
                    // A taste tile has no image, so the price starts at x=80 and the centred name
                    // fills the 100-pixel band from y=20. A null tasteInfo falls back to a fixed
                    // name with a 0.00 price.
                    case ButtonType.Taste:
                        if (tasteInfo == null)
                        {
                            tasteName = "少辣";
                            itemPrice = "0.00";
                        }
                        else
                        {
                            tasteName = tasteInfo.taste_name;
                            itemPrice = tasteInfo.add_range.ToString("0.00");
                        }
                        sfPrice.Dispose();
                        sfPrice = StringFormatAlignment(ContentAlignment.MiddleLeft);
                        rec = new Rectangle(80, 5, this.Width, 20);
                        g.DrawString("￥" + itemPrice, PirceFont, brush, rec, sfPrice);
                        rec = new Rectangle(10, 20, this.Width, 100);
                        g.DrawString(tasteName, TextFont, brush, rec, sf);
                        break;
                }
            }
            catch
            {
            }
            finally
            {
                brush.Dispose();
                if (sf != null) sf.Dispose();
                if (sfPrice != null) sfPrice.Dispose();
            }
        }
        #endregion

        #region///  绘制图标  ///
        /// <summary>
        /// Draws the image scaled into a fixed square per mode: 160 at (30,20) for Item, 140 at
        /// (10,0) for Cls, and 120 at (10,0) for Sale. Taste draws nothing.
        /// </summary>
        private void DrawIcon(Graphics g)
        {
            if (BackImage != null)
            {

                Rectangle bkRec = new Rectangle(new Point(10, 0), new Size(140, 140)); ;
                switch (buttonType)
                {
                    case ButtonType.Item:

                        bkRec = new Rectangle(new Point(30, 20), new Size(160, 160));
                        g.DrawImage(BackImage, bkRec);
                        break;
                    case ButtonType.Cls:
                        bkRec = new Rectangle(new Point(10, 0), new Size(140, 140));
                        g.DrawImage(BackImage, bkRec);
                        break;
                    case ButtonType.Sale:
                        bkRec = new Rectangle(new Point(10, 0), new Size(120, 120));
                        g.DrawImage(BackImage, bkRec);
                        break;
                    case ButtonType.Taste:
                        break;

                }
            }
        }
        #endregion

        #region 主要函数
        /// <summary>
        /// Order matters: the image is drawn first so text lands on top of it, and the border last
        /// so nothing covers it. Antialiasing and bicubic interpolation smooth the lines, text and
        /// scaled image.
        /// </summary>
        private void VistaButton_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            DrawIcon(g);
            ItemDrawText(g);
            DreawLine(g);

        }

        /// <summary>
        /// Draws one edge or a full frame according to BorderType; None draws nothing. With Width
        /// 160 and gap 1, Right draws at x=159, the last visible column, and Fill draws a 158-wide
        /// rectangle from x=1, whose 1-pixel right edge also lands on x=159. A gap of 0 would put
        /// Right and Bottom one pixel outside the control.
        /// </summary>
        private void DreawLine(Graphics pe)
        {
            Pen p = new Pen(_borderColor, 1);
            switch (_borderType)
            {
                case DockStyle.Top:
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
                    pe.DrawRectangle(p, _gap, _gap, this.Width - _gap * 2, this.Height - _gap * 2);
                    break;
            }
            p.Dispose();
        }

        #endregion
        #region//  表示是否选中
        /// <summary>
        /// Holds the overlay icon for the current selection: a 20x20 delete icon on sale tiles or a
        /// 32x32 check icon on taste tiles. It is null when none is shown.
        /// </summary>
        public PictureBox picDel = null;
        /// <summary>
        /// Toggled only by clicks on taste tiles; other modes leave it false.
        /// </summary>
        public Boolean Checked = false;
        #endregion
        /// <summary>
        /// On a sale tile, the delete icon is created only once, then removed and disposed on every
        /// sibling UserItemSelfSrv, so at most one sale tile under the same parent shows it. On a
        /// taste tile each click toggles the check icon and Checked independently, without touching
        /// siblings. Parent must be non-null for the sale branch.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (buttonType == ButtonType.Sale)
            {
                if (picDel == null)
                {
                    picDel = new PictureBox();
                    if (buttonType == ButtonType.Sale)
                        picDel.Image = Resources.del;
                    else
                        picDel.Image = Resources.check;

                    picDel.BackColor = Color.Transparent;
                    // The icon's click handler is wired only when the icon is created, so
                    // DelSaleInfo must already have a subscriber by then.
                    if (DelSaleInfo != null)
                        picDel.Click += DoDelSaleInfo;
                    picDel.Size = new Size(20, 20);
                    picDel.Location = new Point(5, 5);
                    Controls.Add(picDel);
                }
                // The this-exclusion keeps the icon just added to this tile, and the null filter
                // skips siblings that show no icon.
                foreach (var ctrl in Parent.Controls.OfType<UserItemSelfSrv>().Where(x => x != this && x.picDel != null))
                {
                    ctrl.Controls.Remove(ctrl.picDel);
                    ctrl.picDel.Dispose();
                    ctrl.picDel = null;
                }
            }
            else if (buttonType == ButtonType.Taste)
            {
                if (!Checked)
                {
                    picDel = new PictureBox();
                    if (buttonType == ButtonType.Sale)
                        picDel.Image = Resources.del;
                    else
                        picDel.Image = Resources.check;

                    picDel.BackColor = Color.Transparent;
                    if (DelSaleInfo != null)
                        picDel.Click += DelSaleInfo.Invoke;
                    picDel.Size = new Size(32, 32);
                    picDel.Location = new Point(5, 5);
                    Controls.Add(picDel);
                    Checked = true;
                }
                else
                {
                    if (picDel != null)
                    {
                        Controls.Remove(picDel);
                        picDel.Dispose();
                        picDel = null;
                        Checked = false;
                    }
                }
            }
            base.OnClick(e);
        }

        /// <summary>
        /// Re-raises DelSaleInfo with this tile as sender rather than the icon, so the subscriber
        /// can tell which sale row to delete.
        /// </summary>
        private void DoDelSaleInfo(object sender, EventArgs e)
        {
            DelSaleInfo(this, e);
        }
        /// <summary>
        /// Raised when the delete or check icon on a tile is clicked.
        /// </summary>
        public event Action<object, EventArgs> DelSaleInfo;

        /// <summary>
        /// This and the following overrides only call the base implementation and add no behaviour.
        /// </summary>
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
            base.OnMouseHover(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
        }


    }

}
