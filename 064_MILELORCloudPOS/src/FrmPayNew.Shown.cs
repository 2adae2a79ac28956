/*
 * Drives what the payment form does right after it opens, and handles several pay buttons. The
 * Shown handler first re-applies any pending discount and rounding to payable. It then tries a
 * group price keyed on the scanned payment code, and replays exchange and preset payments through
 * Pay(false). Next it starts a scan, third-party or bank payment from ScanBarcode, applies a
 * stored payResult, and opens a member-balance flow. The form fields payWay, tmpPayable, payId and
 * cardNo are loaded before each Pay(false) call and reset to "100" or empty afterwards. The button
 * handlers and the grid helpers for the payment detail rows follow the same pattern.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Threading;

namespace MILELOR.Cloud.POS
{
    public partial class FrmPayNew : MILELOR.Cloud.POS.Pub.FrmBaseNew
    {
        /// <summary>
        /// Looks up a group price for the scanned payment code and, when a member type is bound to
        /// the group, recalculates sale lines and payable through the Qyj delegate. Any exception
        /// is only logged, so the form keeps the prices it had before the call.
        /// </summary>
        private void QWJSetVipType()
        {
            string viptype_no = string.Empty;
            string vpaychatname = string.Empty;
            try
            {
                string IsBWPay20QYJ = BizSystem.GetValue(SysIds.IsBWPay20QYJ);
                // All of these must hold: the IsBWPay20QYJ switch is "1", the pay version is
                // "2.0", and ScanBarcode is exactly 18 characters starting with 1, 2 or 5. Any
                // other code skips the lookup without a log entry.
                if (IsBWPay20QYJ == "1" && SysPara.VPayInfo?.bwPayVer == "2.0" && !string.IsNullOrWhiteSpace(ScanBarcode) && ScanBarcode.Length == 18 && (ScanBarcode.StartsWith("1") || ScanBarcode.StartsWith("2") || ScanBarcode.StartsWith("5")))
                {
                    SetupPayInfo setupPay = BizPay.GetPayInfo();
                    var controller = new MILELOR.Cloud.POS.Pay.WPayNew.VPayController();
                    BizVipInfo bizVipInfo = new BizVipInfo();
                    MILELOR.Cloud.POS.Pay.WPay.VPayParam param = new MILELOR.Cloud.POS.Pay.WPay.VPayParam(0);
                    param.qRCode = ScanBarcode;
                    // The ID lookup uses the version read from the pay setup, not
                    // SysPara.VPayInfo, and only ret_code "1" counts as success.
                    var result = controller.GetVWXOpenId(param, setupPay.bwPayVer);
                    if (result.ret_code == "1")
                    {
                        string buyer_qwids = string.IsNullOrEmpty(result.buyer_qwids) ? "" : result.buyer_qwids.Trim();
                        if (buyer_qwids != "")
                        {
                            string[] qwids = buyer_qwids.Split(',');
                            if (qwids.Length > 0)
                            {
                                // Only the first comma-separated entry is used, cut before its
                                // first "="; for "abc=1,def=2" the group ID is "abc".
                                string qid = qwids[0].Substring(0, qwids[0].IndexOf("="));
                                var qwjinfo = bizVipInfo.GetQwVipTypeInfo(SysPara.softid, qid);
                                if (qwjinfo != null)
                                {
                                    viptype_no = qwjinfo.viptype_no;
                                    vpaychatname = qwjinfo.vpaychatname;
                                    #region 群友价测试
                                    // The delegate receives the bound member type, the group name
                                    // and the item controls. Its details replace SaleDetail and
                                    // its disPay becomes the new payable.
                                    if (Qyj != null)
                                    {
                                        var returnVale = Qyj(viptype_no, vpaychatname, ItemControls);
                                        SaleDetail = new List<pos_detail>();
                                        SaleDetail = returnVale.details;
                                        this.payable = returnVale.disPay;

                                        //刷新价格显示
                                        string discountType = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                                        // Modes "3" and "13" round payable with GetPosdecimal and
                                        // keep the cut-off part in roundAmt. If it turned 12.34
                                        // into 12.30, roundAmt would be 0.04 and payable 12.30.
                                        if (discountType == "3" || discountType == "13")
                                        {
                                            decimal tempAmt = BizPrice.GetPosdecimal(this.payable);
                                            roundAmt = this.payable - tempAmt;
                                            payable = tempAmt;
                                        }
                                        // The rounding label adds mlAmt to roundAmt, while
                                        // ShowMLAmt receives roundAmt alone.
                                        lblRoundAmt.Text = UtilityHandler.TryMath(roundAmt + mlAmt);
                                        ShowMLAmt(Utils.ToStringEx(roundAmt));
                                        txtPay.Text = uTotalAmt.sale_amt = uPayAmt.sale_amt = UtilityHandler.ToStrForMat(payable, "0.00");
                                        // mainPayable is reset to the new total, so a later
                                        // discount in the Shown handler starts from the group
                                        // price.
                                        mainPayable = Utils.ToDecimal(uTotalAmt.sale_amt);

                                        // The remaining-amount label is cleared, so handlers that
                                        // read lblDais fall back to payable.
                                        lblDais.Text = "0.00";
                                    }
                                    #endregion
                                }
                                else
                                {
                                    MILELOR.Utility.Log.WriteDebug("获取群友价群ID没有绑定会员分类，付款码：" + ScanBarcode);
                                }
                            }
                        }
                        else
                        {
                            MILELOR.Utility.Log.WriteDebug("获取群友价群ID失败,没有加入群或没有绑定openid，付款码：" + ScanBarcode + ",ret_code:" + result.ret_code + ",ret_info:" + result.ret_info);
                        }
                    }
                    else
                    {
                        MILELOR.Utility.Log.WriteDebug("获取群友价群ID失败，付款码：" + ScanBarcode + ",ret_code:" + result.ret_code + ",ret_info:" + result.ret_info);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }

        /// <summary>
        /// 窗口显示后立即点击 付款
        /// </summary>
        private void FrmPay_Shown(object sender, EventArgs e)
        {
            // Steps run in a fixed order: the discount is re-applied, then the group price,
            // exchange and preset payments, then the scan-driven payment, the stored payResult and
            // the member payment prompts. Each step reads the payable left by the one before.
            try
            {

                // The discount is recalculated on every show, so a form shown again still reflects
                // the discount chosen earlier.
                if (disType != DisType.None)
                {
                    decimal tmp = 0;
                    if (disType == DisType.Discount)
                    {
                        #region 折扣
                        var returnVale = ItemDiscount(disType, disrebate, ItemControls, true);
                        SaleDetail = new List<pos_detail>();
                        SaleDetail = returnVale.details;
                        // The discount is measured from mainPayable. With mainPayable 100 and
                        // disPay 85, disValue and discount are 15 and payable becomes 85.
                        disValue = mainPayable - returnVale.disPay;
                        discount = disValue;

                        //支付金额不重新赋值的话第二次支付的时候还是第一次支付的金额
                        payable = returnVale.disPay;
                        #endregion
                    }
                    else if (disType == DisType.Price)
                    {
                        #region 反变价折扣
                        // tmp is 0 here, so this block runs whenever payable is nonzero. It drops
                        // the price discount, restores payable to mainPayable and rebuilds the
                        // lines with DisType.None.
                        if (tmp != payable)
                        {
                            disValue = mainPayable;
                            discount = 0;
                            disType = DisType.None;
                            payable = disValue;
                            var returnVale = ItemDiscount(disType, disrebate, ItemControls, true);
                            SaleDetail = new List<pos_detail>();
                            SaleDetail = returnVale.details;

                        }
                        #endregion
                    }
                    string discountType = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);

                    // For returns, rounding is skipped unless IsMLByRetGoods is set.
                    if (sellWay == SellWay.Ret && !SysPara.Instance.setupOpSet.IsMLByRetGoods)
                    { }
                    else
                    {
                        if (discountType == "3" || discountType == "13")
                        {
                            decimal tempAmt = BizPrice.GetPosdecimal(this.payable);
                            roundAmt = this.payable - tempAmt;
                            payable = tempAmt;
                        }
                    }
                    lblRoundAmt.Text = UtilityHandler.TryMath(roundAmt + mlAmt);
                    ShowMLAmt(Utils.ToStringEx(roundAmt));
                    string receiptMoenySet = BizSystem.GetValue(SysIds.receiptMoenySet);
                    // With setting "0" the paid box starts at 0.00 and only the total is filled
                    // in. Any other value fills the paid box, the paid amount and the total with
                    // payable.
                    if (receiptMoenySet == "0")
                    {
                        txtPay.Text = "0.00";

                        uTotalAmt.sale_amt = UtilityHandler.TryMath(payable);
                    }
                    else
                        txtPay.Text = uPayAmt.sale_amt = uTotalAmt.sale_amt = UtilityHandler.TryMath(payable);
                    lblDiscount.Text = UtilityHandler.ToStrForMat(Math.Abs(discount), "0.00");
                }

                // Runs after the discount block, so a matched group price overrides the discounted
                // payable and lines.
                QWJSetVipType();


                if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no))
                {
                    //生成二维码时，得到会员消息，会员支付时不需要调余额同步
                    isSync = false;
                }

                GetGridStyle();

                // In an exchange, totalAmt is first booked as a payment. If it exceeds payable,
                // the cashier must confirm refunding the difference; with 120 against 100 the
                // prompt shows 20. Answering No cancels the form before anything is paid.
                if ((sellWay == SellWay.Exc) && totalAmt > 0)
                {
                    if (totalAmt > payable)
                    {
                        var result = MessageBoxEx.Show(this, string.Format("换购金额小于原购货金额，余额：{0}，确认给客户退款吗?", totalAmt - payable), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (result == DialogResult.No)
                        {
                            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                            return;
                        }
                    }
                    payWay = "100";
                    tmpPayable = totalAmt;
                    this.Pay(false);
                    // payWay is set back to "100" after Pay, so later steps do not carry the
                    // exchange pay way.
                    payWay = "100";
                }
                // Each preset payment loads its way, amount, memo, card number and type into the
                // form fields before Pay(false), because Pay reads them from the form. Afterwards
                // they are cleared back to the default.
                if (PosPay != null && PosPay.Count > 0)
                {
                    foreach (var pp in PosPay)
                    {
                        payWay = pp.pay_way;
                        tmpPayable = Utils.ToDecimal(pp.pay_amt);
                        payId = pp.pay_memo;
                        cardNo = pp.card_no;
                        this.paytype = pp.pay_type;
                        this.Pay(false);
                    }
                    payWay = "100";
                    cardNo = string.Empty;
                    this.paytype = string.Empty;
                }


                #region 扫了付款码的付款,自动调用对应IsScanPay参数对应付款方式
                // Only runs when a payment code was scanned. The scan setting comes from the
                // branch value when local pay is on, otherwise from the head-office-aware setting.
                if (!string.IsNullOrWhiteSpace(this.ScanBarcode))
                {
                    bool ismain_shop = BizSystem.GetIsPayHq();
                    string IsScanPay = "";
                    if (SysPara.Instance.setupOpSet.IsUseBwPayLocal)
                        IsScanPay = BizSystem.GetBranchValueNew(SysIds.IsScanPay_Local);
                    else
                        IsScanPay = BizSystem.GetValue(SysIds.IsScanPay, ismain_shop);
                    // Scan pay needs both the IsScanPay switch and pay way "502" to be enabled.
                    // Otherwise the barcode goes to the bank button, and ScanBarcode is cleared
                    // only on the tx_pay path.
                    if (IsScanPay == "1" && BizCommon.GetPosPayWayIsUse("502"))
                    {
                        //...如果当前支付栏有使用会员支付则直接用会员支付
                        if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no) && this.sellWay == SellWay.Sales && SysPara.VipNet)
                        {
                            string spareValue = BizSystem.GetValue(SysIds.IsPaySpareAmt);
                            if (BizCommon.GetPosPayWayIsUse("200") && spareValue == "1")
                            {

                                // retAmt only gates the auto charge, and the amount charged is
                                // worked out again below.
                                var retAmt = vipInfo.spare_amt - vipInfo.least_amt;
                                if (retAmt > 0)
                                {
                                    decimal tmp = 0;
                                    // If the usable balance covers payable, the whole payable is
                                    // charged. Otherwise the usable part is charged. For example,
                                    // payable 50, spare_amt 30 and least_amt 5 charge 25.
                                    if (this.payable <= Utils.ToDecimal(vipInfo.spare_amt) - vipInfo.least_amt)
                                    {
                                        tmp = this.payable;
                                    }
                                    else
                                    {
                                        tmp = Utils.ToDecimal(vipInfo.spare_amt) - vipInfo.least_amt;
                                    }
                                    autoVipPay(tmp);
                                    // Setting ishasVipPay stops the member payment prompts at the
                                    // end of this handler from opening again.
                                    ishasVipPay = true;
                                }
                            }
                        }
                        // The scan payment starts only when isOk is false.
                        if (!this.isOk)
                        {
                            //根据智能化快速规则跳转支付 start
                            if (!SysPara.IsFastPay)
                            {
                                var fastController = new MILELOR.Cloud.POS.Pay.WPayNew.VPayController();
                                // Once the fast check reports true, it is cached in
                                // SysPara.IsFastPay and not queried again.
                                SysPara.IsFastPay = fastController.IsScanfastVisible("35");
                            }

                            if (SysPara.IsFastPay)
                            {
                                MILELOR.Utility.Log.WriteDebug("执行快速支付三方支付");
                                this.btnSFPay_Click(sender, e);
                            }
                            else
                            {
                                // The "WZF" marker is cleared to null before the scan button
                                // handler runs.
                                if (ScanBarcode == "WZF")
                                    ScanBarcode = null;
                                MILELOR.Utility.Log.WriteDebug("执行快速支付威支付");
                                this.btnBWPay_Click(sender, e);
                            }
                        }
                    }
                    //条形码扫描支付
                    else if (Utils.ToStringEx(BizSystem.GetValue(SysIds.tx_pay)) == "1" && BizCommon.GetPosPayWayIsUse("500"))
                    {
                        this.btnBank_Click(sender, e);
                        ScanBarcode = null;
                    }
                    else
                    {
                        this.btnBank_Click(sender, e);
                    }
                }
                #endregion
                // A stored pay result is applied once: intf_type 0 or 2 goes to BWPay, anything
                // else to SFPay. It is then set to null so a later show does not apply it again.
                if (payResult != null)
                {
                    if (payResult.intf_type == 0 || payResult.intf_type == 2)
                    {
                        this.BWPay(this.payResult);
                    }
                    else
                    {
                        this.SFPay(this.payResult);
                    }
                    payResult = null;
                }

                // Member payment prompts open only if no balance was charged automatically above.
                // The fast member pay flag wins; for returns it also needs IsPOSTHToSpareAmt to
                // differ from "0".
                if (!ishasVipPay)
                {
                    if (isFastVipPay && BizCommon.GetPosPayWayIsUse("200"))
                    {
                        if (sellWay == SellWay.Ret)
                        {
                            string IsPOSTHToSpareAmt = BizSystem.GetValue(SysIds.IsPOSTHToSpareAmt);
                            if (IsPOSTHToSpareAmt != "0")
                            {
                                bntVipPay_Click(sender, e);
                            }
                        }
                        else
                        {
                            bntVipPay_Click(sender, e);
                        }
                    }
                    else
                    {
                        // Every prompt below needs a member, a nonzero payable and an enabled pay
                        // way. TokenPay can run first, then at most one of the refund, change or
                        // balance branches runs, tested in that order.
                        if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no) &&
                        BizCommon.GetPosPayWayIsUse("101") && sellWay != SellWay.Ret && payable != 0)
                        {
                            TokenPay();
                        }
                        if (vipInfo != null && vipInfo.retu_amt > 0 && sellWay != SellWay.Ret && BizCommon.GetPosPayWayIsUse("203") && payable != 0) //退款
                        {
                            btnRetuPay();
                        }
                        else if (vipInfo != null && vipInfo.chg_amt > 0 && sellWay != SellWay.Ret && BizCommon.GetPosPayWayIsUse("202") && payable != 0)
                        {
                            //...显示找回余额支付方式界面【TbPay】
                            if (SysPara.Instance.setupOpSet.IsShowVipChangePayForm)
                            {
                                btnChangePay();
                            }
                        }
                        else if (vipInfo != null && vipInfo.is_spare == "1" && ((vipInfo.spare_amt - vipInfo.least_amt) > 0 || sellWay == SellWay.Ret) &&
                            BizCommon.GetPosPayWayIsUse("200") && payable != 0)
                        {
                            if (SysPara.Instance.setupOpSet.IsShowVipPayForm)
                            {
                                //...配置参数：可以使用余额支付【保存选中的支付方式】
                                if (SysPara.Instance.setupOpSet.IsAllowVipPay)
                                {
                                    if (sellWay == SellWay.Ret)
                                    {
                                        string IsPOSTHToSpareAmt = BizSystem.GetValue(SysIds.IsPOSTHToSpareAmt);
                                        if (IsPOSTHToSpareAmt != "0")
                                        { bntVipPay_Click(sender, e); }
                                    }
                                    else
                                    { bntVipPay_Click(sender, e); }
                                }
                                else//...余额不能支付，判断余额是否用完
                                {
                                    // Without IsAllowVipPay, the balance prompt opens only if the
                                    // balance covers payable. Balance 50 against payable 40 opens
                                    // it; against payable 60 it does not.
                                    var retAmt = vipInfo.spare_amt - payable;
                                    if (retAmt >= 0)
                                    {
                                        if (sellWay == SellWay.Ret)
                                        {
                                            string IsPOSTHToSpareAmt = BizSystem.GetValue(SysIds.IsPOSTHToSpareAmt);
                                            if (IsPOSTHToSpareAmt != "0")
                                            { bntVipPay_Click(sender, e); }
                                        }
                                        else
                                        { bntVipPay_Click(sender, e); }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Opens the extra pay type picker with the form's key settings and the xzb flag. On OK the
        /// chosen way becomes payWay and payName, and any code of 800 or above is named
        /// "SelfPayType"; "801", for example, gives that name. The picker's CheckPay is then passed
        /// as sender to PayTypeALLPay. On cancel, cardNo is cleared and payWay goes back to "100".
        /// </summary>
        private void btnPayMore_Click(object sender, EventArgs e)
        {
            try
            {
                if (isOnCLickXZB)
                    return;
                MILELOR.Cloud.POS.Pub.FrmMorePay frm = new MILELOR.Cloud.POS.Pub.FrmMorePay();
                frm.payTypeList = payTypeList;
                frm.zhifubKey = zhifubKey;
                frm.weiXinKey = weiXinKey;
                frm.bwPayKwy = bwPayKwy;
                frm.vipPayKey = vipPayKey;
                frm.vipQianKey = vipQianKey;
                frm.giftTokeKey = giftTokeKey;
                frm.bankPayKey = bankPayKey;
                frm.sfPayKey = sfPayKey;
                frm.xzb = bwxzb;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    payName = payWay = frm.payWay;
                    if (Utils.ToIntEx(payName) >= 800)
                        payName = "SelfPayType";
                    this.PayTypeALLPay(frm.CheckPay, EventArgs.Empty);

                }
                else
                {
                    cardNo = string.Empty;
                    payWay = "100";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 抵用券支付
        /// </summary>
        private void btnChaoDouPay_Click(object sender, EventArgs e)
        {
            // Each guard resets the pay way selection to "100" before returning, so a blocked
            // attempt leaves no half-chosen method behind.
            try
            {
                if (isOnCLickXZB)
                {
                    SetpayWay("100");
                    return;
                }
                if (BizSystem.IsEnableDalneNiaApi() == false)
                {
                    SetpayWay("100");
                    MessageBoxEx.Show(this, "当前不支持抵用券支付，如需使用请联系管理员！");
                    return;
                }
                if (vipInfoDalneNia == null)
                {
                    SetpayWay("100");
                    MessageBoxEx.Show(this, "请先刷【我店】会员再使用抵用券支付！");
                    return;
                }
                // The amount offered is the remaining amount on lblDais, or the full payable when
                // that is zero or below.
                decimal payAmt = Utils.ToDecimal(lblDais.Text);
                if (payAmt <= 0)
                    payAmt = this.payable;
                if (payAmt <= 0)
                {
                    MessageBoxEx.Show(this, "抵用券支付，付款金额必须大于零！");
                    this.payWay = "100";
                    this.payId = string.Empty;
                    SetpayWay(this.payWay);
                    return;
                }
                this.payWay = "610";
                MILELOR.Cloud.POS.Pub.FrmChaoDouPay frm = new MILELOR.Cloud.POS.Pub.FrmChaoDouPay();
                frm.orderAmt = payAmt;
                // The dialog starts with the order amount and the member's can_payamt. The amount
                // it returns in retuAmt becomes tmpPayable for Pay.
                frm.retuAmt = Utils.ToDecimal(vipInfoDalneNia.can_payamt);

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    tmpPayable = frm.retuAmt;
                    // isSync is cleared before Pay, the same as for member payments set up from a
                    // QR code in the Shown handler.
                    isSync = false;
                    this.Pay(false);
                    payWay = "100";
                    SetpayWay(this.payWay);
                }
                else
                {
                    this.payWay = "100";
                    this.cardNo = string.Empty;
                    SetpayWay(this.payWay);
                }
            }
            catch (Exception ex)
            {
                // On any exception the pay way is reset to "100", the way the message calls cash,
                // and the card number is cleared.
                MessageBoxEx.Show("抵用券金额支付出现异常，转为现金付款！");
                cardNo = string.Empty;
                payWay = "100";
                SetpayWay(this.payWay);
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }
        /// <summary>
        /// 获取目前已支付金额
        /// </summary>
        /// <returns></returns>
        private decimal GetPayAnt()
        {
            // Adds up the colPayAmt cell of every row in the payment grid. An empty grid gives 0,
            // and Utils.ToDecimal reads each cell value.
            decimal allPay = 0;
            if (dgvPayDetail.Rows.Count > 0)
            {
                foreach (DataGridViewRow Row in dgvPayDetail.Rows)
                {
                    decimal payAmt = Utils.ToDecimal(Row.Cells["colPayAmt"].Value);
                    allPay += payAmt;
                }
            }
            return allPay;
        }

        /// <summary>
        /// 判断是否有该支付
        /// </summary>
        /// <param name="payway"></param>
        /// <returns></returns>
        private bool IsExitsPay(string payway)
        {
            // Compares each row's colpaywayid cell with the given way and stops at the first
            // match. An empty grid returns false.
            bool ExitsPay = false;
            if (dgvPayDetail.Rows.Count > 0)
            {
                foreach (DataGridViewRow Row in dgvPayDetail.Rows)
                {
                    string payway2 = Utils.ToStringEx(Row.Cells["colpaywayid"].Value);
                    if (payway2 == payway)
                    {
                        ExitsPay = true;
                        break;
                    }
                }
            }
            return ExitsPay;
        }

        /// <summary>
        /// 代金券检验
        /// </summary>
        private void bntCouponVerify_Click(object sender, EventArgs e)
        {
            // The checks run in order: the xzb flag, returns when RetMoenyToSheet is "1", and then
            // a positive amount. The amount is taken from lblDais first, then payable.
            try
            {
                if (isOnCLickXZB)
                {
                    SetpayWay("100");
                    return;
                }
                decimal payAmt = Utils.ToDecimal(lblDais.Text);
                if (payAmt <= 0)
                    payAmt = this.payable;
                if (sellWay == SellWay.Ret && BizLocalSystem.RetMoenyToSheet == "1")
                {
                    MessageBoxEx.Show("抖音券不支持部分退货");
                    SetpayWay("100");
                    return;
                }
                if (payAmt <= 0)
                {
                    MessageBoxEx.Show(this, "抖音券，付款金额必须大于零！");
                    this.payWay = "100";
                    this.payId = string.Empty;
                    SetpayWay(this.payWay);
                    return;
                }
                this.payWay = "105";
                // VCouponVerify fills tmpPayable and payId through ref. Pay(false) only runs if
                // bResult is true, and isCoupon is set first.
                var result = VCouponVerify(operDate, payAmt, ref tmpPayable, ref payId);
                if (result.bResult)
                {
                    isCoupon = true;
                    this.Pay(false);
                    payWay = "100";
                    cardNo = string.Empty;
                    tokenNo = string.Empty;
                    payId = string.Empty;
                    SetpayWay(this.payWay);
                }
                else
                {
                    MessageBoxEx.Show("抖音券核销失败,转为现金付款！");
                    this.payWay = "100";
                    // On failure isCheckPosReceiptTimes is cleared and the thread waits 500 ms
                    // before continuing.
                    isCheckPosReceiptTimes = false;
                    SetpayWay(this.payWay);
                    System.Threading.Thread.Sleep(500);
                }
                // The scanned code is cleared after both success and failure so it is not verified
                // again, but the exception path does not reach this line.
                ScanBarcode = string.Empty;
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(this, "抖音券核销失败，转为现金付款！");
                payId = string.Empty;
                payWay = "100";
                SetpayWay(this.payWay);
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }
    }
}
