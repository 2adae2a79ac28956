/*
 * Takes a payment from a member account for some or all of an amount still due, and runs as a
 * modal dialog. The caller sets payWay, daiShou, sheetNo and jTGood before showing it. On load the
 * title and label switch between card and scan modes, and the amount box is filled with daiShou.
 * Pay, F2 or Enter sends "611" to JTVipPay and "612" to JTVipScanPay. Each checks the input, runs
 * the BizSale call on a task behind a modal wait form, then closes with DialogResult.OK after
 * storing tmpPayable and cardNo, or shows the error through SetMsg.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model.JTVip;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmJTVip : FrmBaseNew
    {
        BizSale bizSale = new BizSale();//销售BLL

        /// <summary>
        /// Amount still due, set by the caller; it is both the default shown in the amount box and
        /// the upper limit a payment may reach.
        /// </summary>
        public decimal daiShou = 0;
        /// <summary>
        /// Selects the mode; with a value other than "611" or "612" the title keeps its default and
        /// Pay does nothing.
        /// </summary>
        public string payWay = string.Empty;
        /// <summary>
        /// Set to the charged amount only after a successful payment, for the caller to read once
        /// DialogResult is OK.
        /// </summary>
        public decimal tmpPayable = 0;
        public string sheetNo = string.Empty;
        /// <summary>
        /// Filled from oResult of the successful pay call, converted to a string.
        /// </summary>
        public string cardNo = string.Empty;
        public JTGood jTGood = new JTGood();

        /// <summary>
        /// Created anew for each payment; the task closes it, which lets ShowDialog return on the
        /// UI thread.
        /// </summary>
        FrmWait frmWait = null;//等待框

        public FrmJTVip()
        {
            InitializeComponent();
        }
        private void FrmJTVip_Load(object sender, EventArgs e)
        {
            if (payWay == "611")
            {
                this.Title = "佳腾会员刷卡支付";
                this.lblCardOrScan.Text = "会员卡号：";
            }
            else if (payWay == "612")
            {
                this.Title = "佳腾会员扫码支付";
                this.lblCardOrScan.Text = "    条码：";
            }
            this.txtPayAmt.Text = this.daiShou.ToString();
        }

        private void FrmJTVip_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // F2 acts as a shortcut for the Pay button.
                if (e.KeyCode == Keys.F2)//F2
                {
                    this.btnPay_Click(null, null);
                }
            }
            catch (Exception)
            {
            }
        }
        private void txtPayAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits (48–57), backspace (8) and one decimal point (46) get through; typing
            // "." into "12.5" is blocked because a point is already there.
            int n = (int)e.KeyChar;
            if (n == 46 && this.txtPayAmt.Text.IndexOf(".") > -1)
            {
                e.Handled = true;
            }
            if (n != 46 && (n < 48 || n > 57) && n != 8)
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPay_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.payWay == "611")
                {
                    this.JTVipPay();
                }
                else if (this.payWay == "612")
                {
                    this.JTVipScanPay();
                }
            }
            catch (Exception)
            {
            }
        }
        private void JTVipPay()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(this.txtJTVipNo.Text))
                {
                    MessageBoxEx.Show(this, "请先刷卡再支付！", "", false);
                    return;
                }
                // The amount must be above zero and no more than daiShou; with daiShou 50,
                // entering 60 or 0 is rejected before any remote call.
                decimal payAmt = this.txtPayAmt.Text.ToDecimal();
                if (payAmt <= 0 || payAmt > this.daiShou)
                {
                    MessageBoxEx.Show(this, "请输入正确的支付金额！", "", false);
                    return;
                }
                // Starts as a new Result so the check after the dialog has an object even before
                // the task assigns one.
                Result ret = new Result();
                this.frmWait = new FrmWait("加载中，请稍等...");
                Task.Factory.StartNew(() =>
                {
                    // The balance lookup comes first, and the charge is attempted only when it
                    // succeeds, so a failed lookup or short balance never reaches JTVipPay.
                    ret = this.QueryJTVipInfo();//查询佳腾会员信息
                    if (ret.bResult)
                    {
                        ret = this.bizSale.JTVipPay(this.txtJTVipNo.Text, payAmt, this.sheetNo, this.jTGood);
                    }
                    this.frmWait.FormClose();
                });
                // Blocks until the task calls FormClose, so the check below reads the value the
                // task assigned to ret.
                frmWait.ShowDialog();
                if (ret.bResult)
                {
                    this.tmpPayable = payAmt;
                    this.cardNo = Utils.ToStringEx(ret.oResult, false);
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
                else
                {
                    // The dialog stays open with the error shown, so the card or amount can be
                    // corrected and Pay pressed again.
                    this.SetMsg(ret?.errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmJTVip), ex.Message);
                this.SetMsg(ex.Message);
            }
        }

        /// <summary>
        /// 查询佳腾会员信息
        /// </summary>
        /// <returns></returns>
        private Result QueryJTVipInfo()
        {
            Result result = new Result();
            try
            {
                // On success oResult holds the balance, which is then compared with the entered
                // amount.
                result = bizSale.QueryJTVip(this.txtJTVipNo.Text);//查询会员信息
                if (!result.bResult)
                {
                    result.errMsg = "佳腾会员查询失败：" + result.errMsg;
                }
                else
                {
                    //判断余额是否足够
                    decimal balance = result.oResult.ToDecimal();
                    // A balance of 30 against an entered 40 turns the successful lookup into a
                    // failure whose message shows the balance 30.
                    if (balance < this.txtPayAmt.Text.ToDecimal())
                    {
                        result.bResult = false;
                        result.errMsg = string.Format("会员余额：{0}，余额不足！", balance);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmJTVip), ex.Message);
                // The exception message gets the same prefix as a lookup failure, so the caller
                // reads errMsg the same way in both cases.
                result.errMsg = "佳腾会员查询失败：" + ex.Message;
            }
            return result;
        }

        private void JTVipScanPay()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(this.txtJTVipNo.Text))
                {
                    MessageBoxEx.Show(this, "请先扫码再支付！", "", false);
                    return;
                }
                decimal payAmt = this.txtPayAmt.Text.ToDecimal();
                if (payAmt <= 0 || payAmt > this.daiShou)
                {
                    MessageBoxEx.Show(this, "请输入正确的支付金额！", "", false);
                    return;
                }
                Result ret = new Result();
                this.frmWait = new FrmWait("加载中，请稍等...");
                Task.Factory.StartNew(() =>
                {
                    // Unlike the card path there is no balance lookup first; the scanned code and
                    // the amount go straight to JTVipScanPay.
                    ret = this.bizSale.JTVipScanPay(this.txtJTVipNo.Text, payAmt, this.sheetNo, this.jTGood);
                    this.frmWait.FormClose();
                });
                frmWait.ShowDialog();
                if (ret.bResult)
                {
                    this.tmpPayable = payAmt;
                    this.cardNo = Utils.ToStringEx(ret.oResult, false);
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
                else
                {
                    this.SetMsg(ret?.errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmJTVip), ex.Message);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Tells the caller that nothing was paid; tmpPayable and cardNo are left unchanged.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void btnKBTJVipNo_Click(object sender, EventArgs e)
        {
            // Opens the numeric on-screen keypad for the member number box.
            ShowKeyBorard.ShowNum(this, this.txtJTVipNo);
        }

        private void btnKBPayAmt_Click(object sender, EventArgs e)
        {
            ShowKeyBorard.ShowNum(this, this.txtPayAmt);
        }

        private void txtJTVipNo_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter in the number box starts payment at once, the same as the Pay button.
                if (e.KeyCode == Keys.Return)//回车
                {
                    this.btnPay_Click(null, null);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 消息提示
        /// </summary>
        /// <param name="msg"></param>
        private void SetMsg(string msg)
        {
            try
            {
                // Errors can be reported from the payment task, so the label update is marshalled
                // onto the UI thread when needed and written directly otherwise.
                if (this.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        this.lblMsg.Text = msg;
                    }));
                }
                else
                {
                    this.lblMsg.Text = msg;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
