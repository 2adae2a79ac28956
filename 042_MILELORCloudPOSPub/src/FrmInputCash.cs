// FrmInputCash (Cloud POS): the cash-count dialog of the blind handover (盲交班) the sale screens
// open before their handover screen (019 FrmMainFood, 043, 064 FrmMain family, 075
// FrmMainSelfCash). Written from its callers: the cashier types the cash counted in the drawer
// on the pad; OK hands it back in workAmt.
using System;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmInputCash : FrmBase
    {
        /// <summary>钱箱现金金额</summary>
        public decimal workAmt = 0.00M;

        public FrmInputCash()
        {
            InitializeComponent();
        }

        private void FrmInputCash_Load(object sender, EventArgs e)
        {
            foreach (Control c in this.pnlKeys.Controls)
            {
                if (c is Button)
                    c.Click += new EventHandler(NumKey_Click);
            }
            txtMoney.Focus();
        }

        private void NumKey_Click(object sender, EventArgs e)
        {
            string strTag = Utils.ToStringEx(((Control)sender).Tag);
            if (strTag == "." && string.IsNullOrWhiteSpace(txtMoney.Text))
                return;
            switch (strTag)
            {
                case "del":
                    if (!string.IsNullOrWhiteSpace(txtMoney.Text))
                        txtMoney.Text = txtMoney.Text.Remove(txtMoney.TextLength - 1);
                    break;
                case "clear":
                    txtMoney.Text = "";
                    break;
                case "cancel":
                    KeyEsc();
                    break;
                case "enter":
                    InputOk();
                    break;
                default:
                    txtMoney.Text += strTag;
                    break;
            }
            txtMoney.Focus();
            txtMoney.SelectionStart = txtMoney.TextLength;
        }

        private void InputOk()
        {
            if (string.IsNullOrWhiteSpace(txtMoney.Text))
            {
                MessageBoxEx.Show("请输入钱箱现金金额");
                return;
            }
            if (Utils.ToDecimal(txtMoney.Text) < 0)
            {
                MessageBoxEx.Show("钱箱现金金额不能小于0");
                return;
            }
            workAmt = Utils.ToDecimal(txtMoney.Text);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void txtMoney_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                InputOk();
                e.Handled = true;
                return;
            }
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.')
                e.Handled = true;
        }

        protected override void KeyEsc()
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
