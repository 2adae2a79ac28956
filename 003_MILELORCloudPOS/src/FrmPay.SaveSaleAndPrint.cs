/*
 * Saves a finished sale from the payment form, then opens the cash drawer, prints the receipt and
 * prints labels. SaveSale checks the sheet number and member points, builds the master record and
 * the pay list from the payment grid, and adds rounding records. For the 换购退货 way it also builds a
 * second, negative sheet, and it marks a pick-up order as taken before writing the sheets through
 * bizSale.Add. It keeps the outcome and the records in form fields (result, master, pays, cMaster,
 * cpays), which DoPrint and DoTDPrint later read from a background thread. When any output is
 * enabled, a print thread runs Print while a watcher thread closes a modal wait dialog, either
 * when finish is set or after about five seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Control;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using System.Threading;
using MILELOR.Cloud.POS.VipCardType;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 销售结算方式
    /// </summary>
    public partial class FrmPay : FrmBase
    {
        #region 私有方法
        
        /// <summary>
        /// 保存销售方法
        /// </summary>
        /// <returns></returns>
        private Result SaveSale()
        {
            // Resets the form-level result; it is assigned again only after the main sheet saves,
            // and DoPrint and DoTDPrint read it from there.
            result = null;
            Result r = new Result();
            r.bResult = false;
            try
            {
                // Holds each grid row's paywayIsIntegral flag inside the pay loop; the value it
                // starts with is overwritten before it is read.
                string vip_integral = "0";

            
                //取商品检查 是否有整单打折的标记
                if (disrebate!=1)
                {
                    // When disrebate is anything other than 1, every sale line gets the text
                    // appended to its sale_memo, so a memo "A" becomes "A,整单打折" and an empty memo
                    // becomes ",整单打折".
                    foreach (var saledetail in SaleDetail)
                    {
                        saledetail.sale_memo = saledetail.sale_memo + ",整单打折";
                    }
                }
                // A blank sheet number stops the save before any record is built or written.
                if (string.IsNullOrWhiteSpace(SheetNo))
                {
                    r.bResult = false;
                    r.errMsg = "销售单号为空，请重新销售此单！";
                    return r;
                }
                /**************本单销售数据**************/
                //检查退货积分
                if (vipInfo != null && !string.IsNullOrWhiteSpace(VipNo))
                {
                    // Only a 销售退货 sale for a member whose is_integral is "1" is checked. The
                    // points on all lines are summed and the absolute total is compared with the
                    // member's balance; for example, lines of -30 and -40 give 70, which fails
                    // against a balance of 50.
                    decimal usevip_integral=0;
                    if (sellWay==SellWay.销售退货 && vipInfo.is_integral=="1")
                    {
                        foreach (pos_detail posdetail in SaleDetail)
                        {
                            usevip_integral += posdetail.vip_integral.ToDecimal();
                        }
                        if (Math.Abs(usevip_integral) > vipInfo.vip_integral.ToDecimal())
                        {
                            r.errMsg = string.Format("\r\n会员积分余额不足，不能退货!\r\n剩余积分{0},本次退货需扣减积分{1}",
                                vipInfo.vip_integral.ToDecimal().ToString("0.00"),Math.Abs(usevip_integral));
                            r.bResult = false;
                            return r;
                        }
                    }
                }

                #region 销售主档
                // A fresh master is built on each call; its paid, original and real amounts all
                // equal payable.
                master = new pos_master();
                master.appr_flag = "0";
                master.branch_no = SysPara.StockNo;
                master.deal_no = SysPara.DealNo;
                master.jh_no = SysPara.Jh;
                master.ml_amt = 0;
                master.oper_id = SysPara.operId;
                master.oper_txt = DateTimeEx.GetNowDate;
                master.pay_amt = GetMoney(payable);
                master.sheet_no = SheetNo;
                master.softid = SysPara.softid.ToStringEx();
                master.vip_no = VipNo;
                master.oper_date = operDate;
                master.org_amt = GetMoney(payable);
                // The 换购退货 way is stored as sheet type "11" with no original sheet; every other
                // way stores the numeric value of sellWay and keeps OrgSheetNo.
                master.sheet_type = sellWay == SellWay.换购退货 ? "11" : ((int)sellWay).ToStringEx();
                master.real_amt = GetMoney(payable);
                master.org_sheet = sellWay == SellWay.换购退货 ? "" : OrgSheetNo;
                master.pos_frm = "PC";
                //如果是退货单且非提货退货单存在在退单备注上增加按单退货的文字 如果退单为提货退单则加之前的备注上增加退货备注
                if (!string.IsNullOrWhiteSpace(master.org_sheet) && !isPickUpOrder)
                {
                    master.pos_memo = "按单退货!" + ReMark;
                }
                else 
                {
                    master.pos_memo = ReMark;
                }

                #endregion

                #region 收款方式明细
                // pays is a form field so the printing helpers use the same list after the save.
                pays = new List<pos_pay>();
                pos_pay pay = null;
                decimal amt = 0;
                decimal integralamt = 0;
                decimal paytotal = 0;
                //会员送积分用于平衡积分
                if (vipInfo != null && !string.IsNullOrWhiteSpace(VipNo) && vipInfo.is_integral=="1")
                {
                    // integralamt sums real_amt of the lines that earn positive points, only for a
                    // member with is_integral "1"; it is the base used below to scale those
                    // points.
                    foreach (pos_detail posdetail in SaleDetail)
                    {
                        if ((posdetail.vip_integral ?? 0) > 0)
                        {
                            integralamt+= posdetail.real_amt.ToDecimal();
                        }
                    }
                }

                // Each payment grid row becomes one pos_pay; paytotal adds up only the rows whose
                // paywayIsIntegral cell is "0".
                foreach (DataGridViewRow row in dgvPayDetail.Rows)
                {
                    amt = row.Cells["colPayAmt"].Value.ToDecimal();
                    pay = new pos_pay();
                    pay.card_no = cardNo;
                    pay.pay_amt = GetMoney(amt);
                    // Rows already typed "06" keep that type. Otherwise a 销售退货 sale uses "01", and
                    // other sales use "01" for a positive amount and "00" for zero or negative.
                    if (row.Cells["pay_type"].Value.ToStringEx() == "06")
                    {
                        pay.pay_type = "06";
                    }
                    else
                    {
                        if (sellWay == SellWay.销售退货)
                            pay.pay_type = "01";
                        else
                            pay.pay_type = amt > 0 ? "01" : "00";
                    }
                    pay.pay_way = row.Cells["colpaywayid"].Value.ToStringEx();
                    pay.sheet_no = SheetNo;
                    pay.sheet_sort = row.Cells["colFlowId"].Value.ToIntEx();
                    pay.softid = SysPara.softid.ToStringEx();
                    pay.oper_date = operDate;
                    // For pay way "200" the card cell overwrites both card_no and trade_no; for
                    // other ways card_no keeps the form's cardNo and only trade_no comes from the
                    // cell.
                    if (pay.pay_way == "200")
                        pay.trade_no = pay.card_no = row.Cells["colcard"].Value.ToStringEx();
                    else
                        pay.trade_no = row.Cells["colcard"].Value.ToStringEx();
                    pay.pay_memo = row.Cells["paymemo"].Value.ToStringEx();
                    pays.Add(pay);

                    vip_integral = row.Cells["paywayIsIntegral"].Value.ToStringEx();
                    if (vip_integral == "0")
                        paytotal += pay.pay_amt.ToDecimal();

                }
                //如果有使用积分并且送积分大于当前收款方式则需要平摊支付积分
                if (integralamt > 0 && paytotal >0)
                {
                    // saleRate is paytotal divided by the point-earning amount. If GetPosdecimal
                    // returns 100 for an integralamt of 100 and paytotal is 40, the rate is 0.4,
                    // and a line with 50 points keeps 50 × 0.6 = 30. A rate of 1 or more, or a
                    // paytotal equal to the master's real amount, sets every line's points to 0.
                    decimal saleRate = paytotal / BizPrice.GetPosdecimal(integralamt);
                    foreach (pos_detail posdetail in SaleDetail)
                    {
                        if (paytotal == master.real_amt || saleRate >= 1)
                        {
                            posdetail.vip_integral=0;
                        }
                        else 
                        {
                            if ((posdetail.vip_integral ?? 0) > 0)
                            {
                                posdetail.vip_integral = Math.Round(posdetail.vip_integral.ToDecimal() * (1 - saleRate), 2);
                            }
                        }
                    }
                }

                //取得实际的抹零金额
                decimal d_round_amt = GetRoundAmt(SaleDetail);

                // The rounding from GetRoundAmt becomes an extra pay record with type "04" and way
                // "100", sorted after the highest sheet_sort, so with rows 1 and 2 it gets 3. It
                // is skipped when the amount is zero or the grid produced no pays.
                if (d_round_amt != 0 && pays != null && pays.Count > 0)
                {
                    //插入抹零记录 作为小账
                    pos_pay p1 = new pos_pay() 
                    { 
                        card_no = string.Empty,
                        oper_date = operDate,
                        pay_amt = d_round_amt,
                        pay_memo = "自动抹零",
                        pay_type = "04",
                        pay_way = "100",
                        sheet_no = SheetNo,
                        sheet_sort = pays.Max(p => p.sheet_sort) + 1,
                        softid = SysPara.softid.ToStringEx(),
                        trade_no = string.Empty,
                    };
                    pays.Add(p1);
                }

                // Manual rounding in mlAmt follows the same pattern with type "05", so after an
                // automatic rounding record at 3 it takes 4.
                if (mlAmt != 0 && pays != null && pays.Count > 0)
                {
                    pays.Add(new pos_pay()
                    {
                        card_no = string.Empty,
                        oper_date = operDate,
                        pay_amt = mlAmt,
                        pay_memo = "手动抹零",
                        pay_type = "05",
                        pay_way = "100",
                        sheet_no = SheetNo,
                        sheet_sort = pays.Max(p => p.sheet_sort) + 1,
                        softid = SysPara.softid.ToStringEx(),
                        trade_no = string.Empty,
                    });
                }

                //************  防止使用储值卡收款时没有刷卡会员号，则使用储值卡收款时取出已收款的会员号  ********//
                foreach (pos_pay pay1 in pays)
                {
                    // Any pay with a blank pay way ends the save with an error before anything is
                    // written.
                    if (string.IsNullOrWhiteSpace(pay1.pay_way))
                    {
                        return new Result() { bResult = false, errMsg = "付款方式为空，请重新付款！" };
                    }
                }
                for (int i = 0; i < pays.Count; i++)
                {
                    // A pay way "200" record needs a trade_no. A blank one is filled from card_no,
                    // and if both are blank the save stops and asks for the member card to be read
                    // again.
                    if (pays[i].pay_way == "200")
                    {
                        if (string.IsNullOrWhiteSpace(pays[i].trade_no) && !string.IsNullOrWhiteSpace(pays[i].card_no))
                        {
                            pays[i].trade_no = pays[i].card_no;
                        }
                        else if (string.IsNullOrWhiteSpace(pays[i].trade_no) && string.IsNullOrWhiteSpace(pays[i].card_no))
                        {
                            return new Result() { bResult = false, errMsg = "付款类型使用储值卡付款，但是无法获取会员号，请重新刷会员付款！" };
                        }
                    }
                }
                #endregion

                /**************换购退货销售数据**************/
                if (sellWay == SellWay.换购退货)
                {
                    #region 销售主档
                    // For 換购退货 a second sheet is built, numbered "C" plus SheetNo, with type "31".
                    // Its amounts are the negated magnitude of totalAmt, so 25 and -25 both give
                    // -25.
                    cMaster = new pos_master();
                    cMaster.appr_flag = "0";
                    cMaster.branch_no = SysPara.StockNo;
                    cMaster.deal_no = SysPara.DealNo;
                    cMaster.jh_no = SysPara.Jh;
                    cMaster.ml_amt = 0;
                    cMaster.oper_id = SysPara.operId;
                    cMaster.oper_txt = DateTimeEx.GetNowDate;
                    cMaster.pay_amt = -Math.Abs(totalAmt);
                    cMaster.sheet_no = "C" + SheetNo;
                    cMaster.softid = SysPara.softid.ToStringEx();
                    cMaster.vip_no = VipNo;
                    cMaster.oper_date = operDate;
                    cMaster.org_amt = -Math.Abs(totalAmt);
                    cMaster.sheet_type = "31";
                    cMaster.real_amt = -Math.Abs(totalAmt);
                    cMaster.org_sheet = OrgSheetNo;
                    cMaster.pos_memo = "换购退货!" + ReMark; 
                    cMaster.pos_frm = "PC";
                    #endregion

                    #region 收款方式明细
                    // The second sheet has exactly one pay record, with way "100" and type "01",
                    // carrying the same negative amount.
                    cpays= new List<pos_pay>();
                    pos_pay rpay = new pos_pay();
                    rpay.card_no = cardNo;
                    rpay.pay_amt = GetMoney(-Math.Abs(totalAmt));
                    rpay.pay_type = "01";
                    rpay.pay_way = "100";
                    rpay.sheet_no = "C" + SheetNo;
                    rpay.sheet_sort = 1;
                    rpay.softid = SysPara.softid.ToStringEx();
                    rpay.oper_date = operDate;
                    rpay.pay_memo = "换购退货";
                    cpays.Add(rpay);
                    #endregion
                }

                /**************提货单记录的修改**************/
                if (isPickUpOrder)
                {
                    // A pick-up order is updated before any sale is written. The original sheet is
                    // linked to the new sale sheet with order_flag "1", and a failed update
                    // returns that result, so no sale is saved.
                    pos_masterorderParam item = new pos_masterorderParam();
                    item.sheet_no = master.org_sheet;
                    item.sale_sheet = master.sheet_no;
                    item.order_flag = "1";
                    item.oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    item.softid = master.softid.ToIntEx();
                    item.pos_frm = string.IsNullOrEmpty(pos_frm) ? "PC" : pos_frm;
                    r = bizSaleOrder.Update(item);
                    if (!r.bResult)
                    {
                        return r;
                    }
                }

                // Payment info is fetched by softid, sheet number and the numeric sellWay, and is
                // passed only to the main sheet's save.
                List<pos_payment> posPayMentList = bizSale.GetPayMentListInfo(master.softid.ToIntEx(), master.sheet_no, ((int)sellWay).ToStringEx());
                // When cMaster holds a sheet number it is saved first; a failure returns before
                // the main sheet is written.
                if (cMaster != null && !string.IsNullOrEmpty(cMaster.sheet_no))
                {
                    r = bizSale.Add(cMaster, ChangeDetail, cpays, null,isSync,null);
                    if (!r.bResult)
                    {
                        return r;
                    }
                }
                // The main sheet is saved with SaleDetail, pays, DetailPC and posPayMentList; only
                // a success reaches result and the output steps.
                r = bizSale.Add(master, SaleDetail, pays, DetailPC,isSync,posPayMentList);
                if (!r.bResult)
                {
                    return r;
                }
                result = r;
                bool isPrint = false;
                string printInfo = string.Empty;
                bool isOpenCash = false;
                bool isPrintBarcode = false;
                //根据是否有现结支付类型判断是否打开钱箱
                bool isOpenMoneyBox=false;
                // The drawer is wanted when any grid row uses pay way "100", or when the money-box
                // setting IsOpenMoneyBox is on.
                foreach (DataGridViewRow row in dgvPayDetail.Rows)
                {
                    string paywayid = row.Cells["colpaywayid"].Value.ToStringEx();
                    if (paywayid == "100")
                    {
                        isOpenMoneyBox = true;
                        break;
                    }
                }
                //查询参数65设置 是否找零打开钱箱
                if (!isOpenMoneyBox && SysPara.Instance.setupMoneyBox.IsOpenMoneyBox)
                {
                    isOpenMoneyBox=true;
                }
                // Even when the drawer is wanted, it stays shut in two cases: it is driven through
                // the printer but no printer name is set, or its port is "NONE" and it is not
                // driven through the printer.
                if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName) &&
                   SysPara.Instance.setupMoneyBox.IsConPrinter)
                {
                    isOpenCash = false;
                }
                else if (SysPara.Instance.setupMoneyBox.MoneyBoxPort.ToUpper() == "NONE" &&
                         !SysPara.Instance.setupMoneyBox.IsConPrinter)
                {
                    isOpenCash = false;
                }
                else if (!isOpenMoneyBox)// 非现结类型不打开钱箱
                {
                    isOpenCash = false;
                }
                else 
                {
                    isOpenCash = true;
                    printInfo = "打开钱箱"; 
                }

                // Receipt printing needs both a printer name and IsPrint. printInfo keeps the text
                // of the last enabled action, so with drawer, receipt and labels all enabled the
                // wait dialog shows the label message.
                if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName))
                {
                    isPrint = false;
                }
                else if (!SysPara.Instance.setupPrintSet.IsPrint)
                {
                    isPrint = false;
                }

                else 
                {
                    isPrint = true;
                    printInfo = "打印小票";
                }

                // Label printing needs IsLabelPrint plus both a label template and a label printer
                // name.
                isPrintBarcode = SysPara.Instance.setupFoodSet.IsLabelPrint;
                if (string.IsNullOrWhiteSpace(SysPara.Instance.setupFoodSet.LabePrintMold)||
                    string.IsNullOrWhiteSpace(SysPara.Instance.setupFoodSet.LabePrintName))
                    isPrintBarcode=false;
                if (isPrintBarcode)
                {
                    printInfo = "打印标签"; 
                }
                
                // With nothing to output, the saved result is returned without showing the wait
                // dialog.
                if (!isPrint && !isOpenCash && !isPrintBarcode)
                {
                    return r;
                }

                //弹出打印框
                finish = false;
                // finish is shared by the watcher thread, the print thread and Print's finally
                // block; it is reset before either thread starts.
                frmwait = new FrmWait("正在" + printInfo + "...");
                // The watcher checks finish once a second. After more than 5000 ms it marshals a
                // timeout message to the UI thread, aborts thdPrint, sets finish and closes the
                // dialog. Errors from BeginInvoke are ignored and the watcher stops either way.
                Thread thdWait = new Thread(() =>
                {
                    DateTime dt = DateTime.Now;
                    while (true)
                    {
                        if (finish)
                        {
                            CloseWait(frmwait);
                            break;
                        }
                        if ((DateTime.Now - dt).TotalMilliseconds > 5000)//超过打印时间
                        {
                            try
                            {
                                this.BeginInvoke(new ThreadStart(() =>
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
                            catch
                            {

                            }
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                });
                thdWait.Start();

                // The device work runs on a background thread so that the UI thread is free to
                // show the modal wait dialog.
                thdPrint = new Thread(() => { Print(isPrint, isOpenCash, isPrintBarcode); });
                thdPrint.IsBackground = true;
                thdPrint.Start();

                // ShowDialog blocks SaveSale until the dialog is closed, either by Print's finally
                // block or by the watcher. The result is therefore returned only after output ends
                // or times out.
                frmwait.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
            // An exception during the save or the output is only logged; r then holds whatever was
            // last assigned, which is bResult false if the failure came before any service call.
            return r;
        }

        /// <summary>
        /// Runs on thdPrint and works in this order: drawer, then normal receipt and special-sheet
        /// print, then labels. The finally block sets finish and closes the wait dialog even when a
        /// step throws, which ends the modal wait in SaveSale.
        /// </summary>
        private void Print(bool isPrint, bool isOpenCash, bool isPrintLabe)
        {
            string err = string.Empty;
            try
            {
                //打开钱箱
                if (isOpenCash)
                    DoOpenCashbox();
             
                if (isPrint)
                {
                    // The normal receipt also needs IsNormalPrint, which is checked separately
                    // from the IsPrint flag that enabled this branch.
                    bool NormalPrint = false;
                    if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName))
                    {
                        NormalPrint = false;
                    }
                    else if (!SysPara.Instance.setupPrintSet.IsNormalPrint)
                    {
                        NormalPrint = false;
                    }
                    else
                    {
                        NormalPrint = true;
                    }
                    if (NormalPrint)
                    {
                        DoPrint();
                    }
                    // The special-sheet print does not depend on the normal receipt; it needs its
                    // own printer name, TDPrintName, and IsTDPrint.
                    bool TeseDanPrint = false;
                    if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.TDPrintName))
                    {
                        TeseDanPrint = false;
                    }
                    else if (!SysPara.Instance.setupPrintSet.IsTDPrint)
                    {
                        TeseDanPrint = false;
                    }
                    else
                    {
                        TeseDanPrint = true;
                    }
                    if (TeseDanPrint)
                    {
                        DoTDPrint();   
                    }

                }
                
                if (isPrintLabe)
                {
                    // Labels are printed from SaleDetail; on failure the error text returned
                    // through err is shown.
                    if (!BizPrintBarcode.Print(SaleDetail, null, ref err))
                    {
                        MessageBoxEx.Show(this, "打印标签失败，失败原因：" + err, "", false);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
            finally {
                finish = true;
                CloseWait(frmwait);
            }
        }
        /// <summary>
        /// 执行打印
        /// </summary>
        private void DoPrint()
        {
            // Reads the form fields set by SaveSale, and result decides between printing and
            // logging a failure. The label update goes through BeginInvoke because this runs on
            // the print thread.
            try
            {
                Result r = new Result();
                string errMsg = string.Empty;
                if (result.bResult)
                {
                    this.BeginInvoke(new ThreadStart(() => { lblMsg.Text = "保存数据成功"; }));
                    bool isSucceed = false;
                    // The two calls differ only in whether img is passed; both pass ChangeDetail
                    // and totalAmt along with the saved master, lines, pays and member.
                    if (img != null)
                    {
                        isSucceed = bizSale.PrintData(master, SaleDetail, pays, vipInfo, img, null, ref errMsg,PrintType.小票打印,null,ChangeDetail,totalAmt);
                    }
                    else
                    {
                        isSucceed = bizSale.PrintData(master, SaleDetail, pays, vipInfo,null,null, ref errMsg, PrintType.小票打印, null, ChangeDetail, totalAmt); 
                    }

                    // A failed print with an empty errMsg shows no message.
                    if (!isSucceed)
                    {
                        if (!string.IsNullOrWhiteSpace(errMsg))
                            MessageBoxEx.Show(this, "打印出错，错误原因：" + errMsg, "", false);
                    }
                }
                else
                {
                    // An unsuccessful result writes a log record with the sheet number and error
                    // text, and the message label shows the reason.
                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = ((int)OperType.保存销售信息失败).ToStringEx(),
                        sheet_no = master.sheet_no,
                        oper_txt = result.errMsg
                    });
                    lblMsg.Text = string.Format("销售信息保存失败，失败原因为：{0}", result.errMsg);
                }
                
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// 执行特殊单打印
        /// </summary>
        private void DoTDPrint()
        {
            // Follows the same flow as DoPrint, but prints through BizPrintTD and may print
            // several copies.
            try
            {
                Result r = new Result();
                BizPrintTD bizprinttd = new BizPrintTD();
                string errMsg = string.Empty;
                if (result.bResult)
                {
                    this.BeginInvoke(new ThreadStart(() => { lblMsg.Text = "保存数据成功"; }));
                    bool isSucceed = false;
                    // A TDPrintNum of zero or less is written back to the shared settings as 1, so
                    // at least one copy prints. isSucceed keeps only the last copy's outcome, so
                    // an earlier failing copy goes unreported if the last one succeeds.
                    if (!(SysPara.Instance.setupPrintSet.TDPrintNum>0))
                        SysPara.Instance.setupPrintSet.TDPrintNum=1;
                    for (int i=0;i<SysPara.Instance.setupPrintSet.TDPrintNum;i++)
                        isSucceed = bizprinttd.TDPrintData(master, SaleDetail, pays, vipInfo, ref errMsg);
                    if (!isSucceed)
                    {
                        if (!string.IsNullOrWhiteSpace(errMsg))
                            MessageBoxEx.Show(this, "打印出错，错误原因：" + errMsg, "", false);
                    }
                }
                else
                {
                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = ((int)OperType.保存销售信息失败).ToStringEx(),
                        sheet_no = master.sheet_no,
                        oper_txt = result.errMsg
                    });
                    lblMsg.Text = string.Format("销售信息保存失败，失败原因为：{0}", result.errMsg);
                }
                
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

       

        /// <summary>
        /// 执行钱箱打开
        /// </summary>
        private void DoOpenCashbox()
        {
            // Cashbox.Open reports a failure through backValue. A failure is shown and logged only
            // when that text is non-blank, while a success is logged every time.
            string backValue = string.Empty;
            try
            { 
                if (!Cashbox.Open(ref backValue))
                {
                    if (!string.IsNullOrWhiteSpace(backValue))
                    {
                        MessageBoxEx.Show(this, "无法打开钱箱，错误信息:" + backValue, "", false);
                        BizLog.AddLog(new pos_log()
                        {
                            oper_type = ((int)OperType.打开钱箱).ToStringEx(),
                            oper_txt = "无法打开钱箱，错误信息:" + backValue
                        });
                    }
                }
                else
                {
                    BizLog.AddLog(new pos_log() { oper_type = ((int)OperType.打开钱箱).ToStringEx(), oper_txt = "打开钱箱成功" });
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// Closes the given wait dialog on the UI thread through BeginInvoke, so the watcher or
        /// print thread can call it. A null dialog is skipped and any BeginInvoke error is ignored.
        /// </summary>
        public void CloseWait(FrmWait frmwait)
        {
            try
            {
                this.BeginInvoke(new ThreadStart(() =>
                {
                    if (frmwait != null)
                        frmwait.Close();
                }));
            }
            catch
            {

            }
        }

        #endregion
        /// <summary>
        /// 金额处理，原样返回
        /// </summary>
        /// <param name="money"></param>
        /// <returns></returns>
        private decimal? GetMoney(decimal? money)
        {
            // Returns the amount unchanged, null included, so the master and pay amounts equal the
            // values passed in.
            return money;
        }

    }
}
