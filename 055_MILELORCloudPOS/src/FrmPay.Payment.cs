/*
 * Drives the settlement screen's payment flow, from recording each tender to saving the finished
 * sale. A click on the pay button checks timing, whether the pay way is enabled and the amount,
 * then calls Pay. Pay runs validate, splits the tender into PayInfo rows with statistics, shows
 * them with AddDataGrid and logs them with OperAddLog. Once the shared isOk flag shows nothing is
 * left to pay, Pay calls itself and the second pass saves the sale and closes the form. The keypad
 * handlers build the amount text in uPayAmt.sale_amt, and saleAmt_Changed previews the change as
 * that text changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.CaiYang;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ControlEx;
using ZXing.QrCode;
using ZXing;
using Result = MILELOR.Cloud.POS.Model.Result;
using System.Runtime.InteropServices;
using System.Diagnostics;
namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 付款界面
    /// </summary>
    public partial class FrmPay : FrmBase
    {
        /// <summary>
        /// 保存支付单
        /// </summary>

        private void btnPay_Click(object sender, EventArgs e)
        {
            try
            {
                // Guards run in order, and each one that fails shows a message and returns before
                // Pay is reached.
                Log.Debug("FrmPay确认支付时间" + DateTime.Now.ToString());
                //防止误操作，增加支付检查点
                if (setupSet.setupOpSet.IsListenPayTime)
                {
                    // The check runs only when it is enabled and the threshold is positive, so a
                    // zero or negative ListenPayTime turns it off.
                    if (setupSet.setupOpSet.ListenPayTime > 0)
                    {
                        // Milliseconds since loadDate are compared with ListenPayTime; a click
                        // that comes sooner than that threshold after loading is refused as too
                        // fast.
                        TimeSpan span = DateTime.Now - loadDate;
                        int mRee = (int)span.TotalMilliseconds;
                        if (mRee < setupSet.setupOpSet.ListenPayTime)
                        {
                            MessageBoxEx.Show("支付过快，请确认是否正常支付！");
                            return;
                        }
                    }
                }
                // A pay way that is not enabled in the back-office settings is refused; code "100"
                // gets its own message naming 现金.
                if (MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse(payWay) == false)
                {
                    if(payWay == "100")
                        MessageBoxEx.Show($"【现金】支付方式在后台付款方式未使用，请确认！");
                    else
                        MessageBoxEx.Show($"{payWay}本支付方式在后台付款方式未使用，请确认！");
                    return;
                }
                isListen = false;
                // tmpPayable holds the amount being tendered now and is read later by validate and
                // statistics.
                tmpPayable = MILELOR.Utility.UtilityHandler.TryDecimal(uPayAmt.sale_amt);
                // The substring starts at the dot, so a length of 6 or more means five or more
                // decimal digits: "1.23456" gives ".23456" (length 6) and is refused, while
                // "1.2345" passes.
                if (uPayAmt.sale_amt.Contains(".") && uPayAmt.sale_amt.Substring(uPayAmt.sale_amt.IndexOf(".")).Length >= 6)
                {
                    MessageBoxEx.Show("金额有误，请确认输入的金额是否正确！");
                    return;
                }
                // Amounts over 100000 need a Yes/No confirmation before going on.
                if (tmpPayable > 100000)
                {
                    DialogResult dr = MessageBoxEx.Show(this, "金额过大是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                    if (dr == DialogResult.No)
                    {
                        // Clearing isFirst makes the next keypad digit wipe the input instead of
                        // appending to it (see btnnum1_Click); this happens only when the amount
                        // text is ten or more characters long.
                        if (uPayAmt.sale_amt.Length >= 10)//只有当主动金额≥10w时，再重置预设金额
                            isFirst = false;
                        return;
                    }
                    else
                    {
                        if (uPayAmt.sale_amt.Length >= 10)//只有当主动金额≥10w时，再重置预设金额，避免误操作造成金额溢出。
                            isFirst = false;
                    }
                }
                //支付校验
                if (!IsValidPay())
                {
                    return;
                }
                // Every exception in this handler is caught and logged, so a failure inside Pay
                // never reaches the user as an error here.
                Pay();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Turns the current tender into one or more PayInfo rows, adds it to the running paid
        /// total and picks one of three cases. In an exact payment, paid plus the tender equals
        /// payable and isOk becomes true. In a partial payment, something is still owed, the row's
        /// Payable is the part still due and isOk stays false. An overpayment works out the change,
        /// may offer WeChat change or change saving, and adds a negative change row.
        /// </summary>
        private List<PayInfo> statistics()
        {
            List<PayInfo> payInfoList = new List<PayInfo>();
            // pays is tmpPayable rounded to two decimals through format and parse; paid is
            // increased by pays, while the PayInfo rows carry tmpPayable.
            decimal pays = MILELOR.Utility.UtilityHandler.ToDecimal(MILELOR.Utility.UtilityHandler.ToStrForMat(tmpPayable, "0.00"));
            //不进行找零的情况，按照少收的消费方式处理
            if ((payable - (pays + paid) == 0M && sellWay == SellWay.Sell) || (payable - tmpPayable - paid == 0M && sellWay == SellWay.SalesReturn))
            {
                paid += pays;
                payInfoList.Add(new PayInfo()
                {
                    Change = 0,
                    Obligation = 0,
                    Payable = tmpPayable,
                    Paid = tmpPayable,
                    PayType = payWay,
                    CardNo = cardNo,
                    PayMemo = payId
                });
                lblYiShou.Text = MILELOR.Utility.UtilityHandler.TryMath(paid);
                lblDais.Text = MILELOR.Utility.UtilityHandler.TryMath(payable - paid);
                lblZhaol.Text = MILELOR.Utility.UtilityHandler.TryMath(Math.Abs(change));
                isOk = true;
            }
            else if ((payable - (pays + paid) > 0M && (sellWay == SellWay.Sell || sellWay == SellWay.Exchange)) || (payable - (tmpPayable + paid) < 0 && sellWay == SellWay.SalesReturn))
            {
                payInfoList.Add(new PayInfo()
                {
                    Change = 0,
                    Obligation = 0,
                    Payable = payable - tmpPayable,
                    Paid = tmpPayable,
                    PayType = payWay,
                    CardNo = cardNo,
                    PayMemo = payId
                });
                paid += pays;
                lblYiShou.Text = MILELOR.Utility.UtilityHandler.TryMath(paid);
                lblDais.Text = MILELOR.Utility.UtilityHandler.TryMath(payable - paid);
                isOk = false;
            }
            else
            {
                // Example: payable 50, paid 0, tender 60 leaves paid at 60 and change at -10, so
                // change is negative when money goes back to the customer.
                paid += pays;
                // For pay ways "101" and "105", change is not recomputed here and keeps its
                // earlier value.
                if (!this.payWay.Equals("101") && !this.payWay.Equals("105"))
                    change = payable - paid;

                payInfoList.Add(new PayInfo()
                {
                    Change = 0,
                    Obligation = 0,
                    Payable = tmpPayable,
                    Paid = tmpPayable,
                    PayType = payWay,
                    CardNo = cardNo,
                    PayMemo = payId
                });

                string IsWxChange = BizSystem.GetValue(SysIds.IsWxChange, false);

                // WeChat change is offered only when the IsWxChange setting is "1" and change is
                // negative, with a size above 0 and below 100.
                if (IsWxChange == "1" && Math.Abs(change) > 0 && Math.Abs(change) < 100 && change < 0)
                {
                    var result = MILELOR.Cloud.POS.MessageBoxEx.Show("确定使用微信找零吗?", System.Windows.Forms.MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {

                        var payInfo = BizPay.GetPayInfo();

                        CYPayConfig cyConfig = new CYPayConfig();
                        cyConfig.AppId = payInfo.CYAppId;
                        cyConfig.storeCode = payInfo.CYStoreCode;
                        cyConfig.macAddr = payInfo.CYMacAddr;
                        cyConfig.AppKey = payInfo.CYAppKey;
                        // uid and orderNo each get a fresh lowercase GUID without dashes, so every
                        // change request carries new identifiers.
                        cyConfig.uid = Guid.NewGuid().ToString().Replace("-", "").ToLower();
                        cyConfig.amount = Math.Abs(change);
                        cyConfig.orderNo = Guid.NewGuid().ToString().Replace("-", "").ToLower();
                        cyConfig.payType = CYPayType.WeixinPay;
                        CYPayApi cyApi = new CYPayApi(cyConfig);
                        var payResult = cyApi.GetPayResult(cyConfig);
                        // On success the pay way becomes "502" and the returned QR code is kept in
                        // img. On failure the change stays as cash and the gateway message is
                        // logged.
                        if (payResult.status)
                        {
                            payWay = "502";
                            img = payResult.QRCode;
                            Log.Debug(string.Format("微信找零成功，找零金额：{0}", Math.Abs(change)));
                        }
                        else
                        {
                            MessageBoxEx.Show(this, "微信找零失败，已转为现金找零！");

                            //异常记录log
                            Log.Debug("微信找零失败：" + payResult.msg);
                        }
                    }

                }

                //是否启动差额会员积分
                string sPosChgAmtCaoE = BizSystem.GetValue(SysIds.IsPosChgAmt, false);
                // Change saving needs the IsPosChgAmt setting and the step amount PosChgAmtMin,
                // which is used as the divisor below.
                decimal dPosChgAmtMin = MILELOR.Utility.UtilityHandler.ToDecimal(BizSystem.GetValue(SysIds.PosChgAmtMin, false));
                decimal abs = Math.Abs(change);
                string[] sAbs = abs.ToStringEx().Split('.');
                int sAbsNum = 0;
                // sAbsNum is above zero only when the change has a nonzero fraction: "3.50" gives
                // 50 and qualifies, "3.00" gives 0 and is skipped.
                if (sAbs.Length == 2 && sAbs[1].ToIntEx() > 0) sAbsNum = sAbs[1].ToIntEx();//找零小数点后有数字
                //会员相关-会员积分-差额会员积分 且 找零金额为0.90/1.90/2.90/3.90/4.90/5.90/6.90/7.90/8.90/9.90的情况下，记录此找零金额以上的部分为 差额会员积分
                //exp:比如找零保留方式：全部找零、采用保留价、差额会员积分、积分倍率:设置100积分= 1元；微信结算时，金额为108.5元，那么需要找零退款微信（找零 8.5-5.9=2.6元，同时会员积分0.6元）
                if (!string.IsNullOrWhiteSpace(VipNo) && sPosChgAmtCaoE == "1" && abs != dPosChgAmtMin && dPosChgAmtMin > 0 && !payWay.Equals("101") && sAbsNum > 0 && sellWay != SellWay.SalesReturn)
                {
                    FrmChangeSave frmChangeSave = new FrmChangeSave();
                    frmChangeSave.changeAmt = Math.Abs(change);
                    if (abs > dPosChgAmtMin)
                    {
                        // The saved part is what is left after whole steps are taken out: change
                        // 3.5 with step 1.0 gives floor 3 and saves 0.5. A change below the step
                        // is saved in full.
                        decimal changeNum = Math.Floor(abs / dPosChgAmtMin);
                        decimal changeSaveAmt = abs - dPosChgAmtMin * changeNum;
                        frmChangeSave.changeSaveAmt = changeSaveAmt;
                    }
                    else
                    {
                        frmChangeSave.changeSaveAmt = abs;
                    }
                    // If the dialog is confirmed, change takes the dialog's changeAmt as a
                    // negative value, and the saved amount is added as a negative row under pay
                    // way "201".
                    if (frmChangeSave.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        change = -Math.Abs(frmChangeSave.changeAmt);
                        //增加一条记录
                        payInfoList.Add(new PayInfo()
                        {
                            Change = 0,
                            Obligation = 0,
                            Payable = -Math.Abs(frmChangeSave.changeSaveAmt),
                            Paid = -Math.Abs(frmChangeSave.changeSaveAmt),
                            PayType = "201",
                            CardNo = this.cardNo
                        });
                    }
                }



                // The change row holds the negative change under the current pay way, so the rows
                // for this tender add up to what was actually kept.
                if (!this.payWay.Equals("101") && Math.Abs(change) > 0) //如为代金券找零则不做记录
                    payInfoList.Add(new PayInfo()
                    {
                        Change = 0,
                        Obligation = 0,
                        Payable = change,
                        Paid = change,
                        PayType = payWay,
                        CardNo = this.cardNo
                    });
                lblYiShou.Text = MILELOR.Utility.UtilityHandler.TryMath(paid);
                // An overpayment always leaves zero due and completes the payment.
                lblDais.Text = MILELOR.Utility.UtilityHandler.TryMath(0M);
                lblZhaol.Text = MILELOR.Utility.UtilityHandler.TryMath(Math.Abs(change));
                isOk = true;
            }
            //pos机上显示找零金额
            display_info display = new display_info();
            // The customer display shows the change from every branch, including 0.00 for exact
            // and partial payments.
            display.disCmd = MILELOR.Cloud.POS.Model.DisCmd.FillZero;
            display.disText = new string[1] { change.ToString("0.00") };
            Device.Display.SendDis(display);

            // The input is refilled with the amount still due, ready for the next tender, and
            // selected so that typing replaces it.
            txtPay.Text = uPayAmt.sale_amt = lblDais.Text;
            txtPay.SelectAll();
            return payInfoList;
        }

        /// <summary>
        /// Shows the given PayInfo rows in the payment grid and assigns a sequence number from
        /// iFlow to each new row. An empty PayType shows an error and stops, so the rows after it
        /// are not added.
        /// </summary>
        private void AddDataGrid(List<PayInfo> payInfos)
        {
            try
            {
                foreach (PayInfo pay in payInfos)
                {
                    if (string.IsNullOrWhiteSpace(pay.PayType))
                    {
                        MessageBoxEx.Show("付款方式错误，请重试！");
                        return;
                    }
                    // When IsExists finds a match, the paid amount is added to the matching grid
                    // row and no new row is created.
                    if (IsExists(pay.PayType, pay.CardNo, this.paytype))
                    {
                        foreach (DataGridViewRow row in dgvPayDetail.Rows)
                        {
                            if (payWay == row.Cells[colpaywayid.Name].Value.ToStringEx() &&
                                cardNo == row.Cells[colcard.Name].Value.ToStringEx())
                            {
                                row.Cells[colPayAmt.Name].Value = row.Cells[disAmt.Name].Value = row.Cells[colPayAmt.Name].Value.ToDecimal() + pay.Paid;
                                row.Cells[payAmt.Name].Value = row.Cells[colPayAmt.Name].Value;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // A new row stores the pay way name, the amount as a number in colPayAmt
                        // and as text in disAmt and payAmt, the integral flag of the pay way, and
                        // the form's paytype and vpayType.
                        int index = dgvPayDetail.Rows.Add();
                        dgvPayDetail.Rows[index].Cells[colFlowId.Name].Value = iFlow.ToString();
                        dgvPayDetail.Rows[index].Cells[colpaywayname.Name].Value = MILELOR.Cloud.POS.BLL.BizCommon.GetPos_PayWayName(pay.PayType);
                        dgvPayDetail.Rows[index].Cells[colrate.Name].Value = "1.0";
                        dgvPayDetail.Rows[index].Cells[colPayAmt.Name].Value = pay.Paid;
                        dgvPayDetail.Rows[index].Cells[disAmt.Name].Value = pay.Paid.ToString("0.00");
                        dgvPayDetail.Rows[index].Cells[colcard.Name].Value = pay.CardNo;
                        dgvPayDetail.Rows[index].Cells[colpaywayid.Name].Value = pay.PayType;
                        dgvPayDetail.Rows[index].Cells[paymemo.Name].Value = pay.PayMemo;
                        dgvPayDetail.Rows[index].Cells[pay_type.Name].Value = this.paytype;
                        dgvPayDetail.Rows[index].Cells[payAmt.Name].Value = pay.Paid.ToString("0.00");
                        dgvPayDetail.Rows[index].Cells[paywayIsIntegral.Name].Value = MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsIntegral(pay.PayType);
                        dgvPayDetail.Rows[index].Cells[vpay_type.Name].Value = this.vpayType;
                        iFlow++;
                    }
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Reports whether the grid already has a row for the same pay way, card and pay type, so
        /// AddDataGrid can merge amounts. A blank card number never matches, and a pay way other
        /// than "200" never matches, so only carded "200" payments merge.
        /// </summary>
        private bool IsExists(string sPayWay, string sCardNo, string sPayType)
        {
            if (string.IsNullOrWhiteSpace(sCardNo)) return false;
            foreach (DataGridViewRow row in dgvPayDetail.Rows)
            {
                if (sPayWay != "200") continue;
                if (sPayWay == row.Cells[colpaywayid.Name].Value.ToStringEx() &&
                    sCardNo == row.Cells[colcard.Name].Value.ToStringEx() &&
                    sPayType == row.Cells[pay_type.Name].Value.ToStringEx())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes one CollectionSucceed log entry for each PayInfo with its pay way name, code and
        /// amount. When video is enabled it also sends the padded lines as one message. Any error
        /// is logged and does not interrupt payment.
        /// </summary>
        private void OperAddLog(List<PayInfo> payInfos)
        {
            try
            {
                List<string> listMsg = new List<string>();
                DJVideo video = new DJVideo();
                foreach (PayInfo pay in payInfos)
                {
                    string logStr = string.Format("付款类型：{0}[{1}]，支付金额：{2:0.00}", BizCommon.GetPos_PayWayName(pay.PayType), pay.PayType, pay.Paid);
                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = ((int)LogType.CollectionSucceed).ToStringEx(),
                        sheet_no = this.SheetNo,
                        oper_txt = logStr
                    }); listMsg.Add(video.PaddingRight(logStr));
                }
                if (setupSet.setupVideoSet.IsVideo)
                {
                    video.SendVideoMsg(((int)LogType.CollectionSucceed).ToStringEx(), listMsg);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Total rounding is the form-level roundAmt plus the round_amt of each detail line; an
        /// empty detail list adds 0.
        /// </summary>
        private decimal GetRoundAmt(List<pos_detail> details)
        {
            return GetPayRound() + GetDetailRound(details);
        }

        /// <summary>
        /// 获取统一凑整的差额
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>
        private decimal GetDetailRound(List<pos_detail> details)
        {
            decimal detailRoundAmt = details.Sum(x => x.round_amt);
            return detailRoundAmt;
        }

        private decimal GetPayRound()
        {
            return roundAmt;
        }

        #region 代金券退货校验
        /// <summary>
        /// Cancels the use of a voucher for the current sheet. Only a vpay record whose tpc_no ends
        /// in "dyq" is cancelled, with code "105". On success its vpay row is deleted and true is
        /// returned. A missing record, another suffix, a failed cancel or an exception returns
        /// false.
        /// </summary>
        private bool PayFailReturnCouponVerify(decimal money, string sheetNo)
        {
            bool ret = false;
            try
            {
                //退货是作废使用的券
                //获取电子券信息
                pos_t_vpay_sheet vpaySheetInfo = this.bizSale.GetVPayInfo(SysPara.softid, SheetNo);
                if (vpaySheetInfo != null)
                {
                    if (vpaySheetInfo.tpc_no.EndsWith("dyq"))
                    {
                        Result oResult = BizRetGoods.VCouponVerifyCancel(vpaySheetInfo, DateTimeEx.GetNowLongDate, "105", SheetNo);
                        if (oResult.bResult)
                        {
                            this.bizSale.DeleteVPay(SysPara.softid, SheetNo, vpaySheetInfo.order_no);
                            ret = true;
                        }
                        else
                        {
                            Log.Debug(oResult.errMsg);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            return ret;
        }
        #endregion
        /// <summary>
        /// 付款校验
        /// </summary>
        /// <returns></returns>
        private Result validate()
        {
            // Checks the current tender against the settings and returns a Result that Pay reads.
            // A false bResult blocks the tender and shows oResult. A true bResult with a message
            // asks Yes/No, and a true bResult with no message passes without asking. An exception
            // is logged, and the result keeps the values set so far.
            Result result = new Result();
            result.bResult = true;

            //判断小额找零标志1
            try
            {
                //小额找零判断
                string payset = BizSystem.GetValue(SysIds.refundMoeny);
                //多次收款判断
                string receiptTimes = BizSystem.GetValue(SysIds.posReceiptTimes);

                if (string.IsNullOrEmpty(receiptTimes))
                {
                    receiptTimes = "0";
                }
                // isCoupon lets exactly one tender skip all checks and is then reset.
                if (isCoupon)
                {
                    isCoupon = false;
                    result.oResult = null;
                    result.bResult = true;
                    return result;
                }
                //判断付款金额不能为零
                if (tmpPayable == 0 && payable != 0)
                {
                    result.oResult = "请输入支付金额!";
                    result.bResult = false;
                    return result;
                }

                //原金额4.3,输入金额43,会收款43后会自动找零[原因：4.3-43后程序自动找零=-0.70，43-0.7=42.30]
                //结算金额 +  订单已经付款金额  - 应当付款金额 >= 100
                if ((payable - (tmpPayable + paid) > 0 && sellWay == SellWay.Sell) ||
                    (payable - (tmpPayable + paid) < 0 && sellWay == SellWay.SalesReturn))
                {
                    if (receiptTimes == "0" && !isPickUpOrder)
                    {
                        result.oResult = "付款金额不能小于应付金额";
                        result.bResult = false;
                    }
                    else if (receiptTimes == "2" && !isPickUpOrder && !isCheckPosReceiptTimes)
                    {
                        result.oResult = "多次收款,是否继续？";
                        result.bResult = true;
                    }
                    return result;
                }
                else if ((paid + tmpPayable - payable >= 100 && sellWay == SellWay.Sell && !payWay.Equals("101")) ||
                        (tmpPayable + paid - payable <= -100 && sellWay == SellWay.SalesReturn && !payWay.Equals("101")))
                {
                    if (payset == "0")
                    {
                        result.oResult = "找零不能大于等于100";
                        result.bResult = false;
                    }
                    else if (payset == "1")
                    {
                        result.oResult = null;
                        result.bResult = true;
                    }
                    else if (payset == "2")
                    {
                        result.oResult = "找零大于等于100,是否继续？";
                        result.bResult = true;
                    }
                    return result;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            return result;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing is blocked while money is still due, or the due label is empty, and the
                // grid has a "503", "502" or "105" row, so a started online payment is not left
                // unfinished.
                if (MILELOR.Utility.UtilityHandler.ToDecimal(lblDais.Text) > 0 || string.IsNullOrEmpty(lblDais.Text))
                {
                    //取消结算判断
                    if (dgvPayDetail.Rows.Count > 0)
                    {
                        foreach (DataGridViewRow dr in dgvPayDetail.Rows)
                        {
                            //wxpay alipay yunpay
                            string payMentType = dr.Cells["colpaywayid"].Value.ToStringEx();
                            if (payMentType == "503" ||
                                payMentType == "502" ||
                                payMentType == "105")
                            {
                                MessageBoxEx.Show("当前存在线上支付，未结账完成，不允许关闭结账！");
                                return;
                            }
                        }
                    }
                }
                StopScanerHook();
                ShowMLAmt("0.00");

                // A whole-order discount is undone and logged; otherwise the items are reset with
                // no discount and a rate of 1.
                if (this.disType != DisType.None)
                {
                    ItemDiscount(DisType.CancelDis, disrebate);
                    //此处添加单品折扣回退
                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = ((int)LogType.DiscountDelete).ToStringEx(),
                        sheet_no = this.SheetNo,
                        oper_txt = "取消整单折扣"
                    });
                }
                else
                {
                    ItemDiscount(DisType.None, 1);
                }
                // Clearing tokenList and returning Cancel tells the caller that nothing was
                // settled.
                this.tokenList = null;
                BizLog.AddLog(new pos_log()
                {
                    oper_type = ((int)LogType.CollectionSucceed).ToStringEx(),
                    sheet_no = this.SheetNo,
                    oper_txt = "取消结算"
                });
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                this.lblMsg.Text = ex.Message;
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Has two phases chosen by isOk. While isOk is false, it records one tender: a manual
        /// write-off when isML is true, otherwise a validated payment through statistics,
        /// AddDataGrid and OperAddLog. When that tender brings isOk to true, it calls itself, and
        /// the second phase saves the sale. Either pass closes the form after a successful or
        /// failed save.
        /// </summary>
        private void Pay(bool isML = false)
        {
            try
            {
                if (!isOk)
                {
                    if (isML == true)
                    {
                        // For a sale, a write-off that makes paid exceed payable is refused; one
                        // that matches it exactly completes the payment.
                        if (((paid - payable) > 0 && sellWay == SellWay.Sell))
                        {
                            MessageBoxEx.Show(this, "手动抹零金额不能大于待支付金额", "", true);
                            return;
                        }
                        else if (((paid - payable) == 0 && sellWay == SellWay.Sell))
                        {
                            lblDais.Text = MILELOR.Utility.UtilityHandler.TryMath(payable - paid);
                            lblZhaol.Text = MILELOR.Utility.UtilityHandler.TryMath(Math.Abs(change));
                            isOk = true;
                        }
                        else
                        {
                            lblDais.Text = MILELOR.Utility.UtilityHandler.TryMath(payable - paid);
                            isOk = false;
                        }
                        txtPay.Text = uPayAmt.sale_amt = lblDais.Text;//此处需要刷新金额
                        txtPay.SelectAll();
                        // mlAmt keeps the write-off amount until the sale is saved or cancelled.
                        mlAmt = tmpPayable;
                    }
                    else
                    {
                        Result result = validate();
                        if (!result.bResult)
                        {
                            MessageBoxEx.Show(this, MILELOR.Utility.UtilityHandler.ToStringEx(result.oResult), "", true);
                            return;
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(MILELOR.Utility.UtilityHandler.ToStringEx(result.oResult)))
                            {
                                DialogResult dr = MessageBoxEx.Show(this,
                                MILELOR.Utility.UtilityHandler.ToStringEx(result.oResult), MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                if (dr == DialogResult.No)
                                {
                                    return;
                                }
                            }
                        }
                        lblMsg.Text = "本次收款金额为：￥:" + MILELOR.Utility.UtilityHandler.ToStrForMat(tmpPayable, "0.00");
                        if (!string.IsNullOrEmpty(tokenNo))
                            tokenList.Add(tokenNo);
                        var statisticInfos = statistics();
                        AddDataGrid(statisticInfos);
                        AdDisplay(true, uTotalAmt.sale_amt, lblYiShou.Text, lblDais.Text, "0.00");
                        OperAddLog(statisticInfos);
                        SetBankCardsCheckState(false);
                        // After each tender the pay way falls back to "100", so the next tender
                        // starts from that code unless another is chosen.
                        payWay = "100";
                    }
                    if (isOk)
                        Pay();
                }
                else
                {
                    // The pay button is disabled before SaveSale so a second click cannot save the
                    // same sale twice.
                    btnPay.Enabled = false;
                    AdDisplay(true, uTotalAmt.sale_amt, lblYiShou.Text, "", lblZhaol.Text);
                    var result = SaveSale();
                    if (result.bResult)
                    {
                        string sMsg = "成功收款:" + MILELOR.Utility.UtilityHandler.ToDecimal(lblYiShou.Text).ToString() + "元";
                        // The voice message runs on a background task so text-to-speech does not
                        // hold up the closing form; it plays only when voice is on and a voice is
                        // set.
                        Task.Factory.StartNew(() =>
                        {
                            if (setupSet.setupOpSet.IsOpenVoice && string.IsNullOrWhiteSpace(setupSet.setupOpSet.SysVoice) == false)
                                MILELOR.Cloud.POS.Device.BWWinTTSSDK.BWTTSSpeek(sMsg);
                        });
                        // zhaol is parsed from the change label and used in the log and video text
                        // below.
                        zhaol = MILELOR.Utility.UtilityHandler.ToDecimal(lblZhaol.Text);
                        //支付WS给视频播报结算
                        payDisplay = new Model.Control.PayDisplayOrderInfo()
                        {
                            FlowNo = SheetNo,
                            Receivable = MILELOR.Utility.UtilityHandler.ToDecimal(uTotalAmt.sale_amt),
                            Accepted = MILELOR.Utility.UtilityHandler.ToDecimal(lblYiShou.Text),
                            GiveChange = MILELOR.Utility.UtilityHandler.ToDecimal(lblZhaol.Text),
                        };
                        //收款成功(56) - 结算
                        BizLog.AddLog(new pos_log()
                        {
                            oper_type = ((int)LogType.CollectionSucceed).ToStringEx(),
                            sheet_no = this.SheetNo,
                            oper_txt = string.Format("结算完成，应收：{0}，实收：{1}，找零：{2}", uTotalAmt.sale_amt, lblYiShou.Text, zhaol)
                        });

                        //收款成功语音提示
                        //付款成功
                        if (setupSet.setupVideoSet.IsVideo)
                        {
                            DJVideo video = new DJVideo();
                            List<string> listMsg = new List<string>();
                            string zhaoll = "结算完成";
                            zhaoll = video.PaddingRight(zhaoll);
                            listMsg.Add(zhaoll);
                            zhaoll = string.Format("应收:{0},实收:{1},找零:{2},抹零:{3}", uTotalAmt.sale_amt, lblYiShou.Text.ToDecimal(), zhaol, lblRoundAmt.Text);
                            zhaoll = video.PaddingRight(zhaoll);
                            listMsg.Add(zhaoll);
                            video.SendVideoMsg(((int)LogType.CollectionSucceed).ToStringEx(), listMsg);
                        }
                        // After a successful save, the display, the write-off amount and vipInfo
                        // are reset, and the form closes with OK.
                        AdDisplay(false, "0.00", "0.00", "", "0.00");
                        ShowMLAmt("0.00");
                        mlAmt = 0;
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        lblMsg.Text = "保存成功！";
                        vipInfo = null;
                        this.Close();

                    }
                    else
                    {
                        // On a failed save the reason is shown and the form closes without setting
                        // DialogResult here.
                        MessageBoxEx.Show(this, "支付失败，原因：" + result.errMsg, MessageBoxButtons.OK,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = "支付过程中出现异常，异常信息为:" + ex.Message;
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 该方法用于数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnnum1_Click(object sender, EventArgs e)
        {
            try
            {
                // Handles the keypad keys by appending the key's text to the amount. When isFirst
                // is false, the prefilled amount is cleared first, so the first key replaces it. A
                // second "." is ignored. A lone "0" or "-0" is replaced by the key instead of
                // giving "05". For a return the text is kept negative: "-0" then "5" gives "-5",
                // and "12" becomes "-125" after "5".
                if (!isFirst)
                {
                    txtPay.Text = uPayAmt.sale_amt = "";
                }
                enterStr = (sender as Bntex).Text;
                payStr = uPayAmt.sale_amt;
                if (enterStr == "." && payStr.Contains(".")) return;//防止出现两个.造成程序异常
                if ((payStr == "0" || payStr == "-0") && enterStr != ".")
                {
                    //01 为了方便连续输入：如第一次输入5，的时候2自动带出来0，此时再输入1，会发现金额变成了01而不是1，这样会很烦，
                    //现在加此类型判断是不允许变成01的。
                    if (sellWay == SellWay.SalesReturn)
                    {
                        txtPay.Text = uPayAmt.sale_amt = "-" + enterStr;
                    }
                    else
                    {
                        txtPay.Text = uPayAmt.sale_amt = enterStr;
                    }
                }
                else
                {
                    if (sellWay == SellWay.SalesReturn && !payStr.Contains("-"))
                    {
                        txtPay.Text = uPayAmt.sale_amt = "-" + payStr + enterStr;
                    }
                    else
                    {
                        txtPay.Text = uPayAmt.sale_amt = payStr + enterStr;
                    }
                }
                txtPay.SelectionStart = txtPay.Text.Length;
                
                // isFirst stays true after a key, so the following keys append until the amount is
                // prefilled again.
                isFirst = true;
            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 退格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                // Removes the last character of the amount text; empty text is left as it is.
                if (uPayAmt.sale_amt.Length > 0)
                    uPayAmt.sale_amt = uPayAmt.sale_amt.Substring(0, uPayAmt.sale_amt.Length - 1);
            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Updates the change preview while the cashier types, unless the payment is already
        /// complete. Change is the typed amount plus what the grid shows as paid minus the order
        /// total. For example, a total of 50, 20 already paid and 40 typed shows 10.00. A zero or
        /// negative result, or a typed amount that is not positive, shows 0.00.
        /// </summary>
        private void saleAmt_Changed(string amt)
        {
            try
            {
                if (isOk) return;
                string zhaol = MILELOR.Utility.UtilityHandler.TryMath(0M);
                decimal d_saleAmt = MILELOR.Utility.UtilityHandler.TryDecimal(uPayAmt.sale_amt);

                if (d_saleAmt > 0)
                {
                    List<PayInfo> payinfoList = this.GetPayDetails();

                    decimal totalAmt = payinfoList.Sum(p => p.Paid);
                    decimal c = d_saleAmt + totalAmt - MILELOR.Utility.UtilityHandler.TryDecimal(uTotalAmt.sale_amt);
                    if (c > 0)
                    {
                        zhaol = MILELOR.Utility.UtilityHandler.TryMath(c);
                    }
                }
                lblZhaol.Text = zhaol;
            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
                Log.Error(ex);
            }
        }

        private void txtPay_TextChanged(object sender, EventArgs e)
        {
        }
    }
}
