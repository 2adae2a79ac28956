/*
 * Applies buy-and-give promotion rules to the lines of a sale. AutoSplit picks the lines a rule
 * applies to, matching them by item, class prefix or brand, or taking all lines. It adds the lines
 * of the rule's required gift items and copies both sets into the AutoSplits list of a promotion
 * over UserItemNew lines. BuyOneGetOneFree reads the AutoSplits list of a promotion over UserItem
 * lines. For give_type 1 it finds the qualifying lines again and passes the required gift lines to
 * NewAutomaticGive1. It then spreads any amount-type gift over the discountable lines as a price
 * cut marked "C1". For give_type 2 it sends the lines from GetBuyHundredAddOneConditionItems_Over
 * to DiscountPrice, and the setting BizLocalSystem.IsSpec100Add1 decides which SpecType values a
 * line may already carry and still take part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Promotion;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.Promotion;
using MILELOR.Utility;
using Newtonsoft.Json;


namespace MILELOR.Cloud.POS.BLL.Promotion
{
    /// <summary>
    /// 促销计算中心，相关促销计算都放到该类
    /// 只做促销计算，不做带入教育，主逻辑不能修改此类
    /// 打折结果返回，必获，折上折传的进行判断了那个活动优惠
    /// </summary>
    public partial class PromotionComputingCenterService
    {
        /// <summary>
        /// 自动分单方法
        /// </summary>
        /// <param name="promotion"></param>
        /// <param name="evenGive"></param>
        private void AutoSplit(PromotionComputingCenter<UserItemNew> promotion, BizSaleMoreModel evenGive)
        {
            // conditionItem collects the lines that meet the rule's buy condition, and filterItem
            // collects the lines of its required gift items. Both start empty, so an unknown
            // clsbrand_flag leaves conditionItem empty and only gift lines are copied.
            List<UserItemNew> conditionItem = new List<UserItemNew>();
            List<UserItemNew> filterItem = new List<UserItemNew>();

            switch (evenGive.clsbrand_flag)//0.商品，1.类别，2.品牌，*
            {
                case "*":
                    // The wildcard case keeps every line whose master_id is zero or less and that
                    // has no zkm. Unlike the other cases, it does not test is_Give, is_MasterGive
                    // or itemcs_flag.
                    conditionItem = promotion.OldDatas.FindAll(p => p.itemInfo.master_id <= 0 && p.zkm == null);
                    break;
                case "0":
                    // CombineItem holds item ids as strings, so item_id is converted before
                    // Contains. Gift lines, master-gift lines, lines with itemcs_flag "1" and
                    // lines that already carry a zkm are left out.
                    conditionItem = promotion.OldDatas.FindAll(x => evenGive.CombineItem.Contains(x.itemInfo.item_id.ToStringEx()) && !x.is_MasterGive && (!x.is_Give) && x.itemInfo.itemcs_flag != "1" && x.zkm == null);
                    break;
                case "1":
                    // For the class case, the usual exclusions are applied first and the prefix
                    // test below then picks from what is left.
                    List<UserItemNew> listSaleItems0New = promotion.OldDatas.FindAll(x => !x.is_MasterGive && (!x.is_Give) && x.itemInfo.itemcs_flag != "1" && x.zkm == null);

                    // The outer loop runs over the prefixes, so matched lines are added in
                    // CombineItem order first and in OldDatas order second.
                    for (int i = 0; i < evenGive.CombineItem.Count; i++)
                    {
                        foreach (UserItemNew item in listSaleItems0New)
                        {
                            // A line matches when its cls_no starts with the prefix. The compared
                            // length is the shorter of the two, so a cls_no shorter than the
                            // prefix only matches if it equals it in full. For example, cls_no
                            // "010203" with prefix "0102" matches. A line that matches several
                            // prefixes is added only once.
                            if (item.itemInfo.cls_no.Substring(0, item.itemInfo.cls_no.Length >= evenGive.CombineItem[i].Length ? evenGive.CombineItem[i].Length : item.itemInfo.cls_no.Length) == evenGive.CombineItem[i] && !conditionItem.Contains(item))
                                conditionItem.Add(item);
                        }
                    }
                    break;
                case "2":
                    // The brand case compares brand_no by exact string match against the
                    // CombineItem entries.
                    conditionItem = promotion.OldDatas.FindAll(x => evenGive.CombineItem.Contains(x.itemInfo.brand_no) && !x.is_MasterGive && (!x.is_Give) && x.itemInfo.itemcs_flag != "1" && x.zkm == null);
                    break;
                default:
                    break;
            }

            /*必赠分单*/
            foreach (pos_specresult_give item in evenGive.giftList)
            {
                // Only gifts of gGive_type "0" name an item whose lines are searched for. Entries
                // of type "1" carry an amount in gGive_amtqty, which BuyOneGetOneFree uses
                // instead.
                if (item.gGive_type == "0")
                {
                    // When IsSpec100Add1 is "1", a line with any SpecType accepted by IsSpecTypes
                    // may be a gift line. Otherwise the extra accepted values are fixed to AS and
                    // "20". Both branches accept a blank SpecType and V0 to V3.
                    if (BizLocalSystem.IsSpec100Add1 == "1")
                    {
                        // Every line with the gift's item id is added. If the same item id appears
                        // in several gift entries, its lines are added once per entry.
                        filterItem.AddRange(promotion.OldDatas.FindAll(x => x.itemInfo.item_id == item.gGive_Itemid
                                           && !x.is_MasterGive
                                           && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == ConstValues.Spectype.V0
                                                || x.SpecType == ConstValues.Spectype.V1
                                                || x.SpecType == ConstValues.Spectype.V2
                                                || x.SpecType == ConstValues.Spectype.V3
                                                || IsSpecTypes(x.SpecType))
                                           && !x.is_Give
                                           && x.itemInfo.itemcs_flag != "1" && x.zkm == null
                                           ));
                    }
                    else
                    {
                        filterItem.AddRange(promotion.OldDatas.FindAll(x => x.itemInfo.item_id == item.gGive_Itemid
                                          && !x.is_MasterGive
                                          && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == ConstValues.Spectype.V0
                                                || x.SpecType == ConstValues.Spectype.V1
                                                || x.SpecType == ConstValues.Spectype.V2
                                                || x.SpecType == ConstValues.Spectype.V3
                                                || x.SpecType == ConstValues.Spectype.AS
                                                || x.SpecType == "20")
                                          && !x.is_Give
                                          && x.itemInfo.itemcs_flag != "1" && x.zkm == null
                                          ));
                    }
                }
            }
            // Condition lines are handed to CopyControls first, then gift lines, each with
            // promotion.AutoSplits as the target. A line that matches both lists is passed once
            // per list.
            foreach (UserItemNew item in conditionItem)
            {
                CopyControls(item, promotion.AutoSplits);
            }

            foreach (UserItemNew item in filterItem) //按商品、品牌、类别带的必赠
            {
                CopyControls(item, promotion.AutoSplits);
            }
        }



        /// <summary>
        /// 买一送一方法
        /// </summary>
        /// <param name="promotion"></param>
        /// <param name="evenGive"></param>
        private void BuyOneGetOneFree(PromotionComputingCenter<UserItem> promotion, BizSaleMoreModel evenGive)
        {
            /*买赠赠送*/
            if (evenGive.give_type == 1)
            {//只有买一送一才继续
                // Only give_type 1 reaches this block. listConditionItem holds the lines that
                // count toward the threshold, and listGiveItems holds the lines of required gift
                // items.
                List<UserItem> listConditionItem = new List<UserItem>();
                List<UserItem> listGiveItems = new List<UserItem>();
                // The condition rules mirror AutoSplit but read from AutoSplits. Instead of
                // testing zkm, they require an empty zk_barcode, because ToStringEx(true) must
                // yield "". The setting only changes which existing SpecType values are allowed.
                if (BizLocalSystem.IsSpec100Add1 == "1")
                {
                    switch (evenGive.clsbrand_flag)//0.商品，1.类别，2.品牌，*
                    {
                        case "*":
                            // Unlike the wildcard case in AutoSplit, this one also drops
                            // master-gift lines, gift lines and lines with itemcs_flag "1".
                            listConditionItem = promotion.AutoSplits.FindAll(x => !x.is_MasterGive
                                                && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == ConstValues.Spectype.V0
                                                || x.SpecType == ConstValues.Spectype.V1
                                                || x.SpecType == ConstValues.Spectype.V2
                                                || x.SpecType == ConstValues.Spectype.V3
                                                || IsSpecTypes(x.SpecType))
                                                && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.zk_barcode.ToStringEx(true) == "");
                            // Lines are sorted with the highest unit price first. The list later
                            // goes to NewAutomaticGive1 in this order.
                            listConditionItem = listConditionItem.OrderByDescending(x => x.sale_prc).ToList();
                            break;
                        case "0":
                            listConditionItem = promotion.AutoSplits.FindAll(x => evenGive.CombineItem.Contains(x.itemInfo.item_id.ToStringEx())
                                                && !x.is_MasterGive
                                                && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == ConstValues.Spectype.V0
                                                || x.SpecType == ConstValues.Spectype.V1
                                                || x.SpecType == ConstValues.Spectype.V2
                                                || x.SpecType == ConstValues.Spectype.V3
                                                || IsSpecTypes(x.SpecType))
                                                && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.zk_barcode.ToStringEx(true) == "");
                            listConditionItem = listConditionItem.OrderByDescending(x => x.sale_prc).ToList();//按单价从高到低
                            break;
                        case "1":
                            // The class case is not re-sorted by price. Its order is CombineItem
                            // prefix order first, then AutoSplits order.
                            List<UserItem> listSaleItems0 = promotion.AutoSplits.FindAll(x => !x.is_MasterGive
                                                && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == ConstValues.Spectype.V0
                                                || x.SpecType == ConstValues.Spectype.V1
                                                || x.SpecType == ConstValues.Spectype.V2
                                                || x.SpecType == ConstValues.Spectype.V3
                                                || IsSpecTypes(x.SpecType))
                                                && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.zk_barcode.ToStringEx(true) == "");
                            for (int i = 0; i < evenGive.CombineItem.Count; i++)
                            {
                                foreach (UserItem item in listSaleItems0)
                                {
                                    // This uses the same prefix test as AutoSplit. A cls_no
                                    // shorter than the prefix matches only if it equals the
                                    // prefix, and each line is added at most once.
                                    if (item.itemInfo.cls_no.Substring(0, item.itemInfo.cls_no.Length >= evenGive.CombineItem[i].Length ? evenGive.CombineItem[i].Length : item.itemInfo.cls_no.Length) == evenGive.CombineItem[i] && !listConditionItem.Contains(item))
                                        listConditionItem.Add(item);
                                }
                            }
                            break;

                        case "2":
                            // CombineItem is read as brand numbers here and matched exactly
                            // against brand_no.
                            listConditionItem = promotion.AutoSplits.FindAll(x => evenGive.CombineItem.Contains(x.itemInfo.brand_no)
                                                && !x.is_MasterGive
                                                && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == ConstValues.Spectype.V0
                                                || x.SpecType == ConstValues.Spectype.V1
                                                || x.SpecType == ConstValues.Spectype.V2
                                                || x.SpecType == ConstValues.Spectype.V3
                                                || IsSpecTypes(x.SpecType))
                                                && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.zk_barcode.ToStringEx(true) == "");
                            listConditionItem = listConditionItem.OrderByDescending(x => x.sale_prc).ToList();
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // Without the setting, the accepted SpecType values are a fixed list: blank,
                    // V0 to V3, AS and "20".
                    switch (evenGive.clsbrand_flag)//0.商品，1.类别，2.品牌，*
                    {
                        case "*":
                            listConditionItem = promotion.AutoSplits.FindAll(x => !x.is_MasterGive//包含主件对应的赠品不参与这个活动
                                                && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == ConstValues.Spectype.V0
                                                || x.SpecType == ConstValues.Spectype.V1
                                                || x.SpecType == ConstValues.Spectype.V2
                                                || x.SpecType == ConstValues.Spectype.V3
                                                || x.SpecType == ConstValues.Spectype.AS
                                                || x.SpecType == "20")
                                                && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.zk_barcode.ToStringEx(true) == "");
                            listConditionItem = listConditionItem.OrderByDescending(x => x.sale_prc).ToList();
                            break;
                        case "0":
                            listConditionItem = promotion.AutoSplits.FindAll(x => evenGive.CombineItem.Contains(x.itemInfo.item_id.ToStringEx())
                                                && !x.is_MasterGive
                                                && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == ConstValues.Spectype.AS
                                                || x.SpecType == "20"
                                                || x.SpecType == ConstValues.Spectype.V0
                                                || x.SpecType == ConstValues.Spectype.V1
                                                || x.SpecType == ConstValues.Spectype.V2
                                                || x.SpecType == ConstValues.Spectype.V3)
                                                && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.zk_barcode.ToStringEx(true) == "");
                            listConditionItem = listConditionItem.OrderByDescending(x => x.sale_prc).ToList();
                            break;
                        case "1":
                            List<UserItem> listSaleItems0 = promotion.AutoSplits.FindAll(x => !x.is_MasterGive
                                        && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == ConstValues.Spectype.AS
                                        || x.SpecType == "20"
                                        || x.SpecType == ConstValues.Spectype.V0
                                        || x.SpecType == ConstValues.Spectype.V1
                                        || x.SpecType == ConstValues.Spectype.V2
                                        || x.SpecType == ConstValues.Spectype.V3)
                                        && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.zk_barcode.ToStringEx(true) == "");

                            for (int i = 0; i < evenGive.CombineItem.Count; i++)
                            {
                                foreach (UserItem item in listSaleItems0)
                                {
                                    if (item.itemInfo.cls_no.Substring(0, item.itemInfo.cls_no.Length >= evenGive.CombineItem[i].Length ? evenGive.CombineItem[i].Length : item.itemInfo.cls_no.Length) == evenGive.CombineItem[i] && !listConditionItem.Contains(item))
                                        listConditionItem.Add(item);
                                }
                            }
                            break;

                        case "2":
                            listConditionItem = promotion.AutoSplits.FindAll(x => evenGive.CombineItem.Contains(x.itemInfo.brand_no)
                                                   && !x.is_MasterGive
                                                   && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == ConstValues.Spectype.AS
                                                   || x.SpecType == "20"
                                                   || x.SpecType == ConstValues.Spectype.V0
                                                   || x.SpecType == ConstValues.Spectype.V1
                                                   || x.SpecType == ConstValues.Spectype.V2
                                                   || x.SpecType == ConstValues.Spectype.V3)
                                                   && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.zk_barcode.ToStringEx(true) == "");
                            listConditionItem = listConditionItem.OrderByDescending(x => x.sale_prc).ToList();
                            break;
                        default:
                            break;
                    }
                }

                // The rule goes ahead only when qualifying lines exist and their total sale_amt
                // reaches moreValue. For example, with moreValue 100, lines of 60 and 50 (110)
                // qualify, while 60 alone would skip everything below.
                if (listConditionItem.Count > 0 && evenGive.moreValue <= listConditionItem.Sum(x => x.sale_amt))
                {

                    /*必赠分单*/
                    //注：必赠品时必赠品是净赠不是固赠，故必赠品金额可以不算，只算买赠颗数
                    foreach (pos_specresult_give item in evenGive.giftList)
                    {
                        // Required gift lines are found the same way as in AutoSplit, except that
                        // an empty zk_barcode replaces the zkm test.
                        if (item.gGive_type == "0")
                        {
                            if (BizLocalSystem.IsSpec100Add1 == "1")
                            {
                                listGiveItems.AddRange(promotion.AutoSplits.FindAll(x => x.itemInfo.item_id == item.gGive_Itemid
                                                      && !x.is_MasterGive
                                                      && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == ConstValues.Spectype.V0
                                                        || x.SpecType == ConstValues.Spectype.V1
                                                        || x.SpecType == ConstValues.Spectype.V2
                                                        || x.SpecType == ConstValues.Spectype.V3
                                                        || IsSpecTypes(x.SpecType))
                                                      && !x.is_Give
                                                      && x.itemInfo.itemcs_flag != "1" && x.zk_barcode.ToStringEx(true) == ""
                                                      ));
                            }
                            else
                            {
                                listGiveItems.AddRange(promotion.AutoSplits.FindAll(x => x.itemInfo.item_id == item.gGive_Itemid
                                                      && !x.is_MasterGive
                                                      && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == ConstValues.Spectype.V0
                                                        || x.SpecType == ConstValues.Spectype.V1
                                                        || x.SpecType == ConstValues.Spectype.V2
                                                        || x.SpecType == ConstValues.Spectype.V3
                                                        || x.SpecType == ConstValues.Spectype.AS
                                                        || x.SpecType == "20")
                                                      && !x.is_Give
                                                      && x.itemInfo.itemcs_flag != "1" && x.zk_barcode.ToStringEx(true) == ""
                                                      ));
                            }
                        }
                    }

                    // If no item-gift lines were found and no amount gift (type "1") exists, the
                    // method leaves every line untouched. The give_type test is always true inside
                    // this block.
                    if (listGiveItems.Count <= 0 && evenGive.giftList.Find(x => x.gGive_type == "1") == null && evenGive.give_type == 1)
                        return;

                    decimal unitAmt = listConditionItem.Sum(t => t.sale_amt);

                    // NewAutomaticGive1 fills compensat_amount through ref, and its return value
                    // is stored in backAmt. Both stay 0 when there are no gift lines.
                    decimal compensat_amount = 0;
                    decimal backAmt = 0;/*没有赠送成功的*/
                    if (listGiveItems.Count > 0)
                    {
                        // Gift lines are ordered by descending unit price before they are passed
                        // along with the condition lines.
                        listGiveItems = listGiveItems.OrderByDescending(x => x.sale_prc).ToList();
                        backAmt = NewAutomaticGive1(listConditionItem, listGiveItems, promotion, evenGive, ref compensat_amount);
                    }
                    // When NewAutomaticGive1 returns 0 and reports a positive compensat_amount,
                    // the amount-gift step below is skipped.
                    if (backAmt == 0 && compensat_amount > 0)
                        return;

                    // giveAmt is the sum of gGive_amtqty over all type "1" entries. For example,
                    // entries of 10 and 5 give 15, and with no such entries it is 0 and no price
                    // is cut.
                    decimal giveAmt = evenGive.giftList.FindAll(x => x.gGive_type == "1").Sum(x => x.gGive_amtqty);
                    // Only lines that are not flagged is_Give after the item-gift step stay in the
                    // condition list.
                    listConditionItem = listConditionItem.Where(x => !x.is_Give).ToList();
                    if (giveAmt > 0 && listConditionItem.Count > 0)
                    {
                        // Only lines with zk_flag "1" and a nonzero quantity take the cut. The
                        // nonzero quantity also keeps the divisions by item_qty below from
                        // dividing by zero.
                        List<UserItem> discountItems = listConditionItem.Where(x => x.itemInfo.zk_flag == "1" && x.item_qty != 0).ToList();
                        if (discountItems.Count == 0)
                            return;

                        decimal sumAmt = discountItems.Sum(x => x.sale_amt);
                        // The threshold is checked again against the discountable lines alone. For
                        // example, 120 of qualifying lines of which only 80 are discountable, with
                        // moreValue 100, gets no cut.
                        if (sumAmt < evenGive.moreValue)
                            return;

                        // The cut is giveAmt once per full multiple of moreValue. For example,
                        // sumAmt 250, moreValue 100 and giveAmt 20 give Math.Floor(2.5) = 2, so
                        // the cut is 40.
                        decimal discountAmt = Math.Floor(sumAmt / evenGive.moreValue) * giveAmt;
                        // When dou_flag is false, the cut is applied once whatever the multiple.
                        // In the example above it would be 20 instead of 40.
                        if (!evenGive.dou_flag)
                            discountAmt = giveAmt;

                        // The cut is spread over the lines in list order. Each line gets its share
                        // through BizPrice.ChangePrice, and its sale_amt is then rebuilt from
                        // sale_prc times item_qty.
                        for (int i = 0; i < discountItems.Count; i++)
                        {
                            UserItem item = discountItems[i];
                            // The last line takes whatever is left, so that the lines together
                            // total sumAmt minus discountAmt despite the rounding on the earlier
                            // lines.
                            if (i + 1 == discountItems.Count)
                            {
                                // otherAmt reads the current sale_amt values, which for the
                                // earlier lines were already rewritten in this loop. For example,
                                // with lines of 150 and 100 and a cut of 40, the first becomes
                                // 126, otherAmt is 126 and the last price is (250 - 40 - 126) / 1
                                // = 84.
                                decimal otherAmt = discountItems.Sum(x => x.sale_amt) - item.sale_amt;
                                decimal price = (sumAmt - discountAmt - otherAmt) / item.item_qty;
                                // A negative price is clamped to 0, which can happen when the cut
                                // exceeds what remains.
                                if (price < 0)
                                    price = 0;
                                BizPrice.ChangePrice(item, price, false, null);
                                item.sale_amt = item.sale_prc * item.item_qty;
                            }
                            else
                            {
                                // Each earlier line loses its share of the cut in proportion to
                                // its amount, and the unit price is rounded by FormatPrice. For
                                // example, 150 out of 250 with a cut of 40 loses 24, so 150 units
                                // at quantity 1 become 126.
                                decimal price = BizCommon.FormatPrice((item.sale_amt - item.sale_amt / sumAmt * discountAmt) / item.item_qty).ToDecimal();
                                if (price < 0)
                                    price = 0;
                                BizPrice.ChangePrice(item, price, false, null);
                                item.sale_amt = item.sale_prc * item.item_qty;
                            }
                            // Every discounted line is tagged with the rule's sheet number and
                            // SpecType "C1", the matching discount text and the rule's integral
                            // flag, both on the line and on its itemInfo.
                            item.SpecSheet = evenGive.sheet_no;
                            item.SpecType = "C1";
                            item.discount_info = BizCommon.GetSpectype("C1");
                            item.is_integral = evenGive.IsIntegral ? "1" : "0";
                            item.itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";
                        }
                    }
                }
            }
            else if (evenGive.give_type == 2)
            {
                //购物满100加1
                List<UserItem> listConditionItem = GetBuyHundredAddOneConditionItems_Over(evenGive, promotion);
                // For give_type 2, the lines chosen by GetBuyHundredAddOneConditionItems_Over are
                // priced by DiscountPrice. Any other give_type leaves the lines unchanged.
                DiscountPrice(listConditionItem, evenGive);

            }
        }
    }
}
