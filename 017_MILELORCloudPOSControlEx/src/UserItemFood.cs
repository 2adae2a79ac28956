/*
 * Draws an owner-painted tile for the POS food screens in one of several layouts: an ordered dish
 * row with its flavour add-ons, a goods tile with name and price, a set-meal component tile, a
 * flavour tile or a remark tile. Property setters store their value and mostly call Invalidate,
 * and the Paint handler picks a drawing routine by style and then draws the optional border. The
 * dish row measures its text on every paint to place its columns, grows the control's height to
 * fit its flavour rows, and restores the earlier height once the flavours are cleared. Clicking a
 * tile checks it and unchecks its UserItemFood siblings; for flavour and remark tiles it can also
 * show a single delete icon that raises DelSaleInfo.
 */
#region
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;
using MILELOR.Cloud.POS.Model;
#endregion
namespace MILELOR.Cloud.POS.ControlEx
{
    public partial class UserItemFood : UserControl
    {
        /// <summary>
        /// Chooses the drawing routine in VistaButton_Paint: Sale, Taste, Itemcs and Remark each
        /// have their own, and every other member (Item, ItemSize, 直线, 标签, 普通菜品) falls to
        /// ItemDrawText. The aliases below share the underlying values, so a switch on any alias
        /// lands in the same case as its target.
        /// </summary>
        public enum Style
        {
            Sale,
            Item,
            Taste,
            Itemcs,
            Remark,
            ItemSize,
            直线,
            标签,
            普通菜品,
            // Flavour tiles built from bi_taste: only Taste draws and adds the delete icon for them.
            normal = Taste,
            // 019's food sale screens: GoodsShow, NOINTEGRAL, MilkTea and Detail draw an ordered dish row
            // (Sale); Menu and TasteLine the flavour tiles (Taste).
            GoodsShow = Sale,
            NOINTEGRAL = Sale,
            MilkTea = Sale,
            Detail = Sale,
            Menu = Taste,
            TasteLine = Taste,
            // 043's food sale screens: FARTWO, ItemFood, Left, New and Normal an ordered dish row
            // (Sale); tomato the flavour tiles (Taste).
            FARTWO = Sale,
            ItemFood = Sale,
            Left = Sale,
            New = Sale,
            Normal = Sale,
            tomato = Taste
        }

        /// <summary>
        /// Flavour add-ons listed under a Sale row; null or empty means no extra rows are drawn and
        /// any grown height is undone.
        /// </summary>
        List<bi_taste> _tasteInfos;
        private bi_item _itemInfo = null;
        /// <summary>
        /// Prices and amount set by the screen; _sale_prc is the row's charged price and is
        /// compared with the item's own price to decide what SaleDrawText shows as spec info.
        /// </summary>
        decimal _org_prc = 0;
        decimal _sale_prc = 0;
        /// <summary>
        /// Stored and invalidated only; the amount drawn on the row is computed from item_qty and
        /// sale_prc instead.
        /// </summary>
        decimal _sale_amt = 0;
        /// <summary>
        /// "B" selects the big-unit barcode and big_saleprc, "A" compares against the item's
        /// sale_prc; any other value gets no original-price text.
        /// </summary>
        string _unit_type;
        string _SaleMan = "";
        string _SaleManName = "";
        /// <summary>
        /// Shown in place of item_name when tmpitem_flag is "1".
        /// </summary>
        string _tmpitem_name = "";
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Vertical gap between the name line and the barcode line, and also the step between
        /// successive flavour rows.
        /// </summary>
        private float hGap = 16f;
        /// <summary>
        /// Base height of a Sale row: the order number is centred vertically in it, and a row with
        /// flavours is resized to this plus the flavour block.
        /// </summary>
        private int iHeight = 60;
        /// <summary>
        /// The height the tile had before flavour rows grew it; 0 while it has none.
        /// </summary>
        private int heightNoTaste = 0;
        #region 自定义属性
        /// <summary>
        /// Selection flag; the setter recolours the background through DrawBack, which also
        /// repaints because BackColor changes.
        /// </summary>
        private bool _checked = false;
        [Category("按钮状态，true选择，false 不选择")]
        [Browsable(true)]
        [DefaultValue(typeof(bool), "false")]
        [Description("文本颜色.")]
        public bool Checked
        {
            get
            {
                return _checked;
            }
            set
            {
                _checked = value;
                DrawBack();
            }
        }
        private Color mButtonGotColor = Color.FromArgb(204, 187, 184);
        [Category("按钮选择之后背景颜色值")]
        [DefaultValue(typeof(Color), "Black")]
        [Description("按钮选择之后背景颜色值")]
        public Color ButtonGotColor
        {
            get
            {
                return mButtonGotColor;
            }
            set
            {
                // Only the stored colour changes here; BackColor takes it the next time Checked is
                // assigned and DrawBack runs.
                mButtonGotColor = value;
                this.Invalidate();
            }
        }
        private Color mButtonLostColor = Color.FromArgb(255, 240, 229);
        [Category("按钮选择之后背景颜色值")]
        [DefaultValue(typeof(Color), "Black")]
        [Description("按钮选择之后背景颜色值")]
        public Color ButtonLostColor
        {
            get
            {
                return mButtonLostColor;
            }
            set
            {
                // As with ButtonGotColor, the tile's BackColor picks this up only when Checked is
                // next assigned.
                mButtonLostColor = value;
                this.Invalidate();
            }
        }     
        /// <summary>
        /// 样式
        /// </summary>
        public Style style { get; set; }
        public string IsMoneyRudPriceAmt { get; set; } = "0";
        #endregion

