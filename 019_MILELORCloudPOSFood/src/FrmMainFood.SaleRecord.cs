/*
 * Builds the records a food-sale checkout stores and sends. Vpay sends a scan-code payment or
 * refund through VPayController and logs the outcome. GetSaleMaster builds the sale header from
 * form state, and GetSaleDetail turns the dish controls in pnlSaleDetail into detail rows with
 * tastes, set-meal children and member points. GetPays adds cash, change and free-amount rows to
 * the form's pays list. These methods read shared form fields such as sheetNo, sellWay, saleDate,
 * dPayAmt, vipInfo and pays instead of taking parameters, so those fields must hold the current
 * sheet before any of them runs. On a return sheet (SellWay.销售退单), quantities, amounts, points and
 * taste surcharges are forced negative.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Pay.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pay.WPayNew;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Device;

namespace MILELOR.Cloud.POS.Food
{
    public partial class FrmMainFood : System.Windows.Forms.Form
    {
        /// <summary>
        /// 威支付
        /// </summary>
        /// <param name="operDate">操作时间</param>
        /// <param name="vpayAmt">支付金额</param>
        /// <param name="tmpPayable">支付成功后临时已支付</param>
        /// <param name="payId">支付成功后流水号</param>
        /// <returns></returns>
        Result Vpay(string operDate, decimal vpayAmt, ref decimal tmpPayable, ref string payId)
        {
            // The result starts as a failure with a generic message. Any path that never sets
            // bResult, such as a caught exception or a null reply from the controller, therefore
            // reports failure.
            var result = new Result();
            result.bResult = false;
            result.errMsg = "第三方支付支付失败";

            try
            {
                // payInfo supplies the merchant number and password. The password goes into the
                // key hash, and the number goes into both aVPayId and the order number.
                SetupPayInfo payInfo = BizPay.GetPayInfo();
                VpayBLL vpayBLL = new VpayBLL();
                VPayController vpayCtr = new VPayController();
                Random rd = new Random();
                VPayParam vpayParam = new VPayParam();
                vpayParam.aSoftId = Utils.ToStringEx(SysPara.softid);
                vpayParam.aVPayId = payInfo.bwPayNo;
                Log.WriteDebug("payInfo.bwPayNo" + payInfo.bwPayNo);
                // The key sent is the MD5 of the stored password placed between two fixed strings.
                // Changing either literal changes every key this method produces.
                string md5keystring = string.Format("{0}{1}{2}", "MILELOR", payInfo.bwPayPwd, "8848");
                vpayParam.aVPayKey = DEncrypt.GetMD5(md5keystring);
                vpayParam.branchNo = SysPara.BranchNo;
                vpayParam.branchName = BizBranchInfo.GetBranch_name(SysPara.BranchNo);
                vpayParam.posNo = SysPara.Jh;
                vpayParam.aUISkinName = "";
                vpayParam.aUILayoutStyle = "";
                int vpayid = vpayBLL.VpayGetPlatID();
                // The order number joins these parts in order: platform id, the GetVer channel
                // code, merchant number, branch number, a yyMMddHHmmss timestamp and a random
                // number from 10000 to 99998 (Random.Next's upper bound is exclusive). Outside the
                // food trade GetVer returns an empty string, so that part is empty. The random
                // tail makes two orders in the same second unlikely to share a number, but it does
                // not rule this out.
                vpayParam.orderNo = vpayid.ToString() + GetVer() + payInfo.bwPayNo + SysPara.BranchNo + System.DateTime.Now.ToString("yyMMddHHmmss") + rd.Next(10000, 99999).ToString();
                // The amount is sent in cents, so 12.34 becomes 1234. Any fraction of a cent is
                // handled by Utils.ToIntEx.
                vpayParam.amount = Utils.ToIntEx(vpayAmt * 100);

                // scanBarcode is a form field and must already hold the customer's scanned payment
                // code when Vpay is called.
                vpayParam.qRCode = scanBarcode;//付款码
                vpayParam.operId = SysPara.operId;
                vpayParam.operName = SysPara.operName;
                vpayParam.item_id = GetVer();
                vpayParam.Type = 0;
                vpayParam.operDate = operDate;
                // Type 0 means payment and 1 means refund; only the sale-return way switches it to
                // 1.
                if (sellWay == SellWay.销售退单)
                    vpayParam.Type = 1;
                // Pay way "503" selects interface type 1. That choice also decides which label,
                // third-party or the other name, appears in logs and in payId.
                vpayParam.intf_type = payWay == "503" ? 1 : 0;
                Log.WriteDebug("vpay.intf_type返回值:" + vpayParam.intf_type);
                // The same controller call serves payment and refund, chosen by Type. A null reply
                // skips every branch below and leaves the initial failure result.
                PayResultNew vpayResult = vpayCtr.VPayFormRefund(vpayParam);
                if (vpayResult != null)
                {
                    string pay_type_name = vpayResult.pay_type_name;
                    string thridPayName = vpayParam.intf_type == 1 ? "第三方支付(" + pay_type_name + ")" : "威支付(" + pay_type_name + ")";

                    // ret_code "1" means the gateway answered, and only then is pay_status
                    // checked. A code-1 reply whose status is not Success is a failure that
                    // carries ret_info.
                    if (vpayResult.ret_code == "1")//返回正确
                    {
                        if (vpayResult.pay_status == (int)VpaySaleFlag.Success)//支付成功
                        {
                            // Only a gateway-confirmed success writes a pos_t_vpay_sheet row
                            // linking sheetNo to the gateway order and platform numbers. The
                            // cashier-confirm branch below writes a log entry but no such row.
                            pos_t_vpay_sheet vpaySheet = new pos_t_vpay_sheet();
                            vpaySheet.softid = Model.SysPara.softid;
                            vpaySheet.flow_no = this.sheetNo;
                            vpaySheet.order_no = vpayResult.order_no;
                            vpaySheet.platorderno = vpayResult.pay_no;
                            vpaySheet.status_flag = Utils.ToStringEx(vpayResult.pay_status);
                            vpaySheet.pay_amt = vpayAmt;
                            vpaySheet.oper_date = DateTimeEx.GetNowLongDate;
                            vpaySheet.pay_way = Utils.ToStringEx(vpayResult.pay_type);
                            vpaySheet.tpc_no = vpayResult.tpc_no;
                            BizSale bizSale = new BizSale();
                            bizSale.AddVPayInfo(vpaySheet);//记录威支付信息
                            // tmpPayable and payId are ref outputs that are set only on success.
                            // On every failure path they keep whatever the caller passed in.
                            tmpPayable = vpayAmt;
                            result.bResult = true;
                            pos_log log = new pos_log { oper_type = Utils.ToStringEx((int)LogType.VPay), sheet_no = this.sheetNo, jh_no = SysPara.Jh, oper_id = SysPara.operId, oper_date = System.DateTime.Now, oper_txt = thridPayName + " 付款码:" + vpayResult.pay_code + "交易单号" + vpayResult.order_no + ",支付金额：" + vpayAmt };
                            BizLog.AddLog(log);
                            payId = thridPayName + "交易单号" + vpayResult.order_no;
                        }
                        else//支付失败
                        {
                            result.bResult = false;
                            result.errMsg = vpayResult.ret_info;
                            pos_log log = new pos_log { oper_type = Utils.ToStringEx((int)LogType.VPay), sheet_no = this.sheetNo, jh_no = SysPara.Jh, oper_id = SysPara.operId, oper_date = System.DateTime.Now, oper_txt = thridPayName + "付款失败:" + vpayResult.ret_info + " 付款码:" + vpayResult.pay_code + "交易单号" + vpayResult.order_no + ",支付金额：" + vpayAmt };
                            BizLog.AddLog(log);
                        }
                    }
                    else if (vpayResult.ret_code == "2")//人工确认成功
                    {
                        // ret_code "2" counts as paid after the cashier confirms. It sets the same
                        // outputs as a gateway success, and errMsg holds the confirmation text
                        // even though bResult is true.
                        tmpPayable = vpayAmt;
                        payId = thridPayName + "交易单号" + vpayResult.order_no;
                        result.bResult = true;
                        result.errMsg = "收银员人工确认成功";
                        pos_log log = new pos_log { oper_type = Utils.ToStringEx((int)LogType.VPay), sheet_no = this.sheetNo, jh_no = SysPara.Jh, oper_id = SysPara.operId, oper_date = System.DateTime.Now, oper_txt = "收银员人工确认成功：交易单号：" + vpayResult.order_no + ",付款码：" + vpayResult.pay_code + ",支付金额：" + vpayAmt };
                        BizLog.AddLog(log);
                    }
                    else if (vpayResult.ret_code == "3")//人工确认失败
                    {
                        // ret_code "3" means the cashier confirmed a failure. The outputs are left
                        // untouched, and only a log line records the order and payment code.
                        result.bResult = false;
                        result.errMsg = "收银员人工确认失败";
                        pos_log log = new pos_log { oper_type = Utils.ToStringEx((int)LogType.VPay), sheet_no = this.sheetNo, jh_no = SysPara.Jh, oper_id = SysPara.operId, oper_date = System.DateTime.Now, oper_txt = "收银员人工确认失败：交易单号：" + vpayResult.order_no + ",付款码：" + vpayResult.pay_code + ",支付金额：" + vpayAmt };
                        BizLog.AddLog(log);
                    }
                    else
                    {
                        // Any other ret_code is a failure reported with the gateway's own
                        // ret_info.
                        result.bResult = false;
                        result.errMsg = vpayResult.ret_info;
                        pos_log log = new pos_log { oper_type = Utils.ToStringEx((int)LogType.VPay), sheet_no = this.sheetNo, jh_no = SysPara.Jh, oper_id = SysPara.operId, oper_date = System.DateTime.Now, oper_txt = thridPayName + "付款失败:" + vpayResult.ret_info + " 付款码:" + vpayResult.pay_code + "交易单号" + vpayResult.order_no + ",支付金额：" + vpayAmt };
                        BizLog.AddLog(log);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the caller gets the default failure
                // result instead of an exception.
                Log.WriteLog(typeof(FrmMainFood), ex.ToString());
            }

            return result;
        }



        /// <summary>
        /// 获取渠道号
        /// </summary>
        /// <returns></returns>
        static string GetVer()
        {
            // Only the food trade has a channel code, "34". Market and every other trade get an
            // empty string, which then vanishes from order numbers and from item_id.
            string name = string.Empty;
            switch (SysPara.Trade)
            {
                case PosTrade.Market:
                    break;
                case PosTrade.Food:
                    name = "34";
                    break;
                default:
                    break;
            }

            return name;
        }

        /// <summary>
        /// 获取支付信息
        /// </summary>
        /// <returns></returns>
        List<PayInfo> GetPayInfos()
        {
            List<PayInfo> ret = new List<PayInfo>();


            // Maps each pos_pay row already in the form's pays list to a PayInfo with card, pay
            // way and amount. An empty list gives an empty result.
            foreach (pos_pay pos_pay in pays)
            {
                ret.Add(new PayInfo()
                {
                    CardNo = pos_pay.card_no,
                    PayType = pos_pay.pay_way,
                    Paid = Utils.ToDecimal(pos_pay.pay_amt)
                });

            }
            return ret;
        }

        /// <summary>
        /// 获取销售抬头信息
        /// </summary>
        /// <returns></returns>
        pos_master GetSaleMaster()
        {
            pos_master master = new pos_master();
            try
            {
                // All three header amounts (org_amt, pay_amt and real_amt) take dPayAmt, and
                // ml_amt is 0, so the header carries no separate discount figure.
                master.appr_flag = "0";
                // "01" is appended to the branch number, so the header's branch_no differs from
                // the SysPara.BranchNo used elsewhere in this class.
                master.branch_no = SysPara.BranchNo + "01";
                master.deal_no = SysPara.DealNo;
                master.jh_no = SysPara.Jh;
                master.ml_amt = 0;
                master.oper_id = SysPara.operId;
                // oper_txt holds today's date string, while oper_date takes the form's saleDate.
                master.oper_txt = DateTimeEx.GetNowDate;
                master.pay_amt = dPayAmt;
                master.sheet_no = sheetNo;
                master.softid = Utils.ToStringEx(SysPara.softid);
                master.vip_no = lblVipNo.Text;
                master.oper_date = saleDate;
                master.org_amt = dPayAmt;
                master.sheet_type = Utils.ToStringEx((int)sellWay);
                master.real_amt = dPayAmt;
                master.pos_memo = lblRemark.Text;
                master.posTrade = PosTrade.Food;
                master.desk_no = deskNo;
                // Direct return-to-stock sheets carry no original sheet; every other sell way
                // links orgsheetNo.
                master.org_sheet = sellWay == SellWay.直接退货入库 ? "" : orgsheetNo;
            }
            catch (Exception ex)
            {
                // Errors are logged, and the partly filled master is returned instead of thrown.
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
            return master;
        }

        /// <summary>
        /// 获取销售商品
        /// </summary>
        /// <param name="isKitchenPrint">是否是菜厨打印</param>
        /// <returns></returns>
        List<pos_detail> GetSaleDetail(ref List<pos_detailtaste> tastes, bool isKitchenPrint = false)
        {
            // j never changes and serves as the pack size of 1 for base-unit rows.
            int j = 1;
            List<pos_detail> details = new List<pos_detail>();
            // tastes is replaced with a new list on each call, so earlier taste rows are dropped.
            // The caller receives the new rows through the ref parameter.
            tastes = new List<pos_detailtaste>();
            pos_detail detail = null;
            MILELOR.Cloud.POS.Model.bi_item item = null;
            decimal s, integral_qty;
            s = 0;
            string unit_type = string.Empty;


            try
            {
                // Settings are read once before the loop. PosMustInputToItem and
                // PosMustInputItemNo decide where sale_man comes from, and ItemIntegral decides
                // which spec types earn points.
                string PosMustInputSaleNo = BizSystem.GetValue("PosMustInputSaleNo");//赋销售员是否必录

                string PosMustInputToItem = BizSystem.GetValue("PosMustInputToItem");//赋销售员到商品 1：赋销售员到商品
                string PosMustInputItemNo = BizSystem.GetValue("PosMustInputItemNo");//销售员到小票明细 1：赋销售到小票明细
                string ItemIntegral = BizSystem.GetValue("ItemIntegral");

                // Every control in the sale panel is visited, and controls that are not
                // UserItemFood are ignored. Each row is inserted at index 0, so the returned list
                // runs in reverse panel order.
                foreach (Control control in pnlSaleDetail.Controls)
                {
                    // specIntegral is reset for each control and defaults to allowing points.
                    bool specIntegral = true;
                    if (control is UserItemFood)
                    {
                        item = ((UserItemFood)control).itemInfo;

                        detail = new pos_detail();

                        #region 组合商品
                        // A row is built only for a set-meal parent (itemcs_flag "1" and
                        // isPrimary) or for an ordinary dish with no PrimaryId. Set-meal children
                        // get no row of their own; they are folded into the parent's detailcss
                        // further down.
                        if ((item.itemcs_flag == "1" && item.isPrimary) || (item.itemcs_flag == "0" && string.IsNullOrWhiteSpace(((UserItemFood)control).PrimaryId)))
                        {
                            if (sellWay == SellWay.销售退单)
                            {
                                // For returns the quantity is made negative on both the detail and
                                // the control, so the panel itself then holds a negative quantity.
                                // Later reads of item_qty, such as org_amt and the taste ranges,
                                // use that negative value. Because Math.Abs is applied first,
                                // repeated calls give the same result.
                                detail.sub_qty = -Math.Abs(((UserItemFood)control).item_qty);
                                ((UserItemFood)control).item_qty = -Math.Abs(((UserItemFood)control).item_qty);
                                detail.real_amt = -Math.Abs(((UserItemFood)control).sale_amt);
                            }
                            else
                            {
                                detail.sub_qty = ((UserItemFood)control).item_qty;
                                detail.real_amt = ((UserItemFood)control).sale_amt;
                            }
                            detail.item_flag = item.item_flag;
                            detail.input_bar = item.item_barcode;
                            detail.item_id = item.item_id;
                            // Kitchen tickets print the temporary name when tmpitem_flag is "1"
                            // and the name is non-empty. The sale record always keeps the catalog
                            // name and stores the temporary flag and name in their own fields.
                            if (isKitchenPrint)
                            {
                                string temItemFlag = ((UserItemFood)control).tmpitem_flag;
                                string temItemName = ((UserItemFood)control).tmpitem_name;
                                if (!string.IsNullOrEmpty(temItemName) && temItemFlag == "1")
                                    detail.item_name = temItemName;
                                else
                                    detail.item_name = item.item_name;
                            }
                            else
                            {
                                detail.item_name = item.item_name;
                                detail.tmpitem_flag = ((UserItemFood)control).tmpitem_flag;
                                detail.tmpitem_name = ((UserItemFood)control).tmpitem_name;
                            }
                            detail.item_subno = item.item_subno;
                            detail.ml_amt = 0;
                            detail.cls_no = item.cls_no;

                            // unit_type "A" is the base unit and uses sale_prc. Any other type
                            // uses big_saleprc, falling back to sale_prc times unit_factor when
                            // big_saleprc is zero or less. For example, sale_prc 5 and unit_factor
                            // 12 with no big price give 60.
                            if (((UserItemFood)control).unit_type == "A")
                            {
                                s = item.sale_prc;
                                detail.vip_prc = item.vip_prc;

                            }
                            else
                            {
                                s = item.big_saleprc <= 0 ? item.sale_prc * item.unit_factor : item.big_saleprc;
                                detail.vip_prc = item.big_vipprc;
                            }
                            detail.org_prc = s;
                            // org_amt is quantity times the list price s, while real_prc is the
                            // price on the control. The gap between org_amt and real_amt therefore
                            // shows any price change, and for returns item_qty is already negative
                            // here.
                            detail.org_amt = ((UserItemFood)control).item_qty * s;
                            detail.real_prc = ((UserItemFood)control).sale_prc;
                            // When either setting is "1", each dish takes the salesperson stored
                            // on its control. Otherwise the sheet-level saleMan applies to every
                            // row.
                            if (PosMustInputToItem == "1" || PosMustInputItemNo == "1")
                            {
                                detail.sale_man = ((UserItemFood)control).SaleMan;
                            }
                            else
                            {
                                detail.sale_man = saleMan;
                            }
                            // The sell way comes from the control's sale price, so a zero-priced
                            // dish on a normal sale is marked "C".
                            detail.sell_way = GetSell_way(((UserItemFood)control).sale_prc);
                            detail.sheet_no = this.sheetNo;
                            detail.sheet_sort = Utils.ToIntEx(((UserItemFood)control).Order);
                            detail.softid = Utils.ToStringEx(SysPara.softid);
                            detail.spec_type = ((UserItemFood)control).SpecType;
                            detail.spec_sheet = ((UserItemFood)control).SpecSheet;
                            detail.power_id = AuthOperId;
                            detail.is_itemcs = item.itemcs_flag;
                            detail.is_print = item.print_flag;
                            detail.item_size = ((UserItemFood)control).itemInfo.item_size;
                            unit_type = ((UserItemFood)control).unit_type;
                            // The base unit records pack 1, and the big unit records unit_factor.
                            // A unit_type other than "A" or "B" leaves unit_no and unit_pack
                            // unset, although the price above already used the big-unit branch.
                            if (unit_type == "A")
                            {
                                detail.unit_no = item.unit_no;
                                detail.unit_pack = j;
                            }
                            else if (unit_type == "B")
                            {
                                detail.unit_no = item.maxunit_no;
                                detail.unit_pack = item.unit_factor;
                            }
                            detail.unit_type = unit_type;



                            #region 积分

                            integral_qty = 0;

                            var spec_type = ((UserItemFood)control).SpecType;
                            // ItemIntegral "0" or an empty spec_type skips these checks and leaves
                            // points allowed. Mode "1" blocks spec types 00, 30, 31, 10, 40 and
                            // 50; mode "2" blocks 00, 10, 40 and 50; mode "3" blocks only 30 and
                            // 31. Any other mode value blocks nothing.
                            if (!string.IsNullOrWhiteSpace(spec_type) && ItemIntegral != "0")
                            {
                                if (ItemIntegral == "1")
                                {
                                    if ((spec_type == "00" || spec_type == "30" || spec_type == "31" || spec_type == "10" || spec_type == "40") || spec_type == "50")
                                    {
                                        specIntegral = false;
                                    }
                                }
                                else if (ItemIntegral == "2")
                                {
                                    if ((spec_type == "00" || spec_type == "10" || spec_type == "40") || spec_type == "50")
                                    {
                                        specIntegral = false;
                                    }
                                }
                                else if (ItemIntegral == "3")
                                {
                                    if ((spec_type == "30" || spec_type == "31"))
                                    {
                                        specIntegral = false;
                                    }
                                }
                            }


                            // Points are computed only for a member whose is_integral is "1";
                            // otherwise integral_qty stays 0. integralFlag requires both the
                            // control's own is_integral and the spec check above.
                            if (vipInfo != null && vipInfo.is_integral == "1")
                            {
                                decimal rate = item.integral_rate;
                                bool integralFlag = ((UserItemFood)control).is_integral && specIntegral;//是否积分 && 规格是否允许积分
                                // A rate of -1 hands the calculation to BizVipInfo.GetVipIntegral
                                // using the line's sale amount, and a -1 result from it becomes 0
                                // points.
                                if (rate == -1)
                                {
                                    if (integralFlag)
                                    {
                                        integral_qty = BizVipInfo.GetVipIntegral(item, vipInfo, ((UserItemFood)control).sale_amt);
                                        if (integral_qty == -1)
                                        {
                                            integral_qty = 0;
                                            if (rate > 0)
                                            {
                                                if (rate > 0 && rate < 1)
                                                {
                                                    var model = bizItemInfo.GetItemInfo(Utils.ToStringEx(item.item_id));
                                                    if (model != null)
                                                        rate = model.integral_rate;
                                                    Log.WriteLog(typeof(FrmMainFood), "积分率为小数," + rate);
                                                }
                                                integral_qty = rate <= 0 ? 0 : UtilityHandler.ToDecimalRound(((UserItemFood)control).sale_prc * ((UserItemFood)control).item_qty / rate, 2).Value;
                                                integral_qty = Math.Abs(rate <= 0 ? 0 : integral_qty);
                                                string logTxt = string.Format("商品ID：{0}，积分：{1}", ((UserItemFood)control).itemInfo.item_id, integral_qty);
                                                BizLog.AddLog(new pos_log { oper_type = Utils.ToStringEx((int)LogType.VipInfo), oper_txt = logTxt });
                                            }
                                        }
                                    }

                                }
                                else if (rate > 0)
                                {

                                    if (integralFlag)
                                    {
                                        // A rate between 0 and 1 is reloaded from the item catalog
                                        // through bizItemInfo and logged. If the reloaded rate is
                                        // zero or less, the line earns no points.
                                        if (rate > 0 && rate < 1)
                                        {
                                            var model = bizItemInfo.GetItemInfo(Utils.ToStringEx(item.item_id));
                                            if (model != null)
                                                rate = model.integral_rate;
                                            Log.WriteLog(typeof(FrmMainFood), "积分率为小数," + rate);
                                        }
                                        // Points are price times quantity divided by rate, rounded
                                        // to 2 places and made non-negative. For example, price
                                        // 18, quantity 2 and rate 10 give 3.6. The sign is applied
                                        // afterwards, when vip_integral is set.
                                        integral_qty = rate <= 0 ? 0 : UtilityHandler.ToDecimalRound(((UserItemFood)control).sale_prc * ((UserItemFood)control).item_qty / rate, 2).Value;
                                        integral_qty = Math.Abs(rate <= 0 ? 0 : integral_qty);
                                        string logTxt = string.Format("商品ID：{0}，积分：{1}", ((UserItemFood)control).itemInfo.item_id, integral_qty);
                                        BizLog.AddLog(new pos_log { oper_type = Utils.ToStringEx((int)LogType.VipInfo), oper_txt = logTxt });
                                    }
                                }

                            }
                            #endregion
                            // Return sheets store negative points and sales store positive points,
                            // whatever sign the calculation above produced.
                            detail.vip_integral = sellWay == SellWay.销售退单 ? -Math.Abs(integral_qty) : Math.Abs(integral_qty);
                            // memo is a form-wide string, so every row gets the same note with
                            // trailing semicolons removed.
                            detail.sale_memo = memo.TrimEnd(';');
                            detail.oper_date = saleDate;

                            #region 品牌，供应商

                            detail.brand_no = item.brand_no;
                            // Brand and supplier are looked up for each row, and sup_no receives
                            // the value returned by GetSupName.
                            detail.brand_name = DalBrand.GetBrandName(SysPara.softid, item.brand_no);
                            detail.sup_no = DalBrand.GetSupName(SysPara.softid, item.sup_no);


                            #endregion

                            #region 商品口味
                            if (((UserItemFood)control).tasteInfos != null && ((UserItemFood)control).tasteInfos.Count > 0)
                            {
                                foreach (bi_taste taste in ((UserItemFood)control).tasteInfos)
                                {
                                    // A taste with qty_dou "1" scales with the dish quantity; for
                                    // example, a surcharge of 2 on quantity 3 gives 6. Otherwise
                                    // the flat surcharge applies. The value is made positive first
                                    // and then negated for returns.
                                    decimal range = Math.Abs(taste.add_range);
                                    if (taste.qty_dou == "1") range = Math.Abs(((UserItemFood)control).item_qty * taste.add_range);
                                    tastes.Add(new pos_detailtaste()
                                    {
                                        add_range = sellWay == SellWay.销售退单 ? -Math.Abs(range) : range,
                                        qty_dou = taste.qty_dou,
                                        item_id = item.item_id,
                                        sheet_no = this.sheetNo,
                                        sheet_sort = ((UserItemFood)control).Order,
                                        softid = SysPara.softid,
                                        taste_no = taste.taste_no,
                                        taste_name = taste.taste_name,
                                        taste_type = taste.taste_type
                                    });
                                }
                            }
                            #endregion


                            #region 主商品
                            // For a set-meal parent, the whole panel is scanned again for
                            // non-parent controls with the same PrimaryId, and each becomes a
                            // pos_detailcs child. Children of other parents fail the id match and
                            // are skipped.
                            if (((UserItemFood)control).itemInfo.isPrimary)
                            {
                                string primaryId = ((UserItemFood)control).PrimaryId;
                                detail.detailcss = new List<pos_detailcs>();

                                foreach (Control primaryItem in pnlSaleDetail.Controls)
                                {
                                    if (primaryItem is UserItemFood)
                                    {
                                        if (!((UserItemFood)primaryItem).itemInfo.isPrimary)
                                        {
                                            if (((UserItemFood)primaryItem).PrimaryId == primaryId)
                                            {


                                                // From here to the end of the iteration, item refers
                                                // to the child, so any parent field must be read
                                                // before this block.
                                                item = ((UserItemFood)primaryItem).itemInfo;
                                                pos_detailcs css = new pos_detailcs();
                                                css.child_id = item.item_id;
                                                css.cost_prc = 0;
                                                css.cs_qty = ((UserItemFood)primaryItem).item_qty;
                                                css.sheet_no = this.sheetNo;
                                                // Children and their tastes take the parent's Order
                                                // as sheet_sort, which ties them to the parent's
                                                // detail row.
                                                css.sheet_sort = ((UserItemFood)control).Order;
                                                css.softid = SysPara.softid;
                                                css.item_name = item.item_name;
                                                css.item_subno = item.item_subno;
                                                css.chg_id = item.child_id;
                                                css.input_bar = item.item_barcode;

                                                // Only children with add_pri "1" carry their sale
                                                // price as an add-on, made negative for returns.
                                                // Other children leave add_range at its default.
                                                if (((UserItemFood)primaryItem).itemInfo.add_pri == "1")
                                                {
                                                    css.add_range = sellWay == SellWay.销售退单 ? -Math.Abs(((UserItemFood)primaryItem).itemInfo.sale_prc) : ((UserItemFood)primaryItem).itemInfo.sale_prc;
                                                }
                                                //主菜口味
                                                if (((UserItemFood)primaryItem).tasteInfos != null && ((UserItemFood)primaryItem).tasteInfos.Count > 0)
                                                {
                                                    foreach (bi_taste taste in ((UserItemFood)primaryItem).tasteInfos)
                                                    {
                                                        // The child's surcharge scales by the parent's
                                                        // quantity; the child's own taste objects keep their
                                                        // range.
                                                        decimal child_range;
                                                        if (taste.qty_dou == "1")
                                                            child_range = Math.Abs(((UserItemFood)control).item_qty * taste.add_range);
                                                        else
                                                            child_range = Math.Abs(taste.add_range);
                                                        // Child tastes go into the same flat tastes list,
                                                        // with the child's item_id but the parent's
                                                        // sheet_sort.
                                                        tastes.Add(new pos_detailtaste()
                                                        {
                                                            add_range = sellWay == SellWay.销售退单 ? -Math.Abs(child_range) : child_range,
                                                            qty_dou = taste.qty_dou,
                                                            item_id = item.item_id,
                                                            sheet_no = this.sheetNo,
                                                            sheet_sort = ((UserItemFood)control).Order,
                                                            softid = SysPara.softid,
                                                            taste_no = taste.taste_no,
                                                            taste_name = taste.taste_name,
                                                            taste_type = taste.taste_type
                                                        });
                                                    }
                                                }
                                                // Each child is inserted at index 0, so detailcss
                                                // lists children in reverse panel order.
                                                detail.detailcss.Insert(0, css);
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion

                            #region 其它操作用品

                            // Only scanWeight is packed into oper_handle, and only when it is
                            // true; otherwise the field stays an empty string.
                            detail.oper_handle = "";//以JSON存储的扩展字段，随小票传送
                            //其它操作用品值整合到 detail.oper_handle
                            if (((UserItemFood)control).scanWeight)
                            {
                                detail.oper_handle = JsonHelp.ToString<OperHandle>(BizCommonHelper.Instance.SealObject("scanWeight", Utils.ToStringEx(((UserItemFood)control).scanWeight)));
                            }
                            #endregion
                            details.Insert(0, detail);
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other builders here, this one rethrows after logging, so a failure
                // stops the caller instead of returning partial rows.
                Log.WriteLog(typeof(FrmMainFood), ex);
                throw;
            }
            return details;
        }

        /// <summary>
        /// 获取支付信息
        /// </summary>
        /// <returns></returns>
        List<pos_pay> GetPays()
        {
            //发生支付
            try
            {
                // Because && binds tighter than ||, the cash row is added in two cases: a positive
                // paid total on a normal sale, or a negative one on a return. Its amount comes
                // from txtPay's text, not from dPaidTotal. Rows are appended to the form's pays
                // list, so sheet_sort continues from the entries already there.
                if (dPaidTotal > 0 && sellWay == SellWay.销售出库 || dPaidTotal < 0 && sellWay == SellWay.销售退单)
                {
                    pays.Add(new pos_pay
                    {
                        card_no = string.Empty,
                        oper_date = saleDate,
                        pay_amt = Utils.ToDecimal(txtPay.Text),
                        pay_memo = string.Empty,
                        pay_type = "01",
                        pay_way = "100",
                        sheet_no = this.sheetNo,
                        sheet_sort = pays.Count + 1,
                        softid = Utils.ToStringEx(SysPara.softid),
                        trade_no = string.Empty
                    });
                }
                if (Utils.ToDecimal(lblChange.Text) > 0)
                {
                    decimal change = 0;//找零金额
                    // Whether change exists is decided by lblChange, but the amount comes from
                    // txtChange, negated so that it offsets the cash. For example, change of 5
                    // becomes a -5 row with pay type "00".
                    change = -Utils.ToDecimal(txtChange.Text);
                    string _change_type = "100";
                    if (!payWay.Equals("101") && Math.Abs(change) > 0)//外币无法算出剩余转本币数额，故外币找零，忽略零钱
                    {
                        pays.Add(new pos_pay
                        {
                            card_no = vipInfo == null ? string.Empty : vipInfo.vip_no,
                            oper_date = saleDate,
                            pay_amt = change,
                            pay_memo = string.Empty,
                            pay_type = "00",
                            pay_way = _change_type,
                            sheet_no = this.sheetNo,
                            sheet_sort = pays.Count + 1,
                            softid = Utils.ToStringEx(SysPara.softid),
                            trade_no = vipInfo == null ? string.Empty : vipInfo.vip_no
                        });
                    }

                }
                // A positive FreeAmt is recorded as pay type "02" under pay way "100", tagged with
                // the member number when a member is attached.
                if (FreeAmt>0)
                {
                    pays.Add(new pos_pay
                    {
                        card_no = vipInfo == null ? string.Empty : vipInfo.vip_no,
                        oper_date = saleDate,
                        pay_amt = FreeAmt,
                        pay_memo = string.Empty,
                        pay_type = "02",
                        pay_way = "100",
                        sheet_no = this.sheetNo,
                        sheet_sort = pays.Count + 1,
                        softid = Utils.ToStringEx(SysPara.softid),
                        trade_no = vipInfo == null ? string.Empty : vipInfo.vip_no
                    });
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, and the list is returned holding whatever rows were added
                // before the failure.
                Log.WriteLog(typeof(FrmMainFood), ex);
            }

            // The shared pays field itself is returned, so changes the caller makes to it are seen
            // by GetPayInfos and later calls.
            return pays;
        }

        /// <summary>
        /// 获取商品销售类型
        /// </summary>
        /// <returns></returns>
        string GetSell_way(decimal salePrice)
        {
            // A normal sale gives "A", or "C" when the price is zero; a return gives "B"; every
            // other sell way stays "A".
            string sell_way = "A";
            switch (sellWay)
            {
                case SellWay.销售出库:
                    if (salePrice == 0)
                        sell_way = "C";
                    else
                        sell_way = "A";
                    break;
                case SellWay.销售退单:
                    sell_way = "B";
                    break;
                default:
                    break;
            }
            return sell_way;
        }

        private void pnlAccounts_Paint(object sender, PaintEventArgs e)
        {
            // A red box sized to the measured text is drawn at (100, 150), and the label is
            // written at the same point, so box and text share a top-left corner.
            string text = "已经结账";
            Graphics g = e.Graphics;
            Font f = new Font("微软雅黑", 16);
            SizeF size = g.MeasureString(text, f);
            Rectangle r = new Rectangle(100, 150, Utils.ToIntEx(size.Width), Utils.ToIntEx(size.Height));
            Pen p = new Pen(Color.Red, 4);
            g.DrawRectangle(p, r);
            g.DrawString(text, f, Brushes.Red, new PointF(100, 150));
        }
    }
}
