/*
 * Shows a numeric keypad dialog that edits a quantity or price and hands the entered number back
 * through Result and DialogResult. On Load, RegNumKey wires most keypad buttons to NumKey_Click,
 * which types each button's Tag into the focused box through SendKeys. btnSave_Click then parses
 * the price text, runs a sale-price check through BizPrice when an item was supplied, and closes
 * with DialogResult.Yes. btnex0_Click is another keypad path: it edits txtQty directly and
 * finishes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    public partial class FrmItemEdit : FormBase
    {
        /// <summary>
        /// In btnex0_Click, the Qnty mode rejects an entry of zero or less when enter is pressed.
        /// </summary>
        public OperType operType = OperType.Qnty;

        /// <summary>
        /// The caller reads this after the dialog closes, so it is only meaningful together with
        /// the DialogResult.
        /// </summary>
        public decimal Result = 0;
        /// <summary>
        /// When this is null, btnSave_Click skips the price check entirely.
        /// </summary>
        private bi_itemParam item = null;
        private string untype = string.Empty;
        private bool isFirst = true;

        /// <summary>
        /// 修改菜品
        /// </summary>
        /// <param name="operType">修改类型</param>
        public FrmItemEdit(OperType operType, bi_itemParam _item = null, string _untype = "")
        {
            this.operType = operType;
            this.item = _item;
            this.untype = _untype;
            this.InitializeComponent();
            // Load calls Focus again once the form is shown, so the keypad's keystrokes still
            // reach txtQty.
            this.txtQty.Focus();
        }

        private void FrmItemEdit_Load(object sender, EventArgs e)
        {
            this.RegNumKey();
            this.txtQty.Focus();
        }

        private void RegNumKey()
        {
            // btnEnter is left out because it already goes to btnSave_Click. btnCancel keeps its
            // designer handler and also gets this one, so a single press runs both.
            foreach (Control c in this.pnlNumKey.Controls)
            {
                if (c is ButtonEx && c != this.btnEnter)
                {
                    c.Click += new EventHandler(this.NumKey_Click);
                }
            }
        }

        //**点击事件
        private void NumKey_Click(object sender, EventArgs e)
        {
            // The Tag, not the caption, picks the action, since several buttons show a caption
            // that differs from their Tag.
            string key = ((ButtonEx)sender).Tag.ToStringEx();
            switch (key)
            {
                case "cancel":
                    this.Close();
                    this.DialogResult = DialogResult.No;
                    break;
                case "del":
                    SendKeys.Send("{BACKSPACE}");
                    break;
                default:
                    // This types into whichever control has focus, so a Tag of "00" enters two
                    // zeros.
                    SendKeys.Send(key);
                    break;
            }
        }

        private void btnSender(object sender, EventArgs e)
        {
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(this.txtPirce.Text)) this.Result = this.txtPirce.Text.TryDecimal();
            else
            {
                this.Result = 0;
            }
            // A negative price leaves the dialog open without any message.
            if (this.Result < 0)
            {
                return;
            }

            if (this.item != null)
            {
                SalePriceRet salePriceRet = new SalePriceRet();
                salePriceRet.Price = this.txtPirce.Text.ToDecimal();

                var result = BizPrice.SalePriceLessInPrice(item.item_id, item.in_prc.ToDecimal(), untype, salePriceRet, this.txtPirce.Text.ToDecimal());
                // For item_flag "01" or "03", a failed check blocks saving. Other flags pass
                // whatever the result.
                if (!result.bResult && (item.item_flag == "01" || item.item_flag == "03"))
                {
                    MessageBoxEx.Show(result.errMsg);
                    return;
                }

                // If the check passes but still carries a message, the user confirms it: choosing
                // No keeps the dialog open.
                if (!string.IsNullOrEmpty(result.errMsg) && (item.item_flag == "01" || item.item_flag == "03"))
                {
                    var r = MessageBox.Show(result.errMsg, "", MessageBoxButtons.YesNo);
                    if (r == DialogResult.No)
                    {
                        return;
                    }
                }
            }

            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        /// <summary>
        /// 退格一个字符
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (this.txtPirce.Text.Length > 0) this.txtPirce.Text = this.txtPirce.Text.Substring(0, this.txtPirce.Text.Length - 1);
            this.txtPirce.SelectionStart = this.txtPirce.Text.Length;
        }

        /// <summary>
        /// 清空
        /// </summary>
        private void btnDel_DoubleClick(object sender, EventArgs e)
        {
            this.txtPirce.Text = "0";
        }

        private void txtPirce_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.btnSave_Click(sender, e);
            }
        }

        private void txtPirce_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Uses ASCII codes: 46 is '.', 48–57 are digits and 8 is backspace. For example,
            // typing "1.2." drops the second dot.
            int n = (int)e.KeyChar;
            if (n == 46 && this.txtPirce.Text.IndexOf(".") > -1) e.Handled = true;
            if (n != 46 && (n < 48 || n > 57) && n != 8)
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
            this.isFirst = false;
        }

        private void btnex0_Click(object sender, EventArgs e)
        {
            string key = ((ButtonEx)sender).Tag.ToStringEx();

            // This prevents the text from starting with a dot.
            if (key == "." && string.IsNullOrWhiteSpace(txtQty.Text))
                return;

            if (key == "del")
            {
                if (!string.IsNullOrWhiteSpace(this.txtQty.Text)) this.txtQty.Text = this.txtQty.Text.Remove(this.txtQty.TextLength - 1);
            }
            else if (key == "clear")
            {
                this.txtQty.Text = "";
            }
            else if (key == "cancel")
            {
                this.Close();
            }
            else if (key == "enter")
            {
                // Empty or zero text ends the handler without closing only in Qnty mode. Other
                // modes accept zero.
                if (txtQty.Text.ToDecimal() <= 0 && this.operType == OperType.Qnty)
                {
                    return;
                }

                this.Result = txtQty.Text.ToDecimal();
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // Any other Tag is appended, so pressing "1" and then "00" gives "100".
                this.txtQty.Text += key;
            }
        }

      
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