        /// <summary>
        /// Builds a tile for a bi_item. The SetStyle flags give double-buffered user painting, and
        /// ResizeRedraw makes the height changes made by SaleDrawText cause another paint.
        /// </summary>
        public UserItemFood(Style style, bi_item itemInfo)
        {
            this.style = style;
            this.itemInfo = itemInfo;
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.UpdateStyles();
            // Starts unselected, the same colour DrawBack sets when Checked is false.
            this.BackColor = mButtonLostColor;
        }

        public List<bi_taste> tasteInfos
        {
            get
            {
                return _tasteInfos;
            }
            set
            {
                // Setting a new list repaints, which is where the row's height is recalculated for
                // the flavours.
                _tasteInfos = value;
                this.Invalidate();
            }
        }

        public bi_taste tasteInfo
        {
            get;
            set;
        }
        /// <summary>
        /// Builds a tile for a bi_taste; itemInfo stays null, so this pairs with the Taste and
        /// Remark styles, whose routines read only tasteInfo.
        /// </summary>
        public UserItemFood(Style style, bi_taste tasteInfo)
        {
            this.style = style;
            this.tasteInfo = tasteInfo;
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.UpdateStyles();
            this.BackColor = mButtonLostColor;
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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserItemFood
            // 
            this.BackColor = Color.FromArgb(255, 240, 229);
            this.Name = "UserItemFood";
            this.Size = new System.Drawing.Size(180, 80);
            this.Paint += VistaButton_Paint;
            this.ResumeLayout(false);
        }

        private bool _is_integral = false;
        /// <summary>
        /// Stored and returned as given; no drawing code here reads it.
        /// </summary>
        public bool is_integral
        {
            set
            {
                _is_integral = value;
            }
            get
            { return _is_integral; }
        }

