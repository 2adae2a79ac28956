/*
 * Handles verifying a scanned third-party coupon as a payment on the pay form. The button handler
 * checks the sale's state, clears the other pay-type selections and calls VCouponVerify.
 * VCouponVerify builds a VPayParam from system settings and the sale lines, sends it through
 * VCouponVerifyORCancel, records the outcome and returns a Result. The coupon amount and
 * description come back through the ref arguments. The handler calls Pay only on success;
 * otherwise it resets payWay to "100", and the shared fields payWay, payId, cardNo and tokenNo are
 * cleared after use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Timers;
using MILELOR.Cloud.POS;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Tools.UI;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pub;

namespace MILELOR.Cloud.POS
{
    public partial class FrmPay : FrmBase
    {
        private void bntCouponVerify_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one coupon payment is allowed per sale: if the pay detail grid already
                // holds a row with pay way "105", the handler stops before touching any state.
                if (IsExitsPay("105"))
                {
                    MessageBoxEx.Show("本单已使用了抖音支付（团购券）！", "", false);
                    return;
                }
                // Clears the visual selection of every pay-type button and bank card so that only
                // the coupon payment appears active.
                foreach (Control control in pnlPayType.Controls)
                {
                    if (control is Bntex)
                    {
                        control.BackgroundImage = null;
                    }
                }
                // The cast assumes every control in pnlBankCard is a UBankCard; any other control
                // type throws InvalidCastException, which lands in the catch below.
                foreach (Control control in pnlBankCard.Controls)
                {
                    ((UBankCard)control).Checked = false;
                }

                // isListen is cleared during verification and set back to true on both failure
                // paths; the success path does not restore it here.
                isListen = false;
                // The amount still due is used when it is positive; otherwise the whole payable is
                // used. For example, a due label of "0" with a payable of 25.00 gives vpayAmt
                // 25.00.
                decimal vpayAmt = UtilityHandler.ToDecimal(lblDais.Text);
                if ((vpayAmt <= 0)) vpayAmt = this.payable;
                // In the ths sell way with retsys_val set to "1", coupons are refused, as the
                // message says partial returns are not supported.
                if (this.sellWay == SellWay.ths && SysPara.retsys_val == "1")
                {
                    MessageBoxEx.Show("抖音券不支持部分退货", "", false);
                    return;
                }
                if (vpayAmt <= 0)
                {
                    MessageBoxEx.Show(this, "抖音券，付款金额必须大于零！", "", false);
                    payWay = "100";
                    this.payId = string.Empty;
                    return;
                }
                payWay = "105";
                // payId and tmpPayable are passed by ref, so VCouponVerify overwrites the form's
                // own fields with the coupon amount and description.
                var dr = VCouponVerify(operDate, vpayAmt, ref tmpPayable, ref payId);
                if (dr.bResult)
                {
                    isCoupon = true;
                    // Pay runs while isCoupon is set and payWay is still "105". Afterwards the
                    // per-payment fields are cleared so the next payment starts empty.
                    this.Pay(false);
                    payWay = "100";

                    cardNo = string.Empty;
                    tokenNo = string.Empty;
                    this.payId = string.Empty;
                }
                else
                {
                    MessageBoxEx.Show("抖音券核销失败,转为现金付款！", "", false);
                    payWay = "100";
                    isCheckPosReceiptTimes = false;
                    isListen = true;
                    Thread.Sleep(1000);
                }
                // The scanned code is cleared on both the success and failure outcomes, but not in
                // the catch.
                ScanBarcode = string.Empty;
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show("抖音券核销失败，转为现金付款！", "", false);
                payId = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }


        /// <summary>
        /// Returns a failure Result carrying the default message unless the service responds with a
        /// recognised success code. A null response or any exception leaves that default untouched.
        /// </summary>
        private Result VCouponVerify(string operDate, decimal vpayAmt, ref decimal tmpPayable, ref string payId)
        {
            Result dr = new Result();
            dr.bResult = false;
            dr.errMsg = "抖音券核销失败";
            try
            {
                SetupPayInfo payInfo = BizPay.GetPayInfo();
                var vPayBLL = new MILELOR.Cloud.POS.Pay.WPay.VpayBLL();

                var ctrl = new MILELOR.Cloud.POS.Pay.WPayNew.VPayController();

                var random = new Random();

                MILELOR.Cloud.POS.Pay.WPay.VPayParam vpayParam = new MILELOR.Cloud.POS.Pay.WPay.VPayParam();

                vpayParam.aSoftId = SysPara.softid.ToStringEx();
                vpayParam.aVPayId = payInfo.bwPayNo;
                Log.WriteDebug("payInfo.bwPayNo" + payInfo.bwPayNo);
                // The service key is the MD5 of a fixed prefix, the configured payment password
                // and a fixed suffix, all concatenated.
                string source = string.Format("{0}{1}{2}", "MILELOR", payInfo.bwPayPwd, "YOUR_SALT");
                vpayParam.aVPayKey = DEncrypt.GetMD5(source);
                vpayParam.branchNo = SysPara.BranchNo;
                vpayParam.branchName = BizBranchInfo.GetBranch_name(SysPara.BranchNo);
                vpayParam.posNo = SysPara.Jh;
                vpayParam.aUISkinName = "";
                vpayParam.aUILayoutStyle = "";

                int platId = vPayBLL.VpayGetPlatID();
                // The order number joins the platform id, version, pay account, branch, a 12-digit
                // timestamp and a random number from 10000 to 99998 (Next excludes its upper
                // bound).
                vpayParam.orderNo = platId + GetVer() + payInfo.bwPayNo + SysPara.BranchNo + System.DateTime.Now.ToString("yyMMddHHmmss") + random.Next(10000, 99999).ToString();
                // Amounts go to the service in cents: 12.34 becomes 1234.
                vpayParam.amount = (vpayAmt * 100).ToIntEx();
                vpayParam.qRCode = ScanBarcode;
                vpayParam.operId = SysPara.operId;
                vpayParam.operName = SysPara.operName;
                vpayParam.item_id = GetVer();
                vpayParam.Type = 0;
                vpayParam.operDate = operDate;
                // Type is 1 in the ths sell way and 0 otherwise.
                if (this.sellWay == SellWay.ths)
                    vpayParam.Type = 1;

                vpayParam.intf_type = 0;


                decimal total_amt = 0;
                decimal orgnl_amt = 0;
                decimal disct_amt = 0;

                List<goods_detail> goodsDetailList = new List<goods_detail>();
                // Totals cover every sale line whether or not item details are sent. Lines with
                // original/real amounts of 10/8 and 5/5 give total 13, original 15 and discount 2.
                // A null amount throws and makes the call fail.
                foreach (var item in this.SaleDetail)
                {
                    total_amt += item.real_amt.Value;
                    orgnl_amt += item.org_amt.Value;
                    disct_amt = orgnl_amt - total_amt;

                    if (payInfo.isItemSaleFunc == "1")
                    {
                        var goodsDetail = new goods_detail();

                        // goods_id falls back from the input barcode to the sub number and then to
                        // the item id, taking the first non-blank one.
                        string barcode = string.IsNullOrEmpty(item.input_bar) ? "" : item.input_bar;
                        if (barcode.Trim() == "") barcode = string.IsNullOrEmpty(item.item_subno) ? "" : item.item_subno;
                        if (barcode.Trim() == "") barcode = string.IsNullOrEmpty(item.item_id.Value.ToString()) ? "" : item.item_id.Value.ToString();

                        goodsDetail.goods_id = barcode;
                        goodsDetail.goods_name = item.item_name;
                        goodsDetail.price = ((UtilityHandler.ToDecimal(item.real_prc)) * 100).ToIntEx();
                        // Quantity is formatted to two decimals and parsed back, so 2.5 becomes
                        // 2.50.
                        goodsDetail.quantity = UtilityHandler.ToDecimal((UtilityHandler.ToDecimal(item.sub_qty)).ToString("F2"));
                        goodsDetailList.Add(goodsDetail);
                    }
                }
                if (payInfo.isItemSaleFunc == "1")
                {
                    // The detail list is sent as a JSON object holding one goods_detail array, and
                    // only when item sale is enabled.
                    vpayParam.goods_detail = "{\"goods_detail\":" + JsonHelp.ToString(goodsDetailList) + "}";
                }
                vpayParam.business_no = SheetNo;
                vpayParam.total_amt = total_amt;
                vpayParam.orgnl_amt = orgnl_amt;
                vpayParam.disct_amt = disct_amt;

                vpayParam.payinfo = "抖音券核销收款:" + vpayAmt + "元";
                vpayParam.disct_memo = "";
                vpayParam.vip_no = vip_no;
                vpayParam.vip_info = vipInfo == null ? "" : "会员姓名:" + vipInfo.vip_name + "  会员卡号:" + vipInfo.vip_no;

                // The key is blanked only while the parameters are written to the debug log, so
                // the logged JSON omits it. It is restored before the call.
                string payKey = vpayParam.aVPayKey;
                vpayParam.aVPayKey = string.Empty;
                Log.WriteDebug(this.GetType(), "付款参数：" + JsonHelp.ToString(vpayParam));
                vpayParam.aVPayKey = payKey;
                var res = ctrl.VCouponVerifyORCancel(vpayParam);

                if (res != null)
                {
                    tokenNo = res.pay_code;
                    // The returned amount is in cents and is divided by 100, so 850 becomes 8.50.
                    tmpPayable = System.Convert.ToDecimal(res.pay_amt) / 100;
                    this.cardNo = tokenNo;
                    isSync = false;

                    // Records the return-list entry whose card_id matches the returned pay code.
                    checkTokenList.Add(retlist.Find(t => t.card_id == tokenNo));

                    // This provisional description survives on the failure branches; both success
                    // branches replace it with the order number.
                    payId = "抖音券面值:" + tmpPayable.ToStringEx();
                    string pay_type_DYQ = "抖音券核销";
                    if (res.ret_code == "1")
                    {
                        // With ret_code "1", only pay_status 11 counts as success. It writes a
                        // vpay sheet row whose tpc_no gets a "dyq" suffix, then an operation log
                        // of type 66.
                        if (res.pay_status == 11)
                        {
                            var pos_t_vpay_sheet = new pos_t_vpay_sheet();
                            pos_t_vpay_sheet.softid = SysPara.softid;
                            pos_t_vpay_sheet.flow_no = SheetNo;
                            pos_t_vpay_sheet.order_no = res.order_no;
                            pos_t_vpay_sheet.platorderno = res.pay_no;
                            pos_t_vpay_sheet.status_flag = res.pay_status.ToStringEx();
                            pos_t_vpay_sheet.pay_amt = tmpPayable;
                            pos_t_vpay_sheet.oper_date = DateTimeEx.GetNowLongDate;
                            pos_t_vpay_sheet.pay_way = res.pay_type.ToStringEx();
                            pos_t_vpay_sheet.tpc_no = res.tpc_no + "dyq";
                            BizSale bizSale = new BizSale();
                            bizSale.AddVPayInfo(pos_t_vpay_sheet);
                            dr.bResult = true;

                            var log = new pos_log();
                            log.oper_type = UtilityHandler.ToStringEx(66);
                            log.sheet_no = SheetNo;
                            log.jh_no = SysPara.Jh;
                            log.oper_id = SysPara.operId;
                            log.oper_date = DateTime.Now;
                            log.oper_txt = pay_type_DYQ
                                               + " 付款码:" + res.pay_code + "交易单号" + res.order_no +
                                               ",支付金额：" + tmpPayable.ToString();
                            BizLog.AddLog(log);
                            payId = pay_type_DYQ + "交易单号" + res.order_no;
                        }
                        else
                        {
                            // Any other status fails with the service's message and still logs the
                            // attempt, using the requested amount rather than the returned one.
                            dr.bResult = false;
                            dr.errMsg = res.ret_info;

                            var log = new pos_log();
                            log.oper_type = UtilityHandler.ToStringEx(66);
                            log.sheet_no = SheetNo;
                            log.jh_no = SysPara.Jh;
                            log.oper_id = SysPara.operId;
                            log.oper_date = DateTime.Now;
                            log.oper_txt = pay_type_DYQ + "付款失败:" + res.ret_info
                                             + " 付款码:" + res.pay_code + "交易单号" + res.order_no +
                                               ",支付金额：" + vpayAmt.ToString();
                            BizLog.AddLog(log);
                        }
                    }
                    else if (res.ret_code == "2")
                    {
                        // ret_code "2" marks success by cashier confirmation. The requested amount
                        // replaces the returned one, and no vpay sheet row is written.
                        tmpPayable = vpayAmt;
                        payId = pay_type_DYQ + "交易单号" + res.order_no;
                        dr.bResult = true;
                        dr.errMsg = "收银员人工确认成功";

                        var log = new pos_log();
                        log.oper_type = UtilityHandler.ToStringEx(66);
                        log.sheet_no = SheetNo;
                        log.jh_no = SysPara.Jh;
                        log.oper_id = SysPara.operId;
                        log.oper_date = DateTime.Now;
                        log.oper_txt = "收银员人工确认成功：交易单号：" + res.order_no
                                       + ",付款码：" + res.pay_code + ",支付金额：" + vpayAmt.ToString();
                        BizLog.AddLog(log);
                    }
                    else if (res.ret_code == "3")
                    {
                        // ret_code "3" marks a failed cashier confirmation, with a fixed error
                        // message.
                        dr.bResult = false;
                        dr.errMsg = "收银员人工确认失败";

                        var log = new pos_log();
                        log.oper_type = UtilityHandler.ToStringEx(66);
                        log.sheet_no = SheetNo;
                        log.jh_no = SysPara.Jh;
                        log.oper_id = SysPara.operId;
                        log.oper_date = DateTime.Now;
                        log.oper_txt = "收银员人工确认失败：交易单号：" + res.order_no
                                      + ",付款码：" + res.pay_code + ",支付金额：" + vpayAmt.ToString();
                        BizLog.AddLog(log);
                    }
                    else
                    {
                        // Any other return code fails with the service's own message.
                        dr.bResult = false;
                        dr.errMsg = res.ret_info;

                        var log = new pos_log();
                        log.oper_type = UtilityHandler.ToStringEx(66);
                        log.sheet_no = SheetNo;
                        log.jh_no = SysPara.Jh;
                        log.oper_id = SysPara.operId;
                        log.oper_date = DateTime.Now;
                        log.oper_txt = pay_type_DYQ + "付款失败:" + res.ret_info
                                       + " 付款码:" + res.pay_code + "交易单号" + res.order_no +
                                         ",支付金额：" + vpayAmt.ToString();
                        BizLog.AddLog(log);
                    }

                }

            }
            catch (Exception ex)
            {
                // Only the exception message is logged. dr still holds the default failure, so the
                // caller falls back.
                Log.WriteLog(typeof(FrmPayScan), ex.Message);
            }
            return dr;
        }

        /// <summary>
        /// Scans the pay detail grid and returns true at the first row whose colpaywayid cell, as a
        /// string, equals payway. An empty grid gives false.
        /// </summary>
        private bool IsExitsPay(string payway)
        {
            bool isexits = false;
            if (this.dgvPayDetail.Rows.Count > 0)
            {
                foreach (DataGridViewRow dr in dgvPayDetail.Rows)
                {
                    string paywayid = UtilityHandler.ToStringEx(dr.Cells["colpaywayid"].Value);
                    if (paywayid == payway)
                    {
                        isexits = true;
                        break;
                    }
                }
            }
            return isexits;
        }

        #region Component

        /// <summary>
        /// Disposes the components container only when called from Dispose(true), then defers to
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

    }
}
