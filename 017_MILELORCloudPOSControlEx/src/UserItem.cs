using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// One line of the retail cart: the item, its colour/size, quantity, price and amount, with the
    /// promotion and salesman data the sale screens keep on it. It draws the order number and name
    /// on the first line and quantity, price and amount on the second.
    /// </summary>
    public class UserItem : UserControl
    {
        /// <summary>
        /// The names the sale screens pass to the constructor. The line is drawn the same way for
        /// every one of them.
        /// </summary>
        public enum Style
        {
            Sale,
            Detail,
            Ex,
            Normal,
            Default,
            Add,
            ColumnSix,
            单一款,
            Style1,
            Ticket,
            Lin1,
            LOOKUPSHOW,
            Data,
            I,
            Common,
            K11,
            UnPayment,
            新商品,
            New,
            Style1Line,
            收银,
            Standard,
            销售状态,
            普通,
            UnSelected,
            ADD,
            None,
            Item,
            detail,
            LineStyle,
            Vertical,
            SaleItemAdd,
            SaleWindow,
            SaleDetail,
            BYQTY,
            no,
            di,
            ShowSaleItem,
            Goods,
            SaleCm_Style,
            OrderNO,
            IsSale,
            dtl
        }

        private System.ComponentModel.Container components = null;
        private Style _style;
        private bi_item _itemInfo = null;
        private string _item_name = null;
        private decimal _item_qty = 1;
        private decimal _sale_prc = 0;
        private decimal _sale_amt = 0;
        private string _unit = "";
        private int _iOrder = 1;
        private DockStyle _borderType = DockStyle.None;
        private Color _borderColor = Color.FromArgb(204, 196, 194);
        private bool _checked = false;
        private Color mButtonGotColor = Color.FromArgb(204, 187, 184);
        private Color mButtonLostColor = Color.FromArgb(255, 240, 229);

        public UserItem(Style style, bi_item itemInfo = null, bi_itemcolorcm itemcolorcm = null)
        {
            this._style = style;
            this.itemInfo = itemInfo;
            this.itemcolorcm = itemcolorcm;
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.UpdateStyles();
            // Lines start out unselected.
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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserItem
            // 
            this.BackColor = Color.FromArgb(255, 240, 229);
            this.Name = "UserItem";
            this.Size = new System.Drawing.Size(300, 60);
            this.Paint += VistaButton_Paint;
            this.ResumeLayout(false);
        }

        #region 自定义属性
        [Category("按钮状态，true选择，false 不选择")]
        [Browsable(true)]
        [DefaultValue(typeof(bool), "false")]
        public bool Checked
        {
            get { return _checked; }
            set
            {
                _checked = value;
                DrawBack();
            }
        }

        [Category("按钮选择之后背景颜色值")]
        public Color ButtonGotColor
        {
            get { return mButtonGotColor; }
            set
            {
                mButtonGotColor = value;
                DrawBack();
            }
        }

        [Category("按钮选择之后背景颜色值")]
        public Color ButtonLostColor
        {
            get { return mButtonLostColor; }
            set
            {
                mButtonLostColor = value;
                DrawBack();
            }
        }

        [Browsable(true)]
        [Description("显示边框")]
        public DockStyle BorderType
        {
            get { return _borderType; }
            set
            {
                _borderType = value;
                this.Invalidate();
            }
        }

        public void SetChecked(bool isChecked)
        {
            Checked = isChecked;
        }
        #endregion

        /// <summary>
        /// As UserItemFood: the tapped line is checked and the other lines of its panel unchecked,
        /// so the sale screens' edits (quantity, discount, delete) act on it.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            Checked = true;
            if (this.Parent != null)
            {
                foreach (UserItem item in this.Parent.Controls.OfType<UserItem>().Where(x => x != this))
                {
                    item.Checked = false;
                }
            }
            base.OnClick(e);
        }

        public bi_item itemInfo
        {
            get { return _itemInfo; }
            set
            {
                _itemInfo = value;
                this.Invalidate();
            }
        }

        public bi_itemcolorcm itemcolorcm { get; set; }

        /// <summary>
        /// 商品名称; until one is set, the name of itemInfo.
        /// </summary>
        public string item_name
        {
            get { return _item_name ?? (_itemInfo == null ? "" : _itemInfo.item_name); }
            set
            {
                _item_name = value;
                this.Invalidate();
            }
        }

        public decimal item_qty
        {
            get { return _item_qty; }
            set
            {
                _item_qty = value;
                this.Invalidate();
            }
        }

        public decimal sale_prc
        {
            get { return _sale_prc; }
            set
            {
                _sale_prc = value;
                this.Invalidate();
            }
        }

        public decimal sale_amt
        {
            get { return _sale_amt; }
            set
            {
                _sale_amt = value;
                this.Invalidate();
            }
        }

        public string unit
        {
            get { return _unit; }
            set
            {
                _unit = value;
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [Description("序号")]
        public int Order
        {
            get { return _iOrder; }
            set
            {
                _iOrder = value;
                this.Invalidate();
            }
        }

        public decimal org_prc { get; set; }
        public decimal sale_prc1 { get; set; }
        public decimal round_amt { get; set; }
        public decimal add_amt { get; set; }
        public decimal EditPrice { get; set; }
        public string unit_type { get; set; }
        public string item_unit { get; set; }
        public string item_size { get; set; }
        public string Barcode { get; set; }
        public string discount { get; set; }
        public string discount_info { get; set; }
        public string item_demo { get; set; }
        public string item_memo { get; set; }
        public string sale_memo { get; set; }
        public string power_id { get; set; }
        public string GUID { get; set; }
        public int Line { get; set; }

        public string SpecSheet { get; set; }
        public string SpecType { get; set; }
        public string SpecialType { get; set; }
        public string is_integral { get; set; } = "0";
        public bool is_Give { get; set; }
        public bool is_MasterGive { get; set; }
        public bool IsItemGive { get; set; }
        public bool IsChangeTotalPrice { get; set; }
        public bool IsScanAmt { get; set; }
        public bool scanWeight { get; set; }
        public bool isEighteen { get; set; }
        public bool IsAI { get; set; }
        public bool IsTJDBOnlyShowMain { get; set; }
        public bool IsShowCartSubNo { get; set; }
        public string zk_barcode { get; set; }
        public zkmModel zkm { get; set; }

        public string SaleMan { get; set; }
        public string SaleManName { get; set; }

        public int colorId { get; set; }
        public string colorName { get; set; }
        public int cmId { get; set; }
        public string cmName { get; set; }
        public string colorcmBar { get; set; }

        /// <summary>
        /// 批次号、生产日期、有效期
        /// </summary>
        public string pcNo { get; set; }
        public string birthDate { get; set; }
        public string validDate { get; set; }
        public int splitId { get; set; }
        public int levelItemId { get; set; }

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

        private void VistaButton_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush brush = new SolidBrush(this.ForeColor))
            {
                SizeF ordersb = g.MeasureString(_iOrder.ToString().PadLeft(3, '0'), this.Font);
                int half = this.Height / 2;
                // First line: order number and name.
                g.DrawString(_iOrder.ToString(), this.Font, brush, new RectangleF(2, 0, ordersb.Width, half), StringFormatAlignment(ContentAlignment.MiddleLeft));
                g.DrawString(item_name, this.Font, brush, new RectangleF(ordersb.Width, 0, this.Width - ordersb.Width, half), StringFormatAlignment(ContentAlignment.MiddleLeft));
                // Second line: quantity with unit and price on the left, amount on the right.
                string qtyprc = _item_qty.ToString("0.###") + _unit + " × " + _sale_prc.ToString("0.00");
                g.DrawString(qtyprc, this.Font, brush, new RectangleF(ordersb.Width, half, this.Width - ordersb.Width, half), StringFormatAlignment(ContentAlignment.MiddleLeft));
                g.DrawString(_sale_amt.ToString("0.00"), this.Font, brush, new RectangleF(0, half, this.Width - 4, half), StringFormatAlignment(ContentAlignment.MiddleRight));
            }
            // The border is drawn last, so it sits on top of the text.
            DreawLine(g);
        }

        private void DreawLine(Graphics pe)
        {
            using (Pen p1 = new Pen(_borderColor, 1))
            {
                switch (_borderType)
                {
                    case DockStyle.Top:
                        pe.DrawLine(p1, 0, 0, this.Width - 1, 0);
                        break;
                    case DockStyle.Left:
                        pe.DrawLine(p1, 0, 0, 0, this.Height - 1);
                        break;
                    case DockStyle.Right:
                        pe.DrawLine(p1, this.Width - 1, 0, this.Width - 1, this.Height - 1);
                        break;
                    case DockStyle.Bottom:
                        pe.DrawLine(p1, 0, this.Height - 1, this.Width - 1, this.Height - 1);
                        break;
                    case DockStyle.Fill:
                        pe.DrawRectangle(p1, 1, 1, this.Width - 2, this.Height - 2);
                        break;
                }
            }
        }

        private static StringFormat StringFormatAlignment(ContentAlignment textalign)
        {
            StringFormat sf = new StringFormat();
            sf.Trimming = StringTrimming.EllipsisCharacter;
            sf.FormatFlags = StringFormatFlags.NoWrap;
            switch (textalign)
            {
                case ContentAlignment.MiddleRight:
                    sf.LineAlignment = StringAlignment.Center;
                    sf.Alignment = StringAlignment.Far;
                    break;
                default:
                    sf.LineAlignment = StringAlignment.Center;
                    sf.Alignment = StringAlignment.Near;
                    break;
            }
            return sf;
        }
    }
}
