/*
 * Applies threshold promotions to order lines and records the results on the lines themselves.
 * AutomaticGive walks the condition lines, adding up their prices until the spend threshold is
 * reached, then picks gift lines from the plan's gift list. It writes the gift and master flags
 * onto promotion.AutoSplits by matching each split's Order to a condition's Sort. The two
 * DiscountPrice overloads discount every line by a rate once the order total reaches the
 * threshold, and stamp those lines SPEC_C2. GetBuyHundredAddOneConditionItems_Over picks the
 * AutoSplits lines that may join the buy-and-add plan and sorts them by price, highest first; a
 * local system setting switches its type filter.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Promotion;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Pay;
using MILELOR.Utility;
using Newtonsoft.Json;
using Newtonsoft;
using MILELOR.Cloud.Service;


#endregion

namespace MILELOR.Cloud.POS.BLL.Promotion
{
    public partial class PromotionComputingCenterService
    {
        /// <summary>
        /// 自动赠送的商品选择
        /// </summary>
        /// <param name="userItems">可参与促销的商品</param>
        /// <param name="evenGive">满赠方案</param>
        /// <returns></returns>
        private int AutomaticGive(List<UserItemNew> userItems, List<UserItemNew> giveItems, PromotionComputingCenter<UserItemNew> promotion, BizSaleMoreModel evenGive)
        {
            //赠送次数
            int qty = 0;
            //初始化参加促销的商品数据
            List<OrderItemCondition> conditions = GetConditions(userItems,
                                                userItems.FindAll(
                                                x => giveItems.Find(y => y.itemInfo.item_id == x.itemInfo.item_id) != null));
            //初始化赠送商品数据
            List<OrderItemCondition> Gives = GetConditions(giveItems, null, true);
            // sumAmt is the running spend toward the next threshold, and sorts holds the Sort keys
            // of the condition lines counted since the last gift was chosen.
            decimal sumAmt = 0;
            List<int> sorts = new List<int>();
            // The conditions are built from all userItems. Lines whose item_id also appears among
            // the gift candidates are passed to GetConditions as a second argument.
            foreach (OrderItemCondition item in conditions)
            {
                // A condition already claimed as a gift is never counted toward a threshold.
                if (item.IsGive) continue;
                sorts.Add(item.Sort);
                sumAmt += item.Price;
                item.IsCondition = true;

                // A gift candidate with the same GUID is marked IsCondition, so one physical line
                // cannot both earn a gift and be given as one.
                var gItem = Gives.Find(x => x.GUID == item.GUID && !x.IsCondition && !x.IsGive);
                if (gItem != null)
                    gItem.IsCondition = true;

                // Example: with moreValue 100 and condition prices 60 then 50, the first pass
                // continues at 60. The second reaches 110, triggers gift selection and resets the
                // sum to 0. The extra 10 is not carried forward.
                if (sumAmt < evenGive.moreValue)
                    continue;
                sumAmt = 0;
                // Each threshold allows up to SelQty selection rounds. Each round stops at the
                // first giftList entry that actually assigns at least one gift line.
                for (int q = 0; q < evenGive.SelQty; q++)
                {
                    //数量控制
                    bool isSelectOK = false;
                    decimal qtys = -1;
                    foreach (pos_specresult_give item1 in evenGive.giftList)
                    {
                        //兑换券不进行代码确定
                        if (item1.gGive_type == "1") continue;
                        // qtys caps how many candidate lines this gift entry may mark. If
                        // gGive_amtqty is zero or negative, the break below fires before any
                        // division by it.
                        qtys = item1.gGive_amtqty;
                        //code为自动赠送
                        foreach (OrderItemCondition Order in Gives)
                        {
                            if (qtys <= 0) break;
                            if (item1.gGive_Itemid == Order.item_id)
                            {
                                // A candidate is skipped if it is already a gift, already counted
                                // as a condition, or flagged IsGiveLimit.
                                if (Order.IsGive || Order.IsCondition || Order.IsGiveLimit) continue;
                                qtys--;
                                Order.IsGive = true;
                                // The entry's add-on amount is spread evenly over its quantity;
                                // for example, gAddAmt 3 with gGive_amtqty 2 gives 1.5 per gift
                                // line. Negative results are raised to 0.
                                Order.AddPrice = item1.gAddAmt / item1.gGive_amtqty;
                                if (Order.AddPrice < 0) Order.AddPrice = 0;
                                //把赠送商品的累加数据解开使得可以累计
                                conditions.FindAll(x => sorts.Contains(x.Sort)).ForEach(x => x.IsOK = true);
                                // The condition lines counted toward this threshold are flagged
                                // IsOK just above. Clearing sorts starts a fresh set for the next
                                // threshold. If no gift is found, sorts is not cleared, and those
                                // lines wait for a later threshold that does assign a gift.
                                sorts.Clear();
                                // Marks one still-free condition line of the same item as IsGive.
                                // Later passes of the outer loop then skip it and do not count it
                                // toward spend.
                                var fs = conditions.Find(x => x.item_id == Order.item_id && !x.IsCondition && !x.IsGive);
                                if (fs != null) fs.IsGive = true;
                                isSelectOK = true;
                            }
                        }
                        // qty counts selection rounds that assigned a gift, not gift lines; one
                        // round can mark several lines of the same entry.
                        if (isSelectOK)
                        {
                            //选择赠送次数
                            qty++;
                            break;
                        }
                    }
                }
            }
            // Gift results go back to the split lines: each gift's price and amount become its
            // AddPrice, and the line is stamped with the plan sheet and SPEC_C0. Gifts with no
            // split whose Order matches are skipped.
            foreach (OrderItemCondition Give in Gives)
            {
                if (Give.IsGive)
                {
                    var splits = promotion.AutoSplits.Find(x => x.Order == Give.Sort);
                    if (splits == null) continue;

                    splits.is_Give = true;
                    splits.sale_amt = splits.sale_prc = Give.AddPrice;
                    splits.SpecSheet = evenGive.sheet_no;
                    splits.SpecType = SpecTypes.SPEC_C0;
                    splits.discount_info = BizCommon.GetSpectype(SpecTypes.SPEC_C0);
                    splits.is_integral = evenGive.IsIntegral ? "1" : "0";
                    splits.itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";
                }
            }
            // Only conditions flagged IsOK become master lines. Lines still counted toward a
            // threshold that produced no gift keep their original state.
            foreach (OrderItemCondition item in conditions)
            {
                if (item.IsOK)
                {
                    var splits = promotion.AutoSplits.Find(x => x.Order == item.Sort);
                    if (splits == null) continue;

                    splits.is_MasterGive = true;
                    splits.SpecSheet = evenGive.sheet_no;
                    splits.SpecType = SpecTypes.SPEC_C0;
                    splits.discount_info = BizCommon.GetSpectype(SpecTypes.SPEC_C0);
                    splits.is_integral = evenGive.IsIntegral ? "1" : "0";
                    splits.itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";
                }
            }
            // The return value is the number of successful gift selection rounds across all
            // thresholds.
            return qty;
        }

        /// <summary>
        /// 折扣2 所有添加到本单的商品生成一条折扣
        /// </summary>
        /// <param name="userItems"></param>
        /// <param name="evenGive"></param>
        private void DiscountPrice(List<UserItem> userItems, BizSaleMoreModel evenGive)
        {
            // The threshold total counts only lines with a nonzero price and amount, including
            // lines already under another promotion.
            decimal sumAmt = userItems.Where(x => x.sale_prc != 0 && x.sale_amt != 0).Sum(x => x.sale_amt);
            // Below the threshold, nothing is changed.
            if (sumAmt < evenGive.moreValue) return;
            foreach (UserItem item in userItems)
            {
                // A line with no promotion yet is discounted from its current price. For example,
                // 10.00 at MoreZkRate 0.88 becomes 8.80, and for quantity 3 the amount becomes
                // 26.40. Math.Round on decimal uses banker's rounding by default.
                if (string.IsNullOrWhiteSpace(item.SpecType))
                {
                    item.sale_prc = Math.Round(item.sale_prc * evenGive.MoreZkRate, 2);
                    item.sale_amt = Math.Round(item.sale_prc * item.item_qty, 2);
                }
                else
                {
                    // A line already under a promotion is re-priced from its list price in
                    // itemInfo. The new price is applied only if it beats the current promotional
                    // price and unit_type is "A". Otherwise the line keeps its existing promotion
                    // and stamp.
                    decimal price = Math.Round(item.itemInfo.sale_prc * evenGive.MoreZkRate, 2);

                    if (price < item.sale_prc
                        //是原价的须进行折扣
                        && item.unit_type == "A")
                    {
                        item.sale_prc = price;
                        item.sale_amt = Math.Round(item.sale_prc * item.item_qty, 2);
                    }
                    else
                        continue;
                }

                // Only lines that were re-priced reach this point and are re-stamped as a SPEC_C2
                // discount under this plan.
                item.SpecSheet = evenGive.sheet_no;
                item.SpecType = SpecTypes.SPEC_C2;
                item.discount_info = BizCommon.GetSpectype(SpecTypes.SPEC_C2);
                item.is_integral = evenGive.IsIntegral ? "1" : "0";
                item.itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";
            }
        }


        /// <summary>
        /// 折扣2 所有添加到本单的商品生成一条折扣
        /// </summary>
        /// <param name="userItems"></param>
        /// <param name="evenGive"></param>
        private void DiscountPrice(List<UserItemNew> userItems, BizSaleMoreModel evenGive)
        {
            // Same steps as the UserItem overload, applied to UserItemNew lines.
            decimal sumAmt = userItems.Where(x => x.sale_prc != 0 && x.sale_amt != 0).Sum(x => x.sale_amt);
            if (sumAmt < evenGive.moreValue) return;
            foreach (var item in userItems)
            {
                if (string.IsNullOrWhiteSpace(item.SpecType))
                {
                    item.sale_prc = Math.Round(item.sale_prc * evenGive.MoreZkRate, 2);
                    item.sale_amt = Math.Round(item.sale_prc * item.item_qty, 2);
                }
                else
                {
                    decimal price = Math.Round(item.itemInfo.sale_prc * evenGive.MoreZkRate, 2);

                    if (price < item.sale_prc
                        //是原价的须进行折扣
                        && item.unit_type == "A")
                    {
                        item.sale_prc = price;
                        item.sale_amt = Math.Round(item.sale_prc * item.item_qty, 2);
                    }
                    else
                        continue;
                }

                item.SpecSheet = evenGive.sheet_no;
                item.SpecType = SpecTypes.SPEC_C2;
                item.discount_info = BizCommon.GetSpectype(SpecTypes.SPEC_C2);
                item.is_integral = evenGive.IsIntegral ? "1" : "0";
                item.itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";
            }
        }

        
         
        #region 百买加 取得满22，33，加价的商品
        /// <summary>
        /// 100买加1元取得满22，33，加价的商品
        /// </summary>
        /// <param name="evenGive">百买加促销</param>
        /// <param name="promotion">促销计算中心</param>
        /// <returns></returns>
        private List<UserItem> GetBuyHundredAddOneConditionItems_Over(BizSaleMoreModel evenGive, PromotionComputingCenter<UserItem> promotion)
        {
            #region
            // Stays an empty list when clsbrand_flag matches none of the cases below.
            List<UserItem> vUserItemNews = new List<UserItem>();
            // With the setting "1", lines already under a promotion accepted by IsSpecTypes may
            // qualify. Otherwise only unpromoted lines, SPEC_AS lines and SpecType "20" may
            // qualify.
            if (BizLocalSystem.IsSpec100Add1 == "1")
            {
                // Every case also excludes master lines, gift lines, lines with itemcs_flag "1",
                // and lines whose zk_flag is not "1". clsbrand_flag then chooses the scope: "*"
                // takes all lines, "0" matches item ids, "1" category prefixes, and "2" brand
                // numbers listed in CombineItem.
                switch (evenGive.clsbrand_flag)
                {
                    case "*":
                        var list1 = promotion.AutoSplits
                            .FindAll(x => x.is_MasterGive == false &&
                                        (string.IsNullOrWhiteSpace(x.SpecType)
                                        || IsSpecTypes(x.SpecType)) &&
                                               x.is_Give == false &&
                                        x.itemInfo.itemcs_flag != "1" && x.itemInfo.zk_flag == "1");
                        vUserItemNews = list1?.OrderByDescending(x => x.sale_prc).ToList();
                        break;
                    // item_id is converted with Utils.ToStringEx, so that it can be compared with
                    // the string entries in CombineItem.
                    case "0":
                        var list2 = promotion.AutoSplits
                                                   .FindAll(x =>
                                                                evenGive.CombineItem.Contains(Utils.ToStringEx(x.itemInfo.item_id)) &&
                                                                    x.is_MasterGive == false &&
                                                     (string.IsNullOrWhiteSpace(x.SpecType)
                                                     || IsSpecTypes(x.SpecType)) &&
                                                                    x.is_Give == false &&
                                                            x.itemInfo.itemcs_flag != "1" && x.itemInfo.zk_flag == "1");

                        vUserItemNews = list2?.OrderByDescending(x => x.sale_prc).ToList();
                        break;
                    case "1":
                        var list3 = promotion.AutoSplits
                                         .FindAll(x =>
                                                    x.is_MasterGive == false &&
                                     (string.IsNullOrWhiteSpace(x.SpecType)
                                     || IsSpecTypes(x.SpecType)) &&
                                                    x.is_Give == false &&
                                        x.itemInfo.itemcs_flag != "1" && x.itemInfo.zk_flag == "1");
                        // A category entry matches when it is a prefix of cls_no. When the entry
                        // is longer than cls_no, the whole cls_no is compared, so "0101" does not
                        // match a cls_no of "01". A line that matches several entries is added
                        // only once.
                        for (int g = 0; g < evenGive.CombineItem.Count; g++)
                        {
                            foreach (UserItem item in list3)
                            {
                                if (item.itemInfo.cls_no.Substring(0, item.itemInfo.cls_no.Length >= evenGive.CombineItem[g].Length
                                    ? evenGive.CombineItem[g].Length
                                    : item.itemInfo.cls_no.Length) == evenGive.CombineItem[g] && !vUserItemNews.Contains(item)) vUserItemNews.Add(item);
                            }
                        }
                        break;
                    case "2":

                        var list4 = promotion.AutoSplits
                                                   .FindAll(x =>
                                                                evenGive.CombineItem.Contains(x.itemInfo.brand_no) &&
                                                                    x.is_MasterGive == false &&
                                                    (string.IsNullOrWhiteSpace(x.SpecType)
                                                    || IsSpecTypes(x.SpecType)) &&
                                                                    x.is_Give == false &&
                                                    x.itemInfo.itemcs_flag != "1" && x.itemInfo.zk_flag == "1");

                        vUserItemNews = list4?.OrderByDescending(x => x.sale_prc).ToList();
                        break;
                }
            }
            else
            {
                // Same four scopes as above, but the type filter no longer calls IsSpecTypes.
                switch (evenGive.clsbrand_flag)
                {
                    case "*":
                        var list0 = promotion.AutoSplits
                                                   .FindAll(x =>
                                                                    x.is_MasterGive == false &&
                                                                (string.IsNullOrWhiteSpace(x.SpecType)
                                                                 || x.SpecType == SpecTypes.SPEC_AS
                                                                 || x.SpecType == "20") &&
                                                                    x.is_Give == false &&
                                                            x.itemInfo.itemcs_flag != "1" && x.itemInfo.zk_flag == "1");

                        vUserItemNews = list0?.OrderByDescending(x => x.sale_prc).ToList();
                        break;
                    case "0":
                        var list1 = promotion.AutoSplits
                                                   .FindAll(x =>
                                                                evenGive.CombineItem.Contains(Utils.ToStringEx(x.itemInfo.item_id)) &&
                                                                    x.is_MasterGive == false &&
                                                                (string.IsNullOrWhiteSpace(x.SpecType) 
                                                                 || x.SpecType == SpecTypes.SPEC_AS 
                                                                 || x.SpecType == "20") &&
                                                                    x.is_Give == false &&
                                                            x.itemInfo.itemcs_flag != "1" && x.itemInfo.zk_flag == "1");

                        vUserItemNews = list1?.OrderByDescending(x => x.sale_prc).ToList();
                        break;
                    case "1":
                        var list2 = promotion.AutoSplits
                                                        .FindAll(x =>
                                                                         x.is_MasterGive == false &&
                                                                         (string.IsNullOrWhiteSpace(x.SpecType)
                                                                 || x.SpecType == SpecTypes.SPEC_AS
                                                                 || x.SpecType == "20") &&
                                                                         x.is_Give == false &&
                                                                 x.itemInfo.itemcs_flag != "1" && x.itemInfo.zk_flag == "1");
                        // Lines are collected in CombineItem order, so this list is unsorted until
                        // the final sort below.
                        for (int g = 0; g < evenGive.CombineItem.Count; g++)
                        {
                            foreach (UserItem item in list2)
                            {
                                if (item.itemInfo.cls_no.Substring(0, item.itemInfo.cls_no.Length >= evenGive.CombineItem[g].Length
                                    ? evenGive.CombineItem[g].Length
                                    : item.itemInfo.cls_no.Length) == evenGive.CombineItem[g] && !vUserItemNews.Contains(item)) vUserItemNews.Add(item);
                            }
                        }
                        break;
                    case "2":

                        var list3 = promotion.AutoSplits
                                                    .FindAll(x =>
                                                                     evenGive.CombineItem.Contains(x.itemInfo.brand_no) &&
                                                                         x.is_MasterGive == false &&
                                                                         (string.IsNullOrWhiteSpace(x.SpecType)
                                                                 || x.SpecType == SpecTypes.SPEC_AS
                                                                 || x.SpecType == "20") &&
                                                                         x.is_Give == false &&
                                                                 x.itemInfo.itemcs_flag != "1" && x.itemInfo.zk_flag == "1");

                        vUserItemNews = list3?.OrderByDescending(x => x.sale_prc).ToList();
                        break;
                }
            }

            // The final sort puts the highest price first for every scope, including the category
            // case. OrderByDescending is stable, so lines with equal prices keep their earlier
            // order.
            vUserItemNews = vUserItemNews?.OrderByDescending(x => x.sale_prc).ToList();

            return vUserItemNews;
            #endregion
        }
        #endregion
    }
}
