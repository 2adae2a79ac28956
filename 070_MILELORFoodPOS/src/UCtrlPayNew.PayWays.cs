/*
 * Runs the payment actions of the checkout control and prints the bill once the sale is settled.
 * Each pay-button handler checks the order lock, the operator's authorization and the sale state,
 * and then works out the amount due. It then runs one channel (coupon verification, VPay,
 * third-party, a scan form or member card) and hands off to Pay or BarPay. The shared fields
 * payWay, cardNo, transNo and thisPayAmt hold the chosen channel and its outcome during that call.
 * Afterwards they are reset to cash ("100") with empty numbers, whether the channel succeeded,
 * failed or threw. Print reloads the saved sale, can merge its lines and sends it down the
 * configured printer route.
 */
using System;
using System.Collections.Generic;
using System.Data;

using System.Text;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Device;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    public partial class UCtrlPayNew : UserControl
    {

        /// <summary>
        /// 打印+开钱箱
        /// </summary>
        /// <param name="isPrint">是否打印</param>
        /// <param name="isOpenCash">是否开钱箱</param>
        void Print(bool isPrint, bool isOpenCash, bool isPrintLabe)
        {
            // Receives the USB printer's failure text through PrintData's ref parameter, for the
            // message shown when PrintData returns false.
            string errorinfo = string.Empty;

            try
            {
                // The drawer is opened before any reload or printing. DoOpenCashbox catches its
                // own exceptions, so a drawer problem never stops the bill from printing.
                if (isOpenCash)
                    DoOpenCashbox();

                //打印..                
                if (isPrint)
                {
                    BizPrint bizPrint = new BizPrint();
                    //重新加载明细
                    BizSale bizSale = new BizSale();
                    {
                        // The sale is reloaded so the bill shows what was saved. An empty sheet
                        // number or the literal "合计" skips the reload, and the in-memory saleParam
                        // is printed as it is.
                        string sheetNo = saleParam.master.sheet_no;
                        if (!string.IsNullOrEmpty(sheetNo) && sheetNo != "合计")
                        {
                            PageQueryResult<PosSaleParam> result = bizSale.GetSale(SysParam.softId, sheetNo);

                            // If the query fails or returns no result, saleParam keeps its
                            // previous contents rather than being cleared.
                            if (result != null && result.bResult && result.Result != null)
                            {
                                //明细
                                saleParam = result.Result;
                            }
                        }
                    }

                    bool isMergeDetail = LocalConfig.IsMergeDetail;
                    bool isMergeTaste = LocalConfig.IsMergeTaste;

                    // This object only holds printable data when merging is on. Otherwise it stays
                    // blank, and every branch below sends saleParam instead.
                    PosSaleParam print_saleParam = new PosSaleParam();
                    if (isMergeDetail)
                    {
                        // The merge flags are set on saleParam itself, so they stay on the
                        // control's sale after printing.
                        saleParam.IsMergeDetail = true;
                        saleParam.IsMergeTaste = isMergeTaste ? true : false;
                        print_saleParam = new BizPrint().MergeDetailAndTaste(saleParam);
                        // DepositAmt is set on the merged result as well as on saleParam, so
                        // whichever object is printed carries buffetAmt.
                        print_saleParam.DepositAmt = buffetAmt;
                    }
                    //此参数用于打印，不会保存到数据库中
                    saleParam.DepositAmt = buffetAmt;

                    // The route is picked in priority order. The TD print setting comes first,
                    // whatever PrintType is; then IP or WwwPos; then USB. Any other PrintType
                    // prints nothing.
                    if (PosConfig.PosInstance.SetupTDPrintSet.IsTDPrint)
                    {
                        if (PosConfig.PosInstance.PrintSetup.IsNormalPrint)
                        {
                            try
                            {
                                // PrintPay runs on a background thread so the UI is not blocked.
                                // Its outcome is not reported back; this catch only sees errors
                                // raised while creating or starting the thread.
                                Thread thread = new Thread(new ParameterizedThreadStart(new BizPrint().PrintPay));
                                thread.IsBackground = true;
                                if (isMergeDetail)
                                    thread.Start(print_saleParam);
                                else
                                    thread.Start(saleParam);
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(this.GetType(), ex);
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show("未开启打印！");
                        }
                    }
                    else if (PosConfig.PosInstance.PrintSetup.PrintType.ToString().Equals(PrintMode.IpPrint.ToString()) 
                        || PosConfig.PosInstance.PrintSetup.PrintType.ToString().Equals(PrintMode.WwwPos.ToString()))
                    {
                        // There is no local try here, so a failure to start the IP print thread
                        // falls through to the outer catch and is only logged.
                        Thread thread = new Thread(new ParameterizedThreadStart(new BizPrint().RunIpPayPrint));
                        thread.IsBackground = true;
                        if (isMergeDetail)
                            thread.Start(print_saleParam);
                        else
                            thread.Start(saleParam);
                    }
                    else if (PosConfig.PosInstance.PrintSetup.PrintType.ToString().Equals(PrintMode.USB.ToString()))
                    {
                        // USB printing runs synchronously on the calling thread, so its result and
                        // the printer's reason can be shown to the cashier straight away.
                        bool flag = false;
                        if (isMergeDetail)
                            flag = bizPrint.PrintData(print_saleParam, null, null, ref errorinfo, PrintType.BillMW);
                        else
                            flag = bizPrint.PrintData(saleParam, null, null, ref errorinfo, PrintType.BillMW);

                        if (!flag)
                        {
                            MessageBoxEx.Show("结账单打印失败，原因：" + errorinfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
            finally
            {
                // This runs in finally, so the finish flag is set and the wait window closed even
                // when opening the drawer, reloading or printing throws.
                finish = true;
                CloseWait(frmwait);
            }
        }

        /// <summary>
        /// 打开钱箱
        /// </summary>
        private void DoOpenCashbox()
        {
            // Filled by Cashbox.Open when it fails, and used both for the message and for the
            // operation log.
            string errorinfo = string.Empty;
            try
            {
                // In IP print mode a drawer wired through the printer is opened by a "打开钱箱" text
                // job queued on a background thread, and its result is not checked here. A drawer
                // on its own port is opened by Cashbox.Open.
                if (PosConfig.PosInstance.PrintSetup.PrintType == PrintMode.IpPrint && PosConfig.PosInstance.MoneyBox.IsConPrinter)
                {
                    if (PosConfig.PosInstance.MoneyBox.IsConPrinter)
                    {
                        //IP版钱箱指令
                        string cmd = string.Empty;
                        cmd = PosConfig.PosInstance.MoneyBox.MoneyBoxCmd;
                        Log.WriteDebug("开钱箱指令：" + cmd);
                        List<PrintText> printtext = new List<PrintText>();
                        printtext.Add(new PrintText()
                        {
                            isBig = false,
                            isCenter = false,
                            text = "打开钱箱"
                        });

                        Thread thread = new Thread(new ParameterizedThreadStart(new BizPrint().RunIpPubPrint));
                        thread.IsBackground = true;
                        thread.Start(printtext);
                    }
                }
                else
                {
                    if (!Cashbox.Open(ref errorinfo))
                    {
                        // A failed open that gives no error text is passed over: nothing is shown
                        // and nothing is logged.
                        if (!string.IsNullOrWhiteSpace(errorinfo))
                        {
                            MessageBoxEx.Show("无法打开钱箱，错误信息:" + errorinfo);
                            BizLog.AddOperLog(new pos_log()
                            {
                                oper_type = Utils.ToStringEx((int)LogType.OpenCashbox),
                                oper_txt = "无法打开钱箱，错误信息:" + errorinfo,
                            });
                            return;
                        }
                    }
                    else
                    {
                        // Only a successful open through Cashbox.Open is written to the operation
                        // log as a success. The IP branch logs nothing.
                        BizLog.AddOperLog(new pos_log()
                        {
                            oper_type = Utils.ToStringEx((int)LogType.OpenCashbox),
                            oper_txt = "打开钱箱成功",
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// 关闭等待窗口
        /// </summary>
        public void CloseWait(FrmWait frmwait)
        {
            try
            {
                // Invoke runs the close on the UI thread, which lets Print call this from a worker
                // thread. Any exception, such as the control having no window handle or being
                // disposed, is swallowed.
                this.Invoke(new ThreadStart(() =>
                {
                    // A null wait form is allowed and simply does nothing.
                    if (frmwait != null)
                        frmwait.Close();
                }));
            }
            catch
            {
            }
        }

        /// <summary>
        /// 不使用零头处理
        /// </summary>
        private decimal? GetMoney(decimal? money)
        {
            // Returns the amount unchanged, null included; no rounding of small change is applied.
            return money;
        }


        /// <summary>
        /// 获取付款信息
        /// </summary>
        private List<PayInfo> GetPayDetails()
        {
            // Returns an empty list, never null, when the grid has no rows.
            List<PayInfo> lst = new List<PayInfo>();
            foreach (DataGridViewRow dr in dgvPayInfos.Rows)
            {
                if (Utils.ToStringEx(dr.Cells["colIsNew"].Value) == "3")
                {
                    //已取消的不算
                    continue;
                }
                // Only card number, pay type, amount and operator are copied into PayInfo. Pay way
                // and transaction number are not carried.
                PayInfo info = new PayInfo();
                info.CardNo = Utils.ToStringEx(dr.Cells["colCardNo"].Value);
                info.PayType = Utils.ToStringEx(dr.Cells["colPayType"].Value);
                info.Paid = Utils.ToDecimal(dr.Cells["colPayAmt"].Value);
                info.oper_id = Utils.ToStringEx(dr.Cells["oper_id"].Value);
                lst.Add(info);
            }
            return lst;
        }

        /// <summary>
        /// Unlike GetPayDetails, rows with colIsNew "3" are included, and an empty grid returns
        /// null rather than an empty list, so callers must check for null.
        /// </summary>
        private List<pos_pay> GetListPos_Pay()
        {
            if (dgvPayInfos.Rows.Count <= 0)
                return null;

            List<pos_pay> lstpos_pay = new List<pos_pay>();
            foreach (DataGridViewRow dr in dgvPayInfos.Rows)
            {
                pos_pay pay = new pos_pay();
                // Every row takes the sheet number from saleParam.master, so saleParam must be
                // loaded before this is called.
                pay.sheet_no = saleParam.master.sheet_no;
                pay.sheet_sort = Utils.ToIntEx(dr.Cells["colFlow"].Value);
                pay.card_no = Utils.ToStringEx(dr.Cells["colCardNo"].Value);
                // isNew is true only when colIsNew is exactly "1"; "3" and any other value give
                // false.
                pay.isNew = Utils.ToStringEx(dr.Cells["colIsNew"].Value) == "1" ? true : false;
                // The operation time is when this list is built, not when the payment was taken.
                pay.oper_date = DateTime.Now;
                pay.pay_amt = Utils.ToDecimal(dr.Cells["colPayAmt"].Value); ;
                pay.pay_type = Utils.ToStringEx(dr.Cells["colPayType"].Value);
                pay.pay_way = Utils.ToStringEx(dr.Cells["colPayWay"].Value);
                pay.card_no = Utils.ToStringEx(dr.Cells["colCardNo"].Value);
                pay.softid = SysParam.softId;
                pay.trade_no = Utils.ToStringEx(dr.Cells["colTransNo"].Value);
                pay.oper_id = Utils.ToStringEx(dr.Cells["oper_id"].Value);
                lstpos_pay.Add(pay);
            }
            return lstpos_pay;
        }

        #region 抖音券核销

        /// <summary>
        /// 抖音券核销
        /// </summary>
        public void bntCouponVerify_Click(object sender, EventArgs e)
        {
            // The guards run in a fixed order: an existing "113" pay way, the order lock,
            // authorization, IsPay and GetSaleDetail. A true result from IsPay or GetSaleDetail
            // means stop.
            try
            {
                //是否存在抖音支付
                if (IsExitsPay("113"))
                {
                    MessageBoxEx.Show("本单已使用了抖音支付（团购券）！");
                    return;
                }

                if (IsOrderLock())
                {
                    return;
                }

                string msg = string.Empty;
                bool authidbool = AuthOper.Authorized(Utils.ToStringEx(btnVPay.Tag), ref msg);
                if (!authidbool)
                {
                    return;
                }
                if (IsPay()) return;
                if (GetSaleDetail())
                {
                    return;
                }
                // The amount due is the waiting-amount label; when that is zero or below, the full
                // accountAmt is used. Example: label "0.00" and accountAmt 88 gives 88.
                decimal payprice = Utils.ToDecimal(lblWaitPayAmt.Text);
                if (payprice <= 0)
                    payprice = accountAmt;
                if (payprice <= 0)
                {
                    MessageBoxEx.Show("抖音券，付款金额必须大于零！");
                    return;
                }
                // payWay is set before the coupon call and stays set through Pay or BarPay. It is
                // reset to "100" right after.
                payWay = "113";
                // thisPayAmt is passed by ref and receives the accepted amount, capped at
                // payprice. VCouponVerify also sets transNo and cardNo from the response.
                Result result = VCouponVerify(0, payprice, ref thisPayAmt, string.Empty);
                if (result.bResult)
                {
                    // The isBar setting selects BarPay in place of Pay for every channel in this
                    // file.
                    if (PosConfig.PosInstance.itemSetup.isBar)
                    {
                        BarPay();
                    }
                    else
                    {
                        Pay();
                    }
                    // Resetting here as well as on failure means a later payment starts as cash
                    // with no card or transaction number left over.
                    payWay = "100";
                    cardNo = transNo = string.Empty;
                }
                else
                {
                    payWay = "100";
                    cardNo = transNo = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // On any exception the channel fields go back to cash, so the next payment does
                // not inherit coupon data.
                MessageBoxEx.Show("抖音券核销出现异常，转为现金付款！");
                cardNo = transNo = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(UCtrlPay), ex);
            }
        }

        /// <summary>
        /// 判断已经有抖音支付
        /// </summary>
        bool IsExitsPay(string payway)
        {
            // Every grid row is checked whatever its colIsNew state, so a payment saved earlier
            // on this sale (colIsNew "3") with the same pay way still counts as present.
            bool flag = false;
            // An empty grid returns false.
            if (dgvPayInfos.Rows.Count > 0)
            {
                foreach (DataGridViewRow dr in dgvPayInfos.Rows)
                {
                    string paywaytmp = Utils.ToStringEx(dr.Cells["colPayWay"].Value);
                    if (paywaytmp == payway)
                    {
                        flag = true;
                        break;
                    }
                }
            }
            return flag;
        }

        //type 0核销，1反核销
        Result VCouponVerify(int type, decimal daiShou, ref decimal tmpPayable, string payCode)
        {
            // The result starts as a failure with the "<str>失败" message. Any path that sets
            // nothing, including a null response, returns that failure.
            Result result = new Result();
            result.bResult = false;

            string str = type == 0 ? "抖音券核销" : "抖音券反核销";

            result.errMsg = str + "失败";
            try
            {
                //记录一下支付日志
                StringBuilder sbpaylog = new StringBuilder();
                sbpaylog.AppendLine("支付类型：\t " + str);
                sbpaylog.AppendLine("操作员：\t" + MILELOR.Food.Model.SysParam.operId);
                sbpaylog.AppendLine("机构号：\t" + MILELOR.Food.Model.SysParam.BranchNo);
                sbpaylog.AppendLine("交班单号：\t" + MILELOR.Food.Model.SysParam.DealNo);
                sbpaylog.AppendLine("销售单号：\t" + sheetNo);

                MILELOR.Food.POS.Payment.VPayModl vModel = new Payment.VPayModl();
                vModel.posSaleParam = saleParam;
                vModel.pay_code = payCode;
                vModel.PayPrice = daiShou;
                // Both Type and intf_type carry the requested operation: 0 verifies, 1 reverses.
                vModel.Type = type;
                vModel.intf_type = type;

                string paramValue = JsonHelp.ToString(vModel);

                Log.WriteDebug(this.GetType(), "付款参数：" + JsonHelp.ToString(vModel));

                //请求微P下单
                MILELOR.Pay.Model.PayResultNew payResult = vPayController.VCouponVerifyORCancel(vModel);

                // With a null response no pay log or operation log is written, transNo and cardNo
                // keep their old values, and the initial failure is returned.
                if (payResult != null)
                {
                    // These are set before the outcome is checked, so they hold response values
                    // even after a failed call. The click handler clears them.
                    transNo = payResult.order_no;
                    cardNo = payResult.pay_code;
                    // The returned pay_amt is divided by 100. Example: pay_amt 2550 gives 25.50.
                    tmpPayable = Convert.ToDecimal(payResult.pay_amt) / 100;

                    //去除会找零问题
                    if (tmpPayable > daiShou)
                    {
                        // Capping stops the sale from recording change due. Example: 30.00
                        // accepted against daiShou 25.00 records 25.00.
                        tmpPayable = daiShou;
                    }
                    sbpaylog.AppendLine("交易单号：\t\t" + payResult.order_no);
                    sbpaylog.AppendLine(string.Format("本次付款金额：\t\t{0}", tmpPayable));
                    sbpaylog.AppendLine("备注：\t\t" + (type == 0 ? "抖音券核销" : "抖音券反核销"));
                    Log.WritePayLog(sbpaylog.ToString());

                    // ret_code decides the outcome. "1" is a platform answer that succeeds only
                    // with pay_status 11; "2" is a cashier's manual confirmation; "3" is a manual
                    // rejection; anything else fails with ret_info.
                    if (payResult.ret_code == "1")
                    {
                        //付款成功
                        if (payResult.pay_status == 11)
                        {
                            //插入威支付付款单 
                            MILELOR.Food.Model.Vpay.pos_t_vpay_sheetParam param = new MILELOR.Food.Model.Vpay.pos_t_vpay_sheetParam();
                            param.softid = SysParam.softId;
                            param.flow_no = sheetNo;
                            param.order_no = payResult.order_no;
                            param.platorderno = payResult.pay_no;
                            param.status_flag = Utils.ToStringEx(payResult.pay_status);
                            // The stored amount is the returned pay_amt divided by 100 without the
                            // cap, so it can be larger than the tmpPayable handed back.
                            param.pay_amt = Convert.ToDecimal(payResult.pay_amt) / 100;
                            param.oper_date = MILELOR.Utility.DateTimeEx.GetNowLongDate;
                            param.pay_way = Utils.ToStringEx(payResult.pay_type);
                            param.other1 = payResult.tpc_no;
                            result.bResult = true;
                            result.errMsg = str + "成功";
                            MILELOR.Food.POS.BLL.Vpay.BizVpay Bizvpay = new MILELOR.Food.POS.BLL.Vpay.BizVpay();
                            // The payment sheet record is written only on this path. A manual
                            // confirmation writes an operation log instead.
                            Bizvpay.InsertVpay_sheet(param);
                        }
                        else
                        {
                            result.bResult = false;
                            result.errMsg = payResult.ret_info;

                            MILELOR.Food.Model.pos_log log = new MILELOR.Food.Model.pos_log();
                            log.oper_type = Utils.ToStringEx((int)OperLogs.VivoPay);
                            log.sheet_no = sheetNo;
                            log.jh_no = SysParam.Jh;
                            log.oper_id = SysParam.operId;
                            log.oper_date = DateTime.Now;
                            log.oper_txt = str+"付款失败:" + payResult.ret_info + " 付款码:" + payResult.pay_code +
                                "交易单号" + payResult.order_no + ",支付金额：" + tmpPayable;
                            BizLog.AddOperLog(log);
                        }
                    }
                    else if (payResult.ret_code == "2")
                    {
                        //人工确认成功..                        
                        tmpPayable = daiShou;
                        result.bResult = true;
                        result.errMsg = "收银员人工确认成功";
                        //记录操作日志
                        MILELOR.Food.Model.pos_log log = new MILELOR.Food.Model.pos_log();
                        log.oper_type = Utils.ToStringEx((int)OperLogs.VivoPay);
                        log.sheet_no = sheetNo;
                        log.jh_no = SysParam.Jh;
                        log.oper_id = SysParam.operId;
                        log.oper_date = DateTime.Now;
                        log.oper_txt = "收银员人工确认成功：交易单号："+payResult.order_no+",付款码：" 
                            + payResult.pay_code +",支付金额："+daiShou;
                        BizLog.AddOperLog(log);
                    }
                    else if (payResult.ret_code == "3")
                    {
                        result.bResult = false;
                        result.errMsg = "收银员人工确认失败";
                        //记录操作日志失败..
                        MILELOR.Food.Model.pos_log log = new MILELOR.Food.Model.pos_log();
                        log.oper_type = Utils.ToStringEx((int)OperLogs.VivoPay);
                        log.sheet_no = sheetNo;
                        log.jh_no = SysParam.Jh;
                        log.oper_id = SysParam.operId;
                        log.oper_date = DateTime.Now;
                        log.oper_txt = "收银员人工确认失败：交易单号：" + payResult.order_no + 
                            ",付款码：" + payResult.pay_code +  ",支付金额：" + daiShou;
                        BizLog.AddOperLog(log);
                    }
                    else
                    {
                        // Unknown return codes fail with the platform's own text in errMsg, which
                        // the caller can show or log.
                        result.bResult = false;
                        result.errMsg = payResult.ret_info;
                        //记录操作日志失败..
                        MILELOR.Food.Model.pos_log log = new MILELOR.Food.Model.pos_log();
                        log.oper_type = Utils.ToStringEx((int)OperLogs.VivoPay);
                        log.sheet_no = sheetNo;
                        log.jh_no = SysParam.Jh;
                        log.oper_id = SysParam.operId;
                        log.oper_date = DateTime.Now;
                        log.oper_txt = str+"付款失败:" + payResult.ret_info + " 付款码:" + payResult.pay_code +
                            "交易单号" + payResult.order_no + ",支付金额：" + daiShou;
                        BizLog.AddOperLog(log);
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is logged and shown to the cashier. The result keeps the state
                // reached before the exception.
                Log.WriteLog(typeof(UCtrlPayNew), ex.Message);
                MessageBoxEx.Show(str + "出现异常：" + ex.Message);
            }
            return result;
        }
        #endregion


        #region --威支付 ----
        /// <summary>
        /// 威支付
        /// </summary>
        public void btnVPay_Click(object sender, EventArgs e)
        {
            // The same guard order as coupon verification, but there is no check for an existing
            // pay-way row, so this channel can be used more than once on a sale.
            try
            {
                if (IsOrderLock())
                {
                    return;
                }
                string msg = string.Empty;
                bool authidbool = AuthOper.Authorized(Utils.ToStringEx(btnVPay.Tag), ref msg);
                if (!authidbool)
                {
                    return;
                }
                if (IsPay()) return;
                if (GetSaleDetail())
                {
                    return;
                }

                // This amount is only used to reject a zero or negative payment here.
                decimal payprice = Utils.ToDecimal(lblWaitPayAmt.Text);
                if (payprice <= 0)
                    payprice = accountAmt;
                if (payprice <= 0)
                {
                    MessageBoxEx.Show("威支付，付款金额必须大于零！");
                    return;
                }

                // Pay way "106" marks this channel for Pay or BarPay and is reset to "100"
                // afterwards.
                payWay = "106";

                // VPay charges the label amount, not payprice, so thisPayAmt is taken from the
                // label as well.
                if (VPay(0, string.Empty))
                {
                    // The recorded amount is the label amount that VPay charged, because VPay
                    // does not return an amount.
                    thisPayAmt = Utils.ToDecimal(lblWaitPayAmt.Text);
                    if (PosConfig.PosInstance.itemSetup.isBar)
                    {
                        BarPay();
                    }
                    else
                    {
                        Pay();
                    }
                    payWay = "100";
                    cardNo = transNo = string.Empty;
                }
                else
                {
                    payWay = "100";
                    cardNo = transNo = string.Empty;
                }

            }
            catch (Exception ex)
            {
                // An exception anywhere in the flow, including in Pay or BarPay, resets the
                // channel fields to cash.
                MessageBoxEx.Show("威支付付款出现异常，转为现金付款！");
                cardNo = transNo = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// //type 0威支付,1 三方支付
        /// </summary>
        public bool VPay(int Type, string PayCode)
        {
            // Returns true only when the response has ret_code "1" and pay_status 11. A null
            // response, any other code, or an exception returns false.
            try
            {
                MILELOR.Pay.Model.PayResultNew paaout = null;

                //记录一下支付日志
                StringBuilder sbpaylog = new StringBuilder();
                sbpaylog.AppendLine("支付类型：\t" + (Type == 0 ? "威支付" : "第三方支付"));
                sbpaylog.AppendLine("操作员：\t" + MILELOR.Food.Model.SysParam.operId);
                sbpaylog.AppendLine("机构号：\t" + MILELOR.Food.Model.SysParam.BranchNo);
                sbpaylog.AppendLine("交班单号：\t" + MILELOR.Food.Model.SysParam.DealNo);
                sbpaylog.AppendLine("销售单号：\t" + sheetNo);
                sbpaylog.AppendLine(string.Format("金额：\t\t{0}", Utils.ToDecimal(lblWaitPayAmt.Text)));
                sbpaylog.AppendLine("备注：\t\t结账支付");
                // The pay log is written before the request, so every attempt is recorded,
                // including failed ones.
                Log.WritePayLog(sbpaylog.ToString());

                MILELOR.Food.POS.Payment.VPayModl vPayModl = new MILELOR.Food.POS.Payment.VPayModl();
                vPayModl.posSaleParam = saleParam;
                vPayModl.pay_code = PayCode;
                vPayModl.PayPrice = Utils.ToDecimal(lblWaitPayAmt.Text);
                vPayModl.intf_type = Type;
                // The model's Type is always 0; the channel the caller chose (0 VPay, 1
                // third-party) goes in intf_type.
                vPayModl.Type = 0;
                paaout = vPayController.VPayFormRefund(vPayModl);

                // The null-conditional checks make a null response fall to the false branch
                // instead of throwing.
                if (paaout?.ret_code == "1" && paaout?.pay_status == 11)
                {
                    // Only transNo is taken from the response; cardNo is left as the caller set
                    // it.
                    transNo = paaout.order_no;

                    //插入威支付付款单 
                    MILELOR.Food.Model.Vpay.pos_t_vpay_sheetParam param = new MILELOR.Food.Model.Vpay.pos_t_vpay_sheetParam();
                    param.softid = SysParam.softId;
                    param.flow_no = sheetNo;
                    param.order_no = paaout.order_no;
                    param.platorderno = paaout.pay_no;
                    param.status_flag = Utils.ToStringEx(paaout.pay_status);
                    // The stored amount is read from the label again, the same source used for
                    // PayPrice.
                    param.pay_amt = Utils.ToDecimal(lblWaitPayAmt.Text);
                    param.oper_date = MILELOR.Utility.DateTimeEx.GetNowLongDate;
                    param.pay_way = Utils.ToStringEx(paaout.pay_type);
                    // The channel number is stored in other1 only for the third-party channel.
                    if (Type == 1)
                        param.other1 = "三方支付通道编号：" + paaout.tpc_no;
                    Log.WritePayLog(JsonHelp.ToString(param));
                    MILELOR.Food.POS.BLL.Vpay.BizVpay Bizvpay = new MILELOR.Food.POS.BLL.Vpay.BizVpay();
                    Bizvpay.InsertVpay_sheet(param);


                    // Automatic member registration runs only when the system value "IsBWPayVIP"
                    // is "1" and the response's pay_type is 1.
                    string IsBWPayVIP = BizSystem.GetValue("IsBWPayVIP", false);//微众支付自动注册会员
                    if (IsBWPayVIP == "1" && paaout.pay_type == 1)
                    {
                        try
                        {
                            PageQueryResult<vip_infoParam> lstVip = bizVPayVipInfo.GetVipInfos(Utils.ToStringEx(paaout.buyer_pid));
                            // A lookup that finds at least one member does nothing. A null result
                            // or an empty list leads to adding the buyer_pid as a new member.
                            if (lstVip?.LstResult?.Count > 0)
                            {
                                
                            }
                            else
                            {
                                BizResult res = bizVPayVipInfo.Add(paaout.buyer_pid, Utils.ToStringEx(paaout.pay_type));
                                if (res != null && res.bResult)
                                {
                                    MessageBoxEx.Show("威支付支付即注册会员成功！");
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Registration errors are only logged; the payment itself still
                            // returns true.
                            Log.WriteLog(this.GetType(), ex);
                        }
                    }

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception during the request or sheet insert is shown to the cashier and
                // reported as a failed payment.
                Log.WriteLog(this.GetType(), "支付失败：" + ex.Message);
                MessageBoxEx.Show("支付失败：" + ex.Message);
                return false;
            }
        }

        #endregion

        #region 三方支付微信支付宝


        /// <summary>
        /// 三方支付
        /// </summary>
        public void butSFZFPay_Click(object sender, EventArgs e)
        {
            // Same flow as btnVPay_Click, but authorization uses butSFZFPay's tag, payWay is
            // "110", and VPay is called with 1 so the request goes through the third-party
            // channel.
            try
            {
                if (IsOrderLock())
                {
                    return;
                }
                string msg = string.Empty;
                bool authidbool = AuthOper.Authorized(Utils.ToStringEx(butSFZFPay.Tag), ref msg);
                if (!authidbool)
                {
                    return;
                }
                if (IsPay()) return;
                if (GetSaleDetail())
                {
                    return;
                }
                decimal payprice = Utils.ToDecimal(lblWaitPayAmt.Text);
                if (payprice <= 0)
                    payprice = accountAmt;

                if (payprice <= 0)
                {
                    MessageBoxEx.Show("三方支付，付款金额必须大于零！");
                    return;
                }

                payWay = "110";

                if (VPay(1, string.Empty))
                {
                    // VPay returns no amount, so the paid amount is the label amount it sent.
                    thisPayAmt = Utils.ToDecimal(lblWaitPayAmt.Text);
                    if (PosConfig.PosInstance.itemSetup.isBar)
                    {
                        BarPay();
                    }
                    else
                    {
                        Pay();
                    }

                    payWay = "100";
                    cardNo = transNo = string.Empty;
                }
                else
                {
                    payWay = "100";
                    cardNo = transNo = string.Empty;
                }

            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("第三方支付付款出现异常，转为现金付款！");
                cardNo = transNo = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// 支付宝支付
        /// </summary>
        public void btnZfbPay_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsOrderLock())
                {
                    return;
                }
                string msg = string.Empty;
                bool authidbool = AuthOper.Authorized(Utils.ToStringEx(btnZfbPay.Tag), ref msg);
                if (!authidbool)
                {
                    return;
                }
                if (IsPay()) return;
                if (GetSaleDetail())
                {
                    return;
                }

                // The amount comes from the typed txtPay field, not the waiting-amount label used
                // by the other handlers. It falls back to accountAmt when that is zero or below.
                decimal payprice = Utils.ToDecimal(txtPay.Text);
                if (payprice <= 0)
                    payprice = accountAmt;


                if (payprice <= 0)
                {
                    MessageBoxEx.Show("支付宝支付，付款金额必须大于零！");
                    return;
                }

                payWay = "105";
                // The using block disposes the scan form after the dialog closes, whatever its
                // result.
                using (FrmPayScan frmPayScan = new FrmPayScan("", ""))
                {
                // Pay way "105" is given both to this control and to the scan form.
                payWay = frmPayScan.payWay = "105";
                frmPayScan.sheetNo = sheetNo;
                // The form gets the whole accountAmt as payable and payprice as the amount to
                // collect. Example: accountAmt 100 and txtPay 40 give Payable 100 and payAmt 40.
                frmPayScan.Payable = accountAmt;
                frmPayScan.payAmt = payprice;
                if (frmPayScan.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // On OK, the form's final payAmt and payId become the amount and transaction
                    // number passed into Pay or BarPay.
                    thisPayAmt = frmPayScan.payAmt;
                    transNo = frmPayScan.payId;
                    if (PosConfig.PosInstance.itemSetup.isBar)
                    {
                        BarPay();
                    }
                    else
                    {
                        Pay();
                    }

                    payWay = "100";
                    cardNo = transNo = string.Empty;
                }
                else
                {
                    // Cancel, or any result other than OK, leaves the sale unpaid and resets the
                    // channel fields.
                    payWay = "100";
                    cardNo = transNo = string.Empty;
                }
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("支付宝付款出现异常，转为现金付款！");
                cardNo = transNo = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// 微信支付
        /// </summary>
        public void btnWxPay_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsOrderLock())
                {
                    return;
                }
                string msg = string.Empty;
                bool authidbool = AuthOper.Authorized(Utils.ToStringEx(btnWxPay.Tag), ref msg);
                if (!authidbool)
                {
                    return;
                }
                if (IsPay()) return;
                if (GetSaleDetail())
                {
                    return;
                }
                decimal payprice = Utils.ToDecimal(lblWaitPayAmt.Text);
                if (payprice <= 0)
                    payprice = accountAmt;


                if (payprice <= 0)
                {
                    // The wording depends on the system value "tx_pay"; the check itself is the
                    // same either way.
                    if (BizSystem.GetValue("tx_pay", false) == "1")
                        MessageBoxEx.Show("腾讯云支付，付款金额必须大于零！");
                    else
                        MessageBoxEx.Show("微信支付，付款金额必须大于零！");
                    return;
                }

                payWay = "104";
                using (FrmPayScan frmPayScan = new FrmPayScan("", ""))
                {
                // Pay way "104" is given to the form, which for the "tx_pay" mode can change it
                // during the dialog.
                payWay = frmPayScan.payWay = "104";
                frmPayScan.sheetNo = sheetNo;
                frmPayScan.Payable = accountAmt;
                frmPayScan.payAmt = payprice;
                // Unlike the handler for pay way "105", this one also passes the sale's detail
                // lines to the scan form.
                frmPayScan.SaleDetail = saleParam.details;
                if (frmPayScan.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    thisPayAmt = frmPayScan.payAmt;
                    transNo = frmPayScan.payId;
                    // When "tx_pay" is "1", payWay is replaced by whatever the form's payWay holds
                    // after the dialog. Otherwise "104" is kept.
                    if (Utils.ToStringEx(BizSystem.GetValue("tx_pay", false)).Equals("1"))
                        payWay = frmPayScan.payWay;

                    if (PosConfig.PosInstance.itemSetup.isBar)
                    {
                        BarPay();
                    }
                    else
                    {
                        Pay();
                    }
                    payWay = "100";
                    cardNo = transNo = string.Empty;
                }
                else
                {
                    payWay = "100";
                    cardNo = transNo = string.Empty;
                }
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("微信付款出现异常，转为现金付款！");
                cardNo = transNo = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }
        #endregion

        #region --会员支付---

        /// <summary>
        /// 会员支付
        /// </summary>
        public void btnVipPay_Click(object sender, EventArgs e)
        {
            // Same guard order as the other handlers, then the member card is taken through the
            // scan form together with the payments already listed.
            try
            {
                if (IsOrderLock())
                {
                    return;
                }

                string msg = string.Empty;
                bool authidbool = AuthOper.Authorized(Utils.ToStringEx(btnVipPay.Tag), ref msg);
                if (!authidbool)
                {
                    return;
                }
                if (IsPay()) return;
                if (GetSaleDetail())
                {
                    return;
                }
                decimal payprice = Utils.ToDecimal(lblWaitPayAmt.Text);
                if (payprice <= 0)
                    payprice = accountAmt;

                // In bar mode the typed txtPay amount overrides even a positive label amount. An
                // empty or zero field is then rejected below.
                if (PosConfig.PosInstance.itemSetup.isBar)
                {
                    payprice = Utils.ToDecimal(txtPay.Text);
                }

                if (payprice <= 0)
                {
                    MessageBoxEx.Show("会员支付，付款金额必须大于零！");
                    return;
                }
                // cardNo is cleared first and prefilled from SysParam.vip_no only when it has no
                // ":". Example: "A1001" is prefilled, while "A:1001" opens the form with an empty
                // card number.
                cardNo = string.Empty;
                //如果有会员，则自动赋值
                if (!string.IsNullOrEmpty(SysParam.vip_no))
                {
                    if (SysParam.vip_no.IndexOf(":") == -1)
                    {
                        cardNo = SysParam.vip_no;
                    }
                }

                payWay = "103";
                using (FrmPayScan frmPayScan = new FrmPayScan(cardNo, vip_pass))
                {
                payWay = frmPayScan.payWay = "103";
                frmPayScan.sheetNo = sheetNo;
                // Rows with colIsNew "3" are left out of this list.
                frmPayScan.payDetail = GetPayDetails();//获取尚未支付的付款信息..
                // Payable and payAmt are both payprice, unlike the scan-form handlers above, where
                // Payable is accountAmt.
                frmPayScan.Payable = payprice;
                frmPayScan.payAmt = payprice;
                if (frmPayScan.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    thisPayAmt = frmPayScan.payAmt;
                    // isSync, vipInfo and the card number the form actually used are set before
                    // Pay or BarPay runs.
                    isSync = false;
                    vipInfo = frmPayScan.vipinfo;
                    cardNo = frmPayScan.vip_no;
                    if (PosConfig.PosInstance.itemSetup.isBar)
                    {
                        BarPay();
                    }
                    else
                    {
                        Pay();
                    }
                    payWay = "100";
                    cardNo = transNo = string.Empty;
                }
                else
                {
                    // Cancelling the member form clears the prefilled card number as well.
                    cardNo = transNo = string.Empty;
                    payWay = "100";
                }
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("会员付款出现异常，转为现金付款！");
                cardNo = transNo = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(UCtrlPay), ex);
            }
        }
        #endregion
    }
}
