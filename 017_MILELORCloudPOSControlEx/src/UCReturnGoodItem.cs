/*
 * One row of a goods return list: the sold line's number, name, price, quantity and subtotal sit
 * in labels, and a UCNumber takes the return quantity. The Qty setter makes the sold quantity the
 * UCNumber's cap and seeds the return quantity. Each change of that quantity comes back through
 * ChangedReQty, which recomputes the return amount from the price label and then raises Changed
 * with this row. Because the amount is read from lblPrc at that moment, RealPrc and IsDefaultReAll
 * need to be set before Qty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.ControlEx
{
    public partial class UCReturnGoodItem : UserControl
    {
        /// <summary>
        /// Raised with this row after the return amount label has been updated; it is a public
        /// field, so = replaces earlier handlers.
        /// </summary>
        public Action<UCReturnGoodItem> Changed;
        /// <summary>
        /// 是否[退货]：仅展示主商品
        /// </summary>
        public bool IsTJDBOnlyShowMain { get; set; }

        /// <summary>
        /// 当masterid>0即特价打包时，退货的数量仅等于整数
        /// </summary>
        public int masterId { get; set; } = 0;

        public List<bi_item> specPackDetails { get; set; } = null;

        public List<pos_detail> specSaleDetail { get; set; } = null;

        public UCReturnGoodItem()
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

            // Every text change in the return quantity box reaches ChangedReQty through this
            // subscription, including the changes made by the Qty setter.
            txtReQty.Changed += new Action<decimal>(ChangedReQty);

        }

        /// <summary>
        /// 改变退货数量
        /// </summary>
        /// <param name="qty"></param>
        void ChangedReQty(decimal qty)
        {
            // On a packed line a fractional quantity is refused, for example 1.5 converted to int
            // and back is not 1.5. Resetting Value to 0 re-enters this method with 0, which sets
            // the amount to 0 and raises Changed before this call returns.
            if(this.masterId>0 && qty.ToIntEx().ToDecimal()!=qty)
            {
                MessageBox.Show(this.FindForm(), "特价打包数量必须是整数");
                this.txtReQty.Value = 0;
                return;
            }
            else
            {
                // The amount is taken from the price label text, not from Detail; for example, a
                // return quantity of 2 at a price of 3.50 gives 7.00.
                lblReRealAmt.Text = (qty * this.RealPrc.ToDecimal()).ToString();
            }
            if(Changed != null)
            {
                Changed(this);
            }
        }

        private pos_detail _detail;

        public pos_detail Detail
        {
            get { return _detail; }
            set { _detail = value; }
        }

        bool isDefaultReAll = false;
        public bool IsDefaultReAll
        {
            get { return isDefaultReAll; }
            set { isDefaultReAll = value; }
        }

        [System.ComponentModel.Category("pos_detail")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("商品名称")]
        public string ItemName
        {
            get { return this.lblItemName.Text; }
            set
            {
                this.lblItemName.Text = value;
            }
        }

        [System.ComponentModel.Category("pos_detail")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("序号")]
        public string Sort
        {
            get { return this.lblNo.Text; }
            set { lblNo.Text = value; }
        }

        [System.ComponentModel.Category("pos_detail")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("售价")]
        public string RealPrc
        {
            get { return this.lblPrc.Text; }
            set { lblPrc.Text = value; }
        }

        [System.ComponentModel.Category("pos_detail")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("数量")]
        public string Qty
        {
            get { return this.lblQty.Text; }
            set
            {
                // Text that ToStringEx(true) reduces to empty is stored as "0" in the quantity
                // label.
                string qty = value.ToStringEx(true) == "" ? "0" : value;
                this.lblQty.Text = qty;
                // OrgQty must be set before Value: it sets the cap and rewrites the box to the
                // full quantity, and a later Value above the cap would be clamped to it.
                this.txtReQty.OrgQty = qty.ToDecimal();
                if (isDefaultReAll)
                {
                    this.txtReQty.Value = qty.ToDecimal();
                }
                else
                {
                    // When IsDefaultReAll is false the row starts with nothing to return, for
                    // example sold 3, return 0, amount 0.
                    this.txtReQty.Value = 0;
                }
            }
        }

        [System.ComponentModel.Category("pos_detail")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("小计")]
        public string RealAmt
        {
            get { return this.lblTotal.Text; }
            set
            {
                this.lblTotal.Text = value;
            }
        }

        public decimal ReQty
        {
            // Reads the UCNumber's parsed text; setting it goes through the same clamp to 0..Qty
            // and recomputes the amount.
            get { return this.txtReQty.Value; }
            set { this.txtReQty.Value = value; }
        }
        public decimal ReAmt
        {
            // Parses the amount label, so it reflects the last quantity that ChangedReQty
            // accepted.
            get { return this.lblReRealAmt.Text.ToDecimal(); }
        }
    }
}
