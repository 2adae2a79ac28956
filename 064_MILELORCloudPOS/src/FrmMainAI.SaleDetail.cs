/*
 * Turns the rows of the sale-detail panel into order detail records and applies group-price
 * adjustments to those rows before payment. frmPay_SetQWJ walks each UserItem row, lowers its
 * price to the group price where the row qualifies, logs each change, re-totals the sale, and
 * returns the details built by GetSaleDetail together with the panel total. GetSaleDetail builds
 * one pos_detail per row, working out its barcode, original price and amount, unit, salesperson,
 * sell way, integral and memo, and writes the integral logs in one batch at the end. Both read
 * form state such as sellWay, sheetNo, ydSheetNo, vipInfo and saleMan, and the Vip sell way also
 * negates quantities on the rows themselves.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.Service;
using MILELOR.DBUtility;
using MILELOR.Pay;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ZXing;
using ZXing.Common;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainAI : FrmBase
    {
        #region 更多操作对象
        /// <summary>
        /// 保存mome标识
        /// </summary>
        /// <param name="item"></param>
        /// <param name="zkyh"></param>
        /// <param name="itemyh"></param>
        private void GetMemo(UserItem item, decimal zkyh, decimal itemyh)
        {
            try
            {
                // When called off the UI thread, the same call is re-run on the control's own
                // thread through Invoke and this pass returns, so item_demo is only changed on the
                // thread that owns the control.
                if (item.InvokeRequired)
                {
                    item.Invoke(new ThreadStart(() =>
                        {
                            GetMemo(item, zkyh, itemyh);
                        }));
                    return;
                }

                // A blank or whitespace-only memo is replaced. Otherwise the whole-order discount
                // and this row's discount are appended after a comma, so repeated calls add up
                // instead of overwriting.
                if (string.IsNullOrEmpty(item.item_demo) || item.item_demo.Trim() == "")
                {
                    item.item_demo = string.Format("整单打折(优惠金额):{0},本条优惠:{1}", zkyh, itemyh);
                }
                else
                {
                    item.item_demo = item.item_demo + string.Format(",整单打折(优惠金额):{0},本条优惠:{1}", zkyh, itemyh);
                }
            }
            catch (Exception ex) { Log.WriteLog(this.GetType(), ex); }
        }


        /// <summary>
        /// 群友价格
        /// </summary>
        private FrmPayNew.DiscountItemInfo frmPay_SetQWJ(string QyjVipType, string QyjName, List<OrderItemControl> _ItemControl)
        {
            try
            {
                // The multiple-discount setting is read once for the whole loop. A value of "1"
                // skips rows that are already priced below their original price.
                string IsMoreDiscont = BizSystem.GetValue(SysIds.IsMoreDiscount);

                foreach (UserItem item in pnlSaleDetail.Controls.OfType< UserItem>())
                {
                    var org_price = item.org_prc;
                    var sale_price = item.sale_prc;
                    // Rows with a zero sale amount are skipped unless their SpecType is "31",
                    // which is the same exclusion GetSaleDetail uses for allowZK.
                    if (item.sale_amt == 0 && item.SpecType != "31")
                    {
                        continue;
                    }

                    // Rows that carry a zk_barcode are left at their current price.
                    if (item.zk_barcode.ToStringEx(true) != "")
                    {
                        continue;
                    }

                    // For example, with org_prc 10, sale_prc 8 and the setting "1", the row is
                    // skipped; with any other setting it still goes on to the group-price lookup.
                    if (sale_price < org_price)
                    {
                        if (IsMoreDiscont == "1")
                        {
                            continue;
                        }
                    }
                    // The looked-up price is applied only when the lookup succeeds and is strictly
                    // lower than the current price. For example, a sale price of 8 and a group
                    // price of 7.5 becomes 7.5, while a group price of 8 leaves the row unchanged.
                    SalePriceRet salePriceRet = BizPrice.GetQYJ(item.itemInfo, sheetNo, item.unit_type, QyjVipType, 0);
                    if (salePriceRet.bResult && sale_price > salePriceRet.Price)
                    {
                        BizPrice.ChangePrice(item, salePriceRet.Price.ToDecimal(), false, null);
                        // SpecType "11" is also one of the codes that IsSpecIntegral can block
                        // from earning integral, so this change can affect the integral later
                        // computed for the row.
                        item.SpecType = "11"; //改为特价
                        BizLog.AddLog(new pos_log
                        {
                            item_id = item.itemInfo.item_id,
                            sheet_no = sheetNo,
                            oper_txt = string.Format("{0}[群友价]{1}[会员类别]{2}", QyjName, item.sale_prc, QyjVipType),
                            oper_type = Operation.FQ.ToStringEx()
                        });
                    }
                    // Update runs for every row that reaches this point, whether or not its price
                    // changed.
                    item.Update();
                }
                // Re-totalling happens after all rows are processed, so uTotalAmt holds the new
                // prices when the return value is built.
                StatisTotal(true);
            }
            catch (Exception ex)
            {
                // Exceptions are logged by message only and swallowed, so the return below still
                // runs on whatever rows were already changed.
                Log.WriteLog(typeof(FrmMain), ex.Message);
            }
            // The return is built outside the try, so an exception rethrown by GetSaleDetail goes
            // on to this method's caller.
            return new FrmPayNew.DiscountItemInfo { details = GetSaleDetail(), disPay = uTotalAmt.sale_amt.ToDecimal() };
        }

        private decimal frm_GetDiscountPayEventHander()
        {
            return uTotalAmt.sale_amt.ToDecimal();
        }

        /// <summary>
        /// 获取销售明细集合
        /// </summary>
        /// <returns></returns>
        private List<pos_detail> GetSaleDetail(string fetch_sheetNo = "")
        {
            // tempCount stays 1 and is used as unit_pack for unit type "A" rows.
            int tempCount = 1;
            List<pos_detail> details = new List<pos_detail>();
            try
            {
                bi_item item = null;
                decimal realpay;
                string unit_type = string.Empty;
                string stp = BizSystem.GetValue(SysIds.PosMustInputSaleNo);
                // These two settings decide whether each row's own SaleMan or the form-level
                // saleMan is written.
                string stm = BizSystem.GetValue(SysIds.PosMustInputToItem);
                string sti = BizSystem.GetValue(SysIds.PosMustInputItemNo);
                string strItemIntegral = BizSystem.GetValue(SysIds.ItemIntegral);

                // Integral logs are gathered here and written in a single AddLogs call after the
                // loop, so an exception part-way through writes none of them.
                List<pos_log> LogList = new List<pos_log>();
                foreach (UserItem d in pnlSaleDetail.Controls.OfType< UserItem>())
                {
                    item = d.itemInfo;
                    pos_detail de = new pos_detail();
                    // When the row's sale_prc1 is zero, the item's catalog sale price is used
                    // instead.
                    if (d.sale_prc1 == 0)
                        de.sale_prc1 = item.sale_prc;
                    else
                        de.sale_prc1 = d.sale_prc1;

                    // allowZK starts from the item's zk_flag and is then cleared for itemcs items
                    // and for zero-amount rows other than SpecType "31".
                    de.allowZK = item.zk_flag == "1";
                    //特价标识
                    de.IsItemGive = d.IsItemGive;

                    if (d.itemInfo.itemcs_flag == "1")
                        de.allowZK = false;
                    if (d.sale_amt == 0 && d.SpecType != "31")
                    {
                        de.allowZK = false;
                    }

                    // In the Vip sell way, which GetSell_way labels as a return, quantity and
                    // amount are forced negative. The row's own item_qty is negated too, and
                    // because Math.Abs is applied first, repeated calls keep it negative: 2
                    // becomes -2 and -2 stays -2.
                    if (sellWay == SellWay.Vip)
                    {
                        de.sub_qty = -Math.Abs(d.item_qty);
                        d.item_qty = -Math.Abs(d.item_qty);
                        de.real_amt = -Math.Abs(d.sale_amt);
                    }
                    else
                    {
                        de.sub_qty = d.item_qty;
                        de.real_amt = d.sale_amt;
                    }
                    // The scanned barcode is used when present. Otherwise the big or the unit
                    // barcode is chosen by unit type, and item_subno is used when that barcode is
                    // blank.
                    if (string.IsNullOrEmpty(item.scan_barcode))
                    {
                        de.input_bar = d.unit_type == "B" ? item.big_barcode : item.item_barcode;

                        if (string.IsNullOrWhiteSpace(de.input_bar))
                        {
                            de.input_bar = item.item_subno;
                        }
                    }
                    else
                    {
                        de.input_bar = item.scan_barcode;
                    }
                    de.item_id = item.item_id;
                    de.item_name = item.item_name;
                    de.item_subno = item.item_subno;
                    de.cls_no = item.cls_no;
                    de.brand_no = item.brand_no;
                    de.ml_amt = 0m;
                    de.item_barcode = d.unit_type == "B" ? item.big_barcode : item.item_barcode;
                    // realpay is the catalog price for the row's unit. Unit "A" and itemcs items
                    // use sale_prc; other units use big_saleprc, or sale_prc × unit_factor when
                    // big_saleprc is 0 or less. For example, sale_prc 2, factor 12 and big_saleprc
                    // 0 give 24.
                    if (d.unit_type == "A")
                    {
                        realpay = item.sale_prc;
                        de.vip_prc = item.vip_prc;
                    }
                    else
                    {
                        if (item.itemcs_flag == "1")
                        {
                            realpay = item.sale_prc;
                            de.vip_prc = item.vip_prc;
                        }
                        else
                        {
                            realpay = item.big_saleprc <= 0 ? item.sale_prc * item.unit_factor : item.big_saleprc;
                            de.vip_prc = item.big_vipprc;
                        }
                    }

                    #region 重皿条码_取商品原价

                    // With the weight-code original-price option on, empty prefix settings default
                    // to "22" and "25". For the WalMart trades, an 18-character scanned barcode
                    // starting with either prefix takes item.sale_prc as its original price,
                    // unless barcode checking is on and the check fails. Every other path keeps
                    // the row's org_prc.
                    if (SysPara.Instance.setupOpSet.IsWeightCodeOrgPri)
                    {
                        //取原价
                        string barCode = string.IsNullOrEmpty(item.scan_barcode) ? "" : item.scan_barcode.Trim();
                        string elescalageStart = BizSystem.GetValue(SysIds.elescalageStart);
                        string elenumStart = BizSystem.GetValue(SysIds.elenumStart);
                        string elebarCodeType = BizSystem.GetValue(SysIds.elebarCodeType);
                        if (string.IsNullOrEmpty(elescalageStart))
                            elescalageStart = "22";
                        if (string.IsNullOrEmpty(elenumStart))
                            elenumStart = "25";
                        if (string.IsNullOrEmpty(elebarCodeType))
                            elebarCodeType = "02";
                        if ((SysPara.Trade == PosTrade.WalMart || SysPara.Trade == PosTrade.WalMart_NBB || SysPara.Trade == PosTrade.WalMart_NBB_New)
                            && barCode.Length == 18 && (barCode.StartsWith(elescalageStart) || barCode.StartsWith(elenumStart)))
                        {
                            if (SysPara.Instance.setupOpSet.IsBarcodeCheckout && !Utils.BarcodeCheckout(barCode))
                            {
                                de.org_prc = d.org_prc; //取上一条的原价-上次交易原价-因为活动价改变，原始价格也是会改变的。
                            }
                            else
                            {
                                de.org_prc = item.sale_prc;
                            }
                        }
                        else
                        {
                            de.org_prc = d.org_prc; //取上一条的原价-上次交易原价-因为活动价改变，原始价格也是会改变的。
                        }
                    }
                    else
                    {
                        de.org_prc = d.org_prc; //取上一条的原价-上次交易原价-因为活动价改变，原始价格也是会改变的。
                    }
                    #endregion
                    //称重重量版的商品原价等于取商品的价格
                    if (d.itemInfo.item_flag == "03" && !string.IsNullOrWhiteSpace(fetch_sheetNo))
                    {
                        de.org_prc = d.org_prc;
                    }

                    // Weighed items use quantity × the row's org_prc, and all others use quantity
                    // × realpay; for example, 3 × 24 = 72. In the Vip sell way, item_qty has
                    // already been negated, so this amount is negative too.
                    if (d.itemInfo.item_flag == "03")
                        de.org_amt = d.item_qty * d.org_prc;
                    else
                        de.org_amt = d.item_qty * realpay;

                    de.real_prc = d.sale_prc;
                    // If either setting is "1", the row's salesman is used; otherwise the form's
                    // current salesman is used.
                    if (stm == "1" || sti == "1")
                    {
                        de.sale_man = d.SaleMan;
                    }
                    else
                        de.sale_man = saleMan;

                    // Both amounts are rounded to two decimals by formatting with "F2" and parsing
                    // back, for example 12.344 becomes 12.34.
                    de.org_amt = de.org_amt.Value.ToString("F2").ToDecimal();
                    de.real_amt = de.real_amt.Value.ToString("F2").ToDecimal();
                    de.add_amt = d.add_amt;
                    de.sell_way = GetSell_way(d.sale_prc);
                    // In the Ready sell way, the detail belongs to ydSheetNo; in every other sell
                    // way, it belongs to sheetNo.
                    de.sheet_no = sellWay == SellWay.Ready ? ydSheetNo : sheetNo;
                    de.sheet_sort = d.Order.ToIntEx();
                    de.softid = SysPara.softid.ToStringEx();

                    de.spec_type = d.SpecType;
                    de.spec_sheet = d.SpecSheet;
                    de.power_id = d.power_id;

                    // Unit "A" takes unit_no with a pack of 1, and unit "B" takes maxunit_no with
                    // unit_factor; any other unit type leaves both unset.
                    unit_type = d.unit_type;
                    if (unit_type == "A")
                    {
                        de.unit_no = item.unit_no;
                        de.unit_pack = tempCount;
                    }
                    else if (unit_type == "B")
                    {
                        de.unit_no = item.maxunit_no;
                        de.unit_pack = item.unit_factor;
                    }
                    de.item_flag = item.item_flag;
                    de.unit_type = unit_type;
                    //积分累计
                    decimal vipIntegral = 0;
                    bool isCanInteGraal = IsSpecIntegral(d.SpecType, strItemIntegral);
                    if (vipInfo != null && vipInfo.is_integral == "1")
                    {
                        decimal decVipIntegralRate = item.integral_rate;
                        if (d.is_integral == "1" && isCanInteGraal)
                        {
                            // A rate of -1 delegates to BizVipInfo.GetVipIntegral on the row's
                            // sale amount, a rate of 0 gives no integral, and a positive rate
                            // divides the sale amount by it.
                            if (decVipIntegralRate == -1) //首先默认金额
                            {
                                vipIntegral = BizVipInfo.GetVipIntegral(item, vipInfo, d.sale_amt.ToDecimal());
                                string str = string.Format("商品名称：{2},商品货号：{0}，积分：{1}", d.itemInfo.item_subno, vipIntegral, d.itemInfo.item_name);
                                LogList.Add(new pos_log { oper_type = Operation.VJFTJ.ToStringEx(), item_id = d.itemInfo.item_id, sheet_no = sheetNo, oper_txt = str });
                            }
                            else
                            {
                                if (decVipIntegralRate == 0)
                                {

                                }
                                else if (decVipIntegralRate > 0)
                                {
                                    // A rate between 0 and 1 is reloaded from the item record,
                                    // logged, and the reloaded value is then used as the divisor.
                                    if (decVipIntegralRate > 0 && decVipIntegralRate < 1)
                                    {
                                        var iteminfo = bizItemInfo.GetItemInfo(item.item_id.ToStringEx());
                                        if (iteminfo != null)
                                            decVipIntegralRate = iteminfo.integral_rate;
                                        Log.WriteLog(typeof(FrmMainAI), "积分率为小数," + decVipIntegralRate.ToString());
                                    }

                                    // For example, a sale amount of 50 and a rate of 10 give an
                                    // integral of 5.00 after rounding to two places.
                                    vipIntegral = (d.sale_amt / decVipIntegralRate).ToDecimalRound(2).Value;
                                    // The result is made non-negative, and it becomes 0 when the
                                    // rate in use is 0 or less.
                                    vipIntegral = Math.Abs(decVipIntegralRate <= 0 ? 0 : vipIntegral);
                                    var str = string.Format("商品名称：{2},商品货号：{0}，积分：{1}", d.itemInfo.item_subno, vipIntegral, d.itemInfo.item_name);
                                    LogList.Add(new pos_log { oper_type = Operation.VJFTJ.ToStringEx(), item_id = d.itemInfo.item_id, sheet_no = sheetNo, oper_txt = str });
                                }
                            }
                        }
                    }


                    // The stored integral takes its sign from the sell way: negative for Vip and
                    // positive otherwise.
                    de.vip_integral = sellWay == SellWay.Vip ? -Math.Abs(vipIntegral) : Math.Abs(vipIntegral);
                    // The row memo is used when present, and the form remark strReMark is used
                    // otherwise. isDPRemard marks details whose memo came from the row.
                    de.sale_memo = string.IsNullOrEmpty(d.item_demo) ? strReMark : d.item_demo;
                    if (!string.IsNullOrEmpty(d.item_demo))
                    {
                        de.isDPRemard = true;
                    }
                    de.is_print = item.print_flag;
                    de.item_flag = item.item_flag;
                    de.oper_date = DateTimeEx.GetNowLongDate;

                    de.pack_no = item.master_id;
                    // Brand name and supplier name are looked up separately for each row.
                    de.brand_name = DAL.DalBrand.GetBrandName(SysPara.softid, item.brand_no);
                    de.sup_no = DAL.DalBrand.GetSupName(SysPara.softid, item.sup_no);
                    de.round_amt = Utils.ToDecimal(Utils.ToStringAmtEx(d.round_amt, 2));
                    de.item_size = item.item_size;
                    if (d.zkm != null)
                    {
                        de.zk_barcode = d.zkm.zk_barcode;
                    }
                    // For itemcs items, org_amt is replaced by realpay, which is the unit price
                    // alone rather than quantity × price.
                    if (item.itemcs_flag == "1")
                    {
                        de.is_itemcs = "2";
                        de.pack_no = item.master_id;
                        de.org_amt = realpay;
                    }
                    // Only the TengChong trade copies color and size ids and names into the
                    // detail.
                    if (SysPara.Trade == PosTrade.TengChong)
                    {
                        de.color_id = d.colorId.ToIntEx();
                        de.cm_id = d.cmId.ToIntEx();
                        de.color_name = d.colorName;
                        de.cm_name = d.cmName;
                    }
                    // A marker is added when the row total was edited. The row's sale_memo is then
                    // either used alone or appended after a "|" separator.
                    if (d.IsChangeTotalPrice)
                    {
                        de.sale_memo += "金额修改";
                    }

                    string sale_memo = string.IsNullOrEmpty(d.sale_memo) ? "" : d.sale_memo.Trim();
                    if (sale_memo != "")
                    {
                        if (de.sale_memo.ToStringEx(true) == "")
                        {
                            de.sale_memo = sale_memo;
                        }
                        else
                        {
                            de.sale_memo = de.sale_memo + "|" + sale_memo;
                        }
                    }
                    de.vip_name = string.IsNullOrEmpty(this.lblVipName.Text) ? "" : this.lblVipName.Text;
                    de.oper_handle = "";
                    // oper_handle stays an empty string unless the row was weighed by scan, in
                    // which case it holds the JSON from SealObject under the key "scanWeight".
                    if (d.scanWeight)
                    {
                        de.oper_handle = JsonHelp.ToString(BizCommonHelper.Instance.SealObject("scanWeight", d.scanWeight.ToStringEx()));
                    }

                    // Each detail is inserted at the front, so the returned list is in the reverse
                    // of the panel's control order.
                    details.Insert(0, de);
                }
                BizLog.AddLogs(LogList);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex);
                // The exception is rethrown after logging, so callers never receive a partial
                // list.
                throw;
            }
            return details;
        }

        /// <summary>
        /// Returns false, meaning no integral, for blocked SpecType codes. A blank SpecType or a
        /// setting of "0" always allows integral. Setting "1" blocks both code groups, "2" blocks
        /// only the first group, and "3" blocks only "30" and "31"; any other setting allows all
        /// codes. For example, setting "2" with SpecType "31" returns true.
        /// </summary>
        private bool IsSpecIntegral(string spec_type, string vItemIntegral)
        {
            if (string.IsNullOrWhiteSpace(spec_type) || vItemIntegral == "0") return true;
            string[] specIntegralControlary = new string[] { "00", "01", "10", "11", "40", "50" };
            string[] vipValueControlary = new string[] { "30", "31" };
            if (vItemIntegral == "1" && (specIntegralControlary.Contains(spec_type) || vipValueControlary.Contains(spec_type)))
            {
                return false;
            }
            else if (vItemIntegral == "2" && specIntegralControlary.Contains(spec_type))
            {
                return false;
            }
            else if (vItemIntegral == "3" && vipValueControlary.Contains(spec_type))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 取商品销售方式
        /// </summary>
        /// <param name="salePrice">商品销售价</param>
        /// <returns></returns>
        private string GetSell_way(decimal salePrice)
        {
            // The Normal sell way gives "C" for a zero price and "A" otherwise, Vip gives "B", and
            // every other sell way, such as Ready, gives "A".
            string sellWay1 = "A";
            switch (sellWay)
            {
                case SellWay.Normal: //常规销售
                    if (salePrice == 0)
                        sellWay1 = "C";
                    else
                        sellWay1 = "A";
                    break;
                case SellWay.Vip: //退货
                    sellWay1 = "B";
                    break;
            }
            return sellWay1;
        }


        /// <summary>
        /// 是否有销售数据
        /// </summary>
        /// <returns></returns>
        private bool isSale()
        {
            // True when the panel holds at least one UserItem row.
            bool has = pnlSaleDetail.Controls.OfType<UserItem>().Any();

            return has;
        }
        #endregion


        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Opens a modeless numeric keyboard bound to txtBarcode at a manually set position.
            FrmNumKeyBoard frm = new FrmNumKeyBoard(txtBarcode);
            frm.StartPosition = FormStartPosition.Manual;
            frm.Show();
        }

        private void btnMore_Click(object sender, EventArgs e)
        {
            try
            {
                ChildrenFrm childrenfrm = ChildrenFrm.None;
                using (FrmNewNewMore frmMore = new FrmNewNewMore())
                {
                    // isListen is cleared before the more-operations dialog is shown.
                    isListen = false;
                    frmMore.TopMost = true;
                    frmMore.StartPosition = FormStartPosition.CenterScreen;
                    frmMore.IsActivateShop = this.IsActivateShop;

                    // The dialog's ManualNetstate event is wired to Manualnet so the dialog can
                    // run NetControl.
                    frmMore.ManualNetstate += new FrmNewNewMore.ManualNetState(Manualnet);

                    // Only an OK result opens the chosen child form through ShowMoreFrm, and the
                    // dialog is disposed when the using block ends.
                    if (frmMore.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        childrenfrm = frmMore.childrenfrm;
                        ShowMoreFrm(childrenfrm);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown on lblMsg and logged rather than rethrown.
                lblMsg.Text = ex.Message;
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
        }

        //手动上下班
        bool Manualnet()
        {
            // Returns whatever NetControl reports.
            return NetControl();
        }
    }
}
