/*
 * Binds the configured payment types to the labels of the checkout form's payment panel and
 * handles clicks on the payment methods. GetGridStyle loads the type list, clears the per-type
 * flags through HidenOldPayType and shows one label per type; a click on such a label goes through
 * btnPayType_Click, while the dedicated handlers open a scan, token, points or member dialog. Most
 * handlers follow the same order: refuse when isOnCLickXZB is set, work out the amount due with
 * IsSheetRoundStart and GetDaiShouAmt, show it in lblDais, open a dialog, and on OK fill
 * tmpPayable, payId or cardNo before calling Pay. Afterwards payWay returns to "100", the mode the
 * error notices call cash, and IsSheetRoundEnd(false) runs once paid equals payedAmt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Xml.Linq;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL.ShopMall;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.Common;
using EnumSheetType = MILELOR.Cloud.POS.Model.LogType;

namespace MILELOR.Cloud.POS
{
    public partial class FrmPayNew : FrmBaseNew
    {
        #region 方法

        /// <summary>
        /// Fills the payment panel from BizPay.GetPayCardNew by matching labels in pnlPayType to
        /// the Sort-ordered type list through their Tag: the label tagged 1 gets the first type,
        /// tag 2 the second, and so on. Any exception is caught and only its message is logged,
        /// including an index past the end of the list when more labels are tagged than types
        /// exist. In that case labels after the failure stay as they were.
        /// </summary>
        private void GetGridStyle()
        {
            try
            {
                //加载支付列表;
                int controlIndex = 1;
                payTypeList = BizPay.GetPayCardNew(false, false);
                // ls is a separate sorted list used for indexing, so removing bound types from
                // payTypeList further down doesn't shift the positions read from ls.
                var ls = payTypeList.OrderBy(k => k.Sort).ToList();
                if (payTypeList != null && payTypeList.Count > 0)
                {
                    // Hides the fixed buttons and clears every per-type flag first, so only types
                    // present in this list turn their flags back on.
                    this.HidenOldPayType();
                    // controlIndex only advances when a label's Tag equals it, so labels are
                    // matched in the panel's enumeration order. A label whose Tag breaks the 1, 2,
                    // 3 sequence is skipped rather than bound.
                    foreach (var k in pnlPayType.Controls.OfType<LabelExNew>())
                    {
                        if (controlIndex == Utils.ToIntEx(k.Tag))
                        {
                            // A label that is already visible is not rebound, but controlIndex
                            // still advances below, so the type at that position in ls gets no
                            // label.
                            if (!k.Visible)
                            {
                                var PayType = ls[controlIndex - 1];
                                k.Visible = true;
                                k.Text = PayType.CardName;
                                // The label's Name carries the card code, which btnPayType_Click
                                // reads back as payName.
                                k.Name = PayType.CardNo;
                                k.IsPay = PayType.IsPay;
                                k.HotKey = PayType.HotKey;
                                // Each recognised code sets its own availability flag and picks an
                                // icon; for example, code "400" sets zhifubKey and shows its own
                                // image.
                                if (PayType.CardNo == "400")
                                {
                                    zhifubKey = true;
                                    k.Image = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.支付宝1;
                                }
                                else if (PayType.CardNo == "500")
                                {
                                    weiXinKey = true;
                                    k.Image = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.微信;
                                }
                                else if (PayType.CardNo == "502")
                                {
                                    bwPayKwy = true;
                                    k.Image = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.威支付1;
                                }
                                else if (PayType.CardNo == "200")
                                {
                                    vipPayKey = true;
                                    k.Image = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.储值卡1;
                                }
                                else if (PayType.CardNo == "300")
                                {
                                    bankPayKey = true;
                                    k.Image = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.银行卡1;
                                }
                                else if (PayType.CardNo == "101")
                                {
                                    giftTokeKey = true;
                                    k.Image = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.礼券1;
                                }
                                else if (PayType.CardNo == "102")
                                {
                                    vipQianKey = true;
                                    k.Image = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.会员欠款;
                                }
                                else if (PayType.CardNo == "503")
                                {
                                    sfPayKey = true;
                                    k.Image = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.第三方支付;
                                }
                                else if (PayType.CardNo == "105")
                                {
                                    couponVerify = true;
                                    k.Image = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.礼券1;
                                }
                                else if (PayType.CardNo == "610")
                                {
                                    chaodouPay = true;
                                    k.Image = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.礼券1;
                                }
                                else if (PayType.CardNo == "609")
                                {
                                    // Code "609" only sets bwxzb and leaves the label's current
                                    // image unchanged.
                                    bwxzb = true;
                                }
                                else
                                {
                                    // Codes not matched above get the generic token image and set
                                    // no flag.
                                    k.Image = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.无劵号礼券;
                                }
                                // allWidth adds each bound type's Weight plus 10; two types with
                                // weights 80 and 90 add 180.
                                allWidth += PayType.Weight + 10;
                                // Bound types are removed, so afterwards payTypeList holds only
                                // the types that got no label.
                                payTypeList.Remove(PayType);
                            }
                            controlIndex++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayNew), ex.Message);
            }
        }

        /// <summary>
        /// 支付方式付款
        /// </summary>
        private void btnPayType_Click(object sender, EventArgs e)
        {
            // The label's Name is the card code assigned in GetGridStyle.
            payName = (sender as LabelExNew).Name;
            // Codes that convert to 800 or more are treated as configurable types: the real code
            // moves to payWay and payName becomes the fixed key "SelfPayType" before PayTypeALLPay
            // runs. For example "850" gives payWay "850". Lower codes reach PayTypeALLPay with
            // payName still holding the code.
            if (Utils.ToIntEx(payName) >= 800)
            {
                payWay = payName;
                payName = "SelfPayType";
            }
            PayTypeALLPay(sender, e);
        }

        /// <summary>
        /// 隐藏原支付界面
        /// </summary>
        private void HidenOldPayType()
        {
            this.btnBank.Visible = false;
            this.btnBWPay.Visible = false;
            this.btnWeiXin.Visible = false;
            this.bntVipPay.Visible = false;
            // GetGridStyle sets each of these flags again only if its code is in the loaded list,
            // so resetting them here first keeps stale flags from surviving a reload.
            zhifubKey = false;
            weiXinKey = false;
            bwPayKwy = false;
            vipPayKey = false;
            couponVerify = false;//礼券系统号
            vipQianKey = false;
            giftTokeKey = false;
            bankPayKey = false;
            sfPayKey = false;
            chaodouPay = false;
            bwxzb = false;
        }

        /// <summary>
        /// 支付宝付款
        /// </summary>
        private void btnZhifb_Click(object sender, EventArgs e)
        {
            try
            {
                // While isOnCLickXZB is set, the click only resets the selection to "100" and no
                // payment starts.
                if (isOnCLickXZB)
                {
                    SetpayWay("100");
                    return;
                }
                decimal dsAmt = Utils.ToDecimal(lblDais.Text);
                if (dsAmt <= 0) dsAmt = payable;
                // IsSheetRoundStart decides whether GetDaiShouAmt returns the remaining balance
                // payable - payedAmt instead of the amount read from lblDais.
                var isNotRound = IsSheetRoundStart();
                dsAmt = GetDaiShouAmt(isNotRound);
                // The computed amount is written back so the label shows what this payment will
                // collect.
                lblDais.Text = Utils.ToStringEx(dsAmt);
                // A zero or negative amount stops here with payWay reset to "100" and payId
                // cleared; no dialog is opened.
                if (dsAmt <= 0)
                {
                    MessageBoxEx.Show(this, "支付宝支付，付款金额必须大于零！", "", false);
                    this.payWay = "100";
                    this.payId = string.Empty;
                    this.SetpayWay(this.payWay);
                    return;
                }

                this.payWay = "400";
                // FrmPayScan gets the sheet number, the total payable, the amount to collect now
                // and the sale lines; only its payAmt and payId are read back on OK.
                FrmPayScan frp = new FrmPayScan("", "");
                frp.payWay = this.payWay = "400";
                frp.sheetNo = SheetNo;
                frp.Payable = payable;
                frp.payAmt = dsAmt;
                frp.SaleDetail = SaleDetail;
                if (frp.ShowDialog() == DialogResult.OK)
                {
                    // tmpPayable and payId are set before Pay. Afterwards payWay and payId are
                    // cleared so the next payment doesn't reuse them.
                    this.tmpPayable = frp.payAmt;
                    this.payId = frp.payId;

                    this.Pay();
                    this.payWay = "100";
                    this.payId = string.Empty;
                    // SetpayWay receives "400" here even though payWay has already been put back
                    // to "100".
                    this.SetpayWay("400");
                }
                else
                {
                    this.payWay = "100";
                    this.SetpayWay(this.payWay);
                }
                frp.Dispose();
                // IsSheetRoundEnd(false) runs only when rounding was started for this payment and
                // paid now equals payedAmt.
                if (isNotRound && paid == payedAmt)
                {
                    this.IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                // Any exception shows a notice and falls back to payWay "100" with payId cleared,
                // then logs the full exception.
                MessageBoxEx.Show("支付宝付款出现异常，转为现金付款！", "", false);
                this.payId = string.Empty;
                this.payWay = "100";
                this.SetpayWay(this.payWay);
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }

        /// <summary>
        /// 获取要付的现金
        /// </summary>
        /// <returns></returns>
        private decimal GetDaiShouAmt(bool isNotRound)
        {
            // Starts from the amount in lblDais. A zero or negative value falls back to payable,
            // except a negative value during SellWay.退货, which is kept so a return can yield a
            // negative amount. Without rounding, a label of 0 on a normal sale with payable 100
            // gives 100, and a label of -20 on a 退货 sale gives -20.
            decimal dsAmt = Utils.ToDecimal(lblDais.Text);
            if (dsAmt <= 0 && !(sellWay == SellWay.退货 && dsAmt < 0)) dsAmt = payable;
            // With rounding started the label value is discarded and the remaining balance is
            // used: payable 100 with payedAmt 30 gives 70.
            dsAmt = isNotRound ? payable - payedAmt : dsAmt;
            return dsAmt;
        }
        /// <summary>
        /// 微信付款
        /// </summary>
        private void btnBank_Click(object sender, EventArgs e)
        {
            try
            {
                if (isOnCLickXZB)
                {
                    SetpayWay("100");
                    return;
                }
                decimal dsAmt = Utils.ToDecimal(lblDais.Text);
                if (dsAmt <= 0) dsAmt = payable;
                var isNotRound = IsSheetRoundStart();
                dsAmt = GetDaiShouAmt(isNotRound);
                lblDais.Text = Utils.ToStringEx(dsAmt);
                if (dsAmt <= 0)
                {
                    MessageBoxEx.Show(this, "微信支付，付款金额必须大于零！", "", false);
                    this.payWay = "100";
                    this.payId = string.Empty;
                    this.SetpayWay(this.payWay);
                    return;
                }

                // This handler uses code "500" with the same FrmPayScan dialog and additionally
                // passes ScanBarcode.
                this.payWay = "500";
                FrmPayScan frp = new FrmPayScan("", "");
                frp.payWay = this.payWay = "500";
                frp.sheetNo = SheetNo;
                frp.Payable = payable;
                frp.payAmt = dsAmt;
                frp.SaleDetail = SaleDetail;
                frp.ScanBarcode = ScanBarcode;
                if (frp.ShowDialog() == DialogResult.OK)
                {
                    // When the system setting tx_pay is "1", the dialog's own payWay replaces
                    // "500", so Pay runs with whatever code the dialog reports.
                    if (Utils.ToStringEx(BizSystem.GetValue(SysIds.tx_pay)) == "1")
                        payWay = frp.payWay;
                    this.tmpPayable = frp.payAmt;
                    this.payId = frp.payId;
                    this.Pay();
                    this.payWay = "100";
                    this.payId = string.Empty;
                    this.SetpayWay("500");
                }
                else
                {
                    // CancelPayLogs runs before payWay is reset, so it receives the code of the
                    // cancelled payment ("500").
                    this.CancelPayLogs(payWay);
                    this.payWay = "100";
                    this.SetpayWay(this.payWay);
                }
                frp.Dispose();
                if (isNotRound && paid == payedAmt)
                {
                    this.IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("微信付款出现异常，转为现金付款！", "", false);
                // On an exception this handler clears cardNo and returns the selection to "100".
                this.cardNo = string.Empty;
                this.payWay = "100";
                this.SetpayWay(this.payWay);
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }

        /// <summary>
        /// 获取礼券
        /// </summary>
        /// <returns></returns>
        private bool GetVipTokenList(ref List<vip_tokenResult> tList)
        {
            // Returns true only when at least one token is left after the tokens already chosen on
            // this sheet are filtered out. tList is passed by reference and replaced with a new
            // list, so the caller's previous contents are discarded.
            bool isGetSucess = false;
            Stopwatch sw = null;
            try
            {
                sw = new Stopwatch();
                sw.Reset();
                sw.Start();
                tList = new List<vip_tokenResult>();
                var bll = new BizGiftToken();
                vip_tokenParam param = new vip_tokenParam();
                param.softid = SysPara.softid;
                // card_status is sent as a quoted, comma-separated list of statuses.
                param.card_status = "'4','5','6'";
                param.branch_jg = Utils.ToStringEx(SysPara.BranchNo);
                // The query is limited to the current member only when vipInfo has a vip_no;
                // otherwise only softid, status and branch are sent.
                if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no))
                    param.vip_no = vipInfo.vip_no;
                Result ret = bll.GetGiftTokenList(param);
                if (ret.bResult)
                {
                    // A null deserialisation result becomes an empty list, which leads to a false
                    // return.
                    tList = JsonHelp.ToObject<List<vip_tokenResult>>(Utils.ToStringEx(ret.oResult)) ?? new List<vip_tokenResult>();
                    sw.Stop();
                    Log.Debug("运行时间:" + sw.Elapsed.TotalMilliseconds.ToString());
                }
                else
                {
                    // On a failed query tList stays empty, so the method ends with false after
                    // showing the error code.
                    MessageBoxEx.Show("查询礼券失败:可能服务查询失败", "错误代码" + ret.errMsg);
                    isGetSucess = false;
                }
            }
            catch (Exception ex)
            {
                isGetSucess = false;
                Log.WriteLog(typeof(FrmPayNew), ex.Message);
            }
            finally
            {
                //最后把已经选择了礼券过掉
                if (tokenList.Count > 0 && tList != null && tList.Count > 0)
                {
                    // Removes the tokens already in tokenList so a token picked earlier can't be
                    // offered again; with tList A, B, C and tokenList B, the caller gets A and C
                    // and true.
                    foreach (string cardid in tokenList)
                    {
                        var one = tList.FirstOrDefault(t => t.card_id == cardid);
                        if (one != null)
                        {
                            tList.Remove(one);
                        }
                    }
                }
                // This runs in finally, so the result depends only on what is left in tList, even
                // after a caught exception.
                if (tList.Count > 0)
                {
                    isGetSucess = true;
                }
            }
            return isGetSucess;
        }

        /// <summary>
        /// 礼券付款
        /// </summary>
        private void TokenPay()
        {
            try
            {
                // retlist is filled by reference. With nothing to offer the method returns without
                // a notice of its own; a failed query was already reported by GetVipTokenList.
                bool isGetSucess = GetVipTokenList(ref retlist);
                if (!isGetSucess)
                {
                    return;
                }
                // Here the positivity check uses the label or payable value before GetDaiShouAmt
                // recomputes the amount.
                decimal dsAmt = Utils.ToDecimal(lblDais.Text);
                if (dsAmt <= 0) dsAmt = payable;
                if (dsAmt <= 0)
                {
                    MessageBoxEx.Show(this, "礼券支付，付款金额必须大于零！", "", false);
                    return;
                }
                var isNotRound = IsSheetRoundStart();
                dsAmt = GetDaiShouAmt(isNotRound);
                lblDais.Text = Utils.ToStringEx(dsAmt);
                this.payWay = "101";
                // The dialog gets the member, the tokens on offer, the tokens already used and the
                // sale lines; orderAmt caps it at the amount due.
                FrmShoppingToken frp = new FrmShoppingToken(vipInfo, retlist, tokenList, SaleDetail);
                frp.orderAmt = dsAmt;
                frp.checkTokenList = checkTokenList;
                if (frp.ShowDialog() == DialogResult.OK)
                {
                    this.tokenNo = frp.tokenNo;
                    // chgAmt from the dialog, not orderAmt, becomes the amount this token pays.
                    this.tmpPayable = frp.chgAmt;

                    // The token number doubles as cardNo for Pay.
                    this.cardNo = tokenNo;
                    this.isSync = false;

                    // The chosen token is added to checkTokenList before Pay, and that list goes
                    // to the next FrmShoppingToken through checkTokenList.
                    checkTokenList.Add(retlist.Find(t => t.card_id == tokenNo));
                    this.Pay();
                    this.payWay = "100";
                    this.cardNo = string.Empty;
                    this.tokenNo = string.Empty;
                }
                else
                {
                    // Cancelling logs against payWay "101" before it is reset; this handler never
                    // calls SetpayWay.
                    this.CancelPayLogs(payWay);
                    this.payWay = "100";
                    this.cardNo = string.Empty;
                    this.tokenNo = string.Empty;
                }
                frp.Dispose();
                if (isNotRound && paid == payedAmt)
                {
                    this.IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("礼券支付出现异常，转为现金付款！", "", false);
                this.cardNo = string.Empty;
                this.payWay = "100";
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }

        /// <summary>
        /// 传储值卡号
        /// </summary>
        /// <param name="payAmt"></param>
        private void autoVipPay(decimal payAmt)
        {
            try
            {
                decimal dsAmt = Utils.ToDecimal(lblDais.Text);
                // Here POS退货 is exempt both from the fallback to payable and from the positivity
                // check below, so a return can go through with a zero or negative amount.
                if (dsAmt <= 0 && sellWay != MILELOR.Cloud.POS.Model.SellWay.POS退货) dsAmt = payable;
                var isNotRound = IsSheetRoundStart();
                dsAmt = GetDaiShouAmt(isNotRound);
                lblDais.Text = Utils.ToStringEx(dsAmt);
                if (dsAmt <= 0 && sellWay != MILELOR.Cloud.POS.Model.SellWay.POS退货)
                {
                    this.payWay = "100";
                    this.payId = string.Empty;
                    MessageBoxEx.Show(this, "会员支付，付款金额必须大于零！", "", false);
                    return;
                }
                this.payWay = "200";
                // The amount charged is the payAmt argument; dsAmt only decides whether the
                // payment may start.
                this.tmpPayable = payAmt;
                // payId prefers vipInfo.vipin_id and falls back to vip_no when vipInfo is null or
                // vipin_id is empty.
                this.payId = string.IsNullOrEmpty(vipInfo?.vipin_id) ? this.vip_no : vipInfo?.vipin_id;
                this.isSync = false;
                this.cardNo = this.vip_no;
                // vip_no_history and payVipInfo record which member paid this part of the sheet.
                this.vip_no_history = this.vip_no;
                this.payVipInfo = this.vipInfo;
                this.Pay();

                this.payWay = "100";
                this.cardNo = string.Empty;

                //记录会员自动支付日志
                var infolog = new List<pos_log>();
                // The 会员自动支付 log entry, with card number and amount, is written only after Pay
                // returns; if Pay throws, the catch skips it.
                var log = new pos_log { oper_type = Utils.ToStringEx((int)EnumSheetType.会员自动支付),
                    jh_no = SysPara.Jh, sheet_no = SheetNo, oper_id =SysPara.operId, oper_date = DateTime.Now,
                    oper_txt = "储值卡付款：会员卡号：" + this.vip_no + ",支付金额：" + payAmt.ToString() };
                infolog.Add(log);
                BizLog.AddLogs(infolog);
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("自动会员付款出现异常！", "", false);
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }

        /// <summary>
        /// 会员积分抵现
        /// </summary>
        private void btnIntegralAmt_Click(object sender, EventArgs e)
        {
            try
            {
                // Guards run in order: code "617" already used on this sheet, no member, no
                // points, then isOnCLickXZB. Each one resets the selection to "100" and stops.
                if (IsExitsPay("617"))
                {
                    SetpayWay("100");
                    MessageBoxEx.Show("本单已使用了积分抵扣！", "", false);
                    return;
                }
                if (vipInfo == null)
                {
                    SetpayWay("100");
                    MessageBoxEx.Show("请先刷会员卡", "", false);
                    return;
                }
                if (vipInfo.vip_integral <= 0)
                {
                    SetpayWay("100");
                    MessageBoxEx.Show("会员卡【" + vipInfo.vip_no + "】没有积分可抵现", "", false);
                    return;
                }
                if (isOnCLickXZB)
                {
                    SetpayWay("100");
                    return;
                }
                decimal dsAmt = Utils.ToDecimal(lblDais.Text);
                if (dsAmt <= 0) dsAmt = payable;
                var isNotRound = IsSheetRoundStart();
                dsAmt = GetDaiShouAmt(isNotRound);
                lblDais.Text = Utils.ToStringEx(dsAmt);
                // Only POS退货 sales may continue with an amount of zero or less.
                if (dsAmt <= 0 && sellWay != MILELOR.Cloud.POS.Model.SellWay.POS退货)
                {
                    this.payWay = "100";
                    this.payId = string.Empty;
                    this.SetpayWay(this.payWay);
                    MessageBoxEx.Show(this, "积分抵现，付款金额必须大于零！", "", false);
                    return;
                }
                this.payWay = "617";
                // GetIntegralRule gets the member type, the points balance, the amount to pay now
                // and the sheet total. A false bResult shows its errMsg and ends the attempt.
                var retAmtRle = bizVipIntegral.GetIntegralRule(vipInfo.viptype_no, Utils.ToDecimal(vipInfo.vip_integral), dsAmt, payable);
                if (!retAmtRle.bResult)
                {
                    this.cardNo = string.Empty;
                    this.payWay = "100";
                    this.SetpayWay(this.payWay);
                    MessageBoxEx.Show(this, retAmtRle.errMsg, "", false);
                    return;
                }
                // Two dialogs follow each other: FrmVIpIntegralAmtRule picks one rule from
                // retAmtRle.Lst, then FrmVIpIntegralAmtBL works out the deduction from that rule,
                // the points balance and dsAmt. Cancelling either dialog skips the payment.
                using (var frm = new FrmVIpIntegralAmtRule(retAmtRle.Lst))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        var rule = frm.Rule;
                        using (var bl = new FrmVIpIntegralAmtBL(rule, Utils.ToDecimal(vipInfo.vip_integral), dsAmt))
                        {
                            if (bl.ShowDialog() == DialogResult.OK)
                            {
                                var rlt = bl.Result;
                                // The money value goes to tmpPayable and the points spent go to
                                // payId as text; rlt.integral 500 with rlt.amt 5.00 gives
                                // tmpPayable 5.00 and payId "500".
                                tmpPayable = rlt.amt;
                                payId = Utils.ToStringEx(rlt.integral);
                                this.isSync = false;
                                cardNo = vipInfo.vip_no;
                                vip_no_history = vipInfo.vip_no;
                                this.payVipInfo = vipInfo;
                                this.Pay();
                                var log = new pos_log();
                                log.oper_type = Utils.ToStringEx((int)EnumSheetType.积分抵现);
                                log.jh_no = SysPara.Jh;
                                log.oper_id = SysPara.operId;
                                log.sheet_no = this.SheetNo;
                                log.oper_date = DateTime.Now;
                                // The log text records the card, the points deducted, the amount
                                // credited and the rule id.
                                log.oper_txt = string.Format("购买商品，积分抵现，卡号:{0},扣{1},积分抵现：{2}，规则:{3}", cardNo, rlt.integral, rlt.amt, rlt.ruleId);
                                BizLog.AddLog(log);
                                this.cardNo = string.Empty;
                                this.payWay = "100";
                                this.SetpayWay("617");
                            }
                        }
                    }
                }
                // Reached after success and after cancel alike, so payWay ends at "100" and
                // SetpayWay("100") is the last call in both cases.
                this.cardNo = string.Empty;
                this.payWay = "100";
                this.SetpayWay(this.payWay);

            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("积分抵现出现异常，转为现金付款！", "", false);
                this.cardNo = string.Empty;
                this.payWay = "100";
                this.SetpayWay(this.payWay);
                Log.WriteLog(typeof(FrmPayNew), ex);

            }
        }

        /// <summary>
        /// 商场会员付款
        /// </summary>
        private void btnZDPay_Click(object sender, EventArgs e)
        {
            // ItemName is read before the try so the catch can still use it in its notice.
            string ItemName = ZDUnitiy.GetItemname();
            try
            {
                if (isOnCLickXZB)
                {
                    SetpayWay("100");
                    return;
                }
                decimal dsAmt = Utils.ToDecimal(lblDais.Text);
                if (dsAmt <= 0) dsAmt = payable;
                var isNotRound = IsSheetRoundStart();
                dsAmt = GetDaiShouAmt(isNotRound);
                lblDais.Text = Utils.ToStringEx(dsAmt);
                if (dsAmt <= 0 && sellWay != MILELOR.Cloud.POS.Model.SellWay.POS退货)
                {
                    this.payWay = "100";
                    this.payId = string.Empty;
                    this.SetpayWay(this.payWay);
                    MessageBoxEx.Show(this, ItemName+"会员支付，付款金额必须大于零！", "", false);
                    return;
                }

                // PosJustVipCard is used only when the dialog is cancelled.
                string JustVipCard = BizSystem.GetValue(SysIds.PosJustVipCard);//只允许显示卡号

                this.payWay = "200";
                string card_id = string.Empty;
                if (ZDvipinfo != null)
                {
                    // A mall member card_id that starts with "ZD" loses that prefix before it
                    // reaches the dialog and is also written into vip_no: "ZD12345" gives "12345".
                    // Without the prefix, card_id stays empty.
                    string zdCardId = string.IsNullOrEmpty(ZDvipinfo.card_id) ? "" : ZDvipinfo.card_id;
                    if (zdCardId != "" && ZDvipinfo.card_id.StartsWith("ZD"))
                    {
                        vip_no = card_id = zdCardId.Substring(2);
                    }
                }

                FrmZDPayScan frp = new FrmZDPayScan(card_id, "");
                frp.payWay = payWay;
                frp.sheetNo = SheetNo;
                // The dialog gets the payments already in the grid and the cards already used with
                // code "200" on this sheet.
                frp.payDetail = GetPayDetails();
                frp.Payable = payable;
                frp.payAmt = dsAmt;
                frp.isFastVipPay = isFastVipPay;
                // In fast member mode the saved fastVipInfo number and password are passed to the
                // dialog.
                if (isFastVipPay)
                {
                    frp.vip_no = this.fastVipInfo.vip_no;
                    frp.vip_pass = this.fastVipInfo.vip_pass;
                }
                frp.sellWay = sellWay;
                frp.vipinfo = ZDvipinfo;
                frp.HadPayVipInfo = GetPayVipInfo();
                if (frp.ShowDialog() == DialogResult.OK)
                {
                    this.tmpPayable = frp.payAmt;
                    // payId is prefixed with the item name and 会员, and cardNo and vip_no_history
                    // get the "ZD" prefix back that was removed before the dialog.
                    this.payId = ZDUnitiy.GetItemname() + "会员" + frp.payId;
                    this.isSync = false;
                    this.cardNo = "ZD" + frp.vip_no;
                    this.vip_no_history = "ZD" + frp.vip_no;
                    this.zdpayVipInfo = frp.vipinfo;
                    this.Pay();
                    this.payWay = "100";
                    this.cardNo = string.Empty;
                    this.SetpayWay("200");
                }
                else
                {
                    this.CancelPayLogs(payWay);
                    this.cardNo = string.Empty;
                    this.payWay = "100";
                    this.SetpayWay(this.payWay);
                    // With PosJustVipCard "1", a mall member loaded and a non-empty vip_no,
                    // cancelling the dialog also runs btnCancel_Click.
                    if (JustVipCard == "1" && ZDvipinfo != null && !string.IsNullOrEmpty(vip_no))
                    {
                        btnCancel_Click(null, null);
                    }
                }
                // isFastVipPay is cleared on every path after the guards, including the catch, so
                // fast mode covers a single attempt.
                isFastVipPay = false;
                if (isNotRound && paid == payedAmt)
                {
                    this.IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(ItemName + "会员付款出现异常，转为现金付款！", "", false);
                this.cardNo = string.Empty;
                this.payWay = "100";
                this.SetpayWay(this.payWay);
                isFastVipPay = false;
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }

        /// <summary>
        /// 普通会员付款
        /// </summary>
        private void bntVipPay_Click(object sender, EventArgs e)
        {
            try
            {
                if (isOnCLickXZB)
                {
                    SetpayWay("100");
                    return;
                }
                // A server data clear already remembered in SysPara blocks member payment before
                // any network call.
                if (SysPara.ServerDataClear)
                {
                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                    return;
                }
                // The server is asked only when online. A full clear (IsDataClear and IsClearAll
                // both true) is cached in SysPara so later clicks stop at the check above; a null
                // result lets payment continue.
                if (SysPara.Net)
                {
                    DataClearResult result = BizUpdata.IsDataClear();
                    if (result != null)
                    {
                        if (result.IsDataClear && result.IsClearAll)
                        {
                            SysPara.ServerDataClear = true;
                            SysPara.ServerDataClearMsg = result.errMsg;
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg, "", false);
                            return;
                        }
                    }
                }
                string IsPOSTHToSpareAmt = BizSystem.GetValue(SysIds.IsPOSTHToSpareAmt);//退货不允许把金额退到储值卡中  1表示退货退会员储值卡  只能存整数：default: 0，0表示不允许退货退会员储值卡
                // The check applies only to POS退货; every other sell way passes through.
                if (IsPOSTHToSpareAmt == "0" && sellWay == MILELOR.Cloud.POS.Model.SellWay.POS退货)
                {
                    // SetpayWay gets the current payWay here, not "100".
                    SetpayWay(payWay);
                    MessageBoxEx.Show("退货时不允许把金额退到储值卡中", "", false);
                    return;
                }

                decimal dsAmt = Utils.ToDecimal(lblDais.Text);
                if (dsAmt <= 0) dsAmt = payable;
                var isNotRound = IsSheetRoundStart();
                dsAmt = GetDaiShouAmt(isNotRound);
                lblDais.Text = Utils.ToStringEx(dsAmt);
                if (dsAmt <= 0 && sellWay != MILELOR.Cloud.POS.Model.SellWay.POS退货)
                {
                    this.payWay = "100";
                    this.payId = string.Empty;
                    this.SetpayWay(this.payWay);
                    MessageBoxEx.Show(this, "会员支付，付款金额必须大于零！", "", false);
                    return;
                }

                string JustVipCard = BizSystem.GetValue(SysIds.PosJustVipCard);//只允许显示卡号

                this.payWay = "200";
                // FrmPayScan opens with the form's vip_no and vip_pass; fast mode overrides them
                // with fastVipInfo below.
                FrmPayScan frp = new FrmPayScan(vip_no, vip_pass);
                frp.payWay = this.payWay = "200";
                frp.sheetNo = SheetNo;
                frp.payDetail = GetPayDetails();
                frp.Payable = payable;//单份金额
                frp.payAmt = dsAmt;//单份要付
                frp.isFastVipPay = isFastVipPay;
                if (isFastVipPay)
                {
                    frp.vip_no = this.fastVipInfo.vip_no;
                    frp.vip_pass = this.fastVipInfo.vip_pass;
                }
                frp.sellWay = sellWay;
                // HadPayVipInfo lists the cards already used with code "200" on this sheet, taken
                // from GetPayVipInfo.
                frp.HadPayVipInfo = GetPayVipInfo();
                if (frp.ShowDialog() == DialogResult.OK)
                {
                    this.tmpPayable = frp.payAmt;
                    this.payId = frp.payId;
                    this.isSync = false;


                    // The card the dialog actually charged, frp.vip_no, becomes cardNo and
                    // vip_no_history, and may differ from the form's vip_no.
                    this.cardNo = frp.vip_no;
                    this.vip_no_history = frp.vip_no;
                    this.payVipInfo = frp.vipinfo;
                    this.Pay();
                    this.payWay = "100";
                    this.cardNo = string.Empty;
                    this.SetpayWay("200");
                }
                else
                {
                    this.CancelPayLogs(payWay);
                    this.cardNo = string.Empty;
                    this.payWay = "100";
                    this.SetpayWay(this.payWay);
                    // Auto-cancel after a cancelled dialog needs PosJustVipCard "1", a loaded
                    // member whose is_spare is "1", and a non-empty vip_no.
                    if (JustVipCard == "1" && vipInfo != null && vipInfo.is_spare=="1"&& !string.IsNullOrEmpty(vip_no))
                    {
                        btnCancel_Click(null, null);
                    }
                }
                frp.Dispose();
                isFastVipPay = false;
                if (isNotRound && paid == payedAmt)
                {
                    this.IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("会员付款出现异常，转为现金付款！", "", false);
                this.cardNo = string.Empty;
                this.payWay = "100";
                this.SetpayWay(this.payWay);
                isFastVipPay = false;
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }

        /// <summary>
        /// Copies each row of the payment grid into a PayInfo from columns colcard, colpaywayid and
        /// colPayAmt; an empty grid gives an empty list. Both member handlers pass this list to
        /// their dialogs as payDetail.
        /// </summary>
        private List<PayInfo> GetPayDetails()
        {
            List<PayInfo> retLst = new List<PayInfo>();
            foreach (DataGridViewRow row in dgvPayDetail.Rows)
            {
                PayInfo info = new PayInfo();
                info.CardNo = Utils.ToStringEx(row.Cells["colcard"].Value);
                info.PayType = Utils.ToStringEx(row.Cells["colpaywayid"].Value);
                info.Paid = Utils.ToDecimal(row.Cells["colPayAmt"].Value);
                retLst.Add(info);
            }
            return retLst;
        }
        /// <summary>
        /// Collects colcard from every grid row whose colpaywayid is "200", the code both member
        /// handlers pay with. Rows (100, 50.00) and (200, card 8001, 30.00) give ["8001"];
        /// duplicates are kept and rows with other codes are ignored.
        /// </summary>
        private List<string> GetPayVipInfo()
        {
            List<string> retLst = new List<string>();
            foreach (DataGridViewRow row in dgvPayDetail.Rows)
            {
                if (row.Cells["colpaywayid"]!=null && Utils.ToStringEx(row.Cells["colpaywayid"].Value) == "200")
                    retLst.Add(Utils.ToStringEx(row.Cells["colcard"].Value));
            }
            return retLst;
        }
        #endregion


    }
}
