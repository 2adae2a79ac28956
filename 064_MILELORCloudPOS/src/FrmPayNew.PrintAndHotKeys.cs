/*
 * Handles receipt printing, pick-up slip printing, label printing, opening the cash drawer and the
 * keyboard hotkeys of the payment form. Print is the entry point after a sale: it may open the
 * cash box, then picks DoPrint, DoTDPrint or both from the print settings and whether
 * master.org_sheet starts with "D", then may print labels, and in its finally block sets finish
 * and closes the wait form. The printers read shared form state (master, SaleDetail, pays,
 * vipInfo, img, the form-level result) and only print when result.bResult is true. FrmPay_KeyDown
 * sends letter keys to payment buttons, digits to the amount held in uPayAmt.sale_amt and txtPay,
 * and the custom letters to SetHotKey, which matches them against the LabelExNew labels in
 * pnlPayType.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using ZXing.QrCode.Internal;
using eArg_oper_type = MILELOR.Cloud.POS.Model.LogType;

namespace MILELOR.Cloud.POS
{
    public partial class FrmPayNew : FrmBaseNew
    {
        /// <summary>
        /// 获取折叠卡对应的支付类型
        /// </summary>
        private string GetZDPayWay(pos_pay pay)
        {
            // Starts at "A"; every branch below overwrites it, so this first value is never the
            // one returned on its own.
            string sourwaytype = "A";
            // Pay way "100" is split by pay_type; a "100" with any other pay_type matches none of
            // the later branches and ends as "OT" (for example pay_way "100", pay_type "02"
            // returns "OT").
            if (pay.pay_way == "100" && pay.pay_type == "01")
            {
                sourwaytype = "A";//A-现金
            }
            else if (pay.pay_way == "100" && pay.pay_type == "04")
            {
                sourwaytype = "Y";//Y-支付宝
            }
            else if (pay.pay_way == "100" && pay.pay_type == "06")
            {
                sourwaytype = "N";//N-农行
            }
            else if (pay.pay_way == "106")
            {
                sourwaytype = "VP";//VP-加盟会员储值卡
            }
            else if (pay.pay_way == "104")
            {
                sourwaytype = "WX";//WX-微信
            }
            else if (pay.pay_way == "105")
            {
                sourwaytype = "UC";//UC-WE CHAT
            }
            else if (pay.pay_way == "103" || pay.pay_way == "111" || pay.pay_way == "112")
            {
                // Three pay_way values share the same code "D".
                sourwaytype = "D";//D-代金
            }
            else if (pay.pay_way == "101")
            {
                sourwaytype = "BC";//BC-BANK
            }
            else
            {
                // Any pay_way not listed above, including null, falls through to "OT".
                sourwaytype = "OT";//OT―其他
            }
            return sourwaytype;
        }
        /// <summary>
        /// 计算数量合计，单价=优惠后总价/数量
        /// </summary>
        /// <param name="saledetails"></param>
        /// <param name="qty"></param>
        /// <param name="price"></param>
        /// <returns></returns>
        private bool GetQtyPrice(List<pos_detail> saledetails, out decimal qty, out decimal price)
        {
            bool result = false;
            // Both outputs start at zero, so a null or empty list, or an exception thrown inside
            // the loop, leaves qty and price at 0, because they are only assigned after the loop
            // finishes.
            qty = 0;
            price = 0;
            try
            {
                decimal Qty = 0, Price = 0;
                // The null-conditional makes a null list compare as false, so no exception is
                // raised for it.
                if (saledetails?.Count > 0)
                {
                    foreach (pos_detail pos in saledetails)
                    {
                        // sub_qty is converted through Utils.ToDecimal, while real_prc is read
                        // with .Value, which throws when it is null; that exception goes to the
                        // catch below.
                        Qty += Utils.ToDecimal(pos.sub_qty);
                        Price += pos.real_prc.Value;
                    }
                    qty = Qty;
                    price = Price;
                    // Guards the division: when the quantities sum to 0, price keeps the summed
                    // real_prc total rather than a unit price. Example: lines with qty 2 and 3 and
                    // real_prc 20 and 30 give qty 5 and price 50 / 5 = 10.
                    if (Qty != 0)
                    {
                        price = Price / qty;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// Passes the value through unchanged, null included.
        /// </summary>
        private decimal? GetMoney(decimal? money)
        {
            return money;
        }

        public void CloseWait(FrmWait frmwait)
        {
            // A null wait form is skipped, and any exception while closing is swallowed so that
            // the finally block of Print never throws.
            try
            {
                if (frmwait == null) return;
                UIHelper.FormClose(frmwait, true);
            }
            catch { }
        }


        /// <summary>
        /// 是否打印小票
        /// </summary>
        private void Print(bool isPrint, bool isOpenCash, bool isPrintLabe, decimal chaodou_integral, List<pos_detail> posDeailDest)
        {
            // Receives the failure reason from the label printer.
            string msg = string.Empty;
            try
            {
                // The cash box is opened before any printing, whether or not a receipt is printed
                // afterwards.
                if (isOpenCash) DoOpenCashbox();
                if (isPrint)
                {
                    bool isnormal = false;
                    // isnormal is true only when a printer name is set and IsNormalPrint is
                    // enabled; it controls the normal receipt on the non-"D" path only.
                    if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName))
                    {
                        isnormal = false;
                    }
                    else if (!SysPara.Instance.setupPrintSet.IsNormalPrint)
                    {
                        isnormal = false;
                    }
                    else {
                        isnormal = true;
                    }
                    // An org_sheet starting with "D" selects the pick-up path, where at most one
                    // document is printed.
                    bool isqukuan = Utils.ToStringEx(master.org_sheet, true).StartsWith("D");
                    if (isqukuan)
                    {
                        // On the pick-up path the slip needs the TD printer name, IsTDPrint and
                        // IsPickUpGoods; otherwise the normal receipt is printed whenever
                        // PrinterName is set, even if IsNormalPrint is off.
                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.TDPrintName) && SysPara.Instance.setupPrintSet.IsTDPrint && SysPara.Instance.setupPrintSet.IsPickUpGoods)
                        {
                            DoTDPrint(posDeailDest);
                        }
                        else if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName))
                        {
                            DoPrint(posDeailDest, chaodou_integral);
                        }
                    }
                    else
                    {
                        // On the ordinary path the receipt and the slip are decided independently,
                        // so both can print, receipt first.
                        if (isnormal)
                        {
                            DoPrint(posDeailDest, chaodou_integral);
                        }
                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.TDPrintName) && SysPara.Instance.setupPrintSet.IsTDPrint)
                        {
                            DoTDPrint(posDeailDest);
                        }
                    }
                }
                if (isPrintLabe)
                {
                    // 特卖场按零进该商品结算时，是否打印标签
                    List<pos_detail> dt = SaleDetail;
                    // When zero-code labels are disabled, lines whose input_bar is "000000" are
                    // dropped; if nothing is left the method returns, and the finally block still
                    // runs.
                    if (!SysPara.Instance.setupFoodSet.IsPrintZoreLab)
                    {
                        dt = SaleDetail.FindAll(p => p.input_bar != "000000");
                        if (dt.Count == 0)
                        {
                            return;
                        }
                    }

                    // Labels are printed from SaleDetail, not from the posDeailDest list passed
                    // in.
                    if (!BizPrintBarcode.Print(dt, null, ref msg))
                    {
                        MessageBoxEx.Show(this, "打印标签失败，失败原因：" + msg);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
            finally
            {
                // Runs on every exit (early return, exception or normal end), so finish is always
                // set and the wait form always closed.
                finish = true;
                CloseWait(frmwait);
            }
        }


        /// <summary>
        /// 打印小票
        /// </summary>
        private void DoPrint(List<pos_detail> posDeailDest, decimal chaodou_integral = 0M)
        {
            try
            {
                Result result = new Result();
                string msg = string.Empty;
                // Printing depends on the form-level result field, not on the local one; when the
                // sale result failed, a PrintFail entry carrying its errMsg is queued in poslog
                // instead.
                if (this.result.bResult)
                {
                    bool blnreuslt = false;

                    // Called before any of the setup flags below is read.
                    SysPara.RefreshSetup();
                    // With a QR image, the DT trade with IsPrintNameOnlyRow uses PrintData, which
                    // gets null in place of posDeailDest; every other case uses PrintDataBak,
                    // which receives posDeailDest.
                    if (img != null)
                    {
                        if (SysPara.Trade == PosTrade.DT
                            && SysPara.Instance.setupPrintPageSet.IsPrintNameOnlyRow) blnreuslt = bizSale.PrintData(master, SaleDetail, pays, vipInfo, img, null, ref msg, default(PrintType), null, ChangeDetail, totalAmt, false, invoinceQrCode, chaodou_integral, payVipInfos);
                        else blnreuslt = bizSale.PrintDataBak(master, SaleDetail, pays, vipInfo, img, null, ref msg, default(PrintType), posDeailDest, null, ChangeDetail, totalAmt, false, invoinceQrCode, chaodou_integral, payVipInfos);
                    }
                    else
                    {
                        // The StdPrintDataParam path through PrintAutoData is taken only when
                        // every flag listed here is true and the printer name is not empty; if any
                        // one is false the code falls back to PrintData or PrintDataBak with a
                        // null image.
                        if (SysPara.Instance.setupPrintPageSet.IsPrintNewTicket && SysPara.Instance.setupPrintSet.IsNormalPrint && Utils.ToStringEx(SysPara.Instance.setupPrintSet.PrinterName, true) != ""
                            && SysPara.Instance.setupPrintPageSet.IsPrintname && SysPara.Instance.setupPrintPageSet.isPrintSubno
                            && SysPara.Instance.setupPrintPageSet.IsPrintBarcode && SysPara.Instance.setupPrintPageSet.IsPrintColor
                            && SysPara.Instance.setupPrintPageSet.IsPrintSize && SysPara.Instance.setupPrintPageSet.IsPrintPrice
                            && SysPara.Instance.setupPrintPageSet.IsPrintQty && SysPara.Instance.setupPrintPageSet.IsPrintUnit
                            && SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                        {
                            StdPrintDataParam stdPrintddataparam = null;
                            if (SysPara.Trade == PosTrade.TJDB && SysPara.Instance.setupOpSet.IsTJDBPrintDetail && posDeailDest?.Count > 0)
                                stdPrintddataparam = new StdPrintDataParam(master, SaleDetail, posDeailDest, pays, vipInfo, ChangeDetail) { QrCodeImg = img, Print_Type = default(PrintType), ChangeTotalAmt = totalAmt, InvoiceQrCode = invoinceQrCode, ChaoDouIntegral = chaodou_integral, ListPayVipInfo = payVipInfos };
                            else
                                stdPrintddataparam = new StdPrintDataParam(master, SaleDetail, posDeailDest, pays, vipInfo, ChangeDetail) { QrCodeImg = img, Print_Type = default(PrintType), ChangeTotalAmt = totalAmt, InvoiceQrCode = invoinceQrCode, ChaoDouIntegral = chaodou_integral, ListPayVipInfo = payVipInfos };
                            blnreuslt = bizSale.PrintAutoData(stdPrintddataparam, ref msg);
                        }
                        else
                        {
                            if (SysPara.Trade == PosTrade.DT
                           && SysPara.Instance.setupPrintPageSet.IsPrintNameOnlyRow) blnreuslt = bizSale.PrintData(master, SaleDetail, pays, vipInfo, null, null, ref msg, default(PrintType), null, ChangeDetail, totalAmt, false, invoinceQrCode, chaodou_integral, payVipInfos);
                            else blnreuslt = bizSale.PrintDataBak(master, SaleDetail, pays, vipInfo, null, null, ref msg, default(PrintType), posDeailDest, null, ChangeDetail, totalAmt, false, invoinceQrCode, chaodou_integral, payVipInfos);
                        }
                    }
                    // A failed print with an empty msg produces no message, so a failure can pass
                    // silently.
                    if (!blnreuslt)
                    {
                        if (!string.IsNullOrWhiteSpace(msg))
                            MessageBoxEx.Show(this, "打印出错，错误原因：" + msg);
                    }
                }
                else
                {
                    poslog.Add(new pos_log() { oper_type = Utils.ToStringEx(eArg_oper_type.PrintFail), sheet_no = master.sheet_no, oper_txt = this.result.errMsg });
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }

        /// <summary>
        /// 打印提单
        /// </summary>
        private void DoTDPrint(List<pos_detail> posDeailDest = null)
        {
            try
            {
                // The error path also depends on this.result rather than on this local object.
                MILELOR.Cloud.POS.Model.Result result = new MILELOR.Cloud.POS.Model.Result();
                BizPrintTD bizPrintTd = new BizPrintTD();
                string msg = string.Empty;
                if (this.result.bResult)
                {
                    bool blnreuslt = false;

                    // Forces at least one copy and writes that back into the shared setting, so
                    // later calls also see 1.
                    if (SysPara.Instance.setupPrintSet.TDPrintNum <= 0) SysPara.Instance.setupPrintSet.TDPrintNum = 1;
                    // For "D" sheets the order is looked up by org_sheet with orderflag "0" and
                    // the branch number, its JSON oResult is deserialized, and the first entry of
                    // pos_orderDetailList is used.
                    if (Utils.ToStringEx(master.org_sheet, true).StartsWith("D"))
                    {
                        pos_masterorderResult orderresult = null;
                        string vip_no=string.Empty;
                        try
                        {
                            PosOrderParam orderparapm = new PosOrderParam();
                            orderparapm.sheetNo = master.org_sheet;
                            orderparapm.orderflag = "0";
                            orderparapm.branchNo = SysPara.BranchNo;
                            Result orderresult1 = new BizSaleOrder().Select(orderparapm);
                            if (orderresult1.bResult && orderresult1.oResult != null)
                            {
                                selectPosMasterOrderResult pmoResult = JsonHelp.ToObject<selectPosMasterOrderResult>(Utils.ToStringEx(orderresult1.oResult));
                                if (pmoResult?.pos_orderDetailList?.Count > 0)
                                {
                                    orderresult = pmoResult.pos_orderDetailList[0];
                                    // The address comes from the current vipInfo, so the slip
                                    // shows the member's address even when the order record has
                                    // none.
                                    if (orderresult!=null) orderresult.vip_addr = vipInfo?.vip_addr;
                                    vip_no = master.vip_no;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(this.GetType(), ex);
                        }

                        // Prints TDPrintNum copies, but blnreuslt keeps only the outcome of the
                        // last copy. Example: with 3 copies where the first fails and the last
                        // succeeds, no error is shown.
                        for(int i=0;i< SysPara.Instance.setupPrintSet.TDPrintNum; i++) blnreuslt = bizPrintTd.TDOrderGoodsPrintData(master, SaleDetail, posDeailDest, pays, vipInfo, ref msg, orderresult, vip_no, ChangeDetail);
                    }
                    else
                    {
                        // Non-"D" sheets use TDPrintData, which receives neither a detail list nor
                        // an order.
                        for (int i = 0; i < SysPara.Instance.setupPrintSet.TDPrintNum; i++) blnreuslt = bizPrintTd.TDPrintData(master, SaleDetail, pays, vipInfo, ref msg, null);
                    }
                    if (!blnreuslt)
                    {
                        if (!string.IsNullOrWhiteSpace(msg))
                            MessageBoxEx.Show(this, "打印出错，错误原因：" + msg);
                    }
                }
                else
                {
                    poslog.Add(new pos_log() { oper_type = Utils.ToStringEx(eArg_oper_type.PrintFail), sheet_no = master.sheet_no, oper_txt = this.result.errMsg });
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }

        /// <summary>
        /// 打开钱箱
        /// </summary>
        private void DoOpenCashbox()
        {
            string msg = string.Empty;
            try
            {
                // A failed open shows a message and is logged only when msg is not empty; a
                // success is always logged.
                if (!Cashbox.Open(ref msg))
                {
                    if (!string.IsNullOrWhiteSpace(msg))
                    {
                        MessageBoxEx.Show(this, "无法打开钱箱，错误信息:" + msg);
                        BizLog.AddLog(new pos_log { oper_type = Utils.ToStringEx(eArg_oper_type.OpenBox), oper_txt = "无法打开钱箱，错误信息:" + msg });
                        return;
                    }
                }
                else
                {
                    BizLog.AddLog(new pos_log { oper_type = Utils.ToStringEx(eArg_oper_type.OpenBox), oper_txt = "打开钱箱成功" });
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }

        #region 按键
        /// <summary>
        /// 输入付款额热键
        /// </summary>
        private void FrmPay_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                // For any key other than the custom letters (F included), when single-select is
                // configured every custom label in pnlPayType is unchecked, so digits and Enter
                // clear a pending selection. The listed letters keep it so that SetHotKey can
                // toggle it.
                switch (e.KeyCode)
                {
                    case Keys.F:
                    case Keys.I:
                    case Keys.J:
                    case Keys.K:
                    case Keys.L:
                    case Keys.N:
                    case Keys.O:
                    case Keys.P:
                    case Keys.S:
                    case Keys.T:
                    case Keys.U:
                    case Keys.X:
                    case Keys.Z: break;
                    default:
                        if (SysPara.Instance.setupOpSet.IsNewCustomPayOnlySel)
                        {
                            var labCustoms = pnlPayType.Controls.OfType<LabelExNew>();
                            if (labCustoms != null)
                            {
                                foreach (LabelExNew lab in labCustoms)
                                {
                                    if (lab.Checked) lab.Checked = false;
                                }
                            }
                        }
                        break;
                }
                switch (e.KeyCode)
                {
                    case Keys.Enter:
                        // When the typed amount equals SysPara.PayCode while isPayCode is set, the
                        // flag is cleared and PayCodeCount decremented before paying.
                        if (isPayCode && uPayAmt.sale_amt == SysPara.PayCode)
                        {
                            isPayCode = false;
                            SysPara.PayCodeCount -= 1;
                        }
                        if (btnPay.Enabled)
                        { 
                            // Reads the JZWebIsVPay system value; only "1" allows the scan route
                            // below.
                            string JZWebCommUrl = BizSystem.GetValue(SysIds.JZWebIsVPay, false);
                            // The input is treated as a scanned code when pay way "502" is in use,
                            // it is 18 characters starting with 1, 2 or 5 or 19 characters
                            // starting with 62, the sale is not a return, and the setting is "1".
                            // Otherwise Enter pays normally.
                            if (BizCommon.GetPosPayWayIsUse("502") && ((uPayAmt.sale_amt.Length == 18 && (uPayAmt.sale_amt.StartsWith("1") || uPayAmt.sale_amt.StartsWith("2") || uPayAmt.sale_amt.StartsWith("5"))) || (uPayAmt.sale_amt.Length == 19 && uPayAmt.sale_amt.StartsWith("62"))) && sellWay != SellWay.Return && JZWebCommUrl == "1")
                            {
                                // ScanBarcode is set only for the call and then cleared;
                                // afterwards the amount is reset to payable minus paid, and
                                // isFirst is set to false so the next digit replaces it.
                                ScanBarcode = uPayAmt.sale_amt;
                                btnBWPay_Click(null, null);
                                ScanBarcode = string.Empty;
                                uPayAmt.sale_amt = (payable - paid).ToString();
                                isFirst = false;
                            }
                            else
                            {
                                btnPay_Click(sender, e);
                            }
                        }
                        break;
                    case Keys.D:
                        if (btnDiscount.Visible) btnDiscount_Click(sender, e);
                        break;
                    case Keys.A:
                        if (zhifubKey) btnZhifb_Click(sender, e);
                        break;
                    case Keys.W:
                        if (weiXinKey) btnBank_Click(sender, e);
                        break;
                    case Keys.V:
                        if (vipPayKey) bntVipPay_Click(sender, e);
                        break;
                    case Keys.B:
                        if (bankPayKey) btnBank_Click_1(sender, e);
                        break;
                    case Keys.Y:
                        if (bwPayKwy) btnBWPay_Click(sender, e);
                        break;
                    case Keys.G:
                        if (giftTokeKey) btnToken_Click(sender, e);
                        break;
                    // F4 and C call their handlers with no flag check; the other letters depend on
                    // a form flag or a visible button.
                    case Keys.F4:
                        btnML_Click(sender, e);
                        break;
                    case Keys.Q:
                        if (vipQianKey) btnvipDebt_Click(sender, e);
                        break;
                    case Keys.H:
                        if (couponVerify) { bntCouponVerify_Click(sender, e); };
                        break;
                    case Keys.M:
                        if (btnPayMore.Visible)
                        {
                            btnPayMore_Click(sender, e);
                        }
                        break;
                    case Keys.C:
                        btnChaoDouPay_Click(sender, e);
                        break;
                    case Keys.E:
                        if (SysPara.Trade == PosTrade.DT && bwxzb)
                            btnXzbPay_Click(sender, e);
                        break;
                    case Keys.F:
                        btnIntegralAmt_Click(sender, e);
                        break;
                    case Keys.I:
                    case Keys.J:
                    case Keys.K:
                    case Keys.L:
                    case Keys.N:
                    case Keys.O:
                    case Keys.P:
                    case Keys.S:
                    case Keys.T:
                    case Keys.U:
                    case Keys.X:
                    case Keys.Z:
                        // Passes the key name, for example "K", to SetHotKey, which compares it
                        // with each label's HotKey.
                        SetHotKey(Utils.ToStringEx(e.KeyCode));
                        break;

                    case Keys.R:
                        // Change payment needs a member with a positive chg_amt, a non-return sale
                        // and pay way "202" in use.
                        if (vipInfo != null && vipInfo.chg_amt > 0 && sellWay != SellWay.Return && BizCommon.GetPosPayWayIsUse("202"))
                        {
                            btnChangePay();
                        }
                        break;
                }
                int keyValue = e.KeyValue;
                // 48 to 57 are the top-row digits and 96 to 105 the numeric keypad digits; the
                // decimal and period keys are added.
                bool isNumKey = (keyValue > 47 && keyValue < 58) || (keyValue > 95 && keyValue < 106) || keyValue == (int)Keys.Decimal || keyValue == (int)Keys.OemPeriod;
                if (isNumKey)
                {
                    // While isFirst is false the prefilled amount is cleared, so the first digit
                    // typed replaces it instead of being appended.
                    if (!isFirst) txtPay.Text = uPayAmt.sale_amt = "";
                    switch (e.KeyCode)
                    {
                        case Keys.D0:
                        case Keys.NumPad0:
                            enterStr = "0";
                            break;
                        case Keys.D1:
                        case Keys.NumPad1:
                            enterStr = "1";
                            break;
                        case Keys.D2:
                        case Keys.NumPad2:
                            enterStr = "2";
                            break;
                        case Keys.D3:
                        case Keys.NumPad3:
                            enterStr = "3";
                            break;
                        case Keys.D4:
                        case Keys.NumPad4:
                            enterStr = "4";
                            break;
                        case Keys.D5:
                        case Keys.NumPad5:
                            enterStr = "5";
                            break;
                        case Keys.D6:
                        case Keys.NumPad6:
                            enterStr = "6";
                            break;
                        case Keys.D7:
                        case Keys.NumPad7:
                            enterStr = "7";
                            break;
                        case Keys.D8:
                        case Keys.NumPad8:
                            enterStr = "8";
                            break;
                        case Keys.D9:
                        case Keys.NumPad9:
                            enterStr = "9";
                            break;
                        case Keys.Decimal:
                        case Keys.OemPeriod:
                            enterStr = ".";
                            break;
                        default:
                            enterStr = string.Empty;
                            break;
                    }

                    payStr = uPayAmt.sale_amt;
                    // A second decimal point is ignored; this returns before isFirst is set.
                    if (enterStr == "." && payStr.IndexOf(".") > -1)
                        return;

                    // A lone "0" or "-0" is replaced by the digit, with a minus sign on returns.
                    // Example: in return mode "-0" followed by 5 gives "-5", while "." on "0" goes
                    // to the else branch and gives "0." (or "-0." on a return).
                    if ((payStr == "0" || payStr == "-0") && enterStr != ".")
                    {
                        if (sellWay == SellWay.Return)
                            txtPay.Text = uPayAmt.sale_amt = "-" + enterStr;
                        else
                            txtPay.Text = uPayAmt.sale_amt = enterStr;
                    }
                    else
                    {
                        // On returns the minus sign is added only when it is missing, so it
                        // appears once.
                        if (sellWay == SellWay.Return && payStr.IndexOf("-") == -1)
                            txtPay.Text = uPayAmt.sale_amt = "-" + payStr + enterStr;
                        else
                            txtPay.Text = uPayAmt.sale_amt = payStr + enterStr;
                    }

                    // From now on digits are appended until something resets isFirst to false.
                    isFirst = true;
                }
                else if (keyValue == (int)Keys.Back)
                {
                    // Backspace trims only uPayAmt.sale_amt, and an empty value is left as it is;
                    // txtPay is not updated here, unlike digit entry.
                    if (uPayAmt.sale_amt.Length > 0) uPayAmt.sale_amt = uPayAmt.sale_amt.Substring(0, uPayAmt.sale_amt.Length - 1);
                }
                else if (keyValue == (int)Keys.Delete)
                {
                    // Delete resets the amount to zero, keeping the minus sign on returns.
                    if (sellWay == SellWay.Return) uPayAmt.sale_amt = "-0";
                    else uPayAmt.sale_amt = "0";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }

        private void SetHotKey(string hotKey)
        {
            // Scans every LabelExNew in pnlPayType and compares HotKey without regard to case;
            // labels that do not match have their background image cleared. The loop does not stop
            // after a match unless the single-select branch breaks.
            foreach (Control key in pnlPayType.Controls.OfType<LabelExNew>())
            {
                string keyHotKey = ((LabelExNew)key).HotKey;
                string keyName = key.Name;
                if (keyHotKey.ToUpper() == hotKey.ToUpper())
                {
                    if (SysPara.Instance.setupOpSet.IsNewCustomPayOnlySel)//支付方式只能单选
                    {
                        // Under single-select, choosing any of these four names first unchecks all
                        // labels before its handler runs.
                        if (keyName == "103" ||
                        keyName == "503" ||
                        keyName == "611" ||
                        keyName == "612")//设置支付方式只能单选
                        {
                            var labCustoms = pnlPayType.Controls.OfType<LabelExNew>();
                            if (labCustoms != null)
                            {
                                foreach (LabelExNew lab in labCustoms)
                                {
                                    lab.Checked = false;
                                }
                            }
                        }
                    }
                    if (SysPara.Instance.setupOpSet.NewCusPayIsOK)
                    {
                        // Goes on only when the dialog returns DialogResult.Yes; the second button
                        // is the default, so pressing Enter does not confirm.
                        if (MessageBoxEx.ShowQuestion(this, "是否确认选择：" + key.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                        {
                            return;
                        }
                    }
                    // These four label names open their own handlers instead of the generic
                    // payment below.
                    if (keyName == "103")
                    {
                        btnNoNumToken_Click(null, null);
                    }
                    else if (keyName == "503")
                    {
                        btnSFPay_Click(null, null);
                    }
                    else if (keyName == "611")
                    {
                        btnJTVip_Click(null, null);
                    }
                    else if (keyName == "612")
                    {
                        btnJTScan_Click(null, null);
                    }
                    else
                    {
                        // Under single-select the matched label only toggles its check mark, every
                        // other label is unchecked, and the loop ends without setting payWay or
                        // paying.
                        if (SysPara.Instance.setupOpSet.IsNewCustomPayOnlySel)//支付方式只能单选
                        {
                            var labCustoms = pnlPayType.Controls.OfType<LabelExNew>();
                            if (labCustoms != null)
                            {
                                foreach (LabelExNew lab in labCustoms)
                                {
                                    if (lab.Name != key.Name)
                                    {
                                        lab.Checked = false;
                                    }
                                    else
                                    {
                                        if (lab.Checked)
                                        {
                                            lab.Checked = false;
                                        }
                                        else
                                        {
                                            lab.Checked = true;
                                        }
                                    }
                                }
                            }
                            break;
                        }
                        // Otherwise the label name becomes the pay way and payment starts at once
                        // through btnPay_Click.
                        payWay = keyName;
                        btnPay_Click(null, null);
                    }
                }
                else
                {
                    ((LabelExNew)key).BackgroundImage = null;
                }
            }
        }
        #endregion
    }
}
