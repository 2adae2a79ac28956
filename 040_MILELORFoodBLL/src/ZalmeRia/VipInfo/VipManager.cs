/*
 * Computes the loyalty points a member earns on an item line, and looks up a single member record
 * by number. The instance GetVipIntegral loads the item and reads its own integral_rate. It either
 * divides the paid amount by that rate or, when the rate is -1, hands off to the static rule-based
 * overload. That overload finds the member integral rule, applies its minimum-amount threshold and
 * rounding mode, and may then multiply the points by a weighting rule tied to a date window, a
 * weekday mask, or the member's birthday, birthday week or birthday month. Member and rule lookups
 * go either to local BizVipInfo calls or through AliSrvProxy, chosen each time by
 * StaticModel.ISaliSrv.
 */
using System;
using System.Collections.Generic;
using MILELOR.Utility;
using MILELOR.Food.DAL.VipInfo;
using MILELOR.Food.Model;
using MILELOR.Food.BLL.VipInfo;
using MILELOR.Food.Model.ShopMall;
using MILELOR.Food.DAL.ItemInfo;
using MILELOR.Food.Model.Static;
using MILELOR.SrvProxy;

namespace MILELOR.Food.BLL.ZalmeRia.VipInfo
{
    public class VipManager
    {
        /// <summary>
        /// Each VipManager instance builds its own BizItemInfo and BizVipInfo for the instance
        /// methods; the static overloads cannot reach these fields and create their own BizVipInfo
        /// instead.
        /// </summary>
        MILELOR.Food.BLL.ItemInfo.BizItemInfo bizitem = new MILELOR.Food.BLL.ItemInfo.BizItemInfo();
        BizVipInfo bizVipInfo = new BizVipInfo();

        /// <summary>
        /// Builds a shop-mall item query for one item and size and returns whatever GetItemModel
        /// yields. The rate-refetch paths below pass an empty size to read the item record that has
        /// no size.
        /// </summary>
        private bi_itemParam GetItemInfo(int softid, int itemId, string itemSize = "")
        {
            bi_itemParam itemParam = new bi_itemParam();

            bi_itemParam itemInfoParam = new bi_itemParam();
            itemInfoParam.softid = softid;
            itemInfoParam.bizType = BizType.QUERY_ITEM_SHOPMALL;
            itemInfoParam.item_id = itemId;
            itemInfoParam.item_size = itemSize;
            //获取商品
            itemParam = bizitem.GetItemModel(itemInfoParam);
            return itemParam;
        }

        /// <summary>
        /// 得到会员数据
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="Vip_No"></param>
        /// <param name="branchNo"></param>
        public vip_infoParam SelectVip(int softid, string Vip_No, string branchNo="")
        {
            PageQueryResult<vip_infoParam> viplist = new PageQueryResult<vip_infoParam>();

            vip_infoParam vipparam = new vip_infoParam();

            // The lookup is by vip number, narrowed by branch when branchNo is given; the default
            // empty branch is passed on as it is.
            vipparam.querType = "vip_no";
            vipparam.querValue = Vip_No;
            vipparam.softid = softid;
            vipparam.branch_no = branchNo;
            vipparam.bizType = BizType.QUERY_VIPINFO;
            // When ISaliSrv is true the query runs through the local BizVipInfo; otherwise the
            // same parameter object is sent through AliSrvProxy as a SELECT.
            if (StaticModel.ISaliSrv)
            {
                viplist = bizVipInfo.GetPageLst(vipparam);
            }
            else {
                viplist = AliSrvProxy.WebRequestQuery<vip_infoParam>(pubQueryModel.SELECT, vipparam);
            }
            // Only an exact single match is returned. A null page, a null list, zero rows or
            // several rows all give null.
            if (viplist != null && viplist.LstResult != null && viplist.LstResult.Count == 1)
            {
                return viplist.LstResult[0];
            }
            return null;
        }

