/*
 * Wraps member (VIP) back-office operations for the POS as requests through AliSrvProxy to the
 * pubQueryModel.Method7 endpoint. Each request method fills the shop context from SysParam
 * (software id, branch and, for some, terminal and operator) into a parameter object, and bizType
 * selects the server operation. Query and write methods turn any exception into a failed result
 * carrying the message, while the points helpers log errors and fall back to defaults. The static
 * points calculation ties the rest together: it fetches the integral rule for the member type,
 * item class and brand, derives base points from the paid amount, then applies a weekday-window or
 * birthday multiplier and rounds by the configured decimal rule. The whole-order rounding setting
 * is shared across calls through BWSimpleCache.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using MILELOR.Food.Model.ShopMall;

namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// 后台业务—会员信息
    /// </summary>
    public class BizVipInfo
    {
        /// <summary>
        /// 获取会员其他条件。
        /// </summary>
        /// <param name="sech"></param>
        /// <returns></returns>
        public PageQueryResult<vip_infoParam> GetVipInfos(string sech)
        {
            // The result object is built before the request so the catch block has an object to
            // mark as failed; on success it is replaced by the proxy's result.
            PageQueryResult<vip_infoParam> list = new PageQueryResult<vip_infoParam>();

            vip_infoParam pdl = new vip_infoParam();
            try
            {
                // The first page of ten rows; sech goes as querValue, the text the server searches for.
                pdl.querValue = sech;
                // Param5 is the same member lookup used by Select and GetVipInfo; this call also
                // stamps the terminal and deal numbers from SysParam, which those two do not.
                pdl.bizType = BizType.Param5;
                pdl.softid = SysParam.softId;
                pdl.jh_no = SysParam.Jh;
                pdl.branch_no = SysParam.BranchNo;
                pdl.deal_no = SysParam.DealNo;
                pdl.iPageIndex = 1;
                pdl.iPageSize = 10;
                // The proxy's return value replaces list wholesale, so bResult, errMsg and the
                // rows then come from the server's answer.
                list = AliSrvProxy.WebRequestQuery<vip_infoParam>(pubQueryModel.Method7, pdl);
            }
            catch (Exception ex)
            {
                // An exception from the proxy leaves list as the empty object created above,
                // flagged with bResult false and the exception text in errMsg; nothing is thrown
                // to the caller.
                list.bResult = false;
                list.errMsg = ex.Message;
            }
            return list;
        }

        /// <summary>
        /// 根据查询条件，获取会员信息列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<vip_infoParam> Select(vip_infoParam param)
        {
            PageQueryResult<vip_infoParam> list = new PageQueryResult<vip_infoParam>();
            try
            {
                // The caller's object is changed in place: softid, branch and bizType are
                // overwritten with the current shop's values, while its paging and query fields go
                // to the server as given.
                param.softid = SysParam.softId;
                param.branch_no = SysParam.BranchNo;
                param.bizType = BizType.Param5;
                list = AliSrvProxy.WebRequestQuery<vip_infoParam>(pubQueryModel.Method7, param);
            }
            catch (Exception ex)
            {
                list.bResult = false;
                list.errMsg = ex.Message;
            }
            return list;
        }

        /// <summary>
        /// 获取会员类型
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<vip_typeinfo> GetVipType()
        {
            PageQueryResult<vip_typeinfo> list = new PageQueryResult<vip_typeinfo>();
            try
            {
                // A fresh parameter carries only software id, bizType Param20 and branch, so the
                // request asks for the member types of the current branch; the rows come back
                // typed as vip_typeinfo.
                vip_infoParam param = new vip_infoParam();
                param.softid = SysParam.softId;
                param.bizType = BizType.Param20;
                param.branch_no = SysParam.BranchNo;
                list = AliSrvProxy.WebRequestQuery<vip_typeinfo>(pubQueryModel.Method7, param);
            }
            catch (Exception ex)
            {
                list.bResult = false;
                list.errMsg = ex.Message;
            }
            return list;
        }

        /// <summary>
        /// Sends the caller's parameter with bizType Param111 and returns the server's BizResult.
        /// Only softid is overwritten, so the branch and phone fields are whatever the caller set.
        /// An exception comes back as bResult false with its message.
        /// </summary>
        public BizResult ExistsTELPhone(vip_infoParam param)
        {
            BizResult bizresult = new BizResult();
            try
            {
                param.softid = SysParam.softId;
                param.bizType = BizType.Param111;
                bizresult = AliSrvProxy.WebRequest(pubQueryModel.Method7, param);
            }
            catch (Exception ex)
            {
                bizresult.bResult = false;
                bizresult.errMsg = ex.Message;
            }
            return bizresult;
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Edit(vip_infoParam param)
        {
            BizResult bizresult = new BizResult();
            try
            {
                // Edit and Add stamp the same shop, terminal and operator fields and differ only
                // in bizType (Param1 here, Param0 in Add); the caller's object is modified in
                // place.
                param.softid = SysParam.softId;
                param.branch_no = SysParam.BranchNo;
                param.jh_no = SysParam.Jh;
                param.oper_id = SysParam.operId;
                param.bizType = BizType.Param1;
                bizresult = AliSrvProxy.WebRequest(pubQueryModel.Method7, param);
            }
            catch (Exception ex)
            {
                bizresult.bResult = false;
                bizresult.errMsg = ex.Message;
            }
            return bizresult;
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="old_pwd"></param>
        /// <param name="new_pwd"></param>
        /// <param name="vip_no"></param>
        /// <returns></returns>
        public BizResult UpdatePwd(string old_pwd, string new_pwd, string vip_no)
        {
            BizResult bizresult = new BizResult();
            try
            {
                vip_infoParam data = new vip_infoParam();
                data.softid = SysParam.softId;
                data.bizType = BizType.Param34;
                // Both the old and the new password strings pass through HashEncode.DePwd before
                // sending; the new one is sent in vip_pass, the old one in old_pwd.
                data.old_pwd = HashEncode.DePwd(old_pwd);
                data.vip_pass = HashEncode.DePwd(new_pwd);
                data.vip_no = vip_no;
                data.branch_no = SysParam.BranchNo;
                // The member is picked only by vip_no and branch; the server's BizResult is
                // returned as is.
                bizresult = AliSrvProxy.WebRequest(pubQueryModel.Method7, data);
            }
            catch (Exception ex)
            {
                bizresult.bResult = false;
                bizresult.errMsg = ex.Message;
            }
            return bizresult;
        }

        /// <summary>
        /// Asks the server for bizType Param8 with only software id and branch set, so nothing from
        /// the caller shapes the request; the answer is returned as a plain BizResult, and an
        /// exception as bResult false with the message.
        /// </summary>
        public BizResult SelVipNo()
        {
            BizResult bizresult = new BizResult();
            try
            {
                var param = new vip_infoParam();
                param.softid = SysParam.softId;
                param.bizType = BizType.Param8;
                param.branch_no = SysParam.BranchNo;
                bizresult = AliSrvProxy.WebRequest(pubQueryModel.Method7, param);
            }
            catch (Exception ex)
            {
                bizresult.bResult = false;
                bizresult.errMsg = ex.Message;
            }
            return bizresult;
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="param"></param>
        public BizResult Add(vip_infoParam param)
        {
            BizResult bizresult = new BizResult();
            try
            {
                param.softid = SysParam.softId;
                param.branch_no = SysParam.BranchNo;
                param.jh_no = SysParam.Jh;
                param.oper_id = SysParam.operId;
                param.bizType = BizType.Param0;
                // Same stamping as Edit; only the operation code Param0 differs.
                bizresult = AliSrvProxy.WebRequest(pubQueryModel.Method7, param);
            }
            catch (Exception ex)
            {
                bizresult.bResult = false;
                bizresult.errMsg = ex.Message;
            }
            return bizresult;
        }

        /// <summary>
        /// 获取积分规则
        /// </summary>
        /// <returns></returns>
        public List<Vip_IntegralRule> GetIntegralRule(Vip_RuleParam param)
        {
            // Starts as an empty list, which is what the caller gets when the request throws; the
            // error is logged rather than returned.
            List<Vip_IntegralRule> lst_rule = new List<Vip_IntegralRule>();
            try
            {
                param.bizType = BizType.Param51;
                param.branch_no = MILELOR.Food.Model.SysParam.BranchNo;
                param.softid = MILELOR.Food.Model.SysParam.softId;
                // Whatever LstResult holds is returned, including null; GetVipIntegral checks for
                // both null and empty.
                lst_rule = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<Vip_IntegralRule>(pubQueryModel.Method7, param).LstResult;
            }
            catch (Exception _ex)
            {
                Log.WriteLog(typeof(BizVipInfo), _ex);
            }
            return lst_rule;
        }

        private static string ZDVipTypeToCTX(string vipType)
        {
            return "000";
        }

        /// <summary>
        /// Returns the points a member earns for one item paid at realAmt. The result is -1 when no
        /// integral rule is found, 0 when the rule disables points or the amount is below the
        /// threshold, and otherwise the rounded base points, possibly multiplied by the first
        /// multiplier rule. On an exception the error is logged and the value reached so far is
        /// returned, which is 0 if it came before the base points.
        /// </summary>
        public static decimal GetVipIntegral(
            bi_itemParam item,
            vip_infoParam vip ,
            ZDVipInfo zdvipInfo,
            decimal realAmt)
        {
            decimal vipIntegral = 0;
            // An instance is created only to reach the instance request methods GetIntegralRule,
            // GetRateType and GetIntegralDou from this static method.
            BizVipInfo bvip = new BizVipInfo();
            try
            {
                // These defaults hold when the rule does not supply a value: member type 000, rule
                // type 00, rounding 00 and no amount threshold; integral_rate is always replaced
                // from the rule before it is used.
                string vipType = "000";
                string rule_type = "00";
                decimal integral_rate = 0M;
                string is_integral = "1";
                string rate_type = "00";
                decimal more_amt = 0M;
                // item is dereferenced inside the try, so a null item is logged and the method
                // returns 0.
                string cls_no = item.cls_no;
                string brand_no = item.brand_no;

                // vip supplies the member type, but a zdvipInfo, when also given, wins because it
                // is checked second and its card type is mapped through ZDVipTypeToCTX; with
                // neither, type 000 is queried.
                if (vip != null)
                    vipType = vip.viptype_no;

                if (zdvipInfo != null)
                    vipType = ZDVipTypeToCTX(zdvipInfo.card_type);

                Vip_RuleParam param = new Vip_RuleParam();
                param.softid = SysParam.softId;
                param.branch_no = SysParam.BranchNo;
                param.viptype_no = vipType;
                param.cls_no = cls_no;
                param.brand_no = brand_no;

                List<Vip_IntegralRule> ruleList = bvip.GetIntegralRule(param);

                // Only the first rule returned is used; no rule at all (null or empty list,
                // including after a failed request) ends in -1, which callers can tell apart from
                // zero points.
                if (ruleList != null && ruleList.Count > 0)
                {
                    rule_type = Utils.ToStringEx(ruleList[0].rule_type);
                    integral_rate = Utils.ToDecimal(ruleList[0].integral_rate);
                    is_integral = Utils.ToStringEx(ruleList[0].is_integral);

                    // Rule type 00 carries its own rounding and threshold. Any other rule type
                    // first treats is_integral 0 as no points. It then takes rounding and
                    // threshold from the setting cached by GetRateType, keeping the defaults when
                    // that returns null. is_integral is checked only on that other branch.
                    if (rule_type == "00")
                    {
                        rate_type = Utils.ToStringEx(ruleList[0].rate_type);
                        more_amt = Utils.ToDecimal(ruleList[0].more_amt);
                    }
                    else
                    {
                        if (is_integral == "0")
                        {
                            return decimal.Zero;
                        }
                        Vip_IntegralRule dt = bvip.GetRateType(SysParam.softId);
                        if (dt != null)
                        {
                            rate_type = dt.rate_type;
                            more_amt = Utils.ToDecimal(dt.more_amt);
                        }
                    }

                    // Base points are realAmt divided by integral_rate, rounded by rate_type, and
                    // only when realAmt reaches more_amt. Example: realAmt 105, integral_rate 10,
                    // more_amt 50 and rate_type 02 give 105 / 10 = 10.5, cut to 10. A zero
                    // integral_rate makes the division throw, which the outer catch logs,
                    // returning 0.
                    if (realAmt >= more_amt)
                    {
                        vipIntegral = GetVipIntegral(rate_type, realAmt / integral_rate);
                    }

                    // Multipliers are looked up only when base points are positive, and for the
                    // same member type used for the rule; only the first multiplier row counts.
                    if (vipIntegral > decimal.Zero)
                    {
                        // The current time is read once so every date test below sees the same
                        // moment.
                        DateTime ntime = DateTime.Now;
                        vip_infoParam vipParam = new vip_infoParam();
                        vipParam.softid = SysParam.softId;
                        vipParam.branch_no = SysParam.BranchNo;
                        vipParam.viptype_no = vipType;
                        // GetIntegralDou logs its own errors and returns an empty list, which
                        // simply skips the multiplier.
                        List<vip_integraldou> dou_list = bvip.GetIntegralDou(vipParam);
                        if (dou_list != null && dou_list.Count > 0)
                        {
                            string dou_type = Utils.ToStringEx(dou_list[0].dou_type);
                            decimal dou_num = Utils.ToDecimal(dou_list[0].dou_nums);
                            string birth_date = string.Empty;
                            string birth_date2 = string.Empty;

                            // Birthdays come from vip (birth_date and birth_date2) or, overriding
                            // them, from zdvipInfo, whose single birthday fills both; when both
                            // stay empty, cases 01 to 03 apply no multiplier.
                            if (vip != null)
                            {
                                birth_date = Utils.ToStringEx(vip.birth_date);
                                birth_date2 = vip.birth_date2;
                            }

                            if (zdvipInfo != null)
                            {
                                birth_date = zdvipInfo.birthday;
                                birth_date2 = zdvipInfo.birthday;
                            }

                            // Each matching case multiplies the already rounded base by dou_num
                            // and rounds the product again with rate_type, so multiplied points
                            // follow the same decimal rule; an unknown dou_type leaves the base
                            // points.
                            switch (dou_type)
                            {
                                case "00":
                                    // Case 00 is a date window with optional ends: a blank start
                                    // or end leaves that side open, and inside the window the
                                    // weekday mask decides whether dou_num applies. Example: base
                                    // 10, dou_num 2 and today's weekday flagged give 20.
                                    string start_date = Utils.ToStringEx(dou_list[0].start_date);
                                    string end_date = Utils.ToStringEx(dou_list[0].end_date);
                                    string week_str = Utils.ToStringEx(dou_list[0].week_str);
                                    DateTime start_time;
                                    DateTime end_time;
                                    // Both ends blank means no date limit at all, so only the
                                    // weekday mask decides.
                                    if (string.IsNullOrWhiteSpace(start_date) && string.IsNullOrWhiteSpace(end_date))
                                    {
                                        vipIntegral = GetVipIntegral(week_str, vipIntegral, ntime, dou_num);
                                        vipIntegral = GetVipIntegral(rate_type, vipIntegral);
                                    }
                                    else if (string.IsNullOrWhiteSpace(start_date) && !string.IsNullOrWhiteSpace(end_date))
                                    {
                                        // Window bounds are compared with ntime including its time
                                        // of day, not with ntime.Date.
                                        end_time = Utils.ToDateTime(Utils.ToStringEx(dou_list[0].end_date), DateTime.Now).Value;
                                        if (ntime <= end_time)
                                        {
                                            vipIntegral = GetVipIntegral(week_str, vipIntegral, ntime, dou_num);
                                            vipIntegral = GetVipIntegral(rate_type, vipIntegral);
                                        }
                                    }
                                    else if (!string.IsNullOrWhiteSpace(start_date) && string.IsNullOrWhiteSpace(end_date))
                                    {
                                        start_time = Utils.ToDateTime(Utils.ToStringEx(dou_list[0].start_date), DateTime.Now).Value;
                                        if (ntime >= start_time)
                                        {
                                            vipIntegral = GetVipIntegral(week_str, vipIntegral, ntime, dou_num);
                                            vipIntegral = GetVipIntegral(rate_type, vipIntegral);
                                        }
                                    }
                                    else if (!string.IsNullOrWhiteSpace(start_date) && !string.IsNullOrWhiteSpace(end_date))
                                    {
                                        // With both ends set, the current time must lie between
                                        // them, both ends included.
                                        start_time = Utils.ToDateTime(Utils.ToStringEx(dou_list[0].start_date), DateTime.Now).Value;
                                        end_time = Utils.ToDateTime(Utils.ToStringEx(dou_list[0].end_date), DateTime.Now).Value;
                                        if (ntime >= start_time && ntime <= end_time)
                                        {
                                            vipIntegral = GetVipIntegral(week_str, vipIntegral, ntime, dou_num);
                                            vipIntegral = GetVipIntegral(rate_type, vipIntegral);
                                        }
                                    }
                                    break;

                                // Case 01 applies on the birthday itself, matching month and day
                                // and ignoring the year. With both birthdays set, the second is
                                // tried only when the first misses, and the break leaves the
                                // switch so dou_num is applied once.
                                case "01":
                                    try
                                    {
                                        DateTime birthDate;
                                        if (!string.IsNullOrWhiteSpace(birth_date) && !string.IsNullOrWhiteSpace(birth_date2))
                                        {
                                            birthDate = Utils.ToDateTime(birth_date, DateTime.Now).Value;
                                            if (ntime.Month == birthDate.Month && ntime.Day == birthDate.Day)
                                            {
                                                vipIntegral *= dou_num;
                                                vipIntegral = GetVipIntegral(rate_type, vipIntegral);
                                                break;
                                            }
                                            else
                                            {
                                                birthDate = Utils.ToDateTime(birth_date2, DateTime.Now).Value;
                                                if (ntime.Month == birthDate.Month && ntime.Day == birthDate.Day)
                                                {
                                                    vipIntegral *= dou_num;
                                                    vipIntegral = GetVipIntegral(rate_type, vipIntegral);
                                                    break;
                                                }
                                            }
                                        }
                                        else if (!string.IsNullOrWhiteSpace(birth_date) && string.IsNullOrWhiteSpace(birth_date2))
                                        {
                                            // With only one birthday set, that one alone is
                                            // tested, with no fallback.
                                            birthDate = Utils.ToDateTime(birth_date, DateTime.Now).Value;
                                            if (ntime.Month == birthDate.Month && ntime.Day == birthDate.Day)
                                            {
                                                vipIntegral *= dou_num;
                                                vipIntegral = GetVipIntegral(rate_type, vipIntegral);
                                            }
                                        }
                                        else if (string.IsNullOrWhiteSpace(birth_date) && !string.IsNullOrWhiteSpace(birth_date2))
                                        {
                                            birthDate = Utils.ToDateTime(birth_date2, DateTime.Now).Value;
                                            if (ntime.Month == birthDate.Month && ntime.Day == birthDate.Day)
                                            {
                                                vipIntegral *= dou_num;
                                                vipIntegral = GetVipIntegral(rate_type, vipIntegral);
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // An exception in a birthday case is logged and the points
                                        // reached so far are returned.
                                        Log.WriteLog(typeof(BizVipInfo), ex);
                                    }
                                    break;

                                case "02":
                                    try
                                    {
                                        DateTime birthDate;
                                        if (!string.IsNullOrWhiteSpace(birth_date) && !string.IsNullOrWhiteSpace(birth_date2))
                                        {
                                            birthDate = Utils.ToDateTime(birth_date, DateTime.Now).Value;
                                            // Case 02 applies during the birthday's week.
                                            // DayOfWeek gives Sunday as 0, which is turned into 7
                                            // so the week runs Monday (index 1) to Sunday (index
                                            // 7). Example: a Wednesday birthday has index 3, so
                                            // beginTime is 2 days before it and endTime 4 days
                                            // after.
                                            int birthday_week_index = (int)birthDate.DayOfWeek;
                                            if (birthday_week_index == 0)
                                                birthday_week_index = 7;
                                            DateTime beginTime = birthDate.AddDays(-birthday_week_index + 1);
                                            DateTime endTime = birthDate.AddDays(7 - birthday_week_index);
                                            // Example: a birthday on a Saturday that is the first
                                            // day of a year gives a week starting five days
                                            // earlier in the old year and ending the next day.
                                            // Shifting by the gap to the start year lets a current
                                            // date in the last days of December fall inside the
                                            // moved week.
                                            int ntimeYear = ntime.Year;
                                            int beginTimeYear = beginTime.Year;
                                            int endTimeYear = endTime.Year;

                                            // Both ends of the week are moved by the same number
                                            // of years, so a week that crosses New Year stays in
                                            // order; the week starting this year and the week
                                            // ending this year are both tried.
                                            if ((ntime.Date >= beginTime.AddYears(ntimeYear - beginTimeYear).Date
                                                && ntime.Date <= endTime.AddYears(ntimeYear - beginTimeYear).Date)
                                                || (ntime.Date >= beginTime.AddYears(ntimeYear - endTimeYear).Date
                                                && ntime.Date <= endTime.AddYears(ntimeYear - endTimeYear).Date))
                                            {
                                                vipIntegral *= dou_num;
                                                vipIntegral = GetVipIntegral(rate_type, vipIntegral);
                                                break;
                                            }
                                            else
                                            {
                                                // Only when the first birthday's week misses is the
                                                // second birthday tried the same way.
                                                birthDate = Utils.ToDateTime(birth_date2, DateTime.Now).Value;
                                                birthday_week_index = (int)birthDate.DayOfWeek;
                                                if (birthday_week_index == 0)
                                                    birthday_week_index = 7;
                                                beginTime = birthDate.AddDays(-birthday_week_index + 1);
                                                endTime = birthDate.AddDays(7 - birthday_week_index);
                                                ntimeYear = ntime.Year;
                                                beginTimeYear = beginTime.Year;
                                                endTimeYear = endTime.Year;
                                                if ((ntime.Date >= beginTime.AddYears(ntimeYear - beginTimeYear).Date
                                                   && ntime.Date <= endTime.AddYears(ntimeYear - beginTimeYear).Date)
                                                   || (ntime.Date >= beginTime.AddYears(ntimeYear - endTimeYear).Date
                                                   && ntime.Date <= endTime.AddYears(ntimeYear - endTimeYear).Date))
                                                {
                                                    vipIntegral *= dou_num;
                                                    vipIntegral = GetVipIntegral(rate_type, vipIntegral);
                                                    break;
                                                }
                                            }
                                        }
                                        else if (!string.IsNullOrWhiteSpace(birth_date) && string.IsNullOrWhiteSpace(birth_date2))
                                        {
                                            birthDate = Utils.ToDateTime(birth_date, DateTime.Now).Value;
                                            int birthday_week_index = (int)birthDate.DayOfWeek;
                                            if (birthday_week_index == 0)
                                                birthday_week_index = 7;
                                            DateTime beginTime = birthDate.AddDays(-birthday_week_index + 1);
                                            DateTime endTime = birthDate.AddDays(7 - birthday_week_index);
                                            int ntimeYear = ntime.Year;
                                            int beginTimeYear = beginTime.Year;
                                            int endTimeYear = endTime.Year;

                                            if ((ntime.Date >= beginTime.AddYears(ntimeYear - beginTimeYear).Date
                                               && ntime.Date <= endTime.AddYears(ntimeYear - beginTimeYear).Date)
                                               || (ntime.Date >= beginTime.AddYears(ntimeYear - endTimeYear).Date
                                               && ntime.Date <= endTime.AddYears(ntimeYear - endTimeYear).Date))
                                            {
                                                vipIntegral *= dou_num;
                                                vipIntegral = GetVipIntegral(rate_type, vipIntegral);
                                            }
                                        }
                                        else if (string.IsNullOrWhiteSpace(birth_date) && !string.IsNullOrWhiteSpace(birth_date2))
                                        {
                                            birthDate = Utils.ToDateTime(birth_date2, DateTime.Now).Value;
                                            int birthday_week_index = (int)birthDate.DayOfWeek;
                                            if (birthday_week_index == 0)
                                                birthday_week_index = 7;
                                            DateTime beginTime = birthDate.AddDays(-birthday_week_index + 1);
                                            DateTime endTime = birthDate.AddDays(7 - birthday_week_index);
                                            int ntimeYear = ntime.Year;
                                            int beginTimeYear = beginTime.Year;
                                            int endTimeYear = endTime.Year;
                                            if ((ntime.Date >= beginTime.AddYears(ntimeYear - beginTimeYear).Date
                                               && ntime.Date <= endTime.AddYears(ntimeYear - beginTimeYear).Date)
                                               || (ntime.Date >= beginTime.AddYears(ntimeYear - endTimeYear).Date
                                               && ntime.Date <= endTime.AddYears(ntimeYear - endTimeYear).Date))
                                            {
                                                vipIntegral *= dou_num;
                                                vipIntegral = GetVipIntegral(rate_type, vipIntegral);
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.WriteLog(typeof(BizVipInfo), ex);
                                    }
                                    break;

                                case "03":
                                    try
                                    {
                                        DateTime birthDate;
                                        if (!string.IsNullOrWhiteSpace(birth_date) && !string.IsNullOrWhiteSpace(birth_date2))
                                        {
                                            birthDate = Utils.ToDateTime(birth_date, DateTime.Now).Value;
                                            // Case 03 applies during the whole birthday month,
                                            // comparing the month number only.
                                            if (ntime.Month == birthDate.Month)
                                            {
                                                vipIntegral *= dou_num;
                                                vipIntegral = GetVipIntegral(rate_type, vipIntegral);
                                                break;
                                            }
                                            else
                                            {
                                                birthDate = Utils.ToDateTime(birth_date2, DateTime.Now).Value;
                                                if (ntime.Month == birthDate.Month)
                                                {
                                                    vipIntegral *= dou_num;
                                                    vipIntegral = GetVipIntegral(rate_type, vipIntegral);
                                                    break;
                                                }
                                            }
                                        }
                                        else if (!string.IsNullOrWhiteSpace(birth_date) && string.IsNullOrWhiteSpace(birth_date2))
                                        {
                                            birthDate = Utils.ToDateTime(birth_date, DateTime.Now).Value;
                                            if (ntime.Month == birthDate.Month)
                                            {
                                                vipIntegral *= dou_num;
                                                vipIntegral = GetVipIntegral(rate_type, vipIntegral);
                                            }
                                        }
                                        else if (string.IsNullOrWhiteSpace(birth_date)  && !string.IsNullOrWhiteSpace(birth_date2))
                                        {
                                            birthDate = Utils.ToDateTime(birth_date2, DateTime.Now).Value;
                                            if (ntime.Month == birthDate.Month)
                                            {
                                                vipIntegral *= dou_num;
                                                vipIntegral = GetVipIntegral(rate_type, vipIntegral);
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.WriteLog(typeof(BizVipInfo), ex);
                                    }
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    // -1 marks that no integral rule was found, as opposed to a rule that yields
                    // zero points.
                    return -1;
                }
            }
            catch (Exception _ex)
            {
                Log.WriteLog(typeof(BizVipInfo), _ex);
            }
            return vipIntegral;
        }

        /// <summary>
        /// Multiplies vipIntegral by dou_num when today's weekday is flagged in week_str, a mask
        /// read Monday first: position 0 is Monday and position 6 is Sunday, and only the character
        /// 1 enables a day. Example: mask 0000011 on a Saturday turns 10 points with dou_num 2 into
        /// 20.
        /// </summary>
        public static decimal GetVipIntegral(string week_str, decimal vipIntegral, DateTime ntime, decimal dou_num)
        {
            try
            {
                // The switch matches the English day names that DayOfWeek gives as text.
                string currentDayOfWeek = Utils.ToStringEx(ntime.DayOfWeek);
                switch (currentDayOfWeek)
                {
                    case "Monday":
                        if (week_str.Substring(0, 1) == "1")
                        {
                            vipIntegral *= dou_num;
                        }
                        break;

                    case "Tuesday":
                        if (week_str.Substring(1, 1) == "1")
                        {
                            vipIntegral *= dou_num;
                        }
                        break;

                    case "Wednesday":
                        if (week_str.Substring(2, 1) == "1")
                        {
                            vipIntegral *= dou_num;
                        }
                        break;

                    case "Thursday":
                        if (week_str.Substring(3, 1) == "1")
                        {
                            vipIntegral *= dou_num;
                        }
                        break;

                    case "Friday":
                        if (week_str.Substring(4, 1) == "1")
                        {
                            vipIntegral *= dou_num;
                        }
                        break;

                    case "Saturday":
                        if (week_str.Substring(5, 1) == "1")
                        {
                            vipIntegral *= dou_num;
                        }
                        break;

                    case "Sunday":
                        if (week_str.Substring(6, 1) == "1")
                        {
                            vipIntegral *= dou_num;
                        }
                        break;
                }
            }
            catch (Exception _ex)
            {
                // A null mask, or one too short for today's position, makes Substring throw; the
                // error is logged and the points come back unmultiplied.
                Log.WriteLog(typeof(BizVipInfo), _ex);
            }
            return vipIntegral;
        }

        /// <summary>
        /// 获取是否使用整单整数规则
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public Vip_IntegralRule GetRateType(int softid)
        {
            Vip_IntegralRule dt = null;
            object info = new object();
            try
            {
                // The setting is cached under one fixed key shared by all callers, so it is
                // fetched once and then reused. The string false is stored when the server has no
                // setting, so later calls return null without a request.
                info = MILELOR.Utility.BWSimpleCache.DataCache.GetCache("BizVipInfo_IsIntegralRule");
                if (info == null || info.Equals(null) || info.Equals(""))
                {
                    vip_infoParam param = new vip_infoParam();
                    param.softid =SysParam.softId;
                    param.bizType = BizType.Param52;
                    param.branch_no = SysParam.BranchNo;
                    // Param52 asks for the branch's whole-order rule; only the single Result is
                    // read, not the row list.
                    dt = AliSrvProxy.WebRequestQuery<Vip_IntegralRule>(pubQueryModel.Method7, param).Result;
                    if (dt == null)
                    {
                        MILELOR.Utility.BWSimpleCache.DataCache.SetCache("BizVipInfo_IsIntegralRule", "false");
                        return null;
                    }
                    MILELOR.Utility.BWSimpleCache.DataCache.SetCache("BizVipInfo_IsIntegralRule", dt);
                }
                else
                {
                    if (Utils.ToStringEx(info) == "false") return null;
                    // A cached value of any other type makes this cast throw; the error is logged
                    // and null is returned.
                    dt = ((Vip_IntegralRule)info);
                }
            }
            catch (Exception _ex)
            {
                Log.WriteLog(typeof(BizVipInfo), _ex);
            }
            return dt;
        }

        /// <summary>
        /// 获取小数规则
        /// </summary>
        /// <param name="rate_type"></param>
        /// <returns></returns>
        public static decimal GetVipIntegral(string rate_type, decimal vipIntegral)
        {
            try
            {
                // Codes other than 00, 01 and 02, including null, match no case and return the
                // value unchanged; a conversion error is logged and the input is returned as well.
                switch (rate_type)
                {
                    case "00":              //四舍五入保留两位小数
                        vipIntegral = Utils.ToDecimal(Utils.TryMath(vipIntegral));
                        break;

                    case "01":              //四舍五入取整
                        vipIntegral = Utils.ToDecimalRound(vipIntegral, 0).Value;
                        break;

                    case "02":              //舍去取整
                        vipIntegral = Utils.ToDecimalCut(vipIntegral, 0).Value;
                        break;
                }
            }
            catch (Exception _ex)
            {
                Log.WriteLog(typeof(BizVipInfo), _ex);
            }
            return vipIntegral;
        }

        /// <summary>
        /// 获取积分倍增规则设置
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<vip_integraldou> GetIntegralDou(vip_infoParam param)
        {
            // As in GetIntegralRule, the caller's param is overwritten with bizType Param53 and
            // the shop ids, and a failed request is logged and yields an empty list.
            List<vip_integraldou> list = new List<vip_integraldou>();
            try
            {
                param.bizType = BizType.Param53;
                param.softid = SysParam.softId;
                param.branch_no = SysParam.BranchNo;
                list = AliSrvProxy.WebRequestQuery<vip_integraldou>(pubQueryModel.Method7, param).LstResult;
            }
            catch (Exception _ex)
            {
                Log.WriteLog(typeof(BizVipInfo), _ex);
            }
            return list;
        }

        /// <summary>
        /// 根据vip_no获取vip信息
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<vip_infoParam> GetVipInfo(string vip_no)
        {
            // vipInfo stays null unless exactly one member matches, so Result is null both for no
            // match and for several matches; LstResult still holds every row returned.
            vip_infoParam vipInfo = null;
            vip_infoParam param = new vip_infoParam();
            PageQueryResult<vip_infoParam> list = new PageQueryResult<vip_infoParam>();
            try
            {
                param.softid = SysParam.softId;
                param.bizType = BizType.Param5;
                // The search is by member number through querType vip_no, with no paging fields
                // set here.
                param.querType = "vip_no";
                param.querValue = vip_no;
                param.branch_no = SysParam.BranchNo;
                list = AliSrvProxy.WebRequestQuery<vip_infoParam>(pubQueryModel.Method7, param);
                if (list.LstResult != null && list.LstResult.Count > 0)
                {
                    if (list.LstResult.Count == 1)
                    {
                        vipInfo = list.LstResult[0];
                    }
                }
                // On success Result is always overwritten here, replacing whatever the server put
                // in it.
                list.Result = vipInfo;
            }
            catch (Exception ex)
            {
                list.bResult = false;
                list.errMsg = ex.Message;
            }
            return list;
        }

        /// <summary>
        /// Static lookup of one member type by number. It returns the first row for viptype_no, or
        /// null when no row comes back or the request throws. Unlike the instance GetVipType,
        /// failures are logged instead of being returned in a result.
        /// </summary>
        public static vip_typeinfo GetVipType(string viptype_no)
        {
            vip_typeinfo vipType = null;
            PageQueryResult<vip_typeinfo> list = new PageQueryResult<vip_typeinfo>();
            try
            {
                vip_infoParam param = new vip_infoParam();
                param.softid = SysParam.softId;
                param.viptype_no = viptype_no;
                param.branch_no = SysParam.BranchNo;
                param.bizType = BizType.Param20;
                list = AliSrvProxy.WebRequestQuery<vip_typeinfo>(pubQueryModel.Method7, param);
                // list is checked for null as well because the proxy's return value replaces the
                // object created above.
                if (list != null && list.LstResult != null && list.LstResult.Count > 0)
                {
                    vipType = list.LstResult[0];
                }
            }
            catch (Exception ex)
            {
                vipType = null;
                Log.WriteLog(typeof(BizVipInfo), ex);
            }
            return vipType;
        }
    }
}
