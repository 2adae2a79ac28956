/*
 * Paints an owner-drawn tile in one of several layouts: a sale line, a menu item, a desk, a
 * multi-payment desk, a taste, an item size, a kitchen printer or a delivery entry. The layout is
 * chosen by the Style given to the constructor. Callers assign a data object (itemInfo, DeskInfo,
 * Taste, ItemSize, CookRoom or DeliveryParam) and optional price, quantity and text values; most
 * setters call Invalidate. VistaButton_Paint then sends the Graphics to the draw routine for
 * mButtonStyle and, when the tile is checked, adds a border. In NewUI mode with a background
 * image, selection is shown by swapping that image instead. Several routines take the item-name
 * font from PosConfig.PosInstance.itemSetup through ApplyConfigFont, which caches fonts by key;
 * OnClick toggles the tile or checks it exclusively among sibling UserItem controls.
 */
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MILELOR.Food.Model.DeskBooking;
using System.Linq;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// Owner-drawn tile control. Its layout is fixed for its lifetime, because ButtonStyle has only
    /// a private setter and only the constructor calls it. All drawing happens in the Paint handler
    /// and is positioned from the current Width and Height.
    /// </summary>
    public class UserItem : UserControl
    {

        /// <summary>
        /// Chooses which draw routine VistaButton_Paint calls. UnionDesk has no case in that
        /// switch, so a tile with that style paints no content and shows at most the selection
        /// border.
        /// </summary>
        public enum Style
        {
            Sale,
            Item,
            Desk,
            UnionDesk,
            Taste,
            ItemSize,
            CookPrint,
            DeliveryInfo,
            MorePayDesk
        }
        /// <summary>
        /// 选中样式
        /// </summary>
        [System.ComponentModel.Category("按钮状态，true选择，false 不选择")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(bool), "false")]
        [System.ComponentModel.Description("文本颜色.")]
        public bool Checked
        {
            get { return _checked; }
            set
            {
                _checked = value;
                // The image path is used only in NewUI mode when a background image is already
                // set; in that mode VistaButton_Paint skips the border. With no background image,
                // even in NewUI mode, the else branch repaints so the border appears or
                // disappears.
                if (PosConfig.PosInstance.itemSetup.NewUI && this.BackgroundImage != null)
                {
                    // Checked swaps to the 选中 image. Unchecked restores the 商品按钮 image, but only
                    // when the current image is a different object from the one the resource
                    // property returns.
                    if (_checked)
                    {
                        this.BackgroundImage = Properties.Resources.选中;
                    }
                    else if (this.BackgroundImage != Properties.Resources.商品按钮)
                    {
                        this.BackgroundImage = Properties.Resources.商品按钮;
                    }
                }
                else
                {
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 桌台信息
        /// </summary>
        private bi_deskroom_statusParam deskInfo = null;
        /// <summary>
        /// Booking record for the desk layouts. Its setter does not repaint, so set it before
        /// DeskInfo (whose setter invalidates) or call Invalidate afterwards. The booking note is
        /// drawn only when sheet_no is non-blank.
        /// </summary>
        private bi_bookingdesk_masterParam _BookdeskMaster = null;

        /// <summary>
        /// 桌台信息
        /// </summary>
        public bi_deskroom_statusParam DeskInfo
        {
            // Read by DeskDrawText and MorePayDeskDrawText; both draw nothing while this is null.
            get { return deskInfo; }
            set
            {
                // Store first, then invalidate, so the repaint sees the new desk.
                deskInfo = value;
                this.Invalidate();
            }
        }
        //开餐预约信息
        public bi_bookingdesk_masterParam BookdeskMaster
        {
            // Plain field access with no repaint.
            get { return _BookdeskMaster; }
            set { _BookdeskMaster = value; }
        }
        /// <summary>
        /// Stored and returned by is_integral only; no draw routine here reads it.
        /// </summary>
        private bool _is_integral; //是否是积分商品

        //选中状态
        private bool _checked = false;

        /// <summary>
        /// 菜品传入参数
        /// </summary>
        private bi_itemParam _itemInfo = null;
        //内部构建组件
        private System.ComponentModel.Container components = null;
        //按钮样式
        private Style mButtonStyle = Style.Sale;
        //文本字体
        private Font mFontItem = new Font("微软雅黑", 10.5f, FontStyle.Regular);
        /// <summary>
        /// Elapsed-time text for the desk layouts. It is drawn bottom-left only when non-empty.
        /// </summary>
        private string mMin = string.Empty;
        //桌台价格,字体
        private Font m_FontDeskPrice = new Font("微软雅黑", 10.5f, FontStyle.Regular);
        //总金额,字体
        private Font mAmtItem = new Font("微软雅黑", 9, FontStyle.Regular);
        //价格字体
        private Font mFontPrice = new Font("微软雅黑", 9, FontStyle.Regular);
        //画线颜色
        private System.Drawing.Color _lineColor = System.Drawing.Color.FromArgb(176, 176, 176);
        //文本背景颜色
        private System.Drawing.Color _itemBak = System.Drawing.Color.FromArgb(60, 60, 60);
        //条码颜色
        private System.Drawing.Color _bakBarcode = System.Drawing.Color.FromArgb(151, 151, 151);
        //价格颜色
        private System.Drawing.Color _bakPrice = System.Drawing.Color.FromArgb(223, 95, 25);
        //销售数量
        private decimal _item_qty = 1.0M;
        //销售单位
        private string _unit = "";
        //金牌价
        private decimal _org_prc = 0.0M;
        //销售价格
        private decimal _sale_prc = 0.0M;
        //销售金额
        private decimal _sale_amt = 0.0M;

        /// <summary>
        /// Only the value "B" changes behaviour: SaleDrawText then shows itemInfo.big_barcode
        /// instead of item_barcode.
        /// </summary>
        private string _unit_type;
        //序号
        private int _iOrder = 1;
        //边框颜色
        private System.Drawing.Color _borderColor = System.Drawing.Color.FromArgb(247, 120, 30);
        //显示货号
        private bool showSubNo = true;
        //显示商品图片
        private bool showItemImage = false;
        //图片
        private Image mBackImage = null;
        //间隙
        private int _gap = 1;

        //商品辅料信息
        private bi_tasteParam taste = null;
        //商品大小规格
        private bi_sizeParam _itemSize = null;

        /// <summary>
        /// Kitchen or printer record rendered by CookPrintDrawText. Nothing is drawn while it is
        /// null.
        /// </summary>
        private Model.PrintModel.bi_cookroomParam cookRoom = null;

        /// <summary>
        /// When true, a click toggles only this tile. When false, a click checks this tile and
        /// unchecks every sibling UserItem.
        /// </summary>
        private bool _isMoreCheck = false;
        #region 初始化
        /// <summary>
        /// The style is stored before InitializeComponent wires the Paint handler. The style flags
        /// make the control paint itself double-buffered. ResizeRedraw is needed because every
        /// layout is computed from Width and Height, so a resize without a repaint would leave a
        /// stale layout.
        /// </summary>
        public UserItem(UserItem.Style style)
        {
            ButtonStyle = style;
            InitializeComponent();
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
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base class then releases the
            // control itself.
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
        /// Sets the default 180x80 size and attaches VistaButton_Paint, the only place any content
        /// is drawn.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserItem
            // 
            this.Name = "UserItem";
            this.Size = new System.Drawing.Size(180, 80);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.VistaButton_Paint);
            this.ResumeLayout(false);

        }
        #endregion
        #region 属性类
        /// <summary>
        /// 按钮样式（销售，商品档案）
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(Style), "按钮样式（销售，商品档案）")]
        [System.ComponentModel.Description("按钮样式（销售，商品档案）")]
        private Style ButtonStyle
        {
            // Read by VistaButton_Paint to pick the draw routine.
            get { return mButtonStyle; }
            set
            {
                // The constructor is the only caller, so this repaint happens before the control
                // is shown.
                mButtonStyle = value;
                this.Invalidate();
            }
        }
        /// <summary>
        ///是否是积分商品
        /// </summary>
        public bool is_integral
        {
            // Stored only; not used by drawing.
            set { _is_integral = value; }
            get { return _is_integral; }
        }
        /// <summary>
        /// 菜品信息
        /// </summary>
        public bi_itemParam itemInfo
        {
            // The item record drives the Sale and Item layouts. Both draw nothing while it is
            // null.
            set
            {
                _itemInfo = value;
                this.Invalidate();
            }
            get { return _itemInfo; }
        }
        /// <summary>
        /// 文本字体
        /// </summary>
        [System.ComponentModel.Category("Text")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(Font), "微软雅黑")]
        [System.ComponentModel.Description("文字字体.")]
        public Font FontItem
        {
            // Draw routines that call ApplyConfigFont replace mFontItem with the configured font
            // on their next paint whenever a complete font configuration exists. In those layouts
            // a value set here can be overwritten.
            get { return mFontItem; }
            set
            {
                mFontItem = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 显示时间
        /// </summary>
        [System.ComponentModel.Category("Text")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("显示时间.")]
        public string Min
        {
            // Shown by the desk layouts in the bottom-left corner.
            get { return mMin; }
            set
            {
                mMin = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 桌台价格字体
        /// </summary>
        [System.ComponentModel.Category("Text")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(Font), "微软雅黑")]
        [System.ComponentModel.Description("文字字体.")]
        public Font FontDeskPrice
        {
            // Used for the desk amount and for measuring that row's height.
            get { return m_FontDeskPrice; }
            // No repaint here; the new font appears at the next paint.
            set { m_FontDeskPrice = value; }
        }
        /// <summary>
        /// 总额字体
        /// </summary>
        [System.ComponentModel.Category("Text")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(Font), "黑体")]
        [System.ComponentModel.Description("总额字体.")]
        public Font FontAmtItem
        {
            // Used for sale amounts and quantities, and in the printer layout. ApplyConfigFont
            // assigns mAmtItem but not this property's own setter.
            get { return mAmtItem; }
            set
            {
                mAmtItem = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 价格字体
        /// </summary>
        [System.ComponentModel.Category("Text")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(Font), "Black")]
        [System.ComponentModel.Description("价格字体.")]
        public Font FontPrice
        {
            // Used to measure and draw the sale price row.
            get { return mFontPrice; }
            set
            {
                mFontPrice = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 条码颜色
        /// </summary>
        [System.ComponentModel.Category("Text")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Black")]
        [System.ComponentModel.Description("条码字体颜色.")]
        public System.Drawing.Color BakBarcode
        {
            // Stored for callers; no shown draw routine reads it.
            set
            {
                _bakBarcode = value;
                this.Invalidate();
            }
            get { return _bakBarcode; }
        }
        /// <summary>
        /// 价格颜色
        /// </summary>
        [System.ComponentModel.Category("Text")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Black")]
        [System.ComponentModel.Description("条码字体颜色.")]
        public System.Drawing.Color BakPrice
        {
            // Colour of the item price in the image layout (ItemDrawTxt). Other layouts use
            // _itemBak or fixed colours.
            set
            {
                _bakPrice = value;
                this.Invalidate();
            }
            get { return _bakPrice; }
        }

        /// <summary>
        /// 商品数量
        /// </summary>
        public decimal item_qty
        {
            // Quantity shown in the Sale layout with three decimals.
            set
            {
                _item_qty = value;
                this.Invalidate();
            }
            get { return _item_qty; }
        }
        /// <summary>
        /// 商品单位
        /// </summary>
        public string unit
        {
            // When non-blank, the Sale layout appends it to the unit price after a slash.
            set
            {
                _unit = value;
                this.Invalidate();
            }
            get { return _unit; }
        }
        /// <summary>
        /// 商品金牌价
        /// </summary>
        public decimal org_prc
        {
            // Stored and repainted; no shown draw routine reads it.
            set
            {
                _org_prc = value;
                this.Invalidate();
            }
            get { return _org_prc; }
        }
        /// <summary>
        /// 商品价格
        /// </summary>
        public decimal sale_prc
        {
            // This control-level price, not itemInfo.sale_prc, is the value printed in the Item
            // and ItemSize layouts. itemInfo.sale_prc is used there only for measuring.
            set
            {
                _sale_prc = value;
                this.Invalidate();
            }
            get { return _sale_prc; }
        }
        /// <summary>
        /// 商品销售金额
        /// </summary>
        public decimal sale_amt
        {
            // Line amount shown right-aligned on the bottom row of the Sale layout.
            set
            {
                _sale_amt = value;
                this.Invalidate();
            }
            get { return _sale_amt; }
        }
        /// <summary>
        /// 商品档期名称
        /// </summary>
        public string unit_type
        {
            // Compared with "B" in SaleDrawText to pick the barcode field.
            set
            {
                _unit_type = value;
                this.Invalidate();
            }
            get { return _unit_type; }
        }
        /// <summary>
        /// 序号
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("序号")]
        public int Order
        {
            // Sequence number drawn at the left of the Sale layout.
            set
            {
                _iOrder = value;
                this.Invalidate();
            }
            get { return _iOrder; }
        }
        /// <summary>
        /// 边框颜色
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("边框颜色")]
        public System.Drawing.Color BorderColor
        {
            // Read by DreawLine for the 3-pixel selection border.
            set
            {
                _borderColor = value;
                // This calls Validate rather than Invalidate, so no repaint is requested here. The
                // new colour appears at the next paint.
                this.Validate();
            }
            get { return _borderColor; }
        }
        /// <summary>
        /// 显示货号
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("显示货号")]
        public bool ShowSubNo
        {
            // Hides or shows the item sub-number in both Item layouts.
            set
            {
                showSubNo = value;
                // No repaint is requested here; the change appears at the next paint.
                this.Validate();
            }
            get { return showSubNo; }
        }
        /// <summary>
        /// 显示图片
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("显示图片")]
        public bool ShowItemImage
        {
            // Switches the Item layout between image-plus-text and text-only.
            set
            {
                showItemImage = value;
                // No repaint is requested here; the change appears at the next paint.
                this.Validate();
            }
            get { return showItemImage; }
        }
        /// <summary>
        /// 商品档案图片
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Description("商品档案图片")]
        public System.Drawing.Image BackImage
        {
            // Write-only. Assigning null keeps the previous image but still repaints.
            // ItemDrawImage may later replace mBackImage with the default placeholder.
            set
            {
                if (value != null)
                {
                    mBackImage = value;
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// 按钮边线距离
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("边框内距离")]
        public int Grp
        {
            // Inset used by DreawLine. The border rectangle is shrunk by this many pixels on each
            // side. No repaint is requested.
            set
            {
                _gap = value;
            }
            get { return _gap; }
        }
        /// <summary>
        /// 阿拉伯烟
        /// </summary>
        public string SpecSheet { get; set; }
        /// <summary>
        /// 阿拉伯烟类型
        /// </summary>
        public string SpecType { get; set; }
        /// <summary>
        /// 套餐提示（8折）
        /// </summary>
        public string UnionTip { get; set; }
        #endregion
        #region 按钮设置
        /// <summary>
        /// 按钮文字对齐
        /// </summary>
        /// <param name="textalign">对齐方式</param>
        /// <returns></returns>
        private System.Drawing.StringFormat StringFormatAlignment(ContentAlignment textalign)
        {
            // Converts a ContentAlignment into a new StringFormat. The first switch sets the
            // vertical LineAlignment from the row (Top to Near, Middle to Center, Bottom to Far).
            // The second switch sets the horizontal Alignment from the column. For example,
            // BottomRight gives Far and Far, and TopCenter gives Near and Center. Each call
            // allocates a fresh StringFormat.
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
            // Horizontal placement comes from the column part of the enum name: Left, Center or
            // Right.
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
        #region 按钮样式 设置
        /// <summary>
        /// 销售样式
        /// </summary>
        /// <param name="g"></param>
        private void SaleDrawText(System.Drawing.Graphics g)
        {
            // Draws the sale-line layout: the sequence number at the left, the item name at the
            // top, then a quantity and barcode row, then a unit price and amount row. All rows
            // share a left edge at the width of the padded sequence number. Nothing is drawn
            // without itemInfo.
            string strName = string.Empty;
            if (null == itemInfo)
                return;
            // A unit type of "B" selects big_barcode; any other value, including null, selects
            // item_barcode.
            string strBarCode = _unit_type == "B" ? itemInfo.big_barcode : itemInfo.item_barcode;
            string strNum = string.Format("数量:");
            // Three fixed decimals; for example, 2 becomes "2.000" and 1.5 becomes "1.500".
            string strNumValue = _item_qty.ToString("0.000");
            // Two decimals with a yen prefix; for example, 12.5 becomes "￥12.50".
            string strAmt = string.Format("￥{0}", _sale_amt.ToString("F2"));
            string strPrice = string.Empty;
            // With unit "份" and price 8, this gives "￥8.00/份". With a blank unit it gives "￥8.00".
            if (!string.IsNullOrWhiteSpace(unit))
                strPrice = string.Format("￥{0}/{1}", _sale_prc.ToString("F2"), unit);
            else
                strPrice = string.Format("￥{0}", _sale_prc.ToString("F2"));

            System.Drawing.SizeF sizeBarcode = new SizeF(0, 0);
            //序号
            System.Drawing.SizeF sizeItemOrder = new SizeF(g.MeasureString(_iOrder.ToString().PadLeft(5, '0'), this.Font));
            //菜名
            System.Drawing.SizeF sizeItemName = new SizeF(g.MeasureString(itemInfo.item_name + "...", mFontItem));
            // A blank barcode is measured as a single space, so the barcode row still has a
            // non-zero height and the rows below do not collapse upward.
            if (string.IsNullOrWhiteSpace(strBarCode))
                sizeBarcode = new SizeF(g.MeasureString(" ", this.Font));
            else
                sizeBarcode = new SizeF(g.MeasureString(itemInfo.item_barcode, this.Font));

            //金额
            System.Drawing.SizeF sizeAmt = new SizeF(g.MeasureString(strAmt, mFontItem));
            //折扣
            System.Drawing.SizeF sizeZk = new SizeF(g.MeasureString(strName, this.Font));
            //数量标签
            System.Drawing.SizeF sizeNum = new SizeF(g.MeasureString(strNum, this.Font));
            //数量
            System.Drawing.SizeF sizeNumValue = new SizeF(g.MeasureString(strNumValue, FontAmtItem));
            //单价
            System.Drawing.SizeF sizePrice = new SizeF(g.MeasureString(strPrice, this.Font));

            // Half of the vertical space left after the name, barcode and amount heights. For
            // example, a height of 80 with heights of 21, 17 and 21 gives (80 - 59) / 2 = 10.5.
            // Each lower row is pushed down by this gap.
            float strAmtSpacing = (this.Height - (sizeItemName.Height + sizeBarcode.Height + sizeAmt.Height)) / 2;
            //菜名宽度
            float itemNameWidth = this.Width - sizeItemOrder.Width - sizeZk.Width;


            #region 序号
            StringFormat StringFormatOrder = StringFormatAlignment(System.Drawing.ContentAlignment.TopLeft);
            // Vertically centred: y = (Height - textHeight) / 2. The rectangle is 10 pixels wider
            // than the measured number, so the leading space added when drawing does not clip it.
            Rectangle rectBookTime = new Rectangle(0, (this.Height - System.Convert.ToInt32(sizeItemOrder.Height)) / 2
                , System.Convert.ToInt32(sizeItemOrder.Width + 10), System.Convert.ToInt32(sizeItemOrder.Height));

            // Measured with this.Font but drawn with mFontItem plus a leading space. The extra 10
            // pixels of width give the text room.
            g.DrawString(" " + _iOrder.ToString(), mFontItem, new System.Drawing.SolidBrush(_itemBak), rectBookTime, StringFormatOrder);
            #endregion
            #region 折扣
            StringFormat StringFormatZk = StringFormatAlignment(System.Drawing.ContentAlignment.TopRight);
            // Spans from the order column to 10 pixels short of the right edge; strName is empty,
            // so this draws no visible text.
            Rectangle rectZkTime = new Rectangle(System.Convert.ToInt32(sizeItemOrder.Width), 10
                , this.Width - System.Convert.ToInt32(sizeItemOrder.Width) - 10
                , System.Convert.ToInt32(sizeZk.Height));

            g.DrawString(strName, this.Font, new System.Drawing.SolidBrush(_bakPrice), rectZkTime, StringFormatZk);
            #endregion

            #region 菜名
            StringFormat StringFormatItemName = StringFormatAlignment(System.Drawing.ContentAlignment.TopLeft);
            //菜名
            Rectangle rectItemName = new Rectangle(System.Convert.ToInt32(sizeItemOrder.Width),
                10, System.Convert.ToInt32(itemNameWidth) - 15,
                System.Convert.ToInt32(sizeItemName.Height));
            // Only item_name is drawn here; the "..." used when measuring is not appended.
            g.DrawString(_itemInfo.item_name, mFontItem, new System.Drawing.SolidBrush(_itemBak), rectItemName, StringFormatItemName);
            #endregion

            // Extra vertical offset added to every lower row; it is zero in this method.
            float specialHeight = 0f;

            #region 数量和金额
            StringFormat StringFormatNum = StringFormatAlignment(System.Drawing.ContentAlignment.TopRight);
            // The right edge stops short by the value's width, so the right-aligned "数量:" label
            // sits directly left of the quantity drawn in rectNumValue on the same row.
            Rectangle rectNum = new Rectangle(System.Convert.ToInt32(sizeItemOrder.Width), System.Convert.ToInt32(sizeItemName.Height + 2 + strAmtSpacing + specialHeight)
                , this.Width - System.Convert.ToInt32(sizeItemOrder.Width) - 10 - System.Convert.ToInt32(sizeNumValue.Width)
                , System.Convert.ToInt32(sizeBarcode.Height));
            g.DrawString(strNum, this.Font, new System.Drawing.SolidBrush(_itemBak), rectNum, StringFormatNum);

            StringFormat StringFormatNumValue = StringFormatAlignment(System.Drawing.ContentAlignment.TopRight);
            // Same top as the label, with its right edge 10 pixels from the control's right, so
            // the quantity is the rightmost item on the row.
            Rectangle rectNumValue = new Rectangle(System.Convert.ToInt32(sizeItemOrder.Width),
                System.Convert.ToInt32(sizeItemName.Height + 2 + strAmtSpacing + specialHeight), this.Width - System.Convert.ToInt32(sizeItemOrder.Width) - 10
                , System.Convert.ToInt32(sizeBarcode.Height));
            g.DrawString(strNumValue, FontAmtItem, new System.Drawing.SolidBrush(_itemBak), rectNumValue, StringFormatNumValue);

            StringFormat StringFormatBarcode = StringFormatAlignment(System.Drawing.ContentAlignment.TopLeft);

            // Same row as the quantity, left-aligned, so the barcode occupies the left side and
            // the quantity the right.
            Rectangle rectBarcode = new Rectangle(System.Convert.ToInt32(sizeItemOrder.Width), System.Convert.ToInt32(sizeItemName.Height + 2 + strAmtSpacing + specialHeight)
                  , this.Width - System.Convert.ToInt32(sizeItemOrder.Width) - 10
                  , System.Convert.ToInt32(sizeBarcode.Height));
            g.DrawString(strBarCode, this.Font, new System.Drawing.SolidBrush(_itemBak), rectBarcode, StringFormatBarcode);

            StringFormat StringFormatPrice = StringFormatAlignment(System.Drawing.ContentAlignment.TopLeft);
            // Bottom row top = name height + 2 + barcode height + 2 × gap - 10. With the example
            // heights 21 and 17 and a gap of 10.5, that is about 51.
            Rectangle rectPrice = new Rectangle(System.Convert.ToInt32(sizeItemOrder.Width),
                System.Convert.ToInt32(sizeItemName.Height + 2 + sizeBarcode.Height + 2 * strAmtSpacing + specialHeight) - 10
                , this.Width - System.Convert.ToInt32(sizeItemOrder.Width) - 10
                , System.Convert.ToInt32(sizeAmt.Height));
            g.DrawString(strPrice, FontPrice, new System.Drawing.SolidBrush(_itemBak), rectPrice, StringFormatPrice);

            StringFormat StringFormatAmt = StringFormatAlignment(System.Drawing.ContentAlignment.TopRight);
            // Shares the price row's rectangle but right-aligned, so the unit price sits at the
            // left and the line amount at the right.
            Rectangle rectAmt = new Rectangle(System.Convert.ToInt32(sizeItemOrder.Width),
                System.Convert.ToInt32(sizeItemName.Height + 2 + sizeBarcode.Height + 2 * strAmtSpacing + specialHeight) - 10
                , this.Width - System.Convert.ToInt32(sizeItemOrder.Width) - 10
                , System.Convert.ToInt32(sizeAmt.Height));
            g.DrawString(strAmt, FontAmtItem, new System.Drawing.SolidBrush(_itemBak), rectAmt, StringFormatAmt);
            #endregion
        }
        /// <summary>
        /// 商品档案
        /// </summary>
        /// <param name="g"></param>
        private void ItemDrawImage(System.Drawing.Graphics g)
        {
            // Fills the tile white and draws the item picture into the left half. If itemInfo has
            // no picStream, or no image was ever set, the default placeholder is drawn inset by 10
            // pixels on every side. Any exception is logged rather than thrown.
            try
            {
                try
                {
                    // A failed fill is logged separately, so the picture can still be attempted.
                    g.FillRectangle(System.Drawing.Brushes.White, this.ClientRectangle);
                }
                catch (Exception ex) { Log.WriteLog(this.GetType(), ex); }
                if (mBackImage != null)
                {
                    int picHeight = this.Height;
                    int picWidth = this.Width / 2;
                    // itemInfo is not null-checked here; ItemDrawText calls this only after its
                    // own null check.
                    if (itemInfo.picStream == null)
                    {
                        // Overwrites the stored image, so later paints keep the placeholder until
                        // BackImage is set again to a non-null image.
                        mBackImage = MILELOR.Food.ControlEx.Properties.Resources.defaultItem;
                        // Example: on a 180x80 tile, picWidth is 90, so the placeholder occupies
                        // (10,10) with size 70x60.
                        System.Drawing.Rectangle rect = new System.Drawing.Rectangle(new System.Drawing.Point(10, 10)
                                         , new Size(picWidth - 20, picHeight - 20));
                        g.DrawImage(mBackImage, rect);
                    }
                    else
                    {
                        // A real picture fills the whole left half, from (0,0) at Width/2 by
                        // Height.
                        System.Drawing.Rectangle rect = new System.Drawing.Rectangle(new System.Drawing.Point(0, 0)
                                         , new System.Drawing.Size(picWidth, picHeight));
                        g.DrawImage(mBackImage, rect);
                    }
                }
                else
                {
                    int picHeight = this.Height;
                    int picWidth = this.Width / 2;
                    mBackImage = MILELOR.Food.ControlEx.Properties.Resources.defaultItem;
                    System.Drawing.Rectangle rect = new System.Drawing.Rectangle(new System.Drawing.Point(10, 10)
                        , new System.Drawing.Size(picWidth - 20, picHeight - 20));
                    g.DrawImage(mBackImage, rect);
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }
        /// <summary>
        /// 商品档案
        /// </summary>
        /// <param name="g"></param>
        private void ItemDrawTxt(System.Drawing.Graphics g)
        {
            // Draws the text column of the image layout in the right half: the name at about a
            // third of the height, the sub-number two name lines below it, and the price at the
            // bottom right. Exceptions, such as a null itemInfo.sale_prc when .Value is read, are
            // logged, and any text not yet drawn is skipped.
            try
            {
                System.Drawing.SizeF sizeItemName = new SizeF(g.MeasureString(itemInfo.item_name, mFontItem));
                //货号
                string strNo = "货号：" + itemInfo.item_subno;
                // Measured with the amount font, which is the font the sub-number is drawn in.
                System.Drawing.SizeF sizeSubNo = new SizeF(g.MeasureString(strNo, mAmtItem));
                System.Drawing.SizeF sizePrice = new SizeF(g.MeasureString("￥" + _itemInfo.sale_prc.Value.ToString("0.00"), FontPrice));
                float txtSpacing = (this.Height - (sizeItemName.Height + sizeSubNo.Height + sizePrice.Height)) / 2;

                string txtItemName = string.Empty;
                // Only a primary item with itemcs_flag "1" gets the "[套]" prefix; other items show
                // the plain name.
                if (_itemInfo.itemcs_flag == "1" && _itemInfo.isPrimary)
                    //套餐
                    txtItemName = "[套]" + _itemInfo.item_name;
                else
                    txtItemName = _itemInfo.item_name;

                StringFormat StringFormatItemName = StringFormatAlignment(System.Drawing.ContentAlignment.TopLeft);
                //商品名称
                int picWidth = this.Width / 2 + 2;
                // Top of the name. For example, a height of 80 and a name height of 21 give (80 -
                // 21) / 3, about 19.
                int txtHeight = (this.Height - Utils.ToIntEx(sizeItemName.Height)) / 3;
                // Two measured lines tall, so a long name can wrap once within the right half.
                Rectangle rectItemName = new Rectangle(picWidth, txtHeight,
                    this.Width / 2 - 2, System.Convert.ToInt32(sizeItemName.Height * 2));
                g.DrawString(txtItemName, mFontItem, new System.Drawing.SolidBrush(_itemBak), rectItemName, StringFormatItemName);

                //货号
                if (ShowSubNo)
                {
                    StringFormat StringFormatSubNo = StringFormatAlignment(System.Drawing.ContentAlignment.TopLeft);
                    // Placed directly below the two-line name area.
                    Rectangle rectSubNo = new Rectangle(picWidth, txtHeight + Utils.ToIntEx(2 * sizeItemName.Height),
                        Utils.ToIntEx(sizeSubNo.Width) + 2, System.Convert.ToInt32(sizeSubNo.Height));
                    g.DrawString(strNo, mAmtItem, new System.Drawing.SolidBrush(_itemBak), rectSubNo, StringFormatSubNo);
                }
                //价格
                StringFormat StringFormatPrice = StringFormatAlignment(System.Drawing.ContentAlignment.TopRight);
                // Bottom-right slot: right edge 2 pixels inside the control, bottom about 5 pixels
                // above the control's bottom, height taken from the sub-number row.
                Rectangle rectPrice = new Rectangle(this.Width - (Utils.ToIntEx(sizePrice.Width) + 2), System.Convert.ToInt32(this.Height - sizeSubNo.Height - 5), Utils.ToIntEx(sizePrice.Width), System.Convert.ToInt32(sizeSubNo.Height));
                // Trims trailing zeros by checking the two decimal digits. 12.00 gives "12", 12.50
                // gives "12.5", and 12.05 and 12.55 keep two decimals. The split expects the
                // current culture to write '.' as the decimal separator, which yields exactly two
                // parts.
                string strSalePrc = _sale_prc.ToString("0.00");
                string[] strSplits = strSalePrc.Split('.');
                if (strSplits != null && strSplits.Length > 0)
                {
                    //小数位第一位
                    int yWSJS00 = Utils.ToIntEx(strSplits[1].Substring(0, 1));
                    int yWSJS11 = Utils.ToIntEx(strSplits[1].Substring(1, 1));
                    if (yWSJS00 == 0 && yWSJS11 == 0)
                    {
                        strSalePrc = _sale_prc.ToString("0");
                    }
                    else if (yWSJS00 == 0 && yWSJS11 > 0)
                    {
                        strSalePrc = _sale_prc.ToString("0.00");
                    }
                    else if (yWSJS00 > 0 && yWSJS11 == 0)
                    {
                        strSalePrc = _sale_prc.ToString("0.0");
                    }
                }
                // This layout draws the price in the _bakPrice colour, unlike the text-only
                // layout.
                g.DrawString("￥" + strSalePrc, mAmtItem, new System.Drawing.SolidBrush(_bakPrice), rectPrice, StringFormatPrice);
            }
            catch (System.Exception ex) { Log.WriteLog(this.GetType(), ex); }
        }

        /// <summary>
        /// Cached item-name font built from the configuration. It is reused across paints while the
        /// key stays the same.
        /// </summary>
        private Font mCfgFontItem = null;
        /// <summary>
        /// Cached amount font, scaled from the configured size.
        /// </summary>
        private Font mCfgAmtItem = null;
        /// <summary>
        /// Key of the configuration the cached fonts were built from. While it is null, the first
        /// call always builds fonts.
        /// </summary>
        private string mCfgFontKey = null;

        /// <summary>
        /// Builds a key such as "SimSun|14|Bold" and creates new fonts only when it differs from
        /// the cached key. The amount font is the item size times 9/10.5, so 14 gives 12.
        /// nFontStyle must be a FontStyle name, or names joined by commas, accepted by Enum.Parse;
        /// otherwise an exception propagates. Whether the fonts were just built or came from the
        /// cache, mFontItem and mAmtItem are then pointed at them.
        /// </summary>
        private void ApplyConfigFont(string strFontName, float nFontSize, string nFontStyle)
        {
            string key = strFontName + "|" + nFontSize + "|" + nFontStyle;
            if (key != mCfgFontKey)
            {
                FontStyle style = (FontStyle)Enum.Parse(typeof(FontStyle), nFontStyle);
                Font fontItem = new Font(strFontName, nFontSize, style);
                Font amtItem = new Font(strFontName, nFontSize * 9f / 10.5f, style);
                // The old cached fonts are disposed only after both new ones have been created, so
                // a failing constructor leaves the previous cache intact.
                if (mCfgFontItem != null) mCfgFontItem.Dispose();
                if (mCfgAmtItem != null) mCfgAmtItem.Dispose();
                mCfgFontItem = fontItem;
                mCfgAmtItem = amtItem;
                mCfgFontKey = key;
            }
            // Applied on every call, so this replaces any font set through FontItem or FontAmtItem
            // while the configuration is complete.
            mFontItem = mCfgFontItem;
            mAmtItem = mCfgAmtItem;
        }

        /// <summary>
        /// Applies the configured item-name font when name, size and style are all present. It then
        /// draws either the image layout (picture plus text column) or the text-only layout
        /// (centred name, sub-number bottom-left, price bottom-right). Nothing is drawn without
        /// itemInfo.
        /// </summary>
        private void ItemDrawText(System.Drawing.Graphics g)
        {
            #region 菜品字体设置

            string strFontName = PosConfig.PosInstance.itemSetup.ItemNameFontName;
            float nFontSize = PosConfig.PosInstance.itemSetup.ItemNameFontSize;
            string nFontStyle = PosConfig.PosInstance.itemSetup.ItemNameFontStyle;
            if (!string.IsNullOrWhiteSpace(strFontName) && nFontSize > 0 && !string.IsNullOrWhiteSpace(nFontStyle))
            {
                ApplyConfigFont(strFontName, nFontSize, nFontStyle);
            }
            #endregion
            if (null != itemInfo)
            {
                if (showItemImage)
                {
                    // The image layout forces a white background to match the white fill painted
                    // in ItemDrawImage.
                    this.BackColor = System.Drawing.Color.White;
                    ItemDrawImage(g);
                    ItemDrawTxt(g);
                }
                else
                {
                    //菜名
                    System.Drawing.SizeF sizeItemName = new SizeF(g.MeasureString(itemInfo.item_name, mFontItem));
                    //货号
                    System.Drawing.SizeF sizeSubNo = new SizeF(g.MeasureString(itemInfo.item_subno, mAmtItem));
                    // itemInfo.sale_prc must have a value here; this branch has no try/catch, so
                    // an exception reaches VistaButton_Paint, which logs it.
                    System.Drawing.SizeF sizePrice = new SizeF(g.MeasureString("￥" + _itemInfo.sale_prc.Value.ToString("0.00"), FontPrice));
                    float txtSpacing = (this.Height - (sizeItemName.Height + sizeSubNo.Height + sizePrice.Height)) / 2;

                    string txtItemName = string.Empty;
                    if (_itemInfo.itemcs_flag == "1" && _itemInfo.isPrimary)
                        //套餐
                        txtItemName = "[套]" + _itemInfo.item_name;
                    else
                        txtItemName = _itemInfo.item_name;

                    // The text-only layout centres the name across the full width, starting 4
                    // pixels from the top, with room for two lines.
                    StringFormat StringFormatItemName = StringFormatAlignment(System.Drawing.ContentAlignment.TopCenter);
                    //商品名称
                    Rectangle rectItemName = new Rectangle(2, 4, this.Width - 2
                        , System.Convert.ToInt32(sizeItemName.Height * 2));
                    g.DrawString(txtItemName, mFontItem, new System.Drawing.SolidBrush(_itemBak), rectItemName, StringFormatItemName);
                    //货号
                    if (ShowSubNo)
                    {
                        StringFormat StringFormatSubNo = StringFormatAlignment(System.Drawing.ContentAlignment.TopLeft);
                        // Sub-number at the bottom left, about 5 pixels above the bottom edge.
                        Rectangle rectSubNo = new Rectangle(2, System.Convert.ToInt32(this.Height - sizeSubNo.Height - 5)
                            , Utils.ToIntEx(sizeSubNo.Width) + 2, System.Convert.ToInt32(sizeSubNo.Height));
                        g.DrawString(itemInfo.item_subno, mAmtItem, new System.Drawing.SolidBrush(_itemBak), rectSubNo, StringFormatSubNo);
                    }
                    //价格
                    StringFormat StringFormatPrice = StringFormatAlignment(System.Drawing.ContentAlignment.TopRight);
                    // The price takes the same bottom row as the sub-number, right-aligned 2
                    // pixels inside the right edge.
                    Rectangle rectPrice = new Rectangle(this.Width - (Utils.ToIntEx(sizePrice.Width) + 2), System.Convert.ToInt32(this.Height - sizeSubNo.Height - 5), Utils.ToIntEx(sizePrice.Width), System.Convert.ToInt32(sizeSubNo.Height));
                    // Same trailing-zero trimming as in ItemDrawTxt. For example, 20.00 is shown
                    // as "￥20" and 9.90 as "￥9.9".
                    string strSalePrc = _sale_prc.ToString("0.00");
                    string[] strSplits = strSalePrc.Split('.');
                    if (strSplits != null && strSplits.Length > 0)
                    {
                        //小数位第一位
                        int yWSJS00 = Utils.ToIntEx(strSplits[1].Substring(0, 1));
                        int yWSJS11 = Utils.ToIntEx(strSplits[1].Substring(1, 1));
                        if (yWSJS00 == 0 && yWSJS11 == 0)
                        {
                            strSalePrc = _sale_prc.ToString("0");
                        }
                        else if (yWSJS00 == 0 && yWSJS11 > 0)
                        {
                            strSalePrc = _sale_prc.ToString("0.00");
                        }
                        else if (yWSJS00 > 0 && yWSJS11 == 0)
                        {
                            strSalePrc = _sale_prc.ToString("0.0");
                        }
                    }
                    // The text-only layout draws the price in the body text colour, not _bakPrice.
                    g.DrawString("￥" + strSalePrc, mAmtItem, new System.Drawing.SolidBrush(_itemBak), rectPrice, StringFormatPrice);
                }
            }
        }
        /// <summary>
        ///  桌台
        /// </summary>
        /// <param name="g"></param>
        private void MorePayDeskDrawText(Graphics g)
        {
            // Desk layout for the MorePayDesk style. The tip is at the top left in red, the
            // banquet tag at the top right, and the desk name is centred on the row at 2/5 of the
            // height. The guest count sits in the lower-left quarter, the amount at the right on
            // the row at 4/5 of the height, the booking note at the top left and the elapsed time
            // at the bottom left. Exceptions are rethrown to VistaButton_Paint, which logs them.
            try
            {
                if (deskInfo != null)
                {
                    System.Drawing.Font deskFont = null;
                    // A checked desk uses a bold 13-point name font; an unchecked desk uses
                    // regular weight.
                    if (Checked)
                    {
                        deskFont = new Font("微软雅黑", 13.0F, System.Drawing.FontStyle.Bold);
                    }
                    else
                    {
                        deskFont = new Font("微软雅黑", 13.0F, System.Drawing.FontStyle.Regular);
                    }
                    // Row unit. For example, a height of 80 gives 16, so the name starts at 32,
                    // the guest count at 48 and the amount at 64.
                    int firstSpacing2 = this.Height / 5;
                    // Trim-based check, so a tip of only spaces is not drawn.
                    if (!string.IsNullOrEmpty(UnionTip) && UnionTip.Trim() != "")
                    {
                        System.Drawing.SizeF sizeDeskName2 = new SizeF(g.MeasureString(UnionTip, deskFont));
                        System.Drawing.StringFormat StringFormatDeskName2 = StringFormatAlignment(System.Drawing.ContentAlignment.TopLeft);
                        System.Drawing.Rectangle rectDeskName2 = new Rectangle(0, 10, this.Width, Utils.ToIntEx(sizeDeskName2.Height));
                        g.DrawString(UnionTip, deskFont, new System.Drawing.SolidBrush(Color.Red), rectDeskName2, StringFormatDeskName2);
                    }
                    // A main_flag of "2" or "3" adds the 【宴】 tag. Its rectangle height is measured
                    // from the desk name.
                    if (deskInfo.main_flag == "2" || deskInfo.main_flag == "3")
                    {
                        System.Drawing.SizeF sizeDeskName1 = new SizeF(g.MeasureString(deskInfo.dr_name, deskFont));
                        System.Drawing.StringFormat StringFormatDeskName1 = StringFormatAlignment(System.Drawing.ContentAlignment.TopRight);
                        System.Drawing.Rectangle rectDeskName1 = new Rectangle(0, 10, this.Width, Utils.ToIntEx(sizeDeskName1.Height));
                        g.DrawString("【宴】", deskFont, new System.Drawing.SolidBrush(Color.White), rectDeskName1, StringFormatDeskName1);
                    }
                    ///中行
                    string sTB = deskInfo.dr_name;
                    // In this layout only, a non-blank memo that contains '_' replaces the desk
                    // name on the middle row.
                    string pname = string.IsNullOrEmpty(deskInfo.dr_memo) ? "" : deskInfo.dr_memo.Trim();
                    if (pname != "" && pname.IndexOf('_') != -1)
                    {
                        sTB = pname;
                    }
                    System.Drawing.SizeF sizeDeskName = new SizeF(g.MeasureString(sTB, deskFont));
                    System.Drawing.StringFormat StringFormatDeskName = StringFormatAlignment(System.Drawing.ContentAlignment.TopCenter);
                    System.Drawing.Rectangle rectDeskName = new Rectangle(0, 2 * firstSpacing2, this.Width,
                        Utils.ToIntEx(sizeDeskName.Height));
                    g.DrawString(sTB, deskFont, new System.Drawing.SolidBrush(Color.White), rectDeskName, StringFormatDeskName);
                    //下行左
                    System.Drawing.SizeF sizePeople = new SizeF(g.MeasureString(Utils.ToIntEx(deskInfo.people_nums).ToString() + "人", mFontItem));
                    StringFormat StringFormatPeople = StringFormatAlignment(ContentAlignment.TopLeft);
                    // Centres the count within the left half: x = (Width/2 - textWidth) / 2. For
                    // example, width 180 and text width 30 give 30.
                    Rectangle rectPeson = new Rectangle(Utils.ToIntEx((this.Width / 2 - sizePeople.Width) / 2), 3 * firstSpacing2,
                        Utils.ToIntEx(sizePeople.Width), Utils.ToIntEx(sizePeople.Height));
                    g.DrawString(Utils.ToIntEx(deskInfo.people_nums).ToString() + "人", mFontItem, new System.Drawing.SolidBrush(Color.White), rectPeson, StringFormatPeople);
                    // The row height is measured from a fixed sample amount, so it does not change
                    // with the actual amount.
                    System.Drawing.SizeF sizePrice = new SizeF(g.MeasureString("￥2000.00", FontDeskPrice));
                    //下行右
                    StringFormat StringFormatAmt = StringFormatAlignment(ContentAlignment.TopRight);
                    Rectangle rectPrice = new Rectangle(0, 4 * firstSpacing2,
                        this.Width, Utils.ToIntEx(sizePrice.Height));
                    // order_amt must have a value. The amount is trimmed like prices, so 300.00 is
                    // shown as "￥300" and 88.50 as "￥88.5".
                    string strSalePrc = deskInfo.order_amt.Value.ToString("0.00");
                    string[] strSplits = strSalePrc.Split('.');
                    if (strSplits != null && strSplits.Length > 0)
                    {
                        //小数位第一位
                        int yWSJS00 = Utils.ToIntEx(strSplits[1].Substring(0, 1));
                        int yWSJS11 = Utils.ToIntEx(strSplits[1].Substring(1, 1));
                        if (yWSJS00 == 0 && yWSJS11 == 0)
                        {
                            strSalePrc = deskInfo.order_amt.Value.ToString("0");
                        }
                        else if (yWSJS00 == 0 && yWSJS11 > 0)
                        {
                            strSalePrc = deskInfo.order_amt.Value.ToString("0.00");
                        }
                        else if (yWSJS00 > 0 && yWSJS11 == 0)
                        {
                            strSalePrc = deskInfo.order_amt.Value.ToString("0.0");
                        }
                    }
                    g.DrawString("￥" + strSalePrc, FontDeskPrice, new System.Drawing.SolidBrush(Color.White), rectPrice, StringFormatAmt);
                    // A booking with a non-blank sheet number adds a two-line note at (1,4), made
                    // of the arrival time and the reserved minutes. arrive_date must convert with
                    // Convert.ToDateTime. The note can overlap the tip drawn at y = 10.
                    if (null != BookdeskMaster && !string.IsNullOrWhiteSpace(BookdeskMaster.sheet_no))
                    {
                        System.Drawing.Font notefont = new Font("微软雅黑", 11.0F, System.Drawing.FontStyle.Bold);
                        string arrive_date = Convert.ToDateTime(BookdeskMaster.arrive_date).ToShortTimeString();
                        string notetext = string.Format("预抵：{0}\n预留：{1} 分", arrive_date, BookdeskMaster.reserve_min);
                        sizeDeskName = new SizeF(g.MeasureString(notetext, notefont));
                        StringFormatDeskName = StringFormatAlignment(System.Drawing.ContentAlignment.TopLeft);
                        rectDeskName = new Rectangle(1, 4, this.Width,
                            Utils.ToIntEx(sizeDeskName.Height));
                        g.DrawString(notetext, notefont, new System.Drawing.SolidBrush(Color.White), rectDeskName, StringFormatDeskName);
                        notefont.Dispose();
                    }
                    /// 显示 用餐时间 
                    if (!string.IsNullOrEmpty(Min) && Min != "")
                    {
                        Font timefont = new Font("微软雅黑", 11.0F, System.Drawing.FontStyle.Bold);
                        StringFormat timeStringFormat = StringFormatAlignment(ContentAlignment.BottomLeft);
                        System.Drawing.SizeF size = new SizeF(g.MeasureString("0000:00:00", timefont));
                        Rectangle rectangletime = new Rectangle(0, 4 * firstSpacing2, Utils.ToIntEx(size.Width), Convert.ToInt32(size.Height));
                        g.DrawString(Min, timefont, new System.Drawing.SolidBrush(Color.White), rectangletime, timeStringFormat);
                        timefont.Dispose();
                    }
                    // Fonts created in this method are disposed here, after all text is drawn.
                    deskFont.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                // Rethrown so VistaButton_Paint's handler logs the failure.
                throw ex;
            }
        }
        /// <summary>
        ///  桌台
        /// </summary>
        /// <param name="g"></param>
        private void DeskDrawText(Graphics g)
        {
            // Draws a desk tile whose layout depends on desk_status. Empty and "BC" draw the name
            // centred at half height in dark text, with tip, banquet tag and a black booking note.
            // "JC" draws the name, the guest count and a 【排队】 tag; "JH" draws the name and a 【叫号】
            // tag. Any other status draws the white-text layout with rows at fifths of the height.
            // Exceptions are rethrown to the Paint handler.
            try
            {
                if (deskInfo != null)
                {
                    System.Drawing.Font deskFont = null;
                    if (Checked)
                    {
                        deskFont = new Font("微软雅黑", 13.0F, System.Drawing.FontStyle.Bold);
                    }
                    else
                    {
                        deskFont = new Font("微软雅黑", 13.0F, System.Drawing.FontStyle.Regular);
                    }
                    switch (deskInfo.desk_status)
                    {
                        // Empty and "BC" share this branch. Text here uses the dark body colour,
                        // and the booking note is black rather than white.
                        case ""://默认
                        case "BC"://包厢
                            if (!string.IsNullOrEmpty(UnionTip) && UnionTip.Trim() != "")
                            {
                                System.Drawing.SizeF sizeDeskName11 = new SizeF(g.MeasureString(UnionTip, deskFont));
                                System.Drawing.StringFormat StringFormatDeskName11 = StringFormatAlignment(System.Drawing.ContentAlignment.TopLeft);
                                System.Drawing.Rectangle rectDeskName11 = new Rectangle(0, 10, this.Width, Utils.ToIntEx(sizeDeskName11.Height));
                                g.DrawString(UnionTip, deskFont, new System.Drawing.SolidBrush(Color.Red), rectDeskName11, StringFormatDeskName11);
                            }

                            //桌台名
                            System.Drawing.SizeF sizeDeskName1 = new SizeF(g.MeasureString(deskInfo.dr_name, deskFont));
                            StringFormat StringFormatDeskName1 = StringFormatAlignment(System.Drawing.ContentAlignment.TopLeft);
                            // x = (Width - nameWidth) / 2 centres the name, with integer division
                            // after ToIntEx. The top at Height/2 puts the name in the lower half.
                            Rectangle rectDeskName1 = new Rectangle(Utils.ToIntEx(this.Width - sizeDeskName1.Width) / 2, this.Height / 2, this.Width, Utils.ToIntEx(sizeDeskName1.Height));
                            g.DrawString(deskInfo.dr_name, deskFont, new System.Drawing.SolidBrush(_itemBak), rectDeskName1, StringFormatDeskName1);

                            if (deskInfo.main_flag == "2" || deskInfo.main_flag == "3")
                            {

                                System.Drawing.SizeF sizeDeskName2 = new SizeF(g.MeasureString(deskInfo.dr_name, deskFont));
                                System.Drawing.StringFormat StringFormatDeskName2 = StringFormatAlignment(System.Drawing.ContentAlignment.TopRight);
                                System.Drawing.Rectangle rectDeskName2 = new Rectangle(0, 10, this.Width, Utils.ToIntEx(sizeDeskName2.Height));
                                g.DrawString("【宴】", deskFont, new System.Drawing.SolidBrush(_itemBak), rectDeskName2, StringFormatDeskName2);
                            }

                            if (null != BookdeskMaster && !string.IsNullOrWhiteSpace(BookdeskMaster.sheet_no))
                            {
                                Font notefont = new Font("微软雅黑", 11.0F, FontStyle.Bold);
                                string arrive_date = Convert.ToDateTime(BookdeskMaster.arrive_date).ToShortTimeString();
                                string notetext = string.Format("预抵：{0}\n预留：{1} 分", arrive_date, BookdeskMaster.reserve_min);
                                System.Drawing.SizeF sizeNote = new SizeF(g.MeasureString(notetext, notefont));
                                StringFormat StringFormatNote = StringFormatAlignment(System.Drawing.ContentAlignment.TopLeft);
                                Rectangle rectNote = new Rectangle(1, 4, this.Width,
                                    Utils.ToIntEx(sizeNote.Height));
                                g.DrawString(notetext, notefont, new System.Drawing.SolidBrush(Color.Black), rectNote, StringFormatNote);
                                notefont.Dispose();
                            }
                            break;
                        // The queue branch has no tip, banquet tag, booking note or time.
                        case "JC"://叫餐
                            // Row unit used only for the guest-count row at 3/5 of the height.
                            int firstSpacing1 = this.Height / 5;
                            //桌台名
                            System.Drawing.SizeF sizeDeskName12 = new SizeF(g.MeasureString(deskInfo.dr_name, deskFont));
                            StringFormat StringFormatDeskName12 = StringFormatAlignment(System.Drawing.ContentAlignment.TopLeft);
                            Rectangle rectDeskName12 = new Rectangle(Utils.ToIntEx(this.Width - sizeDeskName12.Width) / 2, this.Height / 2, this.Width, Utils.ToIntEx(sizeDeskName12.Height));
                            g.DrawString(deskInfo.dr_name, deskFont, new System.Drawing.SolidBrush(_itemBak), rectDeskName12, StringFormatDeskName12);

                            // people_nums is converted with Utils.ToIntEx before "人" is appended,
                            // so a count of 4 reads "4人".
                            System.Drawing.SizeF sizePeople11 = new SizeF(g.MeasureString(Utils.ToIntEx(deskInfo.people_nums).ToString() + "人", mFontItem));
                            StringFormat StringFormatPeople11 = StringFormatAlignment(ContentAlignment.TopLeft);
                            Rectangle rectPeson11 = new Rectangle(Utils.ToIntEx((this.Width / 2 - sizePeople11.Width) / 2), 3 * firstSpacing1,
                                Utils.ToIntEx(sizePeople11.Width), Utils.ToIntEx(sizePeople11.Height));
                            g.DrawString(Utils.ToIntEx(deskInfo.people_nums).ToString() + "人", mFontItem, new System.Drawing.SolidBrush(_itemBak), rectPeson11, StringFormatPeople11);

                            System.Drawing.SizeF sizeQueueTag = new SizeF(g.MeasureString(deskInfo.dr_name, deskFont));
                            StringFormat StringFormatQueueTag = StringFormatAlignment(System.Drawing.ContentAlignment.TopRight);
                            // The tag box is sized from the desk name's height; it sits 10 pixels
                            // down and is right-aligned.
                            Rectangle rectQueueTag = new Rectangle(0, 10, this.Width, Utils.ToIntEx(sizeQueueTag.Height));
                            g.DrawString("【排队】", deskFont, new System.Drawing.SolidBrush(_itemBak), rectQueueTag, StringFormatQueueTag);
                            break;
                        // The call-number branch draws only the name and the tag.
                        case "JH"://叫号
                            ///第一行
                            //桌台名
                            System.Drawing.SizeF sizeDeskName13 = new SizeF(g.MeasureString(deskInfo.dr_name, deskFont));
                            StringFormat StringFormatDeskName13 = StringFormatAlignment(System.Drawing.ContentAlignment.TopLeft);
                            Rectangle rectDeskName13 = new Rectangle(Utils.ToIntEx(this.Width - sizeDeskName13.Width) / 2, this.Height / 2, this.Width, Utils.ToIntEx(sizeDeskName13.Height));
                            g.DrawString(deskInfo.dr_name, deskFont, new System.Drawing.SolidBrush(_itemBak), rectDeskName13, StringFormatDeskName13);

                            //叫号标记
                            System.Drawing.SizeF sizeDeskName133 = new SizeF(g.MeasureString(deskInfo.dr_name, deskFont));
                            StringFormat StringFormatDeskName133 =
                                StringFormatAlignment(System.Drawing.ContentAlignment.TopRight);
                            Rectangle rectDeskName133 = new Rectangle(0, 10, this.Width, Utils.ToIntEx(sizeDeskName133.Height));
                            g.DrawString("【叫号】", deskFont, new System.Drawing.SolidBrush(_itemBak), rectDeskName133, StringFormatDeskName133);
                            break;
                        default:

                            // Row unit for the white-text layout, which is the same grid as
                            // MorePayDeskDrawText. For example, a height of 100 gives 20, with
                            // rows at 40, 60 and 80.
                            int firstSpacing = this.Height / 5;
                            if (!string.IsNullOrEmpty(UnionTip) && UnionTip.Trim() != "")
                            {
                                System.Drawing.SizeF sizeDeskName11 = new SizeF(g.MeasureString(UnionTip, deskFont));
                                System.Drawing.StringFormat StringFormatDeskName11 = StringFormatAlignment(System.Drawing.ContentAlignment.TopLeft);
                                System.Drawing.Rectangle rectDeskName11 = new Rectangle(0, 10, this.Width, Utils.ToIntEx(sizeDeskName11.Height));
                                g.DrawString(UnionTip, deskFont, new System.Drawing.SolidBrush(Color.Red), rectDeskName11, StringFormatDeskName11);
                            }
                            if (deskInfo.main_flag == "2" || deskInfo.main_flag == "3")
                            {
                                System.Drawing.SizeF sizeDeskName2 = new SizeF(g.MeasureString(deskInfo.dr_name, deskFont));
                                System.Drawing.StringFormat StringFormatDeskName2 = StringFormatAlignment(System.Drawing.ContentAlignment.TopRight);
                                System.Drawing.Rectangle rectDeskName2 = new Rectangle(0, 10, this.Width, Utils.ToIntEx(sizeDeskName2.Height));
                                g.DrawString("【宴】", deskFont, new System.Drawing.SolidBrush(Color.White), rectDeskName2, StringFormatDeskName2);
                            }
                            ///中行
                            System.Drawing.SizeF sizeDeskName = new SizeF(g.MeasureString(deskInfo.dr_name, deskFont));
                            StringFormat StringFormatDeskName = StringFormatAlignment(System.Drawing.ContentAlignment.TopCenter);
                            Rectangle rectDeskName = new Rectangle(0, 2 * firstSpacing, this.Width, Utils.ToIntEx(sizeDeskName.Height));
                            g.DrawString(deskInfo.dr_name, deskFont, new System.Drawing.SolidBrush(Color.White), rectDeskName, StringFormatDeskName);
                            //下行左
                            if (deskInfo.main_flag != "3")
                            {

                                System.Drawing.SizeF sizePeople = new SizeF(g.MeasureString(Utils.ToIntEx(deskInfo.people_nums).ToString() + "人", mFontItem));
                                StringFormat StringFormatPeople = StringFormatAlignment(ContentAlignment.TopLeft);
                                Rectangle rectPeson = new Rectangle(Utils.ToIntEx((this.Width / 2 - sizePeople.Width) / 2), 3 * firstSpacing,
                                    Utils.ToIntEx(sizePeople.Width), Utils.ToIntEx(sizePeople.Height));
                                g.DrawString(Utils.ToIntEx(deskInfo.people_nums).ToString() + "人", mFontItem, new System.Drawing.SolidBrush(Color.White), rectPeson, StringFormatPeople);
                                System.Drawing.SizeF sizePrice = new SizeF(g.MeasureString("￥2000.00", FontDeskPrice));
                                //下行右
                                StringFormat StringFormatAmt = StringFormatAlignment(ContentAlignment.TopRight);
                                Rectangle rectPrice = new Rectangle(0, 4 * firstSpacing,
                                    this.Width, Utils.ToIntEx(sizePrice.Height));
                                // Same trailing-zero trimming as the other amounts. order_amt must
                                // have a value, or the rethrown exception ends this paint.
                                string strSalePrc = deskInfo.order_amt.Value.ToString("0.00");
                                string[] strSplits = strSalePrc.Split('.');
                                if (strSplits != null && strSplits.Length > 0)
                                {
                                    //小数位第一位
                                    int yWSJS00 = Utils.ToIntEx(strSplits[1].Substring(0, 1));
                                    int yWSJS11 = Utils.ToIntEx(strSplits[1].Substring(1, 1));
                                    if (yWSJS00 == 0 && yWSJS11 == 0)
                                    {
                                        strSalePrc = deskInfo.order_amt.Value.ToString("0");
                                    }
                                    else if (yWSJS00 == 0 && yWSJS11 > 0)
                                    {
                                        strSalePrc = deskInfo.order_amt.Value.ToString("0.00");
                                    }
                                    else if (yWSJS00 > 0 && yWSJS11 == 0)
                                    {
                                        strSalePrc = deskInfo.order_amt.Value.ToString("0.0");
                                    }
                                }
                                g.DrawString("￥" + strSalePrc, FontDeskPrice, new System.Drawing.SolidBrush(Color.White), rectPrice, StringFormatAmt);
                            }
                            // The booking note is drawn in white here, reusing the name's size,
                            // format and rectangle variables.
                            if (null != BookdeskMaster && !string.IsNullOrWhiteSpace(BookdeskMaster.sheet_no))
                            {
                                System.Drawing.Font notefont = new Font("微软雅黑", 11.0F, System.Drawing.FontStyle.Bold);
                                string arrive_date = Convert.ToDateTime(BookdeskMaster.arrive_date).ToShortTimeString();
                                string notetext = string.Format("预抵：{0}\n预留：{1} 分", arrive_date, BookdeskMaster.reserve_min);
                                sizeDeskName = new SizeF(g.MeasureString(notetext, notefont));
                                StringFormatDeskName = StringFormatAlignment(System.Drawing.ContentAlignment.TopLeft);
                                rectDeskName = new Rectangle(1, 4, this.Width,
                                    Utils.ToIntEx(sizeDeskName.Height));
                                g.DrawString(notetext, notefont, new System.Drawing.SolidBrush(Color.White), rectDeskName, StringFormatDeskName);
                                notefont.Dispose();
                            }

                            /// 显示 用餐时间 
                            if (!string.IsNullOrEmpty(Min) && Min != "")
                            {
                                Font timefont = new Font("微软雅黑", 11.0F, System.Drawing.FontStyle.Bold);
                                StringFormat timeStringFormat = StringFormatAlignment(ContentAlignment.BottomLeft);
                                System.Drawing.SizeF size = new SizeF(g.MeasureString("0000:00:00", timefont));
                                Rectangle rectangletime1 = new Rectangle(0, 4 * firstSpacing, Utils.ToIntEx(size.Width), Convert.ToInt32(size.Height));
                                g.DrawString(Min, timefont, new System.Drawing.SolidBrush(Color.White), rectangletime1, timeStringFormat);
                                timefont.Dispose();
                            }
                            break;

                    }
                    deskFont.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                // Rethrown so VistaButton_Paint logs it and skips the border for this paint.
                throw ex;
            }
        }
        /// <summary>
        /// 菜式
        /// </summary>
        /// <param name="g"></param>
        private void TasteDrawText(System.Drawing.Graphics g)
        {
            #region 菜品字体设置

            // Draws a taste option with the configured item-name font when that configuration is
            // complete. The name is centred in the middle band and the surcharge sits at the
            // bottom right. Nothing is drawn while Taste is null.
            string strFontName = PosConfig.PosInstance.itemSetup.ItemNameFontName;
            float nFontSize = PosConfig.PosInstance.itemSetup.ItemNameFontSize;
            string nFontStyle = PosConfig.PosInstance.itemSetup.ItemNameFontStyle;
            if (!string.IsNullOrWhiteSpace(strFontName) && nFontSize > 0 && !string.IsNullOrWhiteSpace(nFontStyle))
            {
                ApplyConfigFont(strFontName, nFontSize, nFontStyle);
            }
            #endregion
            if (null != taste)
            {
                System.Drawing.SizeF sizeTasteName = new SizeF(g.MeasureString(taste.taste_name, mFontItem));
                //加价
                System.Drawing.SizeF sizeAddRange = new SizeF(g.MeasureString("￥" + Utils.ToStrForMat(taste.add_range, "0.00"), mAmtItem));
                // A third of the spare height. For example, a height of 80 with heights of 21 and
                // 17 gives 14. The name's top is then 21 + 14 = 35.
                float txtSpacing = (this.Height - (sizeTasteName.Height + sizeAddRange.Height)) / 3;

                //菜式名称
                StringFormat StringFormatItemName = StringFormatAlignment(System.Drawing.ContentAlignment.TopCenter);
                Rectangle rectItemName = new Rectangle(0, Utils.ToIntEx(sizeTasteName.Height + txtSpacing), this.Width - 10
                    , Utils.ToIntEx(sizeTasteName.Height));
                g.DrawString(taste.taste_name, mFontItem, new System.Drawing.SolidBrush(_itemBak), rectItemName, StringFormatItemName);
                //加价
                StringFormat StringFormatPrice = StringFormatAlignment(System.Drawing.ContentAlignment.TopRight);
                Rectangle rectPrice = new Rectangle(this.Width - (Utils.ToIntEx(sizeAddRange.Width) + 2), System.Convert.ToInt32(this.Height - sizeAddRange.Height - 5), Utils.ToIntEx(sizeAddRange.Width), System.Convert.ToInt32(sizeAddRange.Height));
                // The surcharge goes through the same trailing-zero trimming as prices, so 2.00
                // reads "￥2" and 1.50 reads "￥1.5".
                string strSalePrc = Utils.ToStrForMat(taste.add_range, "0.00");
                string[] strSplits = strSalePrc.Split('.');
                if (strSplits != null && strSplits.Length > 0)
                {
                    //小数位第一位
                    int yWSJS00 = Utils.ToIntEx(strSplits[1].Substring(0, 1));
                    int yWSJS11 = Utils.ToIntEx(strSplits[1].Substring(1, 1));
                    if (yWSJS00 == 0 && yWSJS11 == 0)
                    {
                        strSalePrc = Utils.ToStrForMat(taste.add_range, "0");
                    }
                    else if (yWSJS00 == 0 && yWSJS11 > 0)
                    {
                        strSalePrc = Utils.ToStrForMat(taste.add_range, "0.00");
                    }
                    else if (yWSJS00 > 0 && yWSJS11 == 0)
                    {
                        strSalePrc = Utils.ToStrForMat(taste.add_range, "0.0");
                    }
                }
                g.DrawString("￥" + strSalePrc, mAmtItem, new System.Drawing.SolidBrush(_itemBak), rectPrice, StringFormatPrice);
            }
        }

        /// <summary>
        /// 商品规格
        /// </summary>
        /// <param name="g"></param>
        private void ItemSizeDrawText(System.Drawing.Graphics g)
        {
            #region 菜品字体设置

            // Draws a size option. It requires a non-blank item_size. The name is centred like a
            // taste name, and the price comes from the control's sale_prc field, not from
            // _itemSize.sale_prc, which only sizes the price rectangle and must have a value.
            string strFontName = PosConfig.PosInstance.itemSetup.ItemNameFontName;
            float nFontSize = PosConfig.PosInstance.itemSetup.ItemNameFontSize;
            string nFontStyle = PosConfig.PosInstance.itemSetup.ItemNameFontStyle;
            if (!string.IsNullOrWhiteSpace(strFontName) && nFontSize > 0 && !string.IsNullOrWhiteSpace(nFontStyle))
            {
                ApplyConfigFont(strFontName, nFontSize, nFontStyle);
            }
            #endregion
            if (null != _itemSize && !string.IsNullOrWhiteSpace(_itemSize.item_size))
            {
                System.Drawing.SizeF sizeTasteName = new SizeF(g.MeasureString(_itemSize.item_size, mFontItem));
                //价格
                System.Drawing.SizeF sizeAddRange = new SizeF(g.MeasureString("￥" + _itemSize.sale_prc.Value.ToString("0.00"), mAmtItem));
                // Spare height divided by three, giving the gap above the centred size name.
                float txtSpacing = (this.Height - (sizeTasteName.Height + sizeAddRange.Height)) / 3;

                //规格名称
                StringFormat StringFormatItemName = StringFormatAlignment(System.Drawing.ContentAlignment.TopCenter);
                Rectangle rectItemName = new Rectangle(0, Utils.ToIntEx(sizeTasteName.Height + txtSpacing), this.Width - 10
                    , Utils.ToIntEx(sizeTasteName.Height));
                g.DrawString(_itemSize.item_size, mFontItem, new System.Drawing.SolidBrush(_itemBak), rectItemName, StringFormatItemName);
                //价格
                StringFormat StringFormatPrice = StringFormatAlignment(System.Drawing.ContentAlignment.TopRight);
                Rectangle rectPrice = new Rectangle(this.Width - (Utils.ToIntEx(sizeAddRange.Width) + 2), System.Convert.ToInt32(this.Height - sizeAddRange.Height - 5), Utils.ToIntEx(sizeAddRange.Width), System.Convert.ToInt32(sizeAddRange.Height));
                // Callers must set sale_prc to the price of this size; the value drawn is trimmed,
                // so 18.00 shows as "￥18".
                string strSalePrc = Utils.ToStrForMat(_sale_prc, "0.00");
                string[] strSplits = strSalePrc.Split('.');
                if (strSplits != null && strSplits.Length > 0)
                {
                    //小数位第一位
                    int yWSJS00 = Utils.ToIntEx(strSplits[1].Substring(0, 1));
                    int yWSJS11 = Utils.ToIntEx(strSplits[1].Substring(1, 1));
                    if (yWSJS00 == 0 && yWSJS11 == 0)
                    {
                        strSalePrc = _sale_prc.ToString("0");
                    }
                    else if (yWSJS00 == 0 && yWSJS11 > 0)
                    {
                        strSalePrc = _sale_prc.ToString("0.00");
                    }
                    else if (yWSJS00 > 0 && yWSJS11 == 0)
                    {
                        strSalePrc = _sale_prc.ToString("0.0");
                    }
                }
                g.DrawString("￥" + strSalePrc, mAmtItem, new System.Drawing.SolidBrush(_itemBak), rectPrice, StringFormatPrice);
            }
        }

        /// <summary>
        /// The single drawing entry point. It sets smoothing, dispatches on the style, then draws
        /// the border when checked, except in NewUI mode with a background image. Exceptions are
        /// logged and not rethrown, so a bad record affects only this tile's paint.
        /// </summary>
        private void VistaButton_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                System.Drawing.Graphics g = e.Graphics;
                // Anti-aliasing and bicubic interpolation apply to the text, border and scaled
                // item pictures drawn below.
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                // UnionDesk has no case, so tiles with that style paint no content here.
                switch (mButtonStyle)
                {
                    case Style.Item://商品
                        ItemDrawText(g);
                        break;
                    case UserItem.Style.Sale://销售
                        SaleDrawText(g);
                        break;
                    case Style.Desk://桌台
                        DeskDrawText(g);
                        break;
                    case Style.MorePayDesk:
                        MorePayDeskDrawText(g);
                        break;
                    case Style.Taste://菜式                    
                        TasteDrawText(g);
                        break;
                    case Style.ItemSize:
                        ItemSizeDrawText(g);
                        break;
                    case Style.CookPrint:
                        CookPrintDrawText(g);
                        break;
                    case Style.DeliveryInfo:
                        DeliveryInfoDrawText(g);
                        break;
                }
                // In NewUI image mode, Checked has already swapped the background image, so no
                // border is drawn.
                if (PosConfig.PosInstance.itemSetup.NewUI && this.BackgroundImage != null)
                {
                    return;
                }
                // An unchecked tile simply skips the border; the border disappears on the repaint
                // that the Checked setter requested.
                if (_checked)
                    DreawLine(g);
            }
            catch (System.Exception ex)
            {
                // The full exception text is logged through Log.WriteLog.
                Log.WriteLog(this.GetType(), ex.ToString());
            }
        }
        /// <summary>
        /// 画线
        /// </summary>
        /// <param name="pe"></param>
        private void DreawLine(System.Drawing.Graphics pe)
        {
            // A 3-pixel pen traces the control inset by _gap. For example, a gap of 1 on a 180x80
            // tile gives the rectangle (1,1) with size 178x78.
            System.Drawing.Pen myPen = new System.Drawing.Pen(_borderColor, 3);
            pe.DrawRectangle(myPen, _gap, _gap, this.Width - _gap * 2, this.Height - _gap * 2);
            myPen.Dispose();
            // Shrinking by one pixel keeps the rounded path's right and bottom edges inside the
            // client area.
            Rectangle r = ClientRectangle;
            r.Width--;
            r.Height--;
            using (GraphicsPath path = RoundRect(r, CornerRadius, CornerRadius, CornerRadius, CornerRadius))
            {
                using (System.Drawing.SolidBrush sb = new SolidBrush(BackColor))
                {
                }
            }
        }
        #endregion
        #region 方法重写
        /// <summary>
        /// 是否多选，默认可以多选
        /// </summary>
        public bool isMoreCheck
        {
            // Defaults to false, so a click selects exclusively unless a caller enables
            // multi-select.
            get
            {
                return _isMoreCheck;
            }
            set
            {
                _isMoreCheck = value;
            }
        }
        /// <summary>
        /// 点击事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClick(EventArgs e)
        {
            // Multi-select toggles this tile only. Single-select checks this tile and unchecks
            // every other UserItem under the same Parent, which must not be null. base.OnClick
            // runs last, so Click handlers see the updated Checked values.
            if (isMoreCheck)
            {
                Checked = !_checked;
            }
            else
            {
                this.Checked = true;
                // Only direct children of the parent are visited; UserItem controls nested deeper
                // keep their state.
                foreach (Control cur in this.Parent.Controls)
                {
                    if (cur is UserItem && cur != this)
                    {
                        UserItem item = (UserItem)cur;
                        item.Checked = false;
                    }
                }
            }
            base.OnClick(e);
        }
        //按钮弧度
        private int mCornerRadius = 3;
        /// <summary>
        /// 按钮幅度
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("按钮幅度")]
        public int CornerRadius
        {
            // Radius passed to RoundRect for all four corners.
            get { return mCornerRadius; }
            set
            {
                mCornerRadius = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Fills the client area, minus the last pixel row and column, with BackColor inside a
        /// rounded outline of CornerRadius.
        /// </summary>
        private void DrawBackground(System.Drawing.Graphics g)
        {
            Rectangle r = ClientRectangle;
            r.Width--;
            r.Height--;
            using (GraphicsPath path = RoundRect(r, CornerRadius, CornerRadius, CornerRadius, CornerRadius))
            {
                using (System.Drawing.SolidBrush sb = new SolidBrush(BackColor))
                {
                    g.FillPath(sb, path);
                }
            }
        }


        /// <summary>
        /// 矩形弧度
        /// </summary>
        /// <param name="r"></param>
        /// <param name="r1"></param>
        /// <param name="r2"></param>
        /// <param name="r3"></param>
        /// <param name="r4"></param>
        /// <returns></returns>
        private GraphicsPath RoundRect(RectangleF r, float r1, float r2, float r3, float r4)
        {
            // Builds an outline clockwise from the top-left. Each corner is a Bezier curve whose
            // two middle control points both sit on the sharp corner, joined by straight edges: r1
            // is the top-left radius, r2 top-right, r3 bottom-right and r4 bottom-left. For
            // example, the rectangle (0,0,179,79) with radius 3 has a top edge from (3,0) to
            // (176,0).
            float x = r.X, y = r.Y, w = r.Width, h = r.Height;
            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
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

        /// <summary>
        /// Taste record for the Taste style; assigning it repaints.
        /// </summary>
        public MILELOR.Food.Model.bi_tasteParam Taste
        {
            set
            {
                taste = value;
                this.Invalidate();
            }
            get { return taste; }
        }
        /// <summary>
        /// Size record for the ItemSize style. Its item_size must be non-blank for anything to be
        /// drawn.
        /// </summary>
        public MILELOR.Food.Model.bi_sizeParam ItemSize
        {
            set
            {
                _itemSize = value;
                this.Invalidate();
            }
            get { return _itemSize; }
        }

        /// <summary>
        /// Kitchen or printer record for the CookPrint style; assigning it repaints.
        /// </summary>
        public Model.PrintModel.bi_cookroomParam CookRoom
        {
            set
            {
                cookRoom = value;
                this.Invalidate();
            }
            get { return cookRoom; }
        }

        /// <summary>
        /// Stored and repainted; no shown draw routine reads it.
        /// </summary>
        public int order_qty
        {
            set
            {
                _order_qty = value;
                this.Invalidate();
            }
            get { return _order_qty; }
        }
        int _order_qty = 0;
        /// <summary>
        /// Draws a kitchen or printer tile. The title combines the name with the room type. A
        /// right-aligned printer identifier carries its connection kind in brackets. The
        /// pending-order count is shown in red when above zero. Rows are placed at fifths of the
        /// height, and nothing is drawn while CookRoom is null.
        /// </summary>
        private void CookPrintDrawText(System.Drawing.Graphics g)
        {
            if (cookRoom != null)
            {
                System.Drawing.Font cookFont = null;
                Color Color_title = Color.FromArgb(63, 63, 63);
                Color Color_mag = Color.FromArgb(105, 103, 103);
                if (Checked)
                {
                    cookFont = new Font("微软雅黑", 13.0F, System.Drawing.FontStyle.Bold);
                }
                else
                {
                    cookFont = new Font("微软雅黑", 13.0F, System.Drawing.FontStyle.Regular);
                }
                // cb_type "1" gives "厨部"; every other value, including null, gives "划菜间".
                string cbtype = cookRoom.cb_type == "1" ? "厨部" : "划菜间";
                string sName = cookRoom.cb_name + "[" + cbtype + "]";
                string printinfo = string.Empty;
                string end = string.Empty;
                // "01" shows print_name, "02" print_id and "03" print_port. Any other code leaves
                // both strings empty, so the line drawn is just "[]".
                switch (cookRoom.print_type)
                {
                    case "01":
                        end = "驱动";
                        printinfo = cookRoom.print_name;
                        break;
                    case "02":
                        end = "网口";
                        printinfo = cookRoom.print_id;
                        break;
                    case "03":
                        end = "串口";
                        printinfo = cookRoom.print_port;
                        break;
                }
                // orderNum goes through Utils.ToIntEx; the count decides the colour below.
                int num = Utils.ToIntEx(cookRoom.orderNum);
                string shengdandan = "余单：" + num.ToString();

                int firstSpacing2 = this.Height / 5;

                System.Drawing.SizeF sizeDeskName2 = new SizeF(g.MeasureString(sName, cookFont));
                System.Drawing.StringFormat StringFormatDeskName2 = StringFormatAlignment(System.Drawing.ContentAlignment.TopLeft);
                // The title starts 10 pixels above the first row unit. For example, a height of 80
                // gives a row unit of 16, so the title sits at y = 6.
                System.Drawing.Rectangle rectDeskName2 = new Rectangle(5, firstSpacing2 - 10, this.Width, Utils.ToIntEx(sizeDeskName2.Height));
                g.DrawString(sName, cookFont, new System.Drawing.SolidBrush(Color_title), rectDeskName2, StringFormatDeskName2);



                // Measured with mFontItem but drawn with FontAmtItem; only the measured height
                // sizes the rectangle.
                System.Drawing.SizeF sizeDeskName1 = new SizeF(g.MeasureString(printinfo, mFontItem));
                System.Drawing.StringFormat StringFormatDeskName1 = StringFormatAlignment(System.Drawing.ContentAlignment.TopRight);
                System.Drawing.Rectangle rectDeskName1 = new Rectangle(0, 3 * firstSpacing2 - 5, this.Width - 5, Utils.ToIntEx(sizeDeskName1.Height));
                g.DrawString(printinfo + "[" + end + "]", FontAmtItem, new System.Drawing.SolidBrush(Color_mag), rectDeskName1, StringFormatDeskName1);

                System.Drawing.SizeF sizeDeskName3 = new SizeF(g.MeasureString(shengdandan, mFontItem));
                System.Drawing.StringFormat StringFormatDeskName3 = StringFormatAlignment(System.Drawing.ContentAlignment.TopRight);
                // The bottom row reuses the printer line's measured height.
                System.Drawing.Rectangle rectDeskName3 = new Rectangle(0, 4 * firstSpacing2, this.Width - 5, Utils.ToIntEx(sizeDeskName1.Height));

                // A positive count is highlighted in red; zero or less uses the title colour.
                if (num > 0)
                {
                    g.DrawString(shengdandan, FontAmtItem, new System.Drawing.SolidBrush(Color.Red), rectDeskName3, StringFormatDeskName3);
                }
                else
                {
                    g.DrawString(shengdandan, FontAmtItem, new System.Drawing.SolidBrush(Color_title), rectDeskName3, StringFormatDeskName3);
                }


            }
        }

        /// <summary>
        /// Delivery data for the DeliveryInfo style; Type selects which fields are drawn.
        /// </summary>
        Model.DeliveryModel.pos_wsparam deliveryparam = null;
        public Model.DeliveryModel.pos_wsparam DeliveryParam
        {
            set
            {
                deliveryparam = value;
                this.Invalidate();
            }
            get { return deliveryparam; }
        }

        /// <summary>
        /// Draws a delivery tile. Type 1 shows the address wrapped to at most three lines, then the
        /// phone centred and the name at the bottom right. Type 2 shows Addr_name and Type 3 shows
        /// Last_Name, each centred. Other Type values draw nothing. The configured item-name font
        /// is applied first when complete.
        /// </summary>
        public void DeliveryInfoDrawText(System.Drawing.Graphics g)
        {
            if (deliveryparam != null)
            {
                string strFontName = PosConfig.PosInstance.itemSetup.ItemNameFontName;
                float nFontSize = PosConfig.PosInstance.itemSetup.ItemNameFontSize;
                string nFontStyle = PosConfig.PosInstance.itemSetup.ItemNameFontStyle;
                if (!string.IsNullOrWhiteSpace(strFontName) && nFontSize > 0 && !string.IsNullOrWhiteSpace(nFontStyle))
                {
                    //菜品信息（加价信息、菜品信息...）位置有要求
                    ApplyConfigFont(strFontName, nFontSize, nFontStyle);
                }

                switch (deliveryparam.Type)
                {
                    case 1:
                        System.Drawing.SizeF sizeName = new SizeF(g.MeasureString(deliveryparam.DeliveryName, mFontItem));
                        System.Drawing.SizeF sizePhone = new SizeF(g.MeasureString(deliveryparam.DeliveryPhone, mFontItem));
                        System.Drawing.SizeF sizeAddr = new SizeF(g.MeasureString(deliveryparam.DeliveryAddr, mFontItem));
                        // A third of the spare height after the name, phone and address heights.
                        // For example, 80 - 63 = 17 gives about 5.7.
                        float nameSpacing = (this.Height - (sizeName.Height + sizePhone.Height + sizeAddr.Height)) / 3;

                        StringFormat StringFormatDeliveryAddr = StringFormatAlignment(System.Drawing.ContentAlignment.BottomLeft);

                        // An address wider than the text width (Width - 10) is split into chunks
                        // of roughly equal character counts.
                        if (sizeAddr.Width > (this.Width - 10))
                        {
                            // number is the line count (width ratio rounded up); laststep is the
                            // characters per line (length divided by the ratio, rounded down). For
                            // example, a 40-character address measuring 340 pixels across 170
                            // available gives 2 lines of 20 characters.
                            int number = Convert.ToInt32(Math.Ceiling(sizeAddr.Width / (this.Width - 10)));
                            int laststep = Convert.ToInt32(Math.Floor((double)(deliveryparam.DeliveryAddr.Count() / (sizeAddr.Width / (this.Width - 10)))));
                            int firststep = 0;
                            // At most three chunks are drawn, so text beyond the third line is not
                            // shown.
                            for (int a = 1; a <= number; a++)
                            {
                                if (a > 3) break;
                                string laststr = string.Empty;
                                // When the next full chunk would run past the end, the rest of the
                                // string is taken instead.
                                if (firststep + laststep > deliveryparam.DeliveryAddr.Count())
                                {
                                    laststr = deliveryparam.DeliveryAddr.Substring(firststep);
                                }
                                else
                                {
                                    laststr = deliveryparam.DeliveryAddr.Substring(firststep, laststep);
                                }
                                // Start of the next chunk: laststep × a, so chunk a covers
                                // [laststep × (a-1), laststep × a).
                                firststep = laststep * a;
                                // Line tops step by nameSpacing. With three or more lines the
                                // first chunk starts one spacing above the name height (a - 2 =
                                // -1). With two lines the first starts at the name height.
                                Rectangle rectDeliveryAddr = new Rectangle(0, Utils.ToIntEx(sizeName.Height + nameSpacing * (number>=3? (a - 2):(a - 1))),
                                    this.Width - 10, Utils.ToIntEx(sizeAddr.Height));
                                g.DrawString(laststr, mFontItem, new System.Drawing.SolidBrush(_itemBak), rectDeliveryAddr, StringFormatDeliveryAddr);
                            }
                        }
                        else
                        {
                            // A single-line address sits one spacing below the name height,
                            // bottom-aligned in its box.
                            Rectangle rectDeliveryAddr = new Rectangle(0, Utils.ToIntEx(sizeName.Height + nameSpacing),
                                    this.Width - 10, Utils.ToIntEx(sizeAddr.Height));
                            g.DrawString(deliveryparam.DeliveryAddr, mFontItem, new System.Drawing.SolidBrush(_itemBak), rectDeliveryAddr, StringFormatDeliveryAddr);
                        }


                        // The phone is centred horizontally; the name is pushed to the
                        // bottom-right of its box.
                        StringFormat StringFormatDeliveryPhone = StringFormatAlignment(System.Drawing.ContentAlignment.TopCenter);
                        StringFormat StringFormatDeliveryName = StringFormatAlignment(System.Drawing.ContentAlignment.BottomRight);

                        // The phone row starts two spacings below the name height; the name row
                        // starts three spacings below it.
                        Rectangle rectDeliveryPhone = new Rectangle(0, Utils.ToIntEx(sizeName.Height + nameSpacing * 2),
                                    this.Width - 10, Utils.ToIntEx(sizePhone.Height));


                        Rectangle rectDeliveryName = new Rectangle(0, Utils.ToIntEx(sizeName.Height + nameSpacing * 3),
                                    this.Width - 10, Utils.ToIntEx(sizeName.Height));

                        g.DrawString(deliveryparam.DeliveryPhone, mFontItem, new System.Drawing.SolidBrush(_itemBak), rectDeliveryPhone, StringFormatDeliveryPhone);

                        g.DrawString(deliveryparam.DeliveryName, mFontItem, new System.Drawing.SolidBrush(_itemBak), rectDeliveryName, StringFormatDeliveryName);
                        break;
                    case 2:

                        System.Drawing.SizeF sizeText1 = new SizeF(g.MeasureString(deliveryparam.Addr_name, mFontItem));
                        // One seventh of the spare height. For example, 80 - 21 = 59 gives about
                        // 8.4, so the centred text starts near y = 29.
                        float txtSpacing1 = (this.Height - sizeText1.Height) / 7;

                        //地址名称
                        StringFormat StringFormatItemName1 = StringFormatAlignment(System.Drawing.ContentAlignment.TopCenter);
                        Rectangle rectItemName1 = new Rectangle(0, Utils.ToIntEx(sizeText1.Height + txtSpacing1), this.Width - 10
                            , Utils.ToIntEx(sizeText1.Height));
                        g.DrawString(deliveryparam.Addr_name, mFontItem, new System.Drawing.SolidBrush(_itemBak), rectItemName1, StringFormatItemName1);

                        break;
                    case 3:

                        System.Drawing.SizeF sizeText2 = new SizeF(g.MeasureString(deliveryparam.Last_Name, mFontItem));
                        // Same placement as the Type 2 address name, applied to Last_Name.
                        float txtSpacing2 = (this.Height - sizeText2.Height) / 7;

                        //名称
                        StringFormat StringFormatItemName2 = StringFormatAlignment(System.Drawing.ContentAlignment.TopCenter);
                        Rectangle rectItemName2 = new Rectangle(0, Utils.ToIntEx(sizeText2.Height + txtSpacing2), this.Width - 10
                            , Utils.ToIntEx(sizeText2.Height));
                        g.DrawString(deliveryparam.Last_Name, mFontItem, new System.Drawing.SolidBrush(_itemBak), rectItemName2, StringFormatItemName2);

                        break;
                }
            }
        }
    }
}
