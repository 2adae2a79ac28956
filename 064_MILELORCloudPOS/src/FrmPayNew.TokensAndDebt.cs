/*
 * Holds the payment form's handlers for bank card, a device set up with a COM port and baud rate,
 * coupon, member debt, no-number coupon and shop-card tenders, plus member points and device
 * shutdown on close. Each tender handler first returns while isOnCLickXZB marks a device payment
 * in progress. It then takes the amount due from lblDais, payable and GetDaiShouAmt and opens a
 * dialog or starts the device. Before Pay(false) it sets tmpPayable, cardNo or payId and payWay,
 * and afterwards resets them to "100". If IsSheetRoundStart held beforehand and paid equals
 * payedAmt afterwards, IsSheetRoundEnd(false) runs.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Pay;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    public partial class FrmPayNew : FrmBaseNew
    {
        /// <summary>
        /// Reloads the member by exact number and stores the result in vipInfo and VipNo, then
        /// works out points per sale line. The lookup has several early exits: a null or failed
        /// result, blank JSON, or an empty list. Each of these returns before vipInfo changes. When
        /// CheckInetgral rejects the member, vipInfo and VipNo are already updated, but the lines
        /// and master keep their old points.
        /// </summary>
        private void SetVipIntegral(vip_infoResult vipInfoResult)
        {
            Result result = new BizVipInfo().Select(new SechParam()
            {
                softid = SysPara.softid,
                querType = "vipNoEqual",
                querValue = vipInfoResult.vip_no
            });
            if (result == null) return;
            if (!result.bResult) return;
            string str = Utils.ToStringEx(result.oResult);
            if (string.IsNullOrWhiteSpace(str)) return;
            List<vip_infoResult> vipInfoResults = JsonHelp.ToObject<List<vip_infoResult>>(str);
            if (vipInfoResults == null || vipInfoResults.Count <= 0) return;
            vip_infoResult vipInfoResult2 = vipInfoResults.FirstOrDefault();
            vipInfo = vipInfoResult2;
            VipNo = vipInfoResult2.vip_no;
            if (!CheckInetgral(vipInfoResult2)) return;

            // The points spec setting is read once and passed to BizPrice.IsSpecIntegral for each
            // line, so a line's spec type can cancel points on an item that is otherwise marked
            // for points.
            string spec = BizSystem.GetValue(SysIds.ItemIntegral);
            decimal vipIntegral = 0m;
            foreach (var item in this.SaleDetail)
            {
                decimal integral = 0;
                // A line whose item lookup returns null is skipped and keeps whatever vip_integral
                // it already had.
                var i1 = itemInfo.GetItemInfoNew(SysPara.softid,item.item_id.ToStringEx());
                if (i1 == null) continue;
                var integral_rate = i1.integral_rate;
                bool isIntegral = i1.is_integral=="1";
                if (isIntegral) isIntegral = BizPrice.IsSpecIntegral(item.spec_type, spec);
                // A rate of -1 lets BizVipInfo.GetVipIntegral compute points from the item, the
                // member and the line's real amount. A rate of 0 skips the line. A positive rate
                // divides the amount. Any other negative rate assigns 0 points.
                if (integral_rate == -1)
                {
                    if (isIntegral)
                    {
                        integral = BizVipInfo.GetVipIntegral(i1, this.vipInfo, item.real_amt.Value);
                        string str1 = string.Format("商品名称：{0},商品货号：{1}，积分：{2}",
                          i1.item_name, i1.item_subno, integral);
                        poslog.Add(new pos_log()
                        {
                            oper_type = (43).ToStringEx(),
                            item_id = i1.item_id,
                            sheet_no = this.SheetNo,
                            oper_txt = str1
                        });

                    }
                }
                else if (integral_rate == 0)
                {
                    // Unlike the zero-points paths, this continue leaves the line's existing
                    // vip_integral untouched and adds nothing to the total.
                    continue;
                }
                else if (integral_rate > 0)
                {
                    if (isIntegral)
                    {
                        // A fractional rate is only logged; the division below still uses it.
                        if (integral_rate < 1)
                        {
                            integral_rate = i1.integral_rate;
                            Log.WriteLog(typeof(FrmPayNew), "积分率为小数," + integral_rate.ToString());
                        }
                        // Points are the amount divided by the rate, rounded to two places. For
                        // example, 25 at rate 10 gives 2.50.
                        integral = (item.real_amt / integral_rate).ToDecimalRound(2).Value;

                        // Math.Abs makes a negative amount, as on a returned line, yield positive
                        // points: -30 at rate 10 gives -3, stored as 3.
                        integral = Math.Abs(integral_rate <= 0 ? 0 : integral);
                        string str1 = string.Format("商品名称：{0},商品货号：{1}，积分：{2}",
                       i1.item_name, i1.item_subno, integral);
                        poslog.Add(new pos_log()
                        {
                            oper_type = (43).ToStringEx(),
                            item_id = i1.item_id,
                            sheet_no = this.SheetNo,
                            oper_txt = str1
                        });
                    }
                }
                // Lines that reach this point are overwritten, including with 0, so stale points
                // from an earlier call do not survive on them.
                item.vip_integral = integral;
                vipIntegral += integral;
            }
            // The master sheet only receives the total when it exists. The member number written
            // is the reloaded one, not the argument's.
            if (this.master != null)
            {
                master.vip_integral = vipIntegral;
                master.vip_no = vipInfoResult2.vip_no;
            }
        }

        /// <summary>
        /// A member earns points only with is_integral "1" and vip_status "01". A valid_flag other
        /// than "1" (blank included) means no expiry, so the member passes. A flag of "1" requires
        /// a non-empty end_date on or after now.
        /// </summary>
        private bool CheckInetgral(vip_infoResult vipinfo)
        {
            if (vipinfo == null)
            {
                return false;
            }
            try
            {
                if (vipinfo.is_integral == "1" && vipinfo.vip_status == "01")
                {
                    string validFlag = string.IsNullOrEmpty(vipinfo.valid_flag) ? "" : vipinfo.valid_flag.Trim();
                    if (validFlag != "1")
                    {
                        return true;
                    }
                    else
                    {
                        string endDate = string.IsNullOrEmpty(vipinfo.end_date) ? "" : vipinfo.end_date.Trim();
                        if (string.IsNullOrEmpty(endDate)) return false;
                        // If the end date does not parse, .Value throws and the catch below turns
                        // that into false, so an unreadable expiry means no points.
                        DateTime? dTEx = Utils.ToDateTimeEx(endDate);

                        if (DateTime.Now <= dTEx.Value)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }

                return false;
            }

            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayScan), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The base handler runs first. After it, the device is enabled or disabled to match pay
        /// type "609". When enabled, cancel and disconnect run on a background task, so closing the
        /// form does not wait on the port.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            try
            {
                var en= CheckPayTypeEnabled(609.ToStringEx());
                XiaoZhiBaoPayDevice.SetEnabled(en);
                if (en)
                { 
                    System.Threading.Tasks.Task.Factory.StartNew(() => {
                        XiaoZhiBaoPayDevice.CancelPay();
                        XiaoZhiBaoPayDevice.CloseConnect();
                    });
                }        
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            try
            {

            }
            catch { }
            base.OnClosing(e);
        }


        /// <summary>
        /// If a device payment is pending, the click only resets the pay way. Otherwise the amount
        /// due is recomputed and the scan dialog collects the card payment for pay way "300".
        /// </summary>
        private void btnBank_Click_1(object sender, EventArgs e)
        {
            try
            {
                bool isXzYp = isOnCLickXZB; 
                if (isXzYp)
                {
                    SetpayWay("100");
                    return;
                }
                decimal daiShouamt = Utils.ToDecimal(lblDais.Text);
                if (daiShouamt <= 0) daiShouamt = payable;
                // The round state is captured before any payment is booked. After the dialog it
                // decides whether IsSheetRoundEnd(false) runs once the sheet is fully paid.
                bool isNotRound = IsSheetRoundStart();
                daiShouamt = GetDaiShouAmt(isNotRound);
                lblDais.Text = daiShouamt.ToStringEx();
                // A zero or negative amount is refused except when sellWay is SellWay.pay, which
                // lets that mode open the dialog with such amounts.
                if (daiShouamt <= 0 && sellWay != SellWay.pay)
                {
                    payWay = 100.ToStringEx();
                    payId = string.Empty;
                    this.SetpayWay(payWay);
                    MessageBoxEx.Show(this, "银行卡，付款金额必须大于零！", "");
                    return;
                }
                payWay = "300";
                FrmPayScan frmScan = new FrmPayScan(this.vip_no, "");
                // The chained assignment gives the dialog and this form the same pay way string.
                frmScan.payWay = payWay = 300.ToStringEx();
                frmScan.sheetNo = this.SheetNo;
                frmScan.Payable = this.payable;
                frmScan.payAmt = daiShouamt;
                frmScan.sellWay = this.sellWay;
                if (frmScan.ShowDialog() == DialogResult.OK)
                {
                    // The dialog's amount and card id are set just before Pay(false). cardNo and
                    // payWay are reset right after it returns, so the next tender starts from
                    // "100" with no card.
                    this.tmpPayable = frmScan.payAmt;
                    this.cardNo = frmScan.payId;
                    this.Pay(false);
                    payWay = 100.ToStringEx();
                    this.cardNo = string.Empty;
                    SetpayWay(300.ToStringEx());
                }
                else
                {
                    payWay = 100.ToStringEx();
                    SetpayWay(payWay);
                }
                frmScan.Dispose();
                if (isNotRound && this.paid == payedAmt)
                {
                    IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("银行卡付款出现异常，转为现金付款！", "");
                cardNo = string.Empty;
                payWay = 100.ToStringEx();
                SetpayWay(payWay);
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }

        /// <summary>
        /// 是否开启此支付
        /// </summary>
        /// <param name="strPayType"></param>
        /// <returns></returns>
        private bool CheckPayTypeEnabled(string strPayType)
        {
            // The list loads lazily once and is reused afterwards. A failed load returns an empty
            // list, which is not null, so it is not retried and every pay type then reads as
            // disabled.
            if (listPayType == null)
                listPayType = GetPayTypeList();
            // A pay type counts as enabled only when an entry has that CardNo and Show is true.
            return listPayType.Any(x => x.CardNo == strPayType && x.Show);
        }
        /// <summary>
        /// 获得场景业务
        /// </summary>
        /// <returns></returns>
        private List<PayTypeSetUpEx> GetPayTypeList()
        {
            // The food trade takes its list from GetPayCardFood and every other trade from
            // GetPayCardNew. Any exception is logged and yields the empty list.
            List<PayTypeSetUpEx> payList = new List<PayTypeSetUpEx>();
            try
            {
                if (SysPara.Trade == PosTrade.Food)
                {
                    List<PayTypeSetUpEx> lstFood = BizPay.GetPayCardFood(true);
                    payList.AddRange(lstFood);
                }
                else
                {
                    List<PayTypeSetUpEx> lstNew = BizPay.GetPayCardNew(true, false);
                    payList.AddRange(lstNew);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
            return payList;
        }

        /// <summary>
        /// Starts a device payment and polls the port on a background task. isOnCLickXZB marks the
        /// payment as in progress, so a second click, or any other tender button, only resets the
        /// pay way until the flag clears.
        /// </summary>
        public void btnXzbPay_Click(object sender, EventArgs e)
        {
            try
            {
                var en = CheckPayTypeEnabled(609.ToStringEx());
                XiaoZhiBaoPayDevice.SetEnabled(en);
                if (!en)
                {
                    SetpayWay(100.ToStringEx());
                    return;
                }
                if (isOnCLickXZB)
                {
                    SetpayWay(100.ToStringEx());
                    return;
                }
                isOnCLickXZB = true;
                decimal daiShou = Utils.ToDecimal(lblDais.Text);
                // After payable is substituted, a still-negative amount returns silently with the
                // flag cleared. Zero gets past this check, so the next one decides it.
                if (daiShou <= 0) daiShou = payable;
                if (daiShou < 0)
                {
                    isOnCLickXZB = false;
                    return;
                }
                if (daiShou <= 0 && sellWay != SellWay.pay)
                {
                    MessageBoxEx.Show(this, "校园宝支付，付款金额必须大于零！", "");
                    payWay = 100.ToStringEx();
                    payId = string.Empty;
                    this.SetpayWay(payWay);
                    isOnCLickXZB = false;
                    return;
                }
                // This check runs after the zero check, so GetDaiShouAmt only sees amounts that
                // were allowed.
                bool isNotRound = IsSheetRoundStart();
                daiShou = GetDaiShouAmt(isNotRound);
                lblDais.Text = daiShou.ToStringEx();
                string portName = SysPara.Instance.setupOpSet.XzbPortName;
                // An empty port name falls back to COM1, and an empty or "0" rate falls back to
                // 115200.
                if (string.IsNullOrEmpty(portName))
                    portName = "COM1";
                string rate = SysPara.Instance.setupOpSet.XzbRate;
                if (string.IsNullOrEmpty(rate) || rate == "0")
                {
                    rate = "115200";
                }
                // The device takes the amount in whole cents, so 12.34 becomes "1234".
                string Amt = Utils.ToIntEx(daiShou * 100).ToString();
                XiaoZhiBaoPayDevice.SetSetup(portName, rate);
                XiaoZhiBaoPayDevice.Pay(Amt);
                // The poll runs at most 150 times with a 100 ms sleep, so it gives up after about
                // 15 seconds. It stops early when IsCancel is set.
                System.Threading.Tasks.Task.Factory.StartNew(new Action(() =>
                {
                    for (int i = 0; i < 150; i++)
                    {
                        if (IsCancel)
                        {

                            break;
                        }
                        string msg = XiaoZhiBaoPayDevice.GetPortReturn();

                        msg = string.IsNullOrEmpty(msg) ? "" : msg;
                        // A reply starting with "XZB000400" books the polled amount under pay way
                        // "609" and then resets the pay way.
                        if (msg.StartsWith("XZB000400"))
                        {
                            payWay = 609.ToStringEx();
                            tmpPayable = daiShou;
                            this.Pay(false);
                            payWay = 100.ToStringEx();
                            payId = string.Empty;
                            this.SetpayWay(609.ToStringEx());
                            if (isNotRound && this.paid == payedAmt)
                            {
                                IsSheetRoundEnd(false);
                            }
                            break;
                        }
                        else if (msg.StartsWith("XZB000401") && i > 5)
                        {
                            isOnCLickXZB = false;
                            MessageBoxEx.Show("校园卡付款超时");
                            break;
                        }
                        System.Threading.Thread.Sleep(100);

                    }
                    // The flag is cleared on every exit from the loop: success, timeout reply,
                    // cancel or running out of polls.
                    isOnCLickXZB = false;
                }));

            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("校园宝付款出现异常，转为现金付款！", "");
                payId = string.Empty;
                payWay = 100.ToStringEx();
                SetpayWay(payWay);
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }

      
        /// <summary>
        /// Handles a device result event. It clears the in-progress flag, and on success books
        /// e.PayAmt under "609". Unlike the polling path, it calls IsSheetRoundStart after the
        /// payment instead of using a value captured before it. Each failure result shows its own
        /// message, and exceptions are only written to the debug log.
        /// </summary>
        private void Xzb_DoDataReceived(XiaoZhiBaoEventArgs e)
        {
            Log.Debug(e.ToString());
            try
            {
                isOnCLickXZB = false;
                payWay = 100.ToStringEx();
                if (e.Result == XzbResultEnum.Success)
                {
                    payWay = 609.ToStringEx();
                    tmpPayable = e.PayAmt;
                    this.Pay(false);
                    payWay = 100.ToStringEx();
                    payId = string.Empty;
                    if (IsSheetRoundStart() && paid == payedAmt)
                    {
                        IsSheetRoundEnd(false);
                    }
                }
                else if (e.Result == XzbResultEnum.PayOverTime)
                {
                    MessageBoxEx.Show("校园卡付款超时");
                }
                else if (e.Result == XzbResultEnum.Fail)
                {
                    MessageBoxEx.Show("校园卡收款失败");
                }
                else if (e.Result == XzbResultEnum.Unknow)
                {
                    MessageBoxEx.Show("校园卡未知错误");
                }
            }
            catch (Exception ex)
            {
                Log.Debug(ex.Message);
            }
        }

        /// <summary>
        /// Clears the in-progress flag so the other tender buttons work again, then shows the
        /// device's message.
        /// </summary>
        private void Xzb_ErrorReceived(string msg)
        {
            isOnCLickXZB = false;
            MessageBoxEx.Show(msg);
        }

        /// <summary>
        /// Opens the coupon dialog for pay way "101". A server data-clear state blocks the payment.
        /// When online, the server is asked again, and a reply with both IsDataClear and IsClearAll
        /// latches SysPara.ServerDataClear, so later clicks show the message without a network
        /// call.
        /// </summary>
        private void btnToken_Click(object sender, EventArgs e)
        {
            try
            {
                if (isOnCLickXZB)
                {
                    SetpayWay(100.ToStringEx());
                    return;
                }
                if (SysPara.ServerDataClear)
                {
                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                    return;
                }
                if (SysPara.Net)
                {
                    var res = BizUpdata.IsDataClear();
                    if (res != null)
                    {
                        if (res.IsDataClear && res.IsClearAll)
                        {
                            SysPara.ServerDataClear = true;
                            SysPara.ServerDataClearMsg = res.errMsg;
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                    }
                }
                decimal daiShouamt = Utils.ToDecimal(lblDais.Text);
                if (daiShouamt <= 0) daiShouamt = payable;
                // Unlike the bank handler, coupons refuse a zero or negative amount in every sell
                // way.
                if (daiShouamt <= 0)
                {
                    payWay = 100.ToStringEx();
                    payId = string.Empty;
                    SetpayWay(payWay);
                    MessageBoxEx.Show(this, "礼券支付，付款金额必须大于零！", "");
                    return;
                }
                bool isNotRound = IsSheetRoundStart();
                daiShouamt = GetDaiShouAmt(isNotRound);
                lblDais.Text = daiShouamt.ToStringEx();
                if (tokenList.Count > 0)
                {
                    //从校验结果中剔除本次输入的礼券
                    if (retlist != null && retlist.Count > 0)
                    {
                        foreach (var cardid in tokenList)
                        {
                            // Only the first entry matching each entered id, by card_id or
                            // cp_barcode, is removed.
                            vip_tokenResult vipToken = retlist.FirstOrDefault(t => t.card_id == cardid || t.cp_barcode == cardid);
                            if (vipToken != null)
                            {
                                retlist.Remove(vipToken);
                            }
                        }
                    }
                }
                payWay = 101.ToStringEx();
                FrmShoppingToken frmScan = new FrmShoppingToken(this.vipInfo, retlist, tokenList, this.SaleDetail);
                frmScan.orderAmt = daiShouamt;
                frmScan.checkTokenList = checkTokenList;
                if (frmScan.ShowDialog() == DialogResult.OK)
                {
                    this.tokenNo = frmScan.tokenNo;
                    tmpPayable = frmScan.chgAmt;
                    this.cardNo = tokenNo;
                    vip_no_history = this.vipInfo != null ? this.vipInfo.vip_no : "";
                    this.isSync = false;
                    // The coupon used is added to checkTokenList. The retlist entry is used when
                    // tokenNo matches a card_id there. Otherwise the dialog's token object is
                    // used, and nothing is added if that is null. This lookup matches card_id
                    // only, not cp_barcode.
                    if (retlist == null || retlist.Find(t => t.card_id == tokenNo) == null)
                    {
                        if (frmScan.token != null)
                        {
                            checkTokenList.Add(frmScan.token);
                        }
                    }
                    else
                    {
                        checkTokenList.Add(retlist.Find(t => t.card_id == tokenNo));
                    }
                    // payId carries the coupon's face value text into the recorded payment.
                    // tmpPayable, from chgAmt, is the amount applied.
                    payId = "礼券面值:" + frmScan.tokenValue.ToStringEx();


                    this.Pay(false);
                    payWay = 100.ToStringEx();
                    this.cardNo = string.Empty;
                    tokenNo = string.Empty;
                    payId = string.Empty;
                    SetpayWay(payWay);
                }
                else
                {
                    payWay = 100.ToStringEx();
                    this.cardNo = string.Empty;
                    tokenNo = string.Empty;
                    SetpayWay(payWay);
                }
                frmScan.Dispose();
                if (isNotRound && this.paid == payedAmt)
                {
                    IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("礼券支付出现异常，转为现金付款！", "");
                cardNo = string.Empty;
                payWay = 100.ToStringEx();
                SetpayWay(payWay);
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }
        /// <summary>
        /// Returns the payments recorded for a sheet. The local store comes first, and the online
        /// lookup runs only when that comes back null or empty. A failed online result leaves the
        /// local value in place. The return is never null: a missing list becomes an empty one.
        /// </summary>
        private List<pos_pay> GetposPay(string sheetNo)
        {
            var sqllist = BizPay.Select(sheetNo);
            if (sqllist == null || sqllist.Count == 0)
            {
                var res = bizSale.GetOnLinepospay(sheetNo);
                if (res.bResult)
                {
                    sqllist = res.Lst;
                }

            }
            if (sqllist == null) sqllist = new List<pos_pay>();

            return sqllist;
        }
        /// <summary>
        /// Books a member-debt payment under pay way "102" after checks that differ for refunds of
        /// an earlier sheet and for ordinary sales. A cancelled dialog can hand over to the
        /// stored-value handler.
        /// </summary>
        private void btnvipDebt_Click(object sender, EventArgs e)
        {
            try
            {
                if (isOnCLickXZB)
                {
                    SetpayWay(100.ToStringEx());
                    return;
                }

                if (SysPara.ServerDataClear)
                {
                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                    return;
                }
                if (SysPara.Net)
                {
                    var res = BizUpdata.IsDataClear();
                    if (res != null)
                    {
                        if (res.IsDataClear && res.IsClearAll)
                        {
                            SysPara.ServerDataClear = true;
                            SysPara.ServerDataClearMsg = res.errMsg;
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                    }
                }
                decimal daiShouamt = Utils.ToDecimal(lblDais.Text);
                // A zero or negative amount is replaced by payable, except that a negative amount
                // in SellWay.pay is kept. For example, "-50" in that mode stays -50, while "0" on
                // a sale with payable 80 becomes 80.
                if (daiShouamt <= 0 && !(this.sellWay == SellWay.pay && daiShouamt < 0)) daiShouamt = payable;
                if (this.sellWay == SellWay.pay && (Utils.ToStringEx(this.OrgSheetNo,true)!="")//退货使用会员欠款支付，只能全额冲抵退货小票
                    )
                {
                    // The original sheet's payments are loaded to see whether it was paid by
                    // member debt, pay way "102".
                    var sqllist = GetposPay(OrgSheetNo);
                    var listpospayVipCredit = sqllist.FindAll(p => p.pay_way == "102");
                    if (listpospayVipCredit?.Count> 0) {
                        //如果运行会员欠款退款 还款的金额不能大于欠款
                        if (!SysPara.Instance.setupOpSet.AllowReVipDebt)
                        {
                            // With AllowReVipDebt off, a refund cannot reduce debt, so a negative
                            // or zero amount is refused even when the original sheet used debt.
                            if (daiShouamt <=0)
                            {
                                payWay = 100.ToStringEx();
                                payId = string.Empty;
                                this.SetpayWay(payWay);
                                MessageBoxEx.Show(this, "会员欠款，金额必须大于零！", "");
                                return;
                            }
                        }
                        else
                        {
                            //如果是组合付款需要判断欠款金额是否大于退款金额
                            if (sqllist.Count != listpospayVipCredit.Count)
                            {
                                payWay = 100.ToStringEx();
                                payId = string.Empty;
                                this.SetpayWay(payWay);
                                MessageBoxEx.Show(this, "会员欠款，组合支付不允许冲抵欠款！", "");
                                return;
                            }
                            else {
                                rp_vipdebtParam vipParam = new rp_vipdebtParam();
                                vipParam.softid = SysPara.softid;
                                vipParam.vip_no = vipInfo.vip_no;
                                Result r = new BizVipInfo().SelectVipDebt(vipParam);
                                if (r.bResult)
                                {
                                    decimal alDebt = Utils.ToDecimal(r.oResult);
                                    // The member's current debt must cover the refund. For
                                    // example, debt 30 with an amount of -50 is refused because 30
                                    // < 50.
                                    if (alDebt < Math.Abs(daiShouamt))
                                    {
                                        payWay = 100.ToStringEx();
                                        payId = string.Empty;
                                        this.SetpayWay(payWay);
                                        MessageBoxEx.Show(this, "会员欠款已还款，无法再冲抵会员欠款"); 
                                        return;
                                    }
                                }
                                else
                                {
                                    payWay = 100.ToStringEx();
                                    payId = string.Empty;
                                    this.SetpayWay(payWay);
                                    MessageBoxEx.Show(this, "查询会员欠款出错:" + r.errMsg);
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (daiShouamt <= 0)
                        {
                            payWay = 100.ToStringEx();
                            payId = string.Empty;
                            this.SetpayWay(payWay);
                            MessageBoxEx.Show(this, "会员欠款，金额必须大于零！", "");
                            return;
                        }
                    }
                }
                else
                {
                    if (daiShouamt <= 0)
                    {
                        payWay = 100.ToStringEx();
                        payId = string.Empty;
                        this.SetpayWay(payWay);
                        MessageBoxEx.Show(this, "会员欠款，金额必须大于零！", "");
                        return;
                    }
                }
                decimal alDebt2;
                // VipDebtCertain shows its own message on each failure, so this only resets the
                // pay way. Its alDebt output is the current debt passed to the dialog.
                bool isVipDebt = VipDebtCertain(out alDebt2);
                if (isVipDebt == false)
                {
                    payWay = 100.ToStringEx();
                    SetpayWay(payWay);
                    return;
                }
                bool isNotRound = IsSheetRoundStart();
                daiShouamt = GetDaiShouAmt(isNotRound);
                lblDais.Text = daiShouamt.ToStringEx();

                payWay = 102.ToStringEx();
                FrmVipDebt frmVipDebt = new FrmVipDebt(vipInfo);
                frmVipDebt.orderAmt = daiShouamt;
                frmVipDebt.alDebt = alDebt2;
                frmVipDebt.sellWay = this.sellWay;
                if (frmVipDebt.ShowDialog() == DialogResult.OK)
                {
                    // DebtCount counts debt payments on this order. VipDebtCertain refuses any
                    // further one once it is above zero.
                    DebtCount++;
                    this.tmpPayable = frmVipDebt.chgAmt;
                    this.cardNo = vipInfo.vip_no;
                    vip_no_history = vipInfo.vip_no;
                    this.isSync = false;
                    this.Pay(false);
                    payWay = 100.ToStringEx();
                    this.cardNo = string.Empty;
                    this.SetpayWay(102.ToStringEx());
                }
                else
                {
                    // On cancel, the stored-value handler is tried next when the member has
                    // is_spare "1" and either money above the minimum or a refund in progress. For
                    // example, spare_amt 100 and least_amt 20 leave 80 > 0, so it switches.
                    if (vipInfo != null && vipInfo.is_spare == "1"
                        && (vipInfo.spare_amt - vipInfo.least_amt > 0m || this.sellWay == SellWay.pay)) //退货可以使用会员储值退款
                    {
                        bntVipPay_Click(null, null);
                    }
                    else
                    {
                        payWay = 100.ToStringEx();
                        this.cardNo = string.Empty;
                        SetpayWay(payWay);
                    }
                }
                if (isNotRound && this.paid == payedAmt)
                {
                    IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("会员欠款支付出现异常，转为现金付款！", "");
                cardNo = string.Empty;
                payWay = 100.ToStringEx();
                SetpayWay(payWay);
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }

        /// <summary>
        /// 会员欠款资格确认
        /// </summary>
        /// <param name="alDebt">当前会员欠款额度</param>
        /// <returns>当前会员欠款资格是否通过</returns>
        private bool VipDebtCertain(out decimal alDebt)
        {
            bool result = false;
            alDebt = 0;
            if (vipInfo == null)
            {
                MessageBoxEx.Show(this, "会员信息为空,不允许会员欠款支付!");
                return result;
            }
            if (vipInfo.can_credit == "0")
            {
                MessageBoxEx.Show(this, "当前会员不允许欠款支付!");
                return result;
            }
            if (vipInfo.credit_amt <= 0)
            {
                MessageBoxEx.Show(this, "当前会员信誉额度不足，不允许会员欠款支付!");
                return result;
            }
            if (DebtCount > 0)
            {
                MessageBoxEx.Show(this, "一个订单不允许多次会员欠款");
                return result;
            }

            BizVipInfo vipbiz = new BizVipInfo();
            rp_vipdebtParam param = new rp_vipdebtParam();
            param.softid = Utils.ToIntEx(SysPara.softid);
            param.vip_no = vipInfo.vip_no;
            Result r = vipbiz.SelectVipDebt(param);
            if (r.bResult)
            {
                alDebt = Utils.ToDecimal(r.oResult);
                return result = true;
            }
            else
            {
                MessageBoxEx.Show("会员欠款失败:可能服务查询失败", "错误代码" + r.errMsg);
                return result;
            }

        }

        /// <summary>
        /// Books a coupon without a number under pay way "103". No cardNo is set, so the face value
        /// and coupon type number are recorded only through payId.
        /// </summary>
        private void btnNoNumToken_Click(object sender, EventArgs e)
        {
            try
            {
                if (isOnCLickXZB)
                {
                    SetpayWay(100.ToStringEx());
                    return;
                }
                decimal daiShouamt = Utils.ToDecimal(lblDais.Text);
                if (daiShouamt <= 0) daiShouamt = payable;
                if (daiShouamt <= 0)
                {
                    payWay = 100.ToStringEx();
                    payId = string.Empty;
                    SetpayWay(payWay);
                    MessageBoxEx.Show(this, "无券号礼券支付，付款金额必须大于零！", "");
                    return;
                }
                bool isNotRound = IsSheetRoundStart();
                daiShouamt = GetDaiShouAmt(isNotRound);
                lblDais.Text = daiShouamt.ToStringEx();
                payWay = 103.ToStringEx();
                FrmNoNumToken frmNoNumToken = new FrmNoNumToken();
                frmNoNumToken.orderAmt = daiShouamt;
                if (frmNoNumToken.ShowDialog() == DialogResult.OK)
                {
                    tmpPayable = frmNoNumToken.chgAmt;
                    isSync = false;
                    payId = "礼券面值:" + frmNoNumToken.tokenValue.ToStringEx() + " 礼券类型编号:" + frmNoNumToken.cpType;
                    this.Pay(false);
                    payWay = 100.ToStringEx();
                    payId = string.Empty;
                    SetpayWay(payWay);
                }
                else
                {
                    payWay = 100.ToStringEx();
                    this.cardNo = string.Empty;
                    tokenNo = string.Empty;
                    SetpayWay(payWay);
                }
                frmNoNumToken.Dispose();
                if (isNotRound && this.paid == payedAmt)
                {
                    IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("礼券支付出现异常，转为现金付款！", "");
                cardNo = string.Empty;
                payWay = 100.ToStringEx();
                SetpayWay(payWay);
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }
        /// <summary>
        /// Opens the shop-card dialog for pay way "104" with the sale lines, sheet number and
        /// current payment details. On OK, the dialog's card number goes to tokenNo and cardNo, and
        /// its discount amount becomes the amount paid.
        /// </summary>
        private void btnShopBabyToken_Click(object sender, EventArgs e)
        {
            try
            {
                if (isOnCLickXZB)
                {
                    SetpayWay(100.ToStringEx());
                    return;
                }
                decimal daiShouamt = Utils.ToDecimal(lblDais.Text);
                if (daiShouamt <= 0) daiShouamt = payable;
                if (daiShouamt <= 0)
                {
                    payWay = 100.ToStringEx();
                    payId = string.Empty;
                    SetpayWay(payWay);
                    MessageBoxEx.Show(this, "店宝贝卡券支付，付款金额必须大于零！", "");
                    return;
                }
                bool isNotRound = IsSheetRoundStart();
                daiShouamt = GetDaiShouAmt(isNotRound);
                lblDais.Text = daiShouamt.ToStringEx();
                payWay = 104.ToStringEx();
                FrmPayScanShopBaby frmScan = new FrmPayScanShopBaby();
                frmScan.detailList = SaleDetail;
                frmScan.sheetNo = SheetNo;
                // GetPayDetails is taken before the dialog opens, so the dialog sees the payments
                // made up to this click.
                frmScan.payDetail = GetPayDetails();
                if (frmScan.ShowDialog() == DialogResult.OK)
                {
                    tokenNo = frmScan.card_no;
                    tmpPayable = frmScan.discountAmt;
                    this.cardNo = tokenNo;
                    isSync = false;
                    this.Pay(false);
                    payWay = 100.ToStringEx();
                    payId = string.Empty;
                    this.cardNo = string.Empty;
                    tokenNo = string.Empty;
                    this.SetpayWay(104.ToStringEx());
                }
                else
                {
                    payWay = 100.ToStringEx();
                    this.cardNo = string.Empty;
                    tokenNo = string.Empty;
                    SetpayWay(payWay);
                }
                if (isNotRound && this.paid == payedAmt)
                {
                    IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("店宝贝卡券支付出现异常，转为现金付款！", "");
                cardNo = string.Empty;
                payWay = 100.ToStringEx();
                SetpayWay(payWay);
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }
    }
}
