/*
 * Handles the checkout side of the main sale form: finding a member from a scanned payment code,
 * checking that the order may go to payment, repricing sale lines for manual, whole-order and
 * group-member discounts, and turning the lines into pos_detail rows. All state lives on the
 * UserItemNew controls in SaleCard.pnlSaleDetail. The discount methods change each line's price or
 * sale_amt and call Update on it, then call SaleCard.StatisTotal(true), then call GetSaleDetail.
 * They return the rebuilt details with SaleCard.TotalAmt as the payable amount. GetSaleDetail
 * reads form fields such as sellWay, sheetNo, vipInfo and saleManId, and uses GetSell_way for each
 * row's sale-way code.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pub.DrawControl;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Pay.Model;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.Service;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Transfer.Model;
using MILELOR.Cloud.POS.DAL;
using Result = MILELOR.Cloud.POS.Model.Result;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainNew : FrmBase
    {
        #region 处理微信没有接入h5中的会员号的问题

        /// <summary>
        /// Finds a member in two lookups. The scanned code first yields a buyer id. That id yields
        /// a member record, whose vip_no then drives an exact-number search. The first result of
        /// that search goes to frm_GetVipNo. Any empty or failed step returns without a message, so
        /// the order stays without a member.
        /// </summary>
        private void VpaySetVip()
        {
            try
            {
                BizVipInfo bizVipInfo = new BizVipInfo();
                SetupPayInfo setupPayInfo = BizPay.GetPayInfo();
                VPayController vPayController = new VPayController();
                // The payment controller reads the QR code from scanBarcode, so that form field
                // must already hold the scanned value when this runs.
                VPayParam payparam = new VPayParam(0);
                payparam.qRCode = scanBarcode;
                PayResultNew payResult = vPayController.GetVWXOpenId(payparam, setupPayInfo.bwPayVer);
                // Only ret_code "1" with a non-blank buyer_id counts as a resolved buyer. Any
                // other reply leaves the method with no change.
                if (payResult?.ret_code == "1" && !string.IsNullOrWhiteSpace(payResult?.buyer_id))
                {
                    Result result = bizVipInfo.SelectVpayVip(payResult?.buyer_id);
                    if (result == null || !result.bResult)
                        return;
                    string str = Utils.ToStringEx(result.oResult);
                    if (string.IsNullOrWhiteSpace(str))
                        return;
                    List<vip_infoResult> ls = JsonHelp.ToObject<List<vip_infoResult>>(str);
                  
                    // The first lookup only maps the buyer id to a member number. The full member
                    // record passed on comes from this second query, which uses querType
                    // "vipNoEqual" and the first record's vip_no.
                    Result result2 = bizVipInfo.Select(new SechParam()
                    {
                        softid = SysPara.softid,
                        querType = "vipNoEqual",
                        querValue = ls[0].vip_no
                    });
                    if (result2 == null || !result2.bResult)
                        return;
                    string str2 = Utils.ToStringEx(result2.oResult);
                    if (string.IsNullOrWhiteSpace(str2))
                        return;
                    List<vip_infoResult> lsvipinfo = JsonHelp.ToObject<List<vip_infoResult>>(str2);
                    if (lsvipinfo == null || !lsvipinfo.Any())
                        return;
                    frm_GetVipNo(lsvipinfo[0]);
                }
                
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so a lookup failure never interrupts the
                // sale.
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        #endregion
        #region 收款

        /// <summary>
        /// Runs the pre-payment checks in a fixed order and shows a message for the first blocking
        /// one. The checks are: an order made only of an unknown item, an empty order, a negative
        /// total, and zero-amount discountable lines. A negative total sets flag to false but the
        /// later checks still run. As a result the zero-amount password prompt can still appear
        /// before false is returned.
        /// </summary>
        private bool IsValidPay()
        {
            #region   未知商品处理
            var itemCount = GetChildControls<UserItemNew>(this.SaleCard.pnlSaleDetail).Count;
            // Lines with item_flag "05" are matched here. The block below fires only when such a
            // line is the sole line. For example, one "05" line with the switch on is rejected,
            // while two lines where one is "05" pass this check.
            var unknowItems = GetChildControls<UserItemNew>(this.SaleCard.pnlSaleDetail).Where(item => item.itemInfo.item_flag == "05").ToList();
            //有未知商品，且设置跳出未知商品提示框
            if (unknowItems.Any() && itemCount == 1 && SysPara.Instance.orderSetConfig.UnkonwDoneOrderSwitch)
            {
                frm_ShowMessage("订单中无实际销售的商品！");
                this.txtBarcode.Clear();
                this.txtBarcode.Focus();
                return false;
            }
            #endregion

            #region 主题
            var theme = BizTheme.SelectActivityTheme();
            // isQiu is true when the active theme's payTypeJson lists payNo "003". It only decides
            // whether an allowed zero-amount line must also pass the password check.
            var isQiu = JsonHelp.ToObject<List<PayType>>(theme.payTypeJson).Any(p => p.payNo == "003");
            #endregion
            var flag = GetChildControls<UserItemNew>(this.SaleCard.pnlSaleDetail).Count > 0;
            if (!flag)
            {
                frm_ShowMessage("请录入商品");
                return flag;
            }

            // CalTotalMoney must return at least zero. A total of exactly zero passes here and is
            // handled by the zero-amount checks below.
            var settlementCompleted = this.CalTotalMoney() >= 0;
            if (!settlementCompleted)
            {
                flag = false;
                frm_ShowMessage("应收款为负，请检查商品");
            }
            var pnlItems = GetChildControls<UserItemNew>(this.SaleCard.pnlSaleDetail);
            // Only lines with sale_amt 0 that are also discountable (zk_flag "1") count here.
            // Zero-amount lines that cannot be discounted never trigger the checks below.
            var zero_item = pnlItems.Where(p => p.sale_amt == 0 && p.itemInfo.zk_flag == "1");
            if (zero_item.Count() >= 1)
            {
                // With zero-amount orders disallowed, any such line blocks payment. With them
                // allowed, a password check with code "30" is required only while isQiu is true.
                if (SysPara.Instance.orderSetConfig.AllowZeroItemOrderSwitch == false)
                {
                    frm_ShowMessage("应收款为0，请检查商品");
                    return false;
                }
                else if (isQiu)
                {
                    if (!this.IsPasswordCheck<UserItemNew>("30", this.SaleCard.pnlSaleDetail))
                    {
                        return false;
                    }
                }
            }
            else
            {
                //受电推送的订单也要处理
                if (SysPara.Instance.orderSetConfig.AllowZeroItemOrderSwitch == false)
                {
                    // When no zero-amount discountable line is on the panel, the card's
                    // dyGzkm_item collection gets the same treatment. A non-empty collection
                    // blocks payment when zero-amount orders are off, and requires the password
                    // when they are on and isQiu is true.
                    var dgzkm = SaleCard.dyGzkm_item;
                    if (dgzkm.Count() > 0)
                    {
                        frm_ShowMessage("应收款为0，请检查商品");
                        return false;
                    }
                }
                else
                {
                    var dgzkm = SaleCard.dyGzkm_item;
                    if (dgzkm.Any() && isQiu)
                    {
                        if (!this.IsPasswordCheck<UserItemNew>("30", this.SaleCard.pnlSaleDetail))
                        {
                            return false;
                        }
                    }
                }
            }

            return flag;
        }
        #endregion
        #region 设置折扣

        /// <summary>
        /// Rate and type of the last discount applied with bakDis set. Calls without bakDis leave
        /// them unchanged.
        /// </summary>
        private decimal Alldisrebate { get; set; }
        private DisType AlldisType { get; set; }
        /// <summary>
        /// Applies a manual discount to every eligible line in two passes. The first pass reprices
        /// each line by disType: cancel, reapply, price rate or discount rate. The second pass
        /// handles fixed amounts. YHAmt spreads FrmPayNew.disAmtNew over lines in proportion to
        /// their amounts. Price moves the rounding difference onto the last line so the lines add
        /// up to disAmtNew. Totals are then recalculated and returned with the rebuilt details.
        /// </summary>
        private FrmPayNew.DiscountItemInfo frm_ItemDiscount(DisType disType, decimal disrebate,
            List<OrderItemControl> _ItemControl, bool bakDis = false)
        {
            if (bakDis)
            {
                Alldisrebate = disrebate;
                AlldisType = disType;
            }
            #region[（系统配置）商品不参与折扣按钮]

            // IsMoreDiscount is read once per call. Value "1" skips lines already below org_prc.
            // Value "2" makes ZP sales apply the rate to org_prc instead of the current sale_prc.
            string notChgDisStyle = BizSystem.GetValue(SysIds.IsMoreDiscount, false);

            #endregion
            foreach (UserItemNew item in this.SaleCard.pnlSaleDetail.Controls.OfType<UserItemNew>())
            {
                decimal org_prc = item.org_prc;
                decimal sale_prc = item.sale_prc;

                // Set items and lines carrying a zkm object are never touched by manual discounts.
                if (item.itemInfo.itemcs_flag == "1")//套装品不能参与手工折扣 退出
                {
                    continue;
                }
                if (item.zkm != null)
                {
                    continue;
                }
                // A zero-amount gift line is skipped, unless its SpecType is "31". That is the
                // mark the rate branch below sets, so a line taken to zero by an earlier discount
                // still takes part.
                if (item.sale_amt == 0 && item.IsItemGive && item.SpecType != "31")// 赠品
                {
                    continue;
                }
                // When the "1" setting is on and a line is already below its original price,
                // that line is skipped and keeps its price. A fixed-amount reduction is exempt
                // from this check.
                if (disType != DisType.CancelDis && disType != DisType.None)
                {
                    if (sale_prc < org_prc)
                    {
                        //（系统配置）商品不参与折扣按钮
                        if (notChgDisStyle == "1" && disType != DisType.YHAmt)
                        {
                            continue;
                        }
                    }
                }
                // Only discountable lines (zk_flag "1") are repriced or updated. Other lines keep
                // their price but still count in StatisTotal.
                if (item.itemInfo.zk_flag == "1")
                {
                    if (disType == DisType.CancelDis)//取消打折
                    {
                        var enSalePrice = new SalePriceRet();
                        // Cancelling recomputes the price from scratch with BizPrice.GetSalePrice.
                        // The inputs are the form's sheetNo, vipType, isIntegral and vipInfo, so
                        // member pricing comes back rather than the plain original price.
                        enSalePrice = BizPrice.GetSalePrice(item.itemInfo, sheetNo, item.unit_type, vipType, isIntegral, 0, vipInfo);

                        decimal price = Utils.ToDecimal(enSalePrice.Price);
                        BizPrice.ChangePrice(item, price);

                        // 删除打折形式
                        string memo = string.IsNullOrEmpty(item.item_demo) ? "" : item.item_demo.Trim();
                        // Removes the entries GetMemo appended and keeps any other text. For
                        // example, "A,整单打折(优惠金额):10,本条优惠:4" splits into three parts and becomes
                        // "A". A memo without "整单打折" is only trimmed.
                        if (memo != "" && memo.Contains("整单打折"))
                        {
                            List<string> memos = memo.Split(',').ToList();
                            memos = memos.Where(k => !k.StartsWith("整单打折") && !k.StartsWith("本条优惠")).ToList();
                            memo = string.Join(",", memos);
                        }
                        item.item_demo = memo;
                        // Clearing the "31" mark makes the line count as undiscounted again. The
                        // gift-skip and integral rules treat it as a normal line from then on.
                        if (item.SpecType == "31")
                        {
                            item.SpecType = "";
                        }
                    }
                    else if (disType == DisType.None)
                    {
                        // DisType.None reapplies the line's current sale_prc through
                        // BizPrice.ChangePrice. The exception is setting "2" during ZP, where the
                        // line falls back to org_prc.
                        if (notChgDisStyle == "2" && sellWay == SellWay.ZP)
                            BizPrice.ChangePrice(item, item.org_prc);
                        else
                            BizPrice.ChangePrice(item, item.sale_prc);
                    }
                    else if (disType == DisType.Price)
                    {
                        // A Price discount scales the current price, for example 20.00 × 0.9 =
                        // 18.00. Unlike the rate branch, it does not mark the line with SpecType
                        // "31".
                        BizPrice.ChangePrice(item, item.sale_prc * disrebate);
                    }
                    else if (disType != DisType.YHAmt)//折扣按钮
                    {
                        // 货款
                        if (notChgDisStyle == "2" && sellWay == SellWay.ZP)
                            BizPrice.ChangePrice(item, (item.org_prc * disrebate));
                        else
                            BizPrice.ChangePrice(item, (item.sale_prc * disrebate));

                        item.SpecType = "31";
                    }

                    item.Update();
                }
            }



            // Number of panel controls. The Price branch counts it down per line to find the last
            // line.
            int count = this.SaleCard.pnlSaleDetail.Controls.Count;

            // The target amount comes from FrmPayNew.disAmtNew for Price and YHAmt. For every
            // other type it is zero, so the second pass does nothing.
            decimal disAmtNew = disType == DisType.Price ? FrmPayNew.disAmtNew : 0;

            if (disType == DisType.YHAmt)//固定金额其一
            {
                disAmtNew = FrmPayNew.disAmtNew;
            }

            //整单打折金额特殊处理
            decimal detailAmt = 0;
            UserItemNew item1 = null;
            // The YHAmt pool has its own filter. It skips set items and zero-amount lines not
            // marked "31", and keeps only discountable lines. Lines with a zkm object are not
            // filtered out here.
            if (disType == DisType.YHAmt)
            {
                var items = new List<UserItemNew>();
                foreach (UserItemNew item in this.SaleCard.pnlSaleDetail.Controls.OfType<UserItemNew>())
                {
                    if (item.itemInfo.itemcs_flag == "1")
                    {
                        continue;
                    }
                    if (item.sale_amt == 0 && item.SpecType != "31")
                    {
                        continue;
                    }
                    if (item.itemInfo.zk_flag == "1")
                    {
                        items.Add(item);
                    }
                }
                decimal sum = items.Sum(p => p.sale_amt);
                decimal  disc = disAmtNew;
                // With a pool total of zero nothing is allocated and no memo is written.
                if (sum != 0)
                {
                    // A fixed amount equal to the pool total zeroes every line. Each memo records
                    // the whole order amount and the line's full former amount.
                    if (disAmtNew == sum)
                    {
                        foreach (var p in items)
                        {
                            GetMemo(p, disc, p.sale_amt);
                            p.sale_amt = 0;
                            p.Update();
                        }
                    }
                    else
                    {
                        // Each line's share is amount × (discount / pool total), rounded through
                        // Utils.ToStringAmtEx, and disAmtNew keeps what remains. For example,
                        // lines of 30 and 70 with a discount of 10 give shares of 3 and 7 and a
                        // remainder of 0.
                        decimal bili = disAmtNew / sum;
                        decimal total = 0;
                        List<decimal> newamt = new List<decimal>();
                        foreach (var p in items)
                        {
                            var prc = p.sale_amt * bili;
                            prc = Utils.ToDecimal(Utils.ToStringAmtEx(prc));
                            newamt.Add(prc);
                            disAmtNew -= prc;
                        }
                        // Rounding up can hand out more than the discount, leaving a negative
                        // remainder. That surplus is taken back from shares starting at the first
                        // line. A share can drop to zero before the rest comes off the next one.
                        if (disAmtNew < 0)
                        {
                            for (int i = 0; i < newamt.Count; i++)
                            {
                                if (disAmtNew < 0)
                                {
                                    if (newamt[i] + disAmtNew >= 0)
                                    {
                                        newamt[i] = newamt[i] + disAmtNew;
                                        disAmtNew = 0;
                                        break;
                                    }
                                    if (newamt[i] + disAmtNew < 0)
                                    {
                                        disAmtNew += newamt[i];
                                        newamt[i] = 0;
                                    }
                                }
                            }
                        }
                        //如果价格优惠不完
                        if (disAmtNew > 0)
                        {
                            // A positive remainder, cuo, is handed out from the first line onward.
                            // Each line takes its share plus as much of cuo as its remaining
                            // amount allows. Once cuo reaches zero, later lines take just their
                            // own share.
                            decimal cuo = disAmtNew;
                            int index = 0;
                            foreach (var p in items)
                            {
                                decimal itemdisc = newamt[index];
                                if (cuo > 0)
                                {
                                    // A line whose remaining amount exactly equals cuo takes the
                                    // whole remainder and ends at zero.
                                    if (p.sale_amt - itemdisc >= cuo)
                                    {
                                        GetMemo(p, disc, itemdisc + cuo);
                                        p.sale_amt = p.sale_amt - itemdisc - cuo;
                                        cuo = 0;
                                        p.Update();
                                    }
                                    else if (p.sale_amt - itemdisc < cuo)
                                    {
                                        // A line whose share already exceeds its amount gets
                                        // neither a change nor a memo in this branch.
                                        if (p.sale_amt - itemdisc >= 0)
                                        {
                                            decimal chadif = p.sale_amt - itemdisc;
                                            GetMemo(p, disc, itemdisc + chadif);
                                            p.sale_amt = p.sale_amt - itemdisc - chadif;
                                            cuo = cuo - chadif;
                                            p.Update();
                                        }
                                    }
                                }
                                else if (cuo == 0)
                                {
                                    GetMemo(p, disc, itemdisc);
                                    p.sale_amt = p.sale_amt - itemdisc;
                                    p.Update();
                                }
                                index++;
                            }
                        }
                        else if (disAmtNew == 0)//正好处理完
                        {
                            // An exact allocation applies each share as it is. Using the 30/70
                            // example, the lines end at 27 and 63 with memos of 3 and 7.
                            int index2 = 0;
                            foreach (var p in items)
                            {
                                decimal itemdisc = newamt[index2];
                                p.sale_amt = p.sale_amt - itemdisc;
                                GetMemo(p, disc, itemdisc);
                                index2++;
                                p.Update();
                            }
                        }
                    }
                }
            }
            else if (disAmtNew != 0 && disType == DisType.Price && disrebate!=1)
            {
                foreach (UserItemNew item in this.SaleCard.pnlSaleDetail.Controls.OfType<UserItemNew>())
                {
                    count--;
                    detailAmt += Utils.ToDecimal(Utils.ToStringAmtEx(item.sale_amt));
                    if (count == 0) item1 = item;
                }
                if (count == 0 && item1 != null)
                {
                    if (detailAmt < disAmtNew)
                        item1.sale_amt = item1.sale_amt + Math.Abs(detailAmt - disAmtNew);
                    else
                        item1.sale_amt = item1.sale_amt - Math.Abs(detailAmt - disAmtNew);
                    item1.Update();
                }
            }
            // Totals must be recalculated before GetSaleDetail and TotalAmt are read, or the
            // result would show pre-discount amounts.
            SaleCard.StatisTotal(true);
            var discountInfo = new FrmPayNew.DiscountItemInfo()
            {
                details = GetSaleDetail(),
                disPay = this.SaleCard.TotalAmt,
                disType = disType
            };

            return discountInfo;
        }

        /// <summary>
        /// Appends the whole-order amount (zkyh) and this line's share (itemyh) to the line memo,
        /// comma-separated when a memo already exists. The cancel branch of frm_ItemDiscount strips
        /// exactly these entries. When called off the UI thread, it re-runs itself through Invoke
        /// on the control.
        /// </summary>
        private void GetMemo(UserItemNew item,decimal zkyh,decimal itemyh)
        {
            try
            {
                if (item.InvokeRequired)
                {
                    item.Invoke(new ThreadStart(() =>
                    {
                        GetMemo(item, zkyh, itemyh);
                    }));
                }
                else
                {
                    if (string.IsNullOrEmpty(item.item_demo) || item.item_demo.Trim() == "")
                    {
                        item.item_demo = string.Format("整单打折(优惠金额):{0},本条优惠:{1}", zkyh, itemyh);
                    }
                    else {
                        item.item_demo = item.item_demo + string.Format(",整单打折(优惠金额):{0},本条优惠:{1}", zkyh, itemyh);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        #endregion

        #region 群友价处理

        /// <summary>
        /// Applies group-member prices for QyjVipType. Each line is priced with BizPrice.GetQYJ,
        /// and the price is lowered only when the lookup succeeds and the group price is below the
        /// current sale_prc. Changed lines get SpecType "11" and a share-type log entry. Exceptions
        /// log only the message, and the method still returns the details and total as they stand.
        /// </summary>
        private FrmPayNew.DiscountItemInfo frmPay_SetQWJ(string QyjVipType, string QyjName,
            List<OrderItemControl> _ItemControl)
        {
            try
            {
                string notChgDisStyle = BizSystem.GetValue(SysIds.IsMoreDiscount, false);//[（系统配置）商品不参与折扣按钮]
                foreach (UserItemNew item in this.SaleCard.pnlSaleDetail.Controls.OfType<UserItemNew>())
                {
                    decimal org_prc = item.org_prc;
                    decimal sale_prc = item.sale_prc;
                    // Skipped lines are those with a zkm object, zero-amount lines not marked
                    // "31", and, with setting "1", lines already below org_prc. Set items and
                    // non-discountable lines are not filtered here.
                    if (item.zkm != null)
                    {
                        continue;
                    }
                    if (item.sale_amt == 0 && item.SpecType != "31")// 赠品
                    {
                        continue;
                    }
                    if (sale_prc < org_prc)
                    {
                        //（系统配置）商品不参与折扣按钮
                        if (notChgDisStyle == "1")
                        {
                            continue;
                        }
                    }
                    SalePriceRet qyj = BizPrice.GetQYJ(item.itemInfo, sheetNo, item.unit_type, QyjVipType);
                    if (qyj.bResult && sale_prc > qyj.Price)
                    {
                        BizPrice.ChangePrice(item, Utils.ToDecimal(qyj.Price));
                        item.SpecType = "11";
                        BizLog.AddLog(new pos_log()
                        {
                            item_id = item.itemInfo.item_id,
                            sheet_no = sheetNo,
                            oper_txt = string.Format("{0}[群友价]{1}[会员类别]{2}", QyjName, item.sale_prc, QyjVipType),
                            oper_type = Utils.ToStringEx((int)UserLogType.分享)
                        });
                    }

                    // Update runs for every line that reached this point, whether or not its price
                    // changed.
                    item.Update();
                }

                this.SaleCard.StatisTotal(true);
            }
            catch (Exception exception)
            {
                Log.WriteLog(typeof(FrmMain), exception.Message);
            }
            // disType is not set on this result, unlike the manual discount path.
            return new FrmPayNew.DiscountItemInfo()
            {
                details = GetSaleDetail(),
                disPay = this.SaleCard.TotalAmt
            };
        }
        #endregion

        #region 切庄铺

        /// <summary>
        /// Returns the card's current total. Any discount already applied is included, since the
        /// discount methods refresh TotalAmt.
        /// </summary>
        private decimal frm_GetDiscountPayEventHander()
        {
            return this.SaleCard.TotalAmt;
        }
        #endregion

        #region 整单信息

        /// <summary>
        /// Builds one pos_detail per sale line with amounts, barcode, unit, salesperson, integral
        /// and memo. Each row is inserted at index 0, so rows come out in reverse panel order.
        /// Integral log entries are collected and written in one call after the loop. An exception
        /// logs and returns only the rows built so far, without those logs.
        /// </summary>
        private List<pos_detail> GetSaleDetail(string fetch_sheetNo = "")
        {
            int unit = 1;

            List<pos_detail> details = new List<pos_detail>();
            try
            {
                pos_detail detail = null;
                bi_item item = null;
                decimal beforeDisAmt, curItemDisAmt;
                curItemDisAmt = 0;
                string unitType = string.Empty;

                string itemOrUnit = BizSystem.GetValue(SysIds.PosMustInputSaleNo, false);
                string gMan = BizSystem.GetValue(SysIds.PosMustInputToItem, false);
                string uMan = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);

                // ItemIntegral decides which SpecType values lose integral, per the options in the
                // comment. Value "0" keeps integral for every type.
                string integrals = BizSystem.GetValue(SysIds.ItemIntegral, false); //0-全部1-无打折无促销商品可积分2-无打折无指定商品可积分3-优惠商品不能积分
                var pos_logs = new List<pos_log>();
                foreach (UserItemNew item1 in SaleCard.pnlSaleDetail.Controls.OfType<UserItemNew>())
                {
                    bool isItegral = true; //是否允许积分

                    item = item1.itemInfo;

                    detail = new pos_detail
                    {
                        allowZK = item.zk_flag == "1",
                        IsItemGive = item1.IsItemGive,
                        add_amt=item1.add_amt,
                        sale_memo = item1.sale_memo,
                        sale_prc1=item1.sale_prc1
                    };
                    // A zero-amount gift not marked "31" cannot be discounted in the detail. Its
                    // integral is still worked out below.
                    if (item1.sale_amt == 0 && item1.SpecType != "31")// 处理赠品 如果是跳转过来的赠品需要积分
                    {
                        detail.allowZK = false;
                    }
                    // Refunds force quantity and amount negative. The line's own item_qty is also
                    // made negative on the control, so the panel shows the refund sign after this
                    // call.
                    if (sellWay == SellWay.Refund)
                    {
                        detail.sub_qty = -Math.Abs(item1.item_qty);
                        item1.item_qty = -Math.Abs(item1.item_qty);
                        detail.real_amt = -Math.Abs(item1.sale_amt);
                    }
                    else
                    {
                        detail.sub_qty = item1.item_qty;
                        detail.real_amt = item1.sale_amt;
                    }
                    // A scanned barcode wins. Otherwise the barcode for the line's unit is used,
                    // or item_subno when that barcode is blank.
                    if (string.IsNullOrEmpty(item.scan_barcode))
                    {
                        detail.input_bar = item1.unit_type == "B" ? item.big_barcode : item.item_barcode;
                        if (string.IsNullOrWhiteSpace(detail.input_bar))
                        {
                            detail.input_bar = item.item_subno;
                        }
                    }
                    else
                    {
                        detail.input_bar = item.scan_barcode;
                    }

                    detail.item_id = item.item_id;
                    detail.item_name = item.item_name;
                    detail.item_subno = item.item_subno;
                    detail.cls_no = item.cls_no;
                    detail.brand_no = item.brand_no;
                    detail.ml_amt = 0;
                    detail.item_barcode = item1.unit_type == "B" ? item.big_barcode : item.item_barcode;
                    // curItemDisAmt is the undiscounted price per sold unit. Small units and set
                    // items use sale_prc. Big units use big_saleprc, or sale_prc × unit_factor
                    // when big_saleprc is not positive; for example 2.50 × 12 = 30.00.
                    if (item1.unit_type == "A")
                    {
                        curItemDisAmt = item.sale_prc;
                        detail.vip_prc = item.vip_prc;
                    }
                    else
                    {
                        if (item.itemcs_flag == "1")
                        {
                            curItemDisAmt = item.sale_prc;
                            detail.vip_prc = item.vip_prc;
                        }
                        else
                        {
                            curItemDisAmt = item.big_saleprc <= 0 ? item.sale_prc * item.unit_factor : item.big_saleprc; ;
                            detail.vip_prc = item.big_vipprc;
                        }
                    }
                    // With IsWeightCodeOrgPri on, an 18-character scanned code starting with the
                    // weighing or counting prefix takes the item's sale_prc as original price.
                    // This applies to shoe, VShoe and Anti trades. The prefixes default to "22"
                    // and "25" when unset. The line's own org_prc is used instead when checksum
                    // checking is on and the code fails it.
                    if (SysPara.Instance.setupOpSet.IsWeightCodeOrgPri)
                    {
                        //原价:读取条码中的原价
                        string scan_barcode = string.IsNullOrEmpty(item.scan_barcode) ? "" : item.scan_barcode.Trim();
                        var elescalageStart = BizSystem.GetValue(SysIds.elescalageStart, false);  //称重开头
                        var elenumStart = BizSystem.GetValue(SysIds.elenumStart, false);  //计数开头
                        var elebarCodeType = BizSystem.GetValue(SysIds.elebarCodeType, false);  //条码类型
                        if (string.IsNullOrEmpty(elescalageStart))
                        {
                            elescalageStart = "22";
                        }
                        if (string.IsNullOrEmpty(elenumStart))
                        {
                            elenumStart = "25";
                        }
                        if (string.IsNullOrEmpty(elebarCodeType))
                        {
                            elebarCodeType = "02";
                        }
                        if ((SysPara.Trade == PosTrade.Shoe || SysPara.Trade == PosTrade.VShoe || SysPara.Trade == PosTrade.Anti) && scan_barcode.Length == 18 && (scan_barcode.StartsWith(elescalageStart) || scan_barcode.StartsWith(elenumStart)))
                        {
                            //检测校验码是否正确
                            if (SysPara.Instance.setupOpSet.IsBarcodeCheckout && !Utils.BarcodeCheckout(scan_barcode))
                            {
                                detail.org_prc = item1.org_prc;// 打单的时候按照销售价也就是售价打割出来
                            }
                            else
                            {
                                detail.org_prc = item.sale_prc;// 打单的时候按照销售价也就是售价打割出来
                            }
                        }
                        else
                        {
                            detail.org_prc = item1.org_prc;// 打单的时候按照销售价也就是售价打割出来
                        }
                    }
                    else
                    {
                       detail.org_prc = item1.org_prc;//打单的时候按照销售价也就是售价打割出来
                    }
                    if (item1.itemInfo.item_flag == "03" && !string.IsNullOrWhiteSpace(fetch_sheetNo))//取货
                    {
                        detail.org_prc = item1.org_prc;
                    }
                    // Weighed items (flag "03") get their original amount from the line's org_prc.
                    // All others use the per-unit price from above, so a big-unit line of 2 at
                    // 30.00 gives 60.00.
                    if (item1.itemInfo.item_flag == "03")//称重
                    {
                        detail.org_amt = item1.item_qty * item1.org_prc;
                    }
                    else
                    {
                        detail.org_amt = item1.item_qty * curItemDisAmt;
                    }
                    
                    detail.real_prc = item1.sale_prc;
                    // Per-line salespeople are used when either input setting is "1". Otherwise
                    // every row takes the form's saleManId.
                    if (gMan == "1" || uMan == "1")
                    {
                        detail.sale_man = item1.SaleMan;
                    }
                    else
                    {
                        detail.sale_man = this.saleManId;
                    }
                    

                    // Both amounts are formatted to two decimals and parsed back. For example, 3 ×
                    // 1.333 = 3.999 becomes 4.00.
                    detail.org_amt = Utils.ToDecimal(detail.org_amt.Value.ToString("F2"));
                    detail.real_amt = Utils.ToDecimal(detail.real_amt.Value.ToString("F2"));

                    detail.sell_way = GetSell_way(item1.sale_prc);
                    // Withdrawn sales are filed under ydSheetNo and every other mode under
                    // sheetNo.
                    detail.sheet_no = sellWay == SellWay.WithDraw ? this.ydSheetNo : this.sheetNo;
                    detail.sheet_sort = Utils.ToIntEx(item1.Order);
                    detail.softid = Utils.ToStringEx(SysPara.softid);
                    detail.spec_type = item1.SpecType;
                    detail.spec_sheet = item1.SpecSheet;
                    detail.power_id = item1.power_id;

                    unitType = item1.unit_type;
                    // Unit "A" packs one base unit and "B" packs unit_factor of them with the big
                    // unit number. Any other unit_type leaves both fields unset.
                    if (unitType == "A")
                    {
                        detail.unit_no = item.unit_no;
                        detail.unit_pack = unit;
                    }
                    else if (unitType == "B")
                    {
                        detail.unit_no = item.maxunit_no;
                        detail.unit_pack = item.unit_factor;// 大单位对应
                    }
                    detail.item_flag = item.item_flag;
                    detail.unit_type = unitType;
                    // 处理积分
                    decimal integral = 0;

                    var specType = item1.SpecType;
                    // Each exclusion only turns isItegral off. Blank SpecType lines, or setting
                    // "0", keep integral whenever the member and item allow it.
                    if (!string.IsNullOrWhiteSpace(specType) && integrals != "0")
                    {
                        if (integrals == "1")// 1-无打折无促销商品可积分,
                        {
                            if (specType == "00" || specType == "30" || specType == "31" || specType == "10" || specType == "40" || specType == "50" || specType == "01" || specType == "11")
                            {
                                isItegral = false;
                            }
                        }
                        else if (integrals == "2")// 2-无打折无指定商品可积分
                        {
                            if (specType == "00" || specType == "10" || specType == "40" || specType == "50" || specType == "01" || specType == "11")
                            {
                                isItegral = false;
                            }
                        }
                        else if (integrals == "3")//3优惠商品不能积分,只有积分率为-1指定积分需要积分,包括特价处理
                        {
                            if (specType == "30" || specType == "31")
                            {
                                isItegral = false;
                            }
                                
                        }
                    }

                    // Integral is computed only for a member with is_integral "1", or when
                    // sFVipInfo is set. Both the line flag (is_integral "1") and the SpecType rule
                    // must allow it.
                    if ((vipInfo != null && vipInfo.is_integral == "1") || sFVipInfo != null)
                    {
                        // 积分计算
                        decimal integral_rate = item.integral_rate;
                        bool enItegral = item1.is_integral == "1";
                        if (enItegral) enItegral = isItegral;
                        // A rate of -1 means item-specific integral, computed by
                        // BizVipInfo.GetVipIntegral from the line amount.
                        if (integral_rate == decimal.MinusOne)
                        { // 商品指定积分
                            if (enItegral)
                            {
                                integral = BizVipInfo.GetVipIntegral(item, vipInfo, item1.sale_amt);
                                string oper_text = string.Format("商品名称：{2},商品货号：{0}，积分：{1}", item1.itemInfo.item_subno, integral, item1.itemInfo.item_name);

                                pos_logs.Add(new pos_log() { oper_type = Utils.ToStringEx((int)UserLogType.积分分析), item_id = Utils.ToIntEx(item1.itemInfo.item_id), sheet_no = this.sheetNo, oper_txt = oper_text });
                            }
                        }
                        else if (integral_rate > 0)
                        {
                            if (enItegral)
                            {
                                // A rate between 0 and 1 is reloaded from the item record through
                                // bizItemInfo before use, and the value used is logged.
                                if (integral_rate > 0 && integral_rate < 1)
                                {
                                    bi_item _itemInfo = bizItemInfo.GetItemInfo(Utils.ToStringEx(item.item_id));
                                    if (_itemInfo != null) integral_rate = _itemInfo.integral_rate;
                                    Log.WriteLog(typeof(FrmMainNew), "积分率为小数," + integral_rate);
                                }
                                // Positive rates give amount / rate, rounded to two decimals and
                                // made non-negative. For example, 50.00 at rate 10 earns 5.00
                                // points.
                                integral = integral_rate <= 0 ? 0 : UtilityHandler.ToDecimalRound(item1.sale_amt / integral_rate, 2).Value;
                                integral = Math.Abs(integral_rate <= 0 ? 0 : integral);
                                string oper_text = string.Format("商品名称：{2},商品货号：{0}，积分：{1}", item1.itemInfo.item_subno, integral, item1.itemInfo.item_name);

                                pos_logs.Add(new pos_log() { oper_type = Utils.ToStringEx((int)UserLogType.积分分析), item_id = Utils.ToIntEx(item1.itemInfo.item_id), sheet_no = this.sheetNo, oper_txt = oper_text });
                            }
                        }
                    }
                    // Refund rows store integral as negative, every other mode as positive.
                    detail.vip_integral = sellWay == SellWay.Refund ? -Math.Abs(integral) : Math.Abs(integral);
                    //详情新增备注
                    detail.sale_memo = string.IsNullOrEmpty(item1.item_demo) ? this.strReMark : item1.item_demo;
                    if (!string.IsNullOrEmpty(item1.item_demo))
                    {
                        detail.isDPRemard = true;
                    }

                    detail.is_print = item.print_flag;
                    detail.item_flag = item.item_flag;
                    detail.oper_date = DateTimeEx.GetNowLongDate;
                    detail.pack_no = item.master_id;
                    detail.brand_name = DalBrand.GetBrandName(SysPara.softid, item.brand_no);
                    detail.sup_no = DalBrand.GetSupName(SysPara.softid, item.sup_no);
                    //详情增加四舍五入
                    detail.round_amt = Utils.ToDecimal(Utils.ToStringAmtEx(item1.round_amt));

                    detail.item_size = item.item_size;
                    detail.zk_barcode = item1.zkm?.zk_barcode;

                    // Set items are tagged is_itemcs "2" and their org_amt is reset to the
                    // per-unit curItemDisAmt.
                    if (item.itemcs_flag == "1")//套装品处理
                    {
                        detail.is_itemcs = "2";
                        detail.pack_no = item.master_id;
                        detail.org_amt = curItemDisAmt;
                    }
                    if (SysPara.Trade == PosTrade.Clothing)
                    {
                        detail.color_id = Utils.ToIntEx(item1.colorId);
                        detail.cm_id = Utils.ToIntEx(item1.cmId);
                        detail.color_name = item1.colorName;
                        detail.cm_name = item1.cmName;
                    }
                    // Lines whose total was edited get "金额修改" appended after the memo chosen
                    // above.
                    if (item1.IsChangeTotalPrice)
                    {
                        detail.sale_memo += "金额修改";
                    }
                    detail.vip_name = string.IsNullOrEmpty(uSaleCardHead1.VipName) ? "" : uSaleCardHead1.VipName;
                    detail.oper_handle = "";
                    // Lines taken from a scale carry a JSON scanWeight marker in oper_handle.
                    // Every other row gets an empty string.
                    if (item1.scanWeight)
                    {
                        detail.oper_handle = JsonHelp.ToString(BizCommonHelper.Instance.SealObject("scanWeight", Utils.ToStringEx(item1.scanWeight)));
                    }
                    details.Insert(0, detail);
                }
                // Logs are written once after every row is built.
                BizLog.AddLogs(pos_logs);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainNew), ex);
            }
            return details;
        }
        #endregion
        #region  按钮设置

        /// <summary>
        /// 获取销售单据方式：正单或退单
        /// 设定销售方式  商品原价大于等于0为正常销售，小于零为退货
        /// </summary>
        /// <param name="salePrice"></param>
        /// <returns></returns>
        private string GetSell_way(decimal salePrice)
        {
            //解释条码时解释出的价格决定销售方式
            string sell_way = "A";
            // Only sellWay and, for ZP, a zero price decide the code. ZP gives "C" at zero and "A"
            // otherwise, Refund always gives "B", and every other mode gives "A".
            switch (sellWay)
            {
                case SellWay.ZP:
                    if (salePrice == 0)
                        sell_way = "C";
                    else
                        sell_way = "A";
                    break;
                case SellWay.Refund:
                    sell_way = "B";
                    break;
                default:
                    break;
            }
            return sell_way;
        }
        #endregion

        private void picSechItem_Click(object sender, EventArgs e)
        {
            // The keyboard is placed to the right of the barcode box and both search icons, with a
            // 10-pixel gap.
            int locationX = this.txtBarcode.Width + this.picSechDel.Width + this.picSechItem.Width + 10;
            // Style 0 toggles a single common keyboard. A second click closes it and clears both
            // the static IsShow flag and the field, so the next click opens a new one. Other
            // styles show the numeric keyboard on every click.
            if (SysPara.Instance.setupOpSet.PosMainKeyboardStyle == 0)
            {
                if (keyboard != null)
                {
                    keyboard.Close();
                    FrmKeyboardCommon.IsShow = false;
                    keyboard = null;
                }
                else keyboard = ShowKeyBorard.ShowKeyboradNum(this, this.txtBarcode, locationX, true) as FrmKeyboardCommon;
            }
            else
            {
                ShowKeyBorard.ShowNum(this, this.txtBarcode, locationX, true);
            }
        }

        private void btnDiscount_Click(object sender, EventArgs e)
        {
            // The card needs the form's current sheet number before it discounts or reprices, so
            // it is copied first.
            this.SaleCard.sheetNo = this.sheetNo;
            this.SaleCard.Discount();
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            // Same order as the discount button: sheetNo is copied before ChangePrice runs.
            this.SaleCard.sheetNo = this.sheetNo;
            this.SaleCard.ChangePrice();
            
        }
    }
}
