/*
 * Builds the payment-type button strip from the configured pay cards and routes button clicks and
 * hot keys to the matching payment flows. The voucher and coupon flows share one pattern: they
 * work out the amount still due from lblDais or payable, set payWay, open a dialog, and on OK set
 * tmpPayable, payId or cardNo and call Pay. Vpay builds a scan-code request through GetVPayParam
 * and SetGoodsDetail and turns the returned ret_code and pay_status into a Result. It also writes
 * pos_log entries, stores the payment record and may start member registration through
 * RegisterVPayVip. All of these flows share form state such as payWay, payId, tmpPayable, isListen
 * and the per-card key flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pub;
using System.Diagnostics;
using MILELOR.Cloud.POS.ResourcesEx;


namespace MILELOR.Cloud.POS
{
    public partial class FrmPay
    {

        #region 支付键
        /// <summary>
        /// Set when a configured card has number "610" in GetGridStyle, and cleared by
        /// HidenOldPayType.
        /// </summary>
        private bool chaodouPay;
        /// <summary>
        /// True when the last successful scan payment reported a ticket_apply value of 1 or more;
        /// Vpay and DoAddVPayInfo both set it.
        /// </summary>
        private bool isVPayUseElectronTickt = false;
        /// <summary>
        /// String form of the pay_type from the last successful scan payment; it stays "0" until
        /// one succeeds.
        /// </summary>
        private String vpayType = "0";
        #endregion

        public MILELOR.Pay.Model.PayResultNew payResult { get; set; } //威支付结果


        #region  界面根据支付类型生成

        /// <summary>
        /// Read only by RegisterVPayVip: when the member lookup fails, it decides whether points go
        /// to the looked-up member or to the current vipInfo.
        /// </summary>
        private bool ishasVipPay = false;

        /// <summary>
        /// 显示支付方式
        /// </summary>
        /// <returns></returns>
        private void GetGridStyle()
        {
            try
            {
                #region 支付类型

                // Returns early when no cards are configured, so the old buttons stay as they were
                // and no flag is reset.
                List<PayTypeSetUpEx> allPay = BizPay.GetPayCardNew(false);
                if (allPay == null || allPay.Any() == false) return;
                // Hides the fixed buttons and clears every per-card flag first, so that only cards
                // found in this pass turn their flag back on.
                HidenOldPayType();
                foreach (Bntex ctrl in pnlPayType.Controls.OfType<Bntex>())
                {
                    // Matches a card to a button when the card's Sort equals the button's Tag read
                    // as an integer; if several cards share a Sort, the first in list order wins.
                    var d = allPay.OrderBy(k => k.Sort).FirstOrDefault(x => x.Sort == Utils.ToIntEx(ctrl.Tag));
                    // A button with no matching card keeps its current state and adds nothing to
                    // the width total.
                    if (d == null) continue;
                    ctrl.Visible = true;
                    ctrl.ButtonText = d.CardName;
                    // The button Name carries the card number, and click and hot-key handling
                    // later read it as the pay code.
                    ctrl.Name = d.CardNo;
                    ctrl.IsPay = d.IsPay;
                    ctrl.Width = d.Weight;
                    ctrl.HotKey = d.HotKey;
                    ctrl.CardNo = d.CardNo;
                    switch (d.CardNo)
                    {
                        case "400"://支付宝
                            zhifubKey = true;
                            break;
                        case "500"://微信
                            weiXinKey = true;
                            break;
                        case "502"://筑诚付
                            bwPayKwy = true;
                            break;
                        case "200":
                            vipPayKey = true;
                            break;
                        case "300":
                            bankPayKey = true;
                            break;
                        case "101":
                            giftTokeKey = true;
                            break;
                        case "102":
                            vipQianKey = true;
                            break;
                        case "503"://随行付
                            sfPayKey = true;
                            break;
                        case "105":
                            couponVerify = true;//优惠券验证
                            break;
						case "610":
                            chaodouPay = true;
                            break;
                    }
                    // Adds to the allWidth field, which this method does not reset, so the layout
                    // below uses the running total.
                    allWidth += d.Weight;
                }
                // The space left over is split between the two side panels. Example: allWidth 500
                // gives space 257 and w 128, so pnlLeft is 122 wide, pnlRight 133 and pnlPayType
                // 259.
                int space = 757 - allWidth;
                int w = space / 2;
                pnlLeft.Size = new Size(w - 6, 77);
                pnlRight.Size = new Size(w + 5, 77);
                pnlPayType.Size = new Size(space + 2, 77);
                #endregion
            }
            catch (Exception ex)
            {
                // A failure here is only logged, so the panels keep whatever sizes were set before
                // the exception.
                Log.WriteLog(GetType(), "设置所有支付方式的宽度出错。" + ex.Message);
            }
        }
        private void btnPayType_Click(object sender, EventArgs e)
        {
            // The card number stored in the button Name becomes payName for the shared handler.
            payName = ((Bntex)sender).Name;

            // Numeric codes of 800 or more all share the single name "SelfPayType"; for example,
            // "801" becomes "SelfPayType", while "400" is passed on unchanged.
            if (Utils.ToIntEx(payName) >= 800 && payName != "609")
            {
                payName = "SelfPayType";
            }
            PayTypeALLPay(sender, e);

        }
           /// <summary>
        /// 各银行间支付方式
        /// </summary>
        private void btnSelfPayType_Click(object sender, EventArgs e)
        {
            // Bank-card selection is cleared before this button's own state is toggled.
            SetBankCardsCheckState(false, true);

            if (sender is Bntex)
            {
                Bntex btn = sender as Bntex;
                // The "choice" background image marks the selected button. A first click selects
                // it and sets payWay to its card number; a second click removes the image and sets
                // payWay back to "100".
                if (btn.BackgroundImage == null)
                {
                    btn.BackgroundImage = ResourcesEx.Properties.Resources.choice;
                    payWay = btn.Name;
                    ReSetEraseZero();
                }
                else
                {
                    btn.BackgroundImage = null;
                    payWay = "100";
                    SetpayWay(payWay);
                }
            }
        }

        /// <summary>
        /// Compares the key with each button's HotKey, ignoring case. A matching button runs its
        /// flow, and every other button has its selection image removed.
        /// </summary>
        private void SetHotKey(string hotKey)
        {
            foreach (Bntex ctrl in pnlPayType.Controls.OfType<Bntex>())
            {
                string tag = ctrl.HotKey;
                string cardNo = ctrl.Name;
                if (tag.ToUpper() == hotKey.ToUpper())
                {
                    // Card numbers 103, 503, 611 and 612 open their own dialog flows instead of
                    // toggling a selection.
                    if (cardNo == "103")
                    {
                        btnNoNumToken_Click(null, null);
                    }
                    else if (cardNo == "503")
                    {
                        btnSFPay_Click(null, null);
                    }
                    else if (cardNo == "611") btnJTVip_Click(null, null);
                    else if (cardNo == "612") btnJTScan_Click(null, null);
                    else
                    {
                        // Works like a click on btnSelfPayType_Click, but does not call
                        // ReSetEraseZero when selecting.
                        if (ctrl.BackgroundImage == null)
                        {
                            ctrl.BackgroundImage = ResourcesEx.Properties.Resources.choice;
                            payWay = ctrl.Name;
                        }
                        else
                        {
                            ctrl.BackgroundImage = null;
                            payWay = "100";
                            SetpayWay(payWay);
                        }
                    }
                }
                else
                {
                    ctrl.BackgroundImage = null;
                }
            }
            // Runs after the loop, so bank-card selection is cleared whether or not any hot key
            // matched.
            SetBankCardsCheckState(false);
        }

        /// <summary>
        /// 隐藏旧的支付方式按纽
        /// </summary>
        private void HidenOldPayType()
        {
            UIHelper.SetControlVisible(btnBank, false, false);
            UIHelper.SetControlVisible(btnBWPay, false, false);
            UIHelper.SetControlVisible(btnZhifb, false, false);
            UIHelper.SetControlVisible(btnvipDebt, false, false);
            UIHelper.SetControlVisible(btnWeiXin, false, false);
            UIHelper.SetControlVisible(btnToken, false, false);
            UIHelper.SetControlVisible(bntVipPay, false, false);
            zhifubKey = false;
            weiXinKey = false;
            bwPayKwy = false;
            couponVerify = false;
            vipPayKey = false;
            vipQianKey = false;
            giftTokeKey = false;
            bankPayKey = false;
            sfPayKey = false;
			chaodouPay = false;
        }

        #endregion

        #region 无券号礼券（不输入券号，直接抵消额）
        /// <summary>
        /// 无券号礼券
        /// </summary>
        private void btnNoNumToken_Click(object sender, EventArgs e)
        {
            try
            {
                //创建银行卡列表
                SetBankCardsCheckState(false, true);

                // Keyboard listening is switched off while the dialog is open. The cancel and
                // exception paths switch it back on; the success path leaves that to Pay and
                // ResetPayWayId.
                isListen = false;
                decimal daiShouAmt = Utils.ToDecimal(lblDais.Text);
                // The amount due falls back to payable when the label shows zero or less; if both
                // are zero or less, the payment is refused.
                if (daiShouAmt <= 0) daiShouAmt = payable;
                if (daiShouAmt <= 0)
                {
                    ResetPayWayId();
                    MessageBoxEx.Show(this, "无券号礼券支付，付款金额必须大于零！", "", false);
                    return;
                }
                bool IsStart = IsSheetRoundStart();
                // Recomputes the amount using the round-start state, and writes the result to the
                // label before the dialog reads it.
                daiShouAmt = GetDaiShouAmt(IsStart);
                lblDais.Text = Utils.ToStringEx(daiShouAmt);
                payWay = "103";
                FrmNoNumToken f = new FrmNoNumToken();
                f.orderAmt = daiShouAmt;
                if (UIHelper.FormShowDialog(f) == DialogResult.OK)
                {
                    // chgAmt from the dialog becomes the amount Pay settles, and payId keeps the
                    // voucher's face value and type as the payment's description.
                    tmpPayable = f.chgAmt;
                    isSync = false;
                    payId = "礼券面值:" + Utils.ToStringEx(f.tokenValue) + " 礼券类型编号:" + f.cpType;
                    Pay(false);
                    ResetPayWayId();
                }
                else
                {
                    ResetPayWayCardNo();
                    tokenNo = string.Empty;
                    isListen = true;
                }
                // Once the round has started and paid equals payedAmt, the round-end step runs.
                // This happens after both the OK and the cancel path.
                if (IsStart && paid == payedAmt)//多少先走完，弹出轮开窗口
                {
                    IsSheetRoundEnd(false);
                }

            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show(this, "礼券支付出现异常，转为现金付款！", "", false);
                ResetPayWayCardNo();
                Log.WriteLog(typeof(FrmPay), ex);
            }
            finally
            {
                // Runs on every path, including the early return for a zero amount.
                SetEraseZero("");
            }
        }


        #endregion

        #region 礼券

        /// <summary>
        /// Fills tList with usable vouchers for this branch, and for the current member when one is
        /// known. Returns true only if at least one voucher is left after removing those whose
        /// card_id appears in tokenList.
        /// </summary>
        private bool GetVipTokenList(ref List<vip_tokenResult> tList)
        {
            bool b = false;
            try
            {
                Stopwatch stW = new Stopwatch();
                stW.Reset();
                stW.Start();
                // tList is replaced at the start, so a failed query or a parse error leaves it as
                // an empty list rather than the caller's old list.
                tList = new List<vip_tokenResult>();
                BizGiftToken bllToken = new BizGiftToken();
                vip_tokenParam param = new vip_tokenParam();
                //礼券券种应设为可用 4使用 5 转赠 6 捐赠
                param.softid = SysPara.softid;
                param.card_status = "'4','5','6'";
                param.branch_jg = Utils.ToStringEx(SysPara.BranchNo);
                if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no)) param.vip_no = vipInfo.vip_no;
                Result r = bllToken.GetGiftTokenList(param);

                if (r.bResult)
                {
                    tList = JsonHelp.ToObject<List<vip_tokenResult>>(Utils.ToStringEx(r.oResult));
                    stW.Stop();
                    Log.Debug("运行时间:" + stW.Elapsed.TotalMilliseconds.ToString());
                }
                else
                {
                    // A failed query shows a message and returns false, because the new list stays
                    // empty.
                    MessageBoxEx.Show("查询礼券失败:可能服务查询失败", "错误代码" + r.errMsg);
                    b = false;
                }
            }
            catch (Exception ex)
            {
                b = false;
                Log.WriteLog(typeof(FrmPay), ex.Message);
            }
            finally
            {
                // Runs even after an exception. Example: the service returns three vouchers, one
                // of which is in tokenList, so two remain and the method returns true.
                if (tokenList.Count > 0 && tList != null && tList.Count > 0)
                {
                    foreach (string cardid in tokenList)
                    {
                        vip_tokenResult entity = tList.FirstOrDefault(t => t.card_id == cardid);
                        if (entity != null)
                        {
                            tList.Remove(entity);
                        }
                    }
                }
                if (tList != null && tList.Count > 0)
                {
                    b = true;
                }
            }

            return b;
        }

        private void TokenPay()
        {
            try
            {
                // Loads retlist first; no usable vouchers means nothing is paid and no message is
                // shown here.
                bool b = GetVipTokenList(ref retlist);
                if (!b)
                {
                    return;
                }
                decimal daiShouAmt = Utils.ToDecimal(lblDais.Text);
                if (daiShouAmt <= 0) daiShouAmt = payable;
                if (daiShouAmt <= 0)
                {
                    MessageBoxEx.Show(this, "礼券支付，付款金额必须大于零！", "", false);
                    return;
                }
                bool IsStart = IsSheetRoundStart();
                daiShouAmt = GetDaiShouAmt(IsStart);
                lblDais.Text = Utils.ToStringEx(daiShouAmt);
                payWay = "101";
                // The dialog receives the voucher list together with tokenList and the sale lines,
                // and checkTokenList holds the vouchers already picked in this sale.
                FrmShoppingToken f = new FrmShoppingToken(vipInfo, retlist, tokenList, SaleDetail);

                f.orderAmt = daiShouAmt;
                f.checkTokenList = checkTokenList;
                if (UIHelper.FormShowDialog(f) == DialogResult.OK)
                {
                    tokenNo = f.tokenNo;
                    tmpPayable = f.chgAmt;
                    cardNo = tokenNo;
                    isSync = false;
                    // Records the chosen voucher object from retlist by its card_id; if no entry
                    // matches, null is added.
                    checkTokenList.Add(retlist.Find(t => t.card_id == tokenNo));
                    Pay(false);
                    ResetPayWayCardNo();
                    tokenNo = string.Empty;
                }
                else
                {
                    // On cancel, the payment logs for the current payWay are cancelled before the
                    // card state is reset.
                    CancelPayLogs(payWay);
                    ResetPayWayCardNo();
                    tokenNo = string.Empty;
                    isListen = true;
                }
                if (IsStart && paid == payedAmt)//多少先走完，弹出轮开窗口
                {
                    IsSheetRoundEnd(false);
                }

            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show(this, "礼券支付出现异常，转为现金付款！", "", false);
                ResetPayWayCardNo();
                Log.WriteLog(typeof(FrmPay), ex);
            }

        }
        #endregion

        #region 店宝贝卡券支付
        private void btnShopBabyToken_Click(object sender, EventArgs e)
        {
            // Tells the finally block whether the payment went through: a successful payment
            // passes "104" to SetEraseZero, and any other outcome passes an empty string.
            bool SetOK = false;
            try
            {
                //创建银行卡列表
                SetBankCardsCheckState(false, true);
                isListen = false;
                decimal daiShouAmt = Utils.ToDecimal(lblDais.Text);
                if (daiShouAmt <= 0) daiShouAmt = payable;
                if (daiShouAmt <= 0)
                {
                    ResetPayWayId();
                    MessageBoxEx.Show(this, "店宝贝卡券支付，付款金额必须大于零！", "", false);
                    return;
                }
                bool IsStart = IsSheetRoundStart();
                daiShouAmt = GetDaiShouAmt(IsStart);
                lblDais.Text = Utils.ToStringEx(daiShouAmt);
                payWay = "104";
                FrmPayScanShopBaby f = new FrmPayScanShopBaby();
                f.detailList = SaleDetail;
                f.sheetNo = SheetNo;
                // The dialog receives the sale lines, the sheet number and the payments made so
                // far, and returns the card number and the discount amount.
                f.payDetail = GetPayDetails();
                if (UIHelper.FormShowDialog(f) == DialogResult.OK)
                {
                    tokenNo = f.card_no;
                    // The coupon's discountAmt becomes the amount Pay settles.
                    tmpPayable = f.discountAmt;
                    cardNo = tokenNo;
                    isSync = false;
                    Pay(false);
                    ResetPayWayId();
                    SetOK = true;
                }
                else
                {
                    ResetPayWayCardNo();
                    tokenNo = string.Empty;
                    isListen = true;
                }

                if (IsStart && paid == payedAmt)//多少先走完，弹出轮开窗口
                {
                    IsSheetRoundEnd(false);
                }

            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show(this, "店宝贝卡券支付出现异常，转为现金付款！", "", false);
                ResetPayWayCardNo();
                Log.WriteLog(typeof(FrmPay), ex);
            }
            finally
            {
                if (SetOK)
                    SetEraseZero("104");
                else
                    SetEraseZero("");
            }
        }
        #endregion

        #region 第三方支付


       
        /// <summary>
        /// 威支付
        /// </summary>
        /// <returns></returns>
        private Result Vpay(string operDate, decimal vpayAmt, ref decimal tmpPayable, ref string payId)
        {
            // The result starts as a failure, so a null response or an exception returns bResult
            // false with this default message.
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "第三方支付支付失败";

            try
            {
                // Builds the request parameters and payWay-based intf_type before the call;
                // bwPayVer from the system settings is passed along with them.
                Pay.WPay.VPayParam vParam = this.GetVPayParam(operDate, vpayAmt);

                Pay.WPayNew.VPayController vPayCtr = new Pay.WPayNew.VPayController();

                MILELOR.Pay.Model.PayResultNew vPayOut = vPayCtr.VPayFormRefund(vParam,SysPara.VPayInfo.bwPayVer);

                if (vPayOut == null)
                {
                    return res;
                }

                // This log entry uses the third-party-payment log type in every branch; failure
                // branches also add a second entry, logC, with its own type.
                pos_log log = new pos_log { oper_type = Utils.ToStringEx((int)LogType.第三方支付), sheet_no = SheetNo, jh_no = SysPara.Jh, oper_id = SysPara.operId, oper_date = DateTime.Now };
                string payCodeName = vPayOut.pay_type_name;
                int payType = vParam.intf_type;

                // intf_type 1 is set only when payWay is "503"; that choice decides the label
                // prefix used in every log text and in payId.
                string payTypeString =  payType== 1? "第三方支付(" + payCodeName + ")" :"威支付(" + payCodeName + ")" ;

                string order_no = vPayOut.order_no;

                string info = string.Format("交易单号：{0},付款码：{1},支付金额：{2}", order_no, vPayOut.pay_code, vpayAmt);

                string ret_code = vPayOut.ret_code;
                string ret_info = vPayOut.ret_info;

                // A manual confirmation counts as paid, but unlike the pay_status 11 path it does
                // not save the record, set the ticket flags or try member registration.
                if (ret_code == "2")//收银员输入oid并获得相同结果
                {
                    tmpPayable = vpayAmt;
                    payId = payTypeString + "交易单号" + order_no;
                    res.bResult = true;
                    res.errMsg = "收银员人工确认成功";
                    log.oper_txt = "收银员人工确认成功：" + info;
                    BizLog.AddLog(log);

                    pos_log logC = new pos_log();
                    logC.softid = SysPara.softid;
                    logC.jh_no = SysPara.Jh;
                    logC.oper_type = Utils.ToStringEx((int)LogType.收银员录单确认成功);
                    logC.oper_date = DateTime.Now;
                    logC.sheet_no = SheetNo;
                    logC.other_flag = "1";
                    logC.oper_txt = payTypeString + "交易单号" + order_no + ",收银员人工确认成功：" + info;
                    BizLog.AddLog(logC);
                }
                else if (ret_code == "3")//收银员输入oid并获得不同结果
                {
                    res.bResult = false;
                    res.errMsg = "收银员人工确认失败";
                    log.oper_txt = "收银员人工确认失败：" + info;
                    BizLog.AddLog(log);

                    pos_log logC = new pos_log();
                    logC.softid = SysPara.softid;
                    logC.jh_no = SysPara.Jh;
                    logC.oper_type = Utils.ToStringEx((int)LogType.威支付失败);
                    logC.oper_date = DateTime.Now;
                    logC.sheet_no = SheetNo;
                    logC.other_flag = "1";
                    logC.oper_txt = payTypeString + "交易单号" + order_no + ",收银员人工确认失败：" + info;
                    BizLog.AddLog(logC);
                }
                else if (ret_code != "1")
                {
                    res.bResult = false;
                    res.errMsg = ret_info;
                    log.oper_txt = payTypeString + "付款失败:" + ret_info + " " + info;
                    BizLog.AddLog(log);

                    pos_log logC = new pos_log();
                    logC.softid = SysPara.softid;
                    logC.jh_no = SysPara.Jh;
                    logC.oper_type = Utils.ToStringEx((int)LogType.威支付失败);
                    logC.oper_date = DateTime.Now;
                    logC.sheet_no = SheetNo;
                    logC.other_flag = "1";
                    logC.oper_txt = payTypeString + "交易单号" + order_no + ",付款失败:" + ret_info + " " + info;
                    BizLog.AddLog(logC);
                }
                else if (vPayOut.pay_status == 11)//成功
                {
                    int pay_type = vPayOut.pay_type;
                    isVPayUseElectronTickt = Utils.ToIntEx(vPayOut.ticket_apply)>=1;
                    vpayType = Utils.ToStringEx(pay_type);

                    // The record is saved before tmpPayable and payId are set, which are the ref
                    // parameters and hide any members of the same names.
                    DoAddVPayInfo(vpayAmt, vPayOut);
                    tmpPayable = vpayAmt;
                    res.bResult = true;
                    log.oper_txt = payTypeString + " " + info;
                    BizLog.AddLog(log);
                    payId = payTypeString + "交易单号" + order_no;
                    ValidateVPayLastDate();
                    string strOpenId = Utils.ToStringEx(vPayOut.buyer_id);
                    // Member registration runs last, after the payment is recorded and the date
                    // check is done.
                    RegisterVPayVip(strOpenId, pay_type);
                }
                else//失败
                {
                    res.bResult = false;
                    res.errMsg = ret_info;
                    log.oper_txt = payTypeString + "付款失败:" + ret_info + " " + info;
                    BizLog.AddLog(log);

                    pos_log logC = new pos_log();
                    logC.softid = SysPara.softid;
                    logC.jh_no = SysPara.Jh;
                    logC.oper_type = Utils.ToStringEx((int)LogType.威支付失败);
                    logC.oper_date = DateTime.Now;
                    logC.sheet_no = SheetNo;
                    logC.other_flag = "1";
                    logC.oper_txt = payTypeString + "交易单号" + order_no + ",付款失败:" + ret_info + " " + info;
                    BizLog.AddLog(logC);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged both as a failed scan payment and in the file log; the
                // default failure Result is then returned.
                BizLog.AddLog(new pos_log { softid = SysPara.softid, jh_no = SysPara.Jh, oper_type = Utils.ToStringEx((int)LogType.威支付失败), oper_date = DateTime.Now, sheet_no = SheetNo, other_flag = "1", oper_txt = "付款失败,错误:" + ex.Message });
                Log.WriteLog(typeof(FrmPay), ex.Message);
            }

            return res;
        }

        /// <summary>
        /// Saves one payment record linking the sheet number to the returned order, platform and
        /// transaction numbers, and refreshes the ticket flag and vpayType from the same result.
        /// </summary>
        private void DoAddVPayInfo(decimal vpayAmt, MILELOR.Pay.Model.PayResultNew payResult)
        {
            pos_t_vpay_sheet info = new pos_t_vpay_sheet()
            {
                softid = SysPara.softid,
                flow_no = SheetNo,
                order_no = payResult.order_no,
                platorderno = payResult.pay_no,
                status_flag = Utils.ToStringEx(payResult.pay_status),
                pay_amt = vpayAmt,
                oper_date = DateTimeEx.GetNowLongDate,
                pay_way = Utils.ToStringEx(payResult.pay_type),
                tpc_no= payResult.tpc_no,
                transaction_id = payResult.transaction_id
            };
            isVPayUseElectronTickt = Utils.ToIntEx(payResult.ticket_apply) >= 1;
            vpayType = Utils.ToStringEx(payResult.pay_type);
            BizSale bizSale = new BizSale();
            bizSale.AddVPayInfo(info);
        }

        /// <summary>
        /// Builds the request for a scan payment. SetGoodsDetail must run before disct_memo is
        /// formatted, because it sets vpay.disct_amt.
        /// </summary>
        private Pay.WPay.VPayParam GetVPayParam(string operDate, decimal vpayAmt)
        {
            Pay.WPay.VPayParam vpay = new Pay.WPay.VPayParam(0);
            // The amount is sent in hundredths of a unit: 12.34 becomes 1234.
            vpay.amount = Utils.ToIntEx(vpayAmt * 100);
            vpay.qRCode = ScanBarcode;
            vpay.operDate = operDate;
            // Replenishment sales set Type to 1; every other sell way keeps the value the
            // constructor gave.
            if (sellWay == SellWay.Buhuo) vpay.Type = 1;

            vpay.intf_type = payWay == "503" ? 1 : 0;
            SetGoodsDetail(vpay);
            vpay.business_no = SheetNo;

            // The title in payinfo is "威支付" only when payWay is "502"; every other pay way uses
            // "第三方支付".
            string title = payWay == "502" ? "威支付" : "第三方支付";

            vpay.payinfo = string.Format("{0}收款:{1}元",title,vpayAmt);
            vpay.disct_memo = string.Format("折让总金额:{0}元", vpay.disct_amt);
            vpay.vip_no = vip_no;
            string vip_info = "";
            // Member text is added only when both vipInfo and vip_no are present; otherwise
            // vip_info is sent empty.
            if (vipInfo != null && !string.IsNullOrEmpty(vip_no))
            {
                vip_info = "会员姓名:" + vipInfo.vip_name + "  会员卡号:" + vipInfo.vip_no;
            }
            vpay.vip_info = vip_info;
            vpay.bus_type = "1";

            string json = JsonHelp.ToString(vpay);
            Log.WriteDebug(GetType(), "付款参数：" + JsonHelp.ToString(vpay));
            return vpay;
        }

        /// <summary>
        /// 设置第三方条码支付的订单内容
        /// </summary>
        /// <returns></returns>
        private void SetGoodsDetail(Pay.WPay.VPayParam vpay)
        {
            decimal total_amt = 0;
            decimal orgnl_amt = 0;
            decimal disct_amt = 0;

            bool isItemSaleFunc = SysPara.VPayInfo.isItemSaleFunc == "1";
            List<Model.goods_detail> gs = new List<goods_detail>();

            foreach (pos_detail entity in SaleDetail)
            {
                total_amt += entity.real_amt.Value;
                orgnl_amt += entity.org_amt.Value;
                // Recomputed on every pass from the running totals, so after the loop it equals
                // the whole discount. Example: lines with org 10 and real 8, and org 5 and real 5,
                // give orgnl 15, total 13 and disct 2.
                disct_amt = orgnl_amt - total_amt;
                if (isItemSaleFunc)
                {
                    Model.goods_detail g = new goods_detail();

                    string goods_id = string.IsNullOrEmpty(entity.input_bar) ? "" : entity.input_bar;

                    // The goods id is taken from input_bar first, then item_subno, then item_id.
                    if (goods_id.Trim() == "") goods_id = string.IsNullOrEmpty(entity.item_subno) ? "" : entity.item_subno;
                    if (goods_id.Trim() == "") goods_id = string.IsNullOrEmpty(entity.item_id.Value.ToString()) ? "" : entity.item_id.Value.ToString();

                    g.goods_id = goods_id;
                    g.goods_name = entity.item_name;
                    // The price is sent in hundredths, and the quantity is cut to two decimals by
                    // formatting it with "F2" and parsing it back.
                    g.price =Utils.ToIntEx(Utils.ToDecimal(entity.real_prc) * 100);
                    g.quantity = Utils.ToDecimal(Utils.ToDecimal(entity.sub_qty).ToString("F2"));
                    
                    gs.Add(g);
                }
            }
            vpay.total_amt = total_amt;//折后价
            vpay.orgnl_amt = orgnl_amt;//折前
            vpay.disct_amt = disct_amt;
            if (isItemSaleFunc) {
                // Item details go in as a JSON object string that wraps the list under the key
                // goods_detail; with the setting off, goods_detail is not set here.
                vpay.goods_detail = "{\"goods_detail\":" + JsonHelp.ToString(gs) + "}";
            }
        }

        /// <summary>
        /// 当前支付方式为威支付且存在openId，当前会员登录的手机号不存在VIP服务器内部使用收银使用手机号码进行会员注册：自动注册会员
        /// </summary>
        /// <param name="strOpenId"></param>
        private void RegisterVPayVip(string strOpenId, int iPayType)
        {
            string value = BizSystem.GetValue(MILELOR.Cloud.POS.Model.Static.SysIds.IsBWPayVIP);

            // Continues only when payWay is "502", the IsBWPayVIP system value is "1" and the
            // payment's pay type is 1.
            if (!(payWay == "502" && value == "1") || iPayType != 1) return;

            if (string.IsNullOrWhiteSpace(strOpenId)) return;

            // Stops when a member object exists but has no number; a null vipInfo passes this
            // check.
            if (vipInfo != null && string.IsNullOrWhiteSpace(vipInfo.vip_no)) return;

            Result r = bizVip.SelectVpayVip(strOpenId);

            if (r == null) return;

            // When bResult is true, the cashier is asked for a phone number to register. Otherwise
            // points go to the first member in the returned list, or to the current vipInfo when
            // ishasVipPay is set.
            if (r.bResult)
            {
                RegisterVipByTel(bizVip, strOpenId, Utils.ToStringEx(iPayType));
            }
            else if (!ishasVipPay)
            {
                string json = Utils.ToStringEx(r.oResult);
                if (string.IsNullOrWhiteSpace(json)) return;

                List<vip_infoResult> vipInfolist = JsonHelp.ToObject<List<vip_infoResult>>(json);
                if (vipInfolist != null && vipInfolist.Any())
                {
                    vip_infoResult firstVip = vipInfolist.FirstOrDefault();
                    SetVipIntegral(firstVip);
                }
            }
            else
            {
                if (vipInfo == null) return;
                SetVipIntegral(vipInfo);
            }
        }

        /// <summary>
        /// Opens a top-most phone-number dialog. Only an OK result sends the open id, pay type and
        /// the entered phone to VpayNewVip, and the form is disposed on every path.
        /// </summary>
        private void RegisterVipByTel(BizVipInfo bizVip, string strOpenId, string strPayType)
        {
            using (FrmInputTel frmInput = new FrmInputTel("会员快速注册/绑定"))
            {
                frmInput.TopMost = true;
                frmInput.StartPosition = FormStartPosition.CenterScreen;
                if (UIHelper.FormShowDialog(frmInput) != DialogResult.OK)
                    return;
                Result res = bizVip.VpayNewVip(strOpenId, strPayType, frmInput.Result);
                // A null or failed registration result is passed over without any message.
                if (res != null && res.bResult)
                {
                    MessageBoxEx.Show(this, "威支付支付即注册会员成功！", "", false);
                }
            }
        }

        #endregion
    }
}
