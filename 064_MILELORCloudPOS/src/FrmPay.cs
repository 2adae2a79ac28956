/*
 * Runs the payment screen's checkout helpers. It maps stored payment records to short pay-way
 * codes and decides whether the cash drawer should open. It prints labels, receipts and template
 * prints, and a background watcher gives printing a 300-second limit. The whole-order discount
 * button and two scan-to-pay buttons also live here. These methods share form fields: SaleDetail,
 * payable and mainPayable, disType and disrebate, isListen, and the finish flag with the wait form
 * frmwait. RunPrintTimeOutThread must reset finish and create the wait form before printing
 * begins. Print then sets finish in its finally block, which stops the watcher and closes the wait
 * form.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WindowsInput;
using ZXing;
using Result = MILELOR.Cloud.POS.Model.Result;

namespace MILELOR.Cloud.POS
{
    /// <summary> 付款 </summary>
    public partial class FrmPay : FrmBase
    {
        /// <summary>
        /// 根据pos_pay的pay_way,pay_type转成市斩单支付类型
        /// </summary>
        /// <param name="pay"></param>
        /// <returns></returns>
        private string GetZDPayWay(pos_pay pay)
        {
            // The default "A" is replaced by the first branch that matches. Anything left
            // unmatched becomes "OT". For example, pay_way "100" with pay_type "05" matches none
            // of the pay_way "100" branches or any other pay_way test, so it returns "OT".
            string value = "A";
            if (pay.pay_way == "100" && pay.pay_type == "01")//现金
            {
                value = "A";
            }
            else if (pay.pay_way == "100" && pay.pay_type == "04")//银行卡
            {
                value = "Y";
            }
            else if (pay.pay_way == "100" && pay.pay_type == "06")//其他人民币
            {
                value = "N";
            }
            else if (pay.pay_way == "106")//积分 
            {
                value = "VP";
            }
            else if (pay.pay_way == "104")//微信
            {
                value = "WX";
            }
            else if (pay.pay_way == "105")//资金钱包
            {
                value = "UC";
            }
            else if (pay.pay_way == "103" //支付宝
                || pay.pay_way == "111"
                || pay.pay_way == "112")
            {
                // Three pay_way values, "103", "111" and "112", all collapse to the same code "D".
                value = "D";
            }
            else if (pay.pay_way == "101")//代金券
            { 
                value = "BC"; 
            }
            else { 
                value = "OT"; 
            }
            return value;
        }

        /// <summary>
        /// 获取行总数量，单价
        /// </summary>
        /// <param name="saledetails"></param>
        /// <param name="qty"></param>
        /// <param name="price"></param>
        /// <returns></returns>
        private bool GetQtyPrice(List<pos_detail> saledetails,out decimal qty,out decimal price)
        {
            bool IsSuccess = false;
            qty = 0;
            price = 0;
            try
            {
                decimal _qty = 0;
                decimal _price = 0;
                // A null list makes the null-conditional comparison false, so both out values stay
                // 0.
                if (saledetails?.Count > 0)
                {
                    foreach (pos_detail item in saledetails)
                    {
                        _qty += Utils.ToDecimal(item.sub_qty);
                        // real_prc is summed as a line total, not a unit price. For example, lines
                        // with sub_qty 2 and 3 and real_prc 10 and 20 give qty 5, a total of 30
                        // and a price of 30 / 5 = 6.
                        _price += (decimal)item.real_prc;//总价
                    }
                    qty = _qty;
                    price = _price;
                    // The division is skipped when the quantities sum to zero, for example +1 and
                    // -1. In that case price keeps the raw total rather than a unit price.
                    if (_qty != 0)
                    {
                        price = _price / _qty;//算单价
                    }
                }
            }
            catch(Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return IsSuccess;
        }

        /// <summary>
        /// 是否存在现金支付
        /// </summary>
        /// <param name="pays"></param>
        /// <returns></returns>
        private bool IsExistCash(List<pos_pay> pays)
        {
            bool bExist = false;
            if (pays?.Count > 0)
            {
                foreach (pos_pay item in pays)
                {
                    // A pay_way "100" entry counts as cash unless its pay_type is "04" (bank card,
                    // as GetZDPayWay maps it) or "05". So pay_type "01" and "06" both count as
                    // cash here.
                    if (item.pay_way == "100" && item.pay_type != "04" && item.pay_type != "05")
                    {
                        bExist = true;
                        break;
                    }
                }
            }
            //设置钱箱控制
            if (SysPara.Instance.setupMoneyBox.IsOpenMoneyBox)//必须打开钱箱
            {
                // This setting forces the drawer to count as needed even when no payment is cash.
                bExist = true;
            }
            return bExist;
        }

        /// <summary>
        /// This overload reads the payment grid instead of a list. Every row whose colpaywayid is
        /// "100" counts as cash, with no pay_type exclusion.
        /// </summary>
        private bool IsExistCash()
        {
            bool bExist = false;
            foreach (DataGridViewRow row in dgvPayDetail.Rows)
            {
                string pay_way = Utils.ToStringEx(row.Cells["colpaywayid"].Value, false);
                if (pay_way == "100")//现金
                {
                    bExist = true;
                    break;
                }
            }

            //设置钱箱控制
            if (SysPara.Instance.setupMoneyBox.IsOpenMoneyBox)//必须打开钱箱
            {
                bExist = true;
            }
            return bExist;
        }

        /// <summary>
        /// 是否打开钱箱
        /// </summary>
        /// <param name="bExistCash"></param>
        /// <returns></returns>
        private bool IsOpenCash(bool bExistCash)
        {
            // Hardware checks come before the cash check. A drawer wired through the printer
            // cannot open when no receipt printer is named.
            if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName) && SysPara.Instance.setupMoneyBox.IsConPrinter) return false;
            // A drawer not wired through the printer needs its own port, so a port of "NONE"
            // (compared case-insensitively) disables it. When IsConPrinter is true and a printer
            // is named, a "NONE" port passes this line.
            if (SysPara.Instance.setupMoneyBox.MoneyBoxPort.ToUpper() == "NONE" && !SysPara.Instance.setupMoneyBox.IsConPrinter) return false;//不打开钱箱
            if (!bExistCash) return false;//不存在现金支付
            return true;
        }

        

        /// <summary>
        /// Starts a watcher thread that polls once per second. It either sees finish become true
        /// and closes the wait form, or reaches the deadline and reports a timeout. The print work
        /// must set finish to true when done, as Print does in its finally block; otherwise the
        /// watcher waits out the full limit.
        /// </summary>
        private void RunPrintTimeOutThread(string printInfo)
        {
            finish = false;
            frmwait = new FrmWait("正在"+printInfo+"...");
            ThreadStart threadStart = delegate
            {
                // The deadline is fixed at 300 seconds from the moment the thread starts.
                DateTime dtTime = DateTime.Now.AddSeconds(300);
                while (true)
                {
                    if (finish)
                    {
                        frmwait?.FormClose();
                        return;
                    }
                    if (DateTime.Now > dtTime)
                    {
                        try
                        {
                            // The timeout message and teardown are marshalled to the UI thread
                            // with BeginInvoke. Any exception from posting is swallowed and the
                            // watcher simply exits.
                            BeginInvoke((ThreadStart)delegate
                            {
                                MessageBoxEx.Show(this, printInfo + "超时，请检查设置", "", false);
                                if (thdPrint != null)
                                {
                                    // Stops the print thread held in the thdPrint field, if one is
                                    // set, before marking the job finished.
                                    thdPrint.Abort();
                                }
                                finish = true;
                                frmwait?.FormClose();
                            });
                        }
                        catch
                        {
                        }
                        return;
                    }
                    // The one-second sleep sets how quickly the watcher notices finish.
                    Thread.Sleep(1000);
                }
            };
            Thread th = new Thread(threadStart);
            th.Start();
        }


        /// <summary>
        /// 打印处理
        /// </summary>
        private void Print(Result aResult, bool isPrint, bool isPrintLabe, decimal chaodou_integral, List<pos_detail> posDeailDest)
        {
            string msg = string.Empty;
            try
            {
                // Label printing runs before, and independently of, the isPrint and aResult
                // checks. Labels can therefore print even when the receipt is skipped.
                if (isPrintLabe)//商品标签打印
                {
                    // By default every sale line gets a label.
                    var lstSaleDetail = SaleDetail;
                    if(!SysPara.Instance.setupFoodSet.IsPrintZoreLab)//如果不打印零标签
                    {
                        // With zero-labels disabled, lines scanned with input_bar "000000" get no
                        // label. If nothing is left, no label is printed.
                        lstSaleDetail=SaleDetail.FindAll(p => p.input_bar != "000000");
                    }
                    // An empty filtered list skips label printing entirely. A failed print shows
                    // the reason returned through msg.
                    if (lstSaleDetail?.Count != 0 && !BizPrintBarcode.Print(lstSaleDetail, null, ref msg))//全部都没有相关商品则不打印标签
                    {
                        MessageBoxEx.Show(this, "打印标签失败，失败原因：" + msg, "", false);
                    }
                }
                // Returning here still runs the finally block, so the watcher and wait form are
                // released.
                if (!isPrint) return;
                if (!aResult.bResult)
                {
                    // A failed sale result is recorded in poslog with its error text, and no
                    // receipt is printed.
                    poslog.Add(new pos_log { oper_type = Utils.ToStringEx(PosLogType.出单失败.ParseToInt(), false), sheet_no = master.sheet_no, oper_txt = aResult.errMsg });
                    return;
                }
                // The org_sheet prefix chooses the branch. For example, an org_sheet of "D0001"
                // takes the pickup path, and an empty or other org_sheet takes the normal path.
                bool IsZbjh = Utils.ToStringEx(master.org_sheet, true).StartsWith("D");//是否是自办取货
                if (IsZbjh)
                {
                    // For pickup sheets, at most one print happens. The template printer is used
                    // only when it is named, enabled and allowed for pickup goods; otherwise a
                    // plain receipt prints if a receipt printer is named.
                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.TDPrintName) && SysPara.Instance.setupPrintSet.IsTDPrint && SysPara.Instance.setupPrintSet.IsPickUpGoods)//套打机打印取货单
                    {   //套打
                        DoTDPrint(posDeailDest);
                    }
                    else if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName))
                    {
                        DoPrint(chaodou_integral, posDeailDest);
                    }
                }
                else
                {
                    // For normal sales, the plain receipt and the template print are decided
                    // separately, so both, one or neither may print.
                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName) && SysPara.Instance.setupPrintSet.IsNormalPrint)
                    {
                        DoPrint(chaodou_integral, posDeailDest);
                    }
                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.TDPrintName) && SysPara.Instance.setupPrintSet.IsTDPrint)
                    {//是否需要套打
                        DoTDPrint(posDeailDest);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
            finally
            {
                // Runs on success, early return and exception alike, so the timeout watcher always
                // sees the job end.
                finish = true;
                frmwait?.FormClose();
            }
        }
        private void DoPrint(decimal chaodou_integral = 0, List<pos_detail> posDeailDest = null)
        {
            try
            {
                string msg = string.Empty;
                // The parameter object bundles the sale header, the lines, the destination lines,
                // the payments, the member, the change detail, the QR image, the invoice QR code
                // and the integral amount for the receipt builders.
                StdPrintDataParam printDataParam = null;
                if (SysPara.Trade == PosTrade.量贩餐饮 && SysPara.Instance.setupOpSet.IsTJDBPrintDetail && posDeailDest?.Count > 0)
                {
                    printDataParam = new StdPrintDataParam(master, SaleDetail, posDeailDest, pays, vipInfo, ChangeDetail);
                    printDataParam.QrCodeImg = img;
                    printDataParam.Print_Type = PrintType.销售;
                    printDataParam.ChangeTotalAmt = totalAmt;
                    printDataParam.InvoiceQrCode = invoinceQrCode;
                    printDataParam.ChaoDouIntegral = chaodou_integral;
                    printDataParam.ListPayVipInfo = payVipInfos;
                }
                else
                {
                    printDataParam = new StdPrintDataParam(master, SaleDetail, posDeailDest, pays, vipInfo, ChangeDetail);
                    printDataParam.QrCodeImg = img;
                    printDataParam.Print_Type = PrintType.销售;
                    printDataParam.ChangeTotalAmt = totalAmt;
                    printDataParam.InvoiceQrCode = invoinceQrCode;
                    printDataParam.ChaoDouIntegral = chaodou_integral;
                    printDataParam.ListPayVipInfo = payVipInfos;
                }

                bool bPrintNew = false;//新小票打印模板
                // Settings are reloaded here, so the template choice below reflects the current
                // configuration rather than what was loaded earlier.
                SysPara.RefreshSetup();//重新取系统设置
                // The new template is used only when normal printing is on, a printer is named and
                // every listed field flag is enabled. Turning off any single field drops back to
                // the older builders.
                if (SysPara.Instance.setupPrintPageSet.IsPrintNewTicket
                    && SysPara.Instance.setupPrintSet.IsNormalPrint
                    && Utils.ToStringEx(SysPara.Instance.setupPrintSet.PrinterName, true) != ""
                    && SysPara.Instance.setupPrintPageSet.IsPrintname
                    && SysPara.Instance.setupPrintPageSet.isPrintSubno
                    && SysPara.Instance.setupPrintPageSet.IsPrintBarcode
                    && SysPara.Instance.setupPrintPageSet.IsPrintColor
                    && SysPara.Instance.setupPrintPageSet.IsPrintSize
                    && SysPara.Instance.setupPrintPageSet.IsPrintPrice
                    && SysPara.Instance.setupPrintPageSet.IsPrintQty
                    && SysPara.Instance.setupPrintPageSet.IsPrintUnit
                    && SysPara.Instance.setupPrintPageSet.IsPrintSumMoney
                    )
                {
                    bPrintNew = bizSale.PrintAutoData(printDataParam, ref msg);
                }
                else
                {
                    // Department-store trade with name-only rows uses PrintData; every other case
                    // uses PrintDataBak.
                    if (SysPara.Trade == PosTrade.百货 && SysPara.Instance.setupPrintPageSet.IsPrintNameOnlyRow)
                        bPrintNew = bizSale.PrintData(printDataParam, ref msg);
                    else
                        bPrintNew = bizSale.PrintDataBak(printDataParam, ref msg);
                }
                // A success, or a failure with no message, ends quietly. Only a failure that
                // carries a message is shown to the user.
                if (bPrintNew) return;
                if (string.IsNullOrWhiteSpace(msg)) return;
                //打印失败提示
                MessageBoxEx.Show(this, "打印小票出错，错误原因：" + msg, "", false);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        private void DoTDPrint(List<pos_detail> posDeailDest = null)
        {
            try
            {
                BizPrintTD bizPrintTd = new BizPrintTD();
                string msg = string.Empty;
                bool rsut = false;
                // A copy count of zero or less is corrected to 1 in the shared settings object, so
                // every loop below runs at least once.
                if (SysPara.Instance.setupPrintSet.TDPrintNum <= 0) SysPara.Instance.setupPrintSet.TDPrintNum = 1;//防止为没值
                // Uses the same "D" prefix test on org_sheet as Print to pick the pickup template.
                if (Utils.ToStringEx(master.org_sheet, true).StartsWith("D"))//自提订单
                {
                    //套打
                    pos_masterorderResult selectPos = null;
                    string relationVipCode = "";
                    try
                    {
                        // Looks up the linked order by org_sheet and the current branch. The
                        // result arrives as a JSON string that is deserialized, and the first
                        // entry of its detail list is used.
                        PosOrderParam selRequest = new PosOrderParam();
                        selRequest.sheetNo = master.org_sheet;
                        selRequest.branchNo = SysPara.BranchNo;
                        var rt = new BizSaleOrder().Select(selRequest);
                        if (rt.bResult && rt.oResult != null)
                        {
                            selectPosMasterOrderResult selectPos1;
                            selectPos1 = JsonHelp.ToObject<selectPosMasterOrderResult>(Utils.ToStringEx(rt.oResult, false));
                            if (selectPos1?.pos_orderDetailList?.Count > 0)
                            {
                                selectPos = selectPos1.pos_orderDetailList[0];
                                // The order's member fields are overwritten with the current
                                // member's integral, address and name, so the print shows this
                                // sale's member.
                                if (selectPos != null && vipInfo != null)
                                {
                                    selectPos.vip_integral = vipInfo.vip_integral;
                                    selectPos.vip_addr = vipInfo.vip_addr;
                                    selectPos.vip_name = vipInfo.vip_name;
                                }
                                // relationVipCode is filled only when the order lookup returns
                                // details; otherwise it stays empty.
                                relationVipCode = master.vip_no;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed lookup is only logged. Printing continues with selectPos null
                        // and an empty relationVipCode.
                        Log.WriteLog(GetType(), ex);
                    }
                    // Prints TDPrintNum copies. rsut keeps only the result of the last copy.
                    for (int i = 0; i < SysPara.Instance.setupPrintSet.TDPrintNum; i++)
                        rsut = bizPrintTd.TDOrderGoodsPrintData(master, SaleDetail, posDeailDest, pays, vipInfo, ref msg, selectPos, relationVipCode, ChangeDetail);
                }
                else
                {
                    // For bulk catering with detail printing enabled and destination lines
                    // present, the template prints posDeailDest instead of SaleDetail.
                    if (SysPara.Trade == PosTrade.量贩餐饮 && SysPara.Instance.setupOpSet.IsTJDBPrintDetail && posDeailDest?.Count > 0)
                    {
                        for (int i = 0; i < SysPara.Instance.setupPrintSet.TDPrintNum; i++)
                            rsut = bizPrintTd.TDPrintData(master, posDeailDest, pays, vipInfo, ref msg, ChangeDetail);
                    }
                    else
                    {
                        for (int i = 0; i < SysPara.Instance.setupPrintSet.TDPrintNum; i++)
                            rsut = bizPrintTd.TDPrintData(master, SaleDetail, pays, vipInfo, ref msg, ChangeDetail);
                    }
                }
                if (rsut) return;
                if (string.IsNullOrWhiteSpace(msg)) return;
                //套打失败提示
                MessageBoxEx.Show(this, "套打出错，错误原因：" + msg, "", false);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }
        /// <summary>
        /// 打开钱箱
        /// </summary>
        private void DoOpenCashbox()
        {
            //开钱箱
            string msg = string.Empty;
            try
            {
                // Cashbox.Open reports failure through its return value and msg. Both outcomes are
                // written to BizLog, and only a failure also shows a message box.
                if (Cashbox.Open(ref msg))
                {
                    BizLog.AddLog(new pos_log
                    {
                        oper_type = Utils.ToStringEx(PosLogType.打开钱箱.ParseToInt(), false),
                        oper_txt = "打开钱箱成功",
                    });
                }
                else
                {
                    string error = "无法打开钱箱";
                    if (!string.IsNullOrWhiteSpace(msg))
                    {
                        // The device message is appended only when it has text, so the user sees
                        // either the bare error or the error with its cause.
                        error += "，错误信息:" + msg;
                    }
                    MessageBoxEx.Show(this, error, "", false);
                    BizLog.AddLog(new pos_log
                    {
                        oper_type = Utils.ToStringEx(PosLogType.打开钱箱.ParseToInt(), false),
                        oper_txt = error,
                    });
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// Closes the form passed in, not the frmwait field it shares a name with. A null argument
        /// is ignored and any error while closing is swallowed.
        /// </summary>
        public void CloseWait(FrmWait  frmwait)
        {
            try
            {
                if (frmwait ==null)
                {
                    return;
                }

                UIHelper.FormClose(frmwait, true);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 格式化金额，如果为0 返回null
        /// </summary>
        /// <param name="money"></param>
        /// <returns></returns>
        private decimal? GetMoney(decimal? money)
        {
            // Treats zero like a missing value. For example, 0.00 returns null and 5 returns 5.
            if (!money.HasValue || money.Value == 0)
            {
                return null;
            }
            return money;
        }

        /// <summary>
        /// Gives the most that a whole-order discount may cover, passed to FrmDisAll. In
        /// department-store trade only lines with allowZK count. For example, lines of 100
        /// (allowZK) and 50 (not) give 100 there and 150 in other trades. No lines give 0.
        /// </summary>
        private decimal GetAllowMaxYHAmt()
        {
            decimal payebale = 0;
            if (SaleDetail?.Count > 0)
            {
                if (SysPara.Trade == PosTrade.百货)
                {
                    payebale=SaleDetail.FindAll(p=>p.allowZK==true).Sum(p=> Utils.ToDecimal(p.real_amt));
                }
                else
                {
                    payebale = SaleDetail.Sum(p => Utils.ToDecimal(p.real_amt));
                }
            }
            return payebale;
        }

        private void btnDiscount_Click(object sender, EventArgs e)
        {
            try
            {
                // Any pending bank-card selection and pay-type button highlight are cleared first,
                // even if a guard below then refuses the discount.
                SetBankCardsCheckState(false);
                if (isOnCLickXZB) //拦截付款中不能做折扣操作
                    return;
                // A non-empty userId marks an order that may not be discounted.
                if (!string.IsNullOrWhiteSpace(userId))
                {
                    MessageBoxEx.Show(this, "此单为【我店】订单，不允许操作折扣！", "", false);
                    return;
                }
                // Any row in the payment grid means money is already taken, so a discount is
                // allowed only before the first payment.
                if (dgvPayDetail.Rows.Count > 0)
                {
                    MessageBoxEx.Show(this, "已经部分支付，不允许再操作折扣", "", false);
                    return;
                }
                // Listening is paused while dialogs are open and always restored in the finally
                // block.
                this.isListen = false;
                decimal disVal = 0m;
                // This first check is a plain permission check. A second check after the dialog
                // also passes the rate and sheet number.
                if (!AuthOper.Authorized(AuthOperId.整单折扣))
                {
                    return;
                }
                // With a discount already applied, the only choice offered is to cancel it.
                // Answering No returns with the discount unchanged, so discounts never stack.
                if (disType != DisType.None)
                {
                    //已经折扣价清空
                    if (MessageBoxEx.Show(this, "已经整单折扣，是否取消整单折扣价格？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false) == DialogResult.Yes) //已经折扣则清空折扣
                    {
                        // Cancelling also clears the manual rounding amount and resets the rate to
                        // 1, the undiscounted factor.
                        mlAmt = 0;//抹零归零
                        disType = DisType.None;

                        //折扣归零
                        disrebate = 1;
                        UIHelper.SetControlVisible(pnlDis, false);

                        // ItemDiscount with CancelDis restores the per-line prices and returns the
                        // new lines and the payable total that replace SaleDetail and payable.
                        DiscountItemInfo info1 = ItemDiscount(DisType.CancelDis, disrebate, ItemControls, true);
                        SaleDetail = new List<pos_detail>();
                        SaleDetail = info1.details;
                            payable = info1.disPay;
                        
                        //重置折扣类型标志
                        if (info1.disType == DisType.None)
                            disType = info1.disType;

                        // 取消折扣也要先判断会员是否是算尾数，计算四舍五入设置判断重新计算抹零值（包含会员第一次尾数）
                        string setVipInfo = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                        // Settings "3" and "13" round the payable and move the difference into
                        // roundAmt. For example, if GetPosdecimal turns 10.37 into 10.30, roundAmt
                        // becomes 0.07 and payable 10.30.
                        if (setVipInfo == "3" || setVipInfo == "13")
                        {
                            decimal vipPayAmt = BizPrice.GetPosdecimal(payable);
                            roundAmt = payable - vipPayAmt;
                            payable = vipPayAmt;
                        }

                        //显示抹零值
                        UIHelper.SetText(lblRoundAmt, UtilityHandler.TryMath(roundAmt + mlAmt));
                        ShowMLAmt(Utils.ToStringEx(roundAmt, false));

                        //收款显示
                        uPayAmt.sale_amt = uTotalAmt.sale_amt = txtPay.Text = UtilityHandler.ToStrForMat(payable, "0.00");

                        // mainPayable is reset to the undiscounted total. A later Price discount
                        // measures against it.
                        mainPayable = Utils.ToDecimal(uTotalAmt.sale_amt);//主应付金额
                        UIHelper.SetText(lblDais, "0.00");
                        BizLog.AddLog(new pos_log
                        {
                            oper_type = Utils.ToStringEx(PosLogType.折扣.ParseToInt(), false),
                            sheet_no = SheetNo,
                            oper_txt = string.Format("取消整单折扣，应付金额：{0}", uTotalAmt.sale_amt)
                        });
                        // The customer display, when enabled, is told the discount was cancelled.
                        if (SysPara.Instance.setupVideoSet.IsVideo)//开启显示屏
                        {
                            DJVideo MSG = new DJVideo();
                            var disRemak = "取消整单折扣";
                            disRemak = MSG.PaddingCenter(disRemak);
                            List<string> list = new List<string>();
                            list.Add(disRemak);
                            MSG.SendVideoMsg(Utils.ToStringEx(PosLogType.折扣.ParseToInt(), false), list);
                        }
                        return;
                    }
                    return;
                }

                // A manual rounding already applied blocks a new discount.
                if (mlAmt > 0)//已经被抹零
                {
                    MessageBoxEx.Show(this, "已经手动抹零，不允许再折扣", "", false);
                    return;
                }

                decimal allowMaxAmt = GetAllowMaxYHAmt();
                using (FrmDisAll FrmDisAll = new FrmDisAll(this.payable,allowMaxAmt))
                {
                    if (UIHelper.FormShowDialog(FrmDisAll) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The payable before discount is kept in payableOld before any of the
                        // discount fields change.
                        payableOld = this.payable;
                        disType = FrmDisAll.disType;
                        switch (this.disType)
                        {
                            case DisType.Discount:
                                // The dialog value is a percentage, so 85 becomes a rate of 0.85.
                                disrebate = FrmDisAll.disValue / 100;
                                break;
                            case DisType.Price:
                                // Price means a target amount after discount. It is made positive,
                                // then negated for a return so that it has the same sign as the
                                // sale.
                                disVal = Math.Abs(FrmDisAll.disValue);
                                disAmtNew = disVal;
                                if (sellWay == SellWay.退货) disVal = -disVal;

                                if (disPayable != decimal.Zero)  //此订单的非折扣类商品允许折扣的总金额
                                {
                                    // Spreads the target over the discountable lines only. For
                                    // example, with mainPayable 100, disPayable 60 and a target of
                                    // 80, disValue = 80 - 100 + 60 = 40 and the rate is 40 / 60 ≈
                                    // 0.667. A target of 30 gives -10, which is refused with a
                                    // maximum of 60.
                                    decimal disValue = FrmDisAll.disValue - System.Math.Abs(mainPayable) + System.Math.Abs(disPayable);
                                    if (disValue >= decimal.Zero)
                                    {
                                        disrebate = System.Math.Abs(disValue / disPayable);
                                    }
                                    else//折后金额最低为最大允许折扣金额的差额值 + 允许折扣商品金额，若不足则给与提示。 如果disPayable本身就是负数则判断  修改乘负1
                                    {
                                        MessageBoxEx.Show(this, "此订单最大可折扣金额为" + System.Math.Abs(disPayable), "", false);
                                        disType = DisType.None;
                                        return;
                                    }
                                }
                                break;
                            case DisType.YHAmt:
                                // YHAmt is a fixed amount off, made positive and negated for
                                // returns like Price.
                                disVal = Math.Abs(FrmDisAll.disValue);
                                disAmtNew = disVal;
                                if (sellWay == SellWay.退货) disVal = -disVal;
                                break;
                        }

                        // The second authorization passes the rate as a percentage with the sheet
                        // number. A refusal undoes the chosen discount type.
                        bool bAuth = AuthOper.Authorized(AuthOperId.整单折扣, disrebate * 100, SheetNo);//授权
                        if (!bAuth)
                        {
                            disType = DisType.None;
                            return;
                        }

                        //弹出折扣输入框
                        pnlDis.Visible = true;
                        // ItemDiscount applies the chosen type and rate to each line and returns
                        // the new lines and the discounted total.
                        DiscountItemInfo info = ItemDiscount(disType, disrebate, ItemControls, true);
                        SaleDetail = new List<pos_detail>();
                        SaleDetail = info.details;
                        if (disType == DisType.Discount)
                        {
                            // For a percentage discount, the amount saved is the undiscounted
                            // total minus the discounted total.
                            disValue = mainPayable - info.disPay;
                            discount = disValue;
                            payable = info.disPay;
                        }
                        else if (disType == DisType.YHAmt)
                        {
                            discount = disVal;//优惠金额
                            // The fixed amount is subtracted directly from payable. For a return
                            // with payable -100 and an amount of 10, disVal is -10 and payable
                            // becomes -90.
                            payable = payable - disVal;
                        }
                        else if (disType == DisType.Price)//折后金额
                        {
                            // When the target equals the current payable, nothing changes.
                            if (disVal != payable)
                            {
                                disValue = mainPayable - info.disPay;
                                discount = disValue;
                                payable = info.disPay;
                            }
                        }
                        //变化后计算抹零值
                        string setVipInfo = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);

                        // The same rounding rule as in the cancel path is applied to the newly
                        // discounted payable.
                        if (setVipInfo == "3" || setVipInfo == "13")
                        {
                            decimal vipPayAmt = BizPrice.GetPosdecimal(payable);
                            roundAmt = payable - vipPayAmt;
                            payable = vipPayAmt;
                        }

                        //显示抹零值
                        lblRoundAmt.Text = UtilityHandler.TryMath(roundAmt + mlAmt);
                        ShowMLAmt(Utils.ToStringEx(roundAmt, false));
                        var payor = BizSystem.GetValue(SysIds.receiptMoenySet, false);
                        // Setting "0" leaves the tendered field at 0.00 and updates only the
                        // total. Any other value pre-fills the tendered amount with the payable.
                        if (payor == "0")
                        {
                            txtPay.SetText("0.00");
                            uTotalAmt.sale_amt = UtilityHandler.TryMath(payable);
                        }
                        else
                        {
                            uPayAmt.sale_amt = uTotalAmt.sale_amt = txtPay.Text = UtilityHandler.TryMath(payable);
                        }
                        // The discount is shown as a positive figure even for returns.
                        lblDiscount.Text = UtilityHandler.ToStrForMat(Math.Abs(discount), "0.00");
                        BizLog.AddLog(new pos_log
                        {
                            oper_type = Utils.ToStringEx(PosLogType.折扣.ParseToInt(), false),
                            sheet_no = SheetNo,
                            oper_txt = string.Format("整单折扣：{0}，应付金额：{1}", lblDiscount.Text, uTotalAmt.sale_amt)
                        });

                        if (SysPara.Instance.setupVideoSet.IsVideo)//开启显示屏
                        {
                            DJVideo MSG = new DJVideo();
                            var disRemak = string.Format("整单折扣:{0}", lblDiscount.Text);
                            disRemak = MSG.PaddingCenter(disRemak);
                            List<string> list = new List<string>();
                            list.Add(disRemak);
                            MSG.SendVideoMsg(Utils.ToStringEx(PosLogType.折扣.ParseToInt(), false), list);
                        }
                    }
                    else
                    {
                        disType = DisType.None;
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
            finally
            {
                this.isListen = true;
            }
        }

        private void ClearPayTypesImage()
        {
            foreach (Bntex ctrl in pnlPayType.Controls.OfType<Bntex>())
            {
                ctrl.BackgroundImage = null;
            }
        }

        /// <summary>
        /// Sets every bank card tile to one checked state. Pay-type highlights are cleared unless
        /// bClearImg is false.
        /// </summary>
        private void SetBankCardsCheckState(bool bChecked,bool bClearImg=true)
        {
            if(bClearImg)
                ClearPayTypesImage();

            foreach (var item in pnlBankCard.Controls.OfType<UBankCard>())
            {
                item.Checked = bChecked;
            }
        }

        private void btnZhifb_Click(object sender, EventArgs e)
        {
            bool unableEraseZero = false;//禁止抹零开关
            try
            {
                SetBankCardsCheckState(false);
                if (isOnCLickXZB) //拦截付款中不能做折扣操作
                    return;
                this.isListen = false;
                // The payment amount comes from GetDaiShouAmt. Its rounding mode is decided by
                // IsSheetRoundStart before the scan dialog opens.
                decimal paid = Utils.ToDecimal(this.lblDais.Text);
                if (paid <= 0) paid = this.payable;
                bool bRound = IsSheetRoundStart();
                paid = GetDaiShouAmt(bRound);

                UIHelper.SetText(this.lblDais, Utils.ToStringEx(paid, false));
                // A zero or negative amount refuses the scan payment and resets the pay way.
                if (paid <= 0)
                {
                    MessageBoxEx.Show(this, "支付宝支付，付款金额必须大于零！", "", false);
                    ResetPayWayId();
                    return;
                }
                // Pay way "400" is sent to the scan dialog along with the sheet, the discounted
                // total, the amount and the lines.
                this.payWay = "400"; //如果点了【支付宝支付】按钮，则现金种类payway为400
                FrmPayScan frmScan = new FrmPayScan("", "");//传入账号客户端编码和账号客户端密码
                frmScan.payWay = payWay = "400";
                frmScan.sheetNo = SheetNo;
                frmScan.Payable = this.payable;//折扣后的商品应付总金额
                frmScan.payAmt = paid;
                frmScan.SaleDetail = SaleDetail;
                if (UIHelper.FormShowDialog(frmScan) == System.Windows.Forms.DialogResult.OK)
                {
                    // On success, the amount the scan dialog confirmed, which may differ from the
                    // requested one, and its payment id feed Pay(false).
                    tmpPayable = frmScan.payAmt;
                    payId = frmScan.payId;
                    Pay(false);
                    ResetPayWayId();//支付后要重置支付方式

                    #region 正常情况下禁止全部标准抹零
                    // Only a completed scan payment sets this flag, so the finally block calls
                    // SetEraseZero with "400" instead of an empty string.
                    unableEraseZero = true;
                    #endregion
                }
                else
                {
                    // A cancelled scan falls back to cash, pay way "100", and resumes listening.
                    this.payWay = "100";
                    SetpayWay(payWay);
                    isListen = true;
                }
                // These are the form's paid and payedAmt fields, not the local amount. The
                // rounding started earlier is closed only when they match.
                if (bRound && this.paid == this.payedAmt)
                {
                    IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                // An exception resumes listening, tells the user payment falls back to cash and
                // resets the pay way.
                isListen = true;
                MessageBoxEx.Show(this, "支付宝付款出现异常，转为现金付款！", "", false);
                ResetPayWayId();//支付后要重置支付方式
                Log.WriteLog(typeof(FrmPay), ex);
            }
            finally
            {
                // Always runs, choosing the zeroing rule from whether the scan payment completed.
                if (unableEraseZero)
                    SetEraseZero("400");
                else
                    SetEraseZero("");
            }
        }

        /// <summary>
        /// 微信付款处理
        /// </summary>  
        private void btnBank_Click(object sender, EventArgs e)
        {
            bool unableEraseZero = false;//禁止抹零开关
            try
            {
                SetBankCardsCheckState(false);
                if (isOnCLickXZB) //拦截付款中不能做折扣操作
                    return;
                this.isListen = false;
                // The amount actually used comes from GetDaiShouAmt, which is given the rounding
                // flag.
                decimal paid = Utils.ToDecimal(this.lblDais.Text);
                if (paid <= 0) paid = this.payable;

                bool bRound = IsSheetRoundStart();
                paid = GetDaiShouAmt(bRound);

                if (paid <= 0)
                {
                    MessageBoxEx.Show(this, "微信支付，付款金额必须大于零！", "", false);
                    ResetPayWayId();
                    return;
                }

                // Uses pay way "500" and also hands the scan dialog the ScanBarcode field.
                this.payWay = "500"; //如果点了【微信支付】按钮，则现金种类payway为500
                FrmPayScan frmScan = new FrmPayScan("", "");//传入点击微信时的账号客户端编码和账号客户端密码
                frmScan.payWay = payWay = "500";
                frmScan.sheetNo = SheetNo;
                frmScan.Payable = this.payable;//折扣后的商品应付总金额
                frmScan.payAmt = paid;
                frmScan.SaleDetail = SaleDetail;
                frmScan.ScanBarcode = ScanBarcode;
                if (UIHelper.FormShowDialog(frmScan) == System.Windows.Forms.DialogResult.OK)
                {
                    // When the tx_pay setting is "1", the pay way reported back by the scan dialog
                    // replaces "500" before Pay runs.
                    if (Utils.ToStringEx(BizSystem.GetValue(SysIds.tx_pay), false) == "1")
                        payWay = frmScan.payWay;
                    tmpPayable = frmScan.payAmt;
                    payId = frmScan.payId;
                    Pay(false);
                    ResetPayWayId();//支付后要重置支付方式

                    #region 正常情况下禁止全部标准抹零
                    unableEraseZero = true;
                    #endregion
                }
                else
                {
                    // Payment logs for this pay way are cancelled before falling back to cash,
                    // "100".
                    CancelPayLogs(payWay);
                    this.payWay = "100";
                    SetpayWay(payWay);
                    isListen = true;
                }
                if (bRound && this.paid == this.payedAmt)
                {
                    IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show(this, "微信付款出现异常，转为现金付款！", "", false);
                ResetPayWayCardNo();//支付后要重置支付方式
                Log.WriteLog(typeof(FrmPay), ex);
            }
            finally
            { 
                // A completed payment selects "500" for SetEraseZero; any other outcome passes an
                // empty string.
                if (unableEraseZero)
                    SetEraseZero("500");
                else
                    SetEraseZero("");
            }
        }

        private void btnDel_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking delete clears both the tendered text box and the tendered amount
            // control.
            txtPay.SetText("0");
            uPayAmt.sale_amt = "0";
        }

    }
}
