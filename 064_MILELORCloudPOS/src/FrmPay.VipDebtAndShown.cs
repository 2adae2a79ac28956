/*
 * Handles the member-debt payment, manual rounding-off of the amount due, closing-time cleanup of
 * the "609" payment device, a member-level lookup driven by the scanned payment code, the setup
 * that runs when the pay form is shown, and a dispatcher that sends a pay-type name to its button
 * handler. All of these share the form's fields: payWay, tmpPayable, payable, paid, cardNo and
 * isListen. A handler sets payWay and tmpPayable and then calls Pay(), so those fields must be set
 * before the call. FrmPay_Shown runs in a fixed order: discounts first, then QWJSetVipType, then
 * replay of PosPay entries, then scan-code fast pay, then any pending payResult, and last the
 * automatic member payments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Pay.Model;
using MILELOR.Utility;
using System.Linq;
using System.Threading.Tasks;

namespace MILELOR.Cloud.POS
{
    public partial class FrmPay : FrmBase
    {
		/// <summary>
		/// 会员欠款
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnvipDebt_Click(object sender, EventArgs e)
        {
            // Decides what the finally block passes to SetEraseZero: "102" only after the debt
            // dialog was confirmed and Pay() ran, an empty string after any early return or
            // exception.
            bool isPayFinished = false;
            try
            {
                SetBankCardsCheckState(false, true);
                // Runs after SetBankCardsCheckState, so the bank-card check state is already
                // changed when this guard returns.
                if (isOnCLickXZB)
                {
                    return;
                }

                // The cached flag blocks the payment without a server call once a full data clear
                // has been seen.
                if (SysPara.ServerDataClear)
                {
                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                    return;
                }
                if (SysPara.Net)
                {
                    // Only a result that is both IsDataClear and IsClearAll blocks the payment and
                    // sets the cached flag, so later clicks stop at the check above. A null result
                    // or a partial clear lets the payment go ahead.
                    DataClearResult r = BizUpdata.IsDataClear();
                    if (r != null)
                    {
                        if (r.IsDataClear && r.IsClearAll)
                        {
                            SysPara.ServerDataClear = true;
                            SysPara.ServerDataClearMsg = r.errMsg;
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }
                    }
                }

                // Listening stays off on the success path; only the dialog-cancel path and the
                // exception handler set isListen back to true.
                isListen = false;

                // This first amount comes from the outstanding-amount label and is used only for
                // the checks below; GetDaiShouAmt replaces it before the dialog opens. A label
                // reading zero falls back to payable.
                decimal cur_payable = Utils.ToDecimal(lblDais.Text);
                if (cur_payable == 0) cur_payable = payable;

                #region 退货单会员欠款必须要有原订单号，并进行检查校验  2020-02-28
                // A return that names an original sheet is checked against that sheet's payments;
                // among them, the entries with pay_way "102" are the member-debt part.
                if (sellWay == SellWay.ReSell && Utils.ToStringEx(OrgSheetNo, true) != "")
                {
                    List<pos_pay> oldpaylist = GetposPay(OrgSheetNo);
                    List<pos_pay> oldposPay = oldpaylist.FindAll(p => p.pay_way == "102");
                    if (oldposPay?.Count > 0)
                    {
                        // With AllowReVipDebt off, an original debt payment leads only to the
                        // amount-above-zero check. With it on, the sheet and the server-side debt
                        // are checked as below.
                        if (SysPara.Instance.setupOpSet.AllowReVipDebt == false) //退货订单会员欠款不允许重复冲抵
                        {
                            if (cur_payable <= 0) //退货金额必须大于0
                            {
                                ResetPayWayId();
                                MessageBoxEx.Show(this, "会员欠款，金额必须大于零！", "", false);
                                return;
                            }
                        }
                        else
                        {
                            // The original sheet must have been paid by member debt alone. For
                            // example, 50 by debt plus 20 by another way gives 2 entries against 1
                            // debt entry, so the return is refused.
                            if (oldpaylist.Count != oldposPay.Count)
                            {
                                ResetPayWayId();
                                MessageBoxEx.Show(this, "会员欠款，组合支付不允许冲抵欠款！", "", false);
                                return;
                            }

                            // Reads the member's current outstanding debt from the server. If it
                            // is less than the absolute return amount the debt can't be offset:
                            // debt 30 against a return of -50 gives 30 < 50, so it is refused.
                            rp_vipdebtParam rp_vipdebt = new rp_vipdebtParam();
                            rp_vipdebt.softid = SysPara.softid;
                            rp_vipdebt.vip_no = vipInfo.vip_no;
                            MILELOR.Cloud.POS.Model.Result serverresult = new BizVipInfo().SelectVipDebt(rp_vipdebt);
                            if (serverresult.bResult == true)
                            {
                                decimal currDebt = Utils.ToDecimal(serverresult.oResult);
                                if (currDebt < Math.Abs(cur_payable))
                                {
                                    ResetPayWayId();
                                    MessageBoxEx.Show(this, "会员欠款已还款，无法再冲抵会员欠款", "", false);
                                    return;
                                }
                            }
                            else
                            {
                                // A failed server query also resets the pay way and stops, so
                                // nothing is offset without a known debt balance.
                                ResetPayWayId();
                                MessageBoxEx.Show(this, "查询会员欠款出错:" + serverresult.errMsg, "", false);
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Returns whose original sheet had no debt payment, and every non-return
                        // sale below, need a positive amount.
                        if (cur_payable <= 0) //退货金额必须大于0
                        {
                            ResetPayWayId();
                            MessageBoxEx.Show(this, "会员欠款，金额必须大于零！", "", false);
                            return;
                        }
                    }
                }
                else
                {
                    if (cur_payable <= 0) //退货金额必须大于0
                    {
                        ResetPayWayId();
                        MessageBoxEx.Show(this, "会员欠款，金额必须大于零！", "", false);
                        return;
                    }
                }

                #endregion

                decimal alDebt;
                // VipDebtCertain validates the member and fills alDebt with the current debt. On
                // failure the pay way goes back to "100" and SetpayWay applies it to the screen.
                bool bVipDebtCertain = VipDebtCertain(out alDebt);
                if (!bVipDebtCertain)
                {
                    payWay = "100";
                    SetpayWay(payWay);
                    return;
                }

                // The amount is recomputed here with the split-rounding state in mind and written
                // back to the label, so the dialog and the label show the same figure.
                bool isRoundStart = IsSheetRoundStart();
                cur_payable = GetDaiShouAmt(isRoundStart);

                //此处增加显示本次代收金额
                lblDais.Text = Utils.ToStringEx(cur_payable);

                payWay = "102";
                // The dialog gets the order amount, the existing debt and the sell way; on OK its
                // chgAmt becomes tmpPayable, the amount Pay() records under "102".
                FrmVipDebt frm = new FrmVipDebt(vipInfo);
                frm.TopMost = true;
                frm.orderAmt = cur_payable;
                frm.alDebt = alDebt;
                frm.sellWay = sellWay;
                if (UIHelper.FormShowDialog(frm) == DialogResult.OK)
                {
                    // Counting before Pay() makes VipDebtCertain refuse a second debt payment on
                    // this order, even if Pay() throws.
                    DebtCount++;
                    tmpPayable = frm.chgAmt;

                    // The member number becomes the card number of this payment and is kept in
                    // vip_no_history; isSync is cleared before Pay().
                    cardNo = vipInfo.vip_no;

                    vip_no_history = vipInfo.vip_no;
                    isSync = false;
                    Pay();
                    ResetPayWayCardNo();
                    isPayFinished = true;
                }
                else
                {
                    // On cancel, a member with spare balance above least_amt, or any return, is
                    // moved on to the member-balance payment; otherwise the pay way and card
                    // number are reset.
                    if (vipInfo != null && vipInfo.is_spare == "1" && (vipInfo.spare_amt - vipInfo.least_amt > 0 ||
                                                                       sellWay == SellWay.ReSell))
                    {
                        bntVipPay_Click(null, null);
                    }
                    else
                    {
                        ResetPayWayCardNo();
                    }
                    isListen = true;
                }
                #region 分单取整操作（会员欠款支付) 2017年12月4日 将会员欠款放入
                // Split rounding is closed only when it was started for this sheet and paid now
                // equals payedAmt.
                if (isRoundStart && paid == payedAmt)
                {
                    IsSheetRoundEnd(false);
                }
                #endregion

            }
            catch (Exception ex)
            {
                // Any exception restores listening, tells the operator, resets the pay way and
                // logs. The finally block then passes an empty string unless isPayFinished was
                // already set.
                isListen = true;
                MessageBoxEx.Show(this, "会员欠款支付出现异常，转为现金付款！", "", false);
                ResetPayWayCardNo();
                MILELOR.Utility.Log.WriteLog(typeof(FrmPay), ex);
            }
            finally
            {
                if (isPayFinished) SetEraseZero("102"); else SetEraseZero("");
            }
        }

        /// <summary>
        /// Runs the checks in a fixed order: member present, can_credit neither "0" nor empty,
        /// credit_amt above zero, no earlier debt on this order (DebtCount zero), then the server
        /// debt query. Each failure shows its own message and returns false with alDebt left at 0.
        /// </summary>
        private bool VipDebtCertain(out decimal alDebt)
        {
            alDebt = 0;
            if (vipInfo == null)
            {
                MessageBoxEx.Show(this, "会员信息为空,不允许会员欠款支付!", "", false);
                return false;
            }
            else if (vipInfo.can_credit == "0" || string.IsNullOrEmpty(vipInfo.can_credit.ToStringEx()))
            {
                MessageBoxEx.Show(this, "当前会员不允许欠款支付!", "", false);
                return false;
            }
            else if (vipInfo.credit_amt <= 0)
            {
                MessageBoxEx.Show(this, "当前会员信誉额度不足，不允许会员欠款支付!", "", false);
                return false;
            }
            else if (DebtCount > 0)
            {
                MessageBoxEx.Show(this, "一个订单不允许多次会员欠款", "", false);
                return false;
            }
            else
            {
                BizVipInfo bizvipinfo = new BizVipInfo();
                rp_vipdebtParam rp_vipdebt = new rp_vipdebtParam();
                rp_vipdebt.softid = Utils.ToIntEx(SysPara.softid);
                rp_vipdebt.vip_no = vipInfo.vip_no;
                MILELOR.Cloud.POS.Model.Result serverresult = bizvipinfo.SelectVipDebt(rp_vipdebt);
                if (serverresult.bResult == true)
                {
                    // On success alDebt holds the server's debt figure, which the caller passes to
                    // FrmVipDebt as the existing debt.
                    alDebt = Utils.ToDecimal(serverresult.oResult);
                    return true;
                }
                else
                {
                    MessageBoxEx.Show(this, "会员欠款失败:可能服务查询失败", "错误代码" + serverresult.errMsg, false);
                    return false;
                }
            }
        }

        /// <summary>
        /// 手动抹零
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnML_Click(object sender, EventArgs e)
        {
            // isListen is cleared first; in this method only the dialog-cancel path sets it back
            // to true.
            isListen = false;
            // Two authorizations are needed: this general "AW" permission before the dialog, and a
            // second one that carries the amount and sheet number once the value is known.
            bool auth = AuthOper.Authorized("AW", "", "");
            if (!auth) return;
            if (isOnCLickXZB)
            {
                return;
            }

            // The edit dialog opens with the current erase amount mlAmt; only DialogResult.Yes
            // applies a new value.
            FrmItemEdit frm = new FrmItemEdit(OperType.MLEdte, mlAmt);
            frm.TopMost = true;
            frm.StartPosition = FormStartPosition.CenterScreen;
            if (UIHelper.FormShowDialog(frm) == DialogResult.Yes)
            {
                decimal val = frm.Result;
                //退单支持手工系改
                if (sellWay == SellWay.ReSell) val = -frm.Result;
                var an = AuthOper.Authorized("AW", Math.Abs(val), SheetNo, "");
                if (!an)
                {
                    return;
                }
                // The erase amount plus what is already paid must stay below the amount due. With
                // payable 100 and paid 99.5, an entry of 0.5 gives 0.5 + 99.5 - 100 = 0 and is
                // refused, while 0.4 gives -0.1 and is accepted.
                if (Math.Abs(val) + Math.Abs(paid) - Math.Abs(payable) >= 0)
                {
                    MessageBoxEx.Show(this, "手动抹零金额不能大于等于待支付金额", "", true);
                    return;
                }
                else
                {
                    // An entry of zero is logged as cancelling the manual erase; any other value
                    // is logged with its amount.
                    if (val == 0)
                    {
                        BizLog.AddLog(new pos_log()
                        {
                            oper_type = ((int)OpType.Sell_MannulEraseZero).ToString(),
                            sheet_no = SheetNo,
                            oper_txt = "取消手动抹零",
                        });
                    }
                    else
                    {
                        BizLog.AddLog(new pos_log()
                        {
                            oper_type = ((int)OpType.Sell_MannulEraseZero).ToString(),
                            sheet_no = SheetNo,
                            oper_txt = string.Format("手动抹零：{0}", Utils.ToStringEx(val)),
                        });
                    }
                    payWay = "100";
                    // The rounding label shows the automatic rounding roundAmt plus the new manual
                    // value.
                    lblRoundAmt.Text = (roundAmt + val).TryMath();
                    tmpPayable = val;
                    // Adds back the current mlAmt before taking off the new value, so the erase
                    // replaces the old one instead of stacking. With payable 99.5 after a previous
                    // 0.5 and a new entry of 0.3, the result is 99.5 + 0.5 - 0.3 = 99.7.
                    payable = payable + mlAmt - tmpPayable;
                    uTotalAmt.sale_amt = payable.TryMath();
                    // Pay(true) is called with payWay "100" and tmpPayable holding the erase
                    // value.
                    Pay(true);
                }
            }
            else
            {
                payWay = "100";
                isListen = true;
            }
        }


        /// <summary>
        /// Runs the base closing logic first. The device's enabled state is then set from the "609"
        /// pay-type setting, and an enabled device is told to cancel and close.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            try
            {
                var isXzb = CheckPayTypeEnabled("609");
                XiaoZhiBaoPayDevice.SetEnabled(isXzb);
                if (isXzb)
                {
                    // Cancel and disconnect run on a background task, so the form closes without
                    // waiting for the device. The surrounding try only covers the setting check,
                    // the enable call and the start of the task.
                    Task.Factory.StartNew(() =>
                    {
                        XiaoZhiBaoPayDevice.CancelPay();
                        XiaoZhiBaoPayDevice.CloseConnect();
                    });
                }
            }
            catch(Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void FrmPay_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 群友价会员设置表格等级
        /// </summary>
        private void QWJSetVipType()
        {
            // Runs only when the IsBWPay20QYJ setting is "1", the pay version is "2.0" and
            // ScanBarcode is 18 characters starting with 1, 2 or 5; in every other case the sale
            // is left unchanged.
            string levelNo = string.Empty;
            string propid = string.Empty;
            try
            {
                var IsBWPay20QYJconfig = BizSystem.GetValue(SysIds.IsBWPay20QYJ, false);
                if (IsBWPay20QYJconfig == "1" && SysPara.VPayInfo?.bwPayVer == "2.0" && !string.IsNullOrWhiteSpace(ScanBarcode) && ScanBarcode.Length == 18 && (ScanBarcode.StartsWith("1") || ScanBarcode.StartsWith("2") || ScanBarcode.StartsWith("5")))
                {
                    //获取拉取群ID信息
                    SetupPayInfo payInfo = BizPay.GetPayInfo();
                    MILELOR.Cloud.POS.Pay.WPayNew.VPayController _ctrl = new MILELOR.Cloud.POS.Pay.WPayNew.VPayController();
                    BizVipInfo explore = new BizVipInfo();
                    // The braces after the constructor form a plain statement block, not an object
                    // initializer; the assignment inside runs as an ordinary statement.
                    var parmvpay = new VPayParam(0);
                    {
                        parmvpay.qRCode = ScanBarcode;
                    };
                    // The controller takes the scanned code and returns the buyer's group ids in
                    // buyer_qwids; only ret_code "1" goes on, and the other outcomes are written
                    // to the debug log with the code and message.
                    PayResultNew LPayModel = _ctrl.GetVWXOpenId(parmvpay, payInfo.bwPayVer);
                    if (LPayModel.ret_code == "1")
                    {
                        string qwidinfo = string.IsNullOrEmpty(LPayModel.buyer_qwids) ? "" : LPayModel.buyer_qwids.Trim();
                        if (qwidinfo != "")
                        {
                            string[] arr = qwidinfo.Split(',');
                            if (arr.Length > 0)
                            {
                                // Uses the text before "=" in the first comma-separated entry:
                                // "g1=x,g2=y" gives "g1". A first entry without "=" makes IndexOf
                                // return -1, Substring throws, and the outer catch logs it.
                                string branchgroupid = arr[0].Substring(0, arr[0].IndexOf("="));
                                // The group id is mapped to a member type; with no mapping, only a
                                // debug line is written and prices stay as they are.
                                var modeltype = explore.GetQwVipTypeInfo(SysPara.softid, branchgroupid);
                                if (modeltype != null)
                                {
                                    levelNo = modeltype.viptype_no;
                                    propid = modeltype.vpaychatname;
                                    if (Qyj != null)
                                    {
                                        // The Qyj delegate reprices ItemControls for the level
                                        // number and chat name. Its details replace SaleDetail,
                                        // and its discounted total becomes payable.
                                        var result = Qyj(levelNo, propid, ItemControls);
                                        SaleDetail = new List<pos_detail>();
                                        SaleDetail = result.details;
                                        payable = result.disPay;
                                        //取整设置成按分取整的方式需要按2位小数取整
                                        var stringResult = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                                        // Settings "3" and "13" round payable with GetPosdecimal
                                        // and keep the difference in roundAmt, so that payable +
                                        // roundAmt still equals the repriced total.
                                        if (stringResult == "3" || stringResult == "13")
                                        {
                                            var payableTemp = BizPrice.GetPosdecimal(payable);
                                            roundAmt = payable - payableTemp;
                                            payable = payableTemp;
                                        }
                                        lblRoundAmt.Text = (roundAmt + mlAmt).TryMath();
                                        ShowMLAmt(Utils.ToStringEx(roundAmt));
                                        // The pay box, both amount displays and mainPayable all
                                        // take the new payable, and the outstanding label is set
                                        // to zero.
                                        txtPay.Text = uTotalAmt.sale_amt = uPayAmt.sale_amt = UtilityHandler.ToStrForMat(payable, "0.00");
                                        mainPayable = Utils.ToDecimal(uTotalAmt.sale_amt);
                                        lblDais.Text = "0.00";
                                    }
                                }
                                else
                                {
                                    Log.WriteDebug("获取群友价群ID没有绑定会员分类，付款码：" + this.ScanBarcode);
                                }
                            }
                        }
                        else
                        {
                            Log.WriteDebug("获取群友价群ID失败,没有加入群或没有绑定openid，付款码：" + this.ScanBarcode + ",ret_code:" + LPayModel.ret_code + ",ret_info:" + LPayModel.ret_info);
                        }
                    }
                    else
                    {
                        Log.WriteDebug("获取群友价群ID失败，付款码：" + this.ScanBarcode + ",ret_code:" + LPayModel.ret_code + ",ret_info:" + LPayModel.ret_info);
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        private void FrmPay_Shown(object sender, EventArgs e)
        {
            try
            {
                //折处理
                if (this.disType != DisType.None)
                {
                    decimal oldpay = 0;

                    if (this.disType == DisType.Discount)
                    {
                        // A percentage discount reprices the items. With mainPayable 100 and a
                        // discounted total of 90, disValue and discount are both 10 and payable
                        // becomes 90.
                        var resultDiscount = ItemDiscount(disType, disrebate, ItemControls, true);
                        SaleDetail = new List<pos_detail>();
                        SaleDetail = resultDiscount.details;
                        disValue = mainPayable - resultDiscount.disPay;
                        discount = disValue;
                        payable = resultDiscount.disPay;
                    }
                    else if (this.disType == DisType.Price || this.disType == DisType.YHAmt)
                    {
                        if (oldpay != this.payable)
                        {
                            // This branch puts back the undiscounted mainPayable, zeroes the
                            // discount and sets disType to None before calling ItemDiscount, so
                            // that call receives None.
                            disValue = mainPayable;
                            discount = 0;
                            this.disType = DisType.None;
                            payable = disValue;
                            var resultYHAmt = ItemDiscount(disType, disrebate, ItemControls, true);
                            SaleDetail = new List<pos_detail>();
                            SaleDetail = resultYHAmt.details;
                        }
                    }
                    //取整设置
                    var stringResult = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                    // Returns skip automatic rounding unless IsMLByRetGoods is on; the empty
                    // branch leaves any rounding-off to be entered by hand.
                    if (sellWay == SellWay.ReSell && !SysPara.Instance.setupOpSet.IsMLByRetGoods)
                    {
                        //退货手动抹零
                    }
                    else
                    {
                        if (stringResult == "3" || stringResult == "13")
                        {
                            var payableTemp = BizPrice.GetPosdecimal(payable);
                            roundAmt = payable - payableTemp;
                            payable = payableTemp;
                        }
                    }
                    // The rounding label shows automatic plus manual rounding, while ShowMLAmt
                    // receives only the automatic part.
                    lblRoundAmt.Text = (roundAmt + mlAmt).TryMath();
                    ShowMLAmt(Utils.ToStringEx(roundAmt));

                    //  直接输入金额
                    var pay_cash_input = BizSystem.GetValue(SysIds.receiptMoenySet, false);
                    // With receiptMoenySet "0" the pay box starts at 0.00 and only the total is
                    // filled; otherwise the pay box and the pay amount are filled with payable.
                    if (pay_cash_input == "0")
                    {
                        txtPay.SetText("0.00");
                        uTotalAmt.sale_amt = payable.TryMath();
                    }
                    else
                    {
                        txtPay.Text = uPayAmt.sale_amt = uTotalAmt.sale_amt = payable.TryMath();
                    }

                    // The discount label shows the absolute value, so a negative discount on a
                    // return displays as positive.
                    lblDiscount.Text = UtilityHandler.ToStrForMat(Math.Abs(discount), "0.00");
                }

                // Runs after the discount step, so a group-price result replaces the discounted
                // payable and details.
                QWJSetVipType();

                //更新折处理后会员信息显示
                if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no))
                {
                    isSync = false;
                }
                GetGridStyle();

                // For this sell way with an original amount, a refund of the difference must be
                // confirmed. With totalAmt 120 and payable 100 the prompt shows 20, and No cancels
                // the whole form.
                if (sellWay == SellWay.FanKuan && totalAmt > 0)
                {
                    if (totalAmt > payable)
                    {
                        var r = MessageBoxEx.Show(this, string.Format("换购金额小于原购货金额，余额：{0}，确认给客户退款吗?", (totalAmt - payable)), MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (r == DialogResult.No)
                        {
                            DialogResult = DialogResult.Cancel;
                            return;
                        }
                    }

                    // The original amount is then recorded as a "100" payment through Pay(), and
                    // payWay is set back to "100" afterwards.
                    payWay = "100";
                    tmpPayable = totalAmt;
                    Pay();
                    payWay = "100";
                }

                if (PosPay != null && PosPay.Count > 0)
                {
                    // Each preset payment is replayed through Pay() with its own pay way, amount,
                    // memo, card number and type. The pay way and card number are then reset and
                    // paytype is cleared.
                    foreach (var posPay in PosPay)
                    {
                        payWay = posPay.pay_way;
                        tmpPayable = Utils.ToDecimal(posPay.pay_amt);
                        payId = posPay.pay_memo;
                        cardNo = posPay.card_no;
                        paytype = posPay.pay_type;
                        Pay();
                    }
                    ResetPayWayCardNo();
                    paytype = string.Empty;
                }

                // 快速支付改变逻辑，不在用键盘事件处理 2017-11
                if (!string.IsNullOrWhiteSpace(this.ScanBarcode))
                {
                    bool isHaveScanPay = BizSystem.GetIsPayHq();
                    var configString = "";
                    // The scan-pay setting comes from the branch-local key when IsUseBwPayLocal is
                    // on, otherwise from the general key with the HQ flag as its default.
                    if (SysPara.Instance.setupOpSet.IsUseBwPayLocal) configString = BizSystem.GetBranchValueNew(SysIds.IsScanPay_Local);//判断是否使用威富
                    else configString = BizSystem.GetValue(SysIds.IsScanPay, isHaveScanPay);
                    if (configString == "1" && BizCommon.GetPosPayWayIsUse("502"))
                    {
                        //是否优先调用会员支付 2017-11-05
                        if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no) && sellWay == SellWay.Sell && SysPara.VipNet)
                        {
                            var isUse = BizSystem.GetValue(SysIds.IsPaySpareAmt, false);
                            if (BizCommon.GetPosPayWayIsUse("200") && isUse == "1")
                            {
                                var result = vipInfo.spare_amt - vipInfo.least_amt;
                                if (result > 0)
                                {
                                    decimal alPay = 0;
                                    if (payable <= Utils.ToDecimal(vipInfo.spare_amt) - vipInfo.least_amt)
                                    {
                                        alPay = payable;
                                    }
                                    else
                                    {
                                        alPay = Utils.ToDecimal(vipInfo.spare_amt) - vipInfo.least_amt;
                                    }
                                    autoVipPay(alPay);
                                    // This flag only blocks the automatic member payments at the
                                    // end; the scan-pay decision below reads isOk.
                                    ishasVipPay = true;
                                }
                            }
                        }
                        if (!isOk)
                        {
                            // The fast-pay switch is asked of the controller only while the cached
                            // flag is false; once true it stays true for later forms.
                            if (!SysPara.IsFastPay)
                            {
                                var _ctrl = new MILELOR.Cloud.POS.Pay.WPayNew.VPayController();
                                SysPara.IsFastPay = _ctrl.IsScanfastVisible("35");
                            }
                            if (SysPara.IsFastPay) //与控制威富通/通联支付是执行相同逻辑
                            {
                                Log.WriteDebug("执行快速支付三方支付");
                                this.btnSFPay_Click(sender, e);
                            }
                            else
                            {
                                // A ScanBarcode of "WZF" is cleared to null before the BWPay
                                // handler runs.
                                if (ScanBarcode == "WZF") ScanBarcode = null;

                                Log.WriteDebug("执行快速支付威支付");
                                this.btnBWPay_Click(sender, e);
                            }
                        }
                    }
                    else if (Utils.ToStringEx(BizSystem.GetValue(SysIds.tx_pay, false)) == "1" && BizCommon.GetPosPayWayIsUse("500"))
                    {
                        this.btnBank_Click(sender, e);
                        ScanBarcode = null;
                    }
                    else
                    {
                        this.btnBank_Click(sender, e);
                    }
                }
                if (this.payResult != null)
                {
                    // intf_type 0 or 2 goes to BWPay, every other value to SFPay. The result is
                    // cleared afterwards so it is handled only once.
                    if (payResult.intf_type == 0 || payResult.intf_type == 2)
                    {
                        BWPay(payResult);
                    }
                    else
                    {
                        SFPay(payResult);
                    }
                    payResult = null;
                }
                if (!ishasVipPay)
                {
                    // The fast member-pay path opens member balance payment straight away; on
                    // returns it needs IsPOSTHToSpareAmt to be anything but "0".
                    if (isFastVipPay && BizCommon.GetPosPayWayIsUse("200"))
                    {
                        if (sellWay == SellWay.ReSell)
                        {
                            var rtnIsPay = BizSystem.GetValue(SysIds.IsPOSTHToSpareAmt, false);
                            if (rtnIsPay != "0")
                            {
                                this.bntVipPay_Click(sender, e);
                            }
                        }
                        else
                        {
                            this.bntVipPay_Click(sender, e);
                        }
                    }
                    else
                    {
                        var returnSell = sellWay == SellWay.ReSell;
                        // Token payment runs by itself for a member on a non-return sale with a
                        // non-zero amount. Then at most one of return-amount, change-amount and
                        // balance payment opens, in that order of priority.
                        if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no) && BizCommon.GetPosPayWayIsUse("101") && !returnSell && payable != 0)
                        {
                            TokenPay();
                        }

                        if (vipInfo != null && vipInfo.retu_amt > 0 && !returnSell && BizCommon.GetPosPayWayIsUse("203")
                            && payable != 0)
                        {
                            this.btnRetuPay();
                        }
                        else if (vipInfo != null && vipInfo.chg_amt > 0 && !returnSell && BizCommon.GetPosPayWayIsUse("202") && payable != 0)
                        {
                            if (SysPara.Instance.setupOpSet.IsShowVipChangePayForm)
                            {
                                btnChangePay();
                            }
                        }
                        else if (vipInfo != null && vipInfo.is_spare == "1" && (vipInfo.spare_amt - vipInfo.least_amt > 0 || returnSell)
                            && BizCommon.GetPosPayWayIsUse("200") && payable != 0)
                        {
                            // Balance payment needs IsShowVipPayForm. With IsAllowVipPay the form
                            // opens directly; otherwise spare_amt must cover the whole payable,
                            // without least_amt taken off: spare 100 with payable 100 opens it,
                            // payable 120 does not.
                            if (SysPara.Instance.setupOpSet.IsShowVipPayForm)
                            {
                                if (SysPara.Instance.setupOpSet.IsAllowVipPay)
                                {
                                    if (sellWay == SellWay.ReSell)
                                    {
                                        var rtnIsPay = BizSystem.GetValue(SysIds.IsPOSTHToSpareAmt, false);
                                        if (rtnIsPay != "0")
                                        {
                                            this.bntVipPay_Click(sender, e);
                                        }
                                    }
                                    else
                                    {
                                        this.bntVipPay_Click(sender, e);
                                    }
                                }
                                else
                                {
                                    if (vipInfo.spare_amt - payable >= 0)
                                    {
                                        if (sellWay == SellWay.ReSell)
                                        {
                                            var rtnIsPay = BizSystem.GetValue(SysIds.IsPOSTHToSpareAmt, false);
                                            if (rtnIsPay != "0")
                                            {
                                                this.bntVipPay_Click(sender, e);
                                            }
                                        }
                                        else
                                        {
                                            this.bntVipPay_Click(sender, e);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(GetType(), ex);
            }

        }
        /// <summary>
        /// 全支付方式支付
        /// </summary>
        private void PayTypeALLPay(object sender, EventArgs e)
        {
            try
            {
                // Practice mode refuses every pay type before payName is read.
                if (SysPara.IsExercisePay) // 练习模式 
                {
                    MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                    return;
                }
                // payName can be a pay-way code or a button name. Most cases set payWay before
                // calling the handler, but "SelfPayType", "105", "610", "611", "612", "609" and
                // "ZDH" leave payWay as it was.
                switch (payName)
                {
                    case "400":
                    case "btnZhifb":
                        payWay = "400";
                        btnZhifb_Click(sender, e);
                        break;
                    case "500":
                    case "btnWeiXin":
                        payWay = "500";
                        // "500" and "btnWeiXin" go to btnBank_Click, while "300" and "btnBank" go
                        // to the separate btnBank_Click_1.
                        btnBank_Click(sender, e);
                        break;
                    case "502"://全支付
                    case "btnBWPay":
                        payWay = "502";
                        this.btnBWPay_Click(sender, e);
                        break;
                    case "503"://本地三方支付
                    case "btnSFPay":
                        payWay = "503";
                        this.btnSFPay_Click(sender, e);
                        break;
                    case "200":
                    case "bntVipPay":
                        payWay = "200";
                        bntVipPay_Click(sender, e);
                        break;
                    case "300":
                    case "btnBank":
                        payWay = "300";
                        btnBank_Click_1(sender, e);
                        break;
                    case "101":
                    case "btnToken":
                        payWay = "101";
                        btnToken_Click(sender, e);
                        break;
                    case "102":
                    case "btnvipDebt":
                        payWay = "102";
                        btnvipDebt_Click(sender, e);
                        break;
                    case "103":
                        payWay = "103";
                        btnNoNumToken_Click(sender, e);
                        break;
                    case "104":
                        payWay = "104";
                        btnShopBabyToken_Click(sender, e);
                        break;
                    case "SelfPayType":
                        btnSelfPayType_Click(sender, e);
                        break;
                    case "105":
                        bntCouponVerify_Click(sender, e);
                        break;
                    case "610":
                        this.btnChaoDouPay_Click(sender, e);
                        break;
                    case "611":
                        this.btnJTVip_Click(sender, e);
                        break;
                    case "612":
                        this.btnJTScan_Click(sender, e);
                        break;
                    case "609":
                        this.btnXzbPay_Click(sender, e);
                        break;
                    case "617":
                        payWay = "617";
                        this.btnIntegralAmt_Click(sender, e);
                        break;
                    case "ZDH"://自动化
                        this.btnZDPay_Click(sender, e);
                        break;

                    default:
                        MessageBoxEx.Show(this, "暂不支持此支付方式", "", false);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged here, so the stack trace of a failing
                // handler is not kept.
                MILELOR.Utility.Log.WriteLog(typeof(FrmPay), ex.Message);
            }
        }
    }
}
