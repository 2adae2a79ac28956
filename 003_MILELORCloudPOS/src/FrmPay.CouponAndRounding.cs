/*
 * Sends a scanned coupon to the payment controller for verification, then applies rounding rules
 * and checks rows on the payment form. VCouponVerify builds a VPayParam from system settings, the
 * sale lines and the member info, and calls VCouponVerifyORCancel. It reads the result code to set
 * the caller's ref amount and label, and the form's token, card and sync fields. On success it
 * saves a payment record and an operation log. IsSheetRoundStart and IsSheetRoundEnd share
 * payable, roundAmt, orgSheetAmt and orgRounAmt: the first removes the rounding, and the second
 * puts it back after a payment that did not succeed.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Pay.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    public partial class FrmPay : FrmBase
    {
        /// <summary>
        /// 抖音验券
        /// </summary>
        Result VCouponVerify(string sOperDate, decimal vpayAmt, ref decimal dTmpPayable, ref string sPayId)
        {
            // The result starts as a failure with a default message. It is returned unchanged when
            // the controller returns null, or when an exception occurs before any branch sets it.
            Result resultN = new Result();
            resultN.bResult = false;
            resultN.errMsg = "抖音券核销失败";
            try
            {
                // 1.获取配置信息
                SetupPayInfo payInfo = BizPay.GetPayInfo(false);
                // payBLL is used only to get the platform id for the order number. The controller
                // makes the verification call.
                MILELOR.Cloud.POS.Pay.WPay.VpayBLL payBLL = new MILELOR.Cloud.POS.Pay.WPay.VpayBLL();
                MILELOR.Cloud.POS.Pay.WPayNew.VPayController payController = new MILELOR.Cloud.POS.Pay.WPayNew.VPayController();

                //vpay 支付
                Random ordom = new Random();
                VPayParam vsalesPara = new VPayParam(0);
                vsalesPara.aSoftId = SysPara.softid.ToStringEx();
                vsalesPara.aVPayId = payInfo.bwPayNo;
                Log.Debug("payInfo.bwPayNo:" + payInfo.bwPayNo);
                vsalesPara.aVPayKey = payInfo.bwPayPwd;
                vsalesPara.branchNo = SysPara.BranchNo;
                vsalesPara.branchName = BizBranchInfo.GetBranchName(SysPara.BranchNo);
                vsalesPara.posNo = SysPara.Jh;
                vsalesPara.aUISkinName = "";
                vsalesPara.aUILayoutStyle = "";
                int PlatID = payBLL.VpayGetPlatID();

                // The order number joins the platform id, version, pay account, branch, a
                // yyMMddHHmmss timestamp and a random suffix. Random.Next excludes its upper
                // bound, so the suffix is always five digits from 10000 to 99998.
                vsalesPara.orderNo = PlatID.ToString() + GetVer() + payInfo.bwPayNo + SysPara.BranchNo + DateTime.Now.ToString("yyMMddHHmmss") + ordom.Next(10000, 99999).ToString(); //HH-24H,hh-12H

                // The amount is sent in cents, so 12.34 becomes 1234.
                vsalesPara.amount = ((vpayAmt) * 100).ToIntEx();

                vsalesPara.qRCode = ScanBarcode;
                vsalesPara.operId = SysPara.operId;
                vsalesPara.operName = SysPara.operName;
                vsalesPara.item_id = GetVer();

                vsalesPara.Type = 0;
                vsalesPara.operDate = sOperDate;
                // Type stays 0 except for the ZbuyM sell way, where it is 1.
                if (sellWay == SellWay.ZbuyM)
                    vsalesPara.Type = 1;
                vsalesPara.intf_type = 0;

                decimal payAmt = 0;
                decimal orgAmt = 0;
                decimal payDivAmt = 0;
                List<goods_detail> lsGoods = new List<goods_detail>();
                foreach (pos_detail det in SaleDetail)
                {
                    payAmt += (decimal)det.real_amt;
                    orgAmt += (decimal)det.org_amt;
                    // This is recomputed on every pass, so after the loop it is total original
                    // minus total real. For lines with org 20 and 15 and real 18 and 15, it is 2.
                    payDivAmt = orgAmt - payAmt;
                    // The totals are added before this check, so they cover every line even when
                    // per-item detail is turned off.
                    if (payInfo.isItemSaleFunc != "1")
                        continue;
                    goods_detail goods = new goods_detail();
                    // The goods id falls back from the input barcode to item_subno to item_id,
                    // taking the first one that is not blank after trimming.
                    string inbarode = string.IsNullOrEmpty(det.input_bar) ? "" : det.input_bar;
                    if (inbarode.Trim() == "")
                    {
                        inbarode = string.IsNullOrEmpty(det.item_subno) ? "" : det.item_subno;
                    }
                    if (inbarode.Trim() == "")
                    {
                        inbarode = string.IsNullOrEmpty(det.item_id.Value.ToString()) ? "" : det.item_id.Value.ToString();
                    }
                    goods.goods_id = inbarode;
                    goods.goods_name = det.item_name;

                    goods.price = ((UtilityHandler.ToDecimal(det.real_prc)) * 100).ToIntEx();
                    // The quantity is rounded to two decimals by formatting with F2 and parsing
                    // back, so 1.456 becomes 1.46.
                    goods.quantity = UtilityHandler.ToDecimal((UtilityHandler.ToDecimal(det.sub_qty)).ToString("F2"));
                    lsGoods.Add(goods);
                }
                if (payInfo.isItemSaleFunc == "1")
                {
                    // The goods list is sent as a JSON object under a goods_detail key. It is
                    // filled only when per-item sale detail is on.
                    vsalesPara.goods_detail = "{\"goods_detail\":" + JsonHelp.ToString(lsGoods) + "}";
                }
                vsalesPara.business_no = SheetNo; // 卡卷业务单号，或者小票号
                vsalesPara.total_amt = payAmt;
                vsalesPara.orgnl_amt = orgAmt;
                vsalesPara.disct_amt = payDivAmt;
                vsalesPara.payinfo = "抖音券核销收款:" + vpayAmt + "元";
                vsalesPara.disct_memo = "";
                vsalesPara.vip_no = vip_no;

                vsalesPara.vip_info = GetVPayVipInfo(vipInfo);
                #region 调用接口支付 vpay
                // The key is blanked before the parameters are serialized for the debug log, then
                // restored, so the log never contains the key.
                string vpayKey = vsalesPara.aVPayKey;
                vsalesPara.aVPayKey = "";
                Log.Debug("付款参数：" + JsonHelp.ToString(vsalesPara));
                vsalesPara.aVPayKey = vpayKey;
                PayResultNew vtResult = payController.VCouponVerifyORCancel(vsalesPara, payInfo.bwPayVer);

                // The token, card number, sync flag and token list below are set only when the
                // verification succeeds.
                if (vtResult != null)
                {
                    // A result counts as accepted when code 1 comes with status 11, or when code 2
                    // comes with any status.
                    bool vtOk = (vtResult.ret_code == "1" && vtResult.pay_status == 11) || vtResult.ret_code == "2";
                    if (vtOk)
                    {
                        tokenNo = vtResult.pay_code;
                        // pay_amt comes back in cents and is converted to yuan, so 1234 becomes
                        // 12.34. Because dTmpPayable is passed by ref, the caller sees the value.
                        dTmpPayable = Convert.ToDecimal(vtResult.pay_amt) / 100;
                        cardNo = tokenNo;
                        isSync = false;
                        //添加会员需要的信息
                        var checkToken = retlist.Find(t => t.card_id == tokenNo);
                        if (checkToken != null)
                            checkTokenList.Add(checkToken);
                    }
                    // This face-value label is the default. The success branches replace it with
                    // the transaction number.
                    sPayId = "抖音券面值:" + dTmpPayable.ToStringEx();
                    string spayName = "抖音券核销";
                    if (vtResult.ret_code == "1")
                    {
                        if (vtResult.pay_status == 11)
                        {
                            // The payment record is saved only on code 1 with status 11. The
                            // code-2 branch logs but does not call AddVPayInfo.
                            pos_t_vpay_sheet vpayInfo = new pos_t_vpay_sheet()
                            {
                                softid = SysPara.softid,
                                flow_no = SheetNo,
                                order_no = vtResult.order_no,
                                platorderno = vtResult.pay_no,
                                status_flag = vtResult.pay_status.ToStringEx(),
                                pay_amt = dTmpPayable,
                                oper_date = DateTimeEx.GetNowLongDate,
                                pay_way = vtResult.pay_type.ToStringEx(),
                                tpc_no = vtResult.tpc_no + "dyq"

                            };
                            bizSale.AddVPayInfo(vpayInfo);
                            resultN.bResult = true;
                            // Every branch writes its log entry with operation type 66 and the
                            // current sheet and terminal.
                            pos_log logInfo = new pos_log()
                            {
                                oper_type = 66.ToStringEx(),
                                sheet_no = SheetNo,
                                jh_no = SysPara.Jh,
                                oper_id = SysPara.operId,
                                oper_date = DateTime.Now,
                                oper_txt = spayName + " 付款码:" + vtResult.pay_code + "交易单号" + vtResult.order_no + ",支付金额：" + dTmpPayable
                            };
                            BizLog.AddLog(logInfo);
                            sPayId = spayName + "交易单号" + vtResult.order_no;
                        }
                        else
                        {
                            resultN.bResult = false;
                            resultN.errMsg = vtResult.ret_info;
                            pos_log logInfo = new pos_log()
                            {
                                oper_type = 66.ToStringEx(),
                                sheet_no = SheetNo,
                                jh_no = SysPara.Jh,
                                oper_id = SysPara.operId,
                                oper_date = DateTime.Now,
                                oper_txt = spayName + "付款失败:" + vtResult.ret_info + " 付款码:" + vtResult.pay_code + "交易单号" + vtResult.order_no + ",支付金额：" + vpayAmt + "",
                            };
                            BizLog.AddLog(logInfo);
                        }

                    }
                    else if (vtResult.ret_code == "2")
                    {
                        // On code 2 the requested amount replaces the gateway amount set above, so
                        // the caller gets vpayAmt rather than pay_amt divided by 100.
                        dTmpPayable = vpayAmt;
                        sPayId = spayName + "交易单号" + vtResult.order_no;
                        resultN.bResult = true;
                        resultN.errMsg = "收银员人工确认成功";
                        pos_log logInfo = new pos_log()
                        {
                            oper_type = 66.ToStringEx(),
                            sheet_no = SheetNo,
                            jh_no = SysPara.Jh,
                            oper_id = SysPara.operId,
                            oper_date = DateTime.Now,
                            oper_txt = "收银员人工确认成功：交易单号：" + vtResult.order_no + "," + "付款码：" + vtResult.pay_code + ",支付金额：" + vpayAmt + "",
                        };
                        BizLog.AddLog(logInfo);
                    }
                    else if (vtResult.ret_code == "3")
                    {
                        // Code 3 fails with a fixed message and leaves the ref amount as the
                        // caller passed it in.
                        resultN.bResult = false;
                        resultN.errMsg = "收银员人工确认失败";
                        pos_log logInfo = new pos_log()
                        {
                            oper_type = 66.ToStringEx(),
                            sheet_no = SheetNo,
                            jh_no = SysPara.Jh,
                            oper_id = SysPara.operId,
                            oper_date = DateTime.Now,
                            oper_txt = "收银员人工确认失败：交易单号：" + vtResult.order_no + "," + "付款码：" + vtResult.pay_code + ",支付金额：" + vpayAmt + "",
                        };
                        BizLog.AddLog(logInfo);
                    }
                    else
                    {
                        // Any other code fails with the gateway's ret_info as the message.
                        resultN.bResult = false;
                        resultN.errMsg = vtResult.ret_info;
                        pos_log logInfo = new pos_log()
                        {
                            oper_type = 66.ToStringEx(),
                            sheet_no = SheetNo,
                            jh_no = SysPara.Jh,
                            oper_id = SysPara.operId,
                            oper_date = DateTime.Now,
                            oper_txt = spayName + "付款失败:" + vtResult.ret_info + " 付款码:" + vtResult.pay_code + "交易单号" + vtResult.order_no + ",支付金额：" + vpayAmt + "",
                        };
                        BizLog.AddLog(logInfo);
                    }
                }
                #endregion
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown. The caller gets resultN with whatever
                // bResult was set before the throw.
                Log.Error(e);
            }
            return resultN;
        }

        /// <summary>
        /// Returns true when any payment row's colpaywayid cell equals payway. An empty grid
        /// returns false.
        /// </summary>
        private bool IsExitsPay(string payway)
        {
            if (dgvPayDetail.Rows.Count <= 0)
                return false;
            else
            {
                bool isExits = false;
                // The loop stops at the first matching row.
                foreach (DataGridViewRow dr in dgvPayDetail.Rows)
                {
                    string paywayid = dr.Cells["colpaywayid"].Value.ToStringEx();
                    if (paywayid != payway)
                        continue;
                    else
                    {
                        isExits = true;
                        break;
                    }

                }
                return isExits;
            }
        }

        /// <summary>
        /// 交易开始处理抹零
        /// </summary>
        private bool IsSheetRoundStart()
        {
            bool isInit = false;
            try
            {
                // Rounding is removed only when cash-only rounding is on, no new payment has been
                // added, and payable still equals the rounded amount. With orgSheetAmt 10.37 and
                // orgRounAmt 0.37, payable must be 10.00.
                if (onlyCashRound == "1"
                   && this.paid == payedAmt
                    && payable == orgSheetAmt - orgRounAmt
                   )
                {
                    // Payable goes back to the full sheet amount, 10.37 in that example, and the
                    // rounding shown drops to zero.
                    this.payable = orgSheetAmt;
                    this.roundAmt = 0;
                    Log.Debug("Invoke 2");
                    // Invoke runs the label updates on the form's UI thread and waits until they
                    // finish.
                    this.Invoke(new ThreadStart(delegate
                    {
                        uTotalAmt.sale_amt = payable.ToString("0.00");
                        lblRoundAmt.Text = roundAmt.ToString("0.00");
                    }));
                    isInit = true;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            // Returns true only when the rounding was actually reset.
            return isInit;
        }


        /// <summary>
        /// 交易结束处理抹零
        /// </summary>
        private void IsSheetRoundEnd(bool isSuccessPay)
        {
            // After a successful payment the current payable and rounding are left as they are.
            if (isSuccessPay)
                return;
            try
            {
                // After a failed payment the rounding is applied again. With 10.37 and 0.37,
                // payable becomes 10.00 and roundAmt 0.37.
                this.payable = this.orgSheetAmt - orgRounAmt;
                this.roundAmt = orgRounAmt;
                Log.Debug("Invoke 1");
                // The totals display and the rounding label are refreshed on the UI thread to
                // match the restored values.
                this.Invoke(new ThreadStart(delegate
                {
                    uTotalAmt.sale_amt = payable.ToString("0.00");
                    lblRoundAmt.Text = roundAmt.ToString("0.00");
                }));
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose. The base form is
            // disposed in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
