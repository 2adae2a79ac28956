/*
 * Handles the minus-one quantity button for the selected sale line and then reprices every line of
 * the same item. btnSub_Click checks the line and the sell mode, then moves the quantity one step
 * and has FrmCommon.ChangQty accept it. It then adjusts the shared poisonQty counter, calls
 * ChangeQty, logs the change and refreshes the totals. ChangeQty spreads tiered (spec level)
 * prices over matching lines when the item has tiers and unit "A". Otherwise it hands off to
 * ChangeQtyMore, which applies the multi-buy or normal sale price from BizPrice to every matching
 * line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : MILELOR.Cloud.POS.Pub.FrmBase
    {
        /// <summary>
        /// 改数量
        /// </summary>
        private void btnSub_Click(object sender, EventArgs e)
        {
            bool isTeJiaDabao = false;
            // The out flag reports whether the checked selection is a special-price bundle; u is
            // null when no line is selected.
            UserItem u = GetSaleDetailCheckedItem(out isTeJiaDabao);

            // In the MM trade, with batch price change switched on, a bundle selection cannot be
            // decremented at all.
            if (isTeJiaDabao && SysPara.Trade == PosTrade.MM
                && SysPara.Instance.setupOpSet.IsBatChangePri == true) {
                MessageBoxEx.Show(this, "不支持批量修改数量");
                return;
            }

            if (u != null)
            {
                // A line priced through a discount barcode keeps its quantity, so its discounted
                // amount stays consistent.
                if (Utils.ToStringEx(u.zk_barcode, true) != "")
                {
                    MessageBoxEx.Show(this, "已使用折扣码【" + u.zk_barcode + "】的商品不能改数量");
                    return;
                }
                // Lines of a retail bundle may only change quantity when shown as the bundle's
                // main line.
                if (u.itemInfo.itemcs_flag == "1" && !u.IsTJDBOnlyShowMain)
                {
                    MessageBoxEx.Show(this, "零售特价打包不允许修改数量！");
                    return;
                }

                // 屏显
                if (FrmShowMsg(u))
                    return;

                // The inner negation is true when sellWay is XIAOSHOU, UnPackage or QUHUOHUITUI;
                // in those modes and in ZKHUITUI a quantity of 1 or less cannot go lower.
                if (u.item_qty <= 1 && (!(sellWay != SellWay.XIAOSHOU && sellWay != SellWay.UnPackage && sellWay != SellWay.QUHUOHUITUI) || sellWay == SellWay.ZKHUITUI))
                {
                    MessageBoxEx.Show(this, "数量小于等于1时不允许再减少！");
                    return;
                }

                // Return lines (TH) hold negative quantities, so "decreasing" moves them toward
                // zero and stops at -1.
                if (u.item_qty == -1 && sellWay == SellWay.TH)
                {
                    MessageBoxEx.Show(this, "数量已经是-1不允许再减少！");
                    return;
                }

                // A fractional return quantity such as -0.5 cannot be stepped by one without
                // crossing zero, so it is refused.
                if (u.item_qty > -1 && u.item_qty < 0 && sellWay == SellWay.TH)
                {
                    MessageBoxEx.Show(this, "数量不允许再减少！");
                    return;
                }

                // bzq is the proposed quantity, for example 5 becomes 4 on a sale and -3 becomes
                // -2 on a return.
                decimal bzq;
                if (sellWay == SellWay.TH)
                    bzq = u.item_qty + 1;
                else
                    bzq = u.item_qty - 1;

                string val = "";

                // The new quantity is only applied when ChangQty accepts it; the log and totals
                // below still run either way.
                if (FrmCommon.ChangQty(u, bzq, sellWay))
                {
                    string Poison_Flag = GetPoisonFlag(u.itemInfo.poison_flag);

                    // poisonQty counts controlled items on a TR sale, and each decremented unit
                    // with a non-"0" flag releases one.
                    if (sellWay == SellWay.XIAOSHOU && SysPara.Trade == PosTrade.TR && Poison_Flag != "0")
                        poisonQty--;

                    // For a bundle shown by its main line, each component with a non-"0" flag also
                    // decrements poisonQty once per step.
                    if (sellWay == SellWay.XIAOSHOU && SysPara.Trade == PosTrade.TR && u.itemInfo.IsTJDBOnlyShowMain)
                    {
                        List<bi_item> models = bizPackDetail.GetPackDetailModels(Utils.ToIntEx(u.itemInfo.item_id));
                        if (models?.Count > 0)
                        {
                            foreach (bi_item item in models)
                            {
                                Poison_Flag = GetPoisonFlag(item.poison_flag);
                                if (Poison_Flag != "0")
                                    poisonQty--;
                            }
                        }
                    }

                    // item_qty is set before ChangeQty because the repricing reads the line
                    // quantities from the panel.
                    u.item_qty = bzq;
                    ChangeQty(u);

                }

                // The log records u.item_qty as it stands, so a refused change logs the unchanged
                // quantity.
                MILELOR.Cloud.POS.BLL.BizLog.AddLog(new pos_log()
                {
                    softid = SysPara.softid,
                    oper_id = SysPara.operId,
                    jh_no = SysPara.Jh,
                    oper_type = Utils.ToStringEx(LogType.ChangeQty),
                    item_id = (int)u.itemInfo.item_id,
                    sheet_no = sheetNo,
                    oper_txt = "数量减少为：" + u.item_qty

                });

                val = "商品," + "货号(" + u.itemInfo.item_subno + ")" + "数量减少为:" + u.item_qty;
                SendMsgToVideo(LogType.ChangeQty, val);

            }

            // Totals and the spec display are refreshed even when no line was selected.
            StatisTotal(true);
            Spec();
        }

        /// <summary>
        /// 改变商品数量，如果存在大小类活动则重新计算价格
        /// </summary>
        private void ChangeQty(UserItem uItem, bool isNoExit = true)
        {
            // Tiered pricing applies only to unit "A" lines of an item with spec levels; every
            // other case falls through to the multi-buy path.
            MILELOR.Cloud.POS.Model.bi_item bi_info = uItem.itemInfo as bi_item;

            string row = String.Empty;
            string Is_integral_Row = string.Empty;

            SpecLevelResult result = BizPrice.GetSpecLevelPrice(bi_info);
            if (result != null && result.SpecLevels != null && uItem.unit_type == "A")
            {
                SalePriceRet retInfo = BizPrice.GetSalePrice(bi_info, sheetNo, uItem.unit_type, vipType, isIntegral, 0, vipInfo);

                // 试吃模式不做限购
                if (retInfo.Limit_Type == 1 && retInfo.Limit_Qty > 0)
                {
                    // A purchase-limited price or a bundle item leaves the lines untouched.
                    return;
                }

                if (bi_info?.itemcs_flag == "1")
                {
                    return;
                }

                Is_integral_Row = retInfo?.Is_integral == true ? "1" : "0";
                //特价活动
                string specType = retInfo.SaleType;

                //计算
                List<UserItem> mjcxItems = new List<UserItem>();
                // Lines are matched by item, unit "A", zk_flag "1" and non-bundle; in MM, colour
                // and size must also match unless IsCXClothNotCM is set.
                foreach (UserItem us in pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    if (SysPara.Trade == PosTrade.MM)
                    {
                        if (SysPara.Instance.setupOpSet.IsCXClothNotCM)
                        {
                            if (us.itemInfo.item_id == uItem.itemInfo.item_id && us.unit_type == "A" && us.itemInfo.zk_flag == "1" && us.itemInfo?.itemcs_flag != "1")
                            {
                                mjcxItems.Add(us);
                            }
                        }
                        else
                        {
                            if (us.itemInfo.item_id == uItem.itemInfo.item_id && us.colorId == uItem.colorId && us.cmId == uItem.cmId && us.unit_type == "A" && us.itemInfo.zk_flag == "1" && us.itemInfo?.itemcs_flag != "1")
                            {
                                mjcxItems.Add(us);
                            }
                        }
                    }
                    else
                    {
                        if (us.itemInfo.item_id == uItem.itemInfo.item_id && us.unit_type == "A" && us.itemInfo.zk_flag == "1" && us.itemInfo?.itemcs_flag != "1")
                        {
                            mjcxItems.Add(us);
                        }
                    }
                }

                if (mjcxItems != null && mjcxItems.Count > 0)
                {
                    string isMoneyRud = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                    int qtys = 0;
                    // Lines are walked in entry order, and qtys carries the units already priced
                    // so tier positions run across lines.
                    mjcxItems = mjcxItems.OrderBy(p => p.Order).ToList();
                    foreach (UserItem dr in mjcxItems)
                    {
                        decimal tmp;
                        tmp = 0;
                        decimal itemQtys = Math.Abs(dr.item_qty);
                        // A line below one unit or with a fractional quantity is skipped and does
                        // not advance the tier position.
                        if (itemQtys < 1) continue;
                        if (Utils.ToIntEx(itemQtys) != itemQtys) continue;

                        // The sale type is reset per line, and a line marked "60" starts with
                        // none; once set to MJCX it stays for the rest of that line.
                        retInfo.SaleType = (dr.SpecType == "60" ? string.Empty : specType);

                        // With lines of 2 and 3 units, the first prices positions 1–2 and the
                        // second positions 3–5.
                        for (int i = qtys + 1; i <= itemQtys + qtys; i++)
                        {

                            decimal price = bi_info.sale_prc;
                            // A VIP price is the base only when there is no special-price
                            // activity; otherwise the item's sale price is used.
                            if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(specType))
                                price = retInfo.Price.Value;
                            decimal Price = BizCommon.GetSpecLevelPrice(result.SpecLevels, price, i, bi_info.sale_prc);
                            // Each unit takes the tier price only if it beats the normal sale
                            // price, else the sale price.
                            if (Price < retInfo.Price.Value)
                            {
                                price = Price;
                                retInfo.SaleType = SpecCode.MJCX;
                            }
                            else
                            {
                                price = retInfo.Price.Value;
                            }
                            tmp = tmp + price;
                        }

                        //赋值小类部分
                        dr.sale_prc = tmp / itemQtys;
                        tmp = Utils.ToDecimal(Utils.ToStringAmtEx(tmp, 2));
                        // Modes "2" and "12" apply the POS amount rounding from
                        // BizPrice.GetPosdecimal to the line total.
                        if (isMoneyRud == "2" || isMoneyRud == "12")
                        {
                            decimal dTmp = BizPrice.GetPosdecimal(tmp);
                            dTmp = Utils.ToDecimal(Utils.ToStringAmtEx(dTmp, 2));
                            if (dTmp != tmp)
                            {
                                // round_amt keeps the difference removed by POS rounding, so the
                                // line amount plus round_amt still equals the two-decimal tier
                                // total; it is cleared when the rounded value matches.
                                dr.round_amt = tmp - dTmp;
                            }
                            else
                            {
                                dr.round_amt = 0;
                            }
                            tmp = dTmp;
                        }
                        // Return lines always carry a negative amount, whatever the sign of the
                        // tier sum.
                        if (sellWay == SellWay.TH)
                            dr.sale_amt = -Math.Abs(tmp);
                        else
                            dr.sale_amt = tmp;

                        dr.SpecType = retInfo.SaleType;
                        // Only integer quantities reach here, so the int conversion is exact.
                        qtys += Utils.ToIntEx(itemQtys);

                    }

                }

            }
            else
            {
                // Callers passing isNoExit as false get no multi-buy repricing for items without
                // tiers.
                if (!isNoExit)
                    return;

                // Multi-buy pricing skips bundles, item_flag "03", zero-priced "01" items, item id
                // 0 and returns.
                if (bi_info.itemcs_flag != "1" && bi_info.item_flag != "03" && (bi_info.item_flag != "01" || bi_info.sale_prc != 0) && bi_info.item_id != 0
                    && sellWay != SellWay.TH)
                {
                    // When the multi-buy price does not apply, passing 0 asks GetSalePrice for the
                    // ordinary price instead.
                    decimal qty = GetMoreQty(uItem);

                    bool isUse = BizPrice.GetMoreNumPrice(bi_info, uItem.unit_type, qty);
                    if (isUse)
                    {
                        ChangeQtyMore(uItem, qty);
                    }
                    else
                    {
                        ChangeQtyMore(uItem, 0);
                    }
                }

            }
        }


        /// <summary>
        /// 计算ITEM里的数量
        /// </summary>
        /// <param name="itemQty"></param>
        public void ChangeQtyMore(UserItem uItem, decimal itemQty)
        {
            // Reprices every matching line of the same item from one GetSalePrice result, then
            // pushes each price through BizPrice.ChangePrice.
            bi_item bi_info = uItem.itemInfo as bi_item;
            if (bi_info != null)
            {
                SalePriceRet retInfo = BizPrice.GetSalePrice(bi_info, sheetNo, uItem.unit_type, vipType, isIntegral, itemQty, vipInfo);

                // 试吃模式不做限购
                if (retInfo.Limit_Type == 1 && retInfo.Limit_Qty > 0)
                {
                    return;
                }

                if (bi_info?.itemcs_flag == "1")
                {
                    return;
                }

                List<UserItem> mjcxItems = new List<UserItem>();
                // A SaleMsg starting with "A" marks a market activity, which also clears spec
                // fields on total-price lines and ignores isEighteen.
                bool isGetMore = (!string.IsNullOrWhiteSpace(retInfo.SaleMsg) && retInfo.SaleMsg.StartsWith("A")); // 是否菜市场活动
                foreach (UserItem us in pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    // Free lines (zero price and amount), SpecType 30 or 31 and bundle lines are
                    // left out.
                    if (us.itemInfo.item_id != uItem.itemInfo.item_id)
                        continue;

                    //要判断比较的对象的价格跟金额不能为0，并且不能是单品折扣赠送
                    if (us.sale_prc == 0 && us.sale_amt == 0)
                    {
                        continue;
                    }

                    if (us.SpecType == "31" || us.SpecType == "30")
                    {
                        continue;
                    }

                    if (us.itemInfo.itemcs_flag == "1")
                    {
                        continue;
                    }

                    // Every same-unit line takes the selected line's memo, even one later excluded
                    // by zk_flag.
                    if (us.itemInfo.item_id == uItem.itemInfo.item_id && us.unit_type == uItem.unit_type)
                    {
                        us.sale_memo = uItem.sale_memo;
                    }

                    if (us.itemInfo.item_id == uItem.itemInfo.item_id && us.unit_type == uItem.unit_type && us.itemInfo.zk_flag == "1")
                    {
                        mjcxItems.Add(us);
                    }
                }

                if (mjcxItems != null && mjcxItems.Count > 0)
                {
                    foreach (UserItem dr in mjcxItems)
                    {
                        decimal qty = Math.Abs(dr.item_qty);

                        decimal sale_amt = dr.sale_amt;
                        decimal org_prc = dr.org_prc;

                        // Lines whose total was typed in keep their amount; the quantity is
                        // derived back from the original price.
                        if (!isGetMore)
                        {
                            if (dr.IsChangeTotalPrice)
                            {
                                dr.sale_amt = sale_amt;
                                dr.sale_prc = org_prc;
                                // For example an amount of 10 at an original price of 3 gives a
                                // quantity of 3.333.
                                dr.item_qty = Math.Round(sale_amt / org_prc, 3, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                // Lines flagged isEighteen, or a selected line so flagged, keep
                                // their price and amount but still take the new spec fields.
                                if (!dr.isEighteen && !uItem.isEighteen)
                                {
                                    dr.sale_prc = Utils.ToDecimal(retInfo.Price);
                                    // When the item record's quantity equals the line's to three
                                    // decimals, it is used, so the amount matches the recorded
                                    // quantity.
                                    if (Utils.ToStringAmtEx(bi_info.item_qty, 3) == Utils.ToStringAmtEx(qty, 3))
                                        dr.sale_amt = dr.sale_prc * bi_info.item_qty;
                                    else
                                        dr.sale_amt = dr.sale_prc * qty;

                                }
                            }
                            dr.is_integral = retInfo.Is_integral ? "1" : "0";
                            dr.SpecType = String.IsNullOrWhiteSpace(retInfo.SaleType) ? "" : retInfo.SaleType;
                            dr.SpecSheet = String.IsNullOrWhiteSpace(retInfo.SaleSheet_no) ? "" : retInfo.SaleSheet_no;
                        }
                        else
                        {
                            if (dr.IsChangeTotalPrice)
                            {
                                dr.sale_amt = sale_amt;
                                dr.sale_prc = org_prc;
                                dr.item_qty = Math.Round(sale_amt / org_prc, 3, MidpointRounding.AwayFromZero);
                                dr.SpecType = "";
                                dr.SpecSheet = "";
                            }
                            else
                            {
                                dr.sale_prc = Utils.ToDecimal(retInfo.Price);
                                // Here the amount is always the new price times the absolute line
                                // quantity.
                                dr.sale_amt = dr.sale_prc * qty;
                                dr.SpecType = retInfo.SaleType;
                                dr.SpecSheet = retInfo.SaleSheet_no;
                                dr.is_integral = retInfo.Is_integral ? "1" : "0";
                            }
                        }
                        // Every matching line is passed to ChangePrice with its final unit price
                        // and the same price result.
                        BizPrice.ChangePrice(dr, dr.sale_prc, false, retInfo);
                    }

                }
            }
        }
    }
}
