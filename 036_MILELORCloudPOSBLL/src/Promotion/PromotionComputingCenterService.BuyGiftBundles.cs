/*
 * Applies gift and deduction promotion rules to a promotion's AutoSplits lines, changing those
 * lines in place. BuyOneGetOneFree picks condition lines by item, class prefix or brand and checks
 * their total against moreValue. It then either passes gift matching to NewAutomaticGive1 or
 * spreads a fixed deduction over the discountable lines, tagging them C1; a give_type of 2 goes to
 * a separate add-on path. AutomaticGive builds condition and gift lists through GetConditions,
 * adds up condition rows until the threshold is reached, and marks free gift rows as given. It
 * then writes the results back as C0 gift and master lines. Lines flagged is_Give or is_MasterGive
 * are skipped by every line filter in BuyOneGetOneFree.
 */
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Promotion;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Pay;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;


using MILELOR.Cloud.POS.Transfer;

namespace MILELOR.Cloud.POS.BLL.Promotion
{
    /// <summary>
    /// 促销核心代码
    /// </summary>
    public partial class PromotionComputingCenterService
    {
      
        #region 赠送
        /// <summary>
        /// 买一赠一逻辑
        /// </summary>
        /// <param name="promotion"></param>
        /// <param name="evenGive"></param>
        private void BuyOneGetOneFree(PromotionComputingCenter<UserItemNew> promotion, BizSaleMoreModel evenGive)
        {
            // give_type 1 runs the threshold-then-gift-or-deduct path and 2 runs the branch at the
            // end; any other value leaves the lines untouched.
            if (evenGive.give_type == 1)
            {
                // Condition lines whose summed sale_amt is tested against moreValue; if
                // clsbrand_flag matches none of the cases the list stays empty and the whole rule
                // is skipped.
                List<UserItemNew> GiveItem = new List<UserItemNew>();
                // Cart lines that are themselves the rule's gift items, collected only after the
                // threshold test passes.
                List<UserItemNew> giftItem = new List<UserItemNew>();


                #region 促销换逻辑



                // With this flag set the allowed promotion types come from IsSpecTypes; otherwise
                // only an empty type or one of the fixed codes below qualifies. In both cases a
                // line must not already be a gift or master line, must have an itemcs_flag other
                // than "1" and must have no zkm.
                if (BizLocalSystem.IsSpec100Add1 == "1")
                {
                    // clsbrand_flag decides how CombineItem is read: "*" takes any line, "0"
                    // matches item ids, "1" matches class-number prefixes and "2" matches brand
                    // numbers.
                    switch (evenGive.clsbrand_flag)
                    {
                        case "*":
                            var data1 = promotion.AutoSplits.FindAll(x => (!x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType)
                            || IsSpecTypes(x.SpecType)) && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.zkm == null));
                            // Sorted highest unit price first, so the most expensive lines lead
                            // when the list is passed on.
                            GiveItem = data1 == null ? null : data1.OrderByDescending(x => x.sale_prc).ToList();
                            break;
                        case "0":
                            var data2 = promotion.AutoSplits.FindAll(x => (evenGive.CombineItem.Contains(Utils.ToStringEx(x.itemInfo.item_id))
                            && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType)) && !x.is_Give && x.itemInfo.itemcs_flag != "1"
                            && x.zkm == null));
                            GiveItem = data2 == null ? null : data2.OrderByDescending(x => x.sale_prc).ToList();
                            break;
                        case "1":
                            var item = promotion.AutoSplits.FindAll(x => (!x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType)
                            || IsSpecTypes(x.SpecType)) && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.zkm == null));
                            // Unlike the other cases, this list is built prefix by prefix in
                            // CombineItem order and is not sorted by price. With an entry "01",
                            // cls_no "0102" matches because its first two characters are "01". A
                            // cls_no of "0" is cut to its own length and compared whole, so it
                            // never equals "01".
                            for (int i = 0; i < evenGive.CombineItem.Count; i++)
                            {
                                foreach (var p in item)
                                {
                                    // An item matching several prefixes is added only once, so it
                                    // counts once in the threshold sum.
                                    if (p.itemInfo.cls_no.Substring(0, p.itemInfo.cls_no.Length >= evenGive.CombineItem[i].Length ? evenGive.CombineItem[i].Length : p.itemInfo.cls_no.Length) == evenGive.CombineItem[i] && !GiveItem.Contains(p))
                                        GiveItem.Add(p);
                                }
                            }
                            break;
                        case "2":
                            var data3 = promotion.AutoSplits.FindAll(x => evenGive.CombineItem.Contains(x.itemInfo.brand_no)
                                  && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType)
                           || IsSpecTypes(x.SpecType)) && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.zkm == null);
                            GiveItem = data3 == null ? null : data3.OrderByDescending(x => x.sale_prc).ToList();
                            break;
                    }
                    
                }
                else
                {
                    // The same four cases as above, with the allowed promotion types written out
                    // instead of read through IsSpecTypes.
                    switch (evenGive.clsbrand_flag)
                    {
                        case "*":
                            var data0 = promotion.AutoSplits.FindAll(x => (!x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3") && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.zkm == null));
                            GiveItem = data0 == null ? null : data0.OrderByDescending(x => x.sale_prc).ToList();
                            break;
                        case "0":
                            var data = promotion.AutoSplits.FindAll(x => (evenGive.CombineItem.Contains(Utils.ToStringEx(x.itemInfo.item_id))
                            && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3") && !x.is_Give && x.itemInfo.itemcs_flag != "1"
                            && x.zkm == null));
                            GiveItem = data == null ? null : data.OrderByDescending(x => x.sale_prc).ToList();
                            break;
                        case "1":
                            var item = promotion.AutoSplits.FindAll(x => (!x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3") && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.zkm == null));
                            for (int i = 0; i < evenGive.CombineItem.Count; i++)
                            {
                                foreach (var p in item)
                                {
                                    if (p.itemInfo.cls_no.Substring(0, p.itemInfo.cls_no.Length >= evenGive.CombineItem[i].Length ? evenGive.CombineItem[i].Length : p.itemInfo.cls_no.Length) == evenGive.CombineItem[i] && !GiveItem.Contains(p))
                                        GiveItem.Add(p);
                                }
                            }
                            break;
                        case "2":
                            var data3 = promotion.AutoSplits.FindAll(x => evenGive.CombineItem.Contains(x.itemInfo.brand_no)
                                  && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3") && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.zkm == null);
                            GiveItem = data3 == null ? null : data3.OrderByDescending(x => x.sale_prc).ToList();
                            break;
                    }
                }
                #endregion


                // The threshold test uses the full condition total: lines of 60 and 50 against a
                // moreValue of 100 pass, because 110 >= 100.
                if (GiveItem.Count > 0 && evenGive.moreValue <= GiveItem.Sum(x => x.sale_amt))
                {

                    // Only gGive_type "0" entries name a gift item to look for in the cart; type
                    // "1" entries are deduction amounts used further down.
                    foreach (var Give in evenGive.giftList)
                    {
                        if (Give.gGive_type == "0")
                        {
                            if (BizLocalSystem.IsSpec100Add1 == "1")
                                giftItem.AddRange(promotion.AutoSplits.FindAll(x => x.itemInfo.item_id == Give.gGive_Itemid
                                       && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType)) && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.zkm == null));
                            else
                                giftItem.AddRange(promotion.AutoSplits.FindAll(x => x.itemInfo.item_id == Give.gGive_Itemid
                              && !x.is_MasterGive && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3") && !x.is_Give && x.itemInfo.itemcs_flag != "1" && x.zkm == null));
                        }
                    }
                    // Nothing more happens when no gift item is in the cart and the rule has no
                    // deduction entry.
                    if (giftItem.Count <= 0 && evenGive.giftList.Find(x => x.gGive_type == "1") == null && evenGive.give_type == 1)
                        return;
                    decimal UserPrice = GiveItem.Sum(t => t.sale_amt);
                    decimal Price = 0, subPrice = 0;
                    if (giftItem.Count > 0)
                    {
                        giftItem = giftItem.OrderByDescending(x => x.sale_prc).ToList();
                        // NewAutomaticGive1 returns the gift result and fills subPrice through
                        // ref, and together these decide below whether the deduction step runs.
                        Price = (decimal)NewAutomaticGive1(GiveItem, giftItem, promotion, evenGive, ref subPrice);

                    }
                    //增品换逻辑结束，如果增品达到条件了，就选择增品，告诉不继续判断抵扣金额
                    if (Price == 0 && subPrice > 0)
                        return;
                    // Sum of all type "1" deduction amounts; two entries of 5 give 10 off for each
                    // threshold reached.
                    decimal particulars = evenGive.giftList.FindAll(x => x.gGive_type == "1").Sum(x => x.gGive_amtqty);//抵扣几块赠几块


                    //增品计算
                    //重新处理一下数据结果用户抵扣
                    GiveItem = GiveItem.Where(x => !x.is_Give).ToList();

                    // Lines flagged as gifts after they were selected are dropped above, so the
                    // deduction is spread only over lines that are still charged.
                    if (particulars > 0 && GiveItem.Count > 0)
                    {
                        // Only lines with zk_flag "1" and a non-zero quantity take part, and the
                        // threshold is tested again on their total, because non-discountable lines
                        // may have carried the earlier test.
                        var UserItems = GiveItem.Where(x => x.itemInfo.zk_flag == "1" && x.item_qty != 0).ToList();
                        //无折扣的商品则不促销
                        if (UserItems.Count == 0)
                            return;
                        decimal UserPrices = UserItems.Sum(x => x.sale_amt);
                        //用户输入达到促销金额
                        if (UserPrices < evenGive.moreValue) return;
                        //根据优惠规则比例计算价格
                        //现在重点是相加等于原价，这样才能计算准确
                        decimal ActualPrices = 0;
                        //Math.Floor 2不是倍数是1，因为取最小是那1份*
                        //在抵扣替换设置为加法的时候就有可能赠几块是9；优惠几块是3；ActualPrices就不等于3
                        //在乘法就等于ActualPrices=3
                        ActualPrices = Math.Floor(UserPrices / evenGive.moreValue) * particulars;
                        // With dou_flag the deduction is multiplied by the number of full
                        // thresholds reached: 250 against a moreValue of 100 with 10 off gives
                        // Floor(2.5)*10 = 20. Without dou_flag the deduction stays at 10 however
                        // large the total is.
                        if (!evenGive.dou_flag) ActualPrices = particulars;
                        // Every line except the last takes a share of ActualPrices in proportion
                        // to its sale_amt, rounded through FormatPrice. The last line takes
                        // whatever remains, so the new amounts add up to exactly UserPrices -
                        // ActualPrices despite rounding.
                        for (int i = 0; i < UserItems.Count; i++)
                        {
                            //最后一个商品承担剩余的全部价格
                            if (i + 1 == UserItems.Count)
                            {
                                // Earlier lines are already repriced here, so this is the sum of
                                // their new amounts. For A at 150 x1 and B at 60 x2 with a
                                // deduction of 20, A becomes about 135.71 if FormatPrice keeps two
                                // decimals. minusPrice is then 135.71 and B gets (210-20-135.71)/2
                                // = 27.145 a unit, 190 in all.
                                decimal minusPrice = UserItems.Sum(x => x.sale_amt) - UserItems[i].sale_amt;
                                //如果这个值不小于就是有赠价，否则全价

                                decimal giftprc = (UserPrices - ActualPrices - minusPrice) / UserItems[i].item_qty;
                                // Clamped to zero so a deduction larger than the remaining value
                                // cannot produce a negative price.
                                if (giftprc < 0) giftprc = 0;
                                BizPrice.ChangePrice(UserItems[i], giftprc, false, null);
                                // sale_amt is recomputed from the new unit price, so the running
                                // sum at the last line sees the reduced amounts.
                                UserItems[i].sale_amt = UserItems[i].sale_prc * UserItems[i].item_qty;
                            }
                            else
                            {
                                // sale_amt/UserPrices is this line's share of the total. The line
                                // loses that fraction of ActualPrices, and the rest is divided by
                                // quantity to give a unit price.
                                decimal giftprc = Utils.ToDecimal(BizCommon.FormatPrice((UserItems[i].sale_amt - UserItems[i].sale_amt / UserPrices * ActualPrices) / UserItems[i].item_qty));
                                if (giftprc < 0) giftprc = 0;
                                BizPrice.ChangePrice(UserItems[i], giftprc, false, null);
                                UserItems[i].sale_amt = UserItems[i].sale_prc * UserItems[i].item_qty;
                            }
                            // The line is tagged with the rule's sheet number and type C1, which
                            // marks it as part of this deduction.
                            UserItems[i].SpecSheet = evenGive.sheet_no;
                            UserItems[i].SpecType = "C1";
                            UserItems[i].discount_info = BizCommon.GetSpectype("C1");
                            //在这里把促销类型改成C1

                            UserItems[i].is_integral = evenGive.IsIntegral ? "1" : "0";
                            UserItems[i].itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";
                        }
                    }

                }
            }
            else if (evenGive.give_type == 2)
            {
                // give_type 2 takes its condition lines from
                // GetBuyHundredAddOneConditionItems_Over and prices them with DiscountPrice
                // instead of the branch above.
                var item = GetBuyHundredAddOneConditionItems_Over(evenGive, promotion);
                DiscountPrice(item, evenGive);
            }
        }
        /// <summary>
        /// 自动捆绑（所有条件都可以共享，直到条件不满足，每一次优惠条件里面的商品都赠送所有赠品，行1+行3  1。1=1   2则是两份，000赠送2份730+400）
        /// 2019-04-20最小赠送次数计算，循环优惠条件，如果这行可以促销赠送C时它的赠送数为2，另一行商品赠送数为3，则取2   ，其他的可以赠送数不管他是多少，都不赠送
        /// </summary>
        /// <returns></returns>
        private int AutomaticGive(List<UserItem> userItems, List<UserItem> giveItems, PromotionComputingCenter<UserItem> promotion, BizSaleMoreModel evenGive)
        {
            // Counts SelQty rounds in which at least one gift row was handed out, not the number
            // of gift rows.
            int GiveCount = 0;//赠送几份
            //optionCondition为优惠条件的基本列表，返回类里面IsOK默认为false
            List<OrderItemCondition> optionCondition = GetConditions(userItems, userItems.FindAll(x => giveItems.Find(y => y.itemInfo.item_id == x.itemInfo.item_id) != null), false);
            //giftCondition为赠送商品的基本列表，同时存在查询条件和赠送商品时是列表是两个基类,列表的Sort是一样的，通过判断列表的sort来判读这两个列表的商品是不是同一件商品(是判断Sort不是ItemId)
            List<OrderItemCondition> giftCondition = GetConditions(giveItems, null, true);

            //判断优惠条件金额之和达到显示要求
            decimal convertfixedQty = 0;
            // Sort keys of the conditions gathered since the last gift; they are marked IsOK once
            // a gift is granted on their total.
            List<int> sorts = new List<int>();
            // Conditions pile up in order until their running total (Price*num) reaches moreValue.
            // The total is reset once a gift set is handed out, so later rows must reach the
            // threshold again on their own.
            foreach (OrderItemCondition Option in optionCondition)//等于循环了1次
            {
                // A row already taken as a gift cannot also count toward a condition.
                if (Option.IsGive)//如果优惠里面的条件赠送商品是挣的那么跳过此次循环，此商品不能作为条件基类
                    continue;
                sorts.Add(Option.Sort);
                convertfixedQty += Option.Price * Option.num;

                // Marking this row as a condition, and below its gift-list twin with the same
                // GUID, keeps a line from paying for itself as a gift.
                Option.IsCondition = true;
                //促销规则里面是10份送1份，因数据是后台保存过来的，先判断条件里面的gives是否包括优惠条件里面的商品条件
                //这里降低了件数如果要赠送2份肯定要满足2*10份条件，否则赠送1份就可以
                OrderItemCondition opItem = giftCondition.Find(x => x.GUID == Option.GUID && !x.IsCondition && !x.IsGive);
                if (opItem != null)//如果基类中相同一条数据，则可以把这个商品的这条数据丢掉，不赠送给他买它自己也送
                    opItem.IsCondition = true;
                // Below the threshold the row's value stays in the running total and the next row
                // adds to it.
                if (convertfixedQty < evenGive.moreValue)//优惠条件里面商品价格不满足优惠条件，则继续循环基类
                    continue;

                // Up to SelQty gift rounds run once the threshold is reached, and each round uses
                // the first gift entry that still finds a free row.
                for (int i = 0; i < evenGive.SelQty; i++)//SelQty：每份商品减少的次数
                {
                    bool gType = false;//是否赠送
                    decimal realCount = -1;
                    #region 赠送处理逻辑
                    //每次optionCondition要赠送下面多少逻辑
                    foreach (pos_specresult_give givepos in evenGive.giftList)//循环赠送商品(一般只有一个赠送商品)
                    {
                        // Deduction entries play no part in this method.
                        if (givepos.gGive_type == "1")//暂不考虑抵扣优惠
                        {

                        }
                        else
                        {
                            // realCount is how many gift rows this entry may still hand out in
                            // this round. A gGive_amtqty of 0 or less hands out none, so the
                            // division below is never reached with it.
                            realCount = givepos.gGive_amtqty;//赠送的价格为默认值
                            foreach (OrderItemCondition Order in giftCondition)//循环基类(基类的定义看下上面的代码。)
                            {
                                if (realCount <= 0)
                                    break; if (givepos.gGive_Itemid == Order.item_id)//赠送商品匹配基类里面的商品相同
                                {
                                    // A row that is already given, used as a condition or held by
                                    // a gift limit is passed over, and the next row of the same
                                    // item is tried.
                                    if (Order.IsGive || Order.IsCondition || Order.IsGiveLimit)//如果这个商品是赠送或这个商品是条件商品，则本次优惠条件不满足跳过本轮循环。就像上面直接丢掉不赠送  如果金额之和不满足优惠则继续循环
                                        continue;
                                    realCount--;
                                    Order.IsGive = true;//该商品可以赠送了
                                    // gAddAmt is spread per unit: 2 over a gGive_amtqty of 2
                                    // prices each gift row at 1, and a negative result is raised
                                    // to 0.
                                    Order.AddPrice = givepos.gAddAmt / givepos.gGive_amtqty;//优惠值/ 优惠数量 = 就是赠送的单价
                                    if (Order.AddPrice < 0) Order.AddPrice = 0;
                                    //不同的优惠方案重新计算
                                    optionCondition.FindAll(x => sorts.Contains(x.Sort)).ForEach(x => x.IsOK = true);//把优惠条件中的IsOK字段改成true，表示复合优惠条件优惠商品数量
                                    // After the first gift sorts is empty, so further gifts in the
                                    // same SelQty loop mark no more conditions IsOK.
                                    sorts.Clear();//优惠条件里面的这一行条件执行完及优惠设置完了把sorts清掉，如果不清掉还是一行的必须同时满足，再循环就要判断自己送自己的情况
                                    convertfixedQty = 0;


                                    // The same item's row in the condition list is marked given,
                                    // so a later pass of the outer loop skips it at the IsGive
                                    // check instead of counting it toward another threshold.
                                    OrderItemCondition gitem = optionCondition.Find(x => x.item_id == Order.item_id && !x.IsCondition && !x.IsGive);//优惠条件里面查找该赠送商品，如果赠送的商品在优惠条件中供数量足够送的话，设置这个商品的IsGive设置为true，这样后面优惠条件
                                    //循环的时候就不会把这个商品当优惠条件了，就变成了送自己的情况，例如A送A，20分30，既10元送一个，3节小儿柴胡实际是2节,则另一条分类的小儿柴胡(非3节装)也不作为赠送商品赠送。
                                    if (gitem != null)
                                        gitem.IsGive = true;

                                    gType = true;//本次已经优惠赠送了
                                }
                            }
                            if (gType)//本次已经优惠赠送了
                            {
                                //赠送头件数
                                GiveCount += 1;
                                // Only one gift entry is used per round: once any row is given,
                                // the remaining entries are not tried in that round.
                                break;
                            }
                        }
                    }
                    #endregion
                }
            }


            //还有一些问题，如果把赠品本身也加入优惠条件判梿中，赠送时，赠品的剩余数量不参与评比。
            #region 设置赠品

            foreach (OrderItemCondition Give in giftCondition.FindAll(x => x.IsGive))
            {
                // A condition row's Sort equals the Order of the AutoSplits line it came from,
                // which is how results are written back; a row with no matching line is skipped.
                UserItem item = promotion.AutoSplits.Find(x => x.Order == Give.Sort);//一定要根据剩余数量里面项目ID知道在userItem里面的顺序
                if (item == null)
                    continue;
                item.is_Give = true;
                // Both the unit price and the amount are set to the gift price.
                item.sale_amt = item.sale_prc = Give.AddPrice;//把sale_amt改掉，改成赠送价，因为这个不是浮动条件
                item.SpecSheet = evenGive.sheet_no;
                item.SpecType = "C0";
                item.discount_info = BizCommon.GetSpectype("C0");
                item.is_integral = evenGive.IsIntegral ? "1" : "0";
                item.itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";
            }



            foreach (OrderItemCondition item in optionCondition)
            {

                // Only conditions that paid for a gift become master lines; rows whose running
                // total never reached the threshold keep their original state.
                if (item.IsOK)
                {
                    UserItem iteminfo = promotion.AutoSplits.Find(x => x.Order == item.Sort);//一定要根据剩余数量里面项目ID知道在userItem里面的顺序
                    if (iteminfo == null)
                        continue;
                    iteminfo.is_MasterGive = true;
                    iteminfo.SpecSheet = evenGive.sheet_no;
                    iteminfo.SpecType = "C0";
                    iteminfo.discount_info = BizCommon.GetSpectype("C0");
                    iteminfo.is_integral = evenGive.IsIntegral ? "1" : "0";
                    iteminfo.itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";
                }

            }
            #endregion
            return GiveCount;
        }
        #endregion
    }
}