        /// <summary>
        /// Points for one item line. The regular member (vipInfo) is checked first, and the second
        /// member kind (zdvipInfo) only when vipInfo is null or its is_integral is not "1"; with
        /// neither earning, the result is 0. The item's integral_rate chooses the path: for a
        /// regular member -1 defers to the rule lookup, a positive rate is the amount per point
        /// (realAmt 50 at rate 2 gives 25), and 0 or other negatives leave 0.
        /// </summary>
        public decimal GetVipIntegral(int softid, string branch_jg, vip_infoParam vipInfo, ZDVipInfo zdvipInfo, decimal realAmt, int itemId, string itemSize = "")
        {
            bi_itemParam itemInfo = GetItemInfo(softid, itemId, itemSize);
            decimal viplItem = 0;
            //积分规则 首先商品设不设， 否则用门店积分规则
            if (vipInfo != null && vipInfo.is_integral == "1")//普通会员 
            {
                    decimal integral_rate = itemInfo.integral_rate.ToDecimal();
                    // -1 marks an item with no rate of its own, so the static overload looks up
                    // the rule for this branch, member type, category and brand instead.
                    if (integral_rate == -1)//用会员积分 后台计算
                    {
                        viplItem = GetVipIntegral(softid, branch_jg, itemInfo, vipInfo, zdvipInfo, realAmt);
                        // -1 back from the static overload means no rule row matched.
                        // integral_rate is still -1 at this point, so the positive-rate branch is
                        // not entered and the result stays 0.
                        if (viplItem == -1)//未取到门店规则 品牌 类别
                        {
                            viplItem = 0;
                            if (integral_rate > 0)
                            {
                                if (integral_rate > 0 && integral_rate < 1)
                                {
                                    bi_itemParam itemInfo1 = GetItemInfo(softid, itemId, "");
                                    if (itemInfo1 != null)
                                    {
                                        integral_rate = itemInfo1.integral_rate.ToDecimal();
                                    }
                                }
                                viplItem = realAmt / integral_rate;
                                viplItem = Math.Abs(integral_rate <= 0 ? 0 : viplItem);
                            }
                        }
                    }
                    else
                    {
                        if (integral_rate != 0 && integral_rate > 0)
                        {
                            // A rate strictly between 0 and 1 is not used directly. The item is
                            // fetched again with an empty size, and that record's rate replaces
                            // it: a sized item at 0.5 whose sizeless record has rate 5 gives
                            // realAmt 50 / 5 = 10.
                            if (integral_rate > 0 && integral_rate < 1)
                            {
                                bi_itemParam itemInfo1 = GetItemInfo(softid, itemId, "");
                                if (itemInfo1 != null)
                                {
                                    integral_rate = itemInfo1.integral_rate.ToDecimal();
                                }
                            }
                            // The ternary covers a replacement rate of 0 or below, which gives 0
                            // points. Math.Abs makes a negative amount earn positive points: -50
                            // at rate 5 gives 10, not -10.
                            viplItem = integral_rate <= 0 ? 0 : realAmt / integral_rate;
                            viplItem = Math.Abs(integral_rate <= 0 ? 0 : viplItem);
                        }
                    }
            }
            else if (zdvipInfo != null && zdvipInfo.is_integral == "1")//众定会员
            {
                // The second member kind uses the same item-rate rules but never calls the
                // rule-based overload. With rate -1 the result stays 0, because the positive-rate
                // branch inside is not entered.
                decimal integral_rate = itemInfo.integral_rate.ToDecimal();
                if (integral_rate == -1)//用品牌积分组 后台未定义会员规则 用默认商品积分规则
                {
                    viplItem = 0;
                    if (integral_rate > 0)
                    {
                        if (integral_rate > 0 && integral_rate < 1)
                        {
                            bi_itemParam itemInfo1 = GetItemInfo(softid, itemId, "");
                            if (itemInfo1 != null)
                            {
                                integral_rate = itemInfo1.integral_rate.ToDecimal();
                            }
                        }
                        viplItem = realAmt / integral_rate;
                        viplItem = Math.Abs(integral_rate <= 0 ? 0 : viplItem);
                    }
                }
                else if (integral_rate != 0 && integral_rate > 0)
                {
                    // Same sub-1 rate refetch as above: the sizeless item record's rate replaces
                    // the sized one before dividing.
                    if (integral_rate > 0 && integral_rate < 1)
                    {
                        bi_itemParam itemInfo1 = GetItemInfo(softid, itemId, "");
                        if (itemInfo1 != null)
                        {
                            integral_rate = itemInfo1.integral_rate.ToDecimal();
                        }
                    }
                    viplItem = integral_rate <= 0 ? 0 : realAmt / integral_rate;
                    viplItem = Math.Abs(integral_rate <= 0 ? 0 : viplItem);
                }
            }
            return viplItem;
        }

