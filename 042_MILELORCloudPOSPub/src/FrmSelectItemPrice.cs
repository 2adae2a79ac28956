/*
 * Shows the name, size, unit and price of an item looked up by barcode. The barcode either comes
 * from the constructor and is queried on load, or is typed into the barcode box and submitted with
 * Enter. Each lookup fills the labels from BizItemInfo, then asks BizPrice for a sale price under
 * the sheet number. A lower price strikes through the regular price and shows the lower one beside
 * it, while a timer keeps input focus on the barcode box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmSelectItemPrice : FrmBase
    {
        /// <summary>
        /// Initial barcode from the constructor; Load queries it only when it is not empty.
        /// </summary>
        string barcode = string.Empty;
        /// <summary>
        /// Sheet number passed to BizPrice.GetSalePrice on every lookup.
        /// </summary>
        string sheetNo = string.Empty;
        /// <summary>
        /// Both fonts live as long as the form, so each lookup only swaps references; they are
        /// disposed when the form is disposed (see Load).
        /// </summary>
        private readonly System.Drawing.Font plainPrcFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold);
        private readonly System.Drawing.Font strikePrcFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Strikeout);
        public FrmSelectItemPrice()
        {
            InitializeComponent();
        }

        public FrmSelectItemPrice(string _sheetNo, string barcode)
        {
            this.barcode = barcode;
            this.sheetNo = _sheetNo;
            InitializeComponent();
        }


        private void txtBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Enter)
                {
                    // The empty check runs on the untrimmed text, so a box holding only spaces
                    // passes it and an empty trimmed string is queried.
                    if (this.txtBarcode.Text == "")
                    {
                        MessageBoxEx.Show("未录入查询关键字", "", false);
                        return;
                    }
                    string barcode = this.txtBarcode.Text.Trim();
                    QueryItem(barcode);
                    // The box is cleared after every lookup, found or not, so the next scan starts
                    // from an empty box.
                    txtBarcode.Text = string.Empty;
                }

            }
            catch (Exception ex)
            {
                // Any exception from the lookup is logged rather than shown, and the form stays
                // open.
                Log.WriteLog(typeof(FrmSelectItemPrice), ex);
            }
        }

        private void QueryItem(string item_barcode)
        {
            BizItemInfo iInfo = new BizItemInfo();
            bi_item _item = iInfo.QueryItemInfo(item_barcode);
            if (_item != null)
            {
                lblItem_name.Text = _item.item_name;
                lblItem_size.Text = _item.item_size;
                lblItem_unit.Text = _item.unit_no;
                lblItem_saleprc.Text = _item.sale_prc.ToString("0.00");
                // Reset to the plain font first so a strike-through left by an earlier item does
                // not carry over.
                lblItem_saleprc.Font = plainPrcFont;
                SalePriceRet specPrcObj = BizPrice.GetSalePrice(_item, sheetNo, "A", "", false, 1, null, 0, false);
                // Example: sale_prc 10.00 with a returned Price of 8.50 strikes 10.00 and shows
                // 8.50; a Price of 10.00 or more, or no result, hides the second label.
                if (specPrcObj != null && specPrcObj.Price < _item.sale_prc)
                {
                    lblItem_saleprc.Font = strikePrcFont;
                    lblSpecSalePrc.Visible = true;
                    lblSpecSalePrc.Text = Utils.ToDecimal(specPrcObj.Price).ToString("0.00");
                }
                else
                {
                    lblSpecSalePrc.Visible = false;
                }
            }
            else
            {
                this.lblSpecSalePrc.Visible = false;
                this.lblItem_name.Text = this.lblItem_size.Text = this.lblItem_unit.Text = this.lblItem_saleprc.Text = string.Empty;
                MessageBoxEx.Show("未查询到商品信息", "", false);
            }
        }

        private void tmrNow_Tick(object sender, EventArgs e)
        {
            // Every 500 ms focus returns to the barcode box, so keys and scans land there whatever
            // was clicked.
            if (!this.txtBarcode.Focused)
            {
                this.txtBarcode.Focus();
            }
        }

        private void FrmSelectItemPrice_Load(object sender, EventArgs e)
        {
            // These fonts are held in fields, not in components, so they are released here instead
            // of by the designer's Dispose.
            this.Disposed += (s, ev) => { plainPrcFont.Dispose(); strikePrcFont.Dispose(); };
            if (!string.IsNullOrEmpty(barcode))
                QueryItem(barcode);
        }
    }
}
