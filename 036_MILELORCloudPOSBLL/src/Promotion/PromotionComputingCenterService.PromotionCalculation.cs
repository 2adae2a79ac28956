/*
 * Reprices a sales basket using store promotions held on a PromotionComputingCenter object, for
 * two row types, UserItem and UserItemNew. GetPromotion fills each rule set on that object only
 * when it is missing. PromotionCalculation then walks the rule kinds in a fixed order: N-piece
 * rules, X-Y rules, buy-give lists, full-amount rules, then the A-list. For each rule, an
 * AutoSplit overload passes matching rows of OldDatas to CopyControls, which fills AutoSplits, and
 * the rule method rewrites price, amount and promotion marks on the AutoSplits rows.
 * CombinationControls reads OldDatas and AutoSplits together and appends merged rows to Datas.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Promotion;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.BLL.Promotion
{
    /// <summary>
    /// 促销计算中心
    /// </summary>
    public partial class PromotionComputingCenterService
    {
        /// <summary>
        /// 处理已处理拆差数据 赋予原始中的促销信息
        /// </summary>
        /// <param name="promotion"></param>
        private void CombinationControls(PromotionComputingCenter<ControlEx.UserItemNew> promotion)
        {
            // With no split rows nothing is appended to Datas; the merge only runs when at least
            // one promotion produced split rows.
            if (promotion.AutoSplits.Count > 0)
            {
                // Holds the (GUID, price, sheet) keys already emitted, so split rows that share
                // all three become one output row instead of one row each.
                List<CombinationPromotion> controls = new List<CombinationPromotion>();
                foreach (var item in promotion.OldDatas)
                {
                    // Split rows are matched to their original line by GUID, so this gathers every
                    // promoted piece of this one line.
                    var autoSplit = promotion.AutoSplits.FindAll(x => x.GUID == item.GUID);
                    if (autoSplit?.Count > 0)
                    {
                        // Quantity of the original line not yet covered by an emitted split row;
                        // whatever remains after the loop becomes a row at the original price.
                        decimal itemQty = item.item_qty;
                        foreach (var AutpSplit in autoSplit)
                        {
                            // Skips a split row whose key was already handled, because the first
                            // row of that key already summed the whole group through autoSplit2.
                            var itemInCombine = controls.Find(x => x.GUID == AutpSplit.GUID && x.Price == AutpSplit.sale_prc && x.SpecSheet == AutpSplit.SpecSheet);
                            if (itemInCombine != null)//存在第二行
                            {
                                continue;
                            }
                            controls.Add(new CombinationPromotion()
                            {
                                GUID = AutpSplit.GUID,
                                Price = AutpSplit.sale_prc,
                                SpecSheet = AutpSplit.SpecSheet
                            });
                            // All split rows of this line with the same price and sheet; their
                            // quantities, and for G0/G1/G2 their amounts, are summed into the
                            // single row built below.
                            var autoSplit2 = promotion.AutoSplits.FindAll(x => x.GUID == AutpSplit.GUID && x.sale_prc == AutpSplit.sale_prc && x.SpecSheet == AutpSplit.SpecSheet);
                            // Starts from a new row filled from the original line by
                            // CopyControlValue, then overwrites the promotion fields with those of
                            // the split row.
                            ControlEx.UserItemNew control = new ControlEx.UserItemNew(ControlEx.UserItemNew.Style.NewRow, item.itemInfo, null);
                            control = CopyControlValue(control, item, "");
                            control.is_integral = control.itemInfo.is_integral =  AutpSplit.is_integral;
                            // Order and a fresh GUID set the new row apart from the original line
                            // and from rows already in Datas; Order is one past the current count,
                            // e.g. 4 when Datas holds 3 rows.
                            control.Order = promotion.Datas.Count + 1;
                            control.GUID = Guid.NewGuid().ToString("N");
                            control.SpecSheet = AutpSplit.SpecSheet;
                            control.SpecType = AutpSplit.SpecType;
                            control.is_Give = AutpSplit.is_Give;
                            control.is_MasterGive = AutpSplit.is_MasterGive;
                            control.discount_info = AutpSplit.discount_info;

                            // When this group covers exactly what is left of the line, the row
                            // closes the line: itemQty drops to 0 and the break below ends the
                            // split loop, so any later split rows of this line are not emitted.
                            // Example: line qty 5, first group 3 at 8 leaves 2; second group 2 at
                            // 10 matches, giving rows 3×8=24 and 2×10=20 and no remainder row.
                            if (itemQty == autoSplit2.Sum(x => x.item_qty))
                            {
                                itemQty = 0;
                                control.item_qty = autoSplit2.Sum(x => x.item_qty);
                                control.sale_prc = AutpSplit.sale_prc;
                                // For G0, G1 and G2 rows the amount is the sum of the split
                                // amounts, not quantity times price.
                                if (AutpSplit.SpecType == "G0" || AutpSplit.SpecType == "G1" || AutpSplit.SpecType == "G2")
                                {
                                    control.sale_amt = autoSplit2.Sum(t => t.sale_amt);
                                }
                                else
                                {
                                    // An IsScanAmt row keeps the split row's own amount only when
                                    // its quantity equals the total quantity of all original lines
                                    // with the same item_id and the split row has no SpecType;
                                    // otherwise the amount is quantity times price.
                                    if (control.IsScanAmt)
                                    {
                                        //码单识别时，码单数量和商品数量可能有误差，误差大部分是由于称重问题;
                                        //以下代码逻辑解决商品分摊的时候识别的金额，一件以上的商品无法识别和促销识别的一件以上的商品
                                        var QueryQty = promotion.OldDatas.FindAll(p => p.itemInfo.item_id == AutpSplit.itemInfo.item_id).Sum(p => p.item_qty);
                                        if (control.item_qty == QueryQty && Utils.ToStringEx(AutpSplit.SpecType, true) == "")
                                        {
                                            control.sale_amt = AutpSplit.sale_amt;
                                        }
                                        else
                                        {
                                            control.sale_amt = control.item_qty * control.sale_prc;
                                        }
                                    }
                                    else
                                    {
                                        control.sale_amt = control.item_qty * control.sale_prc;
                                    }
                                }
                                promotion.Datas.Add(control);
                                break;
                            }
                            // Partial group: the remaining quantity shrinks by the group total and
                            // the row is built with the same amount rules as the closing case
                            // above. If the groups together exceed the line quantity, itemQty goes
                            // below zero and no remainder row is added.
                            itemQty -= autoSplit2.Sum(x => x.item_qty);
                            control.item_qty = autoSplit2.Sum(x => x.item_qty);
                            control.sale_prc = AutpSplit.sale_prc;
                            if (AutpSplit.SpecType == "G0" || AutpSplit.SpecType == "G1" || AutpSplit.SpecType == "G2")
                            {
                                control.sale_amt = autoSplit2.Sum(t => t.sale_amt);
                            }
                            else
                            {
                                if (control.IsScanAmt)
                                {
                                    //码单识别时，码单数量和商品数量可能有误差，误差大部分是由于称重问题;
                                    //以下代码逻辑解决商品分摊的时候识别的金额，一件以上的商品无法识别和促销识别的一件以上的商品
                                    var QueryQty = promotion.OldDatas.FindAll(p => p.itemInfo.item_id == AutpSplit.itemInfo.item_id).Sum(p => p.item_qty);
                                    if (control.item_qty == QueryQty && Utils.ToStringEx(AutpSplit.SpecType, true) == "")
                                    {
                                        control.sale_amt = AutpSplit.sale_amt;
                                    }
                                    else
                                    {
                                        control.sale_amt = control.item_qty * control.sale_prc;
                                    }
                                }
                                else
                                {
                                    control.sale_amt = control.item_qty * control.sale_prc;
                                }
                            }
                            promotion.Datas.Add(control);
                        }
                        // Quantity not taken by any promotion is emitted as one more row copied
                        // from the original line and priced at its copied sale_prc, e.g. 2 left at
                        // 10 gives an amount of 20.
                        if (itemQty > 0)
                        {
                            ControlEx.UserItemNew control = new ControlEx.UserItemNew(ControlEx.UserItemNew.Style.NewRow, item.itemInfo, null);
                            control = CopyControlValue(control, item, "");
                            control.Order = promotion.Datas.Count + 1;
                            control.GUID = Guid.NewGuid().ToString("N");
                            control.item_qty = itemQty;
                            control.sale_amt = itemQty * control.sale_prc;
                            promotion.Datas.Add(control);
                        }
                    }
                    else
                    {
                        // A line with no split rows is carried over with its own quantity and
                        // amount, under a new Order and GUID.
                        ControlEx.UserItemNew control = new ControlEx.UserItemNew(ControlEx.UserItemNew.Style.NewRow, item.itemInfo, null);
                        control = CopyControlValue(control, item,"");
                        control.Order = promotion.Datas.Count + 1;
                        control.GUID = Guid.NewGuid().ToString("N");
                        control.item_qty = item.item_qty;
                        control.sale_amt = item.sale_amt;
                        promotion.Datas.Add(control);
                    }
                }
            }
        }
        

        /// <summary>
        /// 从促销信息表
        /// </summary>
        /// <param name="promotion"></param>
        private void GetPromotion(PromotionComputingCenter<UserItem> promotion)
        {
            // Each rule set is fetched only when absent. SpecGiveResult and SpecAGiveAResult count
            // as present once non-null, even if empty, while the three lists are refetched
            // whenever they are empty.
            if (promotion.SpecGiveResult == null)
                promotion.SpecGiveResult = GetPosSpecGive();
            // Full-amount rules are kept sorted by moreValue from largest to smallest, so a pass
            // over them meets the highest threshold first.
            if (promotion.SaleMoreAddList == null || promotion.SaleMoreAddList.Count <= 0)
                promotion.SaleMoreAddList = BizSalePriceInstance.GetLoadSaleMoreAddList(promotion.VipTypeNo).OrderByDescending(t => t.moreValue).ToList();//改成按照满金额由大到小排序
            if (promotion.SpecAGiveAResult == null)
                promotion.SpecAGiveAResult = GetPosSpecAGiveA();
            if (promotion.SpecXYs == null || promotion.SpecXYs.Count <= 0)
            {
                promotion.SpecXYs = bizSpecX_Y.GetSpecXY(promotion.VipTypeNo);
            }
            if (promotion.PosSpecMorePQs == null || promotion.PosSpecMorePQs.Count <= 0)
            {   
                promotion.PosSpecMorePQs = bizSpecMorePQ.GetSpecMorePQ();
            }

         
        }
        /// <summary>
        /// 从促销信息表
        /// </summary>
        /// <param name="promotion"></param>
        private void GetPromotion(PromotionComputingCenter<ControlEx.UserItemNew> promotion)
        {
            // Same lazy loading as the UserItem overload, here for the UserItemNew row type.
            if (promotion.SpecGiveResult == null)
                promotion.SpecGiveResult = GetPosSpecGive();
            if (promotion.SaleMoreAddList == null || promotion.SaleMoreAddList.Count <= 0)
                promotion.SaleMoreAddList = BizSalePriceInstance.GetLoadSaleMoreAddList(promotion.VipTypeNo).OrderByDescending(t => t.moreValue).ToList();//改成按照满金额由大到小排序
            if (promotion.SpecAGiveAResult == null)
                promotion.SpecAGiveAResult = GetPosSpecAGiveA();

            //X,Y 
            if (promotion.SpecXYs == null || promotion.SpecXYs.Count <= 0)
            {
                promotion.SpecXYs = bizSpecX_Y.GetSpecXY(promotion.VipTypeNo);
            }
            if (promotion.PosSpecMorePQs == null || promotion.PosSpecMorePQs.Count <= 0)
            {
                promotion.PosSpecMorePQs = bizSpecMorePQ.GetSpecMorePQ();
            }
            
        }

        /// <summary>
        /// 买一送一
        /// </summary>
        /// <returns></returns>
        private SpecGiveResult GetPosSpecGive(string viptype_no = "")
        {
            // Starts from an empty result so that a failing DAL call still returns a non-null
            // object; the failure is only logged.
            SpecGiveResult result = new SpecGiveResult();
            try
            {
                // Queries with the current soft id and branch number; viptype_no defaults to
                // empty, and the GetPromotion overloads call this without one.
                result = dalprice.GetPosSaleSpecGive(SysPara.softid, SysPara.BranchNo, viptype_no);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "获取买一送一促销信息失败：" + ex.Message);
            }
            return result;
        }
        /// <summary>
        /// 满N元减M元（A）
        /// </summary>
        /// <returns></returns>
        private SpecGiveResult GetPosSpecAGiveA(string viptype_no = "")
        {
            // Same pattern as GetPosSpecGive, for the A-list rules: an empty result comes back
            // when the DAL call throws.
            SpecGiveResult result = new SpecGiveResult();
            try
            {
                result = dalprice.GetPosSaleSpecAGiveA(SysPara.softid, SysPara.BranchNo, viptype_no);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "获取买一送一促销信息失败：" + ex.Message);
            }
            return result;
        }
        /// <summary>
        /// 计算促销结果
        /// </summary>
        /// <param name="promotion">促销计算中心</param>
        private void PromotionCalculation(PromotionComputingCenter<UserItem> promotion)
        {
            //---------先计算总交易总额及计算拆差-----------------------------
            //k系列
            //1,N件促销
            if (promotion.PosSpecMorePQs?.Count > 0)
            {
                //按细类分
                
                var cls = promotion.PosSpecMorePQs.FindAll(p => p.clsbrand_flag == "1");
                // Class-based N-piece rules are passed as one list, and AutoSplit and SpecMorePQ
                // group them by class number; brand-based rules are handled one at a time below.
                if (cls?.Count > 0)
                {
                    AutoSplit(promotion, cls);
                    SpecMorePQ(promotion, cls);
                }
                //按品牌分(品牌存在多个机构的问题)
                var brand = promotion.PosSpecMorePQs.FindAll(p => p.clsbrand_flag == "2");
                // Each brand rule gets its own split pass and is applied on its own.
                foreach (var pq in brand)
                {
                    AutoSplit(promotion, pq);
                    SpecMorePQ(promotion, pq);
                }
            }
            //2,X件Y折
            if (promotion.SpecXYs?.Count > 0)
            {
                // Every X-Y rule gets its own split pass before SpecX_Y applies it.
                foreach (var pq in promotion.SpecXYs)
                {
                    AutoSplit(promotion, pq);
                    SpecX_Y(promotion, pq);
                }
            }
            // 买一赠一
            if (promotion.SpecGiveResult != null && promotion.SpecGiveResult.bResult)
            {
                // bResult gates the whole list; an entry with no gList is skipped.
                foreach (EvenGive item in promotion.SpecGiveResult.EvevGiveList)
                {
                    if (item.gList == null || item.gList.Count <= 0)
                        continue;
                    AutoSplit(promotion, item);
                    // This overload passes EvenGive lists to BuyOneGiveOneFree and full-amount
                    // rules to BuyOneGetOneFree.
                    BuyOneGiveOneFree(promotion, item);
                }
            }
            //满金额赠与加
            if (promotion.SaleMoreAddList != null && promotion.SaleMoreAddList.Count > 0)
            {
                foreach (BizSaleMoreModel item in promotion.SaleMoreAddList)
                {
                    // Skips give_type 1 rules that have no gift list; rules of other give types
                    // run even with an empty gift list.
                    if ((item.giftList == null || item.giftList.Count <= 0) && item.give_type == 1)
                        continue;//单品类型的情况
                    AutoSplit(promotion, item);
                    BuyOneGetOneFree(promotion, item);
                }
            }

            // 满N元减M元（A）
            if (promotion.SpecAGiveAResult != null && promotion.SpecAGiveAResult.bResult)
            {
                foreach (EvenGive item in promotion.SpecAGiveAResult.EvevGiveList)
                {
                    if (item.gList == null || item.gList.Count <= 0)
                        continue;
                    AutoSplit(promotion, item);
                    BuyOneGiveOneFree(promotion, item);
                }
            }
        }

        /// <summary>
        /// Same order of rule kinds as the UserItem overload, but every give list, the A-list
        /// included, is applied with BuyOneGetOneFree.
        /// </summary>
        private void PromotionCalculation(PromotionComputingCenter<ControlEx.UserItemNew> promotion)
        {
            //---------先计算总交易总额及计算拆差-----------------------------
            //k系列
            //1,N件促销
            if (promotion.PosSpecMorePQs?.Count > 0)
            {
                //按细类分

                var cls = promotion.PosSpecMorePQs.FindAll(p => p.clsbrand_flag == "1");
                if (cls?.Count > 0)
                {
                    AutoSplit(promotion, cls);
                    SpecMorePQ(promotion, cls);
                }
                //按品牌分(品牌存在多个机构的问题)
                var brand = promotion.PosSpecMorePQs.FindAll(p => p.clsbrand_flag == "2");
                foreach (var pq in brand)
                {
                    AutoSplit(promotion, pq);
                    SpecMorePQ(promotion, pq);
                }
            }
            //2,X件Y折
            if (promotion.SpecXYs?.Count > 0)
            {
                foreach (var pq in promotion.SpecXYs)
                {
                    AutoSplit(promotion, pq);
                    SpecX_Y(promotion, pq);
                }
            }
            // 买一赠一
            if (promotion.SpecGiveResult != null && promotion.SpecGiveResult.bResult)
            {
                foreach (EvenGive item in promotion.SpecGiveResult.EvevGiveList)
                {
                    if (item.gList == null || item.gList.Count <= 0)
                        continue;
                    AutoSplit(promotion, item);
                    BuyOneGetOneFree(promotion, item);
                }
            }
            //满金额赠与加
            if (promotion.SaleMoreAddList != null && promotion.SaleMoreAddList.Count > 0)
            {
                foreach (BizSaleMoreModel item in promotion.SaleMoreAddList)
                {
                    if ((item.giftList == null || item.giftList.Count <= 0) && item.give_type == 1)
                        continue;//单品类型的情况
                    AutoSplit(promotion, item);
                    BuyOneGetOneFree(promotion, item);
                }
            }

            // 满N元减M元（A）
            if (promotion.SpecAGiveAResult != null && promotion.SpecAGiveAResult.bResult)
            {
                foreach (EvenGive item in promotion.SpecAGiveAResult.EvevGiveList)
                {
                    if (item.gList == null || item.gList.Count <= 0)
                        continue;
                    AutoSplit(promotion, item);
                    BuyOneGetOneFree(promotion, item);
                }
            }
        }

        private bool IsSpecTypes(string specType)
        {
            // Fixed SpecType codes that still let a row enter class or brand splitting and the
            // widened N-piece filter; codes outside the list keep a row out.
            string[] specTypes = { "AS", "00", "01", "02", "10", "11", "12", "20", "30", "31", "V0", "V1", "V2", "V3" };
            return specTypes.Contains(specType);
        }
        private bool IsSpecXYTypes(string specType)
        {
            // Same codes as IsSpecTypes plus "50".
            string[] specTypes = { "AS", "00", "01", "02", "10", "11", "12", "20", "30", "31", "50", "V0", "V1", "V2", "V3" };
            return specTypes.Contains(specType);
        }

        private void AutoSplit(PromotionComputingCenter<UserItem> promotion, List<PosSpecMorePQ> lst)
        {
            //按细类拆
            try
            {
                // Groups rules by class number so each class prefix collects its rows once,
                // however many thresholds it has.
                foreach (var evenGive in lst.GroupBy(p => p.clsbrand_no))
                {
                    List<UserItem> items = new List<UserItem>();
                    var iLen = evenGive.Key.Length;
                    // A row matches when its cls_no starts with the key: with key "01", cls_no
                    // "0103" gives "01" and matches, while a shorter cls_no "0" gives "0" and does
                    // not. The row also needs an empty or listed SpecType and an itemcs_flag other
                    // than "1".
                    items = promotion.OldDatas.FindAll(x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, iLen)) == evenGive.Key && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType)) && x.itemInfo.itemcs_flag != "1");
                    foreach (var item in items)
                    {
                        CopyControls(item, promotion.AutoSplits);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the pass and is only logged, so AutoSplits may already hold
                // rows from the groups handled before the failure.
                Log.WriteLog(typeof(PromotionComputingCenterService), ex.Message);
            }
        }

        /// <summary>
        /// 拆差
        /// </summary>
        /// <param name="promotion"></param>
        /// <param name="evenGive"></param>
        private void AutoSplit(PromotionComputingCenter<UserItem> promotion, PosSpecMorePQ evenGive)
        {
            //按细类拆
            try
            {
                List<UserItem> items = new List<UserItem>();
                // Flag "1" matches by class prefix and flag "2" by exact brand_no; any other flag
                // leaves items empty and adds nothing.
                switch (evenGive.clsbrand_flag)
                {
                    case "1":
                        {
                            var iLen = evenGive.clsbrand_no.Length;
                            items = promotion.OldDatas.FindAll(x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, iLen)) == evenGive.clsbrand_no && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType)) && x.itemInfo.itemcs_flag != "1");
                        }
                        break;
                    case "2":
                        {
                            items = promotion.OldDatas.FindAll(x => x.itemInfo.brand_no == evenGive.clsbrand_no && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType)) && x.itemInfo.itemcs_flag != "1");
                        }
                        break;
                }
                foreach (var item in items)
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
        /// N件N折
        /// </summary>
        /// <param name="promotion"></param>
        /// <param name="lst"></param>
        private void SpecMorePQ(PromotionComputingCenter<UserItem> promotion, List<PosSpecMorePQ> lst)
        {
            try
            {
                //按细类分,datalist items,PosSpecMorePQ罗列出数量少的按数量少的多N件N优惠
                string spectoinlc = BizSystem.GetValue(SysIds.spectopq, false);//是否开启，N件N折

                foreach (var evenGive in lst.GroupBy(p => p.clsbrand_no))
                {
                    decimal sumQty;
                    List<PosSpecMorePQ> pqLst;
                    List<UserItem> items = new List<UserItem>();
                    // The spectopq system value sets the filter. Unless it is "1", only rows with
                    // an empty, "AS" or "20" SpecType qualify; with "1", any SpecType in
                    // IsSpecTypes does. Rows with a sale_prc of 0 never qualify.
                    if (spectoinlc != "1")
                    {
                        items = promotion.AutoSplits.FindAll(x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, evenGive.Key.Length)) == evenGive.Key
                                               && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20") && x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0);
                    }
                    else
                    {
                        items = promotion.AutoSplits.FindAll(x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, evenGive.Key.Length)) == evenGive.Key && (string.IsNullOrWhiteSpace(x.SpecType) || IsSpecTypes(x.SpecType)) && x.itemInfo.itemcs_flag != "1" && x.sale_prc != 0);
                    }
                    // Works on AutoSplits, not OldDatas, so a class with no qualifying split rows
                    // is skipped and its rules change nothing.
                    if (items == null || items.Count == 0)
                    {
                        continue;
                    }

                    // The quantity of the whole class counts toward the threshold, not the
                    // quantity of each row.
                    sumQty = items.Sum(t => t.item_qty);//交易数量
                    // Only rules of this class whose more_value is reached qualify: with
                    // thresholds 2 and 3 and a total of 4 both qualify; with a total of 1 none do
                    // and the rows are left untouched.
                    pqLst = evenGive.ToList().FindAll(p => p.more_value <= sumQty);//设置门槛
                    if (pqLst?.Count > 0)
                    {

                        // The first rule with the highest reached threshold wins, e.g. 3 over 2 in
                        // the example above; its prc_zk and prc_zkrate price every row of the
                        // class.
                        var pp = pqLst.Find(t => t.more_value == pqLst.Max(p => p.more_value));//门槛最高的记录
                        string prczk = pp.prc_zk;
                        //0:不折扣,1:原价的,2:基本售价的,3:会员售价的
                        foreach (var item in items)
                        {
                            if (prczk == "0")
                            {
                                // Mode "0" uses prc_zkrate directly as the new unit price.
                                item.sale_prc = pp.prc_zkrate;
                            }
                            else if (prczk == "1")
                            {

                                // Mode "1" scales the row's current price, e.g. 10 × 0.8 = 8.
                                item.sale_prc = item.sale_prc * pp.prc_zkrate;
                            }
                            else if (prczk == "2")
                            {
                                // Mode "2" scales the base sale price, taking big_saleprc for
                                // unit_type "B" rows; mode "3" below does the same with the member
                                // prices.
                                item.sale_prc = item.unit_type == "B" ? item.itemInfo.big_saleprc * pp.prc_zkrate : item.itemInfo.sale_prc * pp.prc_zkrate;
                            }
                            else if (prczk == "3")
                            {
                                item.sale_prc = item.unit_type == "B" ? item.itemInfo.big_vipprc * pp.prc_zkrate : item.itemInfo.vip_prc * pp.prc_zkrate;
                            }

                            // The amount is rebuilt from the new price, e.g. 8 × 3 = 24. A prc_zk
                            // outside "0" to "3" keeps the price but still recomputes the amount
                            // and sets the marks below.
                            item.sale_amt = item.sale_prc * item.item_qty;

                            // Marks the row with "E" for class rules or "F" otherwise, followed by
                            // the mode, e.g. "E1". The rule's sheet number goes into SpecSheet,
                            // which is part of the key CombinationControls merges split rows by.
                            item.SpecType = (pp.clsbrand_flag == "1" ? "E" : "F") + prczk;
                            item.SpecSheet = pp.sheet_no;
                            item.discount_info = BizCommon.GetSpectype(item.SpecType);
                            item.is_integral = pp.is_integral ? "1" : "0";
                            item.itemInfo.is_integral = pp.is_integral ? "1" : "0";
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed; rows repriced before the exception keep their
                // new values.
                Log.WriteLog(typeof(PromotionComputingCenterService), ex.Message);
            }
        }

    }
}
