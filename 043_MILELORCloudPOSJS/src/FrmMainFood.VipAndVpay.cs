/*
 * Handles the payment steps of the sale screen: member stored-value payment or cash with change,
 * member rebate and change-balance payments, a third-party scan payment call, the customer-facing
 * totals panel, and the builder for the sale header record. The button handlers follow one
 * pattern. They add the tendered amount to otherAmt or yfPayAmt, call validate(), and subtract the
 * same amount again if validation fails or the cashier answers No to its message. Only after that
 * do they append a pos_pay to pays and call StatisTotal. Each pos_pay takes sheet_sort =
 * pays.Count + 1 before it is added, so entries are numbered 1, 2, 3 in the order they were taken.
 * GetPayInfos and GetSaleMaster read this shared state back out for the scan dialog and the sale
 * header.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Pay.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Pay;

namespace MILELOR.Cloud.POS.JS
{
    public partial class FrmMainFood : Form
    {
        /// <summary>
        /// Takes either a member payment through FrmPayScan or, when any of the three conditions
        /// fails, the amount in txtPay as cash. vipInfo.is_spare is read first, so vipInfo has to
        /// be set before this method is called.
        /// </summary>
        private void bntVipPay()
        {
            if (vipInfo.is_spare == "1" && isVipPay && SysPara.Instance.setupOpSet.IsShowVipPayForm)
            {
                // The dialog is disposed at the end of the using block, after its payAmt and
                // vip_no have been read for the log and the pos_pay record.
                using (FrmPayScan frmPayScan = new FrmPayScan(vipInfo.vip_no, ""))
                {
                frmPayScan.payWay = "200";
                frmPayScan.sheetNo = sheetNo;
                // GetPayInfos gives the dialog the payments already on this sheet, and both
                // Payable and payAmt start at the amount still due.
                frmPayScan.payDetail = this.GetPayInfos();
                frmPayScan.Payable = dPaidTotal;
                frmPayScan.payAmt = dPaidTotal;
                frmPayScan.sellWay = FrmMainFood.sellWay;
                frmPayScan.HadPayVipInfo = this.GetPayVipInfo();
                if (frmPayScan.ShowDialog() == DialogResult.OK)
                {
                    // isSync is cleared as soon as the dialog returns OK, before validation, so it
                    // stays false even when the payment is rolled back below.
                    isSync = false;
                    // The amount is counted in otherAmt before validate() so validation sees it,
                    // and both rollback paths below subtract exactly the same payAmt.
                    otherAmt += frmPayScan.payAmt;
                    Result result = validate();

                    if (!result.bResult)
                    {
                        MessageBoxEx.Show(this, Utils.ToStringEx(result.oResult), "");
                        Log.WriteLog(GetType(),"会员支付失败：" + Utils.ToStringEx(result.oResult));
                        otherAmt -= frmPayScan.payAmt;
                    }
                    else
                    {
                        // A valid result may still carry a message. It is asked as a Yes/No
                        // question, and No undoes the amount and leaves without adding a record.
                        if (!string.IsNullOrEmpty(Utils.ToStringEx(result.oResult)))
                        {
                            DialogResult res = MessageBoxEx.Show(this, Utils.ToStringEx(result.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (res == DialogResult.No)
                            {
                                otherAmt -= frmPayScan.payAmt;
                                return;
                            }
                        }
                        string log = string.Format("会员号：{0},金额：{1}", frmPayScan.vip_no, frmPayScan.payAmt);
                        BizLog.AddLog(new pos_log() { oper_type = ((int)OperFlag.会员付款).ToString(), sheet_no = this.sheetNo, oper_txt = log });
                        // pay_way "200" matches the payWay given to the dialog, and card_no and
                        // trade_no both hold the member number returned by the dialog.
                        pays.Add(new pos_pay()
                        {
                            card_no = frmPayScan.vip_no,
                            pay_amt = frmPayScan.payAmt,
                            pay_type = "01",
                            pay_way = "200",
                            sheet_no = this.sheetNo,
                            sheet_sort = this.pays.Count + 1,
                            softid = Utils.ToStringEx(SysPara.softid),
                            oper_date = this.saleDate,
                            trade_no = frmPayScan.vip_no
                        });
                        // isVipPay is cleared after a taken member payment and after a cancelled
                        // dialog, so the next call goes to the cash branch unless something sets
                        // it again.
                        isVipPay = false;
                        // When the member paid at least the amount due, dPaidTotal and txtPay are
                        // raised to the paid amount before the totals are recounted. For example,
                        // 50 due and 60 paid sets both to 60, while 50 due and 30 paid leaves them
                        // unchanged and only runs StatisTotal.
                        if (frmPayScan.payAmt >= dPaidTotal)
                        {
                            txtPay.Text = (dPaidTotal = frmPayScan.payAmt).ToString();
                            StatisTotal();
                        }
                        else
                        {
                            StatisTotal();
                        }
                    }
                }
                else
                {
                    // A cancelled dialog sets payWay to "100" and logs the cancel, and no amount
                    // or pos_pay is added.
                    payWay = "100";
                    string log = string.Format("取消会员支付,会员号：{0}", frmPayScan.vip_no);
                    BizLog.AddLog(new pos_log() { oper_type = ((int)OperFlag.会员付款).ToString(), sheet_no = this.sheetNo, oper_txt = log });
                    isVipPay = false;
                }
                }
            }
            else
            {
                // A pending scanned code cannot be used after a member was read. Yes continues
                // with cash, No leaves without changes, and scanBarcode itself is not cleared
                // here.
                if (!string.IsNullOrEmpty(scanBarcode))
                {
                    DialogResult res = MessageBoxEx.Show(this, "刷会员后不能使用快速支付，是否转为现金？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (res == DialogResult.No)
                    {
                        return;
                    }
                }
                // thisPayAmt is kept in a field and added to yfPayAmt before validate(), and both
                // rollback paths subtract that same value.
                thisPayAmt = Utils.ToDecimal(txtPay.Text);
                yfPayAmt += thisPayAmt;
                Result result = validate();
                if (!result.bResult)
                {
                    MessageBoxEx.Show(this, Utils.ToStringEx(result.oResult), "");
                    yfPayAmt -= thisPayAmt;
                }
                else
                {
                    if (!string.IsNullOrEmpty(Utils.ToStringEx(result.oResult)))
                    {
                        DialogResult res = MessageBoxEx.Show(this, Utils.ToStringEx(result.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (res == DialogResult.No)
                        {
                            yfPayAmt -= thisPayAmt;
                            return;
                        }
                    }
                    // The change is logged as the negated value of txtChange, so a value of -8 in
                    // txtChange is logged as 8.
                    string log = string.Format("付款金额：{0};找零金额：{1}", Utils.ToDecimal(txtPay.Text), -Utils.ToDecimal(txtChange.Text));
                    BizLog.AddLog(new pos_log() { oper_type = ((int)OperFlag.付款).ToString(), sheet_no = this.sheetNo, oper_txt = log });
                    // The cash record stores the full tendered amount from txtPay, not the amount
                    // due, and any change goes into a separate record below.
                    pays.Add(new pos_pay()
                    {
                        card_no = string.Empty,
                        oper_date = this.saleDate,
                        pay_amt = Utils.ToDecimal(txtPay.Text),
                        pay_memo = string.Empty,
                        pay_type = "01",
                        pay_way = "100",
                        sheet_no = this.sheetNo,
                        sheet_sort = this.pays.Count + 1,
                        softid = Utils.ToStringEx(SysPara.softid),
                        trade_no = string.Empty
                    });
                    // A change record is added only when lblChange is non-zero, with pay_type "00"
                    // and pay_amt = -txtChange. For example, 100 tendered with txtChange holding
                    // -8 gives a cash record of 100 and then a change record of 8, numbered one
                    // higher.
                    if (Utils.ToDecimal(lblChange.Text) != 0)
                    {
                        decimal change = new decimal();
                        change = -Utils.ToDecimal(txtChange.Text);
                        pays.Add(new pos_pay()
                        {
                            card_no = vipInfo != null ? vipInfo.vip_no : string.Empty,
                            oper_date = this.saleDate,
                            pay_amt = change,
                            pay_memo = string.Empty,
                            pay_type = "00",
                            pay_way = "100",
                            sheet_no = this.sheetNo,
                            sheet_sort = this.pays.Count + 1,
                            softid = Utils.ToStringEx(SysPara.softid),
                            trade_no = vipInfo != null ? vipInfo.vip_no : string.Empty
                        });
                    }
                    this.StatisTotal();
                }
            }
        }

        /// <summary>
        /// Takes payment from the member's rebate balance vipInfo.retu_amt through FrmRetuPay with
        /// pay way "203". A due amount of zero or less outside SellWay.销售退货 only shows a message. A
        /// retu_amt of zero or less does nothing.
        /// </summary>
        private void btnRetuPay()
        {
            if (dPaidTotal <= 0 && sellWay != SellWay.销售退货)
            {
                MessageBoxEx.Show(this, "会员支付，付款金额必须大于零！","",false);
            }
            else if (vipInfo.retu_amt > 0)
            {
                payWay = "203";
                // The dialog starts with the amount due and the whole available rebate, and the
                // retuAmt read back on OK is what gets counted and recorded.
                FrmRetuPay frmrp = new FrmRetuPay();
                frmrp.orderAmt = dPaidTotal;
                frmrp.retuAmt = Utils.ToDecimal(vipInfo.retu_amt);
                if (frmrp.ShowDialog() == DialogResult.OK)
                {
                    // Like the other payment types this adds to otherAmt before validate(); the
                    // rollbacks below then subtract the same value.
                    otherAmt += frmrp.retuAmt ;
                    Result result = validate();
                    if (!result.bResult)
                    {
                        MessageBoxEx.Show(this, Utils.ToStringEx(result.oResult), "");
                        Log.WriteLog(GetType(),"支付失败：" + Utils.ToStringEx(result.oResult));
                        otherAmt -= frmrp.retuAmt;
                        return;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(Utils.ToStringEx(result.oResult)))
                        {
                            DialogResult res = MessageBoxEx.Show(this, Utils.ToStringEx(result.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (res == DialogResult.No)
                            {
                                otherAmt -= frmrp.retuAmt;
                                return;
                            }
                        }
                    }

                    // Written only after validation passed and any question was answered Yes, with
                    // vipInfo.vip_no in both card_no and trade_no.
                    pays.Add(new pos_pay()
                    {
                        card_no = vipInfo.vip_no,
                        pay_amt = frmrp.retuAmt,
                        pay_type = "01",
                        pay_way = "203",
                        sheet_no = this.sheetNo,
                        sheet_sort = this.pays.Count + 1,
                        softid = Utils.ToStringEx(SysPara.softid),
                        oper_date = this.saleDate,
                        trade_no = vipInfo.vip_no
                    });
                    // isVipFL is cleared on both success paths and on cancel. It is not cleared on
                    // the two early returns after a failed or declined validation, where it keeps
                    // its value.
                    if (frmrp.retuAmt >= dPaidTotal)
                    {
                        txtPay.Text = (dPaidTotal = frmrp.retuAmt).ToString();
                        StatisTotal();
                    }
                    else
                    {
                        StatisTotal();
                        isVipFL = false;
                        return;
                    }
                    isVipFL = false;
                }
                else
                {
                    isVipFL = false;
                }
            }
        }

        #region 自动同步到副屏
        /// <summary>
        /// Shows the paid, change and due amounts on panlPayDisplay for AutoCloseFrmTime seconds,
        /// then hides the panel through timerShow and t_Tick. A setting of zero or less keeps the
        /// panel hidden and starts no timer.
        /// </summary>
        public void PayDisplay(PayDisplayOrderInfo payDisplay)
        {
            if (SysPara.Instance.setupOpSet.AutoCloseFrmTime <= 0)  //如果销售结果不显示
            {
                panlPayDisplay.Visible = false;
            }
            else
            {
                panlPayDisplay.Visible = true;
                if (sellWay != SellWay.销售退货)
                {
                    lblAccepted.Text = "付款：" + Utils.ToStringAmtEx(payDisplay.Accepted);
                    lblGiveChange.Text = "找零：" + Utils.ToStringAmtEx(payDisplay.GiveChange);
                    lblReceivable.Text = "应收：" + Utils.ToStringAmtEx(payDisplay.Receivable);
                }
                else
                {
                    // For SellWay.销售退货 the labels show the refunded and to-be-refunded amounts,
                    // and the change label is left empty.
                    lblAccepted.Text = "已退：" + Utils.ToStringAmtEx(payDisplay.Accepted);
                    lblGiveChange.Text = string.Empty;
                    lblReceivable.Text = "应退：" + Utils.ToStringAmtEx(payDisplay.Receivable);
                }

                // The setting is in seconds and Interval is in milliseconds, so a setting of 5
                // becomes 5000.
                timerShow.Interval = SysPara.Instance.setupOpSet.AutoCloseFrmTime * 1000;
                // t_Tick is taken off before it is added, so it stays attached once.
                timerShow.Tick -= new EventHandler(t_Tick);
                timerShow.Tick += new EventHandler(t_Tick);
                timerShow.Start();
            }
        }
        /// <summary>
        /// Hides the panel on the first tick and stops the timer that raised it. If the panel is
        /// already hidden, the timer is not stopped and the next tick checks again.
        /// </summary>
        void t_Tick(object sender, EventArgs e)
        {
            if (panlPayDisplay.Visible)
            {
                panlPayDisplay.Visible = false;
                ((System.Windows.Forms.Timer)sender).Stop();
            }
        }
        #endregion

        /// <summary>
        /// 调用微支付
        /// </summary>
        /// <param name="vpayAmt"></param>
        /// <param name="tmpPayable"></param>
        /// <param name="payId"></param>
        private Result Vpay(string operDate, decimal vpayAmt, ref decimal tmpPayable, ref string payId)
        {
            // Sends one scan payment of vpayAmt, or a refund for SellWay.销售退货, through
            // VPayController.VPayFormRefund and maps its answer onto the returned Result. The
            // result starts as a failure, so a null answer returns failure. An exception returns
            // the result as it stood when the exception was thrown. tmpPayable and payId are
            // written only on the two success paths, so on every failure the caller keeps its own
            // values.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "第三方支付支付失败";
            try
            {
                SetupPayInfo payInfo = BizPay.GetPayInfo();
                MILELOR.Cloud.POS.Pay.WPay.VpayBLL vBLL = new MILELOR.Cloud.POS.Pay.WPay.VpayBLL();
                VPayController vc = new VPayController();
                Random ran = new Random();
                MILELOR.Cloud.POS.Pay.WPay.VPayParam vpayParam = new MILELOR.Cloud.POS.Pay.WPay.VPayParam();
                vpayParam.aSoftId = Utils.ToStringEx(SysPara.softid);
                vpayParam.aVPayId = payInfo.bwPayNo;
                Log.WriteDebug("payInfo.bwPayNo" + payInfo.bwPayNo);
                // The key sent with the request is the MD5 of the stored bwPayPwd wrapped between
                // two fixed strings.
                string md5Str = string.Format("{0}{1}{2}", "YOUR_KEY_PREFIX", payInfo.bwPayPwd, "YOUR_KEY_SUFFIX");
                vpayParam.aVPayKey = DEncrypt.GetMD5(md5Str);
                vpayParam.branchNo = SysPara.BranchNo;
                vpayParam.branchName = BizBranchInfo.GetBranch_name(SysPara.BranchNo);
                vpayParam.posNo = SysPara.Jh;
                vpayParam.aUISkinName = "";
                vpayParam.aUILayoutStyle = "";
                int platID = vBLL.VpayGetPlatID();
                // The order number concatenates the platform id, GetVer(), bwPayNo, the branch
                // number, the current time as 12 digits (yyMMddHHmmss) and a random number from
                // 10000 to 99998, because Next excludes its upper bound.
                vpayParam.orderNo = platID.ToString() + GetVer() + payInfo.bwPayNo + SysPara.BranchNo + System.DateTime.Now.ToString("yyMMddHHmmss") + ran.Next(10000, 99999).ToString();
                // The amount is sent in whole cents, so 12.35 becomes 1235.
                vpayParam.amount =Utils.ToIntEx(vpayAmt * 100);
                vpayParam.qRCode = scanBarcode;
                vpayParam.operId = SysPara.operId;
                vpayParam.operName = SysPara.operName;
                vpayParam.item_id = GetVer();// 74是集采定制版标识
                vpayParam.Type = 0;
                vpayParam.operDate = operDate;
                // Type 0 is sent for a sale and 1 for SellWay.销售退货.
                if (sellWay == SellWay.销售退货)
                    vpayParam.Type = 1;
                // intf_type is 1 only when payWay is "503", and it also picks the label that goes
                // into the log text and payId.
                vpayParam.intf_type = payWay == "503" ? 1 : 0;
                Log.WriteDebug("vpay.intf_type返回值:" + vpayParam.intf_type);
                PayResultNew vr = vc.VPayFormRefund(vpayParam);
                if (vr != null)
                {
                    string otherPayType = vr.pay_type_name;
                    string payType = vpayParam.intf_type == 1 ? "第三方支付" + "(" + otherPayType + ")" : "威支付" + "(" + otherPayType + ")";
                    // ret_code "1" counts as paid only with pay_status 11. Only that path saves a
                    // pos_t_vpay_sheet through BizSale.AddVPayInfo, with flow_no set to sheetNo
                    // and the returned pay_no as platorderno.
                    if (vr.ret_code == "1")                 //支付成功
                    {
                        if (vr.pay_status == 11)
                        {
                            pos_t_vpay_sheet vpaySheet = new pos_t_vpay_sheet();
                            vpaySheet.softid = SysPara.softid;
                            vpaySheet.flow_no = sheetNo;
                            vpaySheet.order_no = vr.order_no;
                            vpaySheet.platorderno = vr.pay_no;
                            vpaySheet.status_flag = Utils.ToStringEx(vr.pay_status);
                            vpaySheet.pay_amt = vpayAmt;
                            vpaySheet.oper_date = DateTimeEx.GetNowLongDate;
                            vpaySheet.pay_way = Utils.ToStringEx(vr.pay_type);
                            vpaySheet.tpc_no = vr.tpc_no;
                            BizSale bs = new BizSale();
                            bs.AddVPayInfo(vpaySheet);

                            // tmpPayable receives the whole requested amount, and payId is the
                            // label followed by 交易单号 and the returned order_no.
                            tmpPayable = vpayAmt;
                            result.bResult = true;
                            pos_log log = new pos_log();//插入付款操作记录
                            log.oper_type = ((int)OperFlag.威支付).ToString();
                            log.sheet_no = sheetNo;
                            log.jh_no = SysPara.Jh;
                            log.oper_id = SysPara.operId;
                            log.oper_date = System.DateTime.Now;
                            log.oper_txt = payType + " 付款码:" + vr.pay_code + "交易单号" + vr.order_no + ",支付金额：" + vpayAmt.ToString();
                            BizLog.AddLog(log);
                            payId = payType + "交易单号" + vr.order_no;
                        }
                        else
                        {
                            // Any other status under ret_code "1" is a failure, with the service's
                            // ret_info as the message, and is logged with the pay code and order
                            // number.
                            result.bResult = false;
                            result.errMsg = vr.ret_info;
                            pos_log log = new pos_log();//插入付款操作记录
                            log.oper_type = ((int)OperFlag.威支付).ToString();
                            log.sheet_no = sheetNo;
                            log.jh_no = SysPara.Jh;
                            log.oper_id = SysPara.operId;
                            log.oper_date = System.DateTime.Now;
                            log.oper_txt = payType + "付款失败:" + vr.ret_info + " 付款码:" + vr.pay_code + "交易单号" + vr.order_no + ",支付金额：" + vpayAmt.ToString();
                            BizLog.AddLog(log);
                        }
                    }
                    else if (vr.ret_code == "2")   //人工确认成功
                    {
                        // Treated as a success, so tmpPayable and payId are set as on status 11,
                        // but no pos_t_vpay_sheet row is saved.
                        tmpPayable = vpayAmt;
                        payId = payType + "交易单号" + vr.order_no;
                        result.bResult = true;
                        result.errMsg = "收银员人工确认成功";
                        pos_log log = new pos_log();//插入付款操作记录
                        log.oper_type = ((int)OperFlag.威支付).ToString();
                        log.sheet_no = sheetNo;
                        log.jh_no = SysPara.Jh;
                        log.oper_id = SysPara.operId;
                        log.oper_date = System.DateTime.Now;
                        log.oper_txt = "收银员人工确认成功：交易单号：" + vr.order_no + ",付款码：" + vr.pay_code + ",支付金额：" + vpayAmt.ToString();
                        BizLog.AddLog(log);
                    }
                    else if (vr.ret_code == "3")    //人工确认失败
                    {
                        // Fails with a fixed message and leaves tmpPayable and payId unchanged.
                        result.bResult = false;
                        result.errMsg = "收银员人工确认失败";
                        pos_log log = new pos_log();//插入付款操作记录
                        log.oper_type = ((int)OperFlag.威支付).ToString();
                        log.sheet_no = sheetNo;
                        log.jh_no = SysPara.Jh;
                        log.oper_id = SysPara.operId;
                        log.oper_date = System.DateTime.Now;
                        log.oper_txt = "收银员人工确认失败：交易单号：" + vr.order_no + ",付款码：" + vr.pay_code + ",支付金额：" + vpayAmt.ToString();
                        BizLog.AddLog(log);
                    }
                    else    //重试,撤单
                    {
                        // Every other code fails with the service's ret_info as the message.
                        result.bResult = false;
                        result.errMsg = vr.ret_info;
                        pos_log log = new pos_log();//插入付款操作记录
                        log.oper_type = ((int)OperFlag.威支付).ToString();
                        log.sheet_no = sheetNo;
                        log.jh_no = SysPara.Jh;
                        log.oper_id = SysPara.operId;
                        log.oper_date = System.DateTime.Now;
                        log.oper_txt = payType + "付款失败:" + vr.ret_info + " 付款码:" + vr.pay_code + "交易单号" + vr.order_no + ",支付金额：" + vpayAmt.ToString();
                        BizLog.AddLog(log);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only logged. The caller gets the result as it stood when the exception was
                // thrown.
                Log.WriteLog(typeof(FrmMainFood), ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Returns "74" when SysPara.Trade is PosTrade.集采 and an empty string for every other
        /// trade. Vpay uses it in both the order number and item_id.
        /// </summary>
        private static string GetVer()
        {
            string os = string.Empty;
            switch (SysPara.Trade)
            {
                case PosTrade.集采:
                    os = "74";
                    break;
            }
            return os;
        }
        /// <summary>
        /// Takes payment from the member's change balance vipInfo.chg_amt through FrmChangePay with
        /// pay way "202". The record uses the vip_no passed in, not vipInfo.vip_no.
        /// </summary>
        private void btnChangePay(string vip_no)
        {
            string null_vrl_pay = "0";// 允许找零余额
            // Fraction of the due total. With 12.35 the split gives "35" and dpointnum is 0.35;
            // "05" gives 0.05, and a whole number gives 0.
            string[] linshistr = Utils.ToStringEx(dPaidTotal).Split('.');
            decimal dpointnum = 0;
            if (linshistr.Length == 2 && Utils.ToIntEx(linshistr[1]) > 0)
                dpointnum = Utils.ToDecimal("0." + linshistr[1]);
            // && binds tighter than ||, so this reads: null_vrl_pay is "0", or it is "1" with
            // chg_amt below 1 and at least the fraction. Because null_vrl_pay is the constant "0"
            // here, the dialog is always shown.
            if (null_vrl_pay == "0" || null_vrl_pay == "1" && vipInfo.chg_amt < 1 && vipInfo.chg_amt >= dpointnum)
            {
                payWay = "202";
                using (FrmChangePay frmrp = new FrmChangePay())
                {
                frmrp.orderAmt = dPaidTotal;
                frmrp.chgAmt = vipInfo.chg_amt;
                // tNum hands the dialog the fraction found above, for example 0.35 for a due total
                // of 12.35.
                frmrp.tNum = dpointnum;
                if (frmrp.ShowDialog() == DialogResult.OK)
                {
                    // Counted and rolled back like the other payments, and on failure or No the
                    // method returns before any record is added.
                    otherAmt += frmrp.chgAmt;
                    Result result = validate();
                    if (!result.bResult)
                    {
                        MessageBoxEx.Show(this, Utils.ToStringEx(result.oResult), "");
                        Log.WriteLog(GetType(),"支付失败：" + Utils.ToStringEx(result.oResult));
                        otherAmt -= frmrp.chgAmt;
                        return;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(Utils.ToStringEx(result.oResult)))
                        {
                            DialogResult res = MessageBoxEx.Show(this, Utils.ToStringEx(result.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (res == DialogResult.No)
                            {
                                otherAmt -= frmrp.chgAmt;
                                return;
                            }
                        }
                    }
                    pays.Add(new pos_pay()
                    {
                        card_no = vip_no,
                        pay_amt = frmrp.chgAmt,
                        pay_type = "01",
                        pay_way = "202",
                        sheet_no = this.sheetNo,
                        sheet_sort = this.pays.Count + 1,
                        softid = Utils.ToStringEx(SysPara.softid),
                        oper_date = this.saleDate,
                        trade_no = vip_no
                    });
                    // As with the other balances, a payment of at least the due amount raises
                    // dPaidTotal and txtPay to that payment before StatisTotal.
                    if (frmrp.chgAmt >= dPaidTotal)
                    {
                        txtPay.Text = (dPaidTotal = frmrp.chgAmt).ToString();
                        StatisTotal();
                    }
                    else
                    {
                        StatisTotal();
                    }
                }
                else
                {
                    // isVipZC is cleared only when the dialog is cancelled, so a taken or
                    // rolled-back payment leaves it as it was.
                    isVipZC = false;
                }
                }
            }
        }
        /// <summary>
        /// Copies the card number, pay type and amount of each pos_pay in pays, in order, into new
        /// PayInfo objects. An empty pays list gives an empty list.
        /// </summary>
        private List<PayInfo> GetPayInfos()
        {
            List<PayInfo> payInfos = new List<PayInfo>();
            foreach (pos_pay saleinfo in pays)
            {
                payInfos.Add(new PayInfo()
                {
                    CardNo = saleinfo.card_no,
                    PayType = saleinfo.pay_type,
                    Paid = Utils.ToDecimal(saleinfo.pay_amt)
                });
            }
            return payInfos;
        }
        /// <summary>
        /// Builds the sale header pos_master from the form's current state without saving it.
        /// pay_amt, org_amt and real_amt all take dPayAmt, and ml_amt is 0. posTrade is always
        /// PosTrade.集采, whatever SysPara.Trade holds.
        /// </summary>
        private pos_master GetSaleMaster()
        {
            pos_master saleMaster = new pos_master();
            try
            {
                saleMaster.appr_flag = "0";
                // The branch number gets "01" appended, so "0012" becomes "001201".
                saleMaster.branch_no = SysPara.BranchNo + "01";
                saleMaster.deal_no =SysPara.DealNo;
                saleMaster.jh_no = SysPara.Jh;
                saleMaster.ml_amt = 0;
                saleMaster.oper_id = SysPara.operId;
                // oper_txt holds the current date from DateTimeEx, while oper_date takes saleDate.
                saleMaster.oper_txt = DateTimeEx.GetNowDate;
                saleMaster.pay_amt = dPayAmt;
                saleMaster.sheet_no = sheetNo;
                saleMaster.softid = Utils.ToStringEx(SysPara.softid);

                // For the coupon sell way tested here, a member number containing the tested
                // marker text is stored as empty. Otherwise the number comes from vipInfo, or from
                // lblVipNo when no member object is set.
                if (sellWay == SellWay.智鼎领券 && vipInfo != null && vipInfo.vip_no.Contains("智鼎会员"))
                    saleMaster.vip_no = string.Empty;
                else   
                    saleMaster.vip_no = vipInfo != null ? vipInfo.vip_no : lblVipNo.Text;
                saleMaster.oper_date = saleDate;
                saleMaster.org_amt = dPayAmt;
                saleMaster.sheet_type = Utils.ToStringEx((int)sellWay);
                saleMaster.real_amt = dPayAmt;
                saleMaster.pos_memo = lblRemark.Text;
                saleMaster.posTrade = PosTrade.集采;
                saleMaster.desk_no = deskNo;
                // org_sheet is left empty for SellWay.销售屏蔽 and otherwise takes orgsheetNo.
                saleMaster.org_sheet = sellWay == SellWay.销售屏蔽 ? "" : orgsheetNo;
            }
            catch (Exception ex)
            {
                // A failure is logged, and the master is returned with only the fields set before
                // the exception.
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
            return saleMaster;
        }
    }
}
