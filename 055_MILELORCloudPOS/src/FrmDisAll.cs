/*
 * Collects a whole-order discount in one of three modes: a rate, a target total after discount, or
 * a fixed reduction amount. The mode is chosen with the three mode buttons or cycled with the
 * Left/Right arrow keys. The value is typed through the on-screen keypad or the keyboard into
 * txtPirce. On confirm, btnSave_Click validates the value for the current mode and closes with
 * DialogResult.Yes, leaving disType and disValue for the caller. A reduction is rewritten as a
 * Price total before closing, so after Yes the caller only sees Discount or Price. Cancel closes
 * with DialogResult.No.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 整单折扣
    /// </summary>
    public partial class FrmDisAll : MILELOR.Cloud.POS.Pub.FrmBase
    {
        /// <summary>
        /// Mode the caller reads after closing; it starts as Discount, matching btnDiscount being
        /// Checked in the designer.
        /// </summary>
        public DisType disType;
        /// <summary>
        /// Validated value: a rate from 1 to 99 in Discount mode, otherwise the total after
        /// discount, since a reduction is converted before the form closes.
        /// </summary>
        public decimal disValue;
        /// <summary>
        /// Amount still due; Price totals and reductions must stay below it.
        /// </summary>
        private decimal payable;
        public FrmDisAll(decimal _payable)
        {
            disType = DisType.Discount;
            InitializeComponent();
            txtPirce.HintText = "请输入(1~99)折扣";
            this.payable = _payable;
            // Mouse-down on the title label is routed to MoveForm.
            lblTitle.MouseDown += new MouseEventHandler(this.MoveForm);
        }

        /// <summary>
        /// The most that may be taken off the sheet (064's pay screens: the amount of the lines
        /// that allow a discount); a reduction above it is refused.
        /// </summary>
        private decimal? allowMaxYHAmt;
        /// <summary>
        /// Chains to the one-argument constructor so mode, hint and payable are set first; without
        /// this overload allowMaxYHAmt stays null and the cap check is skipped.
        /// </summary>
        public FrmDisAll(decimal _payable, decimal _allowMaxYHAmt) : this(_payable)
        {
            allowMaxYHAmt = _allowMaxYHAmt;
        }

        /// <summary>
        /// 折扣
        /// </summary>
        private void btnDiscount_Click(object sender, EventArgs e)
        {
            txtPirce.HintText = "请输入(1~99)折扣";
            // The typed text is kept when the mode changes and is reparsed on confirm under the
            // new mode.
            this.disType = DisType.Discount;
        }

        /// <summary>
        /// 金额折
        /// </summary>
        private void btnSalePrice_Click(object sender, EventArgs e)
        {
            txtPirce.HintText = "请输折后总金额";
            this.disType = DisType.Price;
        }

        /// <summary>
        /// 优惠
        /// </summary>
        private void btnYHAmt_Click(object sender, EventArgs e)
        {
            txtPirce.HintText = "请输入优惠金额";
            this.disType = DisType.YHAmt;
        }
        /// <summary>
        /// 确定
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // A value at or below zero is refused in every mode before any mode-specific check
            // runs.
            disValue = txtPirce.Text.TryDecimal();
            if (disValue <= 0)
            {
                MessageBoxEx.Show(this, "折扣或金额必须大于0", "", false);
                return;
            }
            if (this.disType == DisType.Price)
            {
                // With payable 100, a total of 100 is refused and 80 is accepted.
                if (disValue >= payable)
                {
                    MessageBoxEx.Show(this, "折扣后金额不能大于等于待支付金额", "", false);
                    txtPirce.Select();
                    return;
                }
            }
            // The rate must lie between 1 and 99, so 0.5 and 120 fail and 85 passes.
            if (this.disType == DisType.Discount && disValue < 1)
            {
                MessageBoxEx.Show(this, "折扣率不能小于1", "", false);
                txtPirce.Select();
                return;
            }
            else if (this.disType == DisType.Discount && disValue > 99)
            {
                MessageBoxEx.Show(this, "折扣率不能大于99", "", false);
                txtPirce.Select();
                return;
            }

            if (this.disType == DisType.YHAmt)
            {
                // A reduction needs the "CF" authorization; on refusal the form stays open and
                // nothing is shown here.
                var blAuth = AuthOper.Authorized("CF");
                if (blAuth == false)
                {
                    return;
                }

                if (disValue >= payable)
                {
                    MessageBoxEx.Show(this, "优惠金额不能大于等于待支付金额", "", false);
                    txtPirce.Select();
                    return;
                }
                if (allowMaxYHAmt.HasValue && disValue > allowMaxYHAmt.Value)
                {
                    MessageBoxEx.Show(this, "优惠金额不能大于可优惠金额" + allowMaxYHAmt.Value.ToString("0.00"), "", false);
                    txtPirce.Select();
                    return;
                }
                // With payable 100 and a reduction of 15, the caller receives disValue 85 in Price
                // mode.
                disValue = payable - disValue;
                this.disType = DisType.Price;
            }

            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void bntCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        /// <summary>
        /// 数字键
        /// </summary>
        private void KeyValue(object sender, EventArgs e)
        {
            // The characters come from ButtonText, not Tag or Text, so the key whose Text is "Del"
            // still inserts "00".
            var keyvalue = (sender as MILELOR.Cloud.POS.ControlEx.Bntex).ButtonText;
            if (this.disType == DisType.Discount)
            {
                // In rate mode the keypad builds only whole numbers of at most two digits.
                if (keyvalue == "." || keyvalue == "00")
                {
                    return;
                }
                // If appending would go past two characters, entry restarts with the new key: "85"
                // followed by "3" gives "3", not "853".
                if ((keyvalue + txtPirce.Text).Length > 2)
                    txtPirce.Text = keyvalue;
                else
                    txtPirce.Text = txtPirce.Text + keyvalue;
            }
            else
            {
                // Amount modes accept at most one decimal point, and the "00" key appends both
                // zeros.
                if (keyvalue=="." && txtPirce.Text.Contains("."))
                {
                    return;
                }
                txtPirce.Text = txtPirce.Text + keyvalue;
            }
            // The caret moves to the end so that keyboard typing continues after the keypad input.
            txtPirce.SelectionStart = txtPirce.Text.Length;
        }
        /// <summary>
        /// 退格
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (txtPirce.Text.Length > 0)
                txtPirce.Text = txtPirce.Text.Substring(0, txtPirce.Text.Length - 1);
            txtPirce.SelectionStart = txtPirce.Text.Length;
        }

        /// <summary>
        /// Sets the mode and hint, paints the chosen mode button in the highlight color and the
        /// other two dark; only the arrow-key handler calls it.
        /// </summary>
        private void SelDisType(DisType dis)
        {
            if (dis== DisType.Discount)
            {
                txtPirce.HintText = "请输入(1~99)折扣";
                this.disType = DisType.Discount;
                btnDiscount.BackColor = System.Drawing.Color.FromArgb(168, 202, 2);
                btnSalePrice.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
                btnYHAmt.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            }
            else if (dis == DisType.Price)
            {
                txtPirce.HintText = "请输折后总金额";
                this.disType = DisType.Price;
                btnDiscount.BackColor =System.Drawing.Color.FromArgb(50, 50, 50);
                btnSalePrice.BackColor = System.Drawing.Color.FromArgb(168, 202, 2);
                btnYHAmt.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            }
            else if (dis == DisType.YHAmt)
            {
                txtPirce.HintText = "请输入优惠金额";
                this.disType = DisType.YHAmt;
                btnDiscount.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
                btnSalePrice.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
                btnYHAmt.BackColor = System.Drawing.Color.FromArgb(168, 202, 2);
            }
        }
        /// <summary>
        /// Return runs the same validation as the confirm button. Right cycles Discount → Price →
        /// YHAmt → Discount, and Left cycles in reverse.
        /// </summary>
        private void FrmDisAll_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnSave_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Left)
            {
                if (disType == DisType.Discount)
                {
                    SelDisType(DisType.YHAmt);
                }
                else if (disType == DisType.Price)
                {
                    SelDisType(DisType.Discount);

                }
                else if (disType == DisType.YHAmt)
                {
                    SelDisType(DisType.Price);
                }
            }
            else if (e.KeyCode == Keys.Right)
            {
                if (disType == DisType.Discount)
                {
                    SelDisType(DisType.Price);
                }
                else if (disType == DisType.Price)
                {
                    SelDisType(DisType.YHAmt);
                }
                else if (disType == DisType.YHAmt)
                {
                    SelDisType(DisType.Discount);
                }
            }
        }

        private void txtPirce_KeyDown(object sender, KeyEventArgs e)
        {
        }
        /// <summary>
        /// Filters keyboard input to digits, one decimal point and backspace in every mode, so
        /// typing can give a decimal rate such as 85.5, which passes the 1–99 check.
        /// </summary>
        private void txtPirce_KeyPress(object sender, KeyPressEventArgs e)
        {
            int keyChar = e.KeyChar;
            if (keyChar == 46 && this.txtPirce.Text.Contains("."))
                e.Handled = true;
             //这里屏蔽掉不正确的按键，保证只能输入“0-9”，小数点，和退格键。其对应的keychar为：46,48~57,8
            if (keyChar != 46 && (keyChar < 48 || keyChar > 57) && keyChar != 8)
            {
                e.Handled = true;
            }
        }
    }
}
