/*
 * Handles adding an item that is already in the sale cart: instead of creating a new line, a
 * matching UserItem control in pnlSaleDetail has its quantity stepped by one, its unit price and
 * amount recomputed from tiered spec-level prices or multi-quantity pricing, rounded, and the
 * totals refreshed through StatisTotal. ExistsSaleList matches lines by item and unit.
 * ExistsSaleListFZ also matches by color and size and skips gift lines. Both then mark the
 * matching lines as checked, and ExistsSaleList can also move the line to the end of the cart
 * through MoveUserItemToLast. Spec reruns real-time hospital promotions, and the remaining members
 * forward quantity queries to FrmCommon or relay hover events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 主界面功能按钮
    /// </summary>

    public partial class FrmMain : FrmBase
    {
        private void Spec()
        {
            // Promotion state is cleared on every call, even when the real-time branch below does
            // not run.
            SpecClear();
            // Real-time promotion runs only in the hospital trade, with IsRealSpec on, and only
            // for normal or green-prescription sales, never for returns.
            if (SysPara.Instance.setupOpSet.IsRealSpec && SysPara.Trade == PosTrade.Hospital && (sellWay == SellWay.Sale || sellWay == SellWay.GreenPrescriptionSale)) //医药收银实时促销
            {
                try
                {
                    //重算
                    if (BizSystem.GetValue(SysIds.PosSaleNewWay, false) == "1")
                    {
                        OrderRecalculatePrice();
                    }
                    else
                    {
                        SpecOrderGive();
                        //满送加价换购
                        BizSalePriceInstance.Instance.LoadSaleMoreAddList(vipInfo?.viptype_no);
                        var result = GetResultPayList(BizSalePriceInstance.Instance.SaleMoreAddList);
                        if (result.Any())
                        {
                            // The pay list is changed only when at least one add-on entry results,
                            // so an empty result leaves it as it was.
                            UpdatePayList(result);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and swallowed, so a failed promotion pass leaves the sale
                    // usable with whatever prices it already had.
                    Log.WriteLog(this.GetType(), ex);
                }
            }
        }
        /// <summary>
        /// Returns true when no cart line has the same item and unit with a non-empty zk_barcode,
        /// and false when such a line exists.
        /// </summary>
        private bool ExistZKMList(bi_item item, string unit_type)
        {
            UserItem itemDup = pnlSaleDetail.Controls.OfType<UserItem>().FirstOrDefault(x => x.itemInfo.item_id == item.item_id
                   && x.unit_type == unit_type && x.zk_barcode.ToStringEx(true) != string.Empty);
            if (itemDup == null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns false without touching the cart when the item has id 0, has itemcs_flag "1", has
        /// an item_flag other than "00", or has no matching line; the caller can then add a new
        /// line. Otherwise it merges into the existing line and returns true only if that line has
        /// no zkm.
        /// </summary>
        private bool ExistsSaleList(bi_item item, string unit_type)
        {
            if (item.item_id == 0)
            {
                return false;
            }
            else if (item.itemcs_flag == "1")
            {
                return false;
            }
            else if (item.item_flag != "00")
            {
                return false;
            }
            else
            {
                // A line with itemcs_flag "1" still matches when it carries a zk_barcode.
                UserItem itemDup = pnlSaleDetail.Controls.OfType<UserItem>().FirstOrDefault(
                    x => x.itemInfo.item_id == item.item_id && x.unit_type == unit_type&&(x.itemInfo.itemcs_flag != "1"|| x.zk_barcode.ToStringEx(true) != string.Empty));
                if (itemDup == null)
                    return false;

                decimal newprice = 0;
                string IsMoneyRudPriceAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                // A stored quantity of zero or less is forced to 1 before the check, so later
                // arithmetic never starts from an empty quantity.
                if (itemDup.itemInfo.item_qty <= 0)
                    itemDup.itemInfo.item_qty = 1;
                decimal totQty;
                // The quantity to validate is the current total plus one step. For a big unit "B"
                // the step is unit_factor, so 12 in stock units plus a factor of 12 gives 24.
                if (itemDup.unit_type == "B")
                {
                    totQty = GetItemQty(itemDup) + itemDup.itemInfo.unit_factor;
                }
                else
                {
                    totQty = GetItemQty(itemDup) + 1;
                }
                // When the quantity check fails, the line keeps its quantity and price, but the
                // selection and reordering below still run.
                if (FrmCommon.CheckItemQty(this, item, totQty, sellWay))
                {
                    #region 修改拍摄数量等
                    string CheckStock = BizSystem.GetValue(SysIds.IsCheckStock, false);
                    // Offline, a stock-tracked item cannot be checked against live stock under
                    // stock-check modes "1" or "2", so the line only gets a memo saying so.
                    if (!SysPara.Net && itemDup.itemInfo.stock_flag == "1" && (CheckStock == "1" || CheckStock == "2"))
                    {
                        itemDup.sale_memo = "离线无法获取实时库存";
                    }

                    // A return takes one off the line; a sale adds one.
                    if (sellWay == SellWay.Return)
                    {
                        itemDup.item_qty = itemDup.item_qty - 1;
                    }
                    else
                    {
                        itemDup.item_qty = itemDup.item_qty + 1; //sale_qty            

                        var flagPosion = GetPoisonFlag(itemDup.itemInfo.poison_flag);
                        // In the shopping trade each added piece with a poison flag other than "0"
                        // increments poisonQty. A pack shown only as its main item also counts one
                        // for each flagged pack detail.
                        if (SysPara.Trade == PosTrade.Shopping && flagPosion != "0")
                            poisonQty++;
                        if (SysPara.Trade == PosTrade.Shopping && itemDup.IsTJDBOnlyShowMain)
                        {
                            var packDeails = bizPackDetail.GetPackDetailModels(itemDup.itemInfo.item_id.ToIntEx());
                            if (packDeails?.Count > 0)
                            {
                                foreach (var packDetail in packDeails)
                                {
                                    flagPosion = GetPoisonFlag(packDetail.poison_flag);
                                    if (flagPosion != "0") poisonQty++;
                                }
                            }
                        }
                    }


                    #endregion
                    var specPrice = BizPrice.GetSpecLevelPrice(item);
                    var salePriceRet = BizPrice.GetSalePrice(item, sheetNo, unit_type, vipType, isIntegral, 0, vipInfo,0);
                    // With spec levels, each piece from 1 to the new quantity is priced on its own
                    // and the prices are summed. sale_prc becomes the average: pieces priced 10,
                    // 10 and 8 give a sum of 28 and sale_prc 9.333…, with sale_amt 28.00 after
                    // rounding.
                    if (specPrice != null && specPrice.SpecLevels != null)
                    {
                        var fzQty = itemDup.item_qty;
                        for (int i = 1; i <= fzQty; i++)
                        {
                            decimal thePrice = item.sale_prc;
                            if (item.unit_type == "B")
                            {
                                // A zero unit_factor is written back as 1 on the item itself. The
                                // big-unit price is then big_saleprc, or sale_prc times the factor
                                // when that is 0, for example 2.50 × 12 = 30.
                                if (item.unit_factor == 0)
                                    item.unit_factor = 1;
                                thePrice = item.big_saleprc == 0 ? (item.sale_prc * item.unit_factor) : item.big_saleprc;
                            }

                            // A member with no promotion type on the returned price gets the
                            // returned member price as the base.
                            if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(salePriceRet.SaleType))
                            {
                                thePrice = salePriceRet.Price.ToDecimal();
                            }

                            // Tiered pricing applies only to small-unit "A" lines with zk_flag
                            // "1". The lower of the tier price and the returned price wins. When
                            // the tier price wins, the line records MJCX as its promotion type,
                            // along with the returned sheet number.
                            if (itemDup.unit_type == "A" && itemDup.itemInfo.zk_flag == "1")
                            {
                                var price = BizCommon.GetSpecLevelPrice(specPrice.SpecLevels, thePrice, i, item.sale_prc);
                                if (price < salePriceRet.Price.Value)
                                {
                                    thePrice = price;
                                    salePriceRet.SaleType = SpecCode.MJCX;
                                    itemDup.SpecType = salePriceRet.SaleType;
                                    itemDup.SpecSheet = salePriceRet.SaleSheet_no;
                                }
                                else
                                {
                                    thePrice = salePriceRet.Price.Value;
                                }
                            }
                            newprice += thePrice;
                            itemDup.sale_prc = (newprice / fzQty);
                        }
                    }
                    else
                    {
                        // Without spec levels, multi-quantity pricing is looked up for the merged
                        // quantity. The line is repriced only when the lookup reports a change,
                        // and the amount is then the price times the quantity.
                        decimal qty = GetMoreQty(itemDup);
                        var change = BizPrice.GetMoreNumPrice(item, itemDup.unit_type, qty);
                        //被修改了
                        if (change)
                        {
                            ChangeQtyMore(itemDup, qty);
                        }
                        newprice = itemDup.sale_prc * itemDup.item_qty;
                    }

                    // The amount is first cut to two decimals.
                    newprice = newprice.ToStringAmtEx(2).ToDecimal();

                    // Rounding modes "2" and "12" apply POS rounding, and any difference is kept
                    // in round_amt. For example, 28.37 rounded to 28.30 leaves 0.07.
                    if (IsMoneyRudPriceAmt == "2" || IsMoneyRudPriceAmt == "12")
                    {
                        var totQtyRul = BizPrice.GetPosdecimal(newprice);
                        totQtyRul = totQtyRul.ToStringAmtEx(2).ToDecimal();
                        if (totQtyRul != newprice)
                        {
                            itemDup.round_amt = newprice - totQtyRul;
                        }
                        newprice = totQtyRul;
                    }


                    itemDup.sale_amt = newprice;
                    itemDup.Checked = true;
                    StatisTotal(true);

                    // The video log records the size of the step just added: 1, or unit_factor for
                    // a big unit.
                    if (SysPara.Instance.setupVideoSet.IsVideo)
                    {
                        decimal itemQty = 1;
                        if (itemDup.unit_type == "B")
                        {
                            itemQty = itemDup.itemInfo.unit_factor;
                        }
                        string msg = "商品," + $"货号({itemDup.itemInfo.item_subno})" + "数量累加" + itemQty.ToString();
                        SendMsgToVideo(LogType.OpItem, msg);
                    }

                }
                // Every line with the same item and unit is checked and the rest unchecked. The
                // last match is the one moved. The line found above always matches, so at least
                // one line is selected.
                UserItem setSelectUserItem = null;
                foreach (UserItem dupItem in pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    bool isChecked = dupItem.itemInfo.item_id == item.item_id && dupItem.unit_type == unit_type;
                    dupItem.Checked = isChecked;
                    if (isChecked)
                    {
                        setSelectUserItem = dupItem;
                    }
                }

                MoveUserItemToLast(setSelectUserItem);
                if (setSelectUserItem.zkm == null)
                    return true;
                else
                    return false;
            }
        }
        
        /// <summary>
        /// Moves a line to the end of listUserItem and rebuilds the panel. It does nothing for a
        /// null line, when the IsMoveUserItemToLast setting is off, or when the list has one line
        /// or none.
        /// </summary>
        private void MoveUserItemToLast(UserItem dupItem)
        {
            if (dupItem == null) return;
            var IsMoveUserItemToLast = SysPara.Instance.setupOpSet.IsMoveUserItemToLast;
            if (!IsMoveUserItemToLast) return;
            if (listUserItem.Count <= 1) return;

            listUserItem.Remove(dupItem);


            // The remaining lines are renumbered from 1. Moving b in [a,b,c,d] gives a=1, c=2,
            // d=3, and b is appended as 4.
            for (int i = 0; i <= listUserItem.Count - 1; i++)
            {
                listUserItem[i].Order = i + 1;
            }
            listUserItem.Add(dupItem);
            dupItem.Order = listUserItem.Count;
            UIHelper.ClearPanel(pnlSaleDetail);
            // The panel is cleared and refilled in descending Order, so the moved line is added
            // first. Each line is made visible and has its sub-number refreshed before it is
            // added.
            foreach (UserItem uItem in listUserItem.OrderByDescending(x => x.Order))
            {


                UIHelper.SetControlVisible(uItem, true);

                ShowCartItemSubNo(uItem);

                UIHelper.AddPanel(pnlSaleDetail, uItem);
            }
            itemInfo.ShowNextPageLine(pnlSaleDetail, 0);
        }

        /// <summary>
        /// 非赠品金额
        /// </summary>
        /// <param name="item"></param>
        /// <param name="unit_type"></param>
        /// <returns></returns>
        private bool ExistsSaleListFZ(bi_item item, string unit_type)
        {
            // Same merge as ExistsSaleList, but a line must also match color and size, and gift
            // lines are never merged into. Past the guards it always returns true, even when the
            // quantity check rejects the increase.
            if (item.item_id == 0)
            {
                return false;
            }
            else if (item.itemcs_flag == "1")
            {
                return false;
            }
            else if (item.item_flag != "00")
            {
                return false;
            }
            else
            {

                var itemDup2 = pnlSaleDetail.Controls.OfType<UserItem>().Where(
                       x => x.itemInfo.item_id == item.item_id && x.colorId == item.color_id && x.cmId == item.cm_id
                       && x.unit_type == unit_type && x.itemInfo.itemcs_flag != "1" && x.is_MasterGive == false && x.is_Give == false);
                UserItem itemDup = itemDup2.FirstOrDefault();
                if (itemDup == null)
                    return false;

                decimal totQty;
                if (itemDup.itemInfo.item_qty <= 0)
                    itemDup.itemInfo.item_qty = 1;
                if (itemDup.unit_type == "B")
                {
                    totQty = GetItemQty(itemDup) + itemDup.itemInfo.unit_factor;
                }
                else
                {
                    totQty = GetItemQty(itemDup) + 1;
                }
                // Here the quantity changes only after the check passes.
                if (FrmCommon.CheckItemQtyFZ(this, item, totQty, sellWay))
                {
                    if (sellWay == SellWay.Return)
                    {
                        itemDup.item_qty = itemDup.item_qty - 1;
                    }
                    else
                    {
                        itemDup.item_qty = itemDup.item_qty + 1; //sale_qty
                    }
                    decimal newprice = 0;

                    #region mm

                    var specPrice = BizPrice.GetSpecLevelPrice(item);
                    var salePriceRet = BizPrice.GetSalePrice(item, sheetNo, unit_type, vipType, isIntegral, 0, vipInfo,0);
                    // Tiered pricing is used only when the requested unit is "A". sale_prc is set
                    // once after the loop as the sum divided by the quantity. Unlike
                    // ExistsSaleList, no promotion type or sheet is written to the line.
                    if (specPrice != null && specPrice.SpecLevels != null && unit_type == "A")
                    {
                        var fzQty = itemDup.item_qty;
                        for (int i = 1; i <= fzQty; i++)
                        {
                            decimal thePrice = item.sale_prc;

                            if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(salePriceRet.SaleType))
                            {
                                thePrice = salePriceRet.Price.ToDecimal();
                            }

                            if (itemDup.unit_type == "A" && itemDup.itemInfo.zk_flag == "1")
                            {
                                var price = BizCommon.GetSpecLevelPrice(specPrice.SpecLevels, thePrice, i, item.sale_prc);
                                if (price < salePriceRet.Price.Value)
                                {
                                    thePrice = price;
                                    salePriceRet.SaleType = SpecCode.MJCX;

                                }
                                else
                                {
                                    thePrice = salePriceRet.Price.Value;
                                }
                            }
                            newprice += thePrice;

                        }
                        itemDup.sale_prc = (newprice / fzQty);
                    }
                    else
                    {
                        decimal qty = GetMoreQty(itemDup);
                        var change = BizPrice.GetMoreNumPrice(item, itemDup.unit_type, qty);
                        //被修改了
                        if (change)
                        {
                            ChangeQtyMore(itemDup, qty);
                        }
                        newprice = itemDup.sale_prc * itemDup.item_qty;
                    }

                    var temp = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                    newprice = newprice.ToStringAmtEx(2).ToDecimal();
                    if (temp == "2" || temp == "12")
                    {
                        var totQtyRul = BizPrice.GetPosdecimal(newprice);
                        totQtyRul = totQtyRul.ToStringAmtEx(2).ToDecimal();
                        if (totQtyRul != newprice)
                        {
                            itemDup.round_amt = newprice - totQtyRul;
                        }
                        newprice = totQtyRul;
                    }
                    itemDup.sale_amt = newprice;
                    UIHelper.SetChecked(itemDup, true);
                    StatisTotal(true);
                    #endregion
                }
                // Selection compares the item's color_id and cm_id, while the lookup above used
                // the line's colorId and cmId.
                foreach (UserItem dupItem in pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    bi_item itemLoop = dupItem.itemInfo;
                    bool isChecked;
                    isChecked = itemLoop.item_id == item.item_id && itemLoop.color_id == item.color_id && itemLoop.cm_id == item.cm_id && dupItem.unit_type == unit_type;
                    dupItem.Checked = isChecked;
                }
                return true;
            }
        }

        /// <summary>
        /// Forwards to FrmCommon.GetItemQty; the merge methods add one step to this value before
        /// validating.
        /// </summary>
        public decimal GetItemQty(UserItem uItem)
        {
            var now = FrmCommon.GetItemQty(uItem);
            return now;
        }


        /// <summary>
        /// 获取相同商品的数量
        /// </summary>
        /// <param name="uItem"></param>
        /// <param name="haveSpec">退货时是否含有slaler_id</param>
        /// <returns></returns>
        public decimal GetSameItemQty(UserItem uItem, bool haveSpec = false)
        {
            decimal Qty = 0;
            Qty = FrmCommon.GetSameItemQty(uItem, haveSpec);
            return Qty;
        }


        /// <summary>
        /// Forwards to FrmCommon.GetMSQty with no extra logic.
        /// </summary>
        public decimal GetMSQty(UserItem uItem)
        {
            decimal totQty = FrmCommon.GetMSQty(uItem);
            return totQty;
        }


        /// <summary>
        /// The quantity passed to the multi-quantity price lookup during a merge.
        /// </summary>
        public decimal GetMoreQty(UserItem uItem)
        {
            decimal totQty = FrmCommon.GetMoreQty(uItem);
            return totQty;
        }


        /// <summary>
        /// 鼠标停留
        /// </summary>
        /// <param name="sender"></param>
        private void SetItemEnterMsg(object sender)
        {
            // Senders that are not UserItem controls are ignored.
            UserItem uItem = sender as UserItem;
            if (uItem == null)
                return;
            SetItemMsg(uItem.itemInfo, uItem.unit_type, uItem.sale_prc);
        }

        private void itemInfo_EnterChange(object sender)
        {
            SetItemEnterMsg(sender);
        }

        /// <summary>
        /// Overload with the standard EventHandler signature; both overloads show the item message
        /// for the hovered line.
        /// </summary>
        private void itemInfo_EnterChange(object sender, EventArgs e)
        {
            SetItemEnterMsg(sender);
        }

        /// <summary>
        /// Setting this to false also resets Predeckg to 0; setting it to true leaves Predeckg
        /// unchanged.
        /// </summary>
        public bool IsReZore
        {
            get { return isReZore; }
            set
            {
                isReZore = value;
                if (value == false)
                {
                    Predeckg = 0;
                }
            }
        }
    }
}
