/*
 * Runs a set of payment-screen actions on the sale form: refunding the original order through the
 * scan-payment service, paying by gift token or member credit (debt), manual rounding-off, and
 * building the bar of payment-type buttons. Most actions share one pattern: set the shared fields
 * payWay, tmpPayable, payId and cardNo, call Pay(), then set payWay back to "100" through
 * ResetPayWayId or ResetPayWayCardNo. The code's own messages describe "100" as cash. When the
 * form is first shown, FrmPay_Shown lays out the buttons and replays payments already held in
 * PosPay. It may then open scan, token, return, change or stored-value payment on its own. Button
 * clicks go through PayTypeALLPay, keyed on the button Name that GetGridStyle sets to the payment
 * card number; hot keys go through SetHotKey, which acts on the buttons directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Drawing;
using System.Windows.Forms;

using System.Threading;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model.Enums;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Model.Interface;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.Business;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using WPay = MILELOR.Cloud.POS.Pay.WPay;

namespace MILELOR.Cloud.POS
{
    public partial class FrmPay : FrmBase
    {
        #region 威支付退款

        /// <summary>
        /// 威支付退款
        /// </summary>
        private void VPayRetrun(decimal daiShou, string payType)
        {
            // Every failure path below shows a message and returns the payment way to "100". No
            // refund is recorded unless the refund call succeeds and Pay() runs.
            try
            {
                // Only payType "502" gets its own display name; any other value uses the generic
                // third-party name. The name is used only in messages, log text and payId.
                string ShowName = payType == "502" ? "威支付" : "三方支付";

                // Loads the payment rows stored for the original sheet, OrgSheetNo, which is the
                // order being refunded.
                List<pos_pay> posPayList = BizPay.Select(OrgSheetNo);

                if (posPayList == null || posPayList.Count <= 0)
                {
                    MessageBoxEx.Show(this, "未查询到" + ShowName + "支付订单，不允许使用" + ShowName + "支付退款！");
                    ResetPayWayId();
                    return;
                }
                /*原订单中包含了除威支付外的其他支付方式 如果退款金额大于威支付支付的总和 则即使原订单是威支付支付的 也转为现金*/
                if (posPayList.Count(t => t.pay_way != payType && t.pay_type != BizPay.PayType04_Coupon && t.pay_type != BizPay.PayType05_Token) > 0)
                {
                    // Reached when at least one row of the original order was paid by a different
                    // way and is neither a coupon nor a token type. Coupon and token rows may sit
                    // beside the scan payment without blocking the refund.
                    MessageBoxEx.Show(this, "原订单支付方式包含非" + ShowName + "，不允许使用" + ShowName + "退款！");
                    ResetPayWayId();
                    return;
                }
                // Adds up only the rows paid by this pay way. If none match, Enumerable.Sum skips
                // nulls and gives 0, so the check below fails.
                decimal? sumPayAmt = posPayList.FindAll(j => j.pay_way == payType).Sum(t => t.pay_amt);
                // The refund amount daiShou is negative, so its absolute value is compared. For
                // example, 50 paid by scan with daiShou = -30 passes (50 >= 30), while daiShou =
                // -60 is rejected.
                if (!(sumPayAmt >= Math.Abs(daiShou)))
                {
                    MessageBoxEx.Show(this, "原订单支付金额不足，请检查!");
                    ResetPayWayId();
                    return;
                }
                // Starts as a failure result. Only the offline branch replaces it, with the return
                // value of BizRetGoods.Vpay.
                Result ResultData = new Result();
                ResultData.bResult = false;
                ResultData.errMsg = "退货失败";

                BizSale bizSale = new BizSale();
                // Gets the original order's scan-payment record (pay way, order number, platform
                // order number, amount) by soft id and sheet number. Both branches below need it.
                var vPayInfo = bizSale.GetVPayInfo(SysPara.softid, OrgSheetNo);//获取原订单威支付支付信息
                if (vPayInfo == null)
                {
                    MessageBoxEx.Show(this, "未查询到原订单" + ShowName + "支付信息，转为现金！");
                    ResetPayWayId();
                    return;
                }

                //如果是在线使用威支付，则调用api退款接口
                if (SysPara.vpay_lib == "1")
                {
                    // Online mode: builds the refund request from the merchant id and key in the
                    // payment setup, plus this branch, register and operator.
                    SetupPayInfo payInfo = BizPay.GetPayInfo(false);
                    WPay.VPayParam vpParam = new WPay.VPayParam(0);
                    vpParam.aSoftId = "60";
                    vpParam.aVPayId = payInfo.bwPayNo;
                    vpParam.aVPayKey = payInfo.bwPayPwd;
                    vpParam.branchNo = SysPara.BranchNo;
                    vpParam.branchName = BizBranchInfo.GetBranchName(SysPara.BranchNo);
                    vpParam.posNo = SysPara.Jh;
                    // The service takes the amount in whole cents. For example, daiShou = -12.34
                    // gives Math.Abs × 100 = 1234.
                    vpParam.amount = UtilityHandler.ToIntEx(Math.Abs(daiShou) * 100);
                    vpParam.operId = SysPara.operId;
                    vpParam.operName = SysPara.operName;
                    vpParam.operDate = DateTimeEx.GetNowLongDate;
                    // pay_way, order_no and platorderno identify the original transaction, so the
                    // refund is matched against it rather than against a new payment.
                    vpParam.pay_way = vPayInfo.pay_way;
                    vpParam.orderNo = vPayInfo.order_no;
                    vpParam.platorderno = vPayInfo.platorderno;
                    WPay.VpayBLL vpBll = new WPay.VpayBLL();
                    WPay.WPayResult resultVpay = vpBll.VpayRefund(vpParam);
                    // Counts as success only when the call itself succeeded and the returned
                    // status is "20" or "21". Any other status goes to the failure branch and is
                    // logged with the service message.
                    if (resultVpay.bResult && (resultVpay.status == "20" || resultVpay.status == "21"))
                    {
                        //记录日志
                        BizLog.AddLog(new pos_log()
                        {
                            oper_type = UtilityHandler.ToStringEx(66, false),
                            jh_no = SysPara.Jh,
                            oper_id = SysPara.operId,
                            oper_date = System.DateTime.Now,
                            oper_txt = ShowName + "退款：交易单号" + vpParam.orderNo + ",退款金额：" + Math.Abs(daiShou),
                        });
                        // Records the refund as a payment line of the negative amount daiShou,
                        // under a partial-return label. Pay() reads these shared fields, so they
                        // must be set before it is called.
                        tmpPayable = daiShou;
                        payId = ShowName + "部分退货";
                        Pay();
                        ResetPayWayId();
                    }
                    else
                    {
                        //记录日志
                        BizLog.AddLog(new pos_log()
                        {
                            oper_type = UtilityHandler.ToStringEx(66, false),
                            jh_no = SysPara.Jh,
                            oper_id = SysPara.operId,
                            oper_date = System.DateTime.Now,
                            oper_txt = ShowName + "退款，失败原因：" + resultVpay.msg + "交易单号" + vpParam.orderNo + ",退款金额：" + Math.Abs(daiShou),
                        });
                        Log.Debug(ShowName + "退款失败:" + resultVpay.msg);
                        ResultData.errMsg = vpParam.orderNo + ShowName + "退款失败";
                        MessageBoxEx.Show(ShowName + "退款失败,转为现金！");
                        ResetPayWayId();
                        // After a failed refund, isCheckPosReceiptTimes is turned off and the
                        // payment way falls back to "100".
                        isCheckPosReceiptTimes = false;
                    }
                }
                else//如果线下使用威支付，从收款订单退款
                {
                    // Offline mode: keeps the original paid amount, then overwrites pay_amt with
                    // the refund amount. BizRetGoods.Vpay therefore gets the refund in the record
                    // and the original amount as outAmount.
                    decimal? outAmount = vPayInfo.pay_amt;
                    vPayInfo.pay_amt = Math.Abs(daiShou);
                    ResultData = BizRetGoods.Vpay(vPayInfo, DateTimeEx.GetNowLongDate, payType, this.SheetNo, outAmount);
                    if (ResultData.bResult)
                    {
                        tmpPayable = daiShou;
                        payId = ShowName + "部分退货";
                        Pay();
                        ResetPayWayId();
                    }
                    else
                    {
                        MessageBoxEx.Show(ShowName + "退款失败,转为现金！");
                        // On failure this branch sets payWay directly instead of calling
                        // ResetPayWayId, so payId is left as it was. It then blocks the UI thread
                        // for one second.
                        payWay = "100";
                        isCheckPosReceiptTimes = false;
                        Thread.Sleep(1000);
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception during the lookup or the refund falls back to payment way "100"
                // and is logged.
                MessageBoxEx.Show("退款出现异常，转为现金！");
                ResetPayWayId();
                Log.Error(ex);
            }
        }
        #endregion
        #region 键盘操作
        private void btnSubItemNextPage_Click(object sender, EventArgs e)
        {
            // iPageSize acts as the last page number here, so paging forward stops there.
            if (iPageIndex >= iPageSize) return;
            iPageIndex++;
            SetButtonView();
        }
        private void btnSubItemUpPage_Click(object sender, EventArgs e)
        {
            // Page numbers start at 1, and paging back stops at the first page.
            if (iPageIndex == 1) return;
            iPageIndex--;
            SetButtonView();
        }
        #endregion
        #region 礼券支付
        private void btnToken_Click(object sender, EventArgs e)
        {
            try
            {           
                // Clears the highlight on other payment buttons and the bank-card checks, and sets
                // isListen to false while the token dialog is open.
                SetBankCardsCheckState(false);
                isListen = false;
                // Takes the amount still due from the lblDais label. When that is zero or less,
                // the whole payable is used instead.
                decimal orderAmt = UtilityHandler.ToDecimal(lblDais.Text);
                if (orderAmt <= 0) orderAmt = payable;
                if (orderAmt <= 0)
                {
                    ResetPayWayId();
                    MessageBoxEx.Show(this, "礼券支付，付款金额必须大于零！");
                    return;
                }
                bool isRoundStart = IsSheetRoundStart();
                // Once rounding for the sheet has started, the dialog gets what is still unpaid,
                // payable − payedAmt, rather than the label value.
                orderAmt = isRoundStart ? (payable - payedAmt) : orderAmt;

                #region 检查是否有已扫过的礼券
                // Removes tokens already scanned in this sale (tokenList) from the offered list
                // retlist, matching by card id or coupon barcode, so the same token cannot be
                // chosen twice.
                if (tokenList.Count > 0 && retlist != null && retlist.Count > 0)
                {
                    foreach (var cardid in tokenList)
                    {
                        vip_tokenResult token = retlist.FirstOrDefault(t => t.card_id == cardid || t.cp_barcode == cardid);
                        if (token != null)
                        {
                            retlist.Remove(token);
                        }
                    }
                } 
                #endregion
                payWay = BizPay.PayType101_GiftTokePay;
                FrmShoppingToken f = new FrmShoppingToken(vipInfo, retlist, tokenList, SaleDetail);
                f.orderAmt = orderAmt;
                f.checkTokenList = checkTokenList;
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // On OK the chosen token number becomes the card number of the payment line,
                    // and the dialog's chgAmt becomes the amount paid.
                    tokenNo = f.tokenNo;
                    tmpPayable = f.chgAmt;
                    cardNo = tokenNo;
                    vip_no_history = vipInfo?.vip_no;
                    isSync = false;

                    // Adds the used token to checkTokenList. The matching retlist entry is
                    // preferred, and the dialog's own token object is used when no match exists.
                    // Nothing is added when retlist is null.
                    if (retlist != null)
                    {
                        vip_tokenResult token = retlist.FirstOrDefault(t => t.card_id == tokenNo);
                        if (token == null)
                        {
                            if (f.token != null)
                            {
                                checkTokenList.Add(f.token);
                            }
                        }
                        else
                        {
                            checkTokenList.Add(token);
                        }
                    }
                    // payId stores the token's face value as text for the payment line; the amount
                    // actually charged is chgAmt.
                    payId = "礼券面值:" + UtilityHandler.ToStringEx(f.tokenValue, false);
                    Pay();
                    ResetPayWayCardNo();
                    // tokenNo is cleared after Pay() so the next payment does not reuse it.
                    tokenNo = string.Empty;
                }
                else
                {
                    // On cancel, the card number is cleared and isListen is set back to true.
                    ResetPayWayCardNo();
                    tokenNo = string.Empty;
                    isListen = true;
                }
                if (isRoundStart)
                {
                    // When rounding had started and paid now equals payedAmt, the rounding step
                    // for the sheet is closed.
                    if (paid == payedAmt)
                    {
                        IsSheetRoundEnd();
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception, isListen is set back to true and the payment way returns to
                // "100".
                isListen = true;
                MessageBoxEx.Show("礼券支付出现异常，转为现金付款！");
                ResetPayWayCardNo();
                Log.Error(ex);
            }
        }
        #endregion

        #region 会员欠款支付

        private void btnvipDebt_Click(object sender, EventArgs e)
        {
            try
            {
                // Same preparation as token payment: clears the button and bank-card selection and
                // turns isListen off.
                SetBankCardsCheckState(false);
                isListen = false;
                decimal orderAmt = UtilityHandler.ToDecimal(this.lblDais.Text);
                if (orderAmt <= 0) orderAmt = payable;
                if (orderAmt <= 0)
                {
                    ResetPayWayId();
                    MessageBoxEx.Show(this, "会员欠款，金额必须大于零！");
                    return;
                }
                // Checks the member's right to credit and fetches the debt the member already owes
                // (alDebt). The dialog uses that debt. If the check fails, the method returns
                // straight away.
                var ret = VipDebtCertain(out decimal alDebt);
                if (!ret) return;
                bool isRoundStart = IsSheetRoundStart();
                orderAmt = isRoundStart ? (payable - payedAmt) : orderAmt;

                // payWay must hold the member-debt type before Pay() is called, because Pay()
                // reads it for the new line.
                payWay = BizPay.PayType102_VipDebtPay;

                FrmVipDebt f = new FrmVipDebt(vipInfo);
                f.orderAmt = orderAmt;
                f.alDebt = alDebt;
                //如果欠款，直接付款到欠款支付界面。
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // Raising DebtCount makes VipDebtCertain refuse any further member-debt
                    // payment on this order.
                    DebtCount++;
                    tmpPayable = f.chgAmt;
                    // vipInfo is non-null here, because VipDebtCertain returns false for a null
                    // member. The member number is recorded as the card number.
                    cardNo = vipInfo.vip_no;
                    vip_no_history = vipInfo?.vip_no;
                    isSync = false;
                    Pay();
                    ResetPayWayCardNo();
                }
                else
                {                   
                    // On cancel, stored-value payment opens instead when the member has stored
                    // value above the minimum balance, or when the sale is a service collection.
                    // For example, spare_amt 100 and least_amt 20 leave 80 > 0.
                    if (vipInfo != null && vipInfo.is_spare == "1" && ((vipInfo.spare_amt - vipInfo.least_amt) > 0 || sellWay == SellWay.PaySaleGoodes))                   
                    {
                        bntVipPay_Click(null, null);
                    }
                    else
                    {
                        ResetPayWayCardNo();
                    }
                    isListen = true;
                }
                if (isRoundStart)
                {
                    if (paid == payedAmt)
                    {
                        IsSheetRoundEnd();
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception, isListen is set back to true and the payment way returns to
                // "100".
                isListen = true;
                MessageBoxEx.Show("会员欠款支付出现异常，转为现金付款！");
                ResetPayWayCardNo();
                Log.Error(ex);
            }
        }

        private bool VipDebtCertain(out decimal alDebt)
        {
            // Set to 0 first, so every early false return still leaves a defined value in the out
            // parameter.
            alDebt = 0;
            // The checks run in this order: member present, credit allowed (can_credit not "0"),
            // credit limit above zero, and no earlier debt payment on this order. Only if all pass
            // is the service queried.
            if (vipInfo == null)
            {
                MessageBoxEx.Show(this, "会员信息为空,不允许会员欠款支付!");
                return false;
            }
            else if (vipInfo.can_credit == "0")
            {
                MessageBoxEx.Show(this, "当前会员不允许欠款支付!");
                return false;
            }
            else if (vipInfo.credit_amt <= 0)
            {
                MessageBoxEx.Show(this, "当前会员信誉额度不足，不允许会员欠款支付!");
                return false;
            }
            else if (DebtCount > 0)
            {
                MessageBoxEx.Show(this, "一个订单不允许多次会员欠款");
                return false;
            }
            else
            {
                BizVipInfo bizProject = new BizVipInfo();

                rp_vipdebtParam param = new rp_vipdebtParam();
                param.softid = UtilityHandler.ToIntEx(SysPara.softid);
                param.vip_no = vipInfo.vip_no;

                //webapi提取欠款
                Result ret = bizProject.SelectVipDebt(param);
                // The current debt comes back in oResult and is converted to decimal. A failed
                // query shows the error code and blocks the payment.
                if (ret.bResult)
                {
                    alDebt = UtilityHandler.ToDecimal(ret.oResult);
                    return true;
                }
                else
                {
                    MessageBoxEx.Show("会员欠款失败:可能服务查询失败", "错误代码" + ret.errMsg);
                    return false;
                }
            }
        }

        #endregion

        private void btnML_Click(object sender, EventArgs e)
        {
            // Sets isListen to false while rounding is edited. The first authorization check under
            // "AW" runs before the dialog opens, with no amount.
            isListen = false;
            bool r = AuthOper.Authorized("AW", "", "");
            if (!r)
            {
                return;
            }
            // The dialog opens with the current rounding amount mlAmt. Any answer other than Yes
            // cancels and returns the payment way to "100".
            FrmItemEdit f = new FrmItemEdit(OperType.ChangeAmt, mlAmt);
            f.TopMost = true;
            f.StartPosition = FormStartPosition.CenterScreen;
            f.Text = "抹零金额";
            if (f.ShowDialog() != DialogResult.Yes)
            {
                payWay = "100";
                isListen = true;
                return;
            }
            decimal tmpDiscAmt = f.Result;
            // For a service collection the entered value is negated. For example, an entry of
            // 123.00 becomes −123.00.
            if (sellWay == SellWay.PaySaleGoodes)//服务收款就要取反金额，它本身可能是正数（f.Result=123.00）
                tmpDiscAmt = -f.Result;

            //权限判断（传值为负数算到实际抹零金额里面，调整为正数判断可让权限判断更精准）
            var flag = AuthOper.Authorized("AW", Math.Abs(tmpDiscAmt));
            if (!flag)
            {
                return;
            }
            //未保留的金额不能大于等于付款金额
            if ((Math.Abs(tmpDiscAmt) + Math.Abs(paid) - Math.Abs(payable)) >= 0)
            {
                // Reached when rounding plus the amount already paid reaches the payable. For
                // example, payable 100, paid 30 and rounding 70 give 70 + 30 − 100 = 0 and are
                // rejected; rounding 69.5 gives −0.5 and is accepted.
                MessageBoxEx.Show(this, "手动抹零金额不能大于等于待支付金额", "", true);
            }
            else
            {
                // A zero amount is logged as cancelling manual rounding; any other amount is
                // logged with its value.
                if (tmpDiscAmt == 0)
                {
                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = UtilityHandler.ToStringEx(39, false),
                        sheet_no = SheetNo,
                        oper_txt = "取消手动抹零",
                    });
                }
                else
                {
                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = UtilityHandler.ToStringEx(39, false),
                        sheet_no = SheetNo,
                        oper_txt = "手动抹零：" + UtilityHandler.ToStringEx(tmpDiscAmt, false)
                    });
                }
                payWay = "100";
                // The label shows the total rounding, meaning the existing roundAmt plus the new
                // manual amount.
                lblRoundAmt.Text = UtilityHandler.TryMath(roundAmt + tmpDiscAmt);
                tmpPayable = tmpDiscAmt;
                // Replaces the old rounding with the new one inside payable. For example, payable
                // 100, mlAmt 0 and new rounding 0.8 give 100 + (0 − 0.8) = 99.2.
                payable += (mlAmt - tmpPayable);
                uTotalAmt.sale_amt = UtilityHandler.TryMath(payable);
                // Pay(true) is called with payWay already set to "100" and tmpPayable equal to the
                // rounding amount.
                Pay(true);
            }
        }
        #region 自定义事件
        private void FrmPay_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Resets the change display to zero when the form closes.
            ShowZLAmt("0.00");
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        private void FrmPay_Shown(object sender, EventArgs e)
        {
            try
            {
                if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no))
                {
                    // For a member sale, isSync is set to false before any automatic payment below
                    // runs.
                    isSync = false;
                }
                //初始化按钮操作
                GetGridStyle();

                //换购单弹出时 如果换购金额小于zhyg_sale原订单金额 则提示给客户退款
                if (sellWay == SellWay.Barter && totalAmt > 0)
                {
                    // For a barter sale, totalAmt is the original purchase amount. If it is more
                    // than the new payable, the operator must confirm a refund, and No closes the
                    // form as Cancel.
                    if (totalAmt > payable)
                    {
                        var result = MessageBoxEx.Show(this, "换购金额小于原购货金额，确认给客户退款吗?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (result == DialogResult.No)
                        {
                            this.DialogResult = DialogResult.Cancel;
                            return;
                        }
                    }
                    // Records the original amount as a payment line under way "100", then keeps
                    // payWay at "100" for the next action.
                    this.payWay = "100";
                    this.tmpPayable = totalAmt;
                    this.Pay();
                    this.payWay = "100";
                }
                // Replays payments already stored for this sale through Pay(), one line each, with
                // their way, amount, memo, card number and type.
                if (PosPay != null && PosPay.Count > 0)
                {
                    foreach (var item in PosPay)
                    {
                        payWay = item.pay_way;
                        tmpPayable = UtilityHandler.ToDecimal(item.pay_amt);
                        payId = item.pay_memo;
                        cardNo = item.card_no;
                        paytype = item.pay_type;
                        Pay();
                    }
                    ResetPayWayCardNo();
                    paytype = string.Empty;
                }
                if (!string.IsNullOrWhiteSpace(ScanBarcode))
                {
                    // Reads the scan-pay switch from the local branch setting when local mode is
                    // configured; otherwise it reads it from system values, with isPayHq passed
                    // through.
                    bool isRight = SysPara.isPayHq;
                    //如果是子系统弹框，代表配置文件中使用了子系统直连扫码模式，防止重复直连，直接修改为使用混合支付
                    string ScanSys;
                    if (setupSet.setupOpSet.IsUseBwPayLocal)
                        ScanSys = BizSystem.GetBranchValueNew("IsScanPay_Local");
                    else
                        ScanSys = BizSystem.GetValue(SysIds.IsScanPay, isRight);

                    if (ScanSys == "1" && BizCommon.GetPosPayWayIsUse(BizPay.PayType502_VPay))
                    {
                        // With scan pay on and pay type 502 in use, IsFastPay chooses the fast-pay
                        // flow; otherwise the standard scan flow runs.
                        if(SysPara.IsFastPay)
                        {
                            btnSFPay_Click(sender, e);
                        }
                        else
                        {
                            btnBWPay_Click(sender, e);
                        }                       
                    }
                    else if (UtilityHandler.ToStringEx(BizSystem.GetValue(SysIds.tx_pay, false), false) == "1" && BizCommon.GetPosPayWayIsUse(BizPay.PayType500_WeiXin))
                    {
                        // When the tx_pay switch is "1" and WeChat pay is in use, the barcode is
                        // cleared after btnBank_Click so it is not used again.
                        btnBank_Click(sender, e);
                        ScanBarcode = null;
                    }
                    else
                    {
                        btnBank_Click(sender, e);
                    }
                }
                //只有是会员销售的时候,才可以做礼券与储值支付
                if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no)
                    && BizCommon.GetPosPayWayIsUse(BizPay.PayType101_GiftTokePay) && sellWay != SellWay.PaySaleGoodes && payable != 0)
                {
                    // Token payment opens on its own only for a member sale that is not a service
                    // collection and has a non-zero payable.
                    this.TokenPay();
                }
                //退款支付 只有会员销售的时候才能做
                if (vipInfo != null && vipInfo.retu_amt > 0 && sellWay != SellWay.PaySaleGoodes
                    && BizCommon.GetPosPayWayIsUse(BizPay.PayType203_VipRetuAmt) && payable != 0)
                {
                    // Only one of these three runs, in priority order: return amount, then change
                    // amount, then stored value. Each needs a positive balance, an enabled payment
                    // way and a non-zero payable.
                    this.btnRetuPay();
                }
                else if (vipInfo != null && vipInfo.chg_amt > 0 && sellWay != SellWay.PaySaleGoodes
                    && BizCommon.GetPosPayWayIsUse(BizPay.PayType202_VipChangeAmt) && payable != 0)
                {
                    this.btnChangePay();
                }
                else if (vipInfo != null && vipInfo.is_spare == "1" && ((vipInfo.spare_amt - vipInfo.least_amt) > 0 || sellWay == SellWay.PaySaleGoodes) && BizCommon.GetPosPayWayIsUse(BizPay.PayType200_VipSpare) && payable != 0)
                {
                    bntVipPay_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        /// <summary>
        /// 付款方式全部支付
        /// </summary>
        private void PayTypeALLPay(object sender, EventArgs e)
        {
            // Practice mode blocks every payment type sent through this dispatcher.
            if (SysPara.IsExercisePay)
            {
                MessageBoxEx.Show(this, "练习模式，不允许操作！");
                return;
            }
            // Each case matches either the payment card number, which GetGridStyle stores as the
            // button Name, or the fixed designer button name. A name that matches no case does
            // nothing.
            switch (payName)
            {
                case BizPay.PayType400_ZhiFB:
                case "btnZhifb":
                    this.btnZhifb_Click(sender, e);
                    break;
                case BizPay.PayType500_WeiXin:
                case "btnWeiXin":
                    this.btnBank_Click(sender, e);
                    break;
                case BizPay.PayType502_VPay:
                case "btnBWPay":
                    this.btnBWPay_Click(sender, e);
                    break;
                case BizPay.PayType503_SVPay:
                case "btnSFPay":
                    this.btnSFPay_Click(sender, e);
                    break;
                case BizPay.PayType200_VipSpare:
                case "bntVipPay":
                    this.bntVipPay_Click(sender, e);
                    break;
                case BizPay.PayType300_UnionpPay:
                case "btnBank":
                    this.btnBank_Click_1(sender, e);
                    break;
                case BizPay.PayType101_GiftTokePay:
                case "btnToken":
                    this.btnToken_Click(sender, e);
                    break;
                case BizPay.PayType102_VipDebtPay:
                case "btnvipDebt":
                    this.btnvipDebt_Click(sender, e);
                    break;
                // "103" and the custom-type marker have no BizPay constant and are matched as
                // literals.
                case "103":
                    this.btnNoNumToken_Click(sender, e);
                    break;
                case "SelfPayType":
                    this.btnSelfPayType_Click(sender, e);
                    break;
                case BizPay.PayType105_Coupon:
                    this.bntCouponVerify_Click(sender, e);
                    break;
            }
        }

        /// <summary>
        /// 根据收款方式参数显示 按钮
        /// </summary>
        private void GetGridStyle()
        {
            // Loads the configured payment types. Each type's Sort value is matched against a
            // button's Tag.
            List<PayTypeSetUpEx> pList = BizPay.GetPayCardNew(false, false);//收款方式列表

            // With no configured types, the buttons and flags are left as they were, and
            // HidenOldPayType does not run.
            if (pList == null || pList.Count <= 0) return;

            // Hides the fixed buttons and clears the per-type flags, so only types in the list
            // turn them back on.
            HidenOldPayType();//初始化
            //根据支付方式参数  设置按钮显示
            foreach (Bntex btn in pnlPayType.Controls.OfType<Bntex>())
            {
                foreach (var pts in pList.OrderBy(k => k.Sort))
                {
                    // A button is shown only when its Tag equals a type's Sort. The inner loop
                    // stops at the first match, so each button takes at most one type.
                    if (UtilityHandler.ToIntEx(btn.Tag) != pts.Sort) continue;
                    btn.Visible = true;
                    btn.ButtonText = pts.CardName;//按钮显示
                    // The button Name becomes the card number. btnPayType_Click and PayTypeALLPay
                    // later dispatch on it.
                    btn.Name = pts.CardNo;//按钮名字对应卡号
                    btn.IsPay = pts.IsPay;//是否允许收款
                    btn.Width = pts.Weight;//按钮显示
                    btn.HotKey = pts.HotKey;//按钮热键
                    //在通过卡号为每一个记录一个是否显示 以便操作（说明：因为这个是动态的）
                    if (pts.CardNo == BizPay.PayType400_ZhiFB) zhifubKey = true;
                    else if (pts.CardNo == BizPay.PayType500_WeiXin) weiXinKey = true;
                    else if (pts.CardNo == BizPay.PayType502_VPay) bwPayKwy = true;
                    else if (pts.CardNo == BizPay.PayType503_SVPay) sfPayKey = true;
                    else if (pts.CardNo == BizPay.PayType200_VipSpare) vipPayKey = true;
                    else if (pts.CardNo == BizPay.PayType300_UnionpPay) bankPayKey = true;
                    else if (pts.CardNo == BizPay.PayType101_GiftTokePay) giftTokeKey = true;
                    else if (pts.CardNo == BizPay.PayType102_VipDebtPay) vipQianKey = true;
                    else if (pts.CardNo == BizPay.PayType105_Coupon) couponVerify = true;
                    // allWidth adds up the widths of all shown buttons and is used for the
                    // centering below.
                    allWidth += pts.Weight;//支付方式宽度             
                    break;
                }
            }
            //计算控制宽度调整布局
            int tw = 757 - allWidth;
            // The width left over is split between the left and right panels. For example,
            // allWidth 357 gives tw = 400 and pl = 200, so left 194, right 205 and button panel
            // 402.
            int pl = tw / 2;
            pnlLeft.Size = new Size(pl - 6, 77);
            pnlRight.Size = new Size(pl + 5, 77);
            pnlPayType.Size = new Size(tw + 2, 77);
        }
        private void btnPayType_Click(object sender, EventArgs e)
        {
            payName = ((Bntex)sender).Name;//按钮名字对应卡号
            // Numeric card numbers of 800 or more are handled as custom payment types, which all
            // share one handler.
            if (UtilityHandler.ToIntEx(payName) >= 800)
                payName = "SelfPayType";
            PayTypeALLPay(sender, e);//通过名字（卡号）选择程序走向
        }
        /// <summary>
        /// 自定义收款方式
        /// </summary>      
        private void btnSelfPayType_Click(object sender, EventArgs e)
        {
            SetBankCardsCheckState(false);
            // A custom type is a toggle: the first click highlights the button and selects its
            // card number as payWay, and the next click clears the highlight and sets payWay to
            // "100".
            if (((Bntex)sender).BackgroundImage == null)
            {
                ((Bntex)sender).BackgroundImage = Resources.choice;
                payWay = ((Bntex)sender).Name;
            }
            else
            {
                ((Bntex)sender).BackgroundImage = null;
                payWay = "100";
            }
        }
        private void SetHotKey(string hotKey)
        {
            foreach (Bntex btn in pnlPayType.Controls.OfType<Bntex>())
            {
                // Compared without regard to case. Every button with a different key loses its
                // highlight, so at most the matched button stays selected.
                string key = ((Bntex)btn).HotKey;
                string payName = ((Bntex)btn).Name;
                if (key.ToUpper() == hotKey.ToUpper())
                {
                    // "103" and the SV pay type start their own flows; any other type just toggles
                    // the way the custom-type click does.
                    if (payName == "103")
                    {
                        btnNoNumToken_Click(null, null);
                    }
                    else if (payName == BizPay.PayType503_SVPay)
                    {
                        btnSFPay_Click(null, null);
                    }
                    else
                    {
                        if (btn.BackgroundImage == null)
                        {
                            btn.BackgroundImage = Resources.choice;
                            payWay = btn.Name;
                        }
                        else
                        {
                            btn.BackgroundImage = null;
                            payWay = "100";
                        }
                    }
                }
                else
                {
                    btn.BackgroundImage = null;
                }
            }
            // Bank-card entries are always unchecked, so a hot-key choice never leaves a bank card
            // selected as well.
            foreach (UBankCard uc in pnlBankCard.Controls.OfType<UBankCard>())
            {
                uc.Checked = false;
            }
        }
        private void HidenOldPayType()
        {
            // Hides only the fixed designer buttons and clears the visibility flags that
            // GetGridStyle sets again afterwards.
            btnBank.Visible = false;
            btnBWPay.Visible = false;
            btnZhifb.Visible = false;
            btnvipDebt.Visible = false;
            btnWeiXin.Visible = false;
            btnToken.Visible = false;
            bntVipPay.Visible = false;
            zhifubKey = false;
            weiXinKey = false;           
            bwPayKwy = false;
            vipPayKey = false;
            vipQianKey = false;
            giftTokeKey = false;
            bankPayKey = false;
            sfPayKey = false;
        }

        /// <summary>
        /// 重置收款方式
        /// </summary>
        /// <param name="bResetCard">是否重置卡方式</param>
        private void ResetPayWayId(bool bResetCard = false)
        {
            // Returns to payment way "100" and clears the payment label. The card number is
            // cleared only on request, which the default call does not make.
            payWay = "100";
            payId = string.Empty;
            if (bResetCard)
            {
                cardNo = string.Empty;
            }
        }
        /// <summary>
        /// 当在付款界面出现异常输入时，将收款方式还原回现金，并清空显示框的异常信息
        /// </summary>
        private void ResetPayWayCardNo()
        {
            // Unlike ResetPayWayId, this always clears the card number and leaves payId as it is.
            payWay = "100";
            cardNo = string.Empty;
        }
        /// <summary>
        /// 清空收款方式的选中图片效果
        /// </summary>
        private void ClearPayTypesImage()
        {
            // Removes the selection image from every payment button.
            foreach (Bntex btn in pnlPayType.Controls.OfType<Bntex>())
            {
                btn.BackgroundImage = null;
            }
        }

        /// <summary>
        /// 设置银行清单选中状态
        /// </summary>
        /// <param name="bChecked">是否选中状态</param>
        /// <param name="bClearImg">清空支付方式按钮显示状态</param>
        private void SetBankCardsCheckState(bool bChecked, bool bClearImg = true)
        {
            //防止银行卡收款后右侧清单没有重置回未选中状态
            if (bClearImg)
            {
                // Button images are cleared by default. Passing false keeps the payment button
                // highlight and changes only the bank-card checks.
                ClearPayTypesImage();
            }
            //处理银行支付方式的清单显示
            foreach (UBankCard uc in pnlBankCard.Controls.OfType<UBankCard>())
            {
                uc.Checked = bChecked;
            }
        }
        #endregion
    }
}
