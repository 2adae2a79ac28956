/*
 * Handles the milk-tea sales window's closing, gift-token, member balance payment, payment display
 * and network-mode events. Closing is refused while a sale or held order is open, and only
 * proceeds after a confirmation that backs up sale data and releases the payment resources. The
 * member balance payment adds its amount to otherAmt, checks it with validate(), and records a
 * pos_pay line before totals are recomputed by StatisTotal. NetControl switches between offline
 * and online modes through the shared SysPara flags, logging in again when no session key is held.
 */
using System;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Utility;
using MILELOR.Pay;
using MILELOR.Cloud.POS.Pay.CMBC;

namespace MILELOR.Cloud.POS.Food
{
    /// <summary>
    /// 主窗体（对于重新调整界面的业务系统，就不用一定依赖Group[商品组]）
    /// </summary>
    public partial class FrmMainMilkTea : Form
    {
        #region 界面事件

        private void FrmMainMilkTea_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Checks run in order: an unfinished sale, then held orders, then the user prompt.
                // The first check that fails sets e.Cancel and stops.
                if (isSale())
                {
                    MessageBoxEx.Show(this, "请结算完之后再退出软件！");
                    e.Cancel = true;
                    return;
                }
                string v = BizSystem.GetValue("posInFetchNoExit");
                // An empty setting counts the same as "1", so held orders block exit unless the
                // setting is set to another value.
                if (string.IsNullOrEmpty(v) || v == "1")//挂单不退出
                {
                    //当前挂单数量
                    BizSale m_Sale = new BizSale();
                    int count = m_Sale.GetFetchCount();
                    if (count > 0)
                    {
                        MessageBoxEx.Show("有挂单不能退出软件");
                        e.Cancel = true;
                        return;
                    }

                }
                // When isShowDialog is false, none of the steps below run, and the close goes
                // ahead without a prompt or cleanup.
                if (isShowDialog)
                {
                    if (MessageBoxEx.Show(this, "是否退出软件？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // Unhooking the handler first stops Application.Exit, which raises
                        // FormClosing again, from repeating these checks and the prompt.
                        this.FormClosing -= FrmMainMilkTea_FormClosing;
                        bizSale.BakSaleData();
                        //招行资源释放
                        cmbc.BwCmbcFree();
                        //保存配置文件
                        MILELOR.Utility.Xml.CheckConfig("Config.xml");
                        Application.Exit();
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Because the exception is only logged, e.Cancel keeps its current value, and the
                // form closes if nothing had cancelled it yet.
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        private void btnToken_Click(object sender, EventArgs e)
        {
            using (Pub.FrmGiftToken obj = new Pub.FrmGiftToken())
            {
                // Without the "AY" permission the method returns before the dialog is shown; the
                // using block still disposes the form.
                bool bResult = MILELOR.Cloud.POS.Pub.AuthOper.Authorized("AY");
                if (!bResult)
                {
                    return;
                }
                obj.ShowDialog();
            }
        }

        /// <summary>
        /// 更新商品后触发统计业务
        /// </summary>
        private void frmChangeItem_Update(bool isUpdate)
        {
            // Totals are only recomputed when the item change reports an update.
            if (isUpdate) StatisTotal();
        }

        /// <summary>
        /// 威支付
        /// </summary>
        private void btnChangePay(string vip_no)
        {
            string vipHasZCnotUp = BizSystem.GetValue("posVipHasZCnotUp");
            // Takes the fractional part of the amount due from its text. For example, 25.36 splits
            // into "25" and "36", so temp1 becomes 0.36. A whole amount such as 25 gives a single
            // piece, and temp1 stays 0.
            string[] amt = Utils.ToStringEx(dPaidTotal).Split('.');
            decimal temp1;
            temp1 = 0;
            if (amt.Length == 2 && Utils.ToIntEx(amt[1]) > 0)
                temp1 = Utils.ToDecimal("0." + amt[1]);
            // A setting of "0" always allows this payment. A setting of "1" allows it only when
            // the balance is under 1 and at least the fraction above; for example, a balance of
            // 0.50 against 0.36 qualifies. Any other setting value skips the payment entirely.
            if (vipHasZCnotUp == "0" || (vipHasZCnotUp == "1" && vipInfo.chg_amt < 1 && vipInfo.chg_amt >= temp1))
            {
                payWay = "202";
                var frmChgPay = new MILELOR.Cloud.POS.Pub.FrmChangePay();
                frmChgPay.orderAmt = dPaidTotal;
                frmChgPay.chgAmt = vipInfo.chg_amt;
                frmChgPay.tNum = temp1;
                if (frmChgPay.ShowDialog() == DialogResult.OK)
                {
                    // The amount is added before validate() so that validation sees the new total.
                    // Both rejection paths below subtract it again, leaving otherAmt unchanged.
                    otherAmt = otherAmt + frmChgPay.chgAmt;//威币支付成为支付多样化
                    Result res = validate();
                    if (!res.bResult)
                    {
                        MessageBoxEx.Show(this, Utils.ToStringEx(res.oResult), "", true);
                        Log.WriteLog(GetType(), "威支付失败：" + Utils.ToStringEx(res.oResult));
                        otherAmt = otherAmt - frmChgPay.chgAmt;
                        return;
                    }
                    else
                    {
                        // When validation succeeds with a non-empty message, that message is used
                        // as a confirmation question. Answering No undoes the amount.
                        if (!string.IsNullOrEmpty(Utils.ToStringEx(res.oResult)))
                        {
                            DialogResult ret = MessageBoxEx.Show(this, Utils.ToStringEx(res.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (ret == DialogResult.No)
                            {
                                otherAmt = otherAmt - frmChgPay.chgAmt;
                                return;
                            }
                        }

                    }
                    //保存威支付单
                    pays.Add(new pos_pay()
                            {
                                card_no = vip_no,
                                pay_amt = frmChgPay.chgAmt,
                                pay_type = "01",
                                pay_way = "202",
                                sheet_no = sheetNo,
                                sheet_sort = pays.Count + 1,
                                softid = Utils.ToStringEx(SysPara.softid),
                                oper_date = saleDate,
                                trade_no = vip_no
                            });
                    if (frmChgPay.chgAmt >= dPaidTotal)
                    {
                        StatisTotal();
                    }
                    else
                    {
                        StatisTotal();
                    }
                }
                else
                {
                    // Cancelling the payment dialog clears isVipZC and records nothing.
                    isVipZC = false;
                }
            }
        }

        #endregion

        #region 特殊行为

        /// <summary>
        /// 付款显示
        /// </summary>
        public void PayDisplay(MILELOR.Cloud.POS.Model.Control.PayDisplayOrderInfo payDisplay)
        {
            // A zero or negative auto-close time hides the panel instead of showing the amounts.
            if (SysPara.Instance.setupOpSet.AutoCloseFrmTime > 0)
            {
                panlPayDisplay.Visible = true;

                // Refund sales show the amount refunded and the amount to refund, with no change
                // line.
                if (sellWay != SellWay.Back)
                {
                    lblAccepted.Text = "付款：" + Utils.ToStringAmtEx(payDisplay.Accepted, 2);
                    lblGiveChange.Text = "找零：" + Utils.ToStringAmtEx(payDisplay.GiveChange, 2);
                    lblReceivable.Text = "应收：" + Utils.ToStringAmtEx(payDisplay.Receivable, 2);
                }
                else
                {
                    lblAccepted.Text = "已退：" + Utils.ToStringAmtEx(payDisplay.Accepted, 2);
                    lblGiveChange.Text = string.Empty;
                    lblReceivable.Text = "应退：" + Utils.ToStringAmtEx(payDisplay.Receivable, 2);
                }
                // The setting is in seconds, so a value of 5 gives a 5000 ms interval.
                timerShow.Interval = SysPara.Instance.setupOpSet.AutoCloseFrmTime * 1000;
                // Removing the handler before adding it keeps exactly one subscription, however
                // many times the display is shown.
                timerShow.Tick -= new EventHandler(t_Tick);
                timerShow.Tick += new EventHandler(t_Tick);
                timerShow.Start();
            }
            else { panlPayDisplay.Visible = false; }
        }

        /// <summary>
        /// time的Tick事件
        /// </summary>
        private void t_Tick(object sender, EventArgs e)
        {
            // The timer is stopped only when the panel was still visible; otherwise it keeps
            // running.
            if (panlPayDisplay.Visible)
            {
                panlPayDisplay.Visible = false;//关闭显示窗口
                ((Timer)sender).Stop();//关闭窗口
            }
        }
        #endregion
        #region 网络控制
        /// <summary>
        /// 点击标签 手动修改网络状态
        /// </summary>
        private void lblNet_Click(object sender, EventArgs e)
        {
            NetControl();
        }

        /// <summary>
        /// 控制网络
        /// </summary>
        public bool NetControl()
        {
            // When the label reads online, the click switches to offline mode straight away and
            // returns true without testing the network.
            if (lblNet.Text == "联网")
            {
                lblNet.Text = "断网";
                SysPara.LostNet = true;
                SysPara.Net = false;
                return true;
            }

            try
            {
                // TestBussNet must finish within SysPara.LostNetTimeout; a false result keeps the
                // current mode and shows a message.
                bool bResult = RunTimeout.RunTaskWithTimeout(TestBussNet, SysPara.LostNetTimeout);

                if (bResult)
                {
                    BizSysOper biz = new BizSysOper();
                    UserInfo user = new UserInfo();
                    // With no session key, a login is attempted only if oldNet is not NotLogined.
                    // Otherwise nothing changes, and true is still returned.
                    if (string.IsNullOrEmpty(SysPara.Key))
                    {
                        if (oldNet != NetState.NotLogined)
                        {
                            user.iSoftid = SysPara.softid;
                            user.sIsfast = "0";
                            user.sUserId = SysPara.operId;
                            user.sUserPwd = SysPara.Pwd;
                            // Progress text is shown while LoginSvr runs. Both outcomes replace
                            // it.
                            lblNet.Text = "正在登录...";
                            SysPara.LostNet = false;
                            LoginUserResult res = biz.LoginSvr(user);
                            if (res.bResult)
                            {
                                SysPara.Net = true;
                                SysPara.LostNet = false;//取消自动断网
                                //增加联网判断token判断
                                SysPara.Key = res.sKey;
                                lblNet.Text = "联网";
                                UpdateData();
                                oldNet = NetState.Logined;
                            }
                            else
                            {
                                // A failed login still marks the network as available, labels it
                                // as not logged in, and hands off to the connect handler.
                                lblNet.Text = "联网,未登录";
                                SysPara.Net = true;
                                SysPara.LostNet = false;//取消自动断网
                                //请求连接前后台抛异常
                                bntConNet_Click(null, null);
                            }
                        }
                    }
                    else
                    {
                        // An existing session key skips the login and goes straight to online
                        // mode, with a data refresh.
                        SysPara.Net = true;
                        SysPara.LostNet = false;//取消自动断网
                        lblNet.Text = "联网";
                        UpdateData();
                        oldNet = NetState.Logined;
                    }
                    return true;
                }
                else
                {
                    MessageBoxEx.Show(@"网络不佳或无法连接网络，无法进入联网模式！");
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer-created components only on an explicit dispose, then lets the base
        /// form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
