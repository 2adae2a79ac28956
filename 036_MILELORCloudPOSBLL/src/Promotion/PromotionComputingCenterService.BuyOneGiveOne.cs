/*
 * Applies one "even give" promotion rule to the split sale lines of a promotion, in two ways that
 * can both run. First it picks the qualifying purchase lines by item, class prefix or brand, and
 * gathers the lines of any named give items; both sets go to NewAutomaticGive1. Then, for give
 * rules of type "1", it takes the summed fixed amount once per full set of moreValue units. That
 * amount is spread across the remaining discountable purchase lines in proportion to their sale
 * amounts, and those lines are re-priced and tagged with the rule's sheet. Lines already flagged
 * as given, as master gives, or as discount-barcode lines are never picked.
 */
namespace MILELOR.Cloud.POS.BLL.Promotion
{
    using MILELOR.Cloud.POS.ControlEx;
    using MILELOR.Cloud.POS.DAL;
    using MILELOR.Cloud.POS.Model;
    using MILELOR.Cloud.POS.Model.Promotion;
    using MILELOR.Cloud.POS.Transfer;
    using MILELOR.Utility;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    public partial class PromotionComputingCenterService
    {
        /// <summary>
        /// Works in place on the UserItem objects held in promotion.AutoSplits; itemList and
        /// giveList only hold references to them.
        /// </summary>
        private void BuyOneGiveOneFree(PromotionComputingCenter<UserItem> promotion, EvenGive evenGive)
        {
            //Definition
            List<UserItem> itemList = new List<UserItem>();
            List<UserItem> giveList = new List<UserItem>();

            #region 符合特价赠送的商品
            // Any clsbrand_flag other than "0", "1" or "2" leaves itemList empty, so the method
            // returns at the count check below. Each branch sorts its matches by sale_prc, highest
            // first.
            switch (evenGive.clsbrand_flag)
            {
                case "0":
                    if (BizLocalSystem.IsSpecGive == "1")
                    {
                        itemList = promotion.AutoSplits.FindAll(x => x.itemInfo.item_id == evenGive.item_id && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3" || IsSpecTypes(x.SpecType)) && !x.is_Give && x.itemInfo.itemcs_flag != "1" && Utils.ToStringEx(x.zk_barcode, true) == "").OrderByDescending<UserItem, decimal>(x => x.sale_prc).ToList();
                    }
                    else
                    {
                        itemList = promotion.AutoSplits.FindAll(x => x.itemInfo.item_id == evenGive.item_id && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3") && !x.is_Give && x.itemInfo.itemcs_flag != "1" && Utils.ToStringEx(x.zk_barcode, true) == "").OrderByDescending<UserItem, decimal>(x => x.sale_prc).ToList();
                    }
                    break;
                // A class match compares the rule's clsbrand_no with the item's cls_no cut to the
                // same length. For example, rule "01" matches cls_no "0105", but an item whose
                // cls_no is shorter than the rule code never matches.
                case "1":
                    if (BizLocalSystem.IsSpecGive == "1")
                    {
                        itemList = promotion.AutoSplits.FindAll(x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, evenGive.clsbrand_no.Length)) == evenGive.clsbrand_no && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3" || IsSpecTypes(x.SpecType)) && !x.is_Give && x.itemInfo.itemcs_flag != "1" && Utils.ToStringEx(x.zk_barcode, true) == "").OrderByDescending<UserItem, decimal>(x => x.sale_prc).ToList();
                    }
                    else
                    {
                        itemList = promotion.AutoSplits.FindAll(x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, evenGive.clsbrand_no.Length)) == evenGive.clsbrand_no && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3") && !x.is_Give && x.itemInfo.itemcs_flag != "1" && Utils.ToStringEx(x.zk_barcode, true) == "").OrderByDescending<UserItem, decimal>(x => x.sale_prc).ToList();
                    }
                    break;
                case "2":
                    if (BizLocalSystem.IsSpecGive == "1")
                    {
                        itemList = promotion.AutoSplits.FindAll(x => x.itemInfo.brand_no == evenGive.clsbrand_no && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3" || IsSpecTypes(x.SpecType)) && !x.is_Give && x.itemInfo.itemcs_flag != "1" && Utils.ToStringEx(x.zk_barcode, true) == "").OrderByDescending<UserItem, decimal>(x => x.sale_prc).ToList();
                    }
                    else
                    {
                        itemList = promotion.AutoSplits.FindAll(x => x.itemInfo.brand_no == evenGive.clsbrand_no && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3") && !x.is_Give && x.itemInfo.itemcs_flag != "1" && Utils.ToStringEx(x.zk_barcode, true) == "").OrderByDescending<UserItem, decimal>(x => x.sale_prc).ToList();
                    }
                    break;
            }
            // moreValue is compared with the number of matching lines here, not with their summed
            // quantity; the quantity check comes later.
            if (itemList.Count <= 0 || evenGive.moreValue > itemList.Count) return;
            #endregion

            #region 查询赠送条件并加入赠送列表
            // Only rules of type "0" name a give item. A line that matches several such rules is
            // added once for each rule.
            foreach (pos_specresult_give give in evenGive.gList)
            {
                if (give.gGive_type == "0")
                {
                    if (BizLocalSystem.IsSpecGive == "1")
                    {
                        giveList.AddRange(promotion.AutoSplits.FindAll(x => x.itemInfo.item_id == give.gGive_Itemid && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3" || IsSpecTypes(x.SpecType)) && !x.is_Give && Utils.ToStringEx(x.zk_barcode, true) == ""));
                    }
                    else
                    {
                        giveList.AddRange(promotion.AutoSplits.FindAll(x => x.itemInfo.item_id == give.gGive_Itemid && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3") && !x.is_Give && Utils.ToStringEx(x.zk_barcode, true) == ""));
                    }
                }
            }

            // With no give lines and no amount-type rule there is nothing left to do. If an amount
            // rule exists, the method carries on even with an empty giveList.
            if (giveList.Count<=0 && evenGive.gList.Find(x=>x.gGive_type== "1")==null)
            {
                return;
            }

            if (giveList.Count>0)
            {
                // Sorted highest price first, matching the order of itemList, before both go to
                // NewAutomaticGive1.
                giveList = giveList.OrderByDescending<UserItem, decimal>(x => x.sale_prc).ToList();
                NewAutomaticGive1(itemList, giveList, promotion, evenGive);
            }
            #endregion

            //按金额百分比分摊
            decimal qty = evenGive.gList.FindAll(x => x.gGive_type=="1").Sum(x => x.gGive_amtqty);


            // qty, computed just above, is the fixed amount taken per full set. Lines that are
            // flagged as given by now are dropped, so the amount is spread only over lines still
            // sold at a price.
            itemList = itemList.Where(x => !x.is_Give).ToList();
            if (qty > 0 && itemList.Count>0)
            {
                // Only lines with zk_flag "1" take the deduction. Zero-quantity lines are
                // excluded, which also keeps the per-unit divisions below from dividing by zero.
                List<UserItem> giveItemsChange = itemList.Where(x => x.itemInfo.zk_flag == "1" && x.item_qty!=0).ToList();
                decimal giveQty = giveItemsChange.Sum<UserItem>(t => t.item_qty);
                if (giveItemsChange.Count==0)
                {
                    return;
                }
                if (giveQty < evenGive.moreValue)
                {
                    return;
                }

                decimal giveAmt = giveItemsChange.Sum(x => x.sale_amt);
                // giveQty1 is the total amount to remove. Example: moreValue 2, line quantities 3
                // and 2 give 5 units, which is floor(5/2) = 2 sets; with qty 10 that is 20 off.
                decimal giveQty1 = Math.Floor(giveQty / evenGive.moreValue) * qty;
                for (int i = 0; i < giveItemsChange.Count; i++)
                {
                    // The last line takes whatever the earlier lines left, so rounding in their
                    // formatted prices does not change the total. ls sums the other lines'
                    // sale_amt values, which are already updated. Example: amounts 60 (qty 3) and
                    // 40 (qty 2), 20 off. The first line becomes 16 each, amount 48. The last line
                    // gets (100 - 20 - 48) / 2 = 16.
                    if (i+1 == giveItemsChange.Count)
                    {
                        decimal ls = giveItemsChange.Sum(x => x.sale_amt) - giveItemsChange[i].sale_amt;
                        decimal price = (giveAmt - giveQty1 - ls) / giveItemsChange[i].item_qty;
                        // Clamped so a deduction larger than the lines' value cannot produce a
                        // negative price. In that case the total removed is less than giveQty1.
                        if (price < 0) price = 0;
                        BizPrice.ChangePrice(giveItemsChange[i], price, false);
                        // The last line's amount is taken from sale_prc after ChangePrice, while
                        // the earlier lines use the computed price directly.
                        giveItemsChange[i].sale_amt = giveItemsChange[i].sale_prc * giveItemsChange[i].item_qty;
                    }
                    else
                    {
                        // Each earlier line loses its proportional share, sale_amt / giveAmt ×
                        // giveQty1, divided by its quantity and formatted with FormatPrice. The
                        // giveAmt == 0 check avoids dividing by zero when every amount is zero.
                        decimal price = Utils.ToDecimal(BizCommon.FormatPrice((giveItemsChange[i].sale_amt - (giveAmt == 0 ? 0 : giveItemsChange[i].sale_amt / giveAmt * giveQty1)) / giveItemsChange[i].item_qty));
                        if (price < 0) price = 0;
                        BizPrice.ChangePrice(giveItemsChange[i], price, false);
                        giveItemsChange[i].sale_amt = price * giveItemsChange[i].item_qty;
                    }
                    // Every re-priced line is tagged with this rule's sheet and spec type "B1".
                    // Because "B1" is not among the spec types the filters above accept, a tagged
                    // line is not picked again by this method.
                    giveItemsChange[i].SpecSheet = evenGive.sheet_no;
                    giveItemsChange[i].SpecType = "B1";
                    giveItemsChange[i].discount_info = BizCommon.GetSpectype("B1");
                    giveItemsChange[i].is_integral = evenGive.IsIntegral ? "1" : "0";
                    giveItemsChange[i].itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";
                }
            }
        }
    }
}
