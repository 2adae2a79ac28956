// FrmDealNow (Cloud POS): the shift-start dialog (当班) the Cloud logins and sale screens open
// (019/043 FrmLogin, 055 FrmLoginSQB, the FrmMain family, 064 FrmMoreControll). Written from its
// callers, after the Food shift-start screen of 070: the float amount is typed on the pad and
// BizDeal.AddDealNow opens the shift; SysPara.DealNo holds its number.
using System;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmDealNow : FrmBase
    {
        public FrmDealNow()
        {
            InitializeComponent();
        }

        private void FrmDealNow_Load(object sender, EventArgs e)
        {
            foreach (Control c in this.pnlKeys.Controls)
            {
                if (c is Button)
                    c.Click += new EventHandler(NumKey_Click);
            }
            txtMoney.SelectAll();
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
                    DealOn();
                    break;
                default:
                    txtMoney.Text += strTag;
                    break;
            }
            txtMoney.Focus();
            txtMoney.SelectionStart = txtMoney.TextLength;
        }

        /// <summary>The pad's enter key: opens the shift (FrmInputCash takes the amount instead).</summary>
        protected virtual void DealOn()
        {
            if (string.IsNullOrWhiteSpace(txtMoney.Text))
            {
                MessageBoxEx.Show("请输入当班金额");
                return;
            }
            if (Utils.ToDecimal(txtMoney.Text) < 0)
            {
                MessageBoxEx.Show("当班金额不能小于0");
                return;
            }
            if (Utils.ToDecimal(txtMoney.Text) > 100000000)
            {
                MessageBoxEx.Show("当班金额过大，请重新输入");
                return;
            }
            BizDeal bizDeal = new BizDeal();
            string dealNo = bizDeal.AddDealNow(DateTime.Now, Utils.ToDecimal(txtMoney.Text));
            if (!string.IsNullOrWhiteSpace(dealNo))
            {
                SysPara.DealNo = dealNo;
                MessageBoxEx.Show("当班成功");
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void txtMoney_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                DealOn();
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
