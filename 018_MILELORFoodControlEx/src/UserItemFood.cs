using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.Model;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// Tile of a dish: a line of the cart (other, ONLYADD, Default, LightBlue, POS) or a dish to
    /// pick (Item, Name, CS, CSDetail). It draws the dish's name and, for a cart line, quantity,
    /// price, amount and flavours, on ButtonGotColor while checked and ButtonLostColor otherwise.
    /// The other properties carry the sale line's data for the callers.
    /// </summary>
    public class UserItemFood : UserControl
    {
        public enum Style
        {
            Default,
            LightBlue,
            POS,
            other,
            ONLYADD,
            Item,
            Name,
            CS,
            CSDetail
        }

        private readonly Style style;
        private bool _checked;
        private Color buttonGotColor = Color.FromArgb(248, 123, 54);
        private Color buttonLostColor = Color.White;
        private Color borderColor = Color.FromArgb(220, 218, 218);
        private DockStyle borderType = DockStyle.None;
        private bi_itemParam _itemInfo;
        private List<bi_tasteParam> _tasteInfos;
        private decimal _item_qty;
        private decimal _sale_prc;
        private decimal _sale_amt;

        public UserItemFood(Style style, bi_itemParam itemInfo)
        {
            this.style = style;
            this._itemInfo = itemInfo;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            this.Size = new Size(180, 60);
        }

        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; this.Invalidate(); }
        }

        /// <summary>
        /// With isMoreCheck a click toggles this tile; without, it checks this tile and clears
        /// the other tiles of the same parent.
        /// </summary>
        public bool isMoreCheck { get; set; }

        public Color ButtonGotColor
        {
            get { return buttonGotColor; }
            set { buttonGotColor = value; this.Invalidate(); }
        }

        public Color ButtonLostColor
        {
            get { return buttonLostColor; }
            set { buttonLostColor = value; this.Invalidate(); }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; this.Invalidate(); }
        }

        public DockStyle BorderType
        {
            get { return borderType; }
            set { borderType = value; this.Invalidate(); }
        }

        public bi_itemParam itemInfo
        {
            get { return _itemInfo; }
            set { _itemInfo = value; this.Invalidate(); }
        }

        public List<bi_tasteParam> tasteInfos
        {
            get { return _tasteInfos; }
            set { _tasteInfos = value; this.Invalidate(); }
        }

        public bi_tasteParam tasteInfo { get; set; }

        public decimal item_qty
        {
            get { return _item_qty; }
            set { _item_qty = value; this.Invalidate(); }
        }

        public decimal sale_prc
        {
            get { return _sale_prc; }
            set { _sale_prc = value; this.Invalidate(); }
        }

        public decimal sale_amt
        {
            get { return _sale_amt; }
            set { _sale_amt = value; this.Invalidate(); }
        }

        /// <summary>
        /// Whether a set-meal part (CSDetail) shows its price.
        /// </summary>
        public bool ShowItemCsPri { get; set; }

        /// <summary>
        /// Whether the line shows who ordered it (DCY) and who sold it (YYY).
        /// </summary>
        public bool IsShowdcy { get; set; }

        public bool IsShowyyy { get; set; }

        public string DCY { get; set; }

        public string YYY { get; set; }

        public string PrimaryId { get; set; }

        public int Order { get; set; }

        public int Sort { get; set; }

        public int ChildSort { get; set; }

        public int OrgSort { get; set; }

        public string SpecSheet { get; set; }

        public string SpecType { get; set; }

        public string Item_Type { get; set; }

        public string DisMemo { get; set; }

        public string GiveMemo { get; set; }

        public string RetMemo { get; set; }

        public string SaleMemo { get; set; }

        public decimal ChangeIntegral { get; set; }

        public decimal Sheet_discount { get; set; }

        public decimal discount { get; set; }

        public decimal diffPri { get; set; }

        public decimal banque_amt { get; set; }

        public decimal org_banqueamt { get; set; }

        public decimal disorg_prc { get; set; }

        public decimal org_prc { get; set; }

        public decimal sale_prc_bak { get; set; }

        public decimal sale_prc_bak1 { get; set; }

        public decimal sale_prc_bak2 { get; set; }

        public decimal ml_amt { get; set; }

        public int give_flag { get; set; }

        public decimal give_qty { get; set; }

        public decimal ret_qty { get; set; }

        public decimal ret_totalqty { get; set; }

        public decimal sjitem_qty { get; set; }

        public bool isChanged { get; set; }

        public bool isEdit { get; set; }

        public bool isHCEdit { get; set; }

        public bool isNew { get; set; }

        public bool is_integral { get; set; }

        public string item_size { get; set; }

        public string post_flag { get; set; }

        public DateTime? post_time { get; set; }

        public string sign_time { get; set; }

        public string power_id { get; set; }

        public string saleStatus { get; set; }

        public string sale_man { get; set; }

        public string sell_way { get; set; }

        public string tmpitem_flag { get; set; }

        public string tmpitem_name { get; set; }

        public string unit { get; set; }

        public string unit_type { get; set; }

        protected override void OnClick(EventArgs e)
        {
            if (isMoreCheck)
            {
                Checked = !_checked;
            }
            else
            {
                this.Checked = true;
                foreach (Control cur in this.Parent.Controls)
                {
                    if (cur is UserItemFood && cur != this)
                    {
                        ((UserItemFood)cur).Checked = false;
                    }
                }
            }
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (SolidBrush back = new SolidBrush(_checked ? buttonGotColor : buttonLostColor))
            {
                g.FillRectangle(back, this.ClientRectangle);
            }
            string name = tmpitem_flag == "1" && !string.IsNullOrEmpty(tmpitem_name) ? tmpitem_name : _itemInfo?.item_name;
            Rectangle top = new Rectangle(4, 2, Width - 8, Height / 2 - 2);
            Rectangle bottom = new Rectangle(4, Height / 2, Width - 8, Height / 2 - 2);
            TextRenderer.DrawText(g, name ?? string.Empty, this.Font, top, this.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            if (style == Style.Item || style == Style.Name || style == Style.CS)
            {
                TextRenderer.DrawText(g, _sale_prc.ToString("0.00"), this.Font, bottom, this.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
            }
            else if (style == Style.CSDetail)
            {
                if (ShowItemCsPri)
                {
                    TextRenderer.DrawText(g, _sale_prc.ToString("0.00"), this.Font, bottom, this.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                }
            }
            else
            {
                TextRenderer.DrawText(g, _sale_amt.ToString("0.00"), this.Font, top, this.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                string detail = _item_qty.ToString("0.##") + (unit ?? string.Empty) + " x " + _sale_prc.ToString("0.00");
                if (_tasteInfos != null)
                {
                    foreach (bi_tasteParam taste in _tasteInfos)
                    {
                        detail += " " + taste.taste_name;
                    }
                }
                if (IsShowdcy && !string.IsNullOrEmpty(DCY))
                {
                    detail += " " + DCY;
                }
                if (IsShowyyy && !string.IsNullOrEmpty(YYY))
                {
                    detail += " " + YYY;
                }
                TextRenderer.DrawText(g, detail, this.Font, bottom, this.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            using (Pen pen = new Pen(borderColor))
            {
                switch (borderType)
                {
                    case DockStyle.Top:
                        g.DrawLine(pen, 0, 0, Width - 1, 0);
                        break;
                    case DockStyle.Bottom:
                        g.DrawLine(pen, 0, Height - 1, Width - 1, Height - 1);
                        break;
                    case DockStyle.Left:
                        g.DrawLine(pen, 0, 0, 0, Height - 1);
                        break;
                    case DockStyle.Right:
                        g.DrawLine(pen, Width - 1, 0, Width - 1, Height - 1);
                        break;
                    case DockStyle.Fill:
                        g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                        break;
                }
            }
        }
    }
}
