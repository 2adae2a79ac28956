/*
 * Turns the payment grid and the SaleDetail lines of the current sale into a pos_master header, a
 * list of pos_pay rows and, for an exchange, an extra return sheet. Along the way it adjusts
 * member integral on the detail lines. It then runs external steps in a fixed order: coupon
 * redemption, pickup-order status updates, the chiobeans freeze with member verification, order or
 * refund sync through bizDalneNiaApi, and ZDUnitiy stored-value charges. Only after those succeed
 * is the sale saved through bizSale, and several later failure paths revoke the freeze and refund
 * cards already charged. After a successful save it decides whether to print, open the cash drawer
 * or print labels, and runs Print on a worker thread behind a modal wait dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Threading;
using WindowsInput;
using WindowsInput.Native;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Pay;
using MILELOR.Cloud.POS.Model.Static;
using System.Linq;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL.ShopMall;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pub;

namespace MILELOR.Cloud.POS
{
    public partial class FrmPayNew : MILELOR.Cloud.POS.Pub.FrmBaseNew
    {
        /// <summary>
        /// 保存销售 订单打印
        /// </summary>
        private Result SaveSale()
        {
            // this.result is reset so a result left by an earlier call cannot be mistaken for this
            // sale's save by the catch block at the end.
            this.result = null;
            Result result = new Result();
            result.bResult = false;

            try
            {
                // The form stops being topmost before any of the dialogs this method can open: the
                // member password check, the wait dialog and the timeout message.
                if (this.TopMost) this.TopMost = false;

                // hsx holds the integral flag of the payment row being processed in the loop below
                // and is overwritten for every row.
                string hsx = "0";
                // When the whole-order discount is active (disrebate not 1 and disType neither
                // YHAmt nor None), each detail line is tagged 整单打折 in sale_memo. An empty or null
                // memo becomes just the tag; otherwise the trimmed memo gets the tag after a
                // comma, e.g. " gift " becomes "gift,整单打折". The disType test sits inside the loop
                // but does not depend on the line.
                if (disrebate != 1 )
                {
                    foreach (pos_detail spDetail in SaleDetail)
                    {
                        if (disType != DisType.YHAmt && disType != DisType.None)
                        {
                            spDetail.sale_memo = string.IsNullOrEmpty(spDetail.sale_memo) ? "" : spDetail.sale_memo.Trim();
                            if (spDetail.sale_memo == "")
                            {
                                spDetail.sale_memo = "整单打折";
                            }
                            else
                            {
                                spDetail.sale_memo = spDetail.sale_memo + ",整单打折";
                            }
                        }
                    }
                }

                // A missing sheet number stops the save before any coupon, member or card service
                // is called.
                if (string.IsNullOrWhiteSpace(SheetNo))
                {
                    result.bResult = false;
                    result.errMsg = "销售单号为空，请重新销售此单！";
                    return result;
                }

                #region 校验店宝贝卡券

                //校验店宝贝卡券
                foreach (DataGridViewRow dr in this.dgvPayDetail.Rows)
                {
                    // Only grid rows whose pay way id is "104" and that carry a value in colcard
                    // are redeemed, with one ShopBabyCouponUse call per row using the sheet
                    // number. The return code is compared in upper case, so "success" also passes.
                    // The first failing row ends the save with that row's return_msg.
                    if (Utils.ToStringEx(dr.Cells["colpaywayid"].Value) == "104" &&
                        !string.IsNullOrEmpty(Utils.ToStringEx(dr.Cells["colcard"].Value)))
                    {
                        var verification = Utils.ToStringEx(dr.Cells["colcard"].Value);

                        var shopBabyResult = shopBabyBLL.ShopBabyCouponUse(verification, SheetNo);
                        if (shopBabyResult.return_code.ToUpper() != "SUCCESS")
                        {
                            result.bResult = false;
                            result.errMsg = "店宝贝卡券核销失败！" + shopBabyResult.return_msg;
                            return result;
                        }
                    }
                }

                #endregion 校验店宝贝卡券

                #region 校验退货积分余额

                //如果有会员，判断余额是否充足
                if (vipInfo != null && !string.IsNullOrWhiteSpace(VipNo))
                {
                    // With the NotIntegralItemMax setting equal to "1", every detail line with
                    // unit_type "B" has its vip_integral set to 0. This happens before integralAmt
                    // is summed further down, so those lines also drop out of the integral-earning
                    // amount.
                    string notIntegralItemMax = BizSystem.GetValue(SysIds.NotIntegralItemMax);
                    bool isNotIntegralMax = notIntegralItemMax == "1";
                    if (isNotIntegralMax)
                    {
                        var limitMaxItem = SaleDetail.FindAll(p => p.unit_type == "B");
                        foreach (var detail in limitMaxItem)
                        {
                            detail.vip_integral = 0;
                        }
                    }
                    decimal total_integral =0;
                    // On a return by an integral-earning member, the integral of all lines is
                    // summed, converted through the shop's rate type when one exists, and compared
                    // by absolute value against the member's balance. Example: lines of -30 and
                    // -20 give -50, and with a balance of 40 the return is refused with both
                    // figures in the message. Without a rate type the raw sum is compared.
                    if (sellWay == SellWay.Reject && vipInfo.is_integral == "1")
                    {
                        foreach (pos_detail detail in SaleDetail)
                        {
                            total_integral += Utils.ToDecimal(detail.vip_integral);
                        }
                        decimal total_integral_Reverse = total_integral;
                        var ruleType=bizVip.GetRateType(SysPara.softid);
                        if (ruleType != null)
                        {
                            total_integral_Reverse = BizVipInfo.GetVipIntegral(ruleType.rate_type, total_integral_Reverse);
                        }
                        if (Math.Abs(total_integral_Reverse) > Utils.ToDecimal(vipInfo.vip_integral))
                        {
                            result.errMsg = string.Format("\r\n会员积分余额不足，不能退货!\r\n剩余积分{0},本次退货需扣减积分{1}",
                                vipInfo.vip_integral.Value.ToString("0.00"), Math.Abs(total_integral_Reverse) ) ;
                            result.bResult = false;
                            return result;
                        }
                    }
                }
                #endregion

                // master is a form field, built anew here so that no header value from an earlier
                // sale is reused.
                master = new pos_master();
                master.appr_flag = "0";
                master.branch_no = SysPara.StockNo;
                master.deal_no = SysPara.DealNo;
                master.jh_no = SysPara.Jh;
                master.ml_amt = 0;
                master.oper_id = SysPara.operId;
                master.oper_txt = DateTimeEx.GetNowDate;
                // pay_amt keeps the nullable value from GetMoney(payable), while real_amt stores
                // its Value. real_amt is the figure later compared with the non-integral payment
                // total.
                master.pay_amt = GetMoney(payable);
                master.sheet_no = SheetNo;
                master.softid = Utils.ToStringEx(SysPara.softid);
                master.vip_no = VipNo;
                master.oper_date = operDate;
                // org_amt is the sum of the detail org_amt values, plus add_amt for the
                // Supermarket and Clothing trades. For a return it is forced negative whatever the
                // sign of the lines, so a sum of 50 and a sum of -50 both become -50.
                if (SysPara.Trade == PosTrade.Supermarket || SysPara.Trade == PosTrade.Clothing)
                {
                    if (sellWay == SellWay.Reject)
                    {
                        master.org_amt = -1 * Math.Abs(Utils.ToDecimal(SaleDetail.Sum(t => t.org_amt + t.add_amt)));
                    }
                    else
                    {
                        master.org_amt = SaleDetail.Sum(t => t.org_amt + t.add_amt);
                    }
                }
                else
                {
                    if (sellWay == SellWay.Reject)
                    {
                        master.org_amt = -1 * Math.Abs(Utils.ToDecimal(SaleDetail.Sum(t => t.org_amt)));
                    }
                    else
                    {
                        master.org_amt = SaleDetail.Sum(t => t.org_amt);
                    }
                }
                // An exchange (Lay) is stored as sheet type "11" with no original sheet. Every
                // other sell way uses its enum number as the type and keeps OrgSheetNo.
                master.sheet_type = sellWay == SellWay.Lay ? "11" : Utils.ToStringEx((int)sellWay);
                master.real_amt = GetMoney(payable).Value;
                master.org_sheet = sellWay == SellWay.Lay ? "" : OrgSheetNo;
                master.LGCompanyId = SysPara.LGCompanyId;
                master.pos_frm = "PC";
                // card_no and vipin_id come from the loaded member record, while vip_no above
                // comes from VipNo. With no member record, both fields are empty strings.
                master.card_no = vipInfo != null ? vipInfo.vip_no : "";
                master.vipin_id = vipInfo != null ? vipInfo.vipin_id : "";
                // A pickup order replaces the "PC" source with "LdApp" and carries the receiver
                // number and address.
                if (isPickUpOrder)
                {
                    master.pos_frm = "LdApp";
                    master.receiver_no = receiver_no;
                    master.cust_addr = cus_addr;
                }
                // A return against an original sheet that is not a pickup gets 按单退货! before
                // ReMark, prefixed with userId and & when userId is set. Otherwise, a member
                // record with a userId prefixes that id and &. In every remaining case the memo is
                // ReMark alone.
                if (!string.IsNullOrWhiteSpace(master.org_sheet) && !isPickUpOrder)
                {
                    if (!string.IsNullOrWhiteSpace(userId))
                    {
                        master.pos_memo = userId + "&按单退货!" + ReMark;
                    }
                    else
                    {
                        master.pos_memo = "按单退货!" + ReMark;
                    }
                }
                else if (!string.IsNullOrWhiteSpace(vipInfoDalneNia?.userId))
                {
                    master.pos_memo = vipInfoDalneNia.userId + "&" + ReMark;
                }
                else
                {
                    master.pos_memo = ReMark;
                }

                pays = new List<pos_pay>();

                pos_pay pay = null;
                decimal pay_amt = 0;
                decimal notIntegralAmt = 0;//计算非积分金额
                decimal integralAmt = 0;

                // integralAmt is the real amount of the lines that still earn integral (non-zero
                // vip_integral). It is counted only for an integral-earning member and is the base
                // for both proportional reductions below.
                if (vipInfo != null && !string.IsNullOrWhiteSpace(VipNo) && vipInfo.is_integral == "1")
                {
                    foreach (pos_detail detail in SaleDetail)
                    {
                        if (Math.Abs(Utils.ToDecimal(detail.vip_integral)) > 0)
                        {
                            integralAmt += Utils.ToDecimal(detail.real_amt);
                        }
                    }
                }

                // Each grid row becomes one pos_pay. pay_type stays "06" when the grid says so;
                // otherwise a return always uses "01", and a sale uses "01" for a positive amount
                // and "00" for zero or negative. sheet_sort comes from colFlowId, and the rounding
                // rows added later are numbered after it.
                foreach (DataGridViewRow dr in this.dgvPayDetail.Rows)
                {
                    pay_amt = Utils.ToDecimal(dr.Cells["colPayAmt"].Value);
                    pay = new pos_pay();
                    pay.pay_amt = GetMoney(pay_amt);
                    if (Utils.ToStringEx(dr.Cells["pay_type"].Value) == "06")
                    {
                        pay.pay_type = "06";
                    }
                    else if (sellWay == SellWay.Reject)
                    {
                        pay.pay_type = "01";
                    }
                    else
                    {
                        pay.pay_type = pay_amt > 0 ? "01" : "00";
                    }
                    pay.pay_way = Utils.ToStringEx(dr.Cells["colpaywayid"].Value);
                    // For ways "202" and "617" the card number is the row's own colcard value.
                    // Other ways take the form's cardNo, except "200" and "101", where the next
                    // step overwrites card_no with colcard as well.
                    if (pay.pay_way == "202" || pay.pay_way == "617")
                    {
                        pay.card_no = Utils.ToStringEx(dr.Cells["colcard"].Value);
                    }
                    else
                    {
                        pay.card_no = cardNo;
                    }
                    pay.sheet_no = SheetNo;
                    pay.sheet_sort = Utils.ToIntEx(dr.Cells["colFlowId"].Value);
                    pay.softid = Utils.ToStringEx(SysPara.softid);
                    pay.oper_date = operDate;
                    if (pay.pay_way == "200" || pay.pay_way == "101")
                        pay.trade_no = pay.card_no = Utils.ToStringEx(dr.Cells["colcard"].Value);
                    else
                        pay.trade_no = Utils.ToStringEx(dr.Cells["colcard"].Value);
                    pay.pay_memo = Utils.ToStringEx(dr.Cells["paymemo"].Value);
                    // For way "200" the member id is taken from the row's memo column. The check
                    // after the loop also requires a trade or card number for this way.
                    if (pay.pay_way == "200") pay.vipin_id = pay.pay_memo;
                    pay.vpay_type = Utils.ToStringEx(dr.Cells["vpay_type"].Value);
                    pays.Add(pay);
                    // Rows whose paywayIsIntegral flag is "0" add their amount to notIntegralAmt.
                    // Any other value, including empty, counts as integral-earning.
                    hsx = Utils.ToStringEx(dr.Cells["paywayIsIntegral"].Value);
                    if (hsx == "0") notIntegralAmt += Utils.ToDecimal(pay.pay_amt);
                }

                //按非积分支付比例扣减商品积分
                if (integralAmt > 0 && notIntegralAmt > 0)
                {
                    // The share of integral-earning sales paid by non-integral ways sets the
                    // reduction. When the non-integral payment equals the whole real amount, or
                    // the rate reaches 1, every line's integral becomes 0. Otherwise each positive
                    // integral is scaled by (1 - rate) and rounded to 2 places, e.g. a rate of 0.3
                    // turns 10 into 7. Negative integrals, as on returns, are left unchanged.
                    decimal notIntegralRate = notIntegralAmt / BizPrice.GetPosdecimal(integralAmt);
                    foreach (pos_detail detail in SaleDetail)
                    {
                        if (notIntegralAmt == master.real_amt || notIntegralRate >= 1)
                        {
                            detail.vip_integral = 0;
                        }
                        else if (detail.vip_integral > 0)
                        {
                            detail.vip_integral = Math.Round(Utils.ToDecimal(detail.vip_integral * (1 - notIntegralRate)), 2);
                        }
                    }
                }

                // Automatic rounding (pay_type "04") and manual rounding mlAmt (pay_type "05") are
                // added as extra rows with pay way "100". Each is numbered one past the highest
                // sheet_sort so far, so the manual row follows the automatic one. When there are
                // no payment rows, neither is added.
                decimal autoRoundAmt = GetRoundAmt(SaleDetail);
                if (autoRoundAmt != 0 && pays != null && pays.Count > 0)
                {
                    pays.Add(new pos_pay()
                    {
                        card_no = string.Empty,
                        oper_date = operDate,
                        pay_amt = autoRoundAmt,
                        pay_memo = "自动抹零",
                        pay_type = "04",
                        pay_way = "100",
                        sheet_no = SheetNo,
                        sheet_sort = pays.Max(p => p.sheet_sort) + 1,
                        softid = Utils.ToStringEx(SysPara.softid),
                        trade_no = string.Empty
                    });
                }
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
                        softid = Utils.ToStringEx(SysPara.softid),
                        trade_no = string.Empty
                    });
                }

                //抹零金额不积分
                string mlAmtNotIntegral = BizSystem.GetValue(SysIds.mlAmtNotIntegral);
                // With the mlAmtNotIntegral setting on, the rounded-off amount also stops earning
                // integral. This applies only when that amount is non-zero and no larger in
                // absolute value than integralAmt. Example: rounding of 2 on an integralAmt of 100
                // gives mlRate 0.02, so a line integral of 50 becomes 49. Unlike the reduction
                // above, the result is not rounded.
                if (mlAmtNotIntegral == "1" && Math.Abs(mlAmt + autoRoundAmt) > 0 && Math.Abs(mlAmt + autoRoundAmt) <= Math.Abs(integralAmt))
                {
                    if (vipInfo != null && !string.IsNullOrWhiteSpace(VipNo) && vipInfo.is_integral == "1")
                    {
                        if (Math.Abs(integralAmt) > 0)
                        {
                            decimal mlRate = (mlAmt + autoRoundAmt) / integralAmt;
                            foreach (pos_detail detail in SaleDetail)
                            {
                                if (Math.Abs(Utils.ToDecimal(detail.vip_integral)) > 0)
                                {
                                    detail.vip_integral = detail.vip_integral * (1 - mlRate);
                                }
                            }
                        }
                    }
                }

                // Each line with a non-empty zk_barcode yields a pos_zkbarcode row with the same
                // sheet_sort, which is saved along with the sale.
                List<pos_zkbarcode> zkBarcodes = new List<pos_zkbarcode>();
                foreach (pos_detail detail in SaleDetail.FindAll(p => Utils.ToStringEx(p.zk_barcode, true) != ""))
                {
                    zkBarcodes.Add(new pos_zkbarcode()
                    {
                        softid = SysPara.softid,
                        sheet_no = SheetNo,
                        sheet_sort = detail.sheet_sort,
                        zk_barcode = detail.zk_barcode
                    });
                }

                // roundAmt sums only rows of pay_type "04" and "05". Grid rows only ever get "06",
                // "01" or "00", so this is the total of the two rounding rows.
                decimal totalRoundAmt = pays.Where(p => p.pay_type == "04" || p.pay_type == "05").Sum(p => p.pay_amt.Value);
                decimal totalOrgAmt = 0;
                decimal totalRealAmt = 0;
                // yhAmt is the discount across the lines. Lines with an item_id count org_amt
                // against real_amt, while lines with item_id 0 count real_amt on both sides and
                // add nothing. Example: an item at org 10 and real 8, plus a zero-id line of 5,
                // gives 15 - 13 = 2.
                foreach (pos_detail detail in SaleDetail)
                {
                    if (Utils.ToIntEx(detail.item_id) != 0)
                    {
                        totalOrgAmt += detail.org_amt.Value;
                        totalRealAmt += detail.real_amt.Value;
                    }
                    if (Utils.ToIntEx(detail.item_id) == 0)
                    {
                        totalOrgAmt += detail.real_amt.Value;
                        totalRealAmt += detail.real_amt.Value;
                    }
                }
                master.roundAmt = totalRoundAmt;
                master.yhAmt = totalOrgAmt - totalRealAmt;

                // The header integral is the sum of the adjusted line integrals, converted through
                // the rate type when one exists, and marked as a master-level integral. The
                // figures used are written to poslog under this sheet.
                decimal totalIntegral = SaleDetail.Sum(t => Utils.ToDecimal(t.vip_integral));
                var rateType = bizVip.GetRateType(SysPara.softid);
                if (rateType != null)
                {
                    totalIntegral = BizVipInfo.GetVipIntegral(rateType.rate_type, totalIntegral);
                }
                master.vip_integral = totalIntegral;
                master.isMasterIntegral = true;
                string integralLog = string.Format("实际积分：{2}， 原积分总金额：{0}，不积分支付总金额：{1}，", integralAmt, notIntegralAmt, totalIntegral);
                poslog.Add(new pos_log()
                {
                    oper_type = Utils.ToStringEx(43),
                    sheet_no = SheetNo,
                    item_id = -1,
                    oper_txt = integralLog
                });

                // These checks run on the final list, so the rounding rows are included. An empty
                // pay way on any row stops the save.
                foreach (pos_pay payItem in pays)
                {
                    if (string.IsNullOrWhiteSpace(payItem.pay_way))
                    {
                        return new Result() { bResult = false, errMsg = "付款方式为空，请重新付款！" };
                    }
                }
                // For way "200" a missing trade_no is filled from card_no. When both are missing,
                // the save stops and asks for the member card to be swiped again.
                for (int i = 0; i < pays.Count; i++)
                {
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

                #region 换购退货单
                // An exchange writes a second, negative sheet "C" + SheetNo of type "31" against
                // OrgSheetNo. Its org, real and pay amounts are all -|totalAmt|, with one pay row
                // of way "100". It is saved before the sale further down.
                if (sellWay == SellWay.Lay)
                {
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
                    cMaster.softid = Utils.ToStringEx(SysPara.softid);
                    cMaster.vip_no = VipNo;
                    cMaster.oper_date = operDate;
                    cMaster.org_amt = -Math.Abs(totalAmt);
                    cMaster.sheet_type = "31";
                    cMaster.real_amt = -Math.Abs(totalAmt);
                    cMaster.org_sheet = OrgSheetNo;
                    cMaster.pos_memo = "换购退货!" + ReMark;
                    cMaster.pos_frm = "PC";
                    cpays = new List<pos_pay>();
                    pos_pay changePay = new pos_pay();
                    changePay.card_no = cardNo;
                    changePay.pay_amt = GetMoney(-Math.Abs(totalAmt));
                    changePay.pay_type = "01";
                    changePay.pay_way = "100";
                    changePay.sheet_no = "C" + SheetNo;
                    changePay.sheet_sort = 1;
                    changePay.softid = Utils.ToStringEx(SysPara.softid);
                    changePay.oper_date = operDate;
                    changePay.pay_memo = "换购退货";
                    cpays.Add(changePay);
                }
                #endregion

                #region 提货订单更新状态
                // For a pickup order, the original order (org_sheet) is marked with order_flag "1"
                // and linked to this sale's sheet before the sale itself is saved. A failure
                // returns the service result as it is. When LGCompanyId is set and pos_frm equals
                // "LG" in any letter case, the order status is also updated through
                // LgUpdateOrderStatus.
                if (isPickUpOrder)
                {
                    pos_masterorderParam orderParam = new pos_masterorderParam();
                    orderParam.sheet_no = master.org_sheet;
                    orderParam.sale_sheet = master.sheet_no;
                    orderParam.order_flag = "1";
                    orderParam.oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    orderParam.softid = Utils.ToIntEx(master.softid);
                    orderParam.pos_frm = string.IsNullOrEmpty(pos_frm) ? "PC" : pos_frm;
                    result = bizSaleOrder.Update(orderParam);
                    if (!result.bResult)
                    {
                        return result;
                    }
                    if (!string.IsNullOrWhiteSpace(SysPara.LGCompanyId) && !string.IsNullOrWhiteSpace(pos_frm))
                    {
                        if (pos_frm.Equals("LG", StringComparison.OrdinalIgnoreCase))
                        {
                            lg_masterorderParam lgParam = new lg_masterorderParam()
                            {
                                companyId = SysPara.LGCompanyId,
                                orderNo = master.org_sheet,
                                orderStatus = "1",
                                expressStatus = "1",
                                expressTime = Utils.ToStringEx(DateTime.Now)
                            };
                            result = bizSaleOrder.LgUpdateOrderStatus(lgParam, Utils.ToIntEx(master.softid));
                            if (!result.bResult)
                            {
                                return result;
                            }
                        }
                    }
                }
                #endregion

                // For a member in sFVipInfo, the absolute value of the summed line integral is
                // added on a sale or reduced on a return. This runs on a background task started
                // before the sale is saved, and its outcome is not checked here.
                if (sFVipInfo != null)
                {
                    decimal sFPoint = 0;
                    string addReduce = "add";
                    foreach (pos_detail detail in SaleDetail)
                    {
                        sFPoint += detail.vip_integral.Value;
                    }
                    if (sellWay == SellWay.Reject)
                    {
                        addReduce = "reduce";
                    }
                    Task.Factory.StartNew(() =>
                    {
                        BizVipInfo bizVipInfo = new BizVipInfo();
                        bizVipInfo.AddSFIntegral(sFVipInfo.id, Math.Abs(sFPoint), addReduce);
                    });
                }

                #region 冻结潮豆
                // The freeze amount is the total paid through way "610", capped at the sale's real
                // amount; e.g. 120 paid on a 100 sale freezes 100. The request sends that amount
                // multiplied by vipInfoDalneNia.rate, formatted to two decimals.
                decimal cd_amt = pays.Where(p => p.pay_way == "610").Sum(p => p.pay_amt.Value);
                decimal saleRealAmt = Utils.ToDecimal(SaleDetail.Sum(x => x.real_amt));
                if (cd_amt > saleRealAmt) cd_amt = saleRealAmt;
                if (vipInfoDalneNia != null && cd_amt > 0)
                {
                    ChioFreezeRequest freezeRequest = new ChioFreezeRequest()
                    {
                        saleNo = master.sheet_no,
                        cashNo = SysPara.Jh,
                        userId = vipInfoDalneNia.userId,
                        chiobeansNum = UtilityHandler.ToStrForMat(cd_amt * vipInfoDalneNia.rate, "0.00")
                    };
                    DalneNiaApiResponse freezeResponse = bizDalneNiaApi.ChioFreeze(freezeRequest);
                    if (!freezeResponse.success)
                    {
                        // When the service reports that the order already holds a freeze, the
                        // existing freeze is revoked and the cashier is asked to retry. Any other
                        // failure returns the service message.
                        if (freezeResponse.msg.Contains("订单已有冻结潮豆，无法再次冻结"))
                        {
                            RevokeRequest revokeRequest = new RevokeRequest()
                            {
                                saleNo = master.sheet_no,
                                cashNo = SysPara.Jh,
                                userId = vipInfoDalneNia.userId
                            };
                            bizDalneNiaApi.Revoke(revokeRequest);
                            result.errMsg = "订单已有冻结抵用券金额，请重试";
                            result.bResult = false;
                            return result;
                        }
                        result.errMsg = freezeResponse.msg;
                        result.bResult = false;
                        return result;
                    }

                    string verifyMsg = "";
                    // The number returned in the freeze data selects the verification: 1 opens
                    // FrmChaoDouVipPwd with true, 2 and 3 open it with false, and other values
                    // need none. A dialog not closed with OK revokes the freeze and stops the
                    // save.
                    switch (Utils.ToIntEx(freezeResponse.data))
                    {
                        case 1:
                            if (new FrmChaoDouVipPwd(vipInfoDalneNia.userId, true).ShowDialog() != DialogResult.OK)
                            {
                                verifyMsg = "【我店】会员安全验证未通过，请重试";
                            }
                            break;
                        case 2:
                        case 3:
                            if (new FrmChaoDouVipPwd(vipInfoDalneNia.userId, false).ShowDialog() != DialogResult.OK)
                            {
                                verifyMsg = "【我店】会员安全验证未通过，请重试";
                            }
                            break;
                    }
                    if (!string.IsNullOrWhiteSpace(verifyMsg))
                    {
                        RevokeRequest revokeRequest = new RevokeRequest()
                        {
                            saleNo = master.sheet_no,
                            cashNo = SysPara.Jh,
                            userId = vipInfoDalneNia.userId
                        };
                        bizDalneNiaApi.Revoke(revokeRequest);
                        result.bResult = false;
                        result.errMsg = verifyMsg;
                        return result;
                    }
                }
                #endregion

                // chaodou_integral takes the score from the sync below: the negated deduction on a
                // return, or the awarded score on a sale. It is passed to Print and stays 0 when
                // neither sync runs.
                decimal chaodou_integral = 0;
                // A non-empty userId selects the partial-return sync. The fee for the returned
                // items is first calculated against the original sheet, and only on success are
                // the items returned with the absolute refund amount. Each item uses its barcode
                // as skuId, or item_subno when the barcode is blank, with absolute price and
                // quantity.
                if (!string.IsNullOrWhiteSpace(userId))
                {
                    BizDalneNiaApi bizaikeapi = new BizDalneNiaApi();
                    RefundFeeItemRequest rfir = new RefundFeeItemRequest()
                    {
                        saleNo = master.org_sheet,
                        cashNo = master.jh_no,
                        userId = userId,
                    };
                    foreach (pos_detail d in SaleDetail)
                    {
                        rfir.items.Add(new RefundFeeItem()
                        {
                            skuId = d.item_barcode.IsNullOrWhiteSpace() ? d.item_subno : d.item_barcode,
                            salePrice = Math.Abs(Utils.ToDecimal(d.real_prc)),
                            qty = Math.Abs(Utils.ToDecimal(d.sub_qty))
                        });
                    }
                    var fjr = bizaikeapi.RefundFeeItem(rfir);
                    Log.WriteDebug(typeof(MILELOR.Cloud.POS.BLL.BizRetGoods), "部分退货订单费用计算接口返回值：" + JsonHelp.ToString(fjr));
                    if (fjr.success)
                    {
                        //调接口：部分退货
                        ReturnOrderItemRequest reRequest = new ReturnOrderItemRequest()
                        {
                            saleNo = master.org_sheet,
                            cashNo = master.jh_no,
                            refundSn = master.sheet_no,
                            refundSuccess = true,
                            refundAmount = Math.Abs(fjr.data.refundAmount),
                            items = rfir.items,
                            userId = userId,
                        };

                        var rejsr = bizaikeapi.ReturnOrderItem(reRequest);
                        Log.WriteDebug(typeof(MILELOR.Cloud.POS.BLL.BizRetGoods), "部分退货接口返回值：" + JsonHelp.ToString(rejsr));
                        if (rejsr.success)
                            chaodou_integral = -rejsr.data.deductionScoreAmount;
                        else
                        {
                            result.bResult = false;
                            result.errMsg = "【我店】会员同步退货单出错：" + rejsr.msg;
                            return result;
                        }
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = "【我店】会员退货订单费用计算出错：" + fjr.msg;
                        return result;
                    }
                }
                else if (vipInfoDalneNia != null && !string.IsNullOrWhiteSpace(vipInfoDalneNia.userId) && sellWay != SellWay.Lay && sellWay != SellWay.Reject)
                {
                    //调接口：同步订单信息接口
                    SendOrderInfoRequest request = new SendOrderInfoRequest();
                    // The order sync runs only for ordinary sales by a member with a userId;
                    // exchanges and returns skip it. Every detail line becomes an order item, and
                    // both the paid total and the item total are the sum of real_amt.
                    request.saleNo = master.sheet_no;
                    request.cashNo = master.jh_no;
                    request.userId = vipInfoDalneNia.userId;
                    List<Orderitemlist> lsDetails = new List<Orderitemlist>();

                    if (SaleDetail != null)
                        SaleDetail.ForEach(x =>
                        {
                            lsDetails.Add(new Orderitemlist()
                            {
                                orderItemId = x.item_id.ToString(),
                                skuId = x.item_barcode.IsNullOrWhiteSpace() ? x.item_subno : x.item_barcode,
                                itemActualPaymentPrice = Utils.ToDecimal(x.real_amt),
                                price = Utils.ToDecimal(x.real_prc),
                                salePrice = Utils.ToDecimal(x.real_prc),
                                saleNum = Utils.ToDecimal(x.sub_qty),
                                recTime = master.oper_date
                            });
                        });
                    request.orderItemList = lsDetails.ToArray();
                    request.actualPaymentPrice = Utils.ToDecimal(SaleDetail.Sum(x => x.real_amt));
                    request.paymentPrice = Utils.ToDecimal(SaleDetail.Sum(x => x.real_amt)); //商品总金额。
                    List<Paylist> payList = new List<Paylist>();
                    List<pos_pay> pays_tt = new List<pos_pay>();

                    #region 按支付方式统计

                    // Payments, rounding rows included, are merged per pay way before mapping. For
                    // example, a sale paid twice by way "100" sends one entry with the summed
                    // amount.
                    var posPay2Way = pays.GroupBy(p => p.pay_way).Select(g => new { pay_way = g.Key, total_pay_amt = g.Sum(p => p.pay_amt) }).ToList();
                    foreach (var pp in posPay2Way)
                    {
                        pays_tt.Add(new pos_pay { pay_way = pp.pay_way, pay_amt = pp.total_pay_amt });
                    }
                    #endregion
                    foreach (pos_pay p in pays_tt)
                    {
                        string payIntegralRule = string.Empty;
                        // Pay ways map to payType codes: "100" to 13, "400" to 2, "500" to 1,
                        // "610" to 11, and any other way to 19.
                        switch (p.pay_way)
                        {
                            case "100":
                                payIntegralRule = "13";//现金
                                break;
                            case "400"://银联卡
                                payIntegralRule = "2";
                                break;
                            case "500"://微信
                                payIntegralRule = "1";
                                break;
                            case "610"://潮豆支付
                                payIntegralRule = "11";
                                break;
                            default:
                                payIntegralRule = "19";//其他
                                break;
                        }

                        payList.Add(new Paylist()
                        {
                            payType = payIntegralRule,
                            amount = Utils.ToDecimal(p.pay_amt)
                        });
                    }

                    request.payList = payList.ToArray();

                    var obj = bizDalneNiaApi.OrderInfo(request);
                    Log.WriteDebug(typeof(FrmPayNew), "同步销售订单返回值：" + JsonHelp.ToString(obj));

                    // On a failed sync, the freeze is revoked before returning, but only if an
                    // amount was frozen.
                    if (obj.success)
                        chaodou_integral = obj.data.score;
                    else
                    {
                        result.bResult = false;
                        result.errMsg = "【我店】会员订单同步失败：" + obj.msg;
                        if (cd_amt > 0)
                        {
                            bizDalneNiaApi.Revoke(new RevokeRequest()
                            {
                                saleNo = master.sheet_no,
                                cashNo = SysPara.Jh,
                                userId = vipInfoDalneNia.userId
                            });
                        }
                        return result;
                    }
                }

                #region 转小店赠送

                // Cards charged below. If a later card, the mall upload or the save fails, each is refunded.
                List<pos_pay> chargedPays = new List<pos_pay>();
                // Only "200" rows whose card number starts with "ZD" are charged through ZDUnitiy,
                // and the prefix is dropped before each call. A card joins chargedPays right after
                // its charge succeeds. If its receipt, integral or flow record then throws, that
                // card is refunded along with the earlier ones, any freeze is revoked and the save
                // stops.
                if (pays?.Count > 0)
                {
                    List<pos_pay> lstZDPay = pays.FindAll(p => p.pay_way == "200" && p.card_no.StartsWith("ZD"));
                    if (lstZDPay?.Count > 0)
                    {
                        string softName = ZDUnitiy.GetItemname();
                        foreach (pos_pay payNow in lstZDPay)
                        {
                            string _paycardno = payNow.card_no; //支付储值卡号
                            try
                            {
                                //去掉卡号前面的字符
                                if (_paycardno.IndexOf("ZD") != -1)
                                {
                                    _paycardno = payNow.card_no.Substring(2);
                                }
                                // The member lookup must succeed and return at least one record.
                                // The first record's spare_cash is written to the flow record as
                                // the balance before the charge, and balance minus amount as the
                                // balance after, e.g. 100 before a 30 charge logs 70 after.
                                BizResultPlus<ZDVipInfo> resultplus = ZDUnitiy.GetVipInfo(_paycardno, "");
                                if (resultplus.bResult)
                                {
                                    if ((resultplus.Lst?.Count ?? 0) > 0)
                                    {
                                        ZDVipInfo vipInfo = resultplus.Lst.FirstOrDefault();
                                        //储值卡扣款
                                        BizResult resultDK = ZDUnitiy.GetVipPayAmt(_paycardno, payNow.sheet_no, (decimal)payNow.pay_amt, DateTime.Now);
                                        if (!resultDK.bResult)
                                        {
                                            throw new Exception(softName + "会员扣款失败，卡号：" + _paycardno + ",原因：" + resultDK.errMsg);
                                        }
                                        chargedPays.Add(payNow);
                                        //生成小票
                                        ZDUnitiy.VipSaleSheet(_paycardno, payNow.sheet_no, (decimal)payNow.pay_amt, 0, DateTime.Now, "");
                                        string _softname = ZDUnitiy.GetSoftName();
                                        ZDUnitiy.VipIntegralAddDec(payNow.sheet_no, _paycardno, (decimal)payNow.pay_amt, 0, _softname + "扣款");

                                        //添加扣款消费记录
                                        ZDUnitiy.AddVipFlow(1, DateTime.Now, _paycardno, "SA", Utils.ToDecimal(vipInfo.spare_cash), (decimal)payNow.pay_amt, Utils.ToDecimal(vipInfo.spare_cash) - (decimal)payNow.pay_amt, "RMB",
                                            _softname + "扣款", payNow.sheet_no, vipInfo.card_type, SysPara.operId, 0, "");

                                    }
                                    else
                                    {
                                        throw new Exception(softName + "会员[" + _paycardno + "]不存在,扣款失败");
                                    }
                                }
                                else
                                {
                                    throw new Exception(resultplus.errMsg);
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(this.GetType(), softName + "会员[" + _paycardno + "]扣款失败，" + ex.Message);
                                result.errMsg = softName + "会员[" + _paycardno + "]扣款失败，" + ex.Message;
                                // Refunds strip the first two characters of card_no again,
                                // matching the "ZD" prefix that selected these rows.
                                chargedPays.ForEach(p => ZDUnitiy.GetVipRetSheet(p.card_no.Substring(2), p.sheet_no, (decimal)p.pay_amt, (decimal)p.pay_amt, 0));
                                if (vipInfoDalneNia != null && cd_amt > 0)
                                {
                                    bizDalneNiaApi.Revoke(new RevokeRequest()
                                    {
                                        saleNo = master.sheet_no,
                                        cashNo = SysPara.Jh,
                                        userId = vipInfoDalneNia.userId
                                    });
                                }
                                result.bResult = false;
                                return result;
                            }
                        }
                    }
                }

                #endregion 转小店赠送

                #region 如果设置了转小店销售单，并且是小店找回
                // The upload runs only when ZDSaleNo is set and ZDUnitiy.DBName contains
                // "bwshopmall". The whole sale becomes one item row under ZDSaleNo, with quantity
                // and price from GetQtyPrice and the header pay amount. It gets one pay row per
                // "ZD" card payment, or a single cash row "A" when there are none.
                if (!string.IsNullOrEmpty(SysPara.ZDSaleNo) && SysPara.ZDSaleNo.Trim() != "" && ZDUnitiy.DBName.Contains("bwshopmall"))
                {
                    string softName = ZDUnitiy.GetItemname();

                    try
                    {
                        //计算数量和单价
                        decimal sale_count = 0;
                        decimal sale_price = 0;
                        GetQtyPrice(SaleDetail, out sale_count, out sale_price);

                        List<saleitem> zdsaleitems = new List<saleitem>();
                        List<salepay> zdsalepays = new List<salepay>();
                        zdsaleitems.Add(new saleitem()
                        {
                            item_subno = SysPara.ZDSaleNo,
                            oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            sale_qnty = sale_count,
                            sale_price = sale_price,
                            sale_amount = master.pay_amt.Value,
                            shop_sheetno = master.sheet_no
                        });
                        List<pos_pay> lstZDPay = pays.FindAll(p => p.pay_way == "200" && p.card_no.StartsWith("ZD"));
                        if (lstZDPay?.Count > 0)
                        {
                            List<bi_payinfo> lstbipayinfo = new BizPay().GetPayName();
                            foreach (pos_pay payNow in lstZDPay)
                            {
                                string payway = GetZDPayWay(payNow);
                                string pay_way = payNow.pay_way;
                                var oldpaywayname = payNow.pay_way;
                                // old_pay_name takes the name that GetPayName lists for the row's
                                // pay way, and falls back to the pay way code itself.
                                var payInfo = lstbipayinfo.Find(p => p.pay_way == pay_way);
                                if (payInfo != null)
                                {
                                    oldpaywayname = payInfo.pay_name;
                                }
                                zdsalepays.Add(new salepay()
                                {
                                    oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                    pay_way = payway,
                                    old_pay_way_s = payNow.pay_way,
                                    old_pay_name = oldpaywayname,
                                    pay_amount = Utils.ToDecimal(payNow.pay_amt),
                                    shop_sheetno = master.sheet_no
                                });
                            }
                        }
                        else
                        {
                            zdsalepays.Add(new salepay()
                            {
                                oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                pay_way = "A",  //现金类型
                                old_pay_way_s = "100",
                                old_pay_name = "现金",
                                pay_amount = master.pay_amt.Value,
                                shop_sheetno = master.sheet_no
                            });
                        }
                        // The upload runs in the background with one retry, and a second failure
                        // is only logged, so the sale proceeds either way. The catch below handles
                        // exceptions raised while the rows are being built.
                        Task.Factory.StartNew(() =>
                        {
                            BizResult res = ZDUnitiy.ImPort(zdsaleitems, zdsalepays);
                            if (!res.bResult)
                            {
                                Log.WriteLog(this.GetType(), "上传销售数据到" + softName + "失败，单号：" + master.sheet_no + ",错误信息：" + res.errMsg + "," + "重试一次");
                                res = ZDUnitiy.ImPort(zdsaleitems, zdsalepays);
                                if (!res.bResult)
                                {
                                    Log.WriteLog(this.GetType(), "上传销售数据到" + softName + "失败，单号：" + master.sheet_no + ",错误信息：" + res.errMsg);
                                }
                            }
                        });
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), "上传销售到" + softName + "失败，" + ex.Message);
                        result.errMsg = "上传销售到" + softName + "失败，" + ex.Message;
                        chargedPays.ForEach(p => ZDUnitiy.GetVipRetSheet(p.card_no.Substring(2), p.sheet_no, (decimal)p.pay_amt, (decimal)p.pay_amt, 0));
                        if (vipInfoDalneNia != null && cd_amt > 0)
                        {
                            bizDalneNiaApi.Revoke(new RevokeRequest()
                            {
                                saleNo = master.sheet_no,
                                cashNo = SysPara.Jh,
                                userId = vipInfoDalneNia.userId
                            });
                        }
                        result.bResult = false;
                        return result;
                    }
                }
                #endregion

                List<pos_detail> posDeailDest = new List<pos_detail>();
                var posSpecDetail = new List<pos_spec_detail>();
                // For the Food trade, posDeailDest is a renumbered copy of the lines. Each
                // IsTJDBOnlyShowMain line is expanded into the rows from CreateSpecPagDetail,
                // repeated once per unit of |sub_qty|. Example: quantity 2 of a package with 3
                // rows gives 6 rows with running sheet_sort, while posSpecDetail keeps the 3
                // package rows once, under the main line's sheet_sort. Other lines are copied with
                // the next sheet_sort.
                if (SysPara.Trade == PosTrade.Food)
                {
                    if (SaleDetail?.Count > 0)
                    {
                        int sheet_sort = 1;
                        string viptype_no = string.Empty;
                        bool is_integral = false;
                        if (vipInfo != null)
                        {
                            viptype_no = vipInfo.viptype_no;
                            is_integral = vipInfo.is_integral == "1";
                        }
                        foreach (pos_detail pg in SaleDetail)
                        {
                            if (pg.IsTJDBOnlyShowMain)
                            {
                                var tjdbs = bizSale.CreateSpecPagDetail(Utils.ToIntEx(pg.item_id), pg.item_name, sellWay,
                                    pg.unit_type, SheetNo, viptype_no, is_integral, vipInfo);
                                if (tjdbs?.Any() == true)
                                {
                                    // The loop counts whole steps while below |sub_qty|, so a
                                    // fractional quantity such as 1.5 still repeats twice.
                                    for (int i = 0; i < Math.Abs(Utils.ToDecimal(pg.sub_qty)); i++)
                                    {
                                        foreach (pos_spec_detail t in tjdbs)
                                        {
                                            if (i == 0)
                                            {
                                                t.sheet_sort = pg.sheet_sort;
                                                t.sheet_no = SheetNo;
                                                // A blank unit_type on a package row defaults to
                                                // "A".
                                                if (Utils.ToStringEx(t.unit_type, true) == "") t.unit_type = "A";
                                                t.oper_date = pg.oper_date;
                                                posSpecDetail.Add(t);//仅展示主品间（主品+套餐内商品）
                                            }
                                            pos_detail sp = new pos_detail();
                                            sp.softid = SysPara.softid.ToStringEx();
                                            sp.sheet_no = SheetNo;
                                            sp.sheet_sort = sheet_sort;
                                            sp.oper_date = pg.oper_date;
                                            sp.pack_no = Utils.ToIntEx(t.pack_no);
                                            sp.item_id = t.item_id;
                                            sp.input_bar = t.input_bar;
                                            sp.sell_way = t.sell_way;
                                            sp.unit_type = t.unit_type;
                                            sp.unit_no = t.unit_no;
                                            sp.unit_pack = t.unit_pack;
                                            sp.sub_qty = t.sub_qty;
                                            sp.org_prc = t.org_prc;
                                            sp.real_prc = t.real_prc;
                                            sp.org_amt = t.org_amt;
                                            sp.real_amt = t.real_amt;
                                            sp.spec_type = t.spec_type;
                                            sp.spec_sheet = t.spec_sheet;
                                            sp.vip_integral = t.vip_integral;
                                            sp.sale_man = pg.sale_man;
                                            sp.ml_amt = t.ml_amt;
                                            sp.power_id = pg.power_id;
                                            sp.cost_prc = t.cost_prc;
                                            sp.cost_amt = t.cost_amt;
                                            sp.sale_memo = pg.sale_memo;
                                            sp.item_subno = t.item_subno;
                                            sp.item_name = t.item_name;
                                            sp.is_itemcs = t.is_itemcs;
                                            sp.is_print = t.is_print;
                                            sp.item_size = t.item_size;
                                            sp.cls_no = t.cls_no;
                                            sp.color_id = t.color_id;
                                            sp.cm_id = t.cm_id;
                                            sp.color_name = t.color_name;
                                            sp.cm_name = t.cm_name;
                                            sp.round_amt = t.round_amt;
                                            sp.tmpitem_flag = t.tmpitem_flag;
                                            sp.tmpitem_name = t.tmpitem_name;
                                            sp.item_flag = t.item_flag;
                                            sp.brand_no = t.brand_no;
                                            sp.oper_handle = t.oper_handle;
                                            sp.vip_prc = t.vip_prc;
                                            sp.item_barcode = t.item_barcode;
                                            sp.add_amt = t.add_amt;
                                            posDeailDest.Add(sp);
                                            sheet_sort++;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                pos_detail sp = Utils.CopyValue<pos_detail, pos_detail>(pg);
                                sp.sheet_sort = sheet_sort;
                                posDeailDest.Add(sp);
                                sheet_sort++;
                            }
                        }
                    }
                }
                // isSync is false when any line has a discount barcode, and the same flag is
                // passed to both saves.
                isSync = SaleDetail.Find(p => Utils.ToStringEx(p.zk_barcode, true) != "") == null ;//如果是折扣条码的单据则不立即上传

                if (SysPara.Trade == PosTrade.Food)
                {
                    // The payment list is fetched before saving. For the Food trade, the spec rows
                    // are passed with both the exchange sheet and the sale, and the exchange sheet
                    // gets ChangeDetail as both of its line sets.
                    var posPayment = bizSale.GetPayMentListInfo(Utils.ToIntEx(master.softid), master.sheet_no, Utils.ToStringEx((int)sellWay));
                    // The exchange return sheet is saved before the sale itself; the sale is saved
                    // only when it was.
                    if (cMaster != null && !string.IsNullOrEmpty(cMaster.sheet_no))
                        result = bizSale.AddFarm(cMaster, ChangeDetail, ChangeDetail, posSpecDetail, cpays, poison, isSync, null, null); //换购退货
                    if (cMaster == null || string.IsNullOrEmpty(cMaster.sheet_no) || result.bResult)
                        result = bizSale.AddFarm(master, SaleDetail, posDeailDest, posSpecDetail, pays, poison, isSync, posPayment, zkBarcodes);
                }
                else
                {
                    // Other trades save through bizSale.Add in the same order: the exchange sheet
                    // first, then the sale only if that worked.
                    var posPayment = bizSale.GetPayMentListInfo(Utils.ToIntEx(master.softid), master.sheet_no, Utils.ToStringEx((int)sellWay));
                    if (cMaster != null && !string.IsNullOrEmpty(cMaster.sheet_no))
                        result = bizSale.Add(cMaster, ChangeDetail, cpays, null, isSync); //换购退货
                  
                    if (cMaster == null || string.IsNullOrEmpty(cMaster.sheet_no) || result.bResult)
                        result = bizSale.Add(master, SaleDetail, pays, null, isSync, posPayment, null, zkBarcodes);
                }

                // If saving fails, the cards charged are refunded and any partner freeze is released
                // in the background before returning the failure.
                if (!result.bResult)
                {
                    chargedPays.ForEach(p => ZDUnitiy.GetVipRetSheet(p.card_no.Substring(2), p.sheet_no, (decimal)p.pay_amt, (decimal)p.pay_amt, 0));
                    Task.Factory.StartNew(() =>
                    {
                        if (vipInfoDalneNia != null && cd_amt > 0)
                        {
                            RevokeRequest rr = new RevokeRequest()
                            {
                                saleNo = master.sheet_no,
                                cashNo = SysPara.Jh,
                                userId = vipInfoDalneNia.userId

                            };
                            bizDalneNiaApi.Revoke(rr);

                        }
                    });
                    return result;
                }
                // The invoice QR code is requested when that option is on, or for a return when
                // RetMoenyToSheet is "1". A failed request is only logged, and the saved sale is
                // still returned as a success.
                if (isPrintInvoinceQrCode || (sellWay == SellWay.Reject && BizLocalSystem.RetMoenyToSheet == "1"))//开启了打印发票二维码
                {
                    Result result2 = bizSale.GetInvoiceLoginInfo(master.sheet_no);
                    Log.Debug($"发票数据上传,错误信息：{result2.errMsg},二维码地址：{result2.oResult}");
                    if (result2.bResult)
                    {
                        invoinceQrCode = Utils.ToStringEx(result2.oResult);
                    }
                }

                // From here on, this.result holds the saved result, so an exception in the print
                // section makes the catch return that success rather than the exception.
                this.result = result;
                bool isPrint = false;
                string printInfo = string.Empty;
                bool isOpenCash = false;
                bool isPrintBarcode = false;
                bool hasCashPay = false;
                // Only a real "100" payment counts as cash; the rounding rows also use "100" but
                // are excluded by their types "04" and "05". The IsOpenMoneyBox setting counts
                // every sale as a cash sale.
                if (pays?.Count > 0)
                {
                    foreach (pos_pay payItem in pays)
                    {
                        if (payItem.pay_way == "100" && payItem.pay_type != "04" && payItem.pay_type != "05")
                        {
                            hasCashPay = true;
                            break;
                        }
                    }
                }
                if (SysPara.Instance.setupMoneyBox.IsOpenMoneyBox)
                {
                    hasCashPay = true;
                }

                // The drawer stays shut in three cases: it is wired to the printer but no printer
                // is named; it is not wired to the printer and its port is "NONE"; or nothing was
                // paid in cash.
                if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName) && SysPara.Instance.setupMoneyBox.IsConPrinter)//防止所有通道打开钱箱
                {
                    isOpenCash = false;
                }
                else if (SysPara.Instance.setupMoneyBox.MoneyBoxPort.ToUpper() == "NONE" && !SysPara.Instance.setupMoneyBox.IsConPrinter)//防止所有通道打开钱箱
                {
                    isOpenCash = false;
                }
                else if (!hasCashPay)
                {
                    isOpenCash = false;
                }
                else
                {
                    isOpenCash = true;
                    printInfo = "打开钱箱";
                }


                //当设置了自动打印小票并且没有设置小票打印机时打印小票无效
                if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName) && string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.TDPrintName))
                {
                    // Receipt printing needs a printer name or TDPrintName, and also the IsPrint
                    // setting.
                    isPrint = false;
                }
                else
                {
                    if (!SysPara.Instance.setupPrintSet.IsPrint)
                    {
                        isPrint = false;
                    }
                    else
                    {
                        isPrint = true;
                        printInfo = "打印小票";
                    }
                }

                // Label printing needs IsLabelPrint plus both a label template and a label printer
                // name. printInfo keeps the last message set, so labels override the receipt text,
                // which overrides the drawer text.
                isPrintBarcode = SysPara.Instance.setupFoodSet.IsLabelPrint;

                if (string.IsNullOrWhiteSpace(SysPara.Instance.setupFoodSet.LabePrintMold) || string.IsNullOrWhiteSpace(SysPara.Instance.setupFoodSet.LabePrintName))
                { isPrintBarcode = false; }

                if (isPrintBarcode)
                {
                    printInfo = "打印标签";//打印会覆盖之前提示
                }

                // When nothing is to be printed or opened, the saved result is returned without
                // showing a wait dialog.
                if (!isPrint && !isOpenCash && !isPrintBarcode)
                {
                    return result;
                }
                // pay still holds the pos_pay built for the last grid row, so only that row's way
                // is checked. For "502", with IsPrintBWPay off and isVPayUseElectronTickt set, no
                // print or drawer step runs.
                if (pay != null && pay.pay_way == "502")
                {
                    //当是V付通电子小票的时候是打印友邦小票的时候那么只要关闭界面即可
                    if (!SysPara.Instance.setupPrintPageSet.IsPrintBWPay && isVPayUseElectronTickt)
                    {
                        //不显示
                        return result;
                    }
                    else
                    {
                        //都打印小票
                        printInfo = "打印小票";
                    }

                }

                // finish is reset before the watcher starts, and the watcher checks it once a
                // second. When finish becomes true, the wait dialog is closed. After 300 seconds
                // the watcher shows the timeout message on the UI thread, aborts thdPrint, sets
                // finish and closes the dialog; exceptions from BeginInvoke are swallowed.
                finish = false;
                frmwait = new FrmWait("正在" + printInfo + "...");
                Thread wc = new Thread(() =>
                {
                    DateTime dt = DateTime.Now.AddSeconds(300);
                    while (true)
                    {
                        if (finish)
                        {
                            CloseWait(frmwait);
                            break;
                        }
                        if (DateTime.Now > dt)
                        {
                            try
                            {
                                this.BeginInvoke(new ThreadStart(() =>
                                {
                                    MessageBoxEx.Show(this, printInfo + "超时，请检查设置");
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
                wc.Start();
                // Print runs on a background thread, so the modal wait dialog below can hold this
                // method until the watcher closes it.
                thdPrint = new Thread(() =>
                {
                    Print(isPrint, isOpenCash, isPrintBarcode, chaodou_integral, posDeailDest);
                });
                thdPrint.IsBackground = true;
                thdPrint.Start();
                frmwait.ShowDialog();
            }
            catch (Exception ex)
            {
                // Exceptions are logged. Before the sale is saved the caller gets a failure; after
                // it, the saved result.
                Log.WriteLog(typeof(FrmPayNew), ex);
                if (this.result == null)
                    result = new Result() { bResult = false, errMsg = ex.Message };
            }
            return result;

        }
    }
}