        public bi_item itemInfo
        {
            get
            {
                return _itemInfo;
            }
            set
            {
                // Repaint so the row or tile text follows the new item.
                _itemInfo = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Empty or whitespace marks a non-set item (itemcs_flag "0") as a top-level row;
        /// SaleDrawText draws the order number and spec info only for top-level rows and set
        /// primaries.
        /// </summary>
        public string PrimaryId
        {
            get;
            set;
        }
        #region 自定义属性

        /// <summary>
        /// Font for names, the order number and flavour names.
        /// </summary>
        private Font mFontItem = new Font("黑体", 11, FontStyle.Regular);
        [Category("Text")]
        [Browsable(true)]
        [DefaultValue(typeof(Font), "黑体")]
        [Description("文字字体.")]
        public Font FontItem
        {
            get
            {
                return mFontItem;
            }
            set
            {
                mFontItem = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Font for quantity, price and amount columns and the flavour numbers.
        /// </summary>
        private Font mAmtItem = new Font("黑体", 11, FontStyle.Bold);
        [Category("Text")]
        [Browsable(true)]
        [DefaultValue(typeof(Font), "黑体")]
        [Description("总额字体.")]
        public Font FontAmtItem
        {
            get
            {
                return mAmtItem;
            }
            set
            {
                mAmtItem = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Font for the price line on goods and flavour tiles and the name line on set-meal
        /// component tiles.
        /// </summary>
        private Font mFontPrice = new Font("黑体", 11, FontStyle.Regular);
        [Category("Text")]
        [Browsable(true)]
        [DefaultValue(typeof(Font), "Black")]
        [Description("价格字体.")]
        public Font FontPrice
        {
            get
            {
                return mFontPrice;
            }
            set
            {
                mFontPrice = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Brush colour for names, order numbers and numeric columns.
        /// </summary>
        private Color _itemBak = Color.FromArgb(60, 60, 60);

        /// <summary>
        /// Brush colour for spec info on dish rows and for the price or name line at the bottom of
        /// tiles.
        /// </summary>
        private Color _bakPrice = Color.FromArgb(223, 95, 25);
        [Category("Text")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Black")]
        [Description("条码字体颜色")]
        public Color BakPrice
        {
            get
            {
                return _bakPrice;
            }
            set
            {
                _bakPrice = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Quantity shown on the dish row and multiplied by sale_prc for the drawn amount; defaults
        /// to 1.
        /// </summary>
        private decimal _item_qty = 1;
        public decimal item_qty
        {
            get
            {
                return _item_qty;
            }
            set
            {
                _item_qty = value;
                this.Invalidate();
            }
        }


        public decimal round_amt { get; set; }

        public string unit
        {
            get
            {
                return _unit;
            }
            set
            {
                _unit = value;
                this.Invalidate();
            }
        }
        private string _unit = "";

        public decimal org_prc
        {
            get
            {
                return _org_prc;
            }
            set
            {
                _org_prc = value;
                this.Invalidate();
            }
        }

        public decimal sale_prc
        {
            get
            {
                return _sale_prc;
            }
            set
            {
                _sale_prc = value;
                this.Invalidate();
            }
        }

        public decimal sale_amt
        {
            get
            {
                return _sale_amt;
            }
            set
            {
                _sale_amt = value;
                this.Invalidate();
            }
        }

        public string unit_type
        {
            get
            {
                return _unit_type;
            }
            set
            {
                _unit_type = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Row number drawn at the left of top-level dish rows.
        /// </summary>
        private int _iOrder = 1;
        [Browsable(true)]
        [Description("序号")]
        public int Order
        {
            get
            {
                return _iOrder;
            }
            set
            {
                _iOrder = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Which edge DreawLine strokes after the content; None draws no border.
        /// </summary>
        private DockStyle _borderType = DockStyle.None;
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

        private Color _borderColor = Color.FromArgb(204, 196, 194);
        [Browsable(true)]
        [Description("边框颜色")]
        public Color BorderColor
        {
            get { return _borderColor; }
            // No Invalidate here, so a new colour appears on the next repaint.
            set
            {
                _borderColor = value;
            }
        }

        /// <summary>
        /// Inset in pixels used by DreawLine for the far edges and the Fill rectangle.
        /// </summary>
        private int _gap = 1;
        [Browsable(true)]
        [Description("边框内距离")]
        public int Grp
        {
            get { return _gap; }
            // Like BorderColor, the new inset shows only on the next repaint.
            set
            {
                _gap = value;
            }
        }

        public string SpecSheet { get; set; }
        public string SpecType { get; set; }
        // What 043's food sale screen carries on a dish row (as UserItem carries it) and copies when
        // it rebuilds the row: the changed price, colour/size, memo, the authorising operator and
        // the gift and price flags.
        public decimal EditPrice { get; set; }
        public bi_itemcolorcm itemcolorcm { get; set; }
        public string item_demo { get; set; }
        public string power_id { get; set; }
        public bool is_Give { get; set; }
        public bool is_MasterGive { get; set; }
        public bool IsChangeTotalPrice { get; set; }
        public bool isEighteen { get; set; }

        public string SaleMan
        {
            get
            {
                return _SaleMan;
            }
            set
            {
                _SaleMan = value;
                this.Invalidate();
            }
        }

        public string SaleManName
        {
            get
            {
                return _SaleManName;
            }
            set
            {
                _SaleManName = value;
                this.Invalidate();
            }
        }


        public string tmpitem_flag { get; set; }
        public string tmpitem_name
        {
            get
            {
                return _tmpitem_name;
            }
            set
            {
                _tmpitem_name = value;
                this.Invalidate();
            }
        }

        #endregion

        /// <summary>
        /// Maps a ContentAlignment onto a new StringFormat, vertical part to LineAlignment and
        /// horizontal part to Alignment; for example TopRight gives Near and Far. Callers own the
        /// result and dispose it after drawing.
        /// </summary>
        private StringFormat StringFormatAlignment(ContentAlignment textalign)
        {
            StringFormat strFmt = new StringFormat();
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    strFmt.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    strFmt.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    strFmt.LineAlignment = StringAlignment.Far;
                    break;
            }
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    strFmt.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    strFmt.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    strFmt.Alignment = StringAlignment.Far;
                    break;
            }
            return strFmt;
        }

        /// <summary>
        /// Uses the rounding hook from StaticDelegateOld when one is registered, otherwise returns
        /// the value unchanged.
        /// </summary>
        private static decimal WipeZeroPrice(decimal value)
        {
            if (Model.Static.StaticDelegateOld._WipeZeroPrice != null)
            {
                return Model.Static.StaticDelegateOld._WipeZeroPrice(value);
            }
            return value;
        }

        /// <summary>
        /// Uses the registered quantity formatter if any, otherwise three decimals, so 2 becomes
        /// "2.000".
        /// </summary>
        private static String FormatQty(decimal value)
        {
            if (Model.Static.StaticDelegateOld._FormatQty != null) return Model.Static.StaticDelegateOld._FormatQty(value);
            else return value.ToString("0.000");
        }

        /// <summary>
        /// Uses the registered price formatter if any, otherwise three decimals, so 12.5 becomes
        /// "12.500".
        /// </summary>
        private static String FormatPrice(decimal value)
        {
            if (Model.Static.StaticDelegateOld._FormatPrice != null) return Model.Static.StaticDelegateOld._FormatPrice(value);
            else return value.ToString("0.000");
        }


        public bool scanWeight { get; set; }

        /// <summary>
        /// Formats with the number of decimals in the scale setting WeightNum, read on each call:
        /// "0" to "4" give that many places and anything else gives three, so 1.5 with "2" shows
        /// "1.50". It is used for every dish row's quantity, weighed or not.
        /// </summary>
        private string FormatWeight(decimal value)
        {
            string scanWeight = string.Empty;
                string WeightNum = SysPara.Instance.SelScaleShow.WeightNum;
                switch (WeightNum)
                {
                    case "0":
                        scanWeight = value.ToString("0");
                        break;
                    case "1":
                        scanWeight = value.ToString("0.0");
                        break;
                    case "2":
                        scanWeight = value.ToString("0.00");
                        break;
                    case "3":
                        scanWeight = value.ToString("0.000");
                        break;
                    case "4":
                        scanWeight = value.ToString("0.0000");
                        break;
                    default:
                        scanWeight = value.ToString("0.000");
                        break;
                }

            return scanWeight;
        }

        /// <summary>
        /// Draws a dish row: order number, name with spec info at top right, then barcode,
        /// quantity, price and amount on a second line, then one line per flavour. Column positions
        /// come from text measured with this Graphics, so they follow the fonts in use.
        /// </summary>
        private void SaleDrawText(Graphics g)
        {
            string SpecInfos = string.Empty;
            string itemname = string.Empty;
            string saleprc = string.Empty;
            // The name gains prefixes in order, so a set primary with size L reads "[L] [套]name".
            string itemName = itemInfo.item_name;
            if (tmpitem_flag == "1") itemName = tmpitem_name;
            if (itemInfo.itemcs_flag == "1" && itemInfo.isPrimary)
                itemName = "[套]" + itemName;
            if (!string.IsNullOrWhiteSpace(itemInfo.item_size) && itemInfo.item_size != "NULL")
                itemName = "[" + itemInfo.item_size + "] " + itemName;
            // Despite its name this holds the barcode drawn on the second line.
            itemname = _unit_type == "B" ? itemInfo.big_barcode : itemInfo.item_barcode;

            // Fills a missing big-unit price from sale_prc × unit_factor, e.g. 5 × 6 = 30, writing
            // it into itemInfo so later comparisons see it.
            if (_unit_type == "B" && itemInfo.big_saleprc == 0) itemInfo.big_saleprc = itemInfo.sale_prc * itemInfo.unit_factor;

            // Top-level rows only: set primaries and non-set items without a PrimaryId; set
            // components show no spec info.
            if (itemInfo.itemcs_flag == "1" && itemInfo.isPrimary || (itemInfo.itemcs_flag == "0" && string.IsNullOrWhiteSpace(PrimaryId)))
            {
                // Items with item_flag "03" never show spec info.
                if (itemInfo.item_flag != "03")
                {
                    // A zero price shows "[赠送]"; otherwise, when the charged price differs from
                    // the unit's list price, the list price is shown, e.g. list 12 and charged 10
                    // shows "原价:12.00".
                    if (_sale_prc == 0)
                        SpecInfos = "[赠送]";
                    else if (_unit_type == "A" && _sale_prc != itemInfo.sale_prc)
                    {
                        SpecInfos = "原价:" + itemInfo.sale_prc.ToString("F2");
                    }
                    else if (_unit_type == "B" && _sale_prc != itemInfo.big_saleprc)
                    {
                        SpecInfos = "原价:" + itemInfo.big_saleprc.ToString("F2");
                    }
                }
            }

            var itemunit = FormatWeight(_item_qty);
            saleprc = FormatPrice(sale_prc);
            // Amount is quantity × charged price to two places, e.g. 1.5 × 8 = "12.00".
            string saleamt = (_item_qty * sale_prc).ToString("0.00");
            // Set components without add_pri "1" show a price of "0.00", though the amount above
            // still uses sale_prc.
            if (!itemInfo.isPrimary && itemInfo.itemcs_flag == "1" && itemInfo.add_pri != "1")
                saleprc = "0.00";

            SizeF wxs = new SizeF();

            // Padding the order number to five digits (7 measures as "00007") keeps the order
            // column the same width for every number up to five digits.
            SizeF ordersb = new SizeF(g.MeasureString(_iOrder.ToString().PadLeft(5, '0'), this.Font));
            // The "..." adds a little width to the measured name; only its height is used below.
            SizeF itemnamesb = new SizeF(g.MeasureString(itemName + "...", mFontItem));
            // Padding the barcode to 15 characters with 'a' makes the quantity and price columns
            // start at the same x for barcodes up to 15 characters; longer ones push them right.
            wxs = new SizeF(g.MeasureString(itemname.PadRight(15, 'a'), this.Font));
            SizeF specinfos = new SizeF(g.MeasureString(SpecInfos, this.Font));
            SizeF itemunitsb = new SizeF(g.MeasureString(itemunit, FontAmtItem));
            SizeF saleamtsb = new SizeF(g.MeasureString(saleamt, FontAmtItem));
            // Width left for the name after the order column and the spec info, so the name is
            // clipped before it runs into the spec text.
            float gap = this.Width - ordersb.Width - specinfos.Width;

            if (itemInfo.itemcs_flag == "1" && itemInfo.isPrimary || (itemInfo.itemcs_flag == "0" && string.IsNullOrWhiteSpace(PrimaryId)))
            {
                StringFormat sf1 = StringFormatAlignment(ContentAlignment.TopLeft);
                // Order number box is centred vertically in iHeight, not in the current height, so
                // it stays beside the first line when flavours grow the row.
                Rectangle spr = new Rectangle(0, (iHeight - Convert.ToInt32(ordersb.Height)) / 2, Convert.ToInt32(ordersb.Width + 10), Convert.ToInt32(ordersb.Height));
                using (SolidBrush brush = new SolidBrush(_itemBak))
                    g.DrawString(" " + _iOrder.ToString(), mFontItem, brush, spr, sf1);
                sf1.Dispose();
            }

            StringFormat spi = StringFormatAlignment(ContentAlignment.TopRight);
            // Spec info shares the name's top line, right-aligned 10 px in from the right edge.
            Rectangle sp1 = new Rectangle(Convert.ToInt32(ordersb.Width), 10, this.Width - Convert.ToInt32(ordersb.Width) - 10, Convert.ToInt32(specinfos.Height));
            using (SolidBrush brush = new SolidBrush(_bakPrice))
                g.DrawString(SpecInfos, this.Font, brush, sp1, spi);
            spi.Dispose();


            StringFormat itemtxt = StringFormatAlignment(ContentAlignment.TopLeft);
            // The name box is gap − 15 wide, so on a narrow row the name is clipped rather than
            // overlapping the spec text.
            Rectangle ipr = new Rectangle(Convert.ToInt32(ordersb.Width), 10, Convert.ToInt32(gap) - 15, Convert.ToInt32(itemnamesb.Height));
            using (SolidBrush brush = new SolidBrush(_itemBak))
                g.DrawString(itemName, mFontItem, brush, ipr, itemtxt);
            itemtxt.Dispose();

            StringFormat st1 = StringFormatAlignment(ContentAlignment.TopLeft);
            // Second line begins hGap below the name line's measured height.
            Rectangle sr1 = new Rectangle(Convert.ToInt32(ordersb.Width), Convert.ToInt32(itemnamesb.Height + hGap), this.Width - Convert.ToInt32(ordersb.Width) - 10, Convert.ToInt32(wxs.Height));
            using (SolidBrush brush = new SolidBrush(_itemBak))
                g.DrawString(itemname, this.Font, brush, sr1, st1);
            st1.Dispose();

            StringFormat sts1 = StringFormatAlignment(ContentAlignment.TopLeft);
            // Quantity sits 5 px after the padded barcode width.
            Rectangle sr2 = new Rectangle(Convert.ToInt32(ordersb.Width + wxs.Width + 5), Convert.ToInt32(itemnamesb.Height + hGap), this.Width - Convert.ToInt32(ordersb.Width - wxs.Width) - 10, Convert.ToInt32(itemunitsb.Height));
            using (SolidBrush brush = new SolidBrush(_itemBak))
                g.DrawString(itemunit, FontAmtItem, brush, sr2, sts1);
            sts1.Dispose();

            StringFormat sts2 = StringFormatAlignment(ContentAlignment.TopLeft);
            // Price follows the measured quantity width plus 14 px, so a wider quantity string
            // moves it right.
            Rectangle sr3 = new Rectangle(Convert.ToInt32(ordersb.Width + wxs.Width + itemunitsb.Width + 14), Convert.ToInt32(itemnamesb.Height + hGap), this.Width - Convert.ToInt32(ordersb.Width - wxs.Width) - 10, Convert.ToInt32(itemunitsb.Height));
            using (SolidBrush brush = new SolidBrush(_itemBak))
                g.DrawString(saleprc, FontAmtItem, brush, sr3, sts2);
            sts2.Dispose();

            StringFormat sts3 = StringFormatAlignment(ContentAlignment.TopRight);
            // The amount is right-aligned to 5 px inside the right edge, like the flavour amounts.
            Rectangle sr4 = new Rectangle(Convert.ToInt32(ordersb.Width), Convert.ToInt32(itemnamesb.Height + hGap), this.Width - Convert.ToInt32(ordersb.Width) - 5, Convert.ToInt32(itemunitsb.Height));
            using (SolidBrush brush = new SolidBrush(_itemBak))
                g.DrawString(saleamt, FontAmtItem, brush, sr4, sts3);
            sts3.Dispose();

            // Flavour rows are drawn only when the list has entries; their height is measured from
            // the first flavour's name.
            if (tasteInfos != null && tasteInfos.Count > 0)
            {
                int extraHeight = 0;
                int row = 0;
                var tasteInfo = new SizeF(g.MeasureString(tasteInfos[0].taste_name, this.Font));
                // Extra height is one measured line per flavour plus one hGap; with 15 px lines
                // and 3 flavours that is 15 × 3 + 16 = 61, giving a height of 60 + 61 = 121.
                extraHeight = Convert.ToInt32(tasteInfo.Height * tasteInfos.Count + hGap);
                // The pre-flavour height is saved once, so repeated paints keep the first value
                // for the restore below.
                if (heightNoTaste == 0) heightNoTaste = this.Height;
                // Changing Height inside Paint triggers another paint through ResizeRedraw; the
                // second pass computes the same height, so it settles.
                this.Height = iHeight + extraHeight;
                StringFormat snameir = StringFormatAlignment(ContentAlignment.TopLeft);
                foreach (var taste in tasteInfos)
                {
                    // Flavour row y is the name height + line height + 2 + barcode height + 2 ×
                    // hGap + row × hGap − 10, so rows step by hGap (16 px), not by the text
                    // height.
                    Rectangle stasteS = new Rectangle(Convert.ToInt32(ordersb.Width), Convert.ToInt32(itemnamesb.Height + tasteInfo.Height + 2 + wxs.Height + 2 * hGap + (row) * hGap) - 10, Convert.ToInt32(gap) - 15, Convert.ToInt32(itemnamesb.Height));
                    using (SolidBrush brush = new SolidBrush(_itemBak))
                        g.DrawString(taste.taste_name, this.FontItem, brush, stasteS, snameir);

                    StringFormat scntast1 = StringFormatAlignment(ContentAlignment.TopLeft);
                    // Flavour quantity sits under the row's quantity column, offset by 10 px from
                    // the order and barcode widths.
                    Rectangle srect2 = new Rectangle(Convert.ToInt32(wxs.Width + ordersb.Width + 10), Convert.ToInt32(itemnamesb.Height + tasteInfo.Height + 2 + wxs.Height + 2 * hGap + (row) * hGap) - 10, this.Width - Convert.ToInt32(ordersb.Width - wxs.Width) - 10, Convert.ToInt32(itemnamesb.Height));
                    decimal unitqty = 1;
                    // Items with item_flag "01" show a flavour quantity of 1; others use the row's
                    // item_qty.
                    if (_itemInfo.item_flag == "01")
                        unitqty = 1;
                    else
                        unitqty = item_qty;
                    using (SolidBrush brush = new SolidBrush(_itemBak))
                        g.DrawString(unitqty.ToString("0.00"), FontAmtItem, brush, srect2, scntast1);
                    scntast1.Dispose();

                    StringFormat scntast2 = StringFormatAlignment(ContentAlignment.TopLeft);
                    Rectangle srect3 = new Rectangle(Convert.ToInt32(ordersb.Width + wxs.Width + itemunitsb.Width + 20), Convert.ToInt32(itemnamesb.Height + tasteInfo.Height + 2 + wxs.Height + 2 * hGap + (row) * hGap) - 10, this.Width - Convert.ToInt32(ordersb.Width - wxs.Width) - 10, Convert.ToInt32(itemnamesb.Height));
                    // add_range is the flavour's price increment shown in the price column.
                    decimal cntqty = taste.add_range;
                    using (SolidBrush brush = new SolidBrush(_itemBak))
                        g.DrawString(cntqty.ToString("0.00"), FontAmtItem, brush, srect3, scntast2);
                    scntast2.Dispose();

                    decimal amtqty = cntqty;
                    // With qty_dou "1" the flavour amount scales with quantity, e.g. 2 × 1.5 =
                    // 3.00; otherwise it is add_range alone, 1.50.
                    if (taste.qty_dou == "1")
                        amtqty = Math.Abs(unitqty * cntqty);

                    StringFormat sr7 = StringFormatAlignment(ContentAlignment.TopRight);
                    Rectangle srect4 = new Rectangle(Convert.ToInt32(ordersb.Width), Convert.ToInt32(itemnamesb.Height + tasteInfo.Height + 2 + wxs.Height + 2 * hGap + (row) * hGap) - 10, this.Width - Convert.ToInt32(ordersb.Width) - 5, Convert.ToInt32(itemnamesb.Height));
                    using (SolidBrush brush = new SolidBrush(_itemBak))
                        g.DrawString(amtqty.ToString("0.00"), FontAmtItem, brush, srect4, sr7);
                    sr7.Dispose();
                    row++;
                }
                snameir.Dispose();
            }
            else if (heightNoTaste != 0)
            {
                // Flavours were removed: return to the saved height and clear it so the next set
                // of flavours saves afresh.
                this.Height = heightNoTaste;
                heightNoTaste = 0;
            }
        }

        /// <summary>
        /// Goods tile: name top-left in a two-line box, price with a "￥" prefix right-aligned on
        /// the bottom line; ItemSize prefixes the size in brackets.
        /// </summary>
        private void ItemDrawText(Graphics g)
        {
            string SpecInfos = string.Empty;
            if (itemInfo.itemcs_flag == "1" && itemInfo.isPrimary)
                SpecInfos = "[套]" + itemInfo.item_name;
            else
                SpecInfos = itemInfo.item_name;
            if (style == Style.ItemSize)
            {
                SpecInfos = string.Format("[{0}]{1}",itemInfo.item_size, itemInfo.item_name);
            }
            SizeF textSizeL = new SizeF(g.MeasureString(SpecInfos, mFontItem));
            SizeF textSize = new SizeF(g.MeasureString(SpecInfos, FontPrice));
            float top = 4;
            int hRec = 0;
            // Two measured lines let a long name wrap once before being clipped.
            hRec = Convert.ToInt32(textSizeL.Height * 2);
            // top is chosen so hRec + top = Height − line height; with height 80 and 15 px lines
            // that is 30 + 35 = 65, the last line.
            top = this.Height - (hRec + textSizeL.Height);

            StringFormat sItemName = StringFormatAlignment(ContentAlignment.TopLeft);
            Rectangle rItemName = new Rectangle(0, 5, this.Width, hRec);
            using (SolidBrush brush = new SolidBrush(_itemBak))
                g.DrawString(SpecInfos, mFontItem, brush, rItemName, sItemName);
            sItemName.Dispose();

            StringFormat sRight = StringFormatAlignment(ContentAlignment.TopRight);
            Rectangle r = new Rectangle(0, Convert.ToInt32(hRec + top), this.Width, Convert.ToInt32(textSize.Height));
            using (SolidBrush brush = new SolidBrush(_bakPrice))
                g.DrawString("￥" + _itemInfo.sale_prc.ToString("0.00"), FontPrice, brush, r, sRight);
            sRight.Dispose();
        }

        /// <summary>
        /// Remark tile: only the flavour name, top-left in a two-line box.
        /// </summary>
        private void RemarkDrawText(Graphics g)
        {
            string SpecInfos = string.Empty;
            SpecInfos = tasteInfo.taste_name;
            SizeF textSizeL = new SizeF(g.MeasureString(SpecInfos, mFontItem));
            float top = 4;
            int hRec = 0;
            hRec = Convert.ToInt32(textSizeL.Height * 2);
            top = this.Height - (hRec + textSizeL.Height);

            StringFormat sItemName = StringFormatAlignment(ContentAlignment.TopLeft);
            Rectangle rItemName = new Rectangle(0, 5, this.Width, hRec);
            using (SolidBrush brush = new SolidBrush(_itemBak))
                g.DrawString(SpecInfos, mFontItem, brush, rItemName, sItemName);
            sItemName.Dispose();
        }

        /// <summary>
        /// Set-meal component tile: item_id centred at the top and the item name centred on the
        /// bottom line in the price colour, using the same two-line layout as ItemDrawText.
        /// </summary>
        private void ItemcsDrawText(Graphics g)
        {
            SizeF textSizeL = new SizeF(g.MeasureString(itemInfo.item_id.ToString(), mFontItem));
            SizeF textSize = new SizeF(g.MeasureString(itemInfo.item_name, FontPrice));
            float top = 4;
            int hRec = 0;
            hRec = Convert.ToInt32(textSizeL.Height * 2);
            top = this.Height - (hRec + textSizeL.Height);

            StringFormat sItemName = StringFormatAlignment(ContentAlignment.TopCenter);
            Rectangle rItemName = new Rectangle(0, 5, this.Width, hRec);
            using (SolidBrush brush = new SolidBrush(_itemBak))
                g.DrawString(_itemInfo.item_id.ToString(), mFontItem, brush, rItemName, sItemName);
            sItemName.Dispose();

            StringFormat sRight = StringFormatAlignment(ContentAlignment.TopCenter);
            Rectangle r = new Rectangle(0, Convert.ToInt32(hRec + top), this.Width, Convert.ToInt32(textSize.Height));
            using (SolidBrush brush = new SolidBrush(_bakPrice))
                g.DrawString(_itemInfo.item_name, FontPrice, brush, r, sRight);
            sRight.Dispose();
        }
        /// <summary>
        /// Flavour tile: name top-left in a two-line box and add_range right-aligned on the bottom
        /// line, e.g. 2 shows "2.00".
        /// </summary>
        private void TasteDrawText(Graphics g)
        {
            SizeF textSizeL = new SizeF(g.MeasureString(tasteInfo.taste_name, mFontItem));
            SizeF textSize = new SizeF(g.MeasureString(tasteInfo.taste_name, FontPrice));
            float top = 4;
            int hRec = 0;
            hRec = Convert.ToInt32(textSizeL.Height * 2);
            top = this.Height - (hRec + textSizeL.Height);

            StringFormat sItemName = StringFormatAlignment(ContentAlignment.TopLeft);
            Rectangle rItemName = new Rectangle(0, 5, this.Width, hRec);
            using (SolidBrush brush = new SolidBrush(_itemBak))
                g.DrawString(tasteInfo.taste_name, mFontItem, brush, rItemName, sItemName);
            sItemName.Dispose();

            StringFormat sRight = StringFormatAlignment(ContentAlignment.TopRight);
            Rectangle r = new Rectangle(0, Convert.ToInt32(hRec + top), this.Width, Convert.ToInt32(textSize.Height));
            using (SolidBrush brush = new SolidBrush(_bakPrice))
                g.DrawString(tasteInfo.add_range.ToString("0.00"), FontPrice, brush, r, sRight);
            sRight.Dispose();
        }

        /// <summary>
        /// Paint handler hooked in InitializeComponent; sets smoothing, draws the content for the
        /// style, then the border over it.
        /// </summary>
        private void VistaButton_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            switch (style)
            {
                case Style.Sale:
                    SaleDrawText(g);
                    break;
                case Style.Taste:
                    TasteDrawText(g);
                    break;
                case Style.Itemcs:
                    ItemcsDrawText(g);
                    break;
                case Style.Remark:
                    RemarkDrawText(g);
                    break;
                default:
                    ItemDrawText(g);
                    break;
            }
            // Border last, so content never covers it.
            DreawLine(g);
        }

        /// <summary>
        /// Strokes one edge or an inset rectangle in BorderColor; the far edges sit _gap pixels in,
        /// so at width 180 and gap 1 the right line is at x = 179.
        /// </summary>
        private void DreawLine(Graphics pe)
        {
            using (Pen p1 = new Pen(_borderColor, 1))
            switch (_borderType)
            {
                case DockStyle.Top:
                    pe.DrawLine(p1, 0, 0, this.Width - _gap, 0);
                    break;
                case DockStyle.Left:
                    pe.DrawLine(p1, 0, 0, 0, this.Height - _gap);
                    break;
                case DockStyle.Right:
                    pe.DrawLine(p1, this.Width - _gap, 0, this.Width - _gap, this.Height - _gap);
                    break;
                case DockStyle.Bottom:
                    pe.DrawLine(p1, 0, this.Height - _gap, this.Width - _gap, this.Height - _gap);
                    break;
                case DockStyle.Fill:
                    // Fill inset by _gap on every side, e.g. 1 px in on a 180 × 80 tile gives a
                    // 178 × 78 rectangle.
                    pe.DrawRectangle(p1, _gap, _gap, this.Width - _gap * 2, this.Height - _gap * 2);
                    break;
            }
        }


        /// <summary>
        /// Raised with this tile as sender when the delete icon is clicked.
        /// </summary>
        public event Action<object, EventArgs> DelSaleInfo;

        /// <summary>
        /// The delete icon currently on this tile, or null; OnClick keeps it to one among the
        /// siblings.
        /// </summary>
        public PictureBox picDel = null;
        /// <summary>
        /// Enables the delete icon for Taste and Remark tiles when clicked.
        /// </summary>
        public bool isAddDelPic = false;
        /// <summary>
        /// Forwards the icon click as DelSaleInfo with this tile as sender.
        /// </summary>
        private void DoDelSaleInfo(object sender, EventArgs e)
        {
            DelSaleInfo(this, e);
        }

        /// <summary>
        /// Single selection among UserItemFood siblings: this tile is checked and every other one
        /// in the same parent unchecked, before the delete-icon handling and the base Click event.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            Checked = true;
            // Only UserItemFood controls in the parent are affected; other control types there are
            // left alone.
            foreach (UserItemFood item in this.Parent.Controls.OfType<UserItemFood>().Where(x => x != this))
            {
                item.Checked = false;
            }

            // Only flavour and remark tiles carry the delete icon.
            if (this.style == Style.Taste || this.style == Style.Remark)
            {
                if (isAddDelPic)
                {
                    // The icon is created once and reused on later clicks while it exists.
                    if (picDel == null)
                    {
                        picDel = new PictureBox();
                        picDel.Image = ControlEx.Properties.Resources.del;
                        picDel.BackColor = Color.Transparent;
                        // The handler is attached only if DelSaleInfo already has subscribers when
                        // the icon is created; subscribing later does not wire an existing icon.
                        if (DelSaleInfo != null)
                            picDel.Click += new EventHandler(DoDelSaleInfo);
                        picDel.Size = new System.Drawing.Size(20, 20);
                        // Icon sits in the top-right corner, 20 × 20 and 5 px down.
                        picDel.Location = new System.Drawing.Point(this.Width - 20, 5);
                        this.Controls.Add(picDel);
                    }
                    // Removes and disposes the icon on every other sibling, so at most one delete
                    // icon shows among them.
                    foreach (var item in this.Parent.Controls.OfType<UserItemFood>().Where(x => x != this && x.picDel != null))
                    {
                        item.Controls.Remove(item.picDel);
                        item.picDel.Dispose();
                        item.picDel = null;
                    }
                }
            }
            base.OnClick(e);
        }

        /// <summary>
        /// Applies the selected or unselected colour to BackColor according to Checked.
        /// </summary>
        private void DrawBack()
        {
            if (Checked)
            {
                this.BackColor = mButtonGotColor;
            }
            else
            {
                this.BackColor = mButtonLostColor;
            }
        }
    }
}
