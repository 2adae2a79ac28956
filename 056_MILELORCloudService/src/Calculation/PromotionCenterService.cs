/*
 * Applies store promotions to the lines of an order and rewrites their prices, gift flags and
 * applied-promotion records in place. OrderRecalculatePrice loads the promotion list once per
 * PromotionCenter through the repository. PromotionCalculationCenter then attaches to each line
 * the promotions whose date, time, weekday, item, class, brand and unit rules match it. In
 * single-item mode only the one OrderItem is priced with per-item discounts. Otherwise lines with
 * quantity-based or gift promotions are split into one-piece copies in AutoSplitData, every copy
 * is priced, and CombinationControls folds the copies back into PrimaryData grouped by resulting
 * price and sheet. Each applied promotion is recorded through Addworkflows, which sets SpecSheet
 * and SpecialType on the line.
 */
using MILELOR.Cloud.POS.Model.Promotion;
using MILELOR.Cloud.POS.Model.Const;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.Repository.Promotion;
using MILELOR.Cloud.Service.Currency;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Enum;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILELOR.Cloud.Service.Calculation
{
    /// <summary>
    /// Keeps no state between calls apart from its two service instances; all working state lives
    /// on the PromotionCenter and its OrderItemControl objects, which are modified in place.
    /// </summary>
    public class PromotionCenterService
    {
        /// <summary>
        /// Used only by GetSpecialResults to load the promotion list and its gift rows.
        /// </summary>
        private readonly PromotionRepository promotionRepository = new PromotionRepository();
        /// <summary>
        /// Used only by CalcGivePrice to write a reduced amount back onto a line.
        /// </summary>
        private readonly PriceCalculationService priceCalculationService = new PriceCalculationService();

        /// <summary>
        /// Returns the same object it receives, changed in place, so the caller reads the new
        /// prices from PrimaryData or OrderItem.
        /// </summary>
        public PromotionCenter OrderRecalculatePrice(PromotionCenter promotion)
        {
            // && binds tighter than ||, so this returns early when promotion is null, or when
            // there are no primary lines and also no single OrderItem; either one is enough to
            // continue.
            if (promotion == null || (promotion.PrimaryData == null || promotion.PrimaryData.Count <= 0) && promotion.OrderItem == null)
                return promotion;
            // Loads promotions only on the first call for this PromotionCenter. An empty list from
            // the repository ends the run at the next check and is kept, so it is not fetched
            // again.
            GetSpecialResults(promotion);
            if (promotion.SpecialResults == null || promotion.SpecialResults.Count == 0)
                return promotion;
            // Exceptions from the calculation are logged with the flow number and rethrown, so a
            // failure reaches the caller even though some lines may already have been changed.
            PromotionCalculationCenter(promotion);
            return promotion;
        }

        /// <summary>
        /// 从服务器获取活动
        /// </summary>
        private void GetSpecialResults(PromotionCenter promotion)
        {
            //不为空，证明活动已经获取过
            if (promotion.SpecialResults == null)
            {
                // The repository fills giveModels through ref with the gift rows next to the
                // returned promotion list; both are stored together so later steps can match gifts
                // by item_id.
                List<pos_specresult_give_DBModel> giveModels = null;
                promotion.SpecialResults = promotionRepository.GetAllSpecResults(ref giveModels);
                promotion.GiveSpecialResults = giveModels;
            }
        }

        /// <summary>
        /// 获取商品满足的所有活动
        /// </summary>
        private void SetItemAllPromotions(PromotionCenter promotion, OrderItemControl primaryOrderItem)
        {
            //相同商品已经计算过共享可用活动
            var control = promotion.PrimaryData?.Find(x => x.bi_T_Item_Info.item_id == primaryOrderItem.bi_T_Item_Info.item_id && x.bi_T_Item_Info.unit_type == primaryOrderItem.bi_T_Item_Info.unit_type && x.ItemAllPromotions != null);
            // Lines are matched on item_id and unit_type, so the same product sold in another unit
            // gets its own filtering, because unit_type takes part in the filter rules of
            // GetItemAllPromotions.
            if (control != null)
                primaryOrderItem.ItemAllPromotions = control.ItemAllPromotions;
            else
                primaryOrderItem.ItemAllPromotions = GetItemAllPromotions(promotion, primaryOrderItem);
            // Marks the line so PromotionCalculationCenter does not rebuild its promotion list on
            // later recalculations of the same PromotionCenter.
            primaryOrderItem.IswithPromotions = true;
        }

        /// <summary>
        /// Builds the candidate list for one line by testing every loaded promotion against a chain
        /// of filters. Any failed filter skips the promotion with continue, and only promotions
        /// that pass all of them are kept. Gift rows are matched separately, by item_id alone.
        /// </summary>
        private AccordWithPromotion GetItemAllPromotions(PromotionCenter promotion, OrderItemControl primaryOrderItem)
        {
            AccordWithPromotion itemAllPromotions = new AccordWithPromotion();
            //通用匹配活动
            List<pos_specresult> ItemSpecResults = new List<pos_specresult>();
            foreach (pos_specresult item in promotion.SpecialResults)
            {
                // The date window is checked on the date part only, and only when both ends are
                // set, so a promotion ending today still applies for all of today.
                if (item.start_date != null && item.end_date != null)
                {
                    if (item.start_date.Value.Date > DateTime.Now.Date || item.end_date.Value.Date < DateTime.Now.Date) { continue; }
                }

                // The time window applies only when both strings are non-blank and both convert
                // through Utils.ToDateTimeEx to non-null values; otherwise the time filter is
                // skipped. The converted values are compared with the current moment.
                if (!string.IsNullOrWhiteSpace(item.start_time) && !string.IsNullOrWhiteSpace(item.end_time))
                {
                    DateTime? start_time = Utils.ToDateTimeEx(item.start_time);
                    DateTime? end_time = Utils.ToDateTimeEx(item.end_time);
                    if (start_time != null && end_time != null)
                    {
                        if (start_time.Value > DateTime.Now || end_time.Value < DateTime.Now) { continue; }
                    }
                }

                // An item_id of null or 0 means this filter does not restrict by product.
                if (item.item_id != null && item.item_id != 0)
                {
                    // For PY and PX promotions without a class or brand rule, the product list is
                    // in pos_Moreadd_Details. The line must match one of those item_id values, and
                    // a null detail list rejects the line.
                    if ((item.sheet_type == "PY" || item.sheet_type == "PX") && (item.clsbrand_flag == "0" || string.IsNullOrWhiteSpace(item.clsbrand_flag)))
                    {
                        if (item.pos_Moreadd_Details == null || item.pos_Moreadd_Details.All(x => x.item_id != primaryOrderItem.bi_T_Item_Info.item_id))
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // For other types, item_id -1 accepts every product, and any other value
                        // must equal the line's item_id.
                        if (item.item_id != -1 && item.item_id != primaryOrderItem.bi_T_Item_Info.item_id)
                        {
                            continue;
                        }
                    }
                }

                // clsbrand_flag "1" filters by class number prefix and "2" by brand number; a
                // blank or "0" flag skips this block.
                if (!string.IsNullOrWhiteSpace(item.clsbrand_flag) && item.clsbrand_flag != "0")
                {
                    if (item.clsbrand_flag == "1")
                    {
                        if (item.sheet_type == "PY" || item.sheet_type == "PX")
                        {
                            // Class matching is a prefix test, so a detail clsbrand_no that forms
                            // the leading part of the line's cls_no accepts the line.
                            if (item.pos_Moreadd_Details == null || item.pos_Moreadd_Details.All(x => !primaryOrderItem.bi_T_Item_Info.cls_no.StartsWith(x.clsbrand_no)))
                            {
                                continue;
                            }
                        }
                        else
                        {
                            // A null clsbrand_no leaves a promotion of another type open to every
                            // class.
                            if (item.clsbrand_no != null && !primaryOrderItem.bi_T_Item_Info.cls_no.StartsWith(item.clsbrand_no))
                            {
                                continue;
                            }
                        }
                    }
                    else if (item.clsbrand_flag == "2")
                    {
                        if (item.sheet_type == "PY" || item.sheet_type == "PX")
                        {
                            if (item.pos_Moreadd_Details == null || item.pos_Moreadd_Details.All(x => x.clsbrand_no != primaryOrderItem.bi_T_Item_Info.brand_no))
                            {
                                continue;
                            }
                        }
                        else
                        {
                            // A null clsbrand_no leaves the promotion open to every brand.
                            if (item.clsbrand_no != null && item.clsbrand_no != primaryOrderItem.bi_T_Item_Info.brand_no)
                            {
                                continue;
                            }
                        }
                    }
                }

                // week_str holds one flag per weekday, starting from Monday. A value that is not
                // exactly seven characters turns the weekday filter off.
                if (!string.IsNullOrWhiteSpace(item.week_str) && item.week_str.Length == 7)
                {
                    // DayOfWeek has Sunday as 0, so Sunday is moved to 7. Example: on Wednesday
                    // day is 3, so the character at index 2 must be "1".
                    int day = DateTime.Now.DayOfWeek.GetHashCode();
                    day = day == 0 ? 7 : day;
                    if (item.week_str.Substring(day - 1, 1) != "1")
                    {
                        continue;
                    }
                }

                // A unit B promotion is hidden from lines sold in unit A, and a PE promotion is
                // kept only when its unit equals the line's unit; && binds tighter than || here.
                if (item.unit_type == "B" && primaryOrderItem.bi_T_Item_Info.unit_type == "A" || item.sheet_type == "PE" && item.unit_type != primaryOrderItem.bi_T_Item_Info.unit_type)
                {
                    //不显示
                }
                else
                {
                    ItemSpecResults.Add(item);
                }
            }
            itemAllPromotions.ItemSpecResults = ItemSpecResults;//通用促销活动集合
            // Gift rows whose item_id equals this line's product; null when no gift rows were
            // loaded.
            itemAllPromotions.GivesSpecResults = promotion.GiveSpecialResults?.FindAll(x => x.item_id == primaryOrderItem.bi_T_Item_Info.item_id);
            
            return itemAllPromotions;
        }

        /// <summary>
        /// 开始计算促销--货号
        /// </summary>
        private PromotionCenter PromotionCalculationCenter(PromotionCenter promotion)
        {
            try
            {
                // Builds candidate promotions for each primary line that has not had them built
                // yet; a null PrimaryData is treated as empty.
                foreach (OrderItemControl OrderItem in promotion.PrimaryData ?? new List<OrderItemControl>())
                {
                    if (OrderItem.IswithPromotions)
                    {
                        continue;
                    }
                    SetItemAllPromotions(promotion, OrderItem);
                }
                // The single OrderItem gets its candidates only in single-item mode.
                if (promotion.PromotionOperType == EnumPromotionOperType.SingleItemPriceCalculation && promotion.OrderItem != null && !promotion.OrderItem.IswithPromotions)
                {
                    SetItemAllPromotions(promotion, promotion.OrderItem);
                }
                // Shared by every PromotionCalculation call of this run. PG, PY and PX sheets work
                // across all split copies at once, so this list makes each run once per sheet_no
                // and sheet_sort instead of once per copy.
                List<pos_specresult> SheetNos = new List<pos_specresult>();//活动单号集合
                if (promotion.PromotionOperType == EnumPromotionOperType.SingleItemPriceCalculation)
                {
                    //单项价格计算
                    if (promotion.OrderItem != null && !promotion.OrderItem.IsResultGive)
                    {
                        // A line already flagged as a promotion gift is not repriced.
                        PromotionCalculation(promotion, promotion.OrderItem, ref SheetNos);
                    }
                }
                else
                {
                    // Splits lines that have combination promotions into one-piece copies; other
                    // lines are not copied. When at least one copy exists, only copies are priced
                    // in this loop, and the grouping handlers look in AutoSplitData for partner
                    // lines.
                    promotion.AutoSplitData = CopyControls(promotion.PrimaryData);
                    var BoInfos = (promotion.AutoSplitData?.Count > 0 ? promotion.AutoSplitData : promotion.PrimaryData);
                    foreach (OrderItemControl OrderItem in BoInfos)
                    {
                        //单项计算价格
                        PromotionCalculation(promotion, OrderItem, ref SheetNos);
                    }
                    if (promotion.AutoSplitData?.Count > 0)
                    {
                        // Copies are folded back into PrimaryData, and the split list is emptied
                        // after a successful run.
                        CombinationControls(promotion.PrimaryData, promotion.AutoSplitData);
                        promotion.AutoSplitData.Clear();
                    }
                }
                return promotion;
            }
            catch (Exception ex)
            {
                if (promotion?.PrimaryData?.Count > 0)
                {
                    // Only the first line's flow number is logged, with the exception text
                    // appended.
                    Log.WriteLog(GetType(), promotion.PrimaryData.FirstOrDefault()?.FlowNo + "计算促销失败：" + ex);
                }
                else if (promotion.OrderItem != null)
                {
                    Log.WriteLog(GetType(), promotion.OrderItem?.FlowNo + "计算促销失败：" + ex);
                }
                throw ex;
            }
        }

        /// <summary>
        /// Runs one line through each of its candidate promotions in list order. Each handler
        /// lowers the price only when its own price is lower, so a later promotion can still
        /// replace an earlier one, and each applied promotion replaces the line's workflow record.
        /// </summary>
        private void PromotionCalculation(PromotionCenter promotion, OrderItemControl OrderItem, ref List<pos_specresult> SheetNos)
        {
            //匹配活动集合为空或无活动
            if (OrderItem.ItemVipWithPromotions == null || OrderItem.ItemVipWithPromotions.ItemSpecResults == null || OrderItem.ItemVipWithPromotions.ItemSpecResults.Count == 0)
                return;
            //用于判断该商品是否进入买一送一计算
            if (!CheckItem(OrderItem))
                return;
            //非多项价格计算时跳过该类商品
            if (promotion.PromotionOperType != EnumPromotionOperType.ItemsPriceCalculation && OrderItem.bi_T_Item_Info.item_flag == "03")
                return;
            foreach (pos_specresult item in OrderItem.ItemVipWithPromotions.ItemSpecResults)
            {
                //传入了goodInfo的活动，不做重复计算
                if (OrderItem.SpecSheet != null && OrderItem.SpecSheet == item.sheet_no)
                {
                    continue;
                }
                // The seven cases PS, PV, PC, QC, SI, SP and SC are per-item price rules that run
                // only outside ItemsPriceCalculation. ME, PE, PG, PY and PX look across split
                // copies and run only in ItemsPriceCalculation. Other sheet types are ignored.
                switch (item.sheet_type)
                {
                    case "PS": //固定折扣
                        //多项价格计算不计算该活动
                        if (promotion.PromotionOperType == EnumPromotionOperType.ItemsPriceCalculation)
                            continue;
                        GetRetailSpecial(item, OrderItem);
                        break;
                    case "PV": //会员折扣
                        //多项价格计算不计算该活动
                        if (promotion.PromotionOperType == EnumPromotionOperType.ItemsPriceCalculation)
                            continue;
                        GetVipSpecial(item, OrderItem);
                        break;
                    case "PC": //柜组品牌促销
                        //多项价格计算不计算该活动
                        if (promotion.PromotionOperType == EnumPromotionOperType.ItemsPriceCalculation)
                            continue;
                        GetCLS_BrandSpecial(item, OrderItem);
                        break;
                    case "QC": //整单优惠
                        //多项价格计算不计算该活动
                        if (promotion.PromotionOperType == EnumPromotionOperType.ItemsPriceCalculation)
                            continue;
                        //整单折以件为单位
                        if (OrderItem.bi_T_Item_Info.unit_type == "B")
                            continue;
                        GetWholeSpecial(item, OrderItem);
                        break;
                    case "SI": //日期促销
                    case "SP": //时段促销
                    case "SC": //日时段促销
                        //多项价格计算不计算该活动
                        if (promotion.PromotionOperType == EnumPromotionOperType.ItemsPriceCalculation)
                            continue;
                        GetTimeSpecial(item, OrderItem);
                        break;
                    case "ME":
                        //仅多项价格计算时计算该活动
                        if (promotion.PromotionOperType != EnumPromotionOperType.ItemsPriceCalculation)
                            continue;
                        GetFullNumberSpecial(item, promotion, OrderItem);
                        break;
                    case "PE":
                        //仅多项价格计算时计算该活动
                        if (promotion.PromotionOperType != EnumPromotionOperType.ItemsPriceCalculation)
                            continue;
                        GetBiggerDiscountSpecial(item, promotion, OrderItem);
                        break;
                    case "PG":
                        //仅多项价格计算时计算该活动
                        if (promotion.PromotionOperType != EnumPromotionOperType.ItemsPriceCalculation)
                            continue;
                        //该活动已经处理过，不做重复计算
                        if (SheetNos.Find(x => x.sheet_no == item.sheet_no && x.sheet_sort == item.sheet_sort) != null)
                            continue;
                        // Added before the handler runs, so the sheet counts as handled even when
                        // the handler returns early because its conditions are not met.
                        SheetNos.Add(item);
                        GetBuyOneGiveOneSpecial(item, promotion, OrderItem);
                        break;
                    case "PY":
                    case "PX":  //满钱赠物(买100送1折扣)、满钱赠物（买100折价）
                        //仅多项价格计算时计算该活动
                        if (promotion.PromotionOperType != EnumPromotionOperType.ItemsPriceCalculation)
                            continue;
                        //该活动已经处理过，不做重复计算
                        if (SheetNos.Find(x => x.sheet_no == item.sheet_no && x.sheet_sort == item.sheet_sort) != null)
                            continue;
                        // Same once-per-sheet rule as PG, shared by PY and PX entries.
                        SheetNos.Add(item);
                        GetBuyHundredAddOneSpecial(item, promotion, OrderItem);
                        break;
                }
            }
        }

        /// <summary>
        /// 计算满满足共享可用促销价
        /// </summary>
        private void GetRetailSpecial(pos_specresult SpecResult, OrderItemControl OrderItem)
        {
            // prc_zk "0" treats prc_zkrate as a fixed price and "1" as a rate on
            // ActualOriginalPrice. Any other value leaves Price at 0, which also skips the VIP
            // step below.
            decimal Price = 0;
            string specType = "";
            switch (SpecResult.prc_zk)
            {
                case "0":
                    Price = Utils.ToDecimal(SpecResult.prc_zkrate);
                    if (OrderItem.bi_T_Item_Info.unit_type == "B" && SpecResult.unit_type == "A")
                    {
                        // A fixed price set for unit A is scaled by unit_factor when the line
                        // sells in unit B. Example: a fixed 5 with unit_factor 12 gives 60.
                        Price = OrderItem.bi_T_Item_Info.unit_factor * Utils.ToDecimal(SpecResult.prc_zkrate);
                    }
                    specType = "00";
                    break;
                case "1":
                    Price = Utils.ToDecimal(SpecResult.prc_zkrate);
                    // Example: ActualOriginalPrice 50 and rate 0.8 give 40.
                    Price = OrderItem.bi_T_Item_Info.ActualOriginalPrice() * Price;
                    specType = "01";
                    break;
            }
            //是否计算当前VIP价格
            if (!OrderItem.IsMoreDiscount && Price != 0 && OrderItem.vip_Info != null)
            {
                // Without IsMoreDiscount, a member's price goes through SalesPrice with the
                // promotional price as input, so the member rules decide the final figure.
                Price = OrderItem.bi_T_Item_Info.SalesPrice(OrderItem.vip_Type, OrderItem.vip_Info?.IsLmtSpareVipPrc, "", Price, OrderItem.IsMoreDiscount);
            }
            // Unlike the strict > in the other handlers, >= lets a promotion that only equals the
            // current price still be recorded on the line.
            if (OrderItem.Price >= Price)
            {
                // When zk_flag is "0" the price is left unchanged, but the promotion is still
                // recorded by Addworkflows.
                if (CheckUpdatePrice(OrderItem))
                    OrderItem.Price = Price;
                Addworkflows(SpecResult, OrderItem, specType);
            }
        }

        /// <summary>
        /// 计算VIP特价
        /// </summary>
        private void GetVipSpecial(pos_specresult SpecResult, OrderItemControl OrderItem)
        {
            // Same calculation as GetRetailSpecial with type codes "10" and "11", but the new
            // price must be strictly lower than the current one.
            decimal Price = 0;
            string specType = "";
            switch (SpecResult.prc_zk)
            {
                case "0":
                    Price = Utils.ToDecimal(SpecResult.prc_zkrate);
                    if (OrderItem.bi_T_Item_Info.unit_type == "B" && SpecResult.unit_type == "A")
                    {
                        Price = OrderItem.bi_T_Item_Info.unit_factor * Utils.ToDecimal(SpecResult.prc_zkrate);
                    }
                    specType = "10";
                    break;
                case "1":
                    Price = Utils.ToDecimal(SpecResult.prc_zkrate);
                    Price = OrderItem.bi_T_Item_Info.ActualOriginalPrice() * Price;
                    specType = "11";
                    break;
            }
            if (!OrderItem.IsMoreDiscount && Price != 0 && OrderItem.vip_Info != null)
            {
                Price = OrderItem.bi_T_Item_Info.SalesPrice(OrderItem.vip_Type, OrderItem.vip_Info?.IsLmtSpareVipPrc, "", Price, OrderItem.IsMoreDiscount);
            }
            if (OrderItem.Price > Price)
            {
                if (CheckUpdatePrice(OrderItem))
                    OrderItem.Price = Price;
                Addworkflows(SpecResult, OrderItem, specType);
            }
        }

        /// <summary>
        /// 柜组品牌促销
        /// </summary>
        private void GetCLS_BrandSpecial(pos_specresult SpecResult, OrderItemControl OrderItem)
        {
            // Adds two modes to the retail rules: "2" is a rate on ActualOriginalPrice and "3" a
            // rate on the stored VIP price, vip_prc for unit A and big_vipprc otherwise. Type
            // codes run from "80" to "83".
            decimal Price = 0;
            string specType = "";
            switch (SpecResult.prc_zk)
            {
                case "0":
                    Price = Utils.ToDecimal(SpecResult.prc_zkrate);
                    if (OrderItem.bi_T_Item_Info.unit_type == "B" && SpecResult.unit_type == "A")
                    {
                        Price = OrderItem.bi_T_Item_Info.unit_factor * Utils.ToDecimal(SpecResult.prc_zkrate);
                    }
                    specType = "80";
                    break;
                case "1":
                    Price = Utils.ToDecimal(SpecResult.prc_zkrate);
                    Price = OrderItem.bi_T_Item_Info.ActualOriginalPrice() * Price;
                    specType = "81";
                    break;
                case "2":
                    Price = OrderItem.bi_T_Item_Info.ActualOriginalPrice() * Utils.ToDecimal(SpecResult.prc_zkrate);
                    specType = "82";
                    break;
                case "3":
                    // Example: vip_prc 20 and rate 0.9 give 18 for a unit A line.
                    Price = (OrderItem.bi_T_Item_Info.unit_type == "A" ? OrderItem.bi_T_Item_Info.vip_prc : OrderItem.bi_T_Item_Info.big_vipprc) * Utils.ToDecimal(SpecResult.prc_zkrate);
                    specType = "83";
                    break;
            }
            if (!OrderItem.IsMoreDiscount && Price != 0 && OrderItem.vip_Info != null)
            {
                Price = OrderItem.bi_T_Item_Info.SalesPrice(OrderItem.vip_Type, OrderItem.vip_Info?.IsLmtSpareVipPrc, "", Price, OrderItem.IsMoreDiscount);
            }
            if (OrderItem.Price > Price)
            {
                if (CheckUpdatePrice(OrderItem))
                    OrderItem.Price = Price;
                Addworkflows(SpecResult, OrderItem, specType);
            }
        }

        /// <summary>
        /// 整单优惠
        /// </summary>
        private void GetWholeSpecial(pos_specresult SpecResult, OrderItemControl OrderItem)
        {
            // Only prc_zk "1", a rate on ActualOriginalPrice, produces a price here; the recorded
            // type code is "50".
            decimal Price = 0;
            switch (SpecResult.prc_zk)
            {
                //固定价
                case "1":
                    Price = Utils.ToDecimal(SpecResult.prc_zkrate);
                    Price = OrderItem.bi_T_Item_Info.ActualOriginalPrice() * Price;
                    break;
            }
            if (!OrderItem.IsMoreDiscount && Price != 0 && OrderItem.vip_Info != null)
            {
                Price = OrderItem.bi_T_Item_Info.SalesPrice(OrderItem.vip_Type, OrderItem.vip_Info?.IsLmtSpareVipPrc, "", Price, OrderItem.IsMoreDiscount);
            }
            if (OrderItem.Price > Price)
            {
                if (CheckUpdatePrice(OrderItem))
                    OrderItem.Price = Price;
                Addworkflows(SpecResult, OrderItem, "50");
            }
        }

        /// <summary>
        /// 计算时段
        /// </summary>
        private void GetTimeSpecial(pos_specresult SpecResult, OrderItemControl OrderItem)
        {
            // Uses the same rate-only rule as GetWholeSpecial; the recorded type code is the sheet
            // type itself, SI, SP or SC.
            decimal Price = 0;
            switch (SpecResult.prc_zk)
            {
                //固定价
                case "1":
                    Price = Utils.ToDecimal(SpecResult.prc_zkrate);
                    Price = OrderItem.bi_T_Item_Info.ActualOriginalPrice() * Price;
                    break;
            }
            string specType = SpecResult.sheet_type == "SI" ? "SI" : SpecResult.sheet_type == "SC" ? "SC" : SpecResult.sheet_type == "SP" ? "SP" : "";
            if (!OrderItem.IsMoreDiscount && Price != 0 && OrderItem.vip_Info != null)
            {
                Price = OrderItem.bi_T_Item_Info.SalesPrice(OrderItem.vip_Type, OrderItem.vip_Info?.IsLmtSpareVipPrc, "", Price, OrderItem.IsMoreDiscount);
            }
            if (OrderItem.Price > Price)
            {
                if (CheckUpdatePrice(OrderItem))
                    OrderItem.Price = Price;
                Addworkflows(SpecResult, OrderItem, specType);
            }
        }

        /// <summary>
        /// 计算满件特价
        /// </summary>
        private void GetFullNumberSpecial(pos_specresult SpecResult, PromotionCenter promotion, OrderItemControl OrderItem)
        {
            // Counts only split copies of this product in unit A that pass CheckItem and come at
            // or before this copy in AutoSplitSort order, so datasNum is this copy's running piece
            // count. Example: the third qualifying copy gives 3, so a rule with sel_qty 3 prices
            // that third copy.
            var datas = promotion.AutoSplitData?.Where(x => x.bi_T_Item_Info.item_id == OrderItem.bi_T_Item_Info.item_id && x.bi_T_Item_Info.unit_type == "A" && CheckItem(x) && x.AutoSplitSort <= OrderItem.AutoSplitSort).ToList();
            var datasNum = datas.Sum(x => x.Num);
            //数据不为空并且剩余数量不小于活动数量
            if (datas == null || datas.Count == 0 || datasNum < Utils.ToDecimal(SpecResult.sel_qty))
            {
                return; //剩余数量不够
            }
            // allNum is the largest sel_qty among this item's promotions. A running total above it
            // restarts the count, once for each full batch.
            int allNum = OrderItem.ItemVipWithPromotions.ItemSpecResults.Max(x => x.sel_qty).Value;

            // Example: with the largest sel_qty 5 and a rule "5 pieces", a sixth piece reduces its
            // total from 6 to 1, and the fifteenth from 15 to 5. The sixth then qualifies only for
            // a rule with sel_qty 1.
            while (datasNum > allNum) //排除多少件以前的数量（比如满5件减3元，买6件，第5件后面的1件排除2增加数量进行活动计算）
            {
                datasNum -= allNum; //排除多少件前
            }
            if (datasNum != SpecResult.sel_qty.Value)
                return; //数量不等于活动中所限定的数量
            decimal Price = 0;
            // "0" is a fixed price; "1" applies the rate to the result of SalesPrice called with
            // IsMoreDiscount true.
            switch (SpecResult.prc_zk)
            {
                case "0":
                    Price = Utils.ToDecimal(SpecResult.prc_zkrate);
                    break;
                case "1":
                    Price = Utils.ToDecimal(SpecResult.prc_zkrate);
                    Price = OrderItem.bi_T_Item_Info.SalesPrice(OrderItem.vip_Type, OrderItem.vip_Info?.IsLmtSpareVipPrc, "", 0, true) * Price;
                    break;
            }
            if (OrderItem.Price > Price)
            {
                if (CheckUpdatePrice(OrderItem))
                    OrderItem.Price = Price;
                Addworkflows(SpecResult, OrderItem, "60");
            }
        }

        /// <summary>
        /// 计算一件折扣
        /// </summary>
        private void GetBiggerDiscountSpecial(pos_specresult SpecResult, PromotionCenter promotion, OrderItemControl OrderItem)
        {
            // Unlike ME, every qualifying copy of the product in the promotion's unit is counted.
            // Once the total reaches more_value, each such copy is priced, not only the last one.
            // Example: more_value 2 with three copies prices all three.
            var datas = promotion.AutoSplitData?.Where(x => x.bi_T_Item_Info.item_id == OrderItem.bi_T_Item_Info.item_id && x.bi_T_Item_Info.unit_type == SpecResult.unit_type && CheckItem(x)).ToList();
            var datasNum = datas.Sum(x => x.Num);
            //数据不为空并且剩余数量不小于活动数量
            if (datas == null || datas.Count == 0 || datasNum < Utils.ToDecimal(SpecResult.more_value))
            {
                return; //剩余数量不够
            }
            // Lines flagged Allowance are excluded after the quantity check.
            if (OrderItem.Allowance)
                return;
            decimal Price = 0;
            string specType = "";
            // Modes match GetCLS_BrandSpecial, recorded as "A0" to "A3", and no member price step
            // follows.
            switch (SpecResult.prc_zk)
            {
                case "0":
                    Price = Utils.ToDecimal(SpecResult.prc_zkrate);
                    specType = "A0";
                    break;
                case "1":
                    Price = Utils.ToDecimal(SpecResult.prc_zkrate);
                    Price = OrderItem.bi_T_Item_Info.ActualOriginalPrice() * Price;
                    specType = "A1";
                    break;
                case "2":
                    Price = OrderItem.bi_T_Item_Info.ActualOriginalPrice() * Utils.ToDecimal(SpecResult.prc_zkrate);
                    specType = "A2";
                    break;
                case "3":
                    Price = (OrderItem.bi_T_Item_Info.unit_type == "A" ? OrderItem.bi_T_Item_Info.vip_prc : OrderItem.bi_T_Item_Info.big_vipprc) * Utils.ToDecimal(SpecResult.prc_zkrate);
                    specType = "A3";
                    break;
            }
            if (OrderItem.Price > Price)
            {
                if (CheckUpdatePrice(OrderItem))
                    OrderItem.Price = Price;
                Addworkflows(SpecResult, OrderItem, specType);
            }
        }

        /// <summary>
        /// 买一送一
        /// </summary>
        private void GetBuyOneGiveOneSpecial(pos_specresult SpecResult, PromotionCenter promotion, OrderItemControl OrderItem)
        {
            //获取条件商品集合
            List<OrderItemControl> conditionItems = GetBuyOneGiveOneConditionItems(SpecResult, promotion);
            // Condition copies come from AutoSplitData, so this runs only after CopyControls;
            // their summed Num must reach more_value.
            if (conditionItems == null || conditionItems.Count == 0) return;
            decimal conditionItemAmt = conditionItems.Sum(x => x.Num);//条件商品总数量
            //未达到活动条件
            if (conditionItemAmt < SpecResult.more_value) return;
            //获取赠送商品集合
            List<OrderItemControl> giveItems = new List<OrderItemControl>();
            // Only give_type "0" rows name a product to hand out; give_type "1" rows carry a money
            // amount used later by CalcGivePrice.
            foreach (pos_specresult_give_DBModel specresult_give in SpecResult.pos_Specresult_Gives)
            {
                if (specresult_give.give_type == "0")
                {
                    giveItems.AddRange(promotion.AutoSplitData.FindAll(x => x.bi_T_Item_Info.item_id == specresult_give.item_id && !x.Give && !x.ExchangeGoods && !x.IsResultGive && !ConstSpecialType.GetBoolSpecialType(x.SpecialType)));
                }
            }
            //商品赠送商品不能为空
            if (giveItems.Count == 0 && SpecResult.pos_Specresult_Gives.FirstOrDefault(x => x.give_type == "1") == null)
            {
                return;
            }
            // A promotion with only money rows skips the product step and goes straight to
            // CalcGivePrice.
            if (giveItems.Count > 0)
            {
                // Higher-priced gift copies come first, so they are handed out first.
                giveItems = giveItems.OrderByDescending(x => x.Price).ToList();//按单件金额排序
                BuyOneGiveOneAutomaticGive(conditionItems, giveItems, promotion, SpecResult);//买1送1
            }
            //保持数量计算
            //计算比例[扣减总额 / 件数]
            CalcGivePrice(SpecResult, conditionItems, "B1");
        }

        /// <summary>
        /// 获取条件商品集合
        /// </summary>
        private List<OrderItemControl> GetBuyOneGiveOneConditionItems(pos_specresult SpecResult, PromotionCenter promotion)
        {
            // Picks condition copies by clsbrand_flag: "0" by item_id, "1" by class prefix, "2" by
            // brand. Any other flag returns null, which the caller treats as no match. Copies that
            // are gifts, exchanges, already given by a promotion, or of a special type flagged by
            // ConstSpecialType.GetBoolSpecialType are left out, and the result is sorted by unit
            // price, highest first.
            List<OrderItemControl> Items;
            switch (SpecResult.clsbrand_flag)
            {
                case "0":
                    //货号促销获取指定货号集合
                    Items = promotion.AutoSplitData.FindAll(x => x.bi_T_Item_Info.item_id == SpecResult.item_id && !x.Give && !x.ExchangeGoods && !x.IsResultGive && !ConstSpecialType.GetBoolSpecialType(x.SpecialType));
                    break;
                case "1":
                    //柜组获取属于此柜组集合
                    Items = promotion.AutoSplitData.FindAll(x => x.bi_T_Item_Info.cls_no.StartsWith(SpecResult.clsbrand_no) && !x.Give && !x.ExchangeGoods && !x.IsResultGive && !ConstSpecialType.GetBoolSpecialType(x.SpecialType));
                    break;
                case "2":
                    //品牌获取属于此品牌集合
                    Items = promotion.AutoSplitData.FindAll(x => x.bi_T_Item_Info.brand_no == SpecResult.clsbrand_no && !x.Give && !x.ExchangeGoods && !x.IsResultGive && !ConstSpecialType.GetBoolSpecialType(x.SpecialType));
                    break;
                default://排除3种关键字之外的数据
                    return null;
            }
            Items = Items != null ? Items.OrderByDescending(x => x.Price).ToList() : null;
            return Items;
        }

        /// <summary>
        /// 买一送一自动
        /// </summary>
        private void BuyOneGiveOneAutomaticGive(List<OrderItemControl> conditionItems, List<OrderItemControl> giveItems, PromotionCenter promotion, pos_specresult SpecResult)
        {
            // Works on OrderItemCondition snapshots so flags can be set freely. GetConditions
            // moves condition copies whose product is also a gift to the end of the list, so other
            // products fill the condition first.
            var conditionOrders = GetConditions(conditionItems, conditionItems.FindAll(item => giveItems.Any(y => y.bi_T_Item_Info.item_id == item.bi_T_Item_Info.item_id)));//结果集合
            var giveOrders = GetConditions(giveItems, null, true);//赠送数量副本
            // Count collects condition pieces toward more_value. sorts remembers the AutoSplitSort
            // of the pieces in the current batch so they can be marked IsOK when a gift is handed
            // out.
            decimal Count = 0;
            List<int> sorts = new List<int>();
            //循环满足条件商品中的数量
            foreach (var item in conditionOrders)
            {
                //排除已经赠送的商品
                if (item.IsGive)
                {
                    continue;
                }
                sorts.Add(item.Sort);
                Count += item.num;
                item.IsCondition = true;
                // The first free gift snapshot with the same GUID is marked as condition, so it
                // cannot also be given away.
                var num = giveOrders.Find(x => x.GUID == item.GUID && !x.IsCondition && !x.IsGive);
                if (num != null)
                    num.IsCondition = true;
                //未达到活动数量条件
                if (Count < SpecResult.more_value)
                {
                    continue;
                }
                // Each filled batch restarts the counter, so another gift needs another full
                // more_value pieces. Example: more_value 2, condition pieces X1 and X2, gift
                // copies Y1 and Y2, give_amtqty 1: X1 brings Count to 1, X2 to 2, then Y1 is given
                // and X1 and X2 are marked IsOK.
                Count = 0;
                //计算赠送
                foreach (var give in SpecResult.pos_Specresult_Gives)
                {
                    //只处理赠送商品
                    if (give.give_type == "1")
                    {
                        continue;
                    }
                    // Up to give_amtqty copies of the named product are handed out per filled
                    // batch.
                    decimal Num = give.give_amtqty.Value;
                    foreach (var Order in giveOrders)
                    {
                        //赠送数量已用完
                        if (Num <= 0)
                        {
                            break;
                        }
                        //活动中的商品与下单商品做对比（货号相同）
                        if (give.item_id == Order.item_id)
                        {
                            //赠送过的商品
                            if (Order.IsGive || Order.IsCondition)
                            {
                                continue;
                            }
                            //限制赠送数量
                            if (Order.IsGiveLimit)
                            {
                                continue;
                            }
                            Num--;
                            Order.IsGive = true;
                            // The row's add_amt is spread evenly over the given pieces, kept at 0
                            // or above, and later becomes the copy's MarkUpPrice. Example: add_amt
                            // 3 over give_amtqty 2 gives 1.5 each.
                            Order.AddPrice = give.add_amt.Value / give.give_amtqty.Value;
                            if (Order.AddPrice < 0) Order.AddPrice = 0;
                            conditionOrders.FindAll(x => sorts.Contains(x.Sort)).ForEach(x => x.IsOK = true);
                            sorts.Clear();
                            // A still unused condition snapshot of the given product is marked
                            // IsGive, so the outer loop skips it and the gift is not counted
                            // toward the next batch.
                            var obj = conditionOrders.Find(x => x.item_id == Order.item_id && !x.IsCondition && !x.IsGive);
                            if (obj != null)
                                obj.IsGive = true;
                        }
                    }
                }
            }
            //确定赠送
            foreach (var Give in giveOrders)
            {
                if (Give.IsGive)
                {
                    // Results go back to AutoSplitData by matching AutoSplitSort, which each
                    // snapshot carries as Sort.
                    var control = promotion.AutoSplitData.Find(x => x.AutoSplitSort == Give.Sort);
                    if (control == null)
                        continue;
                    // The gift flag and markup are set only when CheckUpdatePrice allows it, but
                    // the B0 record is added either way.
                    if (CheckUpdatePrice(control))
                    {
                        control.IsResultGive = true;
                        control.MarkUpPrice = Give.AddPrice;
                    }
                    Addworkflows(SpecResult, control, "B0");
                }
            }
            //确定条件
            foreach (var item in conditionOrders)
            {
                // Only condition pieces from batches that produced a gift are recorded; pieces
                // left in an unfinished batch keep their earlier record.
                if (item.IsOK)
                {
                    var control = promotion.AutoSplitData.Find(x => x.AutoSplitSort == item.Sort);
                    if (control == null)
                        continue;
                    Addworkflows(SpecResult, control, "B0");
                }
            }
        }

        /// <summary>
        /// GetConditions
        /// </summary>
        public List<OrderItemCondition> GetConditions(List<OrderItemControl> orderItems, List<OrderItemControl> TsItems, bool IsGive = false)
        {
            // Changes the caller's list: when some but not all condition copies are also gifts,
            // copies of those products are removed and appended again in their existing order,
            // which moves them to the end. With IsGive true the list is left as it is.
            if (!IsGive)
            {
                //处理条件商品
                if (TsItems?.Count > 0 && TsItems.Count < orderItems.Count)
                {
                    orderItems.RemoveAll(x => TsItems.Find(y => y.bi_T_Item_Info.item_id == x.bi_T_Item_Info.item_id) != null);
                    orderItems.AddRange(TsItems);
                }
            }
            // Each snapshot keeps GUID, Num, AutoSplitSort, item_id and Price; with a null list
            // the loop does not run and the result is empty.
            var clonItems = new List<OrderItemCondition>();
            for (int i = 0; i < orderItems?.Count; i++)
            {
                OrderItemCondition orderItem = new OrderItemCondition
                {
                    GUID = orderItems[i].GUID,
                    num = orderItems[i].Num,
                    Sort = orderItems[i].AutoSplitSort,
                    item_id = orderItems[i].bi_T_Item_Info.item_id,
                    Price = orderItems[i].Price
                };
                clonItems.Add(orderItem);
            }
            return clonItems;
        }

        /// <summary>
        /// 计算满钱赠物
        /// </summary>
        private void GetBuyHundredAddOneSpecial(pos_specresult SpecResult, PromotionCenter promotion, OrderItemControl OrderItem)
        {
            //满钱赠过
            if (SpecResult.sheet_type == "PY")
            {
                //获取条件商品集合
                List<OrderItemControl> conditionItems = GetBuyHundredAddOneConditionItems_Give(SpecResult, promotion);
                // PY hands out gift products per filled spend threshold, then spreads money rows
                // over the condition copies when fewer than sel_qty gift rounds succeeded; PX only
                // lowers prices through BuyHundredAddOneDiscountPrice.
                if (conditionItems == null || conditionItems.Count == 0) return;
                //计算条件商品价格总和
                decimal conditionItemAmt = conditionItems.Sum(x => x.PriceTotal);//条件商品总金额
                                                                                 //未达到活动最低消费
                if (conditionItemAmt < SpecResult.more_value) return;
                //获取赠送商品集合
                List<OrderItemControl> giveItems = new List<OrderItemControl>();
                foreach (pos_specresult_give_DBModel specresult_give in SpecResult.pos_Specresult_Gives)
                {
                    //商品赠送商品
                    if (specresult_give.give_type == "0")
                    {
                        giveItems.AddRange(promotion.AutoSplitData.FindAll(x => x.bi_T_Item_Info.item_id == specresult_give.item_id && !x.Give && !x.ExchangeGoods && !x.IsResultGive && !ConstSpecialType.GetBoolSpecialType(x.SpecialType)));
                    }
                }
                //商品赠送商品不能为空
                if (giveItems.Count == 0 && SpecResult.pos_Specresult_Gives.FirstOrDefault(x => x.give_type == "1") == null && SpecResult.sheet_type == "PY")
                {
                    return;
                }
                // count is the number of gift rounds that handed out a product. Example: sel_qty 2
                // with one successful round leaves count 1, so CalcGivePrice still runs with type
                // C1.
                int count = 0;
                if (giveItems.Count > 0)
                {
                    giveItems = giveItems.OrderByDescending(x => x.Price).ToList();//按单件金额降序
                    count = BuyHundredAddOneAutomaticGive(conditionItems, giveItems, promotion, SpecResult);//满钱赠物自动计算赠送
                }
                //赠送数量不等于限制数量，特价在下面处理
                if (count >= SpecResult.sel_qty) return;
                //保持数量计算
                //计算比例[扣减总额 / 件数]
                CalcGivePrice(SpecResult, conditionItems, "C1");
            }
            else if (SpecResult.sheet_type == "PX")
            {
                //满钱折扣
                BuyHundredAddOneDiscountPrice(SpecResult, promotion);
            }
        }

        /// <summary>
        /// 获取赠送条件商品集合
        /// </summary>
        private List<OrderItemControl> GetBuyHundredAddOneConditionItems_Give(pos_specresult SpecResult, PromotionCenter promotion)
        {
            // Works like the buy-one-give-one selection but reads products, classes or brands from
            // pos_Moreadd_Details, adds "*" for every product, and keeps only unit A copies. A
            // null detail list matches nothing, because the Any call then yields null rather than
            // true.
            List<OrderItemControl> Items;
            switch (SpecResult.clsbrand_flag)
            {
                case "*":   //所有商品
                    //过滤促销自动赠送集合
                    Items = promotion.AutoSplitData.FindAll(x => !x.Give && !x.ExchangeGoods && !x.IsResultGive && !ConstSpecialType.GetBoolSpecialType(x.SpecialType) && x.bi_T_Item_Info.unit_type == "A");
                    break;
                case "0":
                    //货号促销获取指定货号集合
                    Items = promotion.AutoSplitData.FindAll(x => SpecResult.pos_Moreadd_Details?.Any(y => x.bi_T_Item_Info.item_id == y.item_id) == true && !x.Give && !x.ExchangeGoods && !x.IsResultGive && !ConstSpecialType.GetBoolSpecialType(x.SpecialType) && x.bi_T_Item_Info.unit_type == "A");
                    break;
                case "1":
                    //柜组获取属于此柜组集合
                    Items = promotion.AutoSplitData.FindAll(x => SpecResult.pos_Moreadd_Details?.Any(y => x.bi_T_Item_Info.cls_no.StartsWith(y.clsbrand_no)) == true && !x.Give && !x.ExchangeGoods && !x.IsResultGive && !ConstSpecialType.GetBoolSpecialType(x.SpecialType) && x.bi_T_Item_Info.unit_type == "A");
                    break;
                case "2":
                    //品牌获取属于此品牌集合
                    Items = promotion.AutoSplitData.FindAll(x => SpecResult.pos_Moreadd_Details?.Any(y => x.bi_T_Item_Info.brand_no == y.clsbrand_no) == true && !x.Give && !x.ExchangeGoods && !x.IsResultGive && !ConstSpecialType.GetBoolSpecialType(x.SpecialType) && x.bi_T_Item_Info.unit_type == "A");
                    break;
                default://排除3种关键字之外的数据
                    return null;
            }
            Items = Items != null ? Items.OrderByDescending(x => x.Price).ToList() : null;//按单件金额排序
            return Items;
        }

        /// <summary>
        /// 满钱赠物自动计算赠送
        /// </summary>
        private int BuyHundredAddOneAutomaticGive(List<OrderItemControl> conditionItems, List<OrderItemControl> giveItems, PromotionCenter promotion, pos_specresult SpecResult)
        {
            // Uses the same batching as BuyOneGiveOneAutomaticGive, but each condition copy adds
            // its unit Price toward more_value instead of its quantity, and one filled threshold
            // allows up to sel_qty gift rounds.
            int count = 0;
            var conditionOrders = GetConditions(conditionItems, conditionItems.FindAll(item => giveItems.Any(y => y.bi_T_Item_Info.item_id == item.bi_T_Item_Info.item_id)));
            var giveOrders = GetConditions(giveItems, null, true);
            decimal Price = 0;
            List<int> sorts = new List<int>();
            //循环满足条件商品中的数量
            foreach (var item in conditionOrders)
            {
                //排除已经赠送的商品
                if (item.IsGive)
                {
                    continue;
                }
                sorts.Add(item.Sort);
                Price += item.Price;
                item.IsCondition = true;
                var num = giveOrders.Find(x => x.GUID == item.GUID && !x.IsCondition && !x.IsGive);
                if (num != null)
                    num.IsCondition = true;
                //未达到活动最低消费
                if (Price < SpecResult.more_value)
                {
                    continue;
                }
                Price = 0;
                //计算赠送
                for (int i = 0; i < SpecResult.sel_qty; i++)
                {
                    bool IsOk = false;
                    foreach (var give in SpecResult.pos_Specresult_Gives)
                    {
                        //只处理赠送商品
                        if (give.give_type == "1")
                        {
                            continue;
                        }
                        decimal Num = give.give_amtqty.Value;
                        foreach (var Order in giveOrders)
                        {
                            //赠送数量已用完
                            if (Num <= 0)
                            {
                                break;
                            }
                            //满活动中的商品与下单商品做对比（货号相同）
                            if (give.item_id == Order.item_id)
                            {
                                //赠送过的商品
                                if (Order.IsGive || Order.IsCondition)
                                {
                                    continue;
                                }
                                //限制赠送数量
                                if (Order.IsGiveLimit)
                                {
                                    continue;
                                }
                                Num--;
                                Order.IsGive = true;
                                Order.AddPrice = give.add_amt.Value / give.give_amtqty.Value;
                                if (Order.AddPrice < 0) Order.AddPrice = 0;
                                conditionOrders.FindAll(x => sorts.Contains(x.Sort)).ForEach(x => x.IsOK = true);
                                sorts.Clear();
                                var obj = conditionOrders.Find(x => x.item_id == Order.item_id && !x.IsCondition && !x.IsGive);
                                if (obj != null)
                                    obj.IsGive = true;
                                IsOk = true;
                            }
                        }
                        if (IsOk)
                        {
                            count++;
                            break;
                        }
                    }
                }
            }
            //确定赠送
            foreach (var Give in giveOrders)
            {
                if (Give.IsGive)
                {
                    var control = promotion.AutoSplitData.Find(x => x.AutoSplitSort == Give.Sort);
                    if (control == null)
                        continue;
                    if (CheckUpdatePrice(control))
                    {
                        control.IsResultGive = true;
                        control.MarkUpPrice = Give.AddPrice;
                    }
                    Addworkflows(SpecResult, control, "C0");
                }
            }
            //确定条件
            foreach (var item in conditionOrders)
            {
                if (item.IsOK)
                {
                    var control = promotion.AutoSplitData.Find(x => x.AutoSplitSort == item.Sort);
                    if (control == null)
                        continue;
                    Addworkflows(SpecResult, control, "C0");
                }
            }
            // The caller compares this round count with sel_qty to decide whether money rows are
            // also spread.
            return count;
        }

        /// <summary>
        /// 满钱折价
        /// </summary>
        private void BuyHundredAddOneDiscountPrice(pos_specresult SpecResult, PromotionCenter promotion)
        {
            //获取条件商品集合
            List<OrderItemControl> conditionItems = GetBuyHundredAddOneConditionItems_Over(SpecResult, promotion);
            // Once the PriceTotal sum of the condition copies reaches more_value, PX reprices each
            // of them to ActualOriginalPrice times prc_zkrate when that is lower. Example: a total
            // of 120 against 100 turns an original of 30 at rate 0.9 into 27.
            if (conditionItems == null || conditionItems.Count == 0) return;
            //计算条件商品价格总和
            decimal conditionItemAmt = conditionItems.Sum(x => x.PriceTotal);//条件商品总金额
                                                                             //未达到活动最低消费
            if (conditionItemAmt < SpecResult.more_value.Value) return;
            foreach (OrderItemControl OrderItem in conditionItems)
            {
                // .Value on prc_zkrate and more_value means both must be set on PX sheets, or an
                // InvalidOperationException is thrown.
                decimal Price = Utils.ToDecimal(OrderItem.bi_T_Item_Info.ActualOriginalPrice() * SpecResult.prc_zkrate.Value);
                if (OrderItem.Price > Price)
                {
                    if (CheckUpdatePrice(OrderItem))
                        OrderItem.Price = Price;
                    Addworkflows(SpecResult, OrderItem, "C2");
                }
            }
        }

        /// <summary>
        /// 获取价格条件商品集合
        /// </summary>
        private List<OrderItemControl> GetBuyHundredAddOneConditionItems_Over(pos_specresult SpecResult, PromotionCenter promotion)
        {
            // Same selection as GetBuyHundredAddOneConditionItems_Give, except that special types
            // are excluded through ConstSpecialType.IsMYSY_LDCY_M100 instead of
            // GetBoolSpecialType.
            List<OrderItemControl> Items;
            switch (SpecResult.clsbrand_flag)
            {
                case "*":   //所有商品
                    //过滤促销自动赠送集合
                    Items = promotion.AutoSplitData.FindAll(x => !x.Give && !x.ExchangeGoods && !x.IsResultGive && !ConstSpecialType.IsMYSY_LDCY_M100(x.SpecialType) && x.bi_T_Item_Info.unit_type == "A");
                    break;
                case "0":
                    //货号促销获取指定货号集合
                    Items = promotion.AutoSplitData.FindAll(x => SpecResult.pos_Moreadd_Details?.Any(y => x.bi_T_Item_Info.item_id == y.item_id) == true && !x.Give && !x.ExchangeGoods && !x.IsResultGive && !ConstSpecialType.IsMYSY_LDCY_M100(x.SpecialType) && x.bi_T_Item_Info.unit_type == "A");
                    break;
                case "1":
                    //柜组获取属于此柜组集合
                    Items = promotion.AutoSplitData.FindAll(x => SpecResult.pos_Moreadd_Details?.Any(y => x.bi_T_Item_Info.cls_no.StartsWith(y.clsbrand_no)) == true && !x.Give && !x.ExchangeGoods && !x.IsResultGive && !ConstSpecialType.IsMYSY_LDCY_M100(x.SpecialType) && x.bi_T_Item_Info.unit_type == "A");
                    break;
                case "2":
                    //品牌获取属于此品牌集合
                    Items = promotion.AutoSplitData.FindAll(x => SpecResult.pos_Moreadd_Details?.Any(y => x.bi_T_Item_Info.brand_no == y.clsbrand_no) == true && !x.Give && !x.ExchangeGoods && !x.IsResultGive && !ConstSpecialType.IsMYSY_LDCY_M100(x.SpecialType) && x.bi_T_Item_Info.unit_type == "A");
                    break;
                default://排除3种关键字之外的数据
                    return null;
            }
            Items = Items != null ? Items.OrderByDescending(x => x.Price).ToList() : null;//按单件金额降序
            return Items;
        }

        /// <summary>
        /// 计算条件中要赠送给用户的金额的比例并分给各个商品
        /// </summary>
        /// <param name="SpecResult">菜单中的活动</param>
        /// <param name="conditionItems">排序过的item list</param>
        /// <param name="specType">添加的活动类型</param>
        private void CalcGivePrice(pos_specresult SpecResult, List<OrderItemControl> conditionItems, string specType)
        {
            //活动中赠送给用户的金钱总计多少
            decimal Give_PriceTotal = Utils.ToDecimal(SpecResult.pos_Specresult_Gives.Where(x => x.give_type == "1").Sum(x => x.give_amtqty));
            // Give_PriceTotal is the sum of give_amtqty over money rows (give_type "1"); with no
            // money rows nothing changes.
            if (Give_PriceTotal > 0 && conditionItems.Count > 0)
            {
                //计算条件商品中那些没有折扣的商品价格总和
                List<OrderItemControl> conditionItems_Proportion = conditionItems.Where(x => x.bi_T_Item_Info.zk_flag == "1" && !x.IsResultGive).ToList();
                // Only copies with zk_flag "1" that were not handed out as gifts share the amount;
                // if none remain, nothing changes.
                if (conditionItems_Proportion.Count == 0) return;
                decimal conditionItemAmt = conditionItems_Proportion.Sum(x => x.PriceTotal);//条件商品总金额
                // The amount is multiplied by the number of times the threshold was met: for C1 by
                // spend, floor(total / more_value), otherwise by piece count, floor(count /
                // more_value). Example: C1 with 250 spent, more_value 100 and 10 per threshold
                // gives floor(2.5) × 10 = 20.
                if (specType == "C1")
                    Give_PriceTotal = Math.Floor(conditionItemAmt / SpecResult.more_value.Value) * Give_PriceTotal;
                else
                    Give_PriceTotal = Math.Floor(conditionItems_Proportion.Count / SpecResult.more_value.Value) * Give_PriceTotal;
                //平均下来，每个商品所均分到的这个金额的价格
                decimal Give_item_avg = Utils.ToDecimal(BizCommon.FormatPrice(Give_PriceTotal / conditionItems_Proportion.Count));//赠送金额的平均价格
                //折扣的总和
                decimal Currency_Give_item = 0; //已经折扣过的金额
                                                //把每个商品折扣后剩下的价格，乘以一个系数，这个系数是 需要赠送 总额 / 折扣商品总金额
                for (int i = 0; i < conditionItems_Proportion.Count; i++)
                {
                    // Every copy but the last loses the formatted average, and the last loses what
                    // is left, so rounding differences land on it. Example: with an average of
                    // 6.67, 20 over three copies takes 6.67, 6.67 and 6.66.
                    if ((i + 1) == conditionItems_Proportion.Count)//当最后一个是否，用总额减已折扣的额度
                    {
                        decimal conditionPrice = Utils.ToDecimal(BizCommon.FormatPrice(conditionItems_Proportion[i].PriceTotal - (Give_PriceTotal - Currency_Give_item)));
                        // Only the last copy also gets WholeOrderAmt set to its new amount.
                        conditionItems_Proportion[i].WholeOrderAmt = conditionPrice;
                        priceCalculationService.ChangePrice(conditionItems_Proportion[i], conditionPrice, false);
                    }
                    else
                    {
                        //折扣后的剩下金额（原金额-折扣）
                        decimal conditionPrice = Utils.ToDecimal(BizCommon.FormatPrice(conditionItems_Proportion[i].PriceTotal - Give_item_avg));
                        priceCalculationService.ChangePrice(conditionItems_Proportion[i], conditionPrice, false);
                        Currency_Give_item += Give_item_avg;
                    }
                    // Each sharing copy is recorded with the caller's type code, B1 or C1.
                    Addworkflows(SpecResult, conditionItems_Proportion[i], specType);
                }
            }
        }

        /// <summary>
        /// 将清单中的商品项根据数量拆分成多份
        /// </summary>
        /// <param name="primaryOrderItems">清单中的商品数</param>
        /// <returns>拆分后的item list</returns>
        private List<OrderItemControl> CopyControls(List<OrderItemControl> primaryOrderItems)
        {
            // The result holds only split copies. Lines with no candidates, or with neither gift
            // rows nor a combination type (ME, PY, PX, PG, PE), are not copied.
            List<OrderItemControl> AutoSplit = new List<OrderItemControl>();
            foreach (var item in primaryOrderItems)
            {
                //没有活动
                var conuts = item.ItemVipWithPromotions?.GivesSpecResults?.Count + item.ItemVipWithPromotions?.ItemSpecResults?.Count;
                // If either count is null, the nullable sum is null and the comparison is false,
                // so such a line goes on to the combination check instead of being skipped.
                if (item.ItemVipWithPromotions == null || conuts <= 0)
                    continue;

                //组合类活动
                if (item.ItemVipWithPromotions.GivesSpecResults?.Count > 0 || item.ItemVipWithPromotions.ItemSpecResults?.Any(x => x.sheet_type == "ME" || x.sheet_type == "PY" || x.sheet_type == "PX" || x.sheet_type == "PG" || x.sheet_type == "PE") == true)
                {
                    //促销拆分在此处理
                    for (int i = 1; i <= item.Num; i++)
                    {
                        // Each piece becomes its own copy through Utils.CopyList, and
                        // CombinationControls later finds the parent line by GUID. Example: Num 3
                        // gives three copies of Num 1.
                        OrderItemControl orderItem = Utils.CopyList(item);
                        if (i < item.Num && (i + 1) > item.Num)
                            orderItem.Num = item.Num - i;
                        else
                            orderItem.Num = 1;
                        // AutoSplitSort is 1-based and counts across all lines, so after three
                        // earlier copies the next line's copies get 4, 5 and 6. The handlers use
                        // it to order copies and to find them again.
                        orderItem.AutoSplitSort = AutoSplit.Count + 1;
                        AutoSplit.Add(orderItem);
                    }
                }
            }
            return AutoSplit;
        }

        /// <summary>
        /// 合并同一组合类型商品
        /// </summary>
        /// <param name="orders">商品清单对象集合</param>
        /// <param name="AutpSplitOrderItems">计算后的商品清单对象集合</param>
        private void CombinationControls(List<OrderItemControl> orders, List<OrderItemControl> AutpSplitOrderItems)
        {
            // Groups copies by GUID, price and sheet, and handles each group once, at its first
            // copy.
            List<CombinationPromotion> combin = new List<CombinationPromotion>();
            foreach (OrderItemControl item in AutpSplitOrderItems)
            {
                //已存在组合中[GUID、价格、活动]
                if (combin.Find(x => x.GUID == item.GUID && x.Price == item.Price && x.SpecSheet == item.SpecSheet) != null)
                {
                    continue;
                }
                combin.Add(new CombinationPromotion { GUID = item.GUID, Price = item.Price, SpecSheet = item.SpecSheet });
                List<OrderItemControl> control = AutpSplitOrderItems.FindAll(x => x.GUID == item.GUID && x.Price == item.Price && x.SpecSheet == item.SpecSheet);
                // The parent is the line in orders with the same GUID.
                OrderItemControl orderControl = orders.Find(x => x.GUID == item.GUID);
                //数量相等
                if (orderControl.Num == control.Sum(x => x.Num))
                {
                    orderControl.Price = item.Price;
                    // Workflows and the other results come from the group's first copy.
                    orderControl.workflows = item.workflows;
                    orderControl.SpecSheet = item.SpecSheet;
                    orderControl.SpecialType = item.SpecialType;
                    orderControl.IsResultGive = item.IsResultGive;
                    orderControl.MarkUpPrice = item.MarkUpPrice;
                }
                else
                {
                    OrderItemControl newResult = Utils.CopyList(orderControl);
                    orderControl.Num -= control.Sum(x => x.Num);
                    newResult.Num = control.Sum(x => x.Num);
                    newResult.Price = item.Price;
                    newResult.workflows = item.workflows;
                    newResult.SpecSheet = item.SpecSheet;
                    newResult.SpecialType = item.SpecialType;
                    newResult.IsResultGive = item.IsResultGive;
                    newResult.MarkUpPrice = item.MarkUpPrice;
                    newResult.GUID = Guid.NewGuid().ToString("N");
                    orders.Insert(orders.FindIndex(x => x.GUID == item.GUID), newResult);
                }
            }
        }

        /// <summary>
        /// Re-applying the sheet already in SpecSheet does nothing. Every call in this file keeps
        /// IsClear true, so the list is cleared first and ends with a single entry whose Index is
        /// 1. SpecSheet and SpecialType set here are the values CombinationControls later groups
        /// and copies.
        /// </summary>
        private void Addworkflows(pos_specresult SpecResult, OrderItemControl OrderItem, string specialType, bool IsClear = true)
        {
            if (OrderItem.SpecSheet == SpecResult.sheet_no) return;
            if (IsClear) OrderItem.workflows.Clear();
            PromotionWorkflow promotionWorkflow = new PromotionWorkflow();
            promotionWorkflow.Index = OrderItem.workflows.Count + 1;
            promotionWorkflow.SpecResult = SpecResult;
            OrderItem.workflows.Add(promotionWorkflow);
            OrderItem.SpecSheet = SpecResult.sheet_no;
            OrderItem.SpecialType = specialType;
        }

        /// <summary>
        /// 判断该商品是否计算满额促销
        /// </summary>
        private bool CheckItem(OrderItemControl OrderItem)
        {
            //商品自动送不参与满额促销
            if (OrderItem.bi_T_Item_Info.itemcs_flag != "1" && !OrderItem.Give && !OrderItem.ExchangeGoods && !OrderItem.IsResultGive)
            {
                // Passes lines whose itemcs_flag is not "1", that are not a gift, exchange or
                // promotion gift, and that either carry a PG or PY candidate or have a zk_flag
                // other than "0". A line with zk_flag "0" and only other promotion types is left
                // out.
                if (OrderItem.ItemVipWithPromotions?.ItemSpecResults?.Any(x => x.sheet_type == "PG") == true || OrderItem.ItemVipWithPromotions?.ItemSpecResults?.Any(x => x.sheet_type == "PY") == true || OrderItem.bi_T_Item_Info.zk_flag != "0")
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// 开启进行即时折扣
        /// </summary>
        private bool CheckUpdatePrice(OrderItemControl OrderItem)
        {
            // zk_flag "0" blocks price and gift changes, but callers still record the promotion,
            // so such a line can show a sheet without a changed price.
            if (OrderItem.bi_T_Item_Info.zk_flag == "0") return false;
            else return true;
        }
    }
}
