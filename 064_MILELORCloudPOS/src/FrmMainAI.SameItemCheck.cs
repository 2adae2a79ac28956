/*
 * Decides how a scanned or clicked item enters the sale cart: either by raising the quantity of a
 * matching cart line, or by adding a new line, a set of package child lines, or a special-price
 * line. itemInfo_FZ reads the sale price first. Then, depending on the scan-add setting and
 * whether a discount-barcode line is present, it may call ExistsSaleListFZ to merge the item into
 * an existing line matched by item, color, size and unit, and it adds a new line only when no
 * merge happens. Both merge methods re-check the quantity limit, recompute the unit price from
 * tier levels or multi-quantity pricing, apply optional amount rounding into round_amt, refresh
 * totals through StatisTotal and reselect matching lines. They share the form's state: the
 * pnlSaleDetail panel of UserItem controls, sellWay, sheetNo, vipType and vipInfo.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Tools;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainAI : FrmBase
    {
        /// <summary>
        /// 参赛
        /// </summary>
        /// <param name="uItem">参数</param>
        /// <param name="isItemFalg">参数</param>
        /// <param name="colorcm">颜色数量</param>
        /// <param name="isClick">是否单击添加</param>
        private void itemInfo_FZ(UserItem uItem, bool isItemFalg, bi_itemcolorcm colorcm, bool isClick = true, bool isAI = false)
        {
            // isMoreNumClear marks the path where existing lines of the same item give way to one
            // special-price line carrying the combined quantity.
            bool isMoreNumClear = false;
            decimal lastSameItemQty = 0;
            // The price is looked up here only to read its limit fields; the lines added later
            // compute their own prices.
            SalePriceRet sPrice = BizPrice.GetSalePrice(uItem.itemInfo, sheetNo, uItem.unit_type, vipType, isIntegral, 0, vipInfo, 0, false);
            bool isewim = false;//一物多码
            // A limit type of 1 with a positive limit quantity selects the special-price path.
            // That path skips the merge into an existing line and uses AddSpecSaleItem instead of
            // AddSaleItem for non-package items.
            if (sPrice.Limit_Type == 1 && sPrice.Limit_Qty > 0)
            {
                isewim = true;//一物多码
            }

            //扫码添加不重复商品模式
            if ((BizSystem.GetValue(SysIds.ScanItemAdd, false) == "1") & isItemFalg && ExistZKMList(uItem.itemInfo, uItem.unit_type))
            {
                // Reached only when the scan-add setting is "1", isItemFalg is set and
                // ExistZKMList reports no discount-barcode line for this item and unit. With
                // isewim the || short-circuits and ExistsSaleListFZ is never called. Otherwise
                // ExistsSaleListFZ raises an existing matching line and returns true, and then
                // nothing new is added here.
                if (isewim || !ExistsSaleListFZ(uItem.itemInfo, uItem.unit_type)) //有相同不加  改为:有相同不加但有比较价格数量,如果有相同的商品，累加数量
                {
                    // A zero or negative quantity on the item is forced to 1 before the item is
                    // added.
                    if (uItem.itemInfo.item_qty <= 0) uItem.itemInfo.item_qty = 1;
                    // lastAllQty is the cart total for this item plus the unit about to be added,
                    // and it is what the limit check sees. For example, 2 already in the cart
                    // gives 3.
                    decimal lastAllQty = GetItemQty(uItem) + 1;
                    decimal lastMsQty = GetMSQty(uItem) + 1;
                    //如果是一物多码启动则不进行优惠，将数量加到下个集合内 一物多码
                    if (isewim && uItem.itemInfo.itemcs_flag != "1")
                    {
                        isMoreNumClear = true;
                        // When the count exceeds 1, DelSameItem runs before the line below is
                        // added with item_qty set to this count. For example, GetSameItemQty
                        // returning 2 gives 3.
                        lastSameItemQty = GetSameItemQty(uItem) + 1;
                        if (lastSameItemQty > 1)
                        {
                            DelSameItem(uItem);
                        }
                    }
                    // The add happens only if CheckItemQtyFZ accepts the new total. On rejection
                    // nothing is added and no voice prompt plays.
                    if (FrmCommon.CheckItemQtyFZ(this, uItem.itemInfo, lastAllQty, sellWay))
                    {
                        // The chained assignment stores the package flag in itemInfo.isPrimary and
                        // in isCs in one step.
                        var isCs = uItem.itemInfo.isPrimary = uItem.itemInfo.itemcs_flag == "1";
                        if (isCs)
                        {
                            // Voice feedback needs voice switched on, a non-blank voice setting
                            // and search-item voice enabled.
                            if(MILELOR.Cloud.POS.Model.SysPara.Instance.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Model.SysPara.Instance.setupOpSet.SysVoice) && SysPara.Instance.setupOpSet.IsVoiceSearchItem)
                            {
                                var sScanItemSpeak="查询成功";
                                    try
                                    {
                                        // The configured prompt is trimmed, and null, empty or
                                        // whitespace-only text falls back to the default prompt.
                                        // $itemName$ and $itemPrc$ are then replaced, with the
                                        // price shown to two decimals: a template "$itemName$
                                        // $itemPrc$" for an item priced 3.5 becomes "<name> 3.50".
                                        sScanItemSpeak = string.IsNullOrEmpty(MILELOR.Cloud.POS.Model.SysPara.Instance.SelScaleShow.ScanItemSpeak) ? "查询成功" : MILELOR.Cloud.POS.Model.SysPara.Instance.SelScaleShow.ScanItemSpeak.Trim();
                                        if (sScanItemSpeak == "") sScanItemSpeak = "查询成功";
                                        sScanItemSpeak = sScanItemSpeak.Replace("$itemName$", uItem.itemInfo.item_name).Replace("$itemPrc$", uItem.sale_prc.ToString("F2"));
                                    }
                                    catch (Exception err)
                                    {
                                        // A failure while the prompt is being built is logged, and
                                        // whatever text was set before the failure is still
                                        // spoken.
                                        Log.WriteLog(GetType(), err);
                                    }
                         
                                         DoTTSSpeak(sScanItemSpeak);
                            }

                           // The AI amount announcement exists only in this branch; the package
                           // path in the non-merge branch below has none.
                           if(isAI)
                           {
                               MILELOR.Cloud.POS.BLL.BizSpeak.SpeakAIRealAmt(uItem.itemInfo.item_name, uItem.sale_amt);
                           }



                            //套餐子商品输出
                            BizSpecPackDetail bizPack = new BizSpecPackDetail();
                            // Each package child becomes its own line with unit type "A", AI mode
                            // off and the same lastMsQty. Its name is prefixed with the package
                            // name in brackets, e.g. "[Combo]Cola".
                            List<bi_item> bi_items = bizPack.GetPackDetailModels(uItem.itemInfo.item_id);
                            for (int i = 0; i < bi_items.Count; i++)
                            {
                                bi_items[i].item_name = string.Format("[{0}]{1}", uItem.itemInfo.item_name, bi_items[i].item_name);
                                AddSaleItem(bi_items[i], "A", SellWay.SpecSlae, isClick, lastMsQty, colorcm, false, uItem.isEighteen, 0, false, "", false);
                            }
                        }
                        else
                        {
                            bi_item curItem = uItem.itemInfo;


                            if (isMoreNumClear)
                            {
                                // The quantity is set on the entity returned by CopyEntity, not on
                                // uItem.itemInfo directly. That entity then goes through
                                // AddSpecSaleItem with the combined count and the isAI flag.
                                curItem = this.CopyEntity(uItem.itemInfo);
                                curItem.item_qty = lastSameItemQty;
                                AddSpecSaleItem(curItem, uItem.unit_type, SellWay.SpecSlae, isClick, lastMsQty, colorcm, false, false, false, 0, "", "", "", isAI);
                            }
                            else
                            {
                                // A normal single line, using uItem's own unit type and passing
                                // isAI through.
                                AddSaleItem(curItem, uItem.unit_type, SellWay.SpecSlae, isClick, lastMsQty, colorcm, false, uItem.isEighteen, 0, false, "", isAI);
                            }
                        }
                    }
                }
            }
            else
            {
                // Reached when the scan-add setting is not "1", isItemFalg is false, or a
                // discount-barcode line for this item and unit already exists. This path never
                // merges into an existing line; it always adds.
                decimal lastAllQty = GetItemQty(uItem) + 1;
                decimal lastMsQty = GetMSQty(uItem) + 1;
                // Unlike the branch above, the limit check runs here before item_qty is forced to
                // 1.
                if (FrmCommon.CheckItemQtyFZ(this, uItem.itemInfo, lastAllQty, sellWay))
                {
                    //如果数量都为0的时候，会导致唯单价格统计出错
                    if (uItem.itemInfo.item_qty <= 0) uItem.itemInfo.item_qty = 1;
                    var isCs = uItem.itemInfo.isPrimary = uItem.itemInfo.itemcs_flag == "1";
                    if (isCs)
                    {
                        if(MILELOR.Cloud.POS.Model.SysPara.Instance.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Model.SysPara.Instance.setupOpSet.SysVoice) && SysPara.Instance.setupOpSet.IsVoiceSearchItem)
                        {
                            var sScanItemSpeak="查询成功";
                            try
                            {
                                sScanItemSpeak = string.IsNullOrEmpty(MILELOR.Cloud.POS.Model.SysPara.Instance.SelScaleShow.ScanItemSpeak) ? "查询成功" : MILELOR.Cloud.POS.Model.SysPara.Instance.SelScaleShow.ScanItemSpeak.Trim();
                                if (sScanItemSpeak == "") sScanItemSpeak = "查询成功";
                                sScanItemSpeak = sScanItemSpeak.Replace("$itemName$", uItem.itemInfo.item_name).Replace("$itemPrc$", uItem.sale_prc.ToString("F2"));
                            }
                            catch (Exception err)
                            {
                                Log.WriteLog(GetType(), err);
                            }
                            DoTTSSpeak(sScanItemSpeak);
                        }
                        //套餐子商品输出
                        BizSpecPackDetail bizPack = new BizSpecPackDetail();
                        List<bi_item> bi_items = bizPack.GetPackDetailModels(uItem.itemInfo.item_id);
                        for (int i = 0; i < bi_items.Count; i++)
                        {
                            bi_items[i].item_name = string.Format("[{0}]{1}", uItem.itemInfo.item_name, bi_items[i].item_name);
                            AddSaleItem(bi_items[i], "A", SellWay.SpecSlae, isClick, lastMsQty, colorcm, false, uItem.isEighteen, 0, false, "", false);
                        }
                    }
                    else
                    {
                        //如果是一物多码则有特殊价格
                        if (isewim)
                        {
                            // Special-price items use the short AddSpecSaleItem overload with the
                            // item's own quantity, and AI mode is not passed on.
                            AddSpecSaleItem(uItem.itemInfo, uItem.unit_type, SellWay.SpecSlae, isClick, lastMsQty, colorcm);
                        }
                        else
                        {
                            AddSaleItem(uItem.itemInfo, uItem.unit_type, SellWay.SpecSlae, isClick, lastMsQty, colorcm, false, uItem.isEighteen, 0, false, "", false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 判断是否已有相同ZKM商品
        /// </summary>
        /// <param name="item"></param>
        /// <param name="unit_type"></param>
        /// <returns></returns>
        private bool ExistZKMList(bi_item item, string unit_type)
        {
            // Looks for a cart line with the same item id and unit type whose zk_barcode is
            // non-empty after ToStringEx(true).
            UserItem exists_Item = pnlSaleDetail.Controls.OfType<UserItem>().FirstOrDefault(x => x.itemInfo.item_id == item.item_id
                && x.unit_type == unit_type && x.zk_barcode.ToStringEx(true) != "");
    
            // Returns true when no such line exists and false when one does. So itemInfo_FZ takes
            // its merge branch only when no discount-barcode line is present.
            if (exists_Item == null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 判断是否已有相同商品
        /// </summary>
        /// <param name="item"></param>
        /// <param name="unit_type"></param>
        /// <returns></returns>
        private bool ExistsSaleList(bi_item item, string unit_type)
        {
            // Items with id 0, package items and items whose item_flag is not "00" are never
            // merged, and false is returned for them.
            if (item.item_id == 0)
                return false;
            if (item.itemcs_flag == "1")
                return false;
            if (item.item_flag != "00")
                return false;
            // A package line still matches if it carries a discount barcode.
            UserItem exists_Item = pnlSaleDetail.Controls.OfType<UserItem>().FirstOrDefault(x => x.itemInfo.item_id == item.item_id
                && x.unit_type == unit_type && (x.itemInfo.itemcs_flag != "1" || x.zk_barcode.ToStringEx(true) != ""));
            if (exists_Item == null)
                return false;
            decimal AddPrice = 0;
            string isRoundAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
            // The matched line's item record gets a quantity of at least 1.
            if (exists_Item.itemInfo.item_qty <= 0) exists_Item.itemInfo.item_qty = 1;
            decimal lastQty;
            // For unit "B" the check adds a whole unit_factor, and other units add 1. For example,
            // a factor of 12 with 24 already in the cart checks 36.
            if (exists_Item.unit_type == "B")
            {
                lastQty = GetItemQty(exists_Item) + exists_Item.itemInfo.unit_factor;
            }
            else
            {
                lastQty = GetItemQty(exists_Item) + 1;
            }
            // If the limit check fails, quantity and price stay unchanged. The lines are still
            // reselected below and true is returned, so the caller adds nothing.
            if (FrmCommon.CheckItemQty(this, item, lastQty, sellWay))
            {
                // A return lowers the line's quantity by one instead of raising it. The poison
                // count rises only on sales in drug trade whose poison flag is not "0".
                if (sellWay == SellWay.SaleReturn)
                {
                    exists_Item.item_qty = exists_Item.item_qty - 1;
                }
                else
                {
                    exists_Item.item_qty = exists_Item.item_qty + 1;
                    string flag = GetPoisonFlag(exists_Item.itemInfo.poison_flag);
                    //毒品限购
                    if (SysPara.Trade == PosTrade.Drug && flag != "0")
                        poisonQty++; //计算毒品购买数量

                }
                //会影响会员价
                SpecLevelResult specResult = BizPrice.GetSpecLevelPrice(item);
                // sPrice holds the reference unit price that the tier prices are compared against.
                SalePriceRet sPrice = BizPrice.GetSalePrice(item, sheetNo, unit_type, vipType, isIntegral, 0, vipInfo, 0, false);

                if (specResult != null && specResult.SpecLevels != null)
                {
                    //将单价取出
                    decimal nextPrice = 0;
                    decimal allQty = exists_Item.item_qty;

                    // Each whole unit from 1 to allQty is priced separately and the prices are
                    // summed, with sale_prc holding the running average. For example, unit prices
                    // 10, 10 and 8 give AddPrice 28 and sale_prc 28/3. With allQty zero or below,
                    // the loop does not run and AddPrice stays 0.
                    for (int i = 1; i <= allQty; i++)
                    {
                        //计算特殊优惠
                        nextPrice = exists_Item.unit_type == "B" ? sPrice.Price.ToDecimal() : item.sale_prc;
                        if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(sPrice.SaleType))
                        {
                            nextPrice = sPrice.Price.ToDecimal();
                        }

                        // Tier pricing applies only to unit "A" lines with zk_flag "1". The i-th
                        // unit takes the tier price only when it is below the looked-up price, and
                        // the line is then tagged with the promotion type and sheet number.
                        if (exists_Item.unit_type == "A" && exists_Item.itemInfo.zk_flag == "1")
                        {
                            decimal specPrice = BizCommon.GetSpecLevelPrice(specResult.SpecLevels, nextPrice, i, item.sale_prc);
                            if (specPrice < sPrice.Price.Value)
                            {
                                nextPrice = specPrice;
                                sPrice.SaleType = SpecCode.MJCX;
                                exists_Item.SpecType = sPrice.SaleType;
                                exists_Item.SpecSheet = sPrice.SaleSheet_no;
                            }
                            else
                            {
                                nextPrice = sPrice.Price.Value;
                            }
                        }

                        AddPrice += nextPrice;
                        exists_Item.sale_prc = AddPrice / allQty;
                    }
                }
                else
                {
                    //处理特殊数量取价格
                    decimal moreNum = GetMoreQty(exists_Item);
                    bool isMoreNum = BizPrice.GetMoreNumPrice(item, exists_Item.unit_type, moreNum);
                    if (isMoreNum)
                    {
                        ChangeQtyMore(exists_Item, moreNum);
                    }

                    // Without tier levels, ChangeQtyMore may first adjust the line for
                    // multi-quantity pricing, and the amount is then unit price times quantity.
                    AddPrice = exists_Item.sale_prc * exists_Item.item_qty;
                }
                // The amount is cut to two decimals before rounding, so round_amt is measured from
                // that value.
                AddPrice = MILELOR.Utility.Utils.ToDecimal(MILELOR.Utility.Utils.ToStringAmtEx(AddPrice, 2));

                // Settings "2" and "12" turn on amount rounding. The difference between the
                // two-decimal amount and GetPosdecimal's result, also held to two decimals, goes
                // to round_amt, and the rounded value becomes sale_amt. For example, 12.37 turned
                // into 12.30 stores 0.07.
                if (isRoundAmt == "2" || isRoundAmt == "12")
                {
                    //取小数类型,踢角后给round_amt付值
                    decimal samt = BizPrice.GetPosdecimal(AddPrice);
                    samt = MILELOR.Utility.Utils.ToDecimal(MILELOR.Utility.Utils.ToStringAmtEx(samt, 2));
                    if (samt != AddPrice)
                    {
                        exists_Item.round_amt = AddPrice - samt;
                    }
                    else
                    {
                        exists_Item.round_amt = 0;
                    }
                    AddPrice = samt;
                }
                exists_Item.sale_amt = AddPrice;

                exists_Item.Checked = true;
                // Totals are recalculated only after the limit check has passed.
                StatisTotal(true);
                //控制图像数据
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    // The video log reports the quantity added: unit_factor for unit "B",
                    // otherwise 1. It is sent on returns too.
                    decimal q = 1;
                    if (exists_Item.unit_type == "B")
                    {
                        q = exists_Item.itemInfo.unit_factor;
                    }
                    string strMsg = "商品,货号(" + exists_Item.itemInfo.item_subno + ")数量累加" + q.ToString();
                    SendMsgToVideo(LogType.UserItem, strMsg);
                }
            }
            // Every line with the same item id and unit is checked and every other line unchecked,
            // whatever its discount barcode. The last matching line in panel order is the one
            // moved.
            UserItem dupItem = null;
            foreach (UserItem useritem in pnlSaleDetail.Controls.OfType<UserItem>())
            {
                bi_item itemTemp = useritem.itemInfo;
                bool flag = itemTemp.item_id == item.item_id && useritem.unit_type == unit_type;
                useritem.Checked = flag;
                if (flag)
                {
                    dupItem = useritem;
                }
            }
            MoveUserItemToLast(dupItem);
            // Here true means a matching line was found, whether or not its quantity changed.
            return true;
        }

        /// <summary>
        /// 移动购物车项到最后
        /// </summary>
        /// <param name="dupItem"></param>
        private void MoveUserItemToLast(UserItem dupItem)
        {
            // Nothing happens for a null line, when the move setting is off, or when listUserItem
            // holds at most one line.
            if (dupItem == null) return;
            bool isMove = MILELOR.Cloud.POS.Model.SysPara.Instance.setupOpSet.IsMoveUserItemToLast;
            //如果设置不允许自动移动,则直接返回
            if (!isMove) return;
            //一件商品不用移动
            if (listUserItem.Count <= 1) return;

            // The remaining lines are renumbered 1..n and the moved line gets n+1. For example,
            // A1, B2, C3 with A moved becomes B1, C2, A3.
            listUserItem.Remove(dupItem);

            for (int iIdx = 0; iIdx <= listUserItem.Count - 1; iIdx++)
            {
                listUserItem[iIdx].Order = iIdx + 1;
            }
            listUserItem.Add(dupItem);
            dupItem.Order = listUserItem.Count;
            // The panel is rebuilt from listUserItem in descending Order, so the moved line is
            // added first; for the example above, the add order is A, C, B.
            UIHelper.ClearPanel(pnlSaleDetail);
            foreach (UserItem item in listUserItem.OrderByDescending(x => x.Order))
            {
                item.Visible = true;
                ShowCartItemSubNo(item);
                UIHelper.AddPanel(pnlSaleDetail, item);
            }
            // The page line is refreshed only after every line has been re-added.
            itemInfo.ShowNextPageLine(pnlSaleDetail);
        }

        /// <summary>
        /// 题海系统判断是否已有相同商品
        /// </summary>
        /// <param name="item"></param>
        /// <param name="unit_type"></param>
        /// <returns></returns>
        private bool ExistsSaleListFZ(bi_item item, string unit_type)
        {
            // The same exclusions apply as in ExistsSaleList: id 0, package items and item_flag
            // other than "00".
            if (item.item_id == 0)
                return false;
            if (item.itemcs_flag == "1")
                return false;
            if (item.item_flag != "00")
                return false;


            // Unlike ExistsSaleList, a line must also match the color and size ids, and package
            // lines never match, even with a discount barcode.
            UserItem exists_Item = pnlSaleDetail.Controls.OfType<UserItem>().FirstOrDefault(x => x.itemInfo.item_id == item.item_id
                && x.colorId == item.color_id && x.cmId == item.cm_id
                && x.unit_type == unit_type && x.itemInfo.itemcs_flag != "1");

            if (exists_Item == null)
                return false;

            decimal lastQty = 0;

            if (exists_Item.itemInfo.item_qty <= 0) exists_Item.itemInfo.item_qty = 1;
            if (exists_Item.unit_type == "B")
            {
                lastQty = GetItemQty(exists_Item) + exists_Item.itemInfo.unit_factor;
            }
            else
            {
                lastQty = GetItemQty(exists_Item) + 1;
            }
            // Uses CheckItemQtyFZ and keeps no poison count; returns still lower the quantity by
            // one.
            if (FrmCommon.CheckItemQtyFZ(this, item, lastQty, sellWay))
            {
                if (sellWay == SellWay.SaleReturn)
                {
                    exists_Item.item_qty = exists_Item.item_qty - 1;
                }
                else
                {
                    exists_Item.item_qty = exists_Item.item_qty + 1;
                }
                //会影响会员价
                SpecLevelResult specResult = BizPrice.GetSpecLevelPrice(item);
                SalePriceRet sPrice = BizPrice.GetSalePrice(item, sheetNo, unit_type, vipType, isIntegral, 0, vipInfo, 0, false);

                // Tier pricing here also needs the passed unit to be "A". Otherwise the
                // multi-quantity path runs, even when tier levels exist.
                if (specResult != null && specResult.SpecLevels != null && unit_type == "A")
                {
                    //将单价取出
                    decimal nextPrice = 0;
                    decimal AddPrice = 0;
                    for (int i = 1; i <= exists_Item.item_qty; i++)
                    {
                        //计算特殊优惠
                        nextPrice = item.sale_prc;
                        if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(sPrice.SaleType))
                        {
                            nextPrice = sPrice.Price.ToDecimal();
                        }

                        if (exists_Item.unit_type == "A" && exists_Item.itemInfo.zk_flag == "1")
                        {
                            decimal specPrice = BizCommon.GetSpecLevelPrice(specResult.SpecLevels, nextPrice, i, item.sale_prc);
                            if (specPrice < sPrice.Price.Value)
                            {
                                nextPrice = specPrice;
                                sPrice.SaleType = SpecCode.MJCX;
                            }
                            else
                            {
                                nextPrice = sPrice.Price.Value;
                            }
                        }

                        AddPrice += nextPrice;
                    }
                    // The average is set once after the loop. For example, unit prices 5, 5 and 4
                    // give sale_amt 14 and sale_prc 14/3.
                    exists_Item.sale_prc = AddPrice / exists_Item.item_qty;
                    exists_Item.sale_amt = AddPrice;
                }
                else
                {
                    //处理特殊数量取价格
                    decimal moreNum = GetMoreQty(exists_Item);
                    bool isMoreNum = BizPrice.GetMoreNumPrice(item, exists_Item.unit_type, moreNum);
                    if (isMoreNum)
                    {
                        ChangeQtyMore(exists_Item, moreNum);
                    }

                    exists_Item.sale_amt = exists_Item.sale_prc * exists_Item.item_qty;
                }

                //判断元角分位数
                var isRound = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                // The rounding settings are the same, but the amount is not first cut to two
                // decimals here.
                if (isRound == "2" || isRound == "12")
                {
                    //取小数类型,踢角后给round_amt付值
                    decimal samt = BizPrice.GetPosdecimal(exists_Item.sale_amt);
                    if (samt != exists_Item.sale_amt)
                    {
                        exists_Item.round_amt = exists_Item.sale_amt - samt;
                    }
                    else
                    {
                        exists_Item.round_amt = 0;
                    }
                    exists_Item.sale_amt = samt;
                }
                exists_Item.Checked = true;
                StatisTotal(true);
            }

            // Reselects lines that match item, color, size and unit; no line is moved to the end.
            foreach (UserItem useritem in pnlSaleDetail.Controls.OfType<UserItem>())
            {
                bi_item itemTemp = useritem.itemInfo;
                useritem.Checked = itemTemp.item_id == item.item_id && itemTemp.color_id == item.color_id && itemTemp.cm_id == item.cm_id && useritem.unit_type == unit_type;
            }

            // Returns true whenever a matching line was found, even if the limit check refused the
            // increment.
            return true;
        }

        /// <summary>
        /// 获取合计总数量
        /// </summary>
        /// <param name="uItem"></param>
        /// <returns></returns>
        public decimal GetItemQty(UserItem uItem)
        {
            // itemInfo_FZ and both merge methods add the incoming unit to this total before they
            // run the limit check.
            return FrmCommon.GetItemQty(uItem);
        }

        /// <summary>
        /// 获取包含相同商品的数量
        /// </summary>
        /// <param name="uItem"></param>
        /// <param name="haveSpec"></param>
        /// <returns></returns>
        public decimal GetSameItemQty(UserItem uItem, bool haveSpec = false)
        {
            decimal lastSameItemQty = 0;
            // itemInfo_FZ calls this with haveSpec left false.
            lastSameItemQty = FrmCommon.GetSameItemQty(uItem, haveSpec);
            return lastSameItemQty;
        }

        public decimal GetMSQty(UserItem uItem)
        {
            // itemInfo_FZ adds 1 to this value and hands it to the add methods as lastMsQty.
            return FrmCommon.GetMSQty(uItem);
        }

        public decimal GetMoreQty(UserItem uItem)
        {
            // The merge methods pass this count to BizPrice.GetMoreNumPrice and, if that returns
            // true, to ChangeQtyMore.
            return FrmCommon.GetMoreQty(uItem);
        }

        private void SetItemEnterMsg(object sender)
        {
            // Senders that are not UserItem are ignored.
            UserItem userItem = sender as UserItem;
            if (userItem == null) return;
            SetItemMsg(userItem.itemInfo, userItem.unit_type, userItem.sale_prc);
        }

        private void itemInfo_EnterChange(object sender)
        {
            SetItemEnterMsg(sender);
        }

        /// <summary>
        /// This overload fits the standard EventHandler signature, while the one above takes only a
        /// sender; both lead to SetItemEnterMsg.
        /// </summary>
        private void itemInfo_EnterChange(object sender, EventArgs e)
        {
            SetItemEnterMsg(sender);
        }
        /// <summary>
        /// 是否扫码重置购物车
        /// </summary>
        public bool IsReZore
        {
            get { return isReZore; }
            //注意如果不是重新清空，可以积分累加
            set
            {
                // Predeckg is reset only when the flag is set to false; setting it to true leaves
                // Predeckg as it was.
                isReZore = value;
                if (!value)
                {
                    Predeckg = 0;
                }
            }
        }
    }
}
