/*
 * Runs several non-cash payment paths of the pay form: a gift token with no number, a gift token
 * picked from a list, a coupon verification, and a scanned-code payment through VPayController.
 * Each click handler works out the amount to charge in the same way. It uses the label amount,
 * falls back to payable, and switches to payable minus payedAmt when IsSheetRoundStart reports a
 * round sale. Each handler then sets payWay, fills tmpPayable and payId, and calls Pay. Vpay also
 * writes sheet and log records and can bind or look up a member, then SetVipIntegral and
 * CheckInetgral recompute the member's points on every sale line.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using ZXing;
using Result = MILELOR.Cloud.POS.Model.Result;

namespace MILELOR.Cloud.POS
{
    public partial class FrmPay : FrmBase
    {
        /// <summary>
        /// Takes a gift token that has no number. On OK the dialog's chgAmt becomes tmpPayable and
        /// Pay books it under payWay "103". On cancel the card number and token state are cleared
        /// and isListen is restored.
        /// </summary>
        private void btnNoNumToken_Click(object sender, EventArgs e)
        {
            try
            {
                this.SetBankCardsCheckState(false, true);
                // isListen stays off while the dialog is open and is switched back on only on
                // cancel or in the catch block.
                this.isListen = false;
                // lblDais holds the amount still due; if it parses to zero or less, the full
                // payable is used instead.
                decimal num = UtilityHandler.ToDecimal(this.lblDais.Text);
                if (num <= 0M)
                {
                    num = this.payable;
                }
                if (num <= 0M)
                {
                    this.ResetPayWayId(false);
                    MessageBoxEx.Show(this, "无券号礼券支付，付款金额必须大于零！", "", false);
                }
                else
                {
                    bool bIsRoundSale = this.IsSheetRoundStart();
                    // In a round sale the amount offered is what is left of the round, for example
                    // payable 100 and payedAmt 60 give 40. This replaces the label amount checked
                    // above.
                    num = (bIsRoundSale ? (this.payable - this.payedAmt) : num);
                    this.payWay = "103";
                    using (Pub.FrmNoNumToken frmNonumToken = new Pub.FrmNoNumToken())
                    {
                        frmNonumToken.orderAmt = num;
                        if (frmNonumToken.ShowDialog() == DialogResult.OK)
                        {
                            this.tmpPayable = frmNonumToken.chgAmt;
                            this.isSync = false;
                            // payId carries the token's face value and type code as text, because
                            // this kind of token has no number to record.
                            this.payId = "礼券面值:" + UtilityHandler.ToStringEx(frmNonumToken.tokenValue, false) + " 礼券类型编号:" + frmNonumToken.cpType;
                            this.Pay(false);
                            this.ResetPayWayId(false);
                        }
                        else
                        {
                            this.ResetPayWayCardNo();
                            this.tokenNo = string.Empty;
                            this.isListen = true;
                        }
                    }
                    // The round is closed only once paid has caught up with payedAmt, so a partial
                    // token payment keeps the round open.
                    if (bIsRoundSale && this.paid == this.payedAmt)
                    {
                        this.IsSheetRoundEnd(false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception restores listening, clears the card number and tells the cashier
                // the payment falls back to cash.
                this.isListen = true;
                MessageBoxEx.Show("礼券支付出现异常，转为现金付款！", "", false);
                this.ResetPayWayCardNo();
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Sends a scanned payment code to VPayController and maps its answer onto a Result. It
        /// returns bResult true for a confirmed payment or a cashier-confirmed success, setting
        /// dTmpPayable and sPayId. Any other case returns false with errMsg set, including a null
        /// answer or an exception, and the ref values are left unchanged.
        /// </summary>
        private Result Vpay(string sOperDate, decimal vpayAmt, ref decimal dTmpPayable, ref string sPayId)
        {
            Result result2 = new Result
            {
                bResult = false
            };
            // This default message is what the caller sees when the controller returns null or an
            // exception is caught before any branch sets errMsg.
            result2.errMsg = "第三方支付支付失败";
            try
            {
                MILELOR.Cloud.POS.Model.SetupPayInfo payInfo = MILELOR.Cloud.POS.BLL.BizPay.GetPayInfo(false);
                VpayBLL bll = new VpayBLL();
                MILELOR.Cloud.POS.Pay.WPayNew.VPayController controller2 = new MILELOR.Cloud.POS.Pay.WPayNew.VPayController();
                Random random = new Random();
                #region param
                MILELOR.Cloud.POS.Pay.WPay.VPayParam param = new MILELOR.Cloud.POS.Pay.WPay.VPayParam(0);
                param.aSoftId = UtilityHandler.ToStringEx(SysPara.softid, false);
                param.aVPayId = payInfo.bwPayNo;
                Log.Debug("payInfo.bwPayNo:" + payInfo.bwPayNo);
                param.aVPayKey = payInfo.bwPayPwd;
                param.branchNo = SysPara.BranchNo;
                param.branchName = MILELOR.Cloud.POS.BLL.BizBranchInfo.GetBranchName(SysPara.BranchNo);
                param.posNo = SysPara.Jh;
                param.aUISkinName = string.Empty;
                param.aUILayoutStyle = string.Empty;
                int num1 = bll.VpayGetPlatID();
                // The order number joins the platform id, the GetVer prefix, the pay account
                // number, the branch number, a yyMMddHHmmss timestamp and a random number from
                // 10000 to 99998. The timestamp plus the random part keeps two orders in the same
                // second apart.
                param.orderNo = num1.ToString() + GetVer() + payInfo.bwPayNo + SysPara.BranchNo + DateTime.Now.ToString("yyMMddHHmmss") + random.Next(10000, 99999).ToString();
                // The amount is sent in cents, so 12.34 becomes 1234.
                param.amount = UtilityHandler.ToIntEx(decimal.Parse((vpayAmt * new decimal(100) )+ ""));
                // The code scanned by the cashier is passed as the payment code; the coupon
                // handler clears ScanBarcode after use.
                param.qRCode = this.ScanBarcode;
                param.operId = SysPara.operId;
                param.operName = SysPara.operName;
                param.item_id = GetVer();
                param.Type = 0;
                param.operDate = sOperDate;
                // Type is 1 only for a local offline return sale and 0 otherwise.
                if (this.sellWay == SellWay.swLocalOfflineRetsale)
                {
                    param.Type = 1;
                }
                // intf_type 1 is used only for payWay "503" and also chooses which label goes into
                // the log text and payId below.
                param.intf_type = (this.payWay == "503") ? 1 : 0;
                #endregion
                MILELOR.Pay.Model.PayResultNew newPayResult;
                // Line-item details are sent only when the pay setup turns this function on with
                // "1".
                if (payInfo.isItemSaleFunc == "1")
                {
                    List<MILELOR.Cloud.POS.Model.goods_detail> goodsDetail = new List<MILELOR.Cloud.POS.Model.goods_detail>();
                    foreach (MILELOR.Cloud.POS.Model.pos_detail detail in this.SaleDetail)
                    {
                        #region VpayGoodsParam
                        MILELOR.Cloud.POS.Model.goods_detail goods = new MILELOR.Cloud.POS.Model.goods_detail();

                        //条码数量办法:1.有商品条码用商品条码,2.没有商品条码用商品编号,3.没有商品条码和商品编号就用商品ID
                        string barCode = string.IsNullOrEmpty(detail.input_bar) ? "" : detail.input_bar;
                        if (barCode.Trim() == "")
                            barCode = string.IsNullOrEmpty(detail.item_subno) ? "" : detail.item_subno;
                        if (barCode.Trim() == "")
                            barCode = string.IsNullOrEmpty(detail.item_id.Value.ToString()) ? "" : detail.item_id.Value.ToString();

                        goods.goods_id = barCode;
                        goods.goods_name = detail.item_name;
                        // The price is sent in cents like the order amount, and the quantity is
                        // rounded to two decimals through a string in F2 format.
                        goods.price = UtilityHandler.ToIntEx(UtilityHandler.ToDecimal(detail.real_prc) * new decimal(100));
                        goods.quantity = UtilityHandler.ToDecimal(UtilityHandler.ToDecimal(detail.sub_qty).ToString("F2"));
                        goodsDetail.Add(goods);
                        #endregion
                    }
                    param.goods_detail = JsonHelp.ToString<List<MILELOR.Cloud.POS.Model.goods_detail>>(goodsDetail);
                }
                newPayResult = controller2.VPayFormRefund(param, payInfo.bwPayVer);
                if (newPayResult != null)
                {
                    string name = newPayResult.pay_type_name;
                    string str2 = (param.intf_type == 1) ? "第三方支付(" + name + ")" : "威支付(" + name + ")";
                    // Only ret_code "1" together with pay_status 11 counts as paid. A "1" with any
                    // other status skips the "2" and "3" branches and is reported as a failure
                    // with ret_code and ret_info.
                    if (newPayResult.ret_code == "1" && newPayResult.pay_status == 11)
                    {
                        if (newPayResult.pay_status == 11)
                        {
                            // The payment sheet stores the platform's order and pay numbers
                            // against the current SheetNo, so the payment is kept apart from the
                            // sale lines.
                            MILELOR.Cloud.POS.Model.pos_t_vpay_sheet sheet = new MILELOR.Cloud.POS.Model.pos_t_vpay_sheet
                            {
                                softid = SysPara.softid,
                                flow_no = this.SheetNo,
                                order_no = newPayResult.order_no,
                                platorderno = newPayResult.pay_no,
                                status_flag = UtilityHandler.ToStringEx(newPayResult.pay_status, false),
                                pay_amt = new decimal?(vpayAmt),
                                oper_date = DateTimeEx.GetNowLongDate,
                                pay_way = UtilityHandler.ToStringEx(newPayResult.pay_type, false),
                                tpc_no = newPayResult.tpc_no,
                                transaction_id = newPayResult.transaction_id
                            };
                            this.bizSale.AddVPayInfo(sheet);
                            // The amount actually charged becomes the caller's tmpPayable, so Pay
                            // books exactly vpayAmt.
                            dTmpPayable = vpayAmt;
                            result2.bResult = true;
                            MILELOR.Cloud.POS.Model.pos_log poslog = new MILELOR.Cloud.POS.Model.pos_log
                            {
                                oper_type = UtilityHandler.ToStringEx(0x42, false),
                                sheet_no = this.SheetNo,
                                jh_no = SysPara.Jh,
                                oper_id = SysPara.operId,
                                oper_date = new System.DateTime?(DateTime.Now),
                                oper_txt = (str2 + " 付款码:" + newPayResult.pay_code + "交易单号" + newPayResult.order_no) + ",支付金额：" + vpayAmt.ToString()
                            };
                            MILELOR.Cloud.POS.BLL.BizLog.AddLog(poslog);
                            sPayId = str2 + "交易单号" + newPayResult.order_no;
                            string val = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.IsBWPayVIP, false);
                            // buyer_pid is preferred; buyer_id is used only when buyer_pid is
                            // empty.
                            string buyer_id = UtilityHandler.ToStringEx(newPayResult.buyer_pid, false);
                            if (string.IsNullOrEmpty(buyer_id))
                            {
                                buyer_id = UtilityHandler.ToStringEx(newPayResult.buyer_id, false);
                            }
                            // Member handling runs only for payWay "502" with the IsBWPayVIP
                            // setting at "1" and pay_type 1. It also needs a known buyer id and no
                            // member already on the sale.
                            if (((((this.payWay == "502") && (val == "1")) && (newPayResult.pay_type == 1)) && !string.IsNullOrWhiteSpace(buyer_id)) && string.IsNullOrWhiteSpace(this.vipInfo?.vip_no))
                            {
                                // When this lookup succeeds, the cashier is asked for a phone
                                // number to register the buyer as a new member. Otherwise any
                                // member list in oResult is read and its first entry is applied
                                // through SetVipIntegral.
                                Result result = this.bizVip.SelectVpayVip(buyer_id);
                                if (result != null && result.bResult)
                                {
                                    using (Pub.FrmInputTel tel = new Pub.FrmInputTel("会员快速注册/绑定"))
                                    {
                                        tel.TopMost = true;

                                        tel.StartPosition = FormStartPosition.CenterScreen;
                                        if (tel.ShowDialog() == DialogResult.OK)
                                        {
                                            result = this.bizVip.VpayNewVip(buyer_id, UtilityHandler.ToStringEx(newPayResult.pay_type, false), tel.Result);
                                            if (result != null && result.bResult)
                                            {
                                                MessageBoxEx.Show(this, "威支付支付即注册会员成功！", "", false);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    string str4 = (result != null) ? UtilityHandler.ToStringEx(result.oResult, false) : null;
                                    if (!string.IsNullOrWhiteSpace(str4))
                                    {
                                        List<vip_infoResult> list = JsonHelp.ToObject<List<vip_infoResult>>(str4);
                                        if ((list != null) && list.Any<vip_infoResult>())
                                        {
                                            vip_infoResult vipInfoResult = list.FirstOrDefault<vip_infoResult>();
                                            this.SetVipIntegral(vipInfoResult);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (newPayResult.ret_code == "2")
                    {
                        // ret_code "2" is treated as paid on the cashier's manual confirmation,
                        // but no payment sheet is written here, unlike the ret_code "1" path.
                        dTmpPayable = vpayAmt;
                        sPayId = str2 + "交易单号" + newPayResult.order_no;
                        result2.bResult = true;
                        result2.errMsg = "收银员人工确认成功";
                        MILELOR.Cloud.POS.Model.pos_log log3 = new MILELOR.Cloud.POS.Model.pos_log
                        {
                            oper_type = UtilityHandler.ToStringEx(0x42, false),
                            sheet_no = this.SheetNo,
                            jh_no = SysPara.Jh,
                            oper_id = SysPara.operId,
                            oper_date = new System.DateTime?(DateTime.Now),
                            oper_txt = string.Format("收银员人工确认成功：交易单号：{0},付款码：{1},支付金额：{2}", newPayResult.order_no, newPayResult.pay_code, vpayAmt)
                        };
                        MILELOR.Cloud.POS.BLL.BizLog.AddLog(log3);
                    }
                    else if (newPayResult.ret_code == "3")
                    {
                        // ret_code "3" is a manual confirmation that failed: it is logged and
                        // reported as a failure without touching the ref values.
                        result2.bResult = false;
                        result2.errMsg = "收银员人工确认失败";
                        MILELOR.Cloud.POS.Model.pos_log log4 = new MILELOR.Cloud.POS.Model.pos_log
                        {
                            oper_type = UtilityHandler.ToStringEx(0x42, false),
                            sheet_no = this.SheetNo,
                            jh_no = SysPara.Jh,
                            oper_id = SysPara.operId,
                            oper_date = new System.DateTime?(DateTime.Now),
                            oper_txt = string.Format("收银员人工确认失败：交易单号：{0},付款码：{1},支付金额：{2}", newPayResult.order_no, newPayResult.pay_code, vpayAmt)
                        };
                        MILELOR.Cloud.POS.BLL.BizLog.AddLog(log4);
                    }
                    else
                    {
                        result2.bResult = false;
                        result2.errMsg = newPayResult.ret_code + "," + newPayResult.ret_info;
                        Log.Debug(result2.errMsg);
                        MILELOR.Cloud.POS.Model.pos_log log5 = new MILELOR.Cloud.POS.Model.pos_log
                        {
                            oper_type = UtilityHandler.ToStringEx(0x42, false),
                            sheet_no = this.SheetNo,
                            jh_no = SysPara.Jh,
                            oper_id = SysPara.operId,
                            oper_date = new System.DateTime?(DateTime.Now),
                            oper_txt = string.Format("{0}付款失败:{1} 付款码:{2}交易单号{3},支付金额：{4}", new object[]{
                            str2, newPayResult.ret_info, newPayResult.pay_code, newPayResult.order_no, vpayAmt
                         })
                        };
                        MILELOR.Cloud.POS.BLL.BizLog.AddLog(log5);
                    }
                }
            }
            catch (Exception exception)
            {
                // Exceptions are only logged; the caller still gets result2 as it stood when the
                // exception was raised.
                Log.Error(exception);
            }
            return result2;
        }

        /// <summary>
        /// Reloads the member by vip_no, makes it the sale's current member, and if CheckInetgral
        /// allows, recomputes points for every sale line. The line points are written to each
        /// detail and their total to master. Nothing changes if the lookup fails or returns no
        /// member.
        /// </summary>
        private void SetVipIntegral(vip_infoResult vipInfoResult)
        {
            Result result = new BizVipInfo().Select(new SechParam
            {
                softid = SysPara.softid,
                querType = "vipNoEqual",
                querValue = vipInfoResult.vip_no
            });
            if ((result != null) && result.bResult)
            {
                string str = UtilityHandler.ToStringEx(result.oResult, false);
                if (!string.IsNullOrWhiteSpace(str))
                {
                    List<vip_infoResult> list = JsonHelp.ToObject<List<vip_infoResult>>(UtilityHandler.ToStringEx(result.oResult, false));
                    if ((list != null) && list.Any<vip_infoResult>())
                    {
                        vip_infoResult vip = list.FirstOrDefault<vip_infoResult>();
                        this.vipInfo = vip;
                        this.VipNo = vip.vip_no;
                        // Points are recomputed only for a member who may earn points; otherwise
                        // vipInfo and VipNo are still replaced but line points are left as they
                        // were.
                        if (this.CheckInetgral(vip))
                        {
                            // This setting is passed to BizPrice.IsSpecIntegral with each line's
                            // spec_type to decide whether that spec may earn points.
                            string str2 = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.ItemIntegral, false);
                            decimal integral = 0;
                            foreach (pos_detail detail in this.SaleDetail)
                            {
                                decimal num2 = 0;
                                bi_item itemInfoNew = this.dalItemInfo.GetItemInfoNew(SysPara.softid, UtilityHandler.ToStringEx(detail.item_id, false));

                                // Both values guard against a null item, since the null check that
                                // skips the line comes after them.
                                bool ItemIntegral = (itemInfoNew != null && itemInfoNew.is_integral == "1") && BizPrice.IsSpecIntegral(detail.spec_type, str2);
                                decimal tmp_value = (itemInfoNew != null && itemInfoNew.integral_rate != -1) ? itemInfoNew.integral_rate : 0;
                                // A line whose item cannot be found keeps its old vip_integral and
                                // adds nothing to the total.
                                if (itemInfoNew == null) continue;
                                //按金额或按比例计算时,需为积分商品且规格可积分
                                if (itemInfoNew.integral_rate == -1)
                                {
                                    //如果是-1:按金额计算。1元=？积分
                                    if (ItemIntegral)
                                    {
                                        // With a rate of -1, the points come from
                                        // BizVipInfo.GetVipIntegral, based on the line's real
                                        // amount and the member.
                                        num2 = BizVipInfo.GetVipIntegral(itemInfoNew, vipInfo, (decimal)detail.real_amt);
                                        MILELOR.Cloud.POS.Model.pos_log log2 = new MILELOR.Cloud.POS.Model.pos_log
                                        {
                                            oper_type = UtilityHandler.ToStringEx(0x2b, false),
                                            item_id = new int?(itemInfoNew.item_id),
                                            sheet_no = this.SheetNo,
                                            oper_txt = string.Format("商品名称：{0},商品货号：{1}，积分：{2}", itemInfoNew.item_name, itemInfoNew.item_subno, num2)
                                        };
                                        MILELOR.Cloud.POS.BLL.BizLog.AddLog(log2);
                                    }
                                }
                                else
                                {
                                    //如果是0:商品不积分；如果大于0:按比例计算。每？元=1积分
                                    if (tmp_value > 0)
                                    {
                                        if (ItemIntegral)
                                        {
                                            if ((tmp_value > 0) && (tmp_value < 1))
                                            {
                                                tmp_value = itemInfoNew.integral_rate;
                                                Log.Debug("积分率为小数," + tmp_value.ToString());
                                            }
                                            // The points are the real amount divided by the rate
                                            // and rounded to two decimals, for example 25 / 10 =
                                            // 2.5. Math.Abs keeps a negative amount on a return
                                            // line from giving negative points.
                                            num2 = (UtilityHandler.ToDecimalRound(detail.real_amt / tmp_value, 2)).Value;
                                            num2 = Math.Abs((tmp_value <= 0) ? 0 : num2);
                                            MILELOR.Cloud.POS.Model.pos_log log3 = new MILELOR.Cloud.POS.Model.pos_log
                                            {
                                                oper_type = UtilityHandler.ToStringEx(0x2b, false),
                                                item_id = new int?(itemInfoNew.item_id),
                                                sheet_no = this.SheetNo,
                                                oper_txt = string.Format("商品名称：{0},商品货号：{1}，积分：{2}", itemInfoNew.item_name, itemInfoNew.item_subno, num2)
                                            };
                                            MILELOR.Cloud.POS.BLL.BizLog.AddLog(log3);
                                        }

                                    }
                                }
                                // A rate of 0, or a line that is not allowed points, writes 0 here
                                // and so clears any earlier value.
                                detail.vip_integral = num2;
                                integral += num2;
                            }
                            // The total is written to master only when a sale header exists; the
                            // line values are set either way.
                            if (this.master != null)
                            {
                                this.master.vip_integral = integral;
                                this.master.vip_no = vip.vip_no;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only for a member with is_integral "1" and vip_status "01". When valid_flag
        /// is not "1" there is no expiry check. When valid_flag is "1", end_date must be present
        /// and today must be on or before it, and an empty end_date gives false. Any exception in
        /// these checks is logged and gives false.
        /// </summary>
        private bool CheckInetgral(vip_infoResult vipinfo)
        {
            bool flag = false;
            if (vipinfo != null)
            {
                try
                {
                    string str;
                    if (!(vipinfo.is_integral != "1") && !(vipinfo.vip_status != "01"))
                    {
                        str = string.IsNullOrEmpty(vipinfo.valid_flag) ? "" : vipinfo.valid_flag.Trim();
                        if (str != "1")
                        {
                            flag = true;
                        }
                        else
                        {
                            str = string.IsNullOrEmpty(vipinfo.end_date) ? "" : vipinfo.end_date.Trim();
                            if (str != "")
                            {
                                DateTime? date = UtilityHandler.ToDateTimeEx(str);
                                flag = DateTime.Now <= date.Value;
                                return flag;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    Log.Error(exception);
                }
            }

            return flag;
        }

        /// <summary>
        /// Returns "71" for one PosTrade value and an empty string otherwise. Vpay uses it both as
        /// an order-number prefix and as item_id.
        /// </summary>
        private static string GetVer()
        {
            string str = string.Empty;
            if (SysPara.Trade == PosTrade.异好堂)
            {
                str = "71";
            }
            return str;
        }

        /// <summary>
        /// Lets the cashier pick one gift token from the list that GetVipTokenList fills, then
        /// books it under payWay "101". The chosen token goes into checkTokenList so later
        /// selections can see it. If no token is available the method returns without any message.
        /// </summary>
        private void TokenPay()
        {
            try
            {
                if(!GetVipTokenList(ref this.retlist))
                {
                    return;
                }
                //当前礼券可支付金额使用最新应付结算金额
                decimal orderAmt = UtilityHandler.ToDecimal(this.lblDais.Text);
                if (orderAmt <= 0M)
                {
                    orderAmt = this.payable;
                }
                if (orderAmt <= 0M)
                {
                    MessageBoxEx.Show(this, "礼券支付，付款金额必须大于零！", "", false);
                }
                else
                {
                    bool bIsRoundSale = this.IsSheetRoundStart();
                    //如果是圆帐时的交易，计算已经付款合计的剩余
                    orderAmt = (bIsRoundSale ? (this.payable - this.payedAmt) : orderAmt);

                    this.payWay = "101";
                    using (FrmShoppingToken frmShoppingToken = new FrmShoppingToken(this.vipInfo, this.retlist, tokenList, this.SaleDetail))
                    {
                        // The amount is worked out as in the no-number token handler: label
                        // amount, then payable, then the rest of the round in a round sale.
                        frmShoppingToken.orderAmt = orderAmt;

                        // The dialog gets the same checkTokenList instance, so tokens already used
                        // on this sale are known to it.
                        frmShoppingToken.checkTokenList = this.checkTokenList;

                        if (frmShoppingToken.ShowDialog() == DialogResult.OK)
                        {
                            this.tokenNo = frmShoppingToken.tokenNo;
                            this.tmpPayable = frmShoppingToken.chgAmt;
                            // The token number is also used as cardNo, so Pay records which token
                            // paid.
                            this.cardNo = this.tokenNo;
                            this.isSync = false;
                            // Find returns null when no token in retlist has this card id, and
                            // that null is added to checkTokenList.
                            this.checkTokenList.Add(this.retlist.Find(t => t.card_id == tokenNo));
                            this.Pay(false);
                            // The card number and token are cleared right after Pay so the next
                            // payment does not reuse them.
                            this.ResetPayWayCardNo();
                            this.tokenNo = string.Empty;
                        }
                        else
                        {
                            
                            this.ResetPayWayCardNo();
                            this.tokenNo = string.Empty;
                            this.isListen = true;

                        }
                    }
                    if (bIsRoundSale && this.paid == this.payedAmt)
                    {
                        this.IsSheetRoundEnd(false);
                    }
                }
            }
            catch (Exception ex)
            {
                this.isListen = true;
                MessageBoxEx.Show("礼券支付出现异常，转为现金付款！", "", false);
                this.ResetPayWayCardNo();
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Loads the shop's gift tokens for the branch, keeping only the current member's tokens
        /// when a member is set. Numbers listed in tokenList are then removed. tList is always
        /// replaced with a new list and the method returns true only if at least one token remains.
        /// </summary>
        private bool GetVipTokenList(ref List<vip_tokenResult> tList)
        {
            bool isOk = false;
            try
            {
                Stopwatch w = new Stopwatch();
                w.Reset();
                w.Start();
                tList = new List<vip_tokenResult>();
                MILELOR.Cloud.POS.BLL.BizGiftToken token = new MILELOR.Cloud.POS.BLL.BizGiftToken();
                vip_tokenParam param = new vip_tokenParam();
                param.softid = SysPara.softid;
                // card_status is sent as a quoted, comma-separated list of three status codes, in
                // the form the query takes.
                param.card_status = "'4','5','6'";
                param.branch_jg = UtilityHandler.ToStringEx(SysPara.BranchNo, false);
                if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no))
                    param.vip_no = vipInfo.vip_no;
                Result result = token.GetGiftTokenList(param);
                if (result.bResult)
                {
                    tList = JsonHelp.ToObject<List<vip_tokenResult>>(UtilityHandler.ToStringEx(result.oResult, false));
                    // The member filter is applied again on the returned list, so tokens of other
                    // members are dropped even if the query returned them.
                    if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no) && tList.Count>0)
                        tList = tList.Where(t => t.vip_no == vipInfo.vip_no).ToList();
                    w.Stop();
                    Log.Debug("运行时间:" + w.Elapsed.TotalMilliseconds.ToString());
                }
                else
                {
                    // On a failed query tList stays the empty list made above, so the method
                    // returns false after showing the error.
                    MessageBoxEx.Show("查询礼券失败:可能服务查询失败", "错误代码" + result.errMsg, false);
                }
            }
            catch (Exception exception)
            {
                Log.Error(exception);
            }
            finally
            {
                // This runs even after an exception, removing tokens already named in tokenList
                // before the result is decided.
                if (tokenList.Count > 0 && tList!=null && tList.Count > 0)
                {
                    foreach (string cardid in this.tokenList)
                    {
                        vip_tokenResult tokenremove = tList.FirstOrDefault(t => t.card_id == cardid);
                        if(tokenremove != null)
                        {
                            tList.Remove(tokenremove);
                        }

                    }
                   
                }
                if(tList!=null && tList.Count> 0)
                {
                    isOk = true;
                }
                
            }
            return isOk;
        }
        
        /// <summary>
        /// Verifies a coupon through VCouponVerify and books it under payWay "105". Only one such
        /// coupon is allowed per sale, and none on a partial offline return when retsys_val is "1".
        /// On failure payWay goes back to "100" and listening is restored.
        /// </summary>
        private void bntCouponVerify_Click(object sender, EventArgs e)
        {
            // This starts as false so the finally block does nothing when the method returns
            // before IsSheetRoundStart is called.
            bool bIsRoundSale = false;
            try
            {
                if (IsExitsPay("105"))
                {
                    MessageBoxEx.Show("本单已使用了抖音支付（团购券）！", "", false);
                    return;
                }
                this.SetBankCardsCheckState(false, true);
                this.isListen = false;
                decimal num = UtilityHandler.ToDecimal(this.lblDais.Text);
                if (num <= 0M)
                {
                    num = this.payable;
                }

                bIsRoundSale = this.IsSheetRoundStart();
                num = (bIsRoundSale ? (this.payable - this.payedAmt) : num);
                if (this.sellWay == SellWay.swLocalOfflineRetsale && SysPara.retsys_val == "1")
                {
                    MessageBoxEx.Show("抖音券不支持部分退货", "", false);
                    return;
                }
                else if (num <= 0M)
                {
                    MessageBoxEx.Show(this, "抖音券，付款金额必须大于零！", "", false);
                    this.ResetPayWayId(false);
                    return;
                }
                else
                {
                    this.payWay = "105";
                    // VCouponVerify fills tmpPayable and payId directly through ref before Pay is
                    // called.
                    Result result = this.VCouponVerify(this.operDate, num, ref this.tmpPayable, ref this.payId);
                    if (result.bResult)
                    {
                        // isCoupon is set only after a successful verification, before Pay is
                        // called.
                        this.isCoupon = true;
                        this.Pay(false);
                        this.ResetPayWayId(true);
                        this.tokenNo = string.Empty;
                    }
                    else
                    {
                        MessageBoxEx.Show("抖音券核销失败,转为现金付款！", "", false);
                        this.payWay = "100";
                        this.isCheckPosReceiptTimes = false;

                        this.isListen = true;
                        // The one-second pause runs on the calling thread after listening is
                        // turned back on.
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                // The scanned code is cleared after a success or a failed verification, but not on
                // the early returns above.
                this.ScanBarcode = string.Empty;
            }
            catch (Exception ex)
            {
                this.isListen = true;
                MessageBoxEx.Show("抖音券核销失败，转为现金付款！", "", false);
                this.ResetPayWayId(false);
                Log.Error(ex);
            }
            finally
            {
                
                // The round is closed in finally, so it also runs after an exception once the
                // round has started.
                if (bIsRoundSale && this.paid == this.payedAmt)
                {
                    this.IsSheetRoundEnd(false);
                }
            }
        }
        #region vpay
        /// <summary>
        /// Builds a text line with the member's name and card number, or an empty string when no
        /// member is given.
        /// </summary>
        private string GetVPayVipInfo(vip_infoResult aVipInfo)
        {
            if (aVipInfo == null)
            {
                return string.Empty;
            }
            string vipInfo = "会员姓名:" + aVipInfo.vip_name + "  会员卡号:" + aVipInfo.vip_no;
            return vipInfo;
        } 
    
        #endregion
    }
}
