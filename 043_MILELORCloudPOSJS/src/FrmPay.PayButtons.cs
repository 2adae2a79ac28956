/*
 * Runs the payments with codes 400, 500, 200 and 300. Each handler fills a FrmPayScan dialog with
 * its code, the sheet number and the amount, then shows the dialog modally. On OK the dialog's
 * settled amount and transaction id are copied into tmpPayable and payId, DoResultPay raises
 * ResultPay, and Button_Click asks the host to hide the panel. On cancel payWay falls back to
 * "100". PayTypeALLPay reaches these handlers by the configured name of the clicked button.
 */
using System;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pub;

namespace MILELOR.Cloud.POS.JS
{
    public partial class FrmPay : pnlBaseCtrl
    {
        /// <summary>
        /// Raised with ShowWindow.Hide after a finished or cancelled payment, so the host can close
        /// the panel or switch to another one.
        /// </summary>
        public override event Action<ShowWindow, int, string> Button_Click;

        private void btnZhifb_Click(object sender, EventArgs e)
        {
            // A zero or negative amount is refused before any dialog opens. The member and bank
            // handlers below have no such check.
            if (payAmt <= 0)
            {
                MessageBoxEx.Show("支付宝支付，付款金额必须大于零！");
                return;
            }
            payWay = "400";
            FrmPayScan f = new FrmPayScan("", "");
            f.payWay = payWay = "400";
            f.sheetNo = sheetNo;
            f.Payable = payAmt;
            f.payAmt = payAmt;

            if (f.ShowDialog() == DialogResult.OK)
            {
                // The dialog may settle a different amount than the one requested, so its payAmt
                // is reported, not this panel's.
                tmpPayable = f.payAmt;
                payId = f.payId;

                DoResultPay(null, payWay, tmpPayable, payId);
                Button_Click(ShowWindow.Hide, -1, string.Empty);
            }
            else
            {
                payWay = "100";//取消支付宝支付
            }
            f.Dispose();
        }

        private void btnWeiXin_Click(object sender, EventArgs e)
        {
            if (payAmt <= 0)
            {
                MessageBoxEx.Show("微信支付，付款金额必须大于零！");
                return;
            }
            else
            {
                payWay = "500";
                FrmPayScan f = new FrmPayScan("", "");
                f.payWay = payWay = "500";
                f.sheetNo = sheetNo;
                f.Payable = payAmt;
                f.payAmt = payAmt;
                f.SaleDetail = SaleDetail;

                if (f.ShowDialog() == DialogResult.OK)
                {
                    // When the setting tx_pay is "1", the code chosen inside the dialog replaces
                    // "500" before the result is reported.
                    if (Utils.ToStringEx(BizSystem.GetValue("tx_pay", false)) == "1")//以付款界面确认的支付方式为准
                        payWay = f.payWay;
                    tmpPayable = f.payAmt;
                    payId = f.payId;
                    DoResultPay(null, payWay, tmpPayable, payId);
                    Button_Click(ShowWindow.Hide, -1, string.Empty);
                }
                else
                {
                    payWay = "100";//取消微信支付
                }
                f.Dispose();
            }
        }

        private void bntVipPay_Click(object sender, EventArgs e)
        {
            payWay = "200";
            // The sale's member card number is handed to the dialog so it can start from that
            // member.
            FrmPayScan f = new FrmPayScan(vipNo, "");
            f.payWay = payWay = "200";
            f.sheetNo = sheetNo;
            f.payDetail = payDetails;
            f.Payable = payAmt;
            f.payAmt = payAmt;
            f.sellWay = this.sellWay;
            f.HadPayVipInfo = this.pays;

            if (f.ShowDialog() == DialogResult.OK)
            {
                tmpPayable = f.payAmt;
                payId = f.payId;
                // The member that the dialog resolved replaces vipinfo, so a later token or debt
                // payment in this panel uses that member.
                vipinfo = f.vipinfo;
                DoResultPay(vipinfo, payWay, tmpPayable, payId);
                Button_Click(ShowWindow.Hide, -1, string.Empty);
            }
            else
            {
                payWay = "100";//取消会员支付
            }
            f.Dispose();
        }

        private void btnBank_Click(object sender, EventArgs e)
        {
            payWay = "300";
            FrmPayScan f = new FrmPayScan(vipNo, "");
            f.payWay = payWay = "300";
            f.sheetNo = sheetNo;
            f.Payable = payAmt;
            f.payAmt = payAmt;
            f.sellWay = this.sellWay;

            if (f.ShowDialog() == DialogResult.OK)
            {
                tmpPayable = f.payAmt;
                payId = f.payId;
                // The bank payment reports the vipinfo already held, not a member taken from the
                // dialog.
                DoResultPay(vipinfo, payWay, tmpPayable, payId);
                Button_Click(ShowWindow.Hide, -1, string.Empty);
            }
            else
            {
                payWay = "100";//取消银行卡支付
            }
            f.Dispose();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Button_Click(ShowWindow.Hide, -1, string.Empty);
        }
    }
}