        private static string ZDVipTypeToCTX(string vipType)
        {
            // Every card type maps to the default member type code "000", so rule lookups for the
            // second member kind always use that code, whatever card_type holds.
            return "000";//默认积分
        }
        /// <summary>
        /// 获取会员积分
        /// </summary>
        /// <param name="item"></param>
        /// <param name="vip"></param>
        /// <returns></returns>
        public static decimal GetVipIntegral(int softid, string branch_jg, bi_itemParam item, vip_infoParam vip, ZDVipInfo zdvip, decimal realAmt)
        {
            // Rule path. Returns -1 when no rule row matches, 0 when the matched rule turns
            // earning off, and otherwise the rounded and possibly weighted points. Any exception
            // is logged, and the points computed up to that moment are returned.
            MILELOR.Food.BLL.VipInfo.BizVipInfo bizvipInfo = new MILELOR.Food.BLL.VipInfo.BizVipInfo();
            decimal ActIntegral = 0;
            try
            {
                decimal vipIntegral = 0;
                // These defaults apply when later lookups leave them unset: earning on, rate_type
                // "00", no minimum amount, and member type "000" when neither member object is
                // passed.
                string rule_type = "1"; //默认1 返回积分
                string rate_type = "00";
                decimal more_amt = 0;
                string brand_no = item.brand_no;
                string cls_no = item.cls_no;
                string viptype_no = "000";
                //积分规则获取 优先取会员积分规则 查会员积分表(vip_integralrule)根据会员类型编码、类别编码、品牌编码 取积分规则
                if (vip != null)
                {
                    // The regular member's type is used whenever vip is set, even if zdvip is also
                    // passed.
                    viptype_no = vip.viptype_no;
                }
                else if (zdvip != null)
                {
                    viptype_no = ZDVipTypeToCTX(zdvip.card_type);
                }
                // VIntegral feeds the proxy query and vipInfoParam1 the local query. Both carry
                // the same branch, member type, category and brand, so a change to one filter has
                // to be made in both.
                Vip_RuleParam VIntegral = new Vip_RuleParam();
                VIntegral.softid = softid;
                VIntegral.branch_no = branch_jg;
                VIntegral.viptype_no = viptype_no;
                VIntegral.cls_no = cls_no;
                VIntegral.brand_no = brand_no;
                VIntegral.bizType = BizType.QUERY_INTEGRAL_RULE;
                //积分规则
                List<Vip_IntegralRule> judgeRule = null;
                if (StaticModel.ISaliSrv)
                {
                    vip_infoParam vipInfoParam1 = new vip_infoParam();
                    vipInfoParam1.softid = softid;
                    vipInfoParam1.branch_no = branch_jg;
                    vipInfoParam1.viptype_no = viptype_no;
                    vipInfoParam1.cls_no = cls_no;
                    vipInfoParam1.brand_no = brand_no;
                    vipInfoParam1.bizType = BizType.QUERY_INTEGRAL_RULE;

                    judgeRule = bizvipInfo.GetIntegralRule(vipInfoParam1).LstResult;
                }
                else {
                    judgeRule = AliSrvProxy.WebRequestQuery<Vip_IntegralRule>(pubQueryModel.SELECT, VIntegral).LstResult;
                }
                // Only the first rule row is used. A null or empty list ends the method with -1,
                // which the instance caller reads as no rule found.
                if (judgeRule != null && judgeRule.Count > 0)
                {
                    string rule_levelType = Utils.ToStringEx(judgeRule[0].rule_type);
                    vipIntegral = Utils.ToDecimal(judgeRule[0].integral_rate);
                    rule_type = Utils.ToStringEx(judgeRule[0].is_integral);//需要不需要积分
                    // A rule of level "00" carries its own rate_type and minimum amount. Any other
                    // level either turns points off (is_integral "0" returns 0 at once) or takes
                    // rate_type and more_amt from a rule queried by softid alone. If that query
                    // returns nothing, the defaults "00" and 0 stay in force.
                    if (rule_levelType == "00")
                    {
                        rate_type = Utils.ToStringEx(judgeRule[0].rate_type);
                        more_amt = Utils.ToDecimal(judgeRule[0].more_amt);
                    }
                    else
                    {
                        if (rule_type == "0")
                        {
                            return 0;
                        }
                        else
                        {
                            //返回积分 延续会员积分规则
                            vip_infoParam vipInfoParam1 = new vip_infoParam();
                            vipInfoParam1.softid = softid;
                            vipInfoParam1.bizType = BizType.QUERY_INTEGRAL_RULE_RATE;
                            Vip_IntegralRule judgeRule1 = null;
                            if (StaticModel.ISaliSrv)
                            {
                                judgeRule1 = bizvipInfo.GetRateType(vipInfoParam1).Result;
                            }
                            else {
                                judgeRule1 = AliSrvProxy.WebRequestQuery<Vip_IntegralRule>(pubQueryModel.SELECT, vipInfoParam1).Result;
                            }
                            if (judgeRule1 != null)
                            {
                                rate_type = judgeRule1.rate_type;
                                more_amt = Utils.ToDecimal(judgeRule1.more_amt);
                            }
                        }
                    }
                    //计算rate_type 计算积分的方式，多1元积1分，多10元积一分。
                    //控制金额 more_amt 多少以上金额才计算积分
                    if (realAmt >= more_amt)
                    {
                        // The threshold is inclusive, and the rule's integral_rate is the amount
                        // per point. For example, realAmt 96 at rate 10 with more_amt 50 gives
                        // 9.6, which becomes 10 under rate_type "01" or 9 under "02". Below the
                        // threshold, ActIntegral stays 0 and no weighting follows. A rate of 0
                        // makes the decimal division throw; the outer catch logs it and 0 is
                        // returned.
                        ActIntegral = GetVipIntegral(rate_type, realAmt / vipIntegral);
                    }
                    //计算生日积分，根据积分类型给积分加权  比如生日计算积分翻倍.到这一步继续可延伸其他类型加权算法
                    if (ActIntegral > 0)
                    {
                        // The current time is read once, so every window, weekday and birthday
                        // check below compares against the same instant.
                        DateTime ntime = DateTime.Now;

                        //获取积分加权规则
                        vip_infoParam vipInfoParam = new vip_infoParam();
                        vipInfoParam.softid = softid;
                        vipInfoParam.branch_no = branch_jg;
                        vipInfoParam.viptype_no = viptype_no;
                        vipInfoParam.bizType = BizType.QUERY_INTEGRAL_DOU;
                        List<vip_integraldou> integDouRuleList = null;
                        if(StaticModel.ISaliSrv)
                        {
                            integDouRuleList = bizvipInfo.GetIntegralDou(vipInfoParam).LstResult;
                        }
                        else{
                            integDouRuleList = AliSrvProxy.WebRequestQuery<vip_integraldou>(pubQueryModel.SELECT, vipInfoParam).LstResult;
                        }
                        // Only the first weighting rule is used. With none, the points stay as
                        // rounded above.
                        if (integDouRuleList != null && integDouRuleList.Count > 0)
                        {
                            string dou_type = Utils.ToStringEx(integDouRuleList[0].dou_type);
                            decimal dou_num = Utils.ToDecimal(integDouRuleList[0].dou_nums);
                            string birthday = string.Empty;
                            string birthday2 = string.Empty;
                            if (vip != null)
                            {
                                birthday = Utils.ToStringEx(vip.birth_date);
                                birthday2 = vip.birth_date2;
                            }
                            // When both member objects are passed, the second member's birthday
                            // overrides the first. It fills both birthday slots, so the
                            // two-birthday checks test the same date twice.
                            if (zdvip != null)
                            {
                                birthday = zdvip.birthday;
                                birthday2 = zdvip.birthday;
                            }
                            string start_date;
                            string end_date;
                            string week_str;
                            // Each case multiplies by dou_num at most once and then reapplies the
                            // rate_type rounding, because a fractional multiplier can leave a
                            // fraction: 7 points x 1.5 = 10.5. A dou_type outside "00" to "03"
                            // leaves the points unchanged.
                            switch (dou_type)
                            {
                                case "00":
                                    //根据日期
                                    start_date = Utils.ToStringEx(integDouRuleList[0].start_date);
                                    end_date = Utils.ToStringEx(integDouRuleList[0].end_date);
                                    week_str = Utils.ToStringEx(integDouRuleList[0].week_str);
                                    // A missing start or end date leaves that side of the window
                                    // open. With both missing, only the weekday mask decides. The
                                    // comparisons use the current time, including the time of day,
                                    // against the converted dates.
                                    if (string.IsNullOrWhiteSpace(start_date) && string.IsNullOrWhiteSpace(end_date))
                                    {
                                        // The weekday weighting runs first and the rounding
                                        // second, so rounding sees the multiplied value.
                                        ActIntegral = GetVipIntegral(week_str, ActIntegral, ntime, dou_num);
                                        ActIntegral = GetVipIntegral(rate_type, ActIntegral);
                                    }
                                    else if (string.IsNullOrWhiteSpace(start_date) && !string.IsNullOrWhiteSpace(end_date))
                                    {
                                        DateTime endtime = Utils.ToDateTime(Utils.ToStringEx(integDouRuleList[0].end_date), DateTime.Now).Value;
                                        if (ntime <= endtime)
                                        {
                                            ActIntegral = GetVipIntegral(week_str, ActIntegral, ntime, dou_num);
                                            ActIntegral = GetVipIntegral(rate_type, ActIntegral);
                                        }
                                    }
                                    else if (!string.IsNullOrWhiteSpace(start_date) && string.IsNullOrWhiteSpace(end_date))
                                    {
                                        DateTime starttime = Utils.ToDateTime(Utils.ToStringEx(integDouRuleList[0].start_date), DateTime.Now).Value;
                                        if (ntime >= starttime)
                                        {
                                            ActIntegral = GetVipIntegral(week_str, ActIntegral, ntime, dou_num);
                                            ActIntegral = GetVipIntegral(rate_type, ActIntegral);
                                        }
                                    }
                                    else if (!string.IsNullOrWhiteSpace(start_date) && !string.IsNullOrWhiteSpace(end_date))
                                    {
                                        DateTime starttime = Utils.ToDateTime(Utils.ToStringEx(integDouRuleList[0].start_date), DateTime.Now).Value;
                                        DateTime endtime = Utils.ToDateTime(Utils.ToStringEx(integDouRuleList[0].end_date), DateTime.Now).Value;
                                        // Both bounds are inclusive; the weekday mask still has to
                                        // allow today inside the window.
                                        if (ntime >= starttime && ntime <= endtime)
                                        {
                                            ActIntegral = GetVipIntegral(week_str, ActIntegral, ntime, dou_num);
                                            ActIntegral = GetVipIntegral(rate_type, ActIntegral);
                                        }
                                    }
                                    break;
                                case "01":
                                    //生日翻倍
                                    DateTime birthTime = default(DateTime);

                                    try
                                    {
                                        //生日表2个生日 卡表一个生日
                                        if (!string.IsNullOrWhiteSpace(birthday) && !string.IsNullOrWhiteSpace(birthday2))
                                        {
                                            birthTime = Utils.ToDateTime(birthday, DateTime.Now).Value;
                                            // Only the month and day are compared, so the birth
                                            // year is ignored and a 29 February birthday matches
                                            // only in leap years. birthday2 is tried only when the
                                            // first birthday does not match, so the bonus is never
                                            // applied twice.
                                            if (ntime.Month == birthTime.Month && ntime.Day == birthTime.Day)
                                            {
                                                ActIntegral = ActIntegral * dou_num;
                                                ActIntegral = GetVipIntegral(rate_type, ActIntegral);
                                            }
                                            else
                                            {
                                                birthTime = Utils.ToDateTime(birthday2, DateTime.Now).Value;
                                                if (ntime.Month == birthTime.Month && ntime.Day == birthTime.Day)
                                                {
                                                    ActIntegral = ActIntegral * dou_num;
                                                    ActIntegral = GetVipIntegral(rate_type, ActIntegral);
                                                }
                                            }

                                        }
                                        else if (!string.IsNullOrWhiteSpace(birthday) && string.IsNullOrWhiteSpace(birthday2))
                                        {
                                            // With a single birthday, only that date is checked.
                                            birthTime = Utils.ToDateTime(birthday, DateTime.Now).Value;
                                            if (ntime.Month == birthTime.Month && ntime.Day == birthTime.Day)
                                            {
                                                ActIntegral = ActIntegral * dou_num;
                                                ActIntegral = GetVipIntegral(rate_type, ActIntegral);
                                            }
                                        }
                                        else if (string.IsNullOrWhiteSpace(birthday) && !string.IsNullOrWhiteSpace(birthday2))
                                        {
                                            birthTime = Utils.ToDateTime(birthday2, DateTime.Now).Value;
                                            if (ntime.Month == birthTime.Month && ntime.Day == birthTime.Day)
                                            {
                                                ActIntegral = ActIntegral * dou_num;
                                                ActIntegral = GetVipIntegral(rate_type, ActIntegral);
                                            }
                                        }

                                    }
                                    catch (Exception ex)
                                    {
                                        // Any exception in the birthday checks is logged, and the
                                        // points keep the value they had when it was raised.
                                        Log.WriteLog(typeof(VipManager), ex);
                                    }
                                    break;
                                case "02":
                                    //会员周生日
                                    DateTime birthTimeOfWeek = default(DateTime);
                                    try
                                    {
                                        if (!string.IsNullOrWhiteSpace(birthday) && !string.IsNullOrWhiteSpace(birthday2))
                                        {
                                            birthTimeOfWeek = Utils.ToDateTime(birthday, DateTime.Now).Value;
                                            // DayOfWeek numbers Sunday as 0, and mapping it to 7
                                            // makes the week run Monday to Sunday. A birthday on
                                            // Saturday 2000-01-01 has i = 6, so its week is
                                            // 1999-12-27 to 2000-01-02. In 2024 the two shifts
                                            // give 2024-12-27 to 2025-01-02 and 2023-12-27 to
                                            // 2024-01-02, so 2024-01-01 falls in the second
                                            // window.
                                            int i = (int)birthTimeOfWeek.DayOfWeek;
                                            if (i == 0)
                                            {
                                                i = 7;
                                            }
                                            DateTime weekstart = birthTimeOfWeek.AddDays(1 - i);
                                            DateTime weekEnd = birthTimeOfWeek.AddDays(7 - i);

                                            int nowYear = ntime.Year;
                                            int weekstartYear = weekstart.Year;
                                            int weekEndYear = weekEnd.Year;
                                            // Both bounds are moved by the same number of years, so
                                            // a week spanning New Year stays in order; the week
                                            // starting this year and the week ending this year are
                                            // both tried. For example, the week above becomes
                                            // 05-14 to 05-20 of this year.
                                            // The bounds are compared as whole dates, inclusive.
                                            if ((ntime.Date >= weekstart.AddYears(nowYear - weekstartYear).Date && ntime.Date <= weekEnd.AddYears(nowYear - weekstartYear).Date) || (ntime.Date >= weekstart.AddYears(nowYear - weekEndYear).Date && ntime.Date <= weekEnd.AddYears(nowYear - weekEndYear).Date))//刚过零点到结束时间 和昨天时间不到
                                            {
                                                ActIntegral = ActIntegral * dou_num;
                                                ActIntegral = GetVipIntegral(rate_type, ActIntegral);
                                            }
                                            else
                                            {
                                                // The second birthday's week is tried only when the
                                                // current date lies outside the first birthday's
                                                // week.
                                                birthTimeOfWeek = Utils.ToDateTime(birthday2, DateTime.Now).Value;
                                                int i1 = (int)birthTimeOfWeek.DayOfWeek;
                                                if (i1 == 0)
                                                {
                                                    i1 = 7;
                                                }
                                                DateTime weekstart1 = birthTimeOfWeek.AddDays(1 - i1);
                                                DateTime weekEnd1 = birthTimeOfWeek.AddDays(7 - i1);
                                                int weekstartYear1 = weekstart1.Year;
                                                int weekEndYear1 = weekEnd1.Year;
                                                if ((ntime.Date >= weekstart1.AddYears(nowYear - weekstartYear1).Date && ntime.Date <= weekEnd1.AddYears(nowYear - weekstartYear1).Date) || (ntime.Date >= weekstart1.AddYears(nowYear - weekEndYear1).Date && ntime.Date <= weekEnd1.AddYears(nowYear - weekEndYear1).Date))//刚过零点到结束时间 和昨天时间不到
                                                {
                                                    ActIntegral = ActIntegral * dou_num;
                                                    ActIntegral = GetVipIntegral(rate_type, ActIntegral);
                                                }
                                            }
                                        }
                                        else if (!string.IsNullOrWhiteSpace(birthday) && string.IsNullOrWhiteSpace(birthday2))
                                        {
                                            // Same week test as above, built from the first
                                            // birthday alone.
                                            birthTimeOfWeek = Utils.ToDateTime(birthday, DateTime.Now).Value;
                                            int i1 = (int)birthTimeOfWeek.DayOfWeek;
                                            if (i1 == 0)
                                            {
                                                i1 = 7;
                                            }
                                            DateTime weekstart = birthTimeOfWeek.AddDays(1 - i1);
                                            DateTime weekEnd = birthTimeOfWeek.AddDays(7 - i1);

                                            int nowYear = ntime.Year;
                                            int weekstartYear = weekstart.Year;
                                            int weekEndYear = weekEnd.Year;
                                            if ((ntime.Date >= weekstart.AddYears(nowYear - weekstartYear).Date && ntime.Date <= weekEnd.AddYears(nowYear - weekstartYear).Date) || (ntime.Date >= weekstart.AddYears(nowYear - weekEndYear).Date && ntime.Date <= weekEnd.AddYears(nowYear - weekEndYear).Date))//刚过零点到结束时间 和昨天时间不到
                                            {
                                                ActIntegral = ActIntegral * dou_num;
                                                ActIntegral = GetVipIntegral(rate_type, ActIntegral);
                                            }
                                        }
                                        else if (string.IsNullOrWhiteSpace(birthday) && !string.IsNullOrWhiteSpace(birthday2))
                                        {
                                            // Same week test, built from the second birthday
                                            // alone.
                                            birthTimeOfWeek = Utils.ToDateTime(birthday2, DateTime.Now).Value;
                                            int i1 = (int)birthTimeOfWeek.DayOfWeek;
                                            if (i1 == 0)
                                            {
                                                i1 = 7;
                                            }
                                            DateTime weekstart = birthTimeOfWeek.AddDays(1 - i1);
                                            DateTime weekEnd = birthTimeOfWeek.AddDays(7 - i1);

                                            int nowYear = ntime.Year;
                                            int weekstartYear = weekstart.Year;
                                            int weekEndYear = weekEnd.Year;
                                            if ((ntime.Date >= weekstart.AddYears(nowYear - weekstartYear).Date && ntime.Date <= weekEnd.AddYears(nowYear - weekstartYear).Date) || (ntime.Date >= weekstart.AddYears(nowYear - weekEndYear).Date && ntime.Date <= weekEnd.AddYears(nowYear - weekEndYear).Date))//刚过零点到结束时间 和昨天时间不到
                                            {
                                                ActIntegral = ActIntegral * dou_num;
                                                ActIntegral = GetVipIntegral(rate_type, ActIntegral);
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.WriteLog(typeof(VipManager), ex);
                                    }
                                    break;
                                case "03":
                                    //会员月生日
                                    DateTime birthTimeOfMonth = default(DateTime);
                                    try
                                    {
                                        if (!string.IsNullOrWhiteSpace(birthday) && !string.IsNullOrWhiteSpace(birthday2))
                                        {
                                            birthTimeOfMonth = Utils.ToDateTime(birthday, DateTime.Now).Value;
                                            // Only the month is compared, so the bonus applies on
                                            // every day of the birthday month.
                                            if (ntime.Month == birthTimeOfMonth.Month)
                                            {
                                                ActIntegral = ActIntegral * dou_num;
                                                ActIntegral = GetVipIntegral(rate_type, ActIntegral);
                                            }
                                            else
                                            {
                                                birthTimeOfMonth = Utils.ToDateTime(birthday2, DateTime.Now).Value;
                                                if (ntime.Month == birthTimeOfMonth.Month)
                                                {
                                                    ActIntegral = ActIntegral * dou_num;
                                                    ActIntegral = GetVipIntegral(rate_type, ActIntegral);
                                                }
                                            }
                                        }
                                        else if (!string.IsNullOrWhiteSpace(birthday) && string.IsNullOrWhiteSpace(birthday2))
                                        {
                                            birthTimeOfMonth = Utils.ToDateTime(birthday, DateTime.Now).Value;
                                            if (ntime.Month == birthTimeOfMonth.Month)
                                            {
                                                ActIntegral = ActIntegral * dou_num;
                                                ActIntegral = GetVipIntegral(rate_type, ActIntegral);
                                            }
                                        }
                                        else if (string.IsNullOrWhiteSpace(birthday) && !string.IsNullOrWhiteSpace(birthday2))
                                        {
                                            birthTimeOfMonth = Utils.ToDateTime(birthday2, DateTime.Now).Value;
                                            if (ntime.Month == birthTimeOfMonth.Month)
                                            {
                                                ActIntegral = ActIntegral * dou_num;
                                                ActIntegral = GetVipIntegral(rate_type, ActIntegral);
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.WriteLog(typeof(VipManager), ex);
                                    }
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    // Reached only when no rule row matched; the caller uses -1 to fall back.
                    return -1;
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere in the rule path is logged and swallowed. The value
                // returned is whatever ActIntegral held when it was raised.
                Log.WriteLog(typeof(VipManager), ex);
            }
            return ActIntegral;
        }

        /// <summary>
        /// Applies the rounding mode: "01" rounds to a whole point, "02" drops the fraction, and
        /// "00" passes the value through Utils.TryMath. Any other code returns the value unchanged,
        /// as does an exception, which is only logged.
        /// </summary>
        public static decimal GetVipIntegral(string rate_type, decimal vipIntegral)
        {
            try
            {
                switch (rate_type)
                {
                    //随机处理
                    case "00":
                        vipIntegral = Utils.ToDecimal(Utils.TryMath(vipIntegral));
                        break;
                    case "01":
                        //合理化处理 四舍五入取整
                        vipIntegral = Utils.ToDecimalRound(vipIntegral, 0).Value;
                        break;
                    case "02":
                        //只舍不入 取整
                        vipIntegral = Utils.ToDecimalCut(vipIntegral, 0).Value;
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(VipManager), ex);
            }
            return vipIntegral;
        }
        /// <summary>
        /// Multiplies the points by dou_num when week_str holds "1" at today's position, from
        /// Monday at index 0 to Sunday at index 6. For example, "0000011" with dou_num 2 doubles
        /// only weekend points. Rounding is left to the caller.
        /// </summary>
        public static decimal GetVipIntegral(string week_str, decimal vipIntegral,DateTime ntime,decimal dou_num)
        {
            try
            {
                // The switch expects the day's English enum name as text. A null week_str, or one
                // too short for today's index, makes the check throw; it is logged and the points
                // are returned unweighted.
                string weekDay = Utils.ToStringEx(ntime.DayOfWeek);
                switch (weekDay)
                {
                    case "Monday":
                        if(week_str.Substring(0,1)=="1")
                        vipIntegral = vipIntegral * dou_num;
                        break;
                    case "Tuesday":
                        if (week_str.Substring(1, 1) == "1")
                        vipIntegral = vipIntegral * dou_num;
                        break;
                    case "Wednesday":
                        if (week_str.Substring(2, 1) == "1")
                        vipIntegral = vipIntegral * dou_num;
                        break;
                    case "Thursday":
                        if (week_str.Substring(3, 1) == "1")
                        vipIntegral = vipIntegral * dou_num;
                        break;
                    case "Friday":
                        if (week_str.Substring(4, 1) == "1")
                        vipIntegral = vipIntegral * dou_num;
                        break;
                    case "Saturday":
                        if (week_str.Substring(5, 1) == "1")
                        vipIntegral = vipIntegral * dou_num;
                        break;
                    case "Sunday":
                        if (week_str.Substring(6, 1) == "1")
                        vipIntegral = vipIntegral * dou_num;
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(VipManager), ex);
            }
            return vipIntegral;
        }
    }
}
