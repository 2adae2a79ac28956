/*
 * Covers two parts of the payment form: verifying a 抖音券 coupon, and the JTVip card and scan
 * payment buttons, along with the whole-sheet rounding helpers those buttons use. VCouponVerify
 * packs the sale lines into a VPayParam and sends it through VPayController. It turns the reply
 * into a Model.Result, returns the paid amount and a payment description through ref parameters,
 * and records tokens, a vpay sheet row and an operation log. Both JTVip handlers run the same
 * flow: guard checks, IsSheetRoundStart to lift rounding, GetDaiShouAmt, a FrmJTVip dialog filled
 * by GetGoodsList, and then Pay(false) on OK. The methods other than Dispose catch and log their
 * own exceptions.
 */
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Pay;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Model.JTVip;
using System.Threading;
using ZXing;
using ZXing.Common;
using System.Drawing.Drawing2D;
using MILELOR.Cloud;
namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 支付窗体
    /// </summary>
    public partial class FrmPayNew : MILELOR.Cloud.POS.Pub.FrmBaseNew
    {

        #region  抖音券初始化核销

        /// <summary>
        /// 抖音券核销
        /// </summary>
        /// <param name="operDate"></param>
        /// <param name="vpayAmt"></param>
        private Model.Result VCouponVerify(string operDate, decimal vpayAmt, ref decimal tmpPayable, ref string payId)
        {
            // The result starts as a failure with a default message. It stays that way when the
            // reply is null or an exception is caught before a success branch runs. In those cases
            // tmpPayable and payId are left as the caller passed them.
            Model.Result result = new Model.Result();
            result.bResult = false;
            result.errMsg = "抖音券核销失败";
            try
            {
                Model.SetupPayInfo setup = BizPay.GetPayInfo();
                VPayController v = new VPayController();
                MILELOR.Cloud.POS.Pay.WPay.VPayParam vp = new MILELOR.Cloud.POS.Pay.WPay.VPayParam(0);
                // The gateway takes amounts in fen, so 12.34 yuan becomes 1234.
                vp.amount = Utils.ToIntEx(vpayAmt * 100);
                vp.qRCode = this.ScanBarcode;
                vp.operDate = operDate;
                // Type is set to 1 only for area card sales; every other sell way keeps the value
                // the VPayParam(0) constructor gave it.
                if (this.sellWay == SellWay.AreaCardSale)
                    vp.Type = 1;
                vp.intf_type = 0;

                // These totals run over every sale line. local is recomputed on each pass, so
                // after the loop it holds the whole-sheet discount. For example, lines with org 10
                // / real 8 and org 5 / real 5 give total 13, orgnl_total 15 and local 2.
                decimal total = 0, orgnl_total = 0, local = 0;
                List<MILELOR.Cloud.POS.Model.goods_detail> goodsList = new List<MILELOR.Cloud.POS.Model.goods_detail>();

                foreach (MILELOR.Cloud.POS.Model.pos_detail bmodel in this.SaleDetail)
                {
                    total += bmodel.real_amt.Value;
                    orgnl_total += bmodel.org_amt.Value;
                    local = orgnl_total - total;

                    // Per-item goods detail is built only when the item-sale setting is "1".
                    // Otherwise goods_detail is never assigned and only the totals are sent.
                    if (setup.isItemSaleFunc == "1")
                    {
                        MILELOR.Cloud.POS.Model.goods_detail item = new Model.goods_detail();
                        string goods_id = string.IsNullOrEmpty(bmodel.input_bar) ? "" : bmodel.input_bar;//优先按条码
                        // The goods id falls back from input barcode, to item_subno, to item_id. A
                        // value made only of spaces counts as empty, so it moves on to the next
                        // choice.
                        if (goods_id.Trim() == "")
                        {
                            goods_id = string.IsNullOrEmpty(bmodel.item_subno) ? "" : bmodel.item_subno;//其次是货品货号
                        }
                        if (goods_id.Trim() == "")
                        {
                            goods_id = string.IsNullOrEmpty(bmodel.item_id.Value.ToString()) ? "" : bmodel.item_id.Value.ToString();//其次是货品ID
                        }
                        item.goods_id = goods_id;
                        item.goods_name = bmodel.item_name;
                        // Unit price is sent in fen, like amount.
                        item.price = Utils.ToIntEx(Utils.ToDecimal(bmodel.real_prc) * 100);
                        // Quantity is cut to two decimals by formatting with F2 and parsing back,
                        // so 1.235 becomes 1.24 (ToString rounds).
                        item.quantity = Utils.ToDecimal(Utils.ToDecimal(bmodel.sub_qty).ToString("F2"));
                        goodsList.Add(item);
                    }
                }

                if (setup.isItemSaleFunc == "1")
                {
                    // The list is wrapped as {"goods_detail":[...]} rather than sent as a bare
                    // JSON array.
                    vp.goods_detail = "{\"goods_detail\":" + JsonHelp.ToString(goodsList) + "}";
                }

                vp.business_no = this.SheetNo;
                vp.total_amt = total;
                vp.orgnl_amt = orgnl_total;
                vp.disct_amt = local;
                vp.payinfo = "抖音券核销收款:" + vpayAmt.ToString() + "元";
                vp.disct_memo = "";
                vp.vip_no = vip_no;
                vp.vip_info = this.vipInfo != null ? ("会员姓名:" + this.vipInfo.vip_name + "  会员卡号:" + this.vipInfo.vip_no) : "";

                string s = JsonHelp.ToString(vp);
                Log.WriteDebug(this.GetType(), "付款参数：" + JsonHelp.ToString(vp));

                // The same controller call handles both verify and cancel. Here intf_type is 0,
                // and bwPayVer from the pay setup is passed along.
                MILELOR.Pay.Model.PayResultNew ret = v.VCouponVerifyORCancel(vp, setup.bwPayVer);

                if (ret != null)
                {
                    // pay_amt comes back in fen. The token, card and voucher list change only on a
                    // verified reply.
                    tmpPayable = Convert.ToDecimal(ret.pay_amt) / 100;
                    // A code "1" reply with status 11 is a verified coupon; code "2" is a manual
                    // confirmation by the cashier. Only these two record the returned pay_code as
                    // tokenNo and cardNo and clear isSync. They also add the matching entry from
                    // retlist to checkTokenList, if retlist holds one with that card_id.
                    if ((ret.ret_code == "1" && ret.pay_status == 11) || ret.ret_code == "2")
                    {
                        tokenNo = ret.pay_code;
                        cardNo = tokenNo;

                        #region 单条核销
                        isSync = false;
                        var checkToken = retlist.Find(t => t.card_id == tokenNo);
                        if (checkToken != null)
                            this.checkTokenList.Add(checkToken);
                        #endregion
                    }

                    // This keyword text stays in payId only on the failure branches. Both success
                    // branches below replace payId with the order number text.
                    payId = "抖音券面值:" + Utils.ToStringEx(tmpPayable);//关键字一定不能变，BizVipToken需要提取关键字

                    string payType = ret.pay_type_name;
                    string payTxt = "抖音券核销";

                    if (ret.ret_code == "1")
                    {
                        #region 核销结果
                        // Within code "1", only status 11 counts as success. Any other status is
                        // logged as a failed payment with ret_info as the error.
                        if (ret.pay_status == 11)
                        {
                            //对核销流水
                            pos_t_vpay_sheet vpaysheet = new pos_t_vpay_sheet();
                            vpaysheet.softid = Cloud.POS.Model.SysPara.softid;
                            vpaysheet.flow_no = this.SheetNo;//流水号
                            vpaysheet.order_no = ret.order_no;//钱台商户订单编号
                            vpaysheet.platorderno = ret.pay_no;//CL交易编码
                            vpaysheet.status_flag = Utils.ToStringEx(ret.pay_status);
                            vpaysheet.pay_amt = tmpPayable;
                            vpaysheet.oper_date = DateTimeEx.GetNowLongDate;
                            vpaysheet.pay_way = Utils.ToStringEx(ret.pay_type);
                            // The "dyq" suffix is added to the merchant code stored on the vpay
                            // sheet row.
                            vpaysheet.tpc_no = ret.tpc_no + "dyq";//钱台商户编码+抖音券
                            vpaysheet.transaction_id = ret.transaction_id;//交易卡号
                            BizSale bizvpaysheet = new BizSale();
                            bool fd = bizvpaysheet.AddVPayInfo(vpaysheet).bResult;
                            // When system parameter POSDYTGQ is "1", the amount returned to the
                            // caller is the settled amount (settle_amt / 100) rather than pay_amt.
                            // The log line below also shows this settled value.
                            if (BizSystem.GetValue(SysIds.POSDYTGQ, false) == "1")
                            {
                                tmpPayable = Convert.ToDecimal(ret.settle_amt) / 100;
                            }
                            result.bResult = true;
                            //记录日志
                            pos_log log = new pos_log();
                            log.oper_type = Utils.ToStringEx((int)OperType.OIThirdPay);
                            log.sheet_no = SheetNo;
                            log.jh_no = SysPara.Jh;
                            log.oper_id = SysPara.operId;
                            log.oper_date = DateTime.Now;
                            log.oper_txt = payTxt + " 付款码:" + ret.pay_code + "交易单号" + ret.order_no + ",支付金额：" + tmpPayable.ToString();
                            BizLog.AddLog(log);
                            payId = payTxt + "交易单号" + ret.order_no + "";
                        }
                        else //失败
                        {
                            result.bResult = false;
                            result.errMsg = ret.ret_info;
                            //记录日志
                            pos_log log = new pos_log();
                            log.oper_type = Utils.ToStringEx((int)OperType.OIThirdPay);
                            log.sheet_no = SheetNo;
                            log.jh_no = SysPara.Jh;
                            log.oper_id = SysPara.operId;
                            log.oper_date = DateTime.Now;
                            log.oper_txt = payTxt + "付款失败:" + ret.ret_info + " 付款码:" + ret.pay_code + "交易单号" + ret.order_no + ",支付金额：" + tmpPayable.ToString();
                            BizLog.AddLog(log);
                        }
                        #endregion
                    }
                    else if (ret.ret_code == "2")
                    {
                        // On a manual confirmation, the caller gets back the amount it asked to
                        // verify, not the pay_amt from the reply.
                        tmpPayable = vpayAmt;
                        payId = payTxt + "交易单号" + ret.order_no + "";
                        result.bResult = true;
                        result.errMsg = "收银员人工确认成功";
                        pos_log log = new pos_log();
                        log.oper_type = Utils.ToStringEx((int)OperType.OIThirdPay);
                        log.sheet_no = SheetNo;
                        log.jh_no = SysPara.Jh;
                        log.oper_id = SysPara.operId;
                        log.oper_date = DateTime.Now;
                        log.oper_txt = "收银员人工确认成功：交易单号：" + ret.order_no + ",付款码：" + ret.pay_code + ",支付金额：" + vpayAmt.ToString();
                        BizLog.AddLog(log);
                    }
                    else if (ret.ret_code == "3")
                    {
                        // Code "3" is a failed manual confirmation. No token is recorded, and
                        // tmpPayable keeps the pay_amt set above.
                        result.bResult = false;
                        result.errMsg = "收银员人工确认失败";
                        pos_log log = new pos_log();
                        log.oper_type = Utils.ToStringEx((int)OperType.OIThirdPay);
                        log.sheet_no = SheetNo;
                        log.jh_no = SysPara.Jh;
                        log.oper_id = SysPara.operId;
                        log.oper_date = DateTime.Now;
                        log.oper_txt = "收银员人工确认失败：交易单号：" + ret.order_no + ",付款码：" + ret.pay_code + ",支付金额：" + vpayAmt.ToString();
                        BizLog.AddLog(log);
                    }
                    else
                    {
                        // Any other return code is treated as a failure, and ret_info is passed
                        // back as the error text.
                        result.bResult = false;
                        result.errMsg = ret.ret_info;
                        //记录日志
                        pos_log log = new pos_log();
                        log.oper_type = Utils.ToStringEx((int)OperType.OIThirdPay);
                        log.sheet_no = SheetNo;
                        log.jh_no = SysPara.Jh;
                        log.oper_id = SysPara.operId;
                        log.oper_date = DateTime.Now;
                        log.oper_txt = payTxt + "付款失败:" + ret.ret_info + " 付款码:" + ret.pay_code + "交易单号" + ret.order_no + ",支付金额：" + vpayAmt.ToString();
                        BizLog.AddLog(log);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. The caller sees whatever result state had
                // been reached before the throw.
                Log.WriteLog(typeof(FrmPayNew), ex.Message);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 佳腾会员
        /// </summary>
        private void btnJTVip_Click(object sender, EventArgs e)
        {
            // Sets payWay back to "100" on each exit that does not pay: the XZB state, being
            // offline, the payment not being licensed, or a non-positive amount. This keeps the
            // form from staying on code 611.
            try
            {
                if (isOnCLickXZB)
                {
                    SetpayWay("100");
                    return;
                }

                if (!MILELOR.Cloud.POS.Model.SysPara.Net)
                {
                    payWay = "100";
                    SetpayWay(payWay);
                    MessageBoxEx.Show(this, "断网状态无法使用此支付！");
                    return;
                }
                if (!MILELOR.Cloud.POS.BLL.BizSystem.IsEnableJTVip())
                {
                    payWay = "100";
                    SetpayWay(payWay);
                    MessageBoxEx.Show(this, "此支付方式暂未授权！");
                    return;
                }
                // The amount comes from the outstanding label, or from payable when the label is
                // zero or less. For example, a label of 0 with payable 58.00 gives 58.00.
                decimal daiShou = Utils.ToDecimal(lblDais.Text);
                if (daiShou <= 0) daiShou = payable;
                if (daiShou <= 0)
                {
                    payWay = "100";
                    payId = string.Empty;
                    SetpayWay(payWay);
                    MessageBoxEx.Show(this, "佳腾会员刷卡支付，金额必须大于零！");
                    return;
                }
                // IsSheetRoundStart may restore the unrounded sheet total before GetDaiShouAmt
                // works out the amount actually sent to the dialog.
                bool canSheetRound = IsSheetRoundStart();
                daiShou = GetDaiShouAmt(canSheetRound);
                lblDais.Text = Utils.ToStringEx(daiShou);
                payWay = "611";
                Pub.FrmJTVip frm = new Pub.FrmJTVip();
                frm.jTGood = GetGoodsList();
                frm.payWay = payWay;
                frm.daiShou = daiShou;
                frm.sheetNo = SheetNo;
                frm.ShowDialog();
                // On OK, the dialog's amount and card number go to Pay(false). cardNo is then
                // cleared so it does not carry over to the next payment.
                if (frm.DialogResult == DialogResult.OK)
                {
                    this.tmpPayable = frm.tmpPayable;
                    this.cardNo = frm.cardNo;
                    this.Pay(false);
                    payWay = "100";
                    cardNo = string.Empty;
                    SetpayWay("611");
                }
                else
                {
                    payWay = "100";
                    SetpayWay(payWay);
                }
                // If paid still equals payedAmt after the dialog, the rounding that
                // IsSheetRoundStart lifted is put back.
                if (canSheetRound && paid == payedAmt)
                {
                    IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                payWay = "100";
                SetpayWay(payWay);
                payId = string.Empty;
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }
        /// <summary>
        /// 佳腾会员扫码
        /// </summary>
        private void btnJTScan_Click(object sender, EventArgs e)
        {
            // Same flow as the card button, but with code 612 for the scan payment and its own
            // message text.
            try
            {
                if (isOnCLickXZB)
                {
                    SetpayWay("100");
                    return;
                }

                if (!MILELOR.Cloud.POS.Model.SysPara.Net)
                {
                    payWay = "100";
                    SetpayWay(payWay);
                    MessageBoxEx.Show(this, "断网状态无法使用此支付！");
                    return;
                }
                if (!MILELOR.Cloud.POS.BLL.BizSystem.IsEnableJTVip())
                {
                    payWay = "100";
                    SetpayWay(payWay);
                    MessageBoxEx.Show(this, "此支付方式暂未授权！");
                    return;
                }
                decimal daiShou = Utils.ToDecimal(lblDais.Text);
                if (daiShou <= 0) daiShou = payable;
                if (daiShou <= 0)
                {
                    payWay = "100";
                    payId = string.Empty;
                    SetpayWay(payWay);
                    MessageBoxEx.Show(this, "佳腾会员扫码支付，金额必须大于零！");
                    return;
                }
                bool canSheetRound = IsSheetRoundStart();
                daiShou = GetDaiShouAmt(canSheetRound);
                lblDais.Text = Utils.ToStringEx(daiShou);
                payWay = "612";
                Pub.FrmJTVip frm = new Pub.FrmJTVip();
                frm.jTGood = GetGoodsList();
                frm.payWay = payWay;
                frm.daiShou = daiShou;
                frm.sheetNo = SheetNo;
                frm.ShowDialog();
                if (frm.DialogResult == DialogResult.OK)
                {
                    this.tmpPayable = frm.tmpPayable;
                    this.cardNo = frm.cardNo;
                    this.Pay(false);
                    cardNo = string.Empty;
                    payWay = "100";
                    SetpayWay("612");
                }
                else
                {
                    payWay = "100";
                    SetpayWay(payWay);
                }
                if (canSheetRound && paid == payedAmt)
                {
                    IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                payWay = "100";
                SetpayWay(payWay);
                payId = string.Empty;
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }


        /// <summary>
        /// 得到佳腾会员付款参数
        /// </summary>
        /// <returns></returns>
        private JTGood GetGoodsList()
        {
            // On an exception, the partly filled JTGood is still returned.
            JTGood jTGood = new JTGood();
            try
            {
                jTGood.pay_memo = "";
                jTGood.pay_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                jTGood.pay_way = "c";
                // The amount sent is mainPayable less the current rounding amount.
                jTGood.pay_money = Utils.ToStringEx(mainPayable - roundAmt);
                // num is the sum of sub_qty over all sale lines, not the number of lines.
                jTGood.num = Utils.ToStringEx(SaleDetail.Sum(t => t.sub_qty));
                List<GoodsList> goodsList = new List<GoodsList>();
                GoodsList model;
                foreach (MILELOR.Cloud.POS.Model.pos_detail item in SaleDetail)
                {
                    model = new GoodsList();
                    model.good_no = Utils.ToStringEx(item.item_id);
                    model.good_name = item.item_name;
                    model.good_prc = Utils.ToStringEx(item.real_prc);
                    model.good_qty = Utils.ToStringEx(item.sub_qty);
                    goodsList.Add(model);
                }
                jTGood.goodsList = goodsList;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
            return jTGood;
        }

        /// <summary>
        /// 做整单抹零
        /// </summary>
        /// <returns></returns>
        private bool IsSheetRoundStart()
        {
            // Returns true only when it has taken the sheet rounding off. The caller uses that to
            // decide whether IsSheetRoundEnd must put it back.
            bool result = false;
            try
            {
                // Pickup orders whose pos_frm is "LG", when an LG company id is configured, leave
                // rounding as it is.
                if (isPickUpOrder && !string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Model.SysPara.LGCompanyId)
                    && !string.IsNullOrWhiteSpace(pos_frm))
                {
                    if (pos_frm.Equals("LG", StringComparison.OrdinalIgnoreCase))
                    {
                        return false;
                    }

                }

                // Applies only to cash-only rounding, when paid equals payedAmt and payable is
                // still the rounded total. For example, orgSheetAmt 100.37 and orgRounAmt 0.37
                // give payable 100.00, which becomes 100.37 with roundAmt 0.
                if (onlyCashRound == "1" && paid == payedAmt && payable == orgSheetAmt - orgRounAmt)
                {
                    payable = orgSheetAmt;
                    roundAmt = 0;
                    // The labels are updated through Invoke, which runs the delegate on the form's
                    // UI thread.
                    this.Invoke(new ThreadStart(delegate
                    {
                        uTotalAmt.sale_amt = payable.ToString("0.00");
                        lblRoundAmt.Text = roundAmt.ToString("0.00");
                    }));
                    result = true;
                }
                // This is checked after the branch above may have raised payable to orgSheetAmt.
                // So ReSetEraseZero(true) runs only when that branch was skipped, or when
                // orgRounAmt is 0.
                if (onlyCashRound == "1" && payable == orgSheetAmt - orgRounAmt)
                {
                    ReSetEraseZero(true);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
            return result;
        }
        /// <summary>
        /// 整单抹零处理
        /// </summary>
        private void IsSheetRoundEnd(bool isSuccessPay)
        {
            try
            {
                // Passing true does nothing. Passing false puts back the rounded total that
                // IsSheetRoundStart removed: payable = orgSheetAmt − orgRounAmt and roundAmt =
                // orgRounAmt. For example, 100.37 − 0.37 gives payable 100.00 and roundAmt 0.37.
                if (!isSuccessPay)
                {
                    payable = orgSheetAmt - orgRounAmt;
                    roundAmt = orgRounAmt;
                    this.Invoke(new ThreadStart(delegate
                    {
                        uTotalAmt.sale_amt = payable.ToString("0.00");
                        lblRoundAmt.Text = roundAmt.ToString("0.00");
                    }));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }

        /// <summary>
        /// Disposes the components container, if it exists, when called with disposing true, then
        /// lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
