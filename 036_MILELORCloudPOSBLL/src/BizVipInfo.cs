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
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "查询会员失败";
            try
            {
                sechparam.softid = SysPara.softid;
                string json = JsonHelp.ToString<SechParam>(sechparam);
                string sjson = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                string md5 = HashEncode.GetMD5(sjson);
                result = PosProxy.NetRequest(Condition.查询会员信息, sjson, md5, SysPara.Key);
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
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "查询会员赊账失败";
            try
            {
                param.softid = SysPara.softid;
                string json = JsonHelp.ToString<rp_vipdebtParam>(param);
                string sjson = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                string md5 = HashEncode.GetMD5(sjson);
                result = PosProxy.NetRequest(Condition.查询是否存在赊账, sjson, md5, SysPara.Key);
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
        /// 查询享受礼品的会员 (by the payer's WeChat open id)
        /// </summary>
        public Result SelectVpayVip(string buyer_id)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "查询会员失败";
            try
            {
                vip_infoResult vip = new vip_infoResult();
                vip.softid = SysPara.softid;
                vip.wx_openid = buyer_id;
                string json = JsonHelp.ToString<vip_infoResult>(vip);
                string sjson = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                string md5 = HashEncode.GetMD5(sjson);
                result = PosProxy.NetRequest(Condition.查询享受礼品的会员, sjson, md5, SysPara.Key);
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
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "发送验证码失败";
            try
            {
                string json = JsonHelp.ToString<vip_infoResult>(vip);
                string sjson = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                string md5 = HashEncode.GetMD5(sjson);
                result = PosProxy.NetRequest(Condition.验证会员手机, sjson, md5, SysPara.Key);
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
    }
}
