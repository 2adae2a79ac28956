/*
 * Checks a scanned item's sale price against its purchase and lowest prices.
 * CheckInPriceOrLessPrcOrOrgPrc first works out those prices and the original price for the item's
 * packaging, and picks a named fallback price. LessInPrice and lessLowPrc then compare the actual
 * sale price with those figures and report whether, and to what, the price must change.
 * LessInPrice relies on SalePriceLessInPrice, which applies the system settings for selling below
 * purchase price: one for promotional prices, one for ordinary prices. All methods are static and
 * share no state; the BizLessPrcCheckPrc from the first call is the input the other two expect.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;
using System;
using System.Linq;


namespace MILELOR.Cloud.POS.BLL
{
    public class BizPriceNew
    {
        #region 最低价限制
        //商品扫入是否进行促销、最低价计算 0：表示正常商品最低价计算，1：表示促销商品最低价计算 2：表示商品设置时不计算最低价

        /// <summary>
        /// 检查和验证 进价>最低价>原价 的替换调用
        /// </summary>
        /// <param name="item"></param>
        public static BizLessPrcCheckPrc CheckInPriceOrLessPrcOrOrgPrc(bi_item item)
        {
            var ret = new BizLessPrcCheckPrc();
            decimal inprc = 0;
            decimal lesssaleprc = 0;
            decimal realprc = 0;
            // For big packaging ("B") every figure is per big unit. The purchase price comes from
            // big_inprc and the lowest price is lowsale_prc times unit_factor. The original price
            // is big_saleprc, or sale_prc times unit_factor when big_saleprc is zero. Example:
            // lowsale_prc 2 with unit_factor 6 gives a lowest price of 12.
            if (item.unit_type == "B")
            {
                // This writes back into the caller's item, so a zero or negative unit_factor also
                // becomes 1 for later users of the same object.
                item.unit_factor = item.unit_factor <= 0 ? 1 : item.unit_factor;
                inprc = item.big_inprc;
                lesssaleprc = item.lowsale_prc * item.unit_factor;
                if (item.big_saleprc == 0)
                {
                    if (item.unit_factor == 0)
                    {
                        realprc = item.sale_prc;
                    }
                    else
                    {
                        realprc = item.sale_prc * item.unit_factor;
                    }
                }
                else
                {
                    realprc = item.big_saleprc;
                }
            }
            else
            {
                inprc = item.in_prc;
                lesssaleprc = item.lowsale_prc;
                realprc = item.sale_prc;
            }

            // The purchase price goes through BizCommon.GetInPriceOfBranch, and its return value
            // is what the later comparisons and ret.in_prc use.
            inprc = BizCommon.GetInPriceOfBranch(item.unit_type, item.item_id, inprc);

            Log.WriteDebug($"单位(A普通包装，B大包装):{item.unit_type};进价:{inprc};最低价:{lesssaleprc};原价:{realprc}");


            // The defaults keep the original price. org_prc and lowsale_prc carry the computed
            // figures whichever price ends up in RealPrc.
            ret.Name = "原价";
            ret.RealPrc = realprc;
            ret.in_prc = inprc;
            ret.lowsale_prc = lesssaleprc;
            ret.org_prc = realprc;

            // The three checks run in order, and each can override the one before. Example:
            // purchase 5, lowest 4, original 10 picks lowest, then purchase because 5 > 4; the
            // third check fails since 10 is not below 4, so RealPrc is 5 named 进价. With purchase
            // 3, lowest 6, original 5, the third check wins and RealPrc is 5 named 原价.
            if (lesssaleprc > 0)
            {
                ret.RealPrc = lesssaleprc;
                ret.Name = "最低价";
            }
            if (inprc > lesssaleprc && lesssaleprc > 0)
            {
                ret.RealPrc = inprc;
                ret.Name = "进价";
            }
            // The original price replaces the floor only when it is below the lowest price yet
            // still at or above a positive purchase price.
            if (realprc < lesssaleprc && lesssaleprc > 0 && realprc >= inprc && inprc > 0)
            {
                ret.RealPrc = realprc;
                ret.Name = "原价";
            }

            return ret;
        }

        /// <summary>
        /// 检查和验证 进价>最低价>原价 的替换调用
        /// </summary>
        /// <param name="item"></param>
        /// <param name="salePriceRet"></param>
        /// <param name="prcs"></param>
        /// <param name="onTimeSaleAmt"></param>
        public static BizLessPrcResult LessInPrice(bi_item item, SalePriceRet salePriceRet, BizLessPrcCheckPrc prcs, decimal onTimeSaleAmt)
        {
            // These defaults mean no change and nothing to ask; they are also what comes back if
            // the check throws before changing them.
            var ret = new BizLessPrcResult();
            ret.Question = false;
            ret.Message = string.Empty;
            ret.Remark = string.Empty;
            ret.RealPrc = 0;
            ret.IsChangedPrc = false;

            try
            {
                // 特殊处理进价问题 销售低于进价时强制转成进价              
                var chkLessInRet = BizPriceNew.SalePriceLessInPrice(item.item_id, prcs.in_prc, item.unit_type, salePriceRet, onTimeSaleAmt);

                // Only items with item_flag "00" are adjusted or questioned; any other flag
                // returns the defaults whatever the check found.
                if (!chkLessInRet.bResult && item.item_flag == "00")
                {
                    ret.Question = false;
                    ret.Message = chkLessInRet.errMsg + ",系统自动转" + prcs.Name + "销售";

                    // The price label in the remark is read back from the check's message: only
                    // the promotional-rule message contains 促销价.
                    var _priceType = chkLessInRet.errMsg.Contains("促销价") ? "促销价" : "销售价";

                    ret.Remark = $"{_priceType}{salePriceRet.Price.Value}不能低于进价{prcs.in_prc},转{prcs.Name}{prcs.RealPrc}";
                    // The replacement is the fallback chosen by CheckInPriceOrLessPrcOrOrgPrc,
                    // which may be the purchase, lowest or original price.
                    ret.RealPrc = prcs.RealPrc;
                    ret.IsChangedPrc = true;
                }
                else if (!string.IsNullOrEmpty(chkLessInRet.errMsg) && item.item_flag == "00")
                {
                    // Reached when the check passed but left a message, which SalePriceLessInPrice
                    // does only for setting value 2; Question tells the caller to ask for
                    // confirmation.
                    ret.Question = true;
                    ret.Message = chkLessInRet.errMsg;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPriceNew), ex);
            }
            return ret;
        }

        /// <summary>
        /// 最低价
        /// </summary>
        /// <param name="item"></param>
        /// <param name="salePriceRet"></param>
        /// <param name="prcs"></param>
        /// <returns></returns>
        public static BizLessPrcResult lessLowPrc(bi_item item, SalePriceRet salePriceRet, BizLessPrcCheckPrc prcs)
        {
            var ret = new BizLessPrcResult();
            ret.Question = false;//是否调用方需要提示，暂时没有用到
            ret.Message = string.Empty;
            ret.Remark = string.Empty;
            ret.RealPrc = 0;
            ret.IsChangedPrc = false;

            try
            {
                // Fires only when the sale price is below a positive lowest price and item_flag is
                // not "03". Example: a sale price of 3.00 against a lowest price of 4.00 switches
                // to prcs.RealPrc. A null Price throws into the catch and leaves the no-change
                // defaults.
                if (salePriceRet.Price.Value < prcs.lowsale_prc && prcs.lowsale_prc > 0 && item.item_flag != "03")
                {
                    ret.Message = $"不能低于最低售价，系统自动转" + prcs.Name + "销售";
                    ret.Remark = $"{salePriceRet.Price.Value}低于最低价{prcs.lowsale_prc},转{prcs.Name}{prcs.RealPrc}";
                    ret.RealPrc = prcs.RealPrc;
                    ret.IsChangedPrc = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPriceNew), ex);
            }
            return ret;
        }

        /// <summary>
        /// 促销价与销售价低于进价验证
        /// </summary>
        /// <param name="itemId">企业商品ID</param>
        /// <param name="inPrice">商品进价</param>
        /// <param name="unit_type">包装类型(A普通包装，B大包装)</param>
        /// <param name="salePriceRet">促销价</param>
        /// <param name="sale_amt">销售价</param>
        /// <returns></returns>
        public static Result SalePriceLessInPrice(int itemId, decimal inPrice, string unit_type, SalePriceRet salePriceRet, decimal sale_amt)
        {
            Result ret = new Result();
            // Starts as allowed; only an empty setting or value 0 turns it to false below.
            ret.bResult = true;

            decimal in_prc = 0;
            try
            {
                // The comparisons use the purchase price returned by BizCommon.GetInPriceOfBranch,
                // not inPrice directly.
                in_prc = BizCommon.GetInPriceOfBranch(unit_type, itemId, inPrice);
                // Either a promotional price or sale_amt below purchase price triggers the rules.
                // A null salePriceRet leaves only sale_amt to compare. If neither is below, ret
                // comes back true with no message.
                if ((salePriceRet != null && salePriceRet.Price.Value < in_prc)
                    || (sale_amt < in_prc))
                {
                    // A non-empty SaleType other than "20", "AS" and "BS" counts as a promotion
                    // and is judged by PvLessInPrice alone, even when it was sale_amt that fell
                    // below purchase price. Those three types and an empty type fall through to
                    // the ordinary rule.
                    if (!string.IsNullOrEmpty(salePriceRet?.SaleType)
                        && salePriceRet.SaleType != "20"
                        && salePriceRet.SaleType != "AS"
                        && salePriceRet.SaleType != "BS")
                    {
                        var value = BizSystem.GetValue(SysIds.PvLessInPrice, false);//促销价低于进价是否允许标识 0否  1是    2提示
                        // An empty value or 0 rejects; 1 allows silently; 2 allows but leaves a
                        // question in errMsg. Any other value allows with no message.
                        if (string.IsNullOrEmpty(value) || value == "0")
                        {
                            ret.bResult = false;
                            ret.errMsg = "促销价不能低于进价";
                        }
                        else
                        {
                            if (value == "1")//允许销售
                            {
                                ret.bResult = true;
                            }
                            else if (value == "2")
                            {
                                ret.bResult = true;
                                ret.errMsg = "促销价低于进价,是否继续?";
                            }
                        }
                        // Returning here stops the ordinary lessinPrice setting from also being
                        // applied to a promotion.
                        return ret;

                    }

                    var priceValue = BizSystem.GetValue(SysIds.lessinPrice, false);//销售价低于进价是否允许 取值： 0：不允许,1允许,2提示

                    // Uses the same reading as the promotion setting: empty or 0 rejects, 1
                    // allows, 2 allows with a prompt, and anything else allows silently.
                    if (string.IsNullOrEmpty(priceValue) || priceValue == "0")
                    {
                        ret.bResult = false;
                        ret.errMsg = "销售价不能低于进价";
                    }
                    else
                    {
                        if (priceValue == "1")//允许销售
                        {
                            ret.bResult = true;
                        }
                        else if (priceValue == "2")
                        {
                            ret.bResult = true;
                            ret.errMsg = "销售价低于进价,是否继续?";
                        }
                    }

                }

                return ret;
            }
            catch (Exception ex)
            {
                // A throw keeps whatever ret held, which is still bResult true unless a rejection
                // was already recorded.
                Log.WriteLog(typeof(BizPriceNew), ex);
            }

            return ret;
        }
        #endregion
    }
}
