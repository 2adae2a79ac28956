// FrmChangePay (Cloud POS): pays from the member's held change (会员暂存金额支付); opened by the pay
// screens (064 FrmPay/FrmPayNew, 003 FrmPay, 019, 055, 075). Written from its callers: orderAmt is
// the amount due, chgAmt the member's held change, tNum the cents of the amount due (what the
// caller offers to settle from the held change). The cashier confirms or edits the amount; on OK
// chgAmt is the amount this payment takes: above zero, at most the held change and the amount due.
using System;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmChangePay : FrmAmountInput
    {
        /// <summary>应付金额</summary>
        public decimal orderAmt = 0.00M;
        /// <summary>暂存金额（确定后为本次支付金额）</summary>
        public decimal chgAmt = 0.00M;
        /// <summary>应付金额的零头</summary>
        public decimal tNum = 0.00M;

        public FrmChangePay()
        {
            this.Name = "FrmChangePay";
            this.Text = "暂存金额支付";
            this.Load += new EventHandler(this.FrmChangePay_Load);
        }

        private void FrmChangePay_Load(object sender, EventArgs e)
        {
            lblFirst.Text = "应付金额：" + orderAmt.ToString("0.00");
            lblSecond.Text = "暂存金额：" + chgAmt.ToString("0.00");
            decimal amt = tNum > 0 && tNum <= chgAmt ? tNum : Math.Min(chgAmt, Math.Abs(orderAmt));
            txtAmt.Text = amt.ToString("0.00");
            txtAmt.SelectAll();
        }

        protected override void Ok()
        {
            decimal amt = Utils.ToDecimal(txtAmt.Text);
            if (amt <= 0)
            {
                MessageBoxEx.Show(this, "支付金额必须大于零！", "", false);
                return;
            }
            if (amt > chgAmt)
            {
                MessageBoxEx.Show(this, "支付金额不能大于暂存金额！", "", false);
                return;
            }
            if (amt > Math.Abs(orderAmt))
            {
                MessageBoxEx.Show(this, "支付金额不能大于应付金额！", "", false);
                return;
            }
            chgAmt = amt;
            CloseOk();
        }
    }
}
