/*
 * Takes a finished sale through third-party payment, saving, and printing or opening the cash
 * drawer. Vpay builds a payment request, sends it through VPayController, and on success records
 * the transaction and a log row, handing back the paid amount and a payment description through
 * ref parameters. SaveSale builds master, detail and payment rows from form state, scales member
 * points by the share paid with pay ways flagged 0 for points, saves everything through
 * bizSale.Add, then decides on drawer, receipt and label output. Output runs on a background
 * thread while a modal wait dialog shows and a watchdog thread can end it; the finish flag and the
 * frmwait field are shared by all three. ChangeQty reprices tiered-discount lines, and
 * GetSaleMaster and GetPayInfos map form state into records.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Pay.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pub;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using System.Timers;
namespace MILELOR.Cloud.POS.Food
{
    public partial class FrmMainMilkTea : Form
    {
        /// <summary>
        /// 微信支付
        /// </summary>
        /// <param name="operDate"></param>
        /// <param name="vpayAmt"></param>
        /// <param name="tmpPayable"></param>
        /// <param name="payId"></param>
        /// <returns></returns>
        Result Vpay(string operDate, decimal vpayAmt, ref decimal tmpPayable, ref string payId)
        {
            // The result starts as a failure with a generic message, so a null reply or an early
            // exception returns failure without any further change.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "第三方支付支付失败";
            try
            {
                SetupPayInfo payInfo = BizPay.GetPayInfo();
                VpayBLL vpay = new VpayBLL();
                VPayController controller = new VPayController();
                // Used only for the five-digit suffix of the order number.
                var random = new Random();
                VPayParam Param = new VPayParam();
                Param.aSoftId = SysPara.softid.ToStringEx();
                Param.aVPayId = payInfo.bwPayNo;
                Log.WriteDebug("payInfo.bwPayNo" + payInfo.bwPayNo);
                // The key sent is the MD5 digest of the stored pay password wrapped between two
                // fixed strings, so the parameters carry a digest instead of the password itself.
                string tempStr = string.Format("{0}{1}{2}", "KEY_PREFIX", payInfo.bwPayPwd, "KEY_SUFFIX");
                Param.aVPayKey = DEncrypt.GetMD5(tempStr);
                Param.branchNo = SysPara.BranchNo;
                Param.branchName = BizBranchInfo.GetBranch_name(SysPara.BranchNo);
                Param.posNo = SysPara.Jh;
                Param.aUISkinName = "";
                Param.aUILayoutStyle = "";
                int platId = vpay.VpayGetPlatID();

                // The order number is platform id, version code, pay number, branch number, a
                // yyMMddHHmmss time and a random number from 10000 to 99998 (Next excludes its
                // upper bound). The version code is "34" for the Service trade and empty
                // otherwise, so outside that trade the number is two characters shorter.
                Param.orderNo = platId.ToString() + GetVer() + payInfo.bwPayNo + SysPara.BranchNo + DateTime.Now.ToString("yyMMddHHmmss") + random.Next(10000, 99999).ToString();
                // The amount is sent in the smallest currency unit, so 12.50 becomes 1250.
                Param.amount = (vpayAmt * 100).ToIntEx();
                Param.qRCode = ""; //动态二维码  
                Param.operId = SysPara.operId;
                Param.operName = SysPara.operName;
                Param.item_id = GetVer();
                Param.Type = 0;
                Param.operDate = operDate;
                // Type is 0 for a sale and 1 when the form is in refund mode.
                if (FrmMainMilkTea.sellWay == SellWay.TunChangRefund) Param.Type = 1;
                // This reads the form-level payway field: 503 selects interface type 1, which also
                // picks the display-name prefix built below.
                Param.intf_type = (payway == 503 ? 1 : 0);

                // If the controller returns null, none of the branches run and the default failure
                // is returned with no log row.
                PayResultNew pr = controller.VPayFormRefund(Param);
                if (pr != null)
                {
                    string thirdName = pr.pay_type_name;
                    string of_name = (Param.intf_type == 1 ? "第三方支付(" + thirdName + ")" : "威支付(" + thirdName + ")");
                    // Code "1" means the service answered, but only pay_status 11 counts as paid;
                    // any other status is logged as a failure carrying the service's ret_info.
                    if (pr.ret_code == "1")
                    {


                        if (pr.pay_status == 11)
                        {
                            // The payment record is written here, before SaveSale saves the sale
                            // itself, and it links the local sheet number to the service's order
                            // number and platform order number.
                            pos_t_vpay_sheet pvs = new pos_t_vpay_sheet();
                            pvs.softid = SysPara.softid;
                            pvs.flow_no = sheetNo;
                            pvs.order_no = pr.order_no;
                            pvs.platorderno = pr.pay_no;
                            pvs.status_flag = pr.pay_status.ToStringEx();
                            pvs.pay_amt = vpayAmt;
                            pvs.oper_date = DateTimeEx.GetNowLongDate;
                            pvs.pay_way = pr.pay_type.ToStringEx();
                            pvs.tpc_no = pr.tpc_no;
                            BizSale sale = new BizSale();
                            sale.AddVPayInfo(pvs);
                            // The full requested amount is reported back as paid.
                            tmpPayable = vpayAmt;
                            result.bResult = true;
                            pos_log log = new pos_log();
                            log.oper_type = 66.ToStringEx();
                            log.sheet_no = sheetNo;
                            log.jh_no = SysPara.Jh;
                            log.oper_id = SysPara.operId;
                            log.oper_date = DateTime.Now;
                            log.oper_txt = of_name + " 付款码:" + pr.pay_code + "交易单号" + pr.order_no + ",支付金额：" + vpayAmt.ToString();
                            BizLog.AddLog(log);
                            payId = of_name + "交易单号" + pr.order_no;
                        }
                        else
                        {
                            result.bResult = false;
                            result.errMsg = pr.ret_info;
                            pos_log log = new pos_log();
                            log.oper_type = 66.ToStringEx();
                            log.sheet_no = sheetNo;
                            log.jh_no = SysPara.Jh;
                            log.oper_id = SysPara.operId;
                            log.oper_date = DateTime.Now;
                            log.oper_txt = of_name + "付款失败:" + pr.ret_info + " 付款码:" + pr.pay_code + "交易单号" + pr.order_no + ",支付金额：" + vpayAmt.ToString();
                            BizLog.AddLog(log);
                        }

                    }
                    else if (pr.ret_code == "2")
                    {
                        // Code "2" is cashier-confirmed success: it returns the same outputs as a
                        // paid result, but no payment record is written through AddVPayInfo.
                        tmpPayable = vpayAmt;
                        payId = of_name + "交易单号" + pr.order_no;
                        result.bResult = true;
                        result.errMsg = "收银员人工确认成功";
                        pos_log log = new pos_log();
                        log.oper_type = 66.ToStringEx();
                        log.sheet_no = sheetNo;
                        log.jh_no = SysPara.Jh;
                        log.oper_id = SysPara.operId;
                        log.oper_date = DateTime.Now;
                        log.oper_txt = "收银员人工确认成功：交易单号：" + pr.order_no + ",付款码：" + pr.pay_code + ",支付金额：" + vpayAmt.ToString();
                        BizLog.AddLog(log);
                    }
                    else if (pr.ret_code == "3")
                    {
                        // Code "3" is a cashier-confirmed failure and fails with a fixed message.
                        result.bResult = false;
                        result.errMsg = "收银员人工确认失败";
                        pos_log log = new pos_log();
                        log.oper_type = 66.ToStringEx();
                        log.sheet_no = sheetNo;
                        log.jh_no = SysPara.Jh;
                        log.oper_id = SysPara.operId;
                        log.oper_date = DateTime.Now;
                        log.oper_txt = "收银员人工确认失败：交易单号：" + pr.order_no + ",付款码：" + pr.pay_code + ",支付金额：" + vpayAmt.ToString();
                        BizLog.AddLog(log);
                    }
                    else
                    {
                        // Any other code fails with the service's own ret_info as the message.
                        result.bResult = false;
                        result.errMsg = pr.ret_info;
                        pos_log log = new pos_log();
                        log.oper_type = 66.ToStringEx();
                        log.sheet_no = sheetNo;
                        log.jh_no = SysPara.Jh;
                        log.oper_id = SysPara.operId;
                        log.oper_date = DateTime.Now;
                        log.oper_txt = of_name + "付款失败:" + pr.ret_info + " 付款码:" + pr.pay_code + "交易单号" + pr.order_no + ",支付金额：" + vpayAmt.ToString();
                        BizLog.AddLog(log);
                    }
                }


            }
            catch (Exception ex)
            {
                // Exceptions are only logged. The result keeps whatever state it had reached, so a
                // throw after success was set at the paid branch still returns success.
                Log.WriteLog(typeof(FrmMainFood), ex.ToString());
            }



            return result;
        }

        #region 组织数据
        /// <summary>
        /// 版本
        /// </summary>
        private static string GetVer()
        {
            // Returns "34" for the Service trade and an empty string for every other trade. Vpay
            // uses it in the order number and in item_id.
            string ver = string.Empty;
            switch (SysPara.Trade)
            {
                case PosTrade.Service:
                    ver = "34";
                    break;
                default:
                    break;
            }
            return ver;
        }
        Result SaveSale()
        {
            Result addresult = new Result();
            addresult.bResult = false;
            try
            {
                // A blank sheet number stops the save before any rows are built.
                if (string.IsNullOrWhiteSpace(sheetNo))
                {
                    addresult.bResult = false;
                    addresult.errMsg = "销售单号为空，请重新销售此单！";
                    return addresult;
                }
                pos_master master = GetSaleMaster();
                List<pos_detailtaste> tastes = null;
                List<pos_detailtaste> tmptastes = new List<pos_detailtaste>();
                // Passing false fills tastes through ref. The copy into tmptastes matters because
                // the later call for kitchen printing reassigns tastes, while the print thread
                // must keep this first list.
                List<pos_detail> saledetails = GetSaleDetail(ref tastes, false);
                tmptastes.AddRange(tastes);
                if (vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no))
                {
                    decimal welfarecompa = 0;
                    // This check reads this class's own static sellWay, so a return is checked
                    // whenever this form is in refund mode.
                    if (sellWay == SellWay.TunChangRefund)
                    {
                        // Applies only to members who earn points. It sums the detail points and
                        // compares their absolute value with the balance. For example, lines of -5
                        // and -3 give 8; with a balance of 6 the return is refused.
                        if (vipInfo.is_integral == "1")
                        {
                            foreach (pos_detail item in saledetails)
                            {
                                welfarecompa += item.vip_integral.ToDecimal();
                            }

                            if (Math.Abs(welfarecompa) > vipInfo.vip_integral.ToDecimal())
                            {
                                addresult.errMsg = string.Format("\r\n会员积分余额不足，不能退货!\r\n剩余积分{0},本次退货需扣减积分{1}", vipInfo.vip_integral.Value, Math.Abs(welfarecompa));
                                addresult.bResult = false;
                                return addresult;
                            }
                        }
                    }
                }
                decimal vip_int = 0;//参与会员积分的商品总额
                decimal PayInTegral = 0;
                // vip_int adds real_amt only for lines that carry positive points. It needs a
                // member record, a non-blank member label and a member who earns points.
                if (vipInfo != null && !string.IsNullOrWhiteSpace(this.lblVipNo.Text) && vipInfo.is_integral == "1")
                {
                    foreach (pos_detail item in saledetails)
                    {
                        if (item.vip_integral > 0)
                        {
                            vip_int += item.real_amt.ToDecimal();
                        }
                    }
                }
                //判断支付方式是否兑现金
                bool isCasedahuan = false;
                // The local payway below shadows the form field that Vpay reads.
                List<pos_pay> salepays = GetPays();

                //判断支付方式编码是否有一个兑现金的标志
                for (int k = 0; k < salepays.Count; k++)
                {
                    string payway = salepays[k].pay_way;
                    // A "100" pay way marks the sale as involving cash, which later allows the
                    // drawer to open.
                    if (payway == "100")
                    {
                        isCasedahuan = true;
                        break;
                    }
                }
                foreach (var item in salepays)
                {
                    string isintDah = BizCommon.GetPosPayWayIsIntegral(item.pay_way);
                    // Payments whose pay way is flagged 0 for points add to PayInTegral, the share of
                    // the bill that reduces earned points.
                    if (isintDah == "0")
                        PayInTegral += item.pay_amt.ToDecimal();
                }

                if (vip_int > 0 && PayInTegral > 0)
                {
                    // The ratio of non-point payments to the point-earning amount is capped at 1,
                    // and each point line is scaled by one minus that ratio. For example, if
                    // vip_int is 100 and 25 was paid with non-point ways, the ratio is 0.25 and 10
                    // points become 7.5. If those payments equal the whole bill, every line's
                    // points are zeroed instead.
                    decimal _tolPar = PayInTegral / BizPrice.GetPosdecimal(vip_int);
                    if (_tolPar > 1) _tolPar = 1;
                    foreach (var itme in saledetails)
                    {
                        if (PayInTegral == master.real_amt)
                        {
                            itme.vip_integral = 0;
                        }
                        else
                        {
                            if (itme.vip_integral > 0)
                            {
                                itme.vip_integral = Math.Round((itme.vip_integral * (1 - _tolPar)).ToDecimal(), 2);
                            }
                        }
                    }
                }

                // Payment rows already stored for this sheet and sheet type are passed to
                // bizSale.Add together with the new rows. Add's result becomes this method's
                // result.
                List<pos_payment> payMentLists = bizSale.GetPayMentListInfo(master.softid.ToIntEx(), master.sheet_no, ((int)sellWay).ToStringEx());
                addresult = bizSale.Add(master, saledetails, salepays, tastes, this.isSync, payMentLists);
                if (!addresult.bResult)
                {
                    // A failed save is logged with its reason and shown in the status label, and
                    // the method returns before any printing or drawer opening.
                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = 28.ToStringEx(),
                        sheet_no = sheetNo,
                        oper_txt = addresult.errMsg
                    });
                    lblMsg.Text = string.Format("销售信息保存失败，失败原因为：{0}", addresult.errMsg);
                    return addresult;
                }
                bool isPrint = false;
                string printInfo = string.Empty;
                bool isOpenCash = false;
                bool isPrintBarcode = false;
                // A drawer set to open on every sale is treated as if cash had been paid.
                if (!isCasedahuan && SysPara.Instance.setupMoneyBox.IsOpenMoneyBox)
                {
                    isCasedahuan = true;
                }

                // The drawer stays shut when it is wired through the printer but no printer is
                // named, when it has no port and is not on the printer, or when no cash is
                // involved. When both the drawer and the receipt apply, printInfo is overwritten
                // below with the receipt text.
                if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName) && SysPara.Instance.setupMoneyBox.IsConPrinter)
                    isOpenCash = false;
                else if (SysPara.Instance.setupMoneyBox.MoneyBoxPort == "NONE" && !SysPara.Instance.setupMoneyBox.IsConPrinter)
                    isOpenCash = false;
                else if (!isCasedahuan)
                    isOpenCash = false;
                else
                {
                    isOpenCash = true;
                    printInfo = "打开钱箱";
                }

                // A receipt needs both a printer name and the print option turned on.
                if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName))
                    isPrint = false;
                else if (!SysPara.Instance.setupPrintSet.IsPrint)
                    isPrint = false;
                else
                {
                    isPrint = true;
                    printInfo = "打印小票";
                }
                isPrintBarcode = SysPara.Instance.setupFoodSet.IsLabelPrint;
                // Label printing also needs a label template and a label printer name, otherwise
                // it is turned off.
                if (string.IsNullOrWhiteSpace(SysPara.Instance.setupFoodSet.LabePrintMold) || string.IsNullOrWhiteSpace(SysPara.Instance.setupFoodSet.LabePrintName))
                    isPrintBarcode = false;
                // With nothing to output, the save result is returned without showing the wait
                // dialog.
                if (!isPrint && !isOpenCash && !isPrintBarcode)
                    return addresult;
                // Reset before either thread starts because both threads read it, and the print
                // thread sets it when it finishes.
                finish = false;
                frmwait = new FrmWait("正在" + printInfo + "...");
                // The watchdog polls once a second. When finish is set it closes the dialog. Once
                // the Seconds part of the elapsed time exceeds 10 (about eleven polls), it shows a
                // timeout message on the UI thread, aborts the print thread, sets finish and
                // closes the dialog.
                Thread thdwait = new Thread(() =>
                {
                    DateTime time = DateTime.Now;
                    while (true)
                    {
                        if (finish)
                        {
                            CloseWait(frmwait);
                            break;
                        }

                        if ((DateTime.Now - time).Seconds > 10)
                        {
                            try
                            {
                                this.Invoke(new ThreadStart(() =>
                                {
                                    MessageBoxEx.Show(this, printInfo + "超时，请检查设置", "", false);
                                    if (thdPrint != null)
                                    {
                                        thdPrint.Abort();
                                    }
                                    finish = true;
                                    CloseWait(frmwait);
                                }));
                            }
                            catch { }
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                });
                thdwait.Start();
                // Marked as background so an unfinished print does not keep the process alive.
                thdPrint = new Thread(() =>
                {
                    Print(master, saledetails, salepays, vipInfo, tmptastes, isPrint, isOpenCash, isPrintBarcode);
                });
                thdPrint.IsBackground = true;
                thdPrint.Start();
                BizPrint bizprint = new BizPrint();
                // Passing true rebuilds the details for the kitchen; they are sent with the form's
                // pays list instead of salepays.
                List<pos_detail> details = GetSaleDetail(ref tastes, true);
                bizprint.KitchenPrintData(master, details, pays, tastes);
                // This blocks the UI thread until the print thread's finally block or the watchdog
                // closes the dialog. The Invoke calls from those threads run through the dialog's
                // message loop.
                frmwait.ShowDialog();

            }
            catch (Exception ex)
            {
                // Because addresult was replaced by the save result, an exception thrown after a
                // successful save returns bResult true with the exception message set.
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
                addresult.errMsg = ex.Message;
            }
            return addresult;
        }
        #endregion

        /// <summary>
        /// Runs on the print thread. It opens the drawer, prints the receipt and prints labels, in
        /// that order, each only if its flag is set.
        /// </summary>
        void Print(pos_master master, List<pos_detail> details, List<pos_pay> pays, vip_infoResult vipInfo, List<pos_detailtaste> tastes, bool isPrint, bool isOpenCash, bool isPrintBarcode)
        {
            try
            {

                string errBarcode = string.Empty;
                if (isOpenCash) DoOpenCashbox();
                if (isPrint) DoPrint(master, details, pays, vipInfo, tastes);
                if (isPrintBarcode)
                {
                    if (!BizPrintBarcode.Print(master, details, tastes, ref errBarcode))
                    {
                        // A label failure is reported with its reason, and the receipt and drawer
                        // steps have already run by then.
                        MessageBoxEx.Show(this, "打印标签失败，失败原因：" + errBarcode, "", false);
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
            finally
            {
                // Runs whatever the outcome, so the watchdog stops polling and the modal dialog in
                // SaveSale is released.
                finish = true;
                CloseWait(frmwait);
            }
        }

        void DoPrint(pos_master master, List<pos_detail> details, List<pos_pay> pays, vip_infoResult vipInfo, List<pos_detailtaste> detailTastes)
        {
            try
            {
                Result result = new Result();
                string errmsg = string.Empty;
                // Runs on the print thread, so the form label is set on the UI thread.
                this.Invoke(new ThreadStart(() => { lblMsg.Text = "保存数据成功"; }));
                bool isPrintSuc = false;
                // The only difference between the two branches is whether img or null is passed.
                // In both, the HexDragon trade with name-only rows uses PrintData and every other
                // case uses PrintDataBak.
                if (img != null)
                {
                    if (SysPara.Trade == PosTrade.HexDragon && SysPara.Instance.setupPrintPageSet.IsPrintNameOnlyRow)
                        isPrintSuc = bizSale.PrintData(master, details, pays, vipInfo, img, detailTastes, ref errmsg);
                    else
                        isPrintSuc = bizSale.PrintDataBak(master, details, pays, vipInfo, img, detailTastes, ref errmsg);
                }
                else
                {
                    if (SysPara.Trade == PosTrade.HexDragon && SysPara.Instance.setupPrintPageSet.IsPrintNameOnlyRow)
                        isPrintSuc = bizSale.PrintData(master, details, pays, vipInfo, null, detailTastes, ref errmsg);
                    else
                        isPrintSuc = bizSale.PrintDataBak(master, details, pays, vipInfo, null, detailTastes, ref errmsg);
                }

                // A failure with an empty error message is not shown to the user.
                if (!isPrintSuc)
                {
                    if (!string.IsNullOrWhiteSpace(errmsg))
                        MessageBoxEx.Show(this, "打印出错，错误原因：" + errmsg, "", false);
                    return;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }
        #region 打开钱箱
        void DoOpenCashbox()
        {
            string errmsg = string.Empty;
            try
            {
                // A failure is shown only when an error message came back. A successful opening
                // writes a log row that carries only its type.
                if (!Cashbox.Open(ref errmsg))
                {
                    if (!string.IsNullOrWhiteSpace(errmsg))
                    {
                        MessageBoxEx.Show(this, "无法打开钱箱，错误信息:" + errmsg, "", false);
                        return;
                    }
                }
                else
                {
                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = 19.ToStringEx(),
                    });
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }
        #endregion

        public void CloseWait(FrmWait frmwait)
        {
            try
            {
                // Close is marshalled onto the UI thread because callers run on worker threads.
                // Exceptions are swallowed, including the one Invoke raises when the form handle
                // is gone.
                this.Invoke(new ThreadStart(() =>
                {
                    if (frmwait != null)
                        frmwait.Close();
                }));
            }
            catch { }
        }

        /// <summary>
        /// 计算商品数量
        /// </summary>
        void ChangeQty(UserItemFood uItem)
        {
            bi_item itemInfo = uItem.itemInfo;
            EvenzkResult result = BizPrice.GetEvenzkPrice(itemInfo);
            // Only items that have tiered discount levels, and only lines sold in unit type A, are
            // repriced.
            if (result != null && result.EvevLevels != null)
            {
                if (uItem.unit_type == "A")
                {
                    // The member-aware sale price for the item; each tier price below is compared
                    // against it.
                    SalePriceRet ret = BizPrice.GetSalePrice(itemInfo, uItem.unit_type, vipType, isIntegral, 0, vipInfo);//0实际售价
                    List<UserItemFood> list = new List<UserItemFood>();
                    // All unit-A lines of the same item with discount flag "1" are collected, so
                    // that tier positions run on across lines in their Order.
                    foreach (Control ctrl in pnlSaleDetail.Controls)
                    {
                        if (ctrl is UserItemFood)
                        {
                            if (((UserItemFood)ctrl).itemInfo.item_id == uItem.itemInfo.item_id
                                && (((UserItemFood)ctrl).unit_type == "A") && ((UserItemFood)ctrl).itemInfo.zk_flag == "1")
                            {
                                list.Add((UserItemFood)ctrl);
                            }
                        }
                    }

                    if (list != null && list.Count > 0)
                    {
                        int hasQty = 0;
                        list = list.OrderBy(p => p.Order).ToList();
                        foreach (var itmeUser in list)
                        {
                            decimal _dAmt = 0;
                            decimal intqty = Math.Abs(itmeUser.item_qty);
                            // Lines whose absolute quantity is below 1 are skipped and do not
                            // advance the running position.
                            if (intqty < 1)
                            {
                                continue;
                            }
                            // Position i counts units across all lines, starting at 1. For
                            // example, if the first line has 2 units and the second has 1, the
                            // second line is priced at position 3. At each position the lower of
                            // the tier price and the sale price is used.
                            for (int i = hasQty + 1; i <= (intqty + hasQty); i++)
                            {
                                decimal _price = itemInfo.sale_prc;

                                decimal _spePrice = BizCommon.GetSpecLevelPrice(result.EvevLevels, itemInfo.sale_prc, i);
                                if (_spePrice < ret.Price.Value)
                                {
                                    _price = _spePrice;
                                    // Marks the shared price result with sale type "70" whenever a
                                    // tier price wins.
                                    ret.SaleType = "70";
                                }
                                else
                                {
                                    _price = ret.Price.Value;
                                }

                                _dAmt = _dAmt + _price;
                            }

                            // In refund mode the amount is always stored as negative, whatever
                            // sign the sum had.
                            if (sellWay == SellWay.TunChangRefund)
                            {
                                itmeUser.sale_amt = -Math.Abs(_dAmt);
                            }
                            else
                            {
                                itmeUser.sale_amt = _dAmt;
                            }
                            // The unit price becomes the line's average over its units. The skip
                            // above keeps intqty at 1 or more, so there is no division by zero.
                            itmeUser.sale_prc = _dAmt / intqty;

                            hasQty += intqty.ToIntEx();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 组织付款数据
        /// </summary>
        List<PayInfo> GetPayInfos()
        {
            // Each entry of the form's pays list becomes one PayInfo with its card number, pay way
            // code and amount.
            List<PayInfo> list = new List<PayInfo>();
            foreach (var item in pays)
            {
                list.Add(new PayInfo() { CardNo = item.card_no, PayType = item.pay_way, Paid = item.pay_amt.ToDecimal() });//CardNo = 支付账号,PayType = 支付方式编码, Paid = 支付金额
            }
            return list;
        }

        pos_master GetSaleMaster()
        {
            pos_master master = new pos_master();
            try
            {
                master.appr_flag = "0";
                // The branch number stored on the sale is the configured branch with "01"
                // appended.
                master.branch_no = SysPara.BranchNo + "01";
                master.deal_no = SysPara.DealNo;
                master.jh_no = SysPara.Jh;
                master.ml_amt = decimal.Zero;
                master.oper_id = SysPara.operId;
                master.oper_txt = DateTimeEx.GetNowDate;
                // The pay, original and real amounts all take dPayAmt, and ml_amt is zero.
                master.pay_amt = this.dPayAmt;
                master.sheet_no = sheetNo;
                master.softid = SysPara.softid.ToStringEx();
                master.vip_no = lblVipNo.Text;
                master.oper_date = saleDate;
                master.org_amt = this.dPayAmt;

                master.sheet_type = ((int)sellWay).ToStringEx();
                master.real_amt = this.dPayAmt;
                master.pos_memo = this.lblRemark.Text;

                // The trade is always set to Service here, regardless of the configured trade.
                master.posTrade = PosTrade.Service;
                master.desk_no = deskNo;
            }

            catch (Exception ex)
            {
                // Exceptions are only logged, so a partly filled master can be returned and saved.
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
            return master;
        }

    }
}
