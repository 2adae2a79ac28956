using System;
using System.Collections.Generic;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 会员信息
    /// </summary>
    public class BizVipInfo
    {
        /// <summary>
        /// 查询会员信息
        /// </summary>
        public Result Select(SechParam sechparam)
        {
            sechparam.softid = SysPara.softid;
            return VipRequest(Condition.查询会员信息, sechparam, "查询会员失败");
        }

        /// <summary>
        /// 刷脸查会员 (064 FrmMain's face-member key): the face the pay device recognises, kept as
        /// "softid_id" as FrmVipInfo keeps it, looked up by faceid; null when no face or member is found.
        /// </summary>
        public vip_infoResult GetVipFormFace(System.Windows.Forms.Form owner)
        {
            MILELOR.Pay.AIFaceResult face = new MILELOR.Cloud.POS.Pay.WPayNew.VPayController().AIFacerecognition(new MILELOR.Cloud.POS.Pay.WPay.VPayParam(0), BizPay.GetPayInfo().bwPayVer);
            if (face == null || face.ret_code != "1")
            {
                Log.WriteLog(typeof(BizVipInfo), "人脸识别失败,原因：" + face?.ret_info);
                return null;
            }
            Result result = Select(new SechParam { querType = "faceid", querValue = SysPara.softid + "_" + face.ret_info, isAllowLastSearch = true });
            if (result == null || !result.bResult || result.oResult == null) return null;
            List<vip_infoResult> list = JsonHelp.ToObject<List<vip_infoResult>>(result.oResult.ToStringEx());
            return list != null && list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// 按会员卡号取会员信息（远程）
        /// </summary>
        public List<vip_infoResult> GetVipInfos(string vip_no)
        {
            List<vip_infoResult> list = new List<vip_infoResult>();
            try
            {
                Result result = Select(new SechParam
                {
                    softid = SysPara.softid,
                    querType = "vipNoEqual",
                    querValue = vip_no
                });
                if (result != null && result.bResult && result.oResult != null)
                {
                    list = JsonHelp.ToObject<List<vip_infoResult>>(result.oResult.ToStringEx()) ?? new List<vip_infoResult>();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipInfo), ex);
            }
            return list;
        }

        /// <summary>
        /// 查询是否存在赊账
        /// </summary>
        public Result SelectVipDebt(rp_vipdebtParam param)
        {
            param.softid = SysPara.softid;
            return VipRequest(Condition.查询是否存在赊账, param, "查询会员赊账失败");
        }

        /// <summary>
        /// 会员还款 (042 FrmVipStoreNewNew: a top-up first settles the member's debt). PosProxy
        /// sends the service's VipRePayment under Condition.会员空卡异动.
        /// </summary>
        public Result VipRePayment(rp_vipdebtParam param)
        {
            param.softid = SysPara.softid;
            return VipRequest(Condition.会员空卡异动, param, "会员还款失败");
        }

        /// <summary>
        /// 获取所有充值套餐 (042 FrmVipStoreNewNew): the branch's top-up plans (full_amt, give_amt)
        /// from the member service's give list; an empty list when none come back.
        /// </summary>
        public List<vip_fullgiveResult> GetExChangePro()
        {
            List<vip_fullgiveResult> lst = new List<vip_fullgiveResult>();
            try
            {
                string json = JsonHelp.ToString(new { softid = SysPara.softid, branch_no = SysPara.BranchNo });
                string sjson = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                string md5 = HashEncode.GetMD5(sjson);
                Result result = PosProxy.NetRequest(Condition.会员赠送礼品选择, sjson, md5, SysPara.Key);
                if (result.bResult)
                {
                    result = JsonHelp.ToObject<Result>(result.oResult.ToStringEx());
                    if (result != null && result.bResult && result.oResult != null)
                        lst = JsonHelp.ToObject<List<vip_fullgiveResult>>(result.oResult.ToStringEx()) ?? lst;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipInfo), ex);
            }
            return lst;
        }

        /// <summary>
        /// 会员储值付款 (042 FrmSoreExchange): finds the member by number and pays as below, with the
        /// balance required to cover payAmt; on success oResult holds the member (vip_infoResult).
        /// </summary>
        public Result Pay(string vipNo, string vipPwd, decimal payAmt, bool isPass)
        {
            Result rtn = new Result();
            rtn.bResult = false;
            rtn.errMsg = "会员支付失败";
            try
            {
                SechParam sechparam = new SechParam();
                sechparam.querType = "vip_no";
                sechparam.querValue = vipNo;
                Result r = Select(sechparam);
                List<vip_infoResult> lst = null;
                if (r.bResult && r.oResult != null)
                    lst = JsonHelp.ToObject<List<vip_infoResult>>(r.oResult.ToStringEx());
                if (lst == null || lst.Count <= 0)
                {
                    rtn.errMsg = "没有查找到此会员";
                    return rtn;
                }
                return Pay(vipNo, vipPwd, payAmt, isPass, lst[0], false);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipInfo), ex);
                rtn.bResult = false;
                rtn.errMsg = ex.Message;
            }
            return rtn;
        }

        /// <summary>
        /// 会员储值付款 from the member scan of the pay screens (075 FrmPayScan): vip is the member
        /// already found by the scan (looked up by vipNo when null); the password (when isPass) and
        /// the stored-value card are checked. When isPartPay the caller pays what the
        /// balance holds, so a short balance is left to it; otherwise it refuses the payment.
        /// </summary>
        public Result Pay(string vipNo, string vipPwd, decimal payAmt, bool isPass, vip_infoResult vip, bool isPartPay)
        {
            Result rtn = new Result();
            rtn.bResult = false;
            rtn.errMsg = "会员支付失败";
            try
            {
                if (vip == null)
                {
                    List<vip_infoResult> lst = GetVipInfosQuery(vipNo);
                    if (lst.Count <= 0)
                    {
                        rtn.errMsg = "没有查找到此会员";
                        return rtn;
                    }
                    vip = lst[0];
                }
                if (isPass && HashEncode.DePwd(vipPwd) != vip.vip_pass)
                {
                    rtn.errMsg = "会员密码不正确";
                    return rtn;
                }
                if (vip.is_spare != "1")
                {
                    rtn.errMsg = "非储值卡，不允许使用付款！";
                    return rtn;
                }
                if (!isPartPay && vip.spare_amt.ToDecimal() < payAmt)
                {
                    rtn.errMsg = "会员余额不足";
                    return rtn;
                }
                rtn.bResult = true;
                rtn.oResult = vip;
                rtn.errMsg = "支付成功";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipInfo), ex);
                rtn.bResult = false;
                rtn.errMsg = ex.Message;
            }
            return rtn;
        }

        /// <summary>
        /// 按输入查会员 (075 FrmPayScan's member scan): by member number, or by the precise query when
        /// the PosVipPrecise setting is "1", as the member screens query (042 FrmVipInfo).
        /// </summary>
        public List<vip_infoResult> GetVipInfosQuery(string querValue)
        {
            List<vip_infoResult> list = new List<vip_infoResult>();
            try
            {
                Result result = Select(new SechParam
                {
                    softid = SysPara.softid,
                    querType = BizSystem.GetValue(SysIds.PosVipPrecise, false) == "1" ? "PosVipPrecise" : "vip_no",
                    querValue = querValue
                });
                if (result != null && result.bResult && result.oResult != null)
                {
                    list = JsonHelp.ToObject<List<vip_infoResult>>(result.oResult.ToStringEx()) ?? new List<vip_infoResult>();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipInfo), ex);
            }
            return list;
        }

        /// <summary>
        /// 查询享受礼品的会员 (by the payer's WeChat open id)
        /// </summary>
        public Result SelectVpayVip(string buyer_id)
        {
            vip_infoResult vip = new vip_infoResult();
            vip.softid = SysPara.softid;
            vip.wx_openid = buyer_id;
            return VipRequest(Condition.查询享受礼品的会员, vip, "查询会员失败");
        }

        /// <summary>
        /// 威支付付款即注册会员：按付款人(buyer_id)、支付方式(pay_way)和手机号注册或绑定会员
        /// </summary>
        public Result VpayNewVip(string buyer_id, string pay_type, string tel)
        {
            vip_infoResult vip = new vip_infoResult();
            vip.softid = SysPara.softid;
            vip.wx_openid = buyer_id;
            vip.pay_way = pay_type;
            vip.vip_tel = tel;
            vip.vip_mobile = tel;
            return VipRequest(Condition.验证并注册会员, vip, "注册会员失败");
        }

        /// <summary>
        /// 群友价会员类型（按群编号取本地会员类型）
        /// </summary>
        public vip_typeinfoResult GetQwVipTypeInfo(int softid, string qwid)
        {
            return new DalVipType().GetQwVipTypeInfo(softid, qwid);
        }

        /// <summary>
        /// 获取会员赊账: the service's reply is handed back as it came (oResult holds the JSON of the service's Result)
        /// </summary>
        public Result GetVipDebt(string vip_no)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取会员赊账失败";
            try
            {
                rp_vipdebtParam param = new rp_vipdebtParam();
                param.softid = SysPara.softid;
                param.vip_no = vip_no;
                string json = JsonHelp.ToString<rp_vipdebtParam>(param);
                string sjson = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                string md5 = HashEncode.GetMD5(sjson);
                result = PosProxy.NetRequest(Condition.获取会员赊账, sjson, md5, SysPara.Key);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipInfo), ex);
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 验证会员手机 (sends the check code to the member's phone; oResult holds the code)
        /// </summary>
        public Result SendMsg(vip_infoResult vip)
        {
            return VipRequest(Condition.验证会员手机, vip, "发送验证码失败");
        }

        /// <summary>
        /// 会员还款 (FrmVipRePay): the service's reply is handed back as it came (oResult holds the
        /// JSON of the service's Result, whose oResult holds the repayment's Result)
        /// </summary>
        public Result vipRePay(VipDebtParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "会员还款失败";
            try
            {
                string json = JsonHelp.ToString<VipDebtParam>(param);
                string sjson = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                string md5 = HashEncode.GetMD5(sjson);
                result = PosProxy.NetRequest(Condition.会员还款, sjson, md5, SysPara.Key);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipInfo), ex);
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 会员寄存记录 (FrmVipChargeHis, FrmVipGoodsHis): oResult holds the vip_store_his list
        /// </summary>
        public Result VipStoreHis(vip_his_param param)
        {
            return VipRequest(Condition.VipStoreHis, param, "查询会员寄存记录失败");
        }

        /// <summary>
        /// 会员寄存查看: the member's stored goods (itemId 0 gives every item)
        /// </summary>
        public List<vip_storlistResult> GetVipStorList(vip_storlistParam param)
        {
            List<vip_storlistResult> list = new List<vip_storlistResult>();
            Result result = VipRequest(Condition.会员寄存查看, param, "查询会员寄存失败");
            if (result != null && result.bResult && result.oResult != null)
            {
                list = JsonHelp.ToObject<List<vip_storlistResult>>(result.oResult.ToStringEx()) ?? list;
            }
            return list;
        }

        /// <summary>
        /// 会员寄存 with the handling salesman (添加经手导购): stores one item line
        /// </summary>
        public Result VipStoreageInsAddSaleMan(vip_storlistParam param)
        {
            return VipRequest(Condition.添加经手导购, param, "会员暂存失败");
        }

        /// <summary>
        /// 会员取货 with the handling salesman (添加经手导购2): takes qty of one stored item out
        /// (042 FrmVipStorOut)
        /// </summary>
        public Result VipStoreageOutAddSaleMan(vip_storlistParam param)
        {
            return VipRequest(Condition.添加经手导购2, param, "会员取货失败");
        }

        /// <summary>
        /// 查询寄存库存 of a sale sheet: oResult holds what is already stored from it (vip_storlistResult list)
        /// </summary>
        public Result SelectVipInsNums(vip_storlistParam param)
        {
            return VipRequest(Condition.查询寄存库存7非百威, param, "查询寄存库存失败");
        }

        /// <summary>
        /// 取会员类型信息
        /// </summary>
        public vip_typeinfoResult SelectVipTypeInfo(int softid, string viptype_no)
        {
            try
            {
                return new DalVipType().GetVipTypeInfo(softid, viptype_no);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipInfo), ex);
            }
            return null;
        }

        /// <summary>
        /// 取会员类型名称 (the local vip_typeinfo row of this softid; empty when there is none)
        /// </summary>
        public static string GetVipTypeName(string viptype_no)
        {
            vip_typeinfoResult vipType = new BizVipInfo().SelectVipTypeInfo(SysPara.softid, viptype_no);
            return vipType == null ? string.Empty : vipType.viptype_name;
        }

        /// <summary>
        /// 取会员类型的付款比例 (pay_rate of the local vip_typeinfo row of this softid; 0 when there
        /// is none). 075's scan-pay screen lets a member card pay only that share of the total.
        /// </summary>
        public static decimal GetVipTypeRate(string viptype_no)
        {
            vip_typeinfoResult vipType = new BizVipInfo().SelectVipTypeInfo(SysPara.softid, viptype_no);
            return vipType == null ? 0 : vipType.pay_rate;
        }

        /// <summary>
        /// 获取整单积分规则（小数处理方式）
        /// </summary>
        public Vip_IntegralRule GetRateType(int softid)
        {
            try
            {
                return new DalVipIntegral().GetModel(softid);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipInfo), ex);
            }
            return null;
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
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipInfo), ex);
            }
            return vipIntegral;
        }

        /// <summary>
        /// 获取会员积分 (for an item whose integral_rate is -1): the points of one line of realAmt by the
        /// local integral rule of the member type, category and brand (vip_integralrule: the smallest
        /// rate wins; "00" is the store-wide rule), rounded by rate_type, then multiplied by the first
        /// doubling rule (vip_integraldou: "00" dates and weekdays, "01" birthday, "02" birthday week,
        /// "03" birthday month). -1 when no rule is found; 0 when the rule gives no points. The Food
        /// line's VipManager.GetVipIntegral applies the same rules through its service.
        /// </summary>
        public static decimal GetVipIntegral(bi_item item, vip_infoResult vip, decimal realAmt)
        {
            decimal actIntegral = 0;
            try
            {
                string rate_type = "00";
                decimal more_amt = 0;
                // "000" is the member type used when no member is given.
                string viptype_no = vip != null ? vip.viptype_no : "000";
                DalVipIntegral dal = new DalVipIntegral();
                System.Data.DataTable dtRule = dal.GetIntegralRule(new Vip_RuleParam()
                {
                    softid = SysPara.softid,
                    branch_no = SysPara.BranchNo,
                    viptype_no = viptype_no,
                    cls_no = item.cls_no,
                    brand_no = item.brand_no
                });
                if (dtRule == null || dtRule.Rows.Count == 0) return -1;

                System.Data.DataRow rule = dtRule.Rows[0];
                decimal integral_rate = Utils.ToDecimal(rule["integral_rate"]);
                if (Utils.ToStringEx(rule["rule_type"]) == "00")
                {
                    rate_type = Utils.ToStringEx(rule["rate_type"]);
                    more_amt = Utils.ToDecimal(rule["more_amt"]);
                }
                else
                {
                    if (Utils.ToStringEx(rule["is_integral"]) == "0") return 0;
                    // Category and brand rules take the rounding and the minimum amount of the
                    // store-wide rule.
                    Vip_IntegralRule rateRule = dal.GetModel(SysPara.softid);
                    if (rateRule != null)
                    {
                        rate_type = rateRule.rate_type;
                        more_amt = rateRule.more_amt;
                    }
                }
                // integral_rate is the amount per point: 57.5 at 10 gives 5.75, "01" makes it 6.
                if (realAmt >= more_amt)
                    actIntegral = GetVipIntegral(rate_type, realAmt / integral_rate);

                if (actIntegral > 0)
                {
                    System.Data.DataTable dtDou = dal.GetIntegralDou(new Vip_DouParam()
                    {
                        softid = SysPara.softid,
                        branch_no = SysPara.BranchNo,
                        viptype_no = viptype_no
                    });
                    if (dtDou != null && dtDou.Rows.Count > 0)
                        actIntegral = GetDouIntegral(dtDou.Rows[0], vip, actIntegral, rate_type);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipInfo), ex);
            }
            return actIntegral;
        }

        /// <summary>
        /// 积分加倍: multiplies the points by dou_nums when the rule holds now, and rounds again.
        /// </summary>
        private static decimal GetDouIntegral(System.Data.DataRow dou, vip_infoResult vip, decimal integral, string rate_type)
        {
            DateTime ntime = DateTime.Now;
            string dou_type = Utils.ToStringEx(dou["dou_type"]);
            decimal dou_num = Utils.ToDecimal(dou["dou_nums"]);
            if (dou_type == "00")
            {
                //根据日期: a blank bound leaves that side open; the weekday mask then applies.
                string start_date = Utils.ToStringEx(dou["start_date"]);
                string end_date = Utils.ToStringEx(dou["end_date"]);
                if ((string.IsNullOrWhiteSpace(start_date) || ntime >= Utils.ToDateTime(start_date, DateTime.Now).Value)
                    && (string.IsNullOrWhiteSpace(end_date) || ntime <= Utils.ToDateTime(end_date, DateTime.Now).Value))
                {
                    integral = GetWeekIntegral(Utils.ToStringEx(dou["week_str"]), integral, ntime, dou_num);
                    integral = GetVipIntegral(rate_type, integral);
                }
                return integral;
            }

            // The birthday rules try the first birthday, then the second; points double at most once.
            string[] birthdays = vip != null ? new[] { vip.birth_date, vip.birth_date2 } : new string[0];
            try
            {
                foreach (string birthday in birthdays)
                {
                    if (string.IsNullOrWhiteSpace(birthday)) continue;
                    DateTime birthTime = Utils.ToDateTime(birthday, DateTime.Now).Value;
                    bool match = false;
                    switch (dou_type)
                    {
                        case "01":
                            //生日翻倍
                            match = ntime.Month == birthTime.Month && ntime.Day == birthTime.Day;
                            break;
                        case "02":
                            //会员周生日: Monday to Sunday around the birth date, moved into this year;
                            // both ends move by the same years, so a week across New Year stays in order.
                            int i = (int)birthTime.DayOfWeek;
                            if (i == 0) i = 7;
                            DateTime weekstart = birthTime.AddDays(1 - i);
                            DateTime weekEnd = birthTime.AddDays(7 - i);
                            match = (ntime.Date >= weekstart.AddYears(ntime.Year - weekstart.Year).Date
                                && ntime.Date <= weekEnd.AddYears(ntime.Year - weekstart.Year).Date)
                                || (ntime.Date >= weekstart.AddYears(ntime.Year - weekEnd.Year).Date
                                && ntime.Date <= weekEnd.AddYears(ntime.Year - weekEnd.Year).Date);
                            break;
                        case "03":
                            //会员月生日
                            match = ntime.Month == birthTime.Month;
                            break;
                    }
                    if (match)
                    {
                        integral = integral * dou_num;
                        integral = GetVipIntegral(rate_type, integral);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipInfo), ex);
            }
            return integral;
        }

        /// <summary>
        /// week_str holds one flag a day from Monday: "1" multiplies the points on that day.
        /// </summary>
        private static decimal GetWeekIntegral(string week_str, decimal vipIntegral, DateTime ntime, decimal dou_num)
        {
            try
            {
                int day = ntime.DayOfWeek == DayOfWeek.Sunday ? 6 : (int)ntime.DayOfWeek - 1;
                if (week_str.Substring(day, 1) == "1")
                    vipIntegral = vipIntegral * dou_num;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipInfo), ex);
            }
            return vipIntegral;
        }

        /// <summary>
        /// 获取新会员号 (the service's free number for vip_info; oResult holds the number)
        /// </summary>
        public static Result GetSheetNo()
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取编号错误";
            try
            {
                string sjson = IOEDString.Request("vip_info", SysPara.Key.Substring(0, 8));
                string md5 = HashEncode.GetMD5(sjson);
                Result pResult = PosProxy.NetRequest(Condition.获取免单号, sjson, md5, SysPara.Key);
                if (pResult.bResult && !string.IsNullOrEmpty(pResult.oResult.ToStringEx()))
                {
                    result = JsonHelp.ToObject<Result>(pResult.oResult.ToStringEx());
                }
                else
                {
                    result.errMsg = pResult.errMsg;
                    result.sErrCode = pResult.sErrCode;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipInfo), ex);
            }
            return result;
        }

        /// <summary>
        /// 新增会员
        /// </summary>
        public Result New(vip_infoparam vipinfo)
        {
            return SendVipInfo(Condition.新增会员信息, vipinfo, "新增会员失败");
        }

        /// <summary>
        /// 修改会员
        /// </summary>
        public Result Update(vip_infoparam vipinfo)
        {
            return SendVipInfo(Condition.修改会员信息, vipinfo, "修改会员失败");
        }

        private Result SendVipInfo(Condition condition, vip_infoparam vipinfo, string errMsg)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = errMsg;
            try
            {
                string json = JsonHelp.ToString<vip_infoparam>(vipinfo);
                string sjson = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                string md5 = HashEncode.GetMD5(sjson);
                Result pResult = PosProxy.NetRequest(condition, sjson, md5, SysPara.Key);
                if (pResult.bResult && !string.IsNullOrEmpty(pResult.oResult.ToStringEx()))
                {
                    result = JsonHelp.ToObject<Result>(pResult.oResult.ToStringEx());
                }
                else
                {
                    result.errMsg = pResult.errMsg;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipInfo), ex);
            }
            return result;
        }

        /// <summary>
        /// 会员手机号是否存在 (on a member other than vip_no)
        /// </summary>
        public bool VipExistMobile(string vip_mobile, string vip_no)
        {
            try
            {
                vip_infoResult vip = new vip_infoResult();
                vip.softid = SysPara.softid;
                vip.vip_mobile = vip_mobile;
                vip.vip_no = vip_no;
                string json = JsonHelp.ToString<vip_infoResult>(vip);
                string sjson = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                string md5 = HashEncode.GetMD5(sjson);
                Result result = PosProxy.NetRequest(Condition.会员手机号是否存在, sjson, md5, SysPara.Key);
                if (result.bResult)
                {
                    result = JsonHelp.ToObject<Result>(result.oResult.ToStringEx());
                    return result != null && result.bResult;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipInfo), ex);
            }
            return false;
        }

        private const string CacheVipTypeNo = "BizVipInfo_VipTypeNo";
        private const string CacheVipBranchNo = "BizVipInfo_VipBranchNo";

        /// <summary>
        /// 记录最后一次选中的会员类型 (SelectVipType selects it next time)
        /// </summary>
        public void SetCacheVipTypeNo(string viptype_no)
        {
            MILELOR.Utility.BWSimpleCache.DataCache.SetCache(CacheVipTypeNo, viptype_no);
        }

        /// <summary>
        /// 记录最后一次选中的使用机构 (SelectVipBranchLimit selects it next time)
        /// </summary>
        public void SetCacheVipBranchNo(string viparea_no)
        {
            MILELOR.Utility.BWSimpleCache.DataCache.SetCache(CacheVipBranchNo, viparea_no);
        }

        /// <summary>
        /// 加载会员类型 (local vip_typeinfo) into the combo
        /// </summary>
        public void SelectVipType(int softid, System.Windows.Forms.ComboBox cmb)
        {
            System.Data.DataTable dt = new DalVipType().GetVipType(softid);
            cmb.ValueMember = "viptype_no";
            cmb.DisplayMember = "viptype_name";
            cmb.DataSource = dt;
            string viptype_no = MILELOR.Utility.BWSimpleCache.DataCache.GetCache(CacheVipTypeNo).ToStringEx();
            if (!string.IsNullOrEmpty(viptype_no)) cmb.SelectedValue = viptype_no;
        }

        /// <summary>
        /// 加载会员使用机构 (local vip_branchlimit_master, with 全部 first) into the combo
        /// </summary>
        public void SelectVipBranchLimit(System.Windows.Forms.ComboBox cmb)
        {
            System.Data.DataTable dt = new DalVipType().GetVipInfoBranchLimit(SysPara.softid);
            cmb.ValueMember = "viparea_no";
            cmb.DisplayMember = "viparea_name";
            cmb.DataSource = dt;
            string viparea_no = MILELOR.Utility.BWSimpleCache.DataCache.GetCache(CacheVipBranchNo).ToStringEx();
            if (!string.IsNullOrEmpty(viparea_no)) cmb.SelectedValue = viparea_no;
        }

        /// <summary>
        /// Sends one member request and hands back the service's own Result (as Select does).
        /// </summary>
        internal Result VipRequest<T>(Condition condition, T param, string errMsg)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = errMsg;
            try
            {
                string json = JsonHelp.ToString<T>(param);
                string sjson = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                string md5 = HashEncode.GetMD5(sjson);
                result = PosProxy.NetRequest(condition, sjson, md5, SysPara.Key);
                if (result.bResult)
                {
                    result = JsonHelp.ToObject<Result>(result.oResult.ToStringEx());
                }
                else
                {
                    result.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipInfo), ex);
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 会员修改密码 (FrmModifyVipPwd)
        /// </summary>
        public Result UpdateVipPwd(string vip_no, string vip_pass)
        {
            vip_infoResult vip = new vip_infoResult();
            vip.softid = SysPara.softid;
            vip.vip_no = vip_no;
            vip.vip_pass = vip_pass;
            return VipRequest(Condition.会员修改明文密码, vip, "修改会员密码失败");
        }

        /// <summary>
        /// 写入会员流水 (FrmVipIntegral: 积分加减)
        /// </summary>
        public Result WriteVipFlow(vip_flowParam flow)
        {
            return VipRequest(Condition.写入会员流水, flow, "写入会员流水失败");
        }

        /// <summary>
        /// 积分返现查询: the rebate rule of a member type (FrmVipIntegChangeCash); null when none
        /// </summary>
        public vip_retuResult GetVipRetu(string viptype_no)
        {
            vip_retuResult param = new vip_retuResult();
            param.softid = SysPara.softid;
            param.viptype_no = viptype_no;
            Result result = VipRequest(Condition.积分返现查询, param, "查询积分返现失败");
            if (result != null && result.bResult && result.oResult != null)
            {
                List<vip_retuResult> list = JsonHelp.ToObject<List<vip_retuResult>>(result.oResult.ToStringEx());
                if (list != null && list.Count > 0) return list[0];
            }
            return null;
        }

        /// <summary>
        /// 积分转现金 (FrmVipIntegChangeCash)
        /// </summary>
        public Result IntegralChangeCash(vip_flowParam flow)
        {
            return VipRequest(Condition.积分转现金, flow, "积分转储值失败");
        }

        /// <summary>
        /// 改磁条补卡 (FrmVipMagCardSet)
        /// </summary>
        public Result SupplementMagVipCardNo(vip_cardParam param)
        {
            return VipRequest(Condition.改磁条补卡, param, "磁条卡设置失败");
        }
    }
}
