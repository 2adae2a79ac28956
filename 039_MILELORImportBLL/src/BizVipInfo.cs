/*
 * Handles member lookup, member creation and sheet-number requests against the remote POS service,
 * plus a local member-type query. The remote methods share one pattern: build a payload, transform
 * it with IOEDString.Request using the first eight characters of SysPara.Key, MD5-hash the
 * transformed text, call PosProxy.NetRequest with a Condition value, and deserialize the server's
 * Result from the reply's oResult string. Each remote method starts from a failed Result with a
 * preset message, so an exception leaves a failure to return.
 */
using System;
using MILELOR.Utility;
using MILELOR.Import.Model;
using System.Data;
using MILELOR.Import.DAL;
using MILELOR.Import.BLL.posSvr;

namespace MILELOR.Import.BLL
{
    public class BizVipInfo
    {
        //查询会员信息
        public Result Select(SechParam sechparam)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "查询会员失败";
            try
            {
                // This writes the software id into the caller's object, so the argument is changed
                // as a side effect.
                sechparam.softid = SysPara.softid;
                string json = JsonHelp.ToString<SechParam>(sechparam);
                string sjson = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                string md5 = HashEncode.GetMD5(sjson);
                result = PosProxy.NetRequest(Condition.SelectVipInfo, sjson, md5, SysPara.Key);
                if (result.bResult)
                {
                    // If the reply does not deserialize, the preset query-failure message is
                    // returned rather than null.
                    result = JsonHelp.ToObject<Result>(result.oResult.ToStringEx()) ?? new Result { bResult = false, errMsg = "查询会员失败" };
                }
                else
                {
                    // Transport failures replace the proxy's error text with a fixed network
                    // message.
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

        //获取xf_no
        public static Result GetSheetNo()
        {
            Result GetResult = new Result();
            GetResult.bResult = false;
            GetResult.errMsg = "获取编号错误";
            try
            {
                string Key = SysPara.Key;
                // The payload is the fixed text vip_info rather than serialized JSON.
                string sJson = "vip_info";
                string sjson = IOEDString.Request(sJson, Key.Substring(0, 8));
                string md5 = HashEncode.GetMD5(sjson);
                Result pResult = PosProxy.NetRequest(Condition.GetFreeNO, sjson, md5, Key);
                // An empty reply is treated as a failure, and the proxy's own error text is passed
                // through.
                if (pResult.bResult && !string.IsNullOrEmpty(pResult.oResult.ToStringEx()))
                {
                    Result result = JsonHelp.ToObject<Result>(pResult.oResult.ToStringEx());
                    GetResult = result;
                }
                else
                {
                    GetResult.errMsg = pResult.errMsg;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipInfo), ex);
            }

            return GetResult;
        }

        //会员新增
        public Result New(vip_infoparam vipinfo)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "新增会员失败";
            try
            {
                string Key = SysPara.Key;
                string sjson = JsonHelp.ToString<vip_infoparam>(vipinfo);
                string pResult = IOEDString.Request(sjson, Key.Substring(0, 8));
                string md5 = HashEncode.GetMD5(pResult);
                Result results = PosProxy.NetRequest(Condition.NewVipInfo, pResult, md5, Key);
                // Unlike Select, a failed call here keeps the proxy's error text instead of a
                // fixed one.
                if (results.bResult && !string.IsNullOrEmpty(results.oResult.ToStringEx()))
                {
                    Result sResult = JsonHelp.ToObject<Result>(results.oResult.ToStringEx());
                    result = sResult;
                }
                else
                {
                    result.errMsg = results.errMsg;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipInfo), ex);
            }

            return result;
        }

        //积分换物
        public Result VipSoreExChang(vip_flowParam vipinfo)
        {
            string Key = SysPara.Key;
            string sjson = JsonHelp.ToString<vip_flowParam>(vipinfo);
            string Json = IOEDString.Request(sjson, Key.Substring(0, 8));
            string md5 = HashEncode.GetMD5(Json);
            return null;
        }

        //获取卡等级
        public DataTable SelectVipType(int softid)
        {
            // Member types come straight from the local data layer; no service call or encoding is
            // involved.
            DalVipType dalviptype = new DalVipType();
            DataTable dt = dalviptype.GetVipType(softid);
            return dt;
        }
    }



}
