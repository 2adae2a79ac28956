// FrmChaoDouPay (Cloud POS): pays with the partner member's voucher balance (抵用券支付, pay way
// 610); opened by 064 FrmPayNew. Written from its caller: orderAmt is the amount due, retuAmt the
// most the member can pay with it (can_payamt, in fen; shown and taken in yuan). The cashier confirms
// or edits the amount; on OK retuAmt is the amount this payment takes, in yuan: above zero, at most
// the balance and the amount due.
using System;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmChaoDouPay : FrmAmountInput
    {
        /// <summary>应付金额</summary>
        public decimal orderAmt = 0.00M;
        /// <summary>可抵用金额（单位：分；确定后为本次支付金额，单位：元）</summary>
        public decimal retuAmt = 0.00M;

        public FrmChaoDouPay()
        {
            this.Name = "FrmChaoDouPay";
            this.Text = "抵用券支付";
            this.Load += new EventHandler(this.FrmChaoDouPay_Load);
        }

        private void FrmChaoDouPay_Load(object sender, EventArgs e)
        {
            retuAmt = retuAmt / 100;
            lblFirst.Text = "应付金额：" + orderAmt.ToString("0.00");
            lblSecond.Text = "可抵用金额：" + retuAmt.ToString("0.00");
            txtAmt.Text = Math.Min(retuAmt, orderAmt).ToString("0.00");
            txtAmt.SelectAll();
        }

        protected override void Ok()
        {
            decimal amt = Utils.ToDecimal(txtAmt.Text);
            if (amt <= 0)
            {
                MessageBoxEx.Show(this, "抵用金额必须大于零！", "", false);
                return;
            }
            if (amt > retuAmt)
            {
                MessageBoxEx.Show(this, "抵用金额不能大于可抵用金额！", "", false);
                return;
            }
            if (amt > orderAmt)
            {
                MessageBoxEx.Show(this, "抵用金额不能大于应付金额！", "", false);
                return;
            }
            retuAmt = amt;
            CloseOk();
        }
    }
}
