/*
 * Reprices cart lines for two promotion kinds: a special price once a quantity threshold is
 * reached, and a group price where every y_qty units cost x_amt. The AutoSplit overloads pick
 * eligible lines from promotion.OldDatas and pass each one to CopyControls with
 * promotion.AutoSplits. The SpecMorePQ and SpecX_Y overloads then filter AutoSplits again, check
 * the threshold and rewrite the matched lines in place: price, amount, SpecType, SpecSheet,
 * discount_info and is_integral. Because the pricing methods read only AutoSplits, the matching
 * AutoSplit must run first. The system settings spectopq and spectoxy choose between a fixed list
 * of SpecType values and the IsSpecTypes/IsSpecXYTypes checks. Each method catches every exception
 * and logs only its message, so a failure partway leaves some lines repriced and others not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Promotion;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;
using System.ServiceModel;
using Newtonsoft.Json;
using MILELOR.Cloud.POS.Device;
using Newtonsoft.Json.Linq;
using System.IO.Pipes;

namespace MILELOR.Cloud.POS.BLL.Promotion
{
    /// <summary>
    /// 促销计算中心相关服务类
    /// </summary>
    public partial class PromotionComputingCenterService
    {
        #region 小图商品促销处理

        #region 指定商品满数量特价

        /// <summary>
        /// Applies one threshold special-price rule to UserItem lines. The quantities of all
        /// matching lines are added together, and if that sum reaches more_value, every matching
        /// line is repriced by prc_zk. Nothing is returned; the lines in AutoSplits are changed in
        /// place.
        /// </summary>
        private void SpecMorePQ(PromotionComputingCenter<UserItem> promotion, PosSpecMorePQ evenGive)
        {
            try
            {
                // When this setting is not "1", only lines with no SpecType or with SpecType "AS"
                // or "20" qualify. When it is "1", IsSpecTypes decides which existing SpecType
                // values may still be repriced.
                string spec_flag = BizSystem.GetValue(SysIds.spectopq, false);
                List<UserItem> userItems = new List<UserItem>();
                //1、循环遍历数据,找到满足分类或品牌的商品，且商品对该活动未拆分
                if (spec_flag != "1")
                {
                    // clsbrand_flag "1" matches by class prefix and "2" matches by brand number.
                    // Any other value leaves userItems empty, so the method returns without
                    // changes.
                    switch (evenGive.clsbrand_flag)
                    {
                        case "1":
                            // The class test is a prefix match: up to clsbrand_no.Length
                            // characters of cls_no are compared with clsbrand_no. Key "01" matches
                            // cls_no "0102" and "01", but cls_no "0" becomes "0" != "01" and does
                            // not match. Lines with sale_prc 0 or itemcs_flag "1" are skipped. A
                            // null cls_no throws, and the catch below only logs it.
                            userItems =
                                promotion.AutoSplits.FindAll(
                                    x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, evenGive.clsbrand_no.Length)) == evenGive.clsbrand_no
                                         && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0);
                            break;

                        case "2":
                            // Brand matching needs an exact, case-sensitive equality with
                            // clsbrand_no. The same SpecType, itemcs_flag and nonzero-price
                            // filters apply as for class matching.
                            userItems =
                                promotion.AutoSplits.FindAll(
                                    x => x.itemInfo.brand_no == evenGive.clsbrand_no
                                         && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0);
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    switch (evenGive.clsbrand_flag)
                    {
                        case "1":
                            userItems =
                                promotion.AutoSplits.FindAll(
                                    x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, evenGive.clsbrand_no.Length)) == evenGive.clsbrand_no && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType)) && x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0);
                            break;

                        case "2":
                            userItems =
                                promotion.AutoSplits.FindAll(
                                    x => x.itemInfo.brand_no == evenGive.clsbrand_no && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType)) && x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0);
                            break;
                        default:
                            break;
                    }

                }
                // An empty match ends the method before any price is touched.
                if (userItems == null || userItems.Count == 0)
                    return;

                // The threshold counts all matching lines together, not each line. For example,
                // lines with quantities 2 and 3 against more_value 5 reach the threshold, so both
                // lines are repriced, even though neither reaches it alone.
                decimal sumQty = userItems.Sum(t => t.item_qty);
                if (sumQty >= evenGive.more_value)
                {
                    string prc_zk = evenGive.prc_zk; 
                    foreach (var item in userItems)
                    {
                        #region 打折方式（0-固定价;1-折扣;2-=基准销售价;3-基准会员价）

                        // prc_zkrate means different things per mode. In mode "0" it is the new
                        // unit price. In mode "1" it multiplies the current price, so 10 × 0.8 =
                        // 8. In modes "2" and "3" it multiplies the item's base sale price or base
                        // member price. Any other mode leaves the price unchanged, but the line is
                        // still tagged below.
                        if (prc_zk == "0")
                        {
                            item.sale_prc = evenGive.prc_zkrate;
                        }
                        else if (prc_zk == "1")
                        {
                            item.sale_prc = item.sale_prc * evenGive.prc_zkrate;
                        }
                        else if (prc_zk == "2")
                        {
                            // unit_type "B" takes the big-unit price from itemInfo; every other
                            // unit type takes the single-unit price.
                            item.sale_prc = item.unit_type == "B"
                                ? item.itemInfo.big_saleprc * evenGive.prc_zkrate
                                : item.itemInfo.sale_prc * evenGive.prc_zkrate;
                        }
                        else if (prc_zk == "3")
                        {
                            item.sale_prc = item.unit_type == "B"
                                ? item.itemInfo.big_vipprc * evenGive.prc_zkrate
                                : item.itemInfo.vip_prc * evenGive.prc_zkrate;
                        }

                        // The amount is recomputed from the new price without rounding; the X-Y
                        // logic below rounds to two places instead.
                        item.sale_amt = item.sale_prc * item.item_qty;
                        // The tag is "E" for a class rule and "F" for anything else, followed by
                        // the mode; a class rule in mode "1" gives "E1". "E" and "F" tags are not
                        // in the fixed "AS"/"20" list, so with spectopq off, a repriced line is
                        // not picked up again by these filters.
                        item.SpecType = (evenGive.clsbrand_flag == "1" ? "E" : "F") + prc_zk;
                        item.SpecSheet = evenGive.sheet_no;
                        item.discount_info = BizCommon.GetSpectype(item.SpecType);
                        // The integral flag is written to both the line and its itemInfo, so code
                        // reading either one sees the same value.
                        item.is_integral = evenGive.is_integral ? "1" : "0";
                        item.itemInfo.is_integral = evenGive.is_integral ? "1" : "0";
                        #endregion
                    }
                }

            }
            catch (Exception ex)
            {
                // Only the message is logged and the exception is swallowed. Lines repriced before
                // the failure keep their new values.
                Log.WriteLog(typeof(PromotionComputingCenterService), ex.Message);
            }
        }
        #endregion

        #region 指定商品满数量特价

        /// <summary>
        /// Groups the rules by clsbrand_no and, for each group, passes every matching line from
        /// OldDatas to CopyControls with AutoSplits. Matching is always by class prefix here,
        /// whatever clsbrand_flag says, and lines are not filtered on sale_prc. A line whose class
        /// matches two different keys is passed to CopyControls once for each key.
        /// </summary>
        private void AutoSplit(PromotionComputingCenter<UserItemNew> promotion, List<PosSpecMorePQ> lst)
        {
            try
            {
                foreach (var evenGive in lst.GroupBy(p => p.clsbrand_no))
                {


                    List<UserItemNew> userItems = new List<UserItemNew>();
                    // The key length limits the prefix comparison in the filter below, in the same
                    // way as clsbrand_no.Length does in the single-rule overloads.
                    int iLen = evenGive.Key.Length;
                    userItems =
                         promotion.OldDatas.FindAll(
                             x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, iLen)) == evenGive.Key && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType)) && x.itemInfo.itemcs_flag != "1");
                    foreach (var item in userItems)
                    {
                        CopyControls(item, promotion.AutoSplits);
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PromotionComputingCenterService), ex.Message);
            }
        }

        /// <summary>
        /// Single-rule counterpart of the overload above. It honours clsbrand_flag ("1" class
        /// prefix, "2" brand, otherwise nothing copied) and always uses IsSpecTypes, whatever the
        /// spectopq setting is.
        /// </summary>
        private void AutoSplit(PromotionComputingCenter<UserItemNew> promotion, PosSpecMorePQ evenGive)
        {
            try
            {
                List<UserItemNew> userItems = new List<UserItemNew>();
                switch (evenGive.clsbrand_flag)
                {
                    case "1":
                        userItems =
                             promotion.OldDatas.FindAll(
                                 x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, evenGive.clsbrand_no.Length)) == evenGive.clsbrand_no && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType)) && x.itemInfo.itemcs_flag != "1");
                        break;

                    case "2":
                        userItems =
                             promotion.OldDatas.FindAll(
                                 x => x.itemInfo.brand_no == evenGive.clsbrand_no && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType)) && x.itemInfo.itemcs_flag != "1");
                        break;
                    default:
                        break;
                }
                foreach (var item in userItems)
                {
                    CopyControls(item, promotion.AutoSplits);
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PromotionComputingCenterService), ex.Message);
            }
        }
        /// <summary>
        /// Applies tiered threshold rules. Rules that share a clsbrand_no form one group, and only
        /// the highest tier that the summed quantity reaches is applied. With tiers at 3 and 5, a
        /// sum of 6 applies the tier-5 rule, a sum of 4 applies the tier-3 rule, and a sum of 2
        /// changes nothing. Lines are matched by class prefix even when a rule's clsbrand_flag is
        /// "2".
        /// </summary>
        private void SpecMorePQ(PromotionComputingCenter<UserItemNew> promotion, List<PosSpecMorePQ> lst)
        {
            try
            {
                string spec_flag = BizSystem.GetValue(SysIds.spectopq, false);

                foreach (var evenGive in lst.GroupBy(p => p.clsbrand_no))
                {

                    List<UserItemNew> userItems = new List<UserItemNew>();
                    //1、循环遍历数据,找到满足分类或品牌的商品，且商品对该活动未拆分
                    if (spec_flag != "1")
                    {
                        userItems =
                            promotion.AutoSplits.FindAll(
                                x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, evenGive.Key.Length)) == evenGive.Key
                                     && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0);
                    }
                    else
                    {
                        userItems =
                            promotion.AutoSplits.FindAll(
                                x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, evenGive.Key.Length)) == evenGive.Key && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType)) && x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0);
                    }
                    // A group with no matching lines is skipped, and the remaining groups are
                    // still processed.
                    if (userItems == null || userItems.Count == 0)
                        continue;

                    decimal sumQty = userItems.Sum(t => t.item_qty);

                    // Keeps only the tiers whose more_value the combined quantity has reached. If
                    // none is reached, the group is left untouched.
                    var pqLst = evenGive.ToList().FindAll(p => p.more_value <= sumQty);
                    if (pqLst == null || pqLst.Count == 0)
                        continue;

                    // Find returns the first rule carrying the largest more_value, so when two
                    // rules share that value, their order in lst decides which price and sheet are
                    // used.
                    PosSpecMorePQ pqMax = pqLst.Find(pp => pp.more_value == pqLst.Max(p => p.more_value));
                    string prc_zk = pqMax.prc_zk;
                    foreach (var item in userItems)
                    {
                        #region 打折方式（0-固定价;1-折扣;2-=基准销售价;3-基准会员价）

                        if (prc_zk == "0")
                        {
                            item.sale_prc = pqMax.prc_zkrate;
                        }
                        else if (prc_zk == "1")
                        {
                            item.sale_prc = item.sale_prc * pqMax.prc_zkrate;
                        }
                        else if (prc_zk == "2")
                        {
                            item.sale_prc = item.unit_type == "B"
                                ? item.itemInfo.big_saleprc * pqMax.prc_zkrate
                                : item.itemInfo.sale_prc * pqMax.prc_zkrate;
                        }
                        else if (prc_zk == "3")
                        {
                            item.sale_prc = item.unit_type == "B"
                                ? item.itemInfo.big_vipprc * pqMax.prc_zkrate
                                : item.itemInfo.vip_prc * pqMax.prc_zkrate;
                        }

                        item.sale_amt = item.sale_prc * item.item_qty;
                        // The tag letter comes from the chosen tier's clsbrand_flag, so a tier
                        // flagged "2" tags lines "F", even though they were matched by class.
                        item.SpecType = (pqMax.clsbrand_flag == "1" ? "E" : "F") + prc_zk;
                        item.SpecSheet = pqMax.sheet_no;
                        item.discount_info = BizCommon.GetSpectype(item.SpecType);
                        item.is_integral = pqMax.is_integral ? "1" : "0";
                        item.itemInfo.is_integral = pqMax.is_integral ? "1" : "0";
                        #endregion
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PromotionComputingCenterService), ex.Message);
            }
        }
        /// <summary>
        /// Same single-rule logic as the UserItem overload, applied to UserItemNew lines: filter
        /// AutoSplits, add up the quantities, then reprice and tag every match when the sum reaches
        /// more_value.
        /// </summary>
        private void SpecMorePQ(PromotionComputingCenter<UserItemNew> promotion, PosSpecMorePQ evenGive)
        {
            try
            {
                string spec_flag = BizSystem.GetValue(SysIds.spectopq, false);
                List<UserItemNew> userItems = new List<UserItemNew>();
                //1、循环遍历数据,找到满足分类或品牌的商品，且商品对该活动未拆分
                if (spec_flag != "1")
                {
                    switch (evenGive.clsbrand_flag)
                    {
                        case "1":
                            userItems =
                                promotion.AutoSplits.FindAll(
                                    x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, evenGive.clsbrand_no.Length)) == evenGive.clsbrand_no
                                         && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0);
                            break;

                        case "2":
                            userItems =
                                promotion.AutoSplits.FindAll(
                                    x => x.itemInfo.brand_no == evenGive.clsbrand_no
                                         && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0);
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    switch (evenGive.clsbrand_flag)
                    {
                        case "1":
                            userItems =
                                promotion.AutoSplits.FindAll(
                                    x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, evenGive.clsbrand_no.Length)) == evenGive.clsbrand_no && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType)) && x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0);
                            break;

                        case "2":
                            userItems =
                                promotion.AutoSplits.FindAll(
                                    x => x.itemInfo.brand_no == evenGive.clsbrand_no && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType)) && x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0);
                            break;
                        default:
                            break;
                    }

                }
                // No match means no change and no log entry.
                if (userItems == null || userItems.Count == 0)
                    return;

                decimal sumQty = userItems.Sum(t => t.item_qty);
                // The comparison includes equality, so reaching more_value exactly is enough.
                if (sumQty >= evenGive.more_value)
                {
                    string prc_zk = evenGive.prc_zk;
                    foreach (var item in userItems)
                    {
                        #region 打折方式（0-固定价;1-折扣;2-=基准销售价;3-基准会员价）

                        if (prc_zk == "0")
                        {
                            item.sale_prc = evenGive.prc_zkrate;
                        }
                        else if (prc_zk == "1")
                        {
                            item.sale_prc = item.sale_prc * evenGive.prc_zkrate;
                        }
                        else if (prc_zk == "2")
                        {
                            item.sale_prc = item.unit_type == "B"
                                ? item.itemInfo.big_saleprc * evenGive.prc_zkrate
                                : item.itemInfo.sale_prc * evenGive.prc_zkrate;
                        }
                        else if (prc_zk == "3")
                        {
                            item.sale_prc = item.unit_type == "B"
                                ? item.itemInfo.big_vipprc * evenGive.prc_zkrate
                                : item.itemInfo.vip_prc * evenGive.prc_zkrate;
                        }

                        item.sale_amt = item.sale_prc * item.item_qty;
                        item.SpecType = (evenGive.clsbrand_flag == "1" ? "E" : "F") + prc_zk;
                        item.SpecSheet = evenGive.sheet_no;
                        item.discount_info = BizCommon.GetSpectype(item.SpecType);
                        item.is_integral = evenGive.is_integral ? "1" : "0";
                        item.itemInfo.is_integral = evenGive.is_integral ? "1" : "0";
                        #endregion
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PromotionComputingCenterService), ex.Message);
            }
        }
        #endregion

        #region 满X-Y 

        /// <summary>
        /// Copies the lines eligible for an X-Y rule from OldDatas into AutoSplits. Lines carrying
        /// a zk_barcode are excluded, and so are lines with itemcs_flag "1". With spectoxy set to
        /// "1", SpecType "50" is also accepted in addition to the IsSpecTypes set.
        /// </summary>
        private void AutoSplit(PromotionComputingCenter<UserItem> promotion, PosSpecX_Y evenGive)
        {
            try
            {

                string spec_flag = BizSystem.GetValue(SysIds.spectoxy, false);
                List<UserItem> userItems = new List<UserItem>();
                switch (evenGive.clsbrand_flag)
                {
                    // Flag "0" targets one item: clsbrand_no is converted with ToIntEx and
                    // compared with item_id.
                    case "0":
                        if (spec_flag == "1")
                        {
                            userItems =
                               promotion.OldDatas.FindAll(
                                   x => x.itemInfo.item_id == evenGive.clsbrand_no.ToIntEx() && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType) || x.SpecType == "50") && x.itemInfo.itemcs_flag != "1" && x.zk_barcode.ToStringEx(true) == "");
                        }
                        else
                        {
                            userItems =
                                promotion.OldDatas.FindAll(
                                    x => x.itemInfo.item_id == evenGive.clsbrand_no.ToIntEx() && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType)) && x.itemInfo.itemcs_flag != "1" && x.zk_barcode.ToStringEx(true) == "");
                        }
                        break;
                    case "1":
                        if (spec_flag == "1")
                        {
                            userItems =
                               promotion.OldDatas.FindAll(
                                   x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, evenGive.clsbrand_no.Length)) == evenGive.clsbrand_no && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType) || x.SpecType == "50") && x.itemInfo.itemcs_flag != "1" && x.zk_barcode.ToStringEx(true) == "");
                        }
                        else
                        {
                            userItems =
                                promotion.OldDatas.FindAll(
                                    x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, evenGive.clsbrand_no.Length)) == evenGive.clsbrand_no && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType)) && x.itemInfo.itemcs_flag != "1" && x.zk_barcode.ToStringEx(true) == "");
                        }
                        break;
                    case "2":
                        if (spec_flag == "1")
                        {
                            userItems =
                                   promotion.OldDatas.FindAll(
                                       x => x.itemInfo.brand_no == evenGive.clsbrand_no && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType) || x.SpecType == "50") && x.itemInfo.itemcs_flag != "1" && x.zk_barcode.ToStringEx(true) == "");
                        }
                        else
                        {
                            userItems =
                                   promotion.OldDatas.FindAll(
                                       x => x.itemInfo.brand_no == evenGive.clsbrand_no && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType)) && x.itemInfo.itemcs_flag != "1" && x.zk_barcode.ToStringEx(true) == "");
                        }

                        break;
                    default:
                        break;
                }
                // Each selected line is handed to CopyControls together with AutoSplits. The
                // pricing method below works only on what ends up there.
                foreach (var item in userItems)
                {
                    CopyControls(item, promotion.AutoSplits);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PromotionComputingCenterService), ex.Message);
            }
        }

        /// <summary>
        /// Prices UserItem lines so that every full group of y_qty units costs x_amt. Matching
        /// lines are walked in list order until ys × y_qty units are covered. A line that crosses
        /// that boundary is split, and the part outside the groups becomes a new line appended to
        /// AutoSplits. Units after the last full group keep their price.
        /// </summary>
        private void SpecX_Y(PromotionComputingCenter<UserItem> promotion, PosSpecX_Y evenGive)
        {
            try
            {
                string spec_flag = BizSystem.GetValue(SysIds.spectoxy, false);
                List<UserItem> userItems = new List<UserItem>();
                //1、循环遍历数据,找到满足分类或品牌的商品，且商品对该活动未拆分
                if (spec_flag != "1")
                {
                    // With spectoxy off, the accepted SpecType values are blank, "AS", "20" and
                    // "V0" to "V3". Every case also requires zk_flag "1" and no zk_barcode. The
                    // item case "0" does not check sale_prc, while cases "1" and "2" skip
                    // zero-priced lines.
                    switch (evenGive.clsbrand_flag)
                    {
                        case "0":
                            userItems =
                                promotion.AutoSplits.FindAll(
                                    x => x.itemInfo.item_id == evenGive.clsbrand_no.ToIntEx()
                                         && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" ||
                                             x.SpecType == "V2" || x.SpecType == "V3") && (x.itemInfo.itemcs_flag != "1" && x.itemInfo.zk_flag == "1") && x.zk_barcode.ToStringEx(true) == "");
                            break;
                        case "1":
                            userItems =
                                promotion.AutoSplits.FindAll(
                                    x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, evenGive.clsbrand_no.Length)) == evenGive.clsbrand_no
                                         && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" ||
                                             x.SpecType == "V2" || x.SpecType == "V3") && (x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0 && x.itemInfo.zk_flag == "1") && x.zk_barcode.ToStringEx(true) == "");
                            break;
                        case "2":
                            userItems =
                                promotion.AutoSplits.FindAll(
                                    x => x.itemInfo.brand_no == evenGive.clsbrand_no
                                         && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" ||
                                             x.SpecType == "V2" || x.SpecType == "V3") && (x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0 && x.itemInfo.zk_flag == "1") && x.zk_barcode.ToStringEx(true) == "");
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // With spectoxy on, IsSpecXYTypes replaces the fixed SpecType list. The item,
                    // class and brand tests and the zk_flag and zk_barcode checks stay the same.
                    switch (evenGive.clsbrand_flag)
                    {
                        case "0":
                            userItems =
                                promotion.AutoSplits.FindAll(
                                    x => x.itemInfo.item_id == evenGive.clsbrand_no.ToIntEx() && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecXYTypes(x.SpecType)) && (x.itemInfo.itemcs_flag != "1" && x.itemInfo.zk_flag == "1") && x.zk_barcode.ToStringEx(true) == "");
                            break;
                        case "1":
                            userItems =
                                promotion.AutoSplits.FindAll(
                                    x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, evenGive.clsbrand_no.Length)) == evenGive.clsbrand_no && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecXYTypes(x.SpecType)) && (x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0 && x.itemInfo.zk_flag == "1") && x.zk_barcode.ToStringEx(true) == "");
                            break;
                        case "2":
                            userItems =
                                promotion.AutoSplits.FindAll(
                                    x => x.itemInfo.brand_no == evenGive.clsbrand_no && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecXYTypes(x.SpecType)) && (x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0 && x.itemInfo.zk_flag == "1") && x.zk_barcode.ToStringEx(true) == "");
                            break;
                        default:
                            break;
                    }
                }
                // Without eligible lines, nothing is split or repriced.
                if (userItems == null || userItems.Count == 0)
                    return;


                //2、新增一条拆分数据
                UserItem cloneItem = null;

                // sumQty is the running quantity over the walked lines. A y_qty of 0 makes the
                // division below throw, and the catch only logs it.
                decimal sumQty = 0;
                decimal splitQty = evenGive.y_qty;

                // ys is the number of complete groups. For example, y_qty 3 and a total quantity
                // of 7 give ys = 2, so 6 units get the group price and 1 unit does not.
                int ys = Math.Truncate(userItems.Sum(t => t.item_qty) / splitQty).ToIntEx();

                //3、将小图拆分(1>等于X-Y数量的拆一条，2>剩余随机取一条进行拆分)

                decimal totalSaleAmt = 0;

                // When the total is below one group, ys is 0 and every line keeps its price.
                if (ys > 0)
                {
                    // A line whose quantity fits completely inside the ys × y_qty units takes the
                    // group unit price and the G tag.
                    foreach (var item in userItems)
                    {
                        sumQty += item.item_qty;
                        if (sumQty <= (ys * splitQty))
                        {
                            // The unit price is x_amt / y_qty rounded to two places; x_amt 10 with
                            // y_qty 3 gives 3.33.
                            item.sale_prc = (evenGive.x_amt / splitQty).ToString("0.00").ToDecimal();
                            item.sale_amt = (item.sale_prc * item.item_qty).ToString("0.00").ToDecimal();
                            totalSaleAmt += item.sale_amt;
                            item.SpecType = "G" + evenGive.clsbrand_flag;
                            item.SpecSheet = evenGive.sheet_no;
                            item.discount_info = BizCommon.GetSpectype(item.SpecType);
                            item.is_integral = evenGive.is_integral ? "1" : "0";
                            item.itemInfo.is_integral = evenGive.is_integral ? "1" : "0";

                            // When a line ends exactly on the boundary, it absorbs the rounding
                            // difference so the groups add up to exactly ys × x_amt. Example: ys
                            // 2, x_amt 10, y_qty 3, lines of 4 and 2 units. The first line gives
                            // 13.32, and the second gets 20 − 13.32 = 6.68 at a price of 3.34. The
                            // loop then stops.
                            if (sumQty == (ys * splitQty))
                            {
                                var mAmt = (ys * evenGive.x_amt) - (totalSaleAmt - item.sale_amt);
                                item.sale_amt = mAmt;
                                item.sale_prc = mAmt / item.item_qty;
                                break;
                            }
                        }
                        else
                        {
                            // The line crosses the boundary. It keeps only the units still needed,
                            // and the rest move to a clone. Example: ys 2, y_qty 3, 4 units
                            // counted before, and this line has 3. The line keeps 6 − 4 = 2 units,
                            // and the clone takes 1 unit.
                            var qty = item.item_qty;
                            item.item_qty = (ys * splitQty) - (sumQty - item.item_qty);
                            // The clone is built and filled from the item before the item is
                            // repriced. Its amount is computed from its own sale_prc and rounded
                            // to two places.
                            cloneItem = new UserItem(UserItem.Style.新商品, item.itemInfo, null);
                            CopyControlValue(cloneItem, item, "");
                            cloneItem.item_qty = qty - item.item_qty;
                            cloneItem.sale_amt = (cloneItem.item_qty * cloneItem.sale_prc).ToString("0.00").ToDecimal();

                            item.sale_prc = (evenGive.x_amt / splitQty).ToString("0.00").ToDecimal();
                            // The amount is the remainder needed for the groups to total ys ×
                            // x_amt exactly. sale_prc stays at the rounded unit price, so sale_prc
                            // × item_qty can differ from sale_amt by a few cents.
                            item.sale_amt = ((ys * evenGive.x_amt) - totalSaleAmt);

                            item.SpecType = "G" + evenGive.clsbrand_flag;
                            item.SpecSheet = evenGive.sheet_no;
                            item.discount_info = BizCommon.GetSpectype(item.SpecType);
                            item.is_integral = evenGive.is_integral ? "1" : "0";
                            item.itemInfo.is_integral = evenGive.is_integral ? "1" : "0";
                            // At most one line is split per call, and lines after the boundary
                            // keep their prices and tags.
                            break;
                        }

                    }
                }

                //3、添加该商品
                if (cloneItem != null)
                    promotion.AutoSplits.Add(cloneItem);
            }
            catch (Exception ex)
            {
                // If an exception is thrown after the split but before the clone is added, the
                // item keeps its reduced quantity and the clone is lost.
                Log.WriteLog(typeof(PromotionComputingCenterService), ex.Message);
            }
        }
        #endregion

        #endregion
    }
}
