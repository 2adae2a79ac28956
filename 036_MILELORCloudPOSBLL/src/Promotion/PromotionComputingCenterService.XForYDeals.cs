/*
 * Prepares and prices "x for y" deals on a cart held in a PromotionComputingCenter. The AutoSplit
 * overloads pick qualifying lines from OldDatas by item id, class-code prefix or brand, as
 * clsbrand_flag selects, and pass each line to CopyControls with AutoSplits as the target. The
 * EvenGive overloads also add lines for the deal's gift entries. SpecX_Y reads only AutoSplits, so
 * it sees lines only after AutoSplit has copied them there. It reprices whole groups of y_qty
 * units so that each group totals x_amt, splitting one line when a group boundary falls inside it
 * and appending the leftover part to AutoSplits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Promotion;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;


namespace MILELOR.Cloud.POS.BLL.Promotion
{
    public partial class PromotionComputingCenterService
    {
        #region Gx_y
        /// <summary>
        /// 自动分单
        /// </summary>
        /// <param name="promotion"></param>
        /// <param name="evenGive"></param>
        private void AutoSplit(PromotionComputingCenter<UserItemNew> promotion, PosSpecX_Y evenGive)
        {
            // Any exception from the filters or CopyControls ends the method, and only its message
            // is logged, so lines copied before the failure stay in AutoSplits.
            try
            {
                List<UserItemNew> oldDatas = new List<UserItemNew>();
                // clsbrand_flag chooses the matching key; any value other than "0", "1" or "2"
                // leaves oldDatas empty and nothing is copied.
                switch (evenGive.clsbrand_flag)
                {
                    case "0":
                        // "0" matches a single item: clsbrand_no goes through Utils.ToIntEx and is
                        // compared with item_id. In every branch a line also needs a blank
                        // SpecType or one that IsSpecTypes accepts, an itemcs_flag other than "1",
                        // and a null zkm.
                        oldDatas =
                           promotion.OldDatas.FindAll(
                               x => x.itemInfo.item_id == Utils.ToIntEx(evenGive.clsbrand_no)
                                    && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType))
                                    &&
                                    x.itemInfo.itemcs_flag != "1"
                                    && x.zkm == null);//券号为空，
                        break;

                    case "1":
                        // "1" is a class-code prefix test. Math.Min keeps Substring in range for
                        // short codes: with clsbrand_no "01", cls_no "0102" yields "01" and
                        // matches, while cls_no "0" yields "0" and does not.
                        oldDatas =
                            promotion.OldDatas.FindAll(
                                x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, evenGive.clsbrand_no.Length)) == evenGive.clsbrand_no
                                     && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType))
                                     &&
                                     x.itemInfo.itemcs_flag != "1"
                                     && x.zkm == null);//券号为空，
                        break;
                    case "2":
                        // "2" needs brand_no to equal clsbrand_no exactly.
                        oldDatas =
                            promotion.OldDatas.FindAll(
                                x => x.itemInfo.brand_no == evenGive.clsbrand_no
                                     && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType))
                                     &&
                                     x.itemInfo.itemcs_flag != "1"
                                     && x.zkm == null);//券号为空，
                        break;
                }
                // Each selected line goes to CopyControls along with AutoSplits; this method makes
                // no change to OldDatas itself.
                foreach (UserItemNew goodse in oldDatas)
                {
                    CopyControls(goodse, promotion.AutoSplits);
                }



            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PromotionComputingCenterService), ex.Message);
            }
        }

        /// <summary>
        /// Gx_y 【x_Amt:不修改该数值】
        /// </summary>
        /// <param name="promotion"></param>
        /// <param name="evenGive"></param>
        private void SpecX_Y(PromotionComputingCenter<UserItemNew> promotion, PosSpecX_Y evenGive)
        {
            // Any exception is logged by message only. That includes the DivideByZeroException
            // raised when y_qty is zero. Lines repriced before a failure keep their new values.
            try
            {
                // The spectoxy system value decides which SpecTypes may join the deal. Unless it
                // is "1", only a blank SpecType or one of the fixed codes AS, 20 and V0 to V3
                // qualifies. When it is "1", a blank SpecType or any code IsSpecTypes accepts
                // qualifies.
                var isSpecToXY = BizSystem.GetValue(SysIds.spectoxy);
                List<UserItemNew> simpleGoodsses = new List<UserItemNew>();
                if (isSpecToXY != "1")
                {
                    // Key selection mirrors AutoSplit, but it searches AutoSplits rather than
                    // OldDatas and skips lines whose sale_prc is zero.
                    switch (evenGive.clsbrand_flag)
                    {
                        case "0":
                            simpleGoodsses =
                                promotion.AutoSplits.FindAll(
                                    x => x.itemInfo.item_id == Utils.ToIntEx(evenGive.clsbrand_no)
                                    && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3")
                                         && x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0
                                         && x.zkm == null);//券号为空，
                            break;

                        case "1":
                            simpleGoodsses =
                                promotion.AutoSplits.FindAll(
                                    x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, evenGive.clsbrand_no.Length)) == evenGive.clsbrand_no
                                         && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3")
                                         && x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0
                                         && x.zkm == null);//券号为空，
                            break;
                        case "2":
                            simpleGoodsses =
                                promotion.AutoSplits.FindAll(
                                    x => x.itemInfo.brand_no == evenGive.clsbrand_no
                                         && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3")
                                         && x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0
                                         && x.zkm == null);//券号为空，
                            break;
                    }
                }
                else
                {
                    switch (evenGive.clsbrand_flag)
                    {
                        case "0":
                            simpleGoodsses =
                                promotion.AutoSplits.FindAll(
                                    x => x.itemInfo.item_id == Utils.ToIntEx(evenGive.clsbrand_no)
                                    && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType))
                                         && x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0
                                         && x.zkm == null);//券号为空，
                            break;

                        case "1":
                            simpleGoodsses =
                                promotion.AutoSplits.FindAll(
                                    x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, evenGive.clsbrand_no.Length)) == evenGive.clsbrand_no
                                         && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType))
                                         && x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0
                                         && x.zkm == null);//券号为空，
                            break;
                        case "2":
                            simpleGoodsses =
                                promotion.AutoSplits.FindAll(
                                    x => x.itemInfo.brand_no == evenGive.clsbrand_no
                                         && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType))
                                         && x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0
                                         && x.zkm == null);//券号为空，
                            break;
                    }
                }
                // With no qualifying lines there is nothing to reprice, and AutoSplits is left as
                // it was.
                if (simpleGoodsses == null || simpleGoodsses.Count == 0) return;
             
                UserItemNew remainder = null;
                // item_qty holds the group size y_qty. qty is the running count of units walked so
                // far, compared against the count * item_qty units the full groups cover.
                decimal item_qty = evenGive.y_qty;
                decimal qty = 0;

                // count is the number of full groups the qualifying units fill. Example: y_qty 3
                // and line quantities 2, 2, 1 give 5 / 3 = 1.67, which truncates to 1. Fewer units
                // than y_qty give 0 and leave every line unchanged.
                int count = Utils.ToIntEx(Math.Truncate(simpleGoodsses.Sum(t => t.item_qty) / item_qty));
                decimal giveAmt = 0;
                if (count > 0)
                {
                    // Lines are walked in list order, so groups fill from the front of the
                    // filtered list. Lines after the last covered unit keep their existing prices
                    // and SpecType.
                    foreach (UserItemNew goodseWayNew in simpleGoodsses)
                    {
                        qty += goodseWayNew.item_qty;
                        // This branch is taken when the whole line still fits inside the units the
                        // full groups cover.
                        if (qty <= count * item_qty)
                        {
                            
                            // Each unit is priced at x_amt / y_qty rounded to two places, e.g. 10
                            // / 3 = 3.33.
                            goodseWayNew.sale_prc = Utils.ToDecimal((evenGive.x_amt / item_qty).ToString("0.00"));
                            // The line amount is rounded again and added to giveAmt, the total
                            // already assigned to covered lines including this one.
                            goodseWayNew.sale_amt = Utils.ToDecimal((goodseWayNew.sale_prc * goodseWayNew.item_qty).ToString("0.00"));
                            giveAmt += goodseWayNew.sale_amt;
                            // Marks the line as taken by this deal. SpecType becomes "G" plus
                            // clsbrand_flag, which in turn drives discount_info; SpecSheet records
                            // the deal sheet; both is_integral fields follow the deal's flag.
                            goodseWayNew.SpecType = "G" + evenGive.clsbrand_flag;
                            goodseWayNew.SpecSheet = evenGive.sheet_no;
                            goodseWayNew.discount_info = BizCommon.GetSpectype(goodseWayNew.SpecType);
                            goodseWayNew.is_integral = evenGive.is_integral ? "1" : "0";
                            goodseWayNew.itemInfo.is_integral = evenGive.is_integral ? "1" : "0";

                            // When the running total lands exactly on the boundary, this last line
                            // absorbs the rounding so that the covered lines sum to count * x_amt.
                            // Example: y_qty 3, x_amt 10, quantities 1 then 2. The first line gets
                            // 3.33, and the second gets 10 - 3.33 = 6.67.
                            if (qty == count * item_qty)
                            {
                                // giveAmt already includes this line's rounded amount, so that
                                // amount is subtracted back out to leave the total of the earlier
                                // lines only.
                                var am= count * evenGive.x_amt- (giveAmt - goodseWayNew.sale_amt);
                                goodseWayNew.sale_amt = am;
                                // The price is the absorbed amount divided by quantity with no
                                // rounding, so it can carry more than two decimals (6.67 / 2 =
                                // 3.335).
                                goodseWayNew.sale_prc = am/goodseWayNew.item_qty;
                                 // Stops after the final covered line; the lines after it are left
                                 // untouched.
                                 break;
                            }
                        }
                        else
                        {
                            // The line crosses the group boundary. _YUserItem is the same object
                            // as goodseWayNew, so the next step reduces that line's own item_qty.
                            // etemp keeps the original quantity for the remainder.
                            var _YUserItem = goodseWayNew;
                            var etemp= _YUserItem.item_qty;
                            // The line keeps only the units still needed to finish the groups.
                            // Example: boundary 3, qty now 4, line quantity 2, so 3 - (4 - 2) = 1
                            // unit stays.
                            _YUserItem.item_qty = count * item_qty - (qty - goodseWayNew.item_qty);
                           
                            // The leftover units become a new line of the same item, filled by
                            // CopyControlValue from the already shortened line. Because it is
                            // built before the repricing below, any sale_prc taken over from the
                            // line is the pre-deal one.
                            remainder = new UserItemNew(UserItemNew.Style.Consume, _YUserItem.itemInfo);
                            CopyControlValue(remainder, _YUserItem);
                            // The remainder gets the original quantity minus the kept quantity,
                            // e.g. 2 - 1 = 1. Its amount is that quantity times the sale_prc it
                            // now carries, rounded to two places.
                            remainder.item_qty = etemp - _YUserItem.item_qty;
                            remainder.sale_amt = Utils.ToDecimal((remainder.item_qty * remainder.sale_prc).ToString("0.00"));

                            // The kept part is priced per unit like the other covered lines.
                            goodseWayNew.sale_prc = Utils.ToDecimal((evenGive.x_amt / item_qty).ToString("0.00"));
                            // Its amount is count * x_amt minus the earlier lines' total, so the
                            // covered units add up to exactly count * x_amt; in the running
                            // example 10 - 6.66 = 3.34.
                            goodseWayNew.sale_amt = (count * evenGive.x_amt) - giveAmt;
                            goodseWayNew.SpecType = "G" + evenGive.clsbrand_flag;
                            goodseWayNew.SpecSheet = evenGive.sheet_no;
                            goodseWayNew.discount_info = BizCommon.GetSpectype(goodseWayNew.SpecType);
                            goodseWayNew.is_integral = evenGive.is_integral ? "1" : "0";
                            goodseWayNew.itemInfo.is_integral = evenGive.is_integral ? "1" : "0";

                            // The loop ends here, so at most one line is split per call.
                            break;
                        }
                    }
                }
                // The leftover line is appended only after the loop, so it is not repriced in this
                // call.
                if (remainder != null)
                {
                    promotion.AutoSplits.Add(remainder);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PromotionComputingCenterService), ex.Message);
            }
        }

        #endregion

        #region 自动分单
        /// <summary>
        /// 自动分单
        /// </summary>
        /// <param name="promotion"></param>
        /// <param name="evenGive"></param>
        private void AutoSplit(PromotionComputingCenter<UserItem> promotion, EvenGive evenGive)
        {
            // oldDatas collects the lines matching the deal's own item, class or brand, and
            // oldDatasNew collects the lines for its gift entries. This overload has no try/catch,
            // so any exception reaches the caller.
            List<UserItem> oldDatas = new List<UserItem>();//过滤商品;
            List<UserItem> oldDatasNew = new List<UserItem>();//过滤商品;
            switch (evenGive.clsbrand_flag)
            {
                case "0":
                    // When BizLocalSystem.IsSpecGive is "1", SpecTypes accepted by IsSpecTypes
                    // also qualify alongside blank and the fixed AS, 20, V0 to V3 codes; otherwise
                    // only the fixed list does. Every branch also needs is_MasterGive and is_Give
                    // false, an itemcs_flag other than "1", and an empty zk_barcode after
                    // Utils.ToStringEx.
                    if (BizLocalSystem.IsSpecGive == "1")
                    {
                        // "0" compares item_id directly with evenGive.item_id; clsbrand_no plays
                        // no part in this case.
                        oldDatas =
                            promotion.OldDatas.FindAll(
                                x => x.itemInfo.item_id == evenGive.item_id
                                     && x.is_MasterGive == false
                                     && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3" || IsSpecTypes(x.SpecType))
                                     && x.is_Give == false && x.itemInfo.itemcs_flag != "1"
                                     && Utils.ToStringEx(x.zk_barcode) == "");//券号为空，
                    }
                    else
                    {
                        oldDatas =
                           promotion.OldDatas.FindAll(
                               x => x.itemInfo.item_id == evenGive.item_id
                                    && x.is_MasterGive == false
                                    && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3")
                                    && x.is_Give == false && x.itemInfo.itemcs_flag != "1"
                                    && Utils.ToStringEx(x.zk_barcode) == "");//券号为空，
                    }
                    break;

                // "1" applies the same Math.Min prefix test to cls_no as the PosSpecX_Y overload.
                case "1":
                    if (BizLocalSystem.IsSpecGive == "1")
                    {
                        oldDatas =
                            promotion.OldDatas.FindAll(
                                x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, evenGive.clsbrand_no.Length)) == evenGive.clsbrand_no
                                     && x.is_MasterGive == false
                                     && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3" || IsSpecTypes(x.SpecType))
                                        && x.is_Give == false && x.itemInfo.itemcs_flag != "1"
                                        && Utils.ToStringEx(x.zk_barcode) == "");//券号为空，
                    }
                    else
                    {
                        oldDatas =
                           promotion.OldDatas.FindAll(
                               x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, evenGive.clsbrand_no.Length)) == evenGive.clsbrand_no
                                    && x.is_MasterGive == false
                                    && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3")
                                    && x.is_Give == false && x.itemInfo.itemcs_flag != "1"
                                    && Utils.ToStringEx(x.zk_barcode) == "");//券号为空，
                    }
                    break;
                // "2" needs brand_no to equal clsbrand_no.
                case "2":
                    if (BizLocalSystem.IsSpecGive == "1")
                    {
                        oldDatas =
                            promotion.OldDatas.FindAll(
                                x => x.itemInfo.brand_no == evenGive.clsbrand_no
                                     && x.is_MasterGive == false
                                     && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3" || IsSpecTypes(x.SpecType))
                                     && x.is_Give == false && x.itemInfo.itemcs_flag != "1"
                                     && Utils.ToStringEx(x.zk_barcode) == "");//券号为空，
                    }
                    else
                    {
                        oldDatas =
                           promotion.OldDatas.FindAll(
                               x => x.itemInfo.brand_no == evenGive.clsbrand_no
                                    && x.is_MasterGive == false
                                    && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3")
                                    && x.is_Give == false && x.itemInfo.itemcs_flag != "1"
                                    && Utils.ToStringEx(x.zk_barcode) == "");//券号为空，
                    }
                    break;
            }
            // Each gList entry with gGive_type "0" names a gift item through gGive_Itemid. The
            // lines matching it, under the same filters and the same IsSpecGive switch, are
            // appended to oldDatasNew. Entries of any other type add nothing.
            foreach (var item in evenGive?.gList)
            {
                if (item.gGive_type == "0")
                {
                    if (BizLocalSystem.IsSpecGive == "1")
                    {
                        oldDatasNew.AddRange(promotion.OldDatas.FindAll(
                              x => x.itemInfo.item_id == item.gGive_Itemid
                                   && x.is_MasterGive == false
                                   && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3" || IsSpecTypes(x.SpecType))
                                   && x.is_Give == false && x.itemInfo.itemcs_flag != "1"
                                   && Utils.ToStringEx(x.zk_barcode) == ""));//券号为空，
                    }
                    else
                    {
                        oldDatasNew.AddRange(promotion.OldDatas.FindAll(
                              x => x.itemInfo.item_id == item.gGive_Itemid
                                   && x.is_MasterGive == false
                                   && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3")
                                   && x.is_Give == false && x.itemInfo.itemcs_flag != "1"
                                   && Utils.ToStringEx(x.zk_barcode) == ""));//券号为空，
                    }

                }
            }
            // The deal's own lines go to CopyControls first, then the gift lines. A line matching
            // both the deal filter and a gift entry, or two gift entries with the same id, is
            // passed once per match.
            foreach (UserItem goodse in oldDatas)
            {
                CopyControls(goodse, promotion.AutoSplits);
            }
            foreach (UserItem goodse in oldDatasNew)
            {
                CopyControls(goodse, promotion.AutoSplits);
            }
        }

        /// <summary>
        /// Gx_y
        /// </summary>
        /// <param name="promotion"></param>
        /// <param name="evenGive"></param>
        private void AutoSplit(PromotionComputingCenter<UserItemNew> promotion, EvenGive evenGive)
        {
            // Selection is the same as in the UserItem overload, but for UserItemNew lines; the
            // coupon check here is a null zkm rather than an empty zk_barcode. Exceptions are not
            // caught here either.
            List<UserItemNew> oldDatas = new List<UserItemNew>();//过滤商品;

            List<UserItemNew> oldDatasNew = new List<UserItemNew>();//过滤商品;
            switch (evenGive.clsbrand_flag)
            {
                case "0":
                    // IsSpecGive "1" widens the accepted SpecTypes with IsSpecTypes, exactly as in
                    // the UserItem overload.
                    if (BizLocalSystem.IsSpecGive == "1")
                    {
                        oldDatas =
                            promotion.OldDatas.FindAll(
                                x => x.itemInfo.item_id == evenGive.item_id
                                    && x.is_MasterGive == false
                                    && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3" || IsSpecTypes(x.SpecType))
                                    && x.is_Give == false && x.itemInfo.itemcs_flag != "1"
                                    && x.zkm == null);//券号为空，
                    }
                    else
                    {
                        oldDatas =
                           promotion.OldDatas.FindAll(
                               x => x.itemInfo.item_id == evenGive.item_id
                                   && x.is_MasterGive == false
                                   && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3")
                                   && x.is_Give == false && x.itemInfo.itemcs_flag != "1"
                                   && x.zkm == null);//券号为空，
                    }
                    break;

                // "1" is the Math.Min class-code prefix test; "2" below is the exact brand_no
                // match.
                case "1":
                    if (BizLocalSystem.IsSpecGive == "1")
                    {
                        oldDatas =
                            promotion.OldDatas.FindAll(
                                x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, evenGive.clsbrand_no.Length)) == evenGive.clsbrand_no
                                   && x.is_MasterGive == false
                                   && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3" || IsSpecTypes(x.SpecType))
                                    && x.is_Give == false && x.itemInfo.itemcs_flag != "1"
                                    && x.zkm == null);//券号为空，
                    }
                    else
                    {
                        oldDatas =
                           promotion.OldDatas.FindAll(
                               x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, evenGive.clsbrand_no.Length)) == evenGive.clsbrand_no
                                   && x.is_MasterGive == false
                                   && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3")
                                   && x.is_Give == false && x.itemInfo.itemcs_flag != "1"
                                   && x.zkm == null);//券号为空，
                    }
                    break;
                case "2":
                    if (BizLocalSystem.IsSpecGive == "1")
                    {
                        oldDatas =
                            promotion.OldDatas.FindAll(
                                x => x.itemInfo.brand_no == evenGive.clsbrand_no
                                    && x.is_MasterGive == false
                                    && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3" || IsSpecTypes(x.SpecType))
                                    && x.is_Give == false && x.itemInfo.itemcs_flag != "1"
                                    && x.zkm == null);//券号为空，
                    }
                    else
                    {
                        oldDatas =
                           promotion.OldDatas.FindAll(
                               x => x.itemInfo.brand_no == evenGive.clsbrand_no
                                   && x.is_MasterGive == false
                                   && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3")
                                   && x.is_Give == false && x.itemInfo.itemcs_flag != "1"
                                   && x.zkm == null);//券号为空，
                    }
                    break;
            }
            // Gift entries of type "0" add their matching lines to oldDatasNew under the same
            // filters; other types add nothing.
            foreach (var item in evenGive?.gList)
            {
                if (item.gGive_type == "0")
                {
                    if (BizLocalSystem.IsSpecGive == "1")
                    {
                        oldDatasNew.AddRange(promotion.OldDatas.FindAll(
                              x => x.itemInfo.item_id == item.gGive_Itemid
                                   && x.is_MasterGive == false
                                   && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3" || IsSpecTypes(x.SpecType))
                                   && x.is_Give == false && x.itemInfo.itemcs_flag != "1"
                                   && x.zkm == null));//券号为空，
                    }
                    else
                    {
                        oldDatasNew.AddRange(promotion.OldDatas.FindAll(
                              x => x.itemInfo.item_id == item.gGive_Itemid
                                   && x.is_MasterGive == false
                                   && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3")
                                   && x.is_Give == false && x.itemInfo.itemcs_flag != "1"
                                   && x.zkm == null));//券号为空，
                    }

                }

            }
            // The deal's own lines are copied before the gift lines, and a line that matches more
            // than once is copied once per match.
            foreach (UserItemNew goodse in oldDatas)
            {
                CopyControls(goodse, promotion.AutoSplits);
            }
            foreach (UserItemNew goodse in oldDatasNew)
            {
                CopyControls(goodse, promotion.AutoSplits);
            }
        }


        #endregion
    }
}
