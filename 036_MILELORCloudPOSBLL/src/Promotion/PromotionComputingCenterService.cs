/*
 * Recalculates an order's promotion prices and then rebuilds its item rows, for two item row
 * types, UserItem and UserItemNew. OrderRecalculatePrice first runs GetPromotion,
 * PromotionCalculation and CombinationControls on the shared PromotionComputingCenter. Then it
 * walks promotion.Datas in order, renumbering each kept row 1, 2, 3… and merging some rows into an
 * earlier row with the same item key, but only when OldDatas holds a multi-quantity priced row for
 * that key. CombinationControls turns each original row in OldDatas into one new row per distinct
 * AutoSplits group, plus a remainder row for any quantity no group covers, and appends these rows
 * to Datas. The three steps run in a fixed order, each working on what the previous one left in
 * promotion.Datas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model.Promotion;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.ResourcesEx;
namespace MILELOR.Cloud.POS.BLL.Promotion
{
    /// <summary>
    /// 优惠及促销管理
    /// </summary>
   public partial class PromotionComputingCenterService
    {
        #region 正位 修改订单所有商品明细数量带主促销

        /// <summary>
        ///订单重算价格
        /// </summary>
        /// <param name="promotion"></param>
        public PromotionComputingCenter<UserItem> OrderRecalculatePrice(PromotionComputingCenter<UserItem> promotion)
        {
            // A null center, null OldDatas or empty OldDatas returns null before any promotion
            // step runs, so callers must handle a null result as well as the returned center.
            if (promotion == null || promotion.OldDatas == null || promotion.OldDatas.Count == 0)
                return null;

            //1.根据单据获取单据上的所有促销活动,先做单据折扣，显示的优惠金额加在订单小计上显示，不参与任何促销
            GetPromotion(promotion);

            //2. 传入的商品信息都要执行的计算,确定最后的售价是多少
            PromotionCalculation(promotion);

            //4.根据要求数量进行合并拆分
            CombinationControls(promotion);

            // Only the merge pass below is inside the try; an exception from GetPromotion,
            // PromotionCalculation or CombinationControls reaches the caller.
            try
            {
                // The merge pass needs rows to work on: with empty Datas or empty OldDatas the
                // center is returned with Datas exactly as CombinationControls left it.
                if (promotion != null && promotion.Datas != null && promotion.Datas.Count > 0 && promotion.OldDatas != null && promotion.OldDatas.Count > 0)
                {
                    // Only original rows with quantity above 1 and a non-zero price count as lines
                    // that may have been split, so if every original row has quantity 1 or price
                    // 0, no renumbering or merging happens at all.
                    List<UserItem> OldDatas = promotion.OldDatas.FindAll(p => p.item_qty > 1 && p.sale_prc != 0);
                    // With no such rows, Datas keeps the order and Order values produced by the
                    // earlier steps.
                    if (OldDatas.Count > 0)
                    {
                        // FirstResult holds references to the same row objects as Datas, so
                        // merging into a FirstResult row changes that row object directly.
                        List<UserItem> FirstResult = new List<UserItem>();
                        // Count is the next Order value to hand out; it rises only when a row is
                        // appended, so merged-away rows leave no gaps and the kept rows are
                        // numbered 1 to n.
                        int Count = 1;

                        // Non-gift rows whose SpecType string starts with "C" are gathered once,
                        // before the loop, from the full Datas list, so the lookups below see them
                        // whether or not they have been walked yet.
                        List<UserItem> GivedQty = promotion.Datas.FindAll(p => p.SpecType.ToStringEx(true).StartsWith("C") && !p.is_Give);

                        // Rows are visited in Datas order, so the first row seen for a key becomes
                        // the one that later rows with that key merge into.
                        foreach (UserItem item in promotion.Datas)
                        {
                            // The item key used for matching depends on the trade: shoe and
                            // clothing shops may also compare cmId and colorId, other trades
                            // compare only item_id and unit_type.
                            if (SysPara.Trade == PosTrade.ShoeClothing)
                            {
                                // With IsCXClothNotCM set, the key leaves out cmId and colorId, so
                                // every size and colour of one item_id and unit_type counts as the
                                // same key and can merge.
                                if (SysPara.Instance.setupOpSet.IsCXClothNotCM)
                                {
                                    //验证下当前款式在旧数据里是不是被分开过的。
                                    bool blaSplitByOld =
                                       OldDatas.Find(p =>
                                       p.itemInfo.item_id == item.itemInfo.item_id &&
                                       p.unit_type.ToStringEx(true) == item.unit_type.ToStringEx(true)) != null;
                                    //验证下当前款式促销是不是被分开过的。
                                    if (GivedQty?.Find(p =>
                                    p.itemInfo.item_id == item.itemInfo.item_id &&
                                       p.unit_type.ToStringEx(true) == item.unit_type.ToStringEx(true)) == null || !blaSplitByOld)
                                    {
                                        // The row is kept as its own line when its key has no
                                        // "C"-prefixed non-gift row in Datas, or when no
                                        // multi-quantity original row has that key; either
                                        // condition alone is enough to keep it separate.
                                        item.Order = Count;
                                        FirstResult.Add(item);
                                        Count++;
                                    }
                                    else
                                    {
                                        //验证商品是不是已经有了
                                        if (FirstResult.Find(p =>
                                               p.itemInfo.item_id == item.itemInfo.item_id &&
                                               p.unit_type.ToStringEx(true) == item.unit_type.ToStringEx(true)) == null || item.is_Give)
                                        {
                                            // The first row for a key is always appended, and gift
                                            // rows are always appended even when a row with the
                                            // key already exists, so gifts never merge.
                                            item.Order = Count;
                                            FirstResult.Add(item);
                                            Count++;
                                        }
                                        else
                                        {
                                            // Gift rows were already appended above, so in
                                            // practice this test sends master-gift rows to the
                                            // append branch and lets ordinary rows merge.
                                            if (!item.is_Give && !item.is_MasterGive)
                                            {

                                                // Gift rows are skipped, so the match is the first
                                                // non-gift row in FirstResult with the same key.
                                                UserItem GiveTemp = FirstResult.Find(p =>
                                                p.itemInfo.item_id == item.itemInfo.item_id &&
                                               p.unit_type.ToStringEx(true) == item.unit_type.ToStringEx(true) && !p.is_Give);
                                                // Example: rows A (qty 1, amt 10, a "C" SpecType)
                                                // and B (qty 2, amt 20) share a key that also has an
                                                // original row of qty 3; A is appended as Order 1,
                                                // then B finds A here, and A becomes qty 3, amt 30
                                                // while B is dropped.
                                                if (GiveTemp != null)
                                                {
                                                    // Only sale_amt and item_qty are added together; the
                                                    // target row keeps its own price, GUID, Order and
                                                    // other fields.
                                                    GiveTemp.sale_amt += item.sale_amt;
                                                    GiveTemp.item_qty += item.item_qty;
                                                }
                                                else
                                                {
                                                    // When every earlier row with the key is a gift,
                                                    // there is nothing to merge into, so this row is
                                                    // kept and numbered.
                                                    item.Order = Count;
                                                    FirstResult.Add(item);
                                                    Count++;
                                                }
                                            }
                                            else
                                            {
                                                // A master-gift row is kept as its own line and not
                                                // folded into the matching row.
                                                item.Order = Count;
                                                FirstResult.Add(item);
                                                Count++;
                                            }
                                        }
                                    }

                                }
                                else
                                {
                                    //验证下当前款式在旧数据里是不是被分开过的。
                                    bool blaSplitByOld =
                                       OldDatas.Find(p =>
                                              p.itemInfo.item_id == item.itemInfo.item_id && p.cmId == item.cmId && p.colorId == item.colorId &&
                                              p.unit_type.ToStringEx(true) == item.unit_type.ToStringEx(true)) != null;
                                    //验证下当前款式促销是不是被分开过的。
                                    if (GivedQty?.Find(p => p.itemInfo.item_id == item.itemInfo.item_id && p.cmId == item.cmId && p.colorId == item.colorId && p.unit_type.ToStringEx(true) == item.unit_type.ToStringEx(true)) == null || !blaSplitByOld)
                                    {
                                        // Without IsCXClothNotCM, cmId and colorId are part of the
                                        // key, so different sizes or colours of one item stay on
                                        // separate lines.
                                        item.Order = Count;
                                        FirstResult.Add(item);
                                        Count++;
                                    }
                                    else
                                    {
                                        //验证商品是不是已经有了
                                        if (FirstResult.Find(p =>
                                               p.itemInfo.item_id == item.itemInfo.item_id && p.cmId == item.cmId && p.colorId == item.colorId &&
                                               p.unit_type.ToStringEx(true) == item.unit_type.ToStringEx(true)) == null || item.is_Give)
                                        {
                                            // Same rule as the other branches: the first row for
                                            // the key, and any gift row, are appended as new
                                            // lines.
                                            item.Order = Count;
                                            FirstResult.Add(item);
                                            Count++;
                                        }
                                        else
                                        {
                                            // Unlike the IsCXClothNotCM branch, this branch has no
                                            // separate test for is_MasterGive, so a non-gift
                                            // master-gift row can be merged here.
                                            if (!item.is_Give)
                                            {
                                                // The lookup uses the full key including cmId and
                                                // colorId, and skips gift rows already in
                                                // FirstResult.
                                                UserItem GiveTemp1 = FirstResult.Find(p =>
                                                p.itemInfo.item_id == item.itemInfo.item_id &&
                                                p.cmId == item.cmId && p.colorId == item.colorId &&
                                                p.unit_type.ToStringEx(true) == item.unit_type.ToStringEx(true) && !p.is_Give);
                                                // A null match means only gift rows with this key
                                                // were kept so far, and the row is appended.
                                                if (GiveTemp1 != null)
                                                {
                                                    // The merged quantity and amount stay on the first
                                                    // kept row of this item, colour and cmId.
                                                    GiveTemp1.sale_amt += item.sale_amt;
                                                    GiveTemp1.item_qty += item.item_qty;
                                                }
                                                else
                                                {
                                                    item.Order = Count;
                                                    FirstResult.Add(item);
                                                    Count++;
                                                }
                                            }
                                            else
                                            {
                                                item.Order = Count;
                                                FirstResult.Add(item);
                                                Count++;
                                            }
                                        }
                                    }
                                }

                            }
                            else
                            {
                                //验证下当前款式在旧数据里是不是被分开过的。
                                bool blaSplitByOld =
                                   OldDatas.Find(p =>
                                          p.itemInfo.item_id == item.itemInfo.item_id &&
                                          p.unit_type.ToStringEx(true) == item.unit_type.ToStringEx(true)) != null;
                                //验证下当前款式促销是不是被分开过的。
                                if (GivedQty?.Find(p =>
                                p.itemInfo.item_id == item.itemInfo.item_id &&
                                   p.unit_type.ToStringEx(true) == item.unit_type.ToStringEx(true)) == null || !blaSplitByOld)
                                {
                                    // Trades other than shoes and clothing use the same rule as
                                    // the IsCXClothNotCM branch, matching on item_id and unit_type
                                    // only.
                                    item.Order = Count;
                                    FirstResult.Add(item);
                                    Count++;
                                }
                                else
                                {
                                    //验证商品是不是已经有了
                                    if (FirstResult.Find(p =>
                                           p.itemInfo.item_id == item.itemInfo.item_id &&
                                           p.unit_type.ToStringEx(true) == item.unit_type.ToStringEx(true)) == null || item.is_Give)
                                    {
                                        // The first row for the key, and any gift row, become new
                                        // numbered lines.
                                        item.Order = Count;
                                        FirstResult.Add(item);
                                        Count++;
                                    }
                                    else
                                    {
                                        // As in the branch above, only is_Give is tested here, so
                                        // master-gift rows that are not gifts may merge.
                                        if (!item.is_Give)
                                        {
                                            // The first non-gift kept row with the same item_id
                                            // and unit_type receives the merge.
                                            UserItem GiveTemp2 = FirstResult.Find(p =>
                                            p.itemInfo.item_id == item.itemInfo.item_id &&
                                           p.unit_type.ToStringEx(true) == item.unit_type.ToStringEx(true) && !p.is_Give);
                                            if (GiveTemp2 != null)
                                            {
                                                // Quantity and amount are summed into the earlier
                                                // row, and this row is left out of the result.
                                                GiveTemp2.sale_amt += item.sale_amt;
                                                GiveTemp2.item_qty += item.item_qty;
                                            }
                                            else
                                            {
                                                // No non-gift row with the key exists yet, so this
                                                // row starts the line.
                                                item.Order = Count;
                                                FirstResult.Add(item);
                                                Count++;
                                            }
                                        }
                                        else
                                        {
                                            item.Order = Count;
                                            FirstResult.Add(item);
                                            Count++;
                                        }
                                    }
                                }

                            }

                        }
                        // Datas is replaced only after every row has been walked; if an exception
                        // occurs earlier, Datas stays the old list, but Order values and merged
                        // totals already written to its rows remain.
                        promotion.Datas = FirstResult;
                    }
                }
            }
            catch (Exception ec)
            {
                // Exceptions from the merge pass are logged and swallowed, and the center is still
                // returned.
                Log.WriteLog(this.GetType(), ec);
            }
            // On success the caller receives the same center object, now with the rebuilt Datas.
            return promotion;
        }
        /// <summary>
        ///订单重算价格
        /// </summary>
        /// <param name="promotion"></param>
        public PromotionComputingCenter<UserItemNew> OrderRecalculatePrice(PromotionComputingCenter<UserItemNew> promotion)
        {
            // Same early return as the UserItem overload: a null center or empty OldDatas gives
            // null.
            if (promotion == null || promotion.OldDatas == null || promotion.OldDatas.Count == 0)
                return null;

            //1.根据单据获取单据上的所有促销活动,先做单据折扣，显示的优惠金额加在订单小计上显示，不参与任何促销
            GetPromotion(promotion);

            //2. 传入的商品信息都要执行的计算,确定最后的售价是多少
            PromotionCalculation(promotion);

            //4.根据要求数量进行合并拆分
            CombinationControls(promotion);

            // As in the UserItem overload, only the merge pass below is guarded by the try.
            try
            {
                // The merge pass is skipped unless both the promoted rows and the original rows
                // are present.
                if (promotion != null && promotion.Datas != null && promotion.Datas.Count > 0 && promotion.OldDatas != null && promotion.OldDatas.Count > 0)
                {
                    // Original rows with quantity above 1 and a non-zero price mark the keys that
                    // may have been split.
                    List<UserItemNew> OldDatas = promotion.OldDatas.FindAll(p => p.item_qty > 1 && p.sale_prc != 0);
                    if (OldDatas.Count > 0)
                    {
                        List<UserItemNew> FirstResult = new List<UserItemNew>();
                        int Count = 1;

                        // Non-gift rows with a "C"-prefixed SpecType are collected from all of
                        // Datas before the walk begins.
                        List<UserItemNew> GivedQty = promotion.Datas.FindAll(p => p.SpecType.ToStringEx(true).StartsWith("C") && !p.is_Give);

                        // Every key in this overload also compares item_size, so rows of different
                        // sizes never merge, even when IsCXClothNotCM leaves out cmId and colorId.
                        foreach (UserItemNew item in promotion.Datas)
                        {
                            // The trade and IsCXClothNotCM choose whether cmId and colorId are
                            // part of the key, as in the UserItem overload.
                            if (SysPara.Trade == PosTrade.ShoeClothing)
                            {
                                // Key here: item_id, unit_type and item_size.
                                if (SysPara.Instance.setupOpSet.IsCXClothNotCM)
                                {
                                    //验证下当前款式在旧数据里是不是被分开过的。
                                    bool blaSplitByOld =
                                       OldDatas.Find(p =>
                                       p.itemInfo.item_id == item.itemInfo.item_id &&
                                       p.unit_type.ToStringEx(true) == item.unit_type.ToStringEx(true) && p.item_size.ToStringEx(true) == item.item_size.ToStringEx(true)) != null;
                                    //验证下当前款式促销是不是被分开过的。
                                    if (GivedQty?.Find(p =>
                                    p.itemInfo.item_id == item.itemInfo.item_id &&
                                       p.unit_type.ToStringEx(true) == item.unit_type.ToStringEx(true) && p.item_size.ToStringEx(true) == item.item_size.ToStringEx(true)) == null || !blaSplitByOld)
                                    {
                                        // Kept as its own line when its key has no "C"-prefixed
                                        // non-gift row or no multi-quantity original row.
                                        item.Order = Count;
                                        FirstResult.Add(item);
                                        Count++;
                                    }
                                    else
                                    {
                                        //验证商品是不是已经有了
                                        if (FirstResult.Find(p =>
                                               p.itemInfo.item_id == item.itemInfo.item_id &&
                                               p.unit_type.ToStringEx(true) == item.unit_type.ToStringEx(true) && p.item_size.ToStringEx(true) == item.item_size.ToStringEx(true)) == null || item.is_Give)
                                        {
                                            // The first row for a key, and any gift row, are
                                            // appended and numbered.
                                            item.Order = Count;
                                            FirstResult.Add(item);
                                            Count++;
                                        }
                                        else
                                        {
                                            // Unlike the UserItem version of this branch, there is
                                            // no is_MasterGive test, so master-gift rows that are
                                            // not gifts can merge here.
                                            if (!item.is_Give)
                                            {

                                                // The first non-gift kept row with the same item_id,
                                                // unit_type and item_size is the merge target.
                                                UserItemNew GiveTemp = FirstResult.Find(p =>
                                                p.itemInfo.item_id == item.itemInfo.item_id &&
                                               p.unit_type.ToStringEx(true) == item.unit_type.ToStringEx(true) && p.item_size.ToStringEx(true) == item.item_size.ToStringEx(true) && !p.is_Give);
                                                if (GiveTemp != null)
                                                {
                                                    // Only amount and quantity move to the earlier row;
                                                    // that row's Order and other fields stay as they
                                                    // are.
                                                    GiveTemp.sale_amt += item.sale_amt;
                                                    GiveTemp.item_qty += item.item_qty;
                                                }
                                                else
                                                {
                                                    item.Order = Count;
                                                    FirstResult.Add(item);
                                                    Count++;
                                                }
                                            }
                                            else
                                            {
                                                // Gift rows already went to the branch above, so
                                                // this append is reached only when is_Give is true
                                                // after that test, keeping the row on its own line.
                                                item.Order = Count;
                                                FirstResult.Add(item);
                                                Count++;
                                            }
                                        }
                                    }

                                }
                                else
                                {
                                    //验证下当前款式在旧数据里是不是被分开过的。
                                    bool blaSplitByOld =
                                       OldDatas.Find(p =>
                                              p.itemInfo.item_id == item.itemInfo.item_id && p.cmId == item.cmId && p.colorId == item.colorId &&
                                              p.unit_type.ToStringEx(true) == item.unit_type.ToStringEx(true) && p.item_size.ToStringEx(true) == item.item_size.ToStringEx(true)) != null;
                                    //验证下当前款式促销是不是被分开过的。
                                    if (GivedQty?.Find(p => p.itemInfo.item_id == item.itemInfo.item_id && p.cmId == item.cmId && p.colorId == item.colorId && p.unit_type.ToStringEx(true) == item.unit_type.ToStringEx(true) && p.item_size.ToStringEx(true) == item.item_size.ToStringEx(true)) == null || !blaSplitByOld)
                                    {
                                        // Key here: item_id, cmId, colorId, unit_type and
                                        // item_size; the row is kept separate when the key has no
                                        // "C" row or no split original.
                                        item.Order = Count;
                                        FirstResult.Add(item);
                                        Count++;
                                    }
                                    else
                                    {
                                        //验证商品是不是已经有了
                                        if (FirstResult.Find(p =>
                                               p.itemInfo.item_id == item.itemInfo.item_id && p.cmId == item.cmId && p.colorId == item.colorId &&
                                               p.unit_type.ToStringEx(true) == item.unit_type.ToStringEx(true) && p.item_size.ToStringEx(true) == item.item_size.ToStringEx(true)) == null || item.is_Give)
                                        {
                                            item.Order = Count;
                                            FirstResult.Add(item);
                                            Count++;
                                        }
                                        else
                                        {
                                            // Gift rows are never merged; other rows look for an
                                            // earlier non-gift row with the same five-part key.
                                            if (!item.is_Give)
                                            {
                                                // The search skips gift rows so a merged quantity
                                                // never ends up on a gift line.
                                                UserItemNew GiveTemp1 = FirstResult.Find(p =>
                                                p.itemInfo.item_id == item.itemInfo.item_id &&
                                                p.cmId == item.cmId && p.colorId == item.colorId &&
                                                p.unit_type.ToStringEx(true) == item.unit_type.ToStringEx(true) && p.item_size.ToStringEx(true) == item.item_size.ToStringEx(true) && !p.is_Give);
                                                if (GiveTemp1 != null)
                                                {
                                                    GiveTemp1.sale_amt += item.sale_amt;
                                                    GiveTemp1.item_qty += item.item_qty;
                                                }
                                                else
                                                {
                                                    item.Order = Count;
                                                    FirstResult.Add(item);
                                                    Count++;
                                                }
                                            }
                                            else
                                            {
                                                item.Order = Count;
                                                FirstResult.Add(item);
                                                Count++;
                                            }
                                        }
                                    }
                                }

                            }
                            else
                            {
                                //验证下当前款式在旧数据里是不是被分开过的。
                                bool blaSplitByOld =
                                   OldDatas.Find(p =>
                                          p.itemInfo.item_id == item.itemInfo.item_id &&
                                          p.unit_type.ToStringEx(true) == item.unit_type.ToStringEx(true) && p.item_size.ToStringEx(true) == item.item_size.ToStringEx(true)) != null;
                                //验证下当前款式促销是不是被分开过的。
                                if (GivedQty?.Find(p =>
                                p.itemInfo.item_id == item.itemInfo.item_id &&
                                   p.unit_type.ToStringEx(true) == item.unit_type.ToStringEx(true) && p.item_size.ToStringEx(true) == item.item_size.ToStringEx(true)) == null || !blaSplitByOld)
                                {
                                    // Other trades match on item_id, unit_type and item_size.
                                    item.Order = Count;
                                    FirstResult.Add(item);
                                    Count++;
                                }
                                else
                                {
                                    //验证商品是不是已经有了
                                    if (FirstResult.Find(p =>
                                           p.itemInfo.item_id == item.itemInfo.item_id &&
                                           p.unit_type.ToStringEx(true) == item.unit_type.ToStringEx(true) && p.item_size.ToStringEx(true) == item.item_size.ToStringEx(true)) == null || item.is_Give)
                                    {
                                        item.Order = Count;
                                        FirstResult.Add(item);
                                        Count++;
                                    }
                                    else
                                    {
                                        if (!item.is_Give)
                                        {
                                            // The first non-gift kept row with this key receives
                                            // the merged amount and quantity.
                                            UserItemNew GiveTemp2 = FirstResult.Find(p =>
                                            p.itemInfo.item_id == item.itemInfo.item_id &&
                                           p.unit_type.ToStringEx(true) == item.unit_type.ToStringEx(true) && p.item_size.ToStringEx(true) == item.item_size.ToStringEx(true) && !p.is_Give);
                                            if (GiveTemp2 != null)
                                            {
                                                GiveTemp2.sale_amt += item.sale_amt;
                                                GiveTemp2.item_qty += item.item_qty;
                                            }
                                            else
                                            {
                                                item.Order = Count;
                                                FirstResult.Add(item);
                                                Count++;
                                            }
                                        }
                                        else
                                        {
                                            item.Order = Count;
                                            FirstResult.Add(item);
                                            Count++;
                                        }
                                    }
                                }

                            }

                        }

                        // The rebuilt list replaces Datas only when the loop completes without an
                        // exception.
                        promotion.Datas = FirstResult;
                    }
                }
            }
            catch (Exception ec)
            {
                // A logged exception leaves Datas as the previous list, and the center is still
                // returned.
                Log.WriteLog(this.GetType(), ec);
            }
            // Returns the same center that was passed in.
            return promotion;
        }
        #endregion

        #region 方法实现

        /// <summary>
        /// 组合前端传过来的商品信息
        /// </summary>
        /// <param name="promotion"></param>
        private void CombinationControls(PromotionComputingCenter<UserItem> promotion)
        {

            // With no AutoSplits rows this method adds nothing to Datas, so Datas keeps whatever
            // the earlier steps left there.
            if (promotion.AutoSplits.Count > 0)
            {
                // Records each split group already turned into a row, keyed by GUID, price and
                // SpecSheet; it spans all original rows in this call, so each key is handled at
                // most once.
                List<CombinationPromotion> CombinationCheck = new List<CombinationPromotion>();
                // Each original row is matched to its splits by GUID, and the new rows are
                // appended to Datas in the order of OldDatas.
                foreach (UserItem UserItemLine in promotion.OldDatas)
                {
                    // Split rows share the GUID of the original row they came from; no match means
                    // the original row is copied across unchanged below.
                    List<UserItem> AutoResult = promotion.AutoSplits.FindAll(x => x.GUID == UserItemLine.GUID);
                    if (AutoResult?.Count > 0)
                    {
                        // splitray tracks how much of the original row's quantity is still not
                        // covered by a split group.
                        decimal splitray = UserItemLine.item_qty;
                        foreach (UserItem AutpSplit in AutoResult)
                        {
                            // Several split rows can share a key; the first one builds the whole
                            // group's row by summing all of them, so later rows with that key are
                            // skipped.
                            if (CombinationCheck.Find(x => x.GUID == AutpSplit.GUID
                            && x.Price == AutpSplit.sale_prc
                            && x.SpecSheet == AutpSplit.SpecSheet) != null)
                                continue;
                            // The key is recorded before the group row is built, so the skip above
                            // catches repeats in this and later original rows.
                            CombinationCheck.Add(new CombinationPromotion()
                            {
                                GUID = AutpSplit.GUID,
                                Price = AutpSplit.sale_prc,
                                SpecSheet = AutpSplit.SpecSheet
                            });
                            // CurrentCombine is every split row with this GUID, price and
                            // SpecSheet, which together make up one output row.
                            List<UserItem> CurrentCombine = promotion.AutoSplits.FindAll(x => x.GUID == AutpSplit.GUID && x.sale_prc == AutpSplit.sale_prc&& x.SpecSheet == AutpSplit.SpecSheet);

                            // The new row is built from the original row's itemInfo, with its
                            // general values taken from the original row, and then given the
                            // split's promotion fields.
                            UserItem ItemNew =
                                new UserItem(UserItem.Style.K11, UserItemLine.itemInfo, null);

                            // Fields set after this call override what CopyControlValue put on the
                            // row, so the split's SpecSheet, SpecType, gift flags and discount
                            // info win over the original row's.
                            ItemNew = CopyControlValue(ItemNew, UserItemLine, "");
                            // The integral flag is written to both the row and its itemInfo,
                            // taking the split's value.
                            ItemNew.is_integral = ItemNew.itemInfo.is_integral = AutpSplit.is_integral;
                            // Order continues from the current length of Datas, so rows appended
                            // in this method are numbered one after another.
                            ItemNew.Order = promotion.Datas.Count + 1;
                            // Each output row gets a fresh GUID, so it no longer matches
                            // AutoSplits by GUID.
                            ItemNew.GUID = Guid.NewGuid().ToString("N");
                            ItemNew.SpecSheet = AutpSplit.SpecSheet;
                            ItemNew.SpecType = AutpSplit.SpecType;

                            // Gift and master-gift flags come from the split so that the later
                            // merge pass can tell gifts apart.
                            ItemNew.is_Give = AutpSplit.is_Give;
                            ItemNew.IsScanAmt = AutpSplit.IsScanAmt;
                            ItemNew.is_MasterGive = AutpSplit.is_MasterGive;
                            ItemNew.discount_info = AutpSplit.discount_info;

                            // When a group's total quantity equals what is still uncovered, it is
                            // the last piece of the original row: splitray drops to 0 and the loop
                            // stops.
                            if (splitray == CurrentCombine.Sum(x => x.item_qty))
                            {
                                // Example: original qty 5, group A qty 2 at 8, group B qty 3 at
                                // 10; A leaves splitray 3, then B matches 3 and ends the loop with
                                // rows of amount 16 and 30.
                                splitray = 0;
                                ItemNew.item_qty = CurrentCombine.Sum(x => x.item_qty);
                                ItemNew.sale_prc = AutpSplit.sale_prc;
                                // For SpecType G0, G1 or G2 the amount is the sum of the split
                                // rows' own amounts, not quantity times price.
                                if (AutpSplit.SpecType == "G0" || AutpSplit.SpecType == "G1" || AutpSplit.SpecType == "G2")
                                {
                                    ItemNew.sale_amt =
                                        CurrentCombine.Sum(t => t.sale_amt);
                                }
                                else
                                {
                                    // For rows whose amount came from scanning, the original
                                    // amount is kept only when this row covers every unit of the
                                    // item.
                                    if (ItemNew.IsScanAmt)
                                    {
                                        // Totals the quantity of every original row with the same
                                        // item_id, not only this row's quantity.
                                        decimal ScanUitCount = promotion.OldDatas.FindAll(p => p.itemInfo.item_id == AutpSplit.itemInfo.item_id).Sum(p => p.item_qty);

                                        // Example: one original row of qty 2 with amount 19.90 and
                                        // one group of qty 2 and empty SpecType keeps 19.90 and
                                        // does not use 2 × price.
                                        if (ItemNew.item_qty == ScanUitCount && AutpSplit.SpecType.ToStringEx(true) == "")
                                        {
                                            ItemNew.sale_amt = UserItemLine.sale_amt;
                                        }
                                        else
                                        {
                                            // Any partial or spec-typed scanned row is valued as
                                            // quantity times the split price.
                                            ItemNew.sale_amt = ItemNew.item_qty * ItemNew.sale_prc;
                                        }

                                    }
                                    else
                                    {
                                        // Rows not priced by scanning are always valued as
                                        // quantity times the split price.
                                        ItemNew.sale_amt = ItemNew.item_qty * ItemNew.sale_prc;
                                    }
                                }
                                // The final group row is appended before the break, so its Order
                                // follows the earlier group rows.
                                promotion.Datas.Add(ItemNew);
                                // The break ends this original row's split groups; any groups for
                                // its GUID not yet reached are not turned into rows.
                                break;
                            }
                            else
                            {
                                // A group smaller than the remaining quantity reduces splitray; if
                                // the groups add up to more than the original quantity, splitray
                                // goes negative and no remainder row is made.
                                splitray = splitray - CurrentCombine.Sum(x => x.item_qty);
                                ItemNew.item_qty = CurrentCombine.Sum(x => x.item_qty);
                                ItemNew.sale_prc = AutpSplit.sale_prc;
                                // The amount rules here are the same as for the final group above.
                                if (AutpSplit.SpecType == "G0" || AutpSplit.SpecType == "G1" || AutpSplit.SpecType == "G2")
                                {
                                    ItemNew.sale_amt =
                                        CurrentCombine.Sum(t => t.sale_amt);
                                }
                                else
                                {
                                    // A scanned row that covers all units of the item with no
                                    // SpecType keeps the original line amount.
                                    if (ItemNew.IsScanAmt)
                                    {
                                        decimal ScanUitCount = promotion.OldDatas.FindAll(p => p.itemInfo.item_id == AutpSplit.itemInfo.item_id).Sum(p => p.item_qty);

                                        if (ItemNew.item_qty == ScanUitCount && AutpSplit.SpecType.ToStringEx(true) == "")
                                        {
                                            ItemNew.sale_amt = UserItemLine.sale_amt;
                                        }
                                        else
                                        {
                                            ItemNew.sale_amt = ItemNew.item_qty * ItemNew.sale_prc;
                                        }

                                    }
                                    else
                                    {
                                        ItemNew.sale_amt = ItemNew.item_qty * ItemNew.sale_prc;
                                    }
                                }
                                // Without a break, the loop goes on to the next split row for this
                                // original row.
                                promotion.Datas.Add(ItemNew);
                            }
                        }
                        // Any quantity left uncovered by the groups becomes a plain row; for
                        // example, original qty 5 with one group of qty 2 leaves a remainder row
                        // of qty 3.
                        if (splitray > 0)
                        {
                            // The remainder row takes its values from the original row and gets
                            // none of the split's promotion fields.
                            UserItem ItemNew =
                                         new UserItem(UserItem.Style.K11, UserItemLine.itemInfo, null);
                            ItemNew = CopyControlValue(ItemNew, UserItemLine, "");
                            ItemNew.Order = promotion.Datas.Count + 1;
                            ItemNew.GUID = Guid.NewGuid().ToString("N");
                            // Quantity is set to the uncovered remainder only.
                            ItemNew.item_qty = splitray;
                            // The remainder's amount is the remainder quantity times the price the
                            // row has after CopyControlValue, not a share of the original amount.
                            ItemNew.sale_amt = splitray * ItemNew.sale_prc;
                            promotion.Datas.Add(ItemNew);
                        }
                    }
                    else
                    {
                        // Original rows without splits are carried into Datas as one new row with
                        // a fresh GUID and the next Order.
                        UserItem ItemNew =
                                     new UserItem(UserItem.Style.K11, UserItemLine.itemInfo, null);
                        ItemNew = CopyControlValue(ItemNew, UserItemLine, "");
                        ItemNew.Order = promotion.Datas.Count + 1;
                        ItemNew.GUID = Guid.NewGuid().ToString("N");
                        // Quantity and amount are set straight from the original row, so an
                        // unsplit line keeps its exact total.
                        ItemNew.item_qty = UserItemLine.item_qty;
                        ItemNew.sale_amt = UserItemLine.sale_amt;
                        promotion.Datas.Add(ItemNew);
                    }
                }
            }
        }
        #endregion
    }
}
