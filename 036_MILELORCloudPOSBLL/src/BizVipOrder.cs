/*
 * Sends appointment queries and submissions to the server. Each method serializes its parameter to
 * JSON, transforms it with IOEDString.Request using the first eight characters of SysPara.Key,
 * hashes the transformed text with HashEncode.GetMD5, and posts both through PosProxy.NetRequest
 * under its own Condition code. When the transport succeeds, oResult is deserialized into the
 * Result that is returned; a transport failure returns a fixed network message, and any exception
 * is logged and returned as errMsg. No method sets softid, so callers must fill each parameter
 * fully.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// Stateless. It relies only on the static SysPara.Key being a string of at least eight
    /// characters.
    /// </summary>
    public class BizVipOrder
    {
        /// <summary>
        /// 加载预约项目
        /// </summary>
        /// <param name="sechparam"></param>
        /// <returns></returns>
        public Result SelectOrderInfoList(order_infoParam sechparam)
        {
            Result rs = new Result();
            rs.bResult = false;
            rs.errMsg = "加载预约项目失败";
            try
            {
                // Unlike the count-card queries, this keeps softid as the caller set it.
                string jsonData = JsonHelp.ToString(sechparam);
                string resJsonData = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string hashInfo = HashEncode.GetMD5(resJsonData);
                // The hash covers the transformed payload, so it must be computed after
                // IOEDString.Request.
                rs = PosProxy.NetRequest(Condition.VipOrderInfoList, resJsonData, hashInfo, SysPara.Key);
                if (rs.bResult)
                {
                    // Replaces the transport result with the server's Result, so bResult now
                    // reports the business outcome.
                    rs = JsonHelp.ToObject<Result>(rs.oResult.ToStringEx());
                }
                else
                {
                    // NetRequest's own error text is dropped in favour of this fixed message.
                    rs.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ep)
            {
                Log.Error(ep);
                rs.bResult = false;
                rs.errMsg = ep.Message;
            }
            return rs;
        }

        /// <summary>
        /// 加载预约项目可选服务人员
        /// </summary>
        /// <param name="sechparam"></param>
        /// <returns></returns>
        public Result SelectOrderManInfoList(order_maninfoParam sechparam)
        {
            Result rs = new Result();
            rs.bResult = false;
            rs.errMsg = "加载预约项目服务人员失败";
            try
            {
                string jsonData = JsonHelp.ToString(sechparam);
                string resJsonData = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string hashInfo = HashEncode.GetMD5(resJsonData);
                // Uses the same pipeline as SelectOrderInfoList, under Condition.VipOrderManList.
                rs = PosProxy.NetRequest(Condition.VipOrderManList, resJsonData, hashInfo, SysPara.Key);
                if (rs.bResult)
                {
                    rs = JsonHelp.ToObject<Result>(rs.oResult.ToStringEx());
                }
                else
                {
                    rs.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ep)
            {
                Log.Error(ep);
                rs.bResult = false;
                rs.errMsg = ep.Message;
            }
            return rs;
        }

        /// <summary>
        /// 加载预约情况
        /// </summary>
        /// <param name="sechparam"></param>
        /// <returns></returns>
        public Result SelectOrderFlowList(order_flowParam sechparam)
        {
            Result rs = new Result();
            rs.bResult = false;
            rs.errMsg = "加载预约信息失败";
            try
            {
                string jsonData = JsonHelp.ToString(sechparam);
                string resJsonData = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string hashInfo = HashEncode.GetMD5(resJsonData);
                // Sent under Condition.VipOrderFlowList with the same order_flowParam type that
                // AddOrUpdateOrderFlow submits.
                rs = PosProxy.NetRequest(Condition.VipOrderFlowList, resJsonData, hashInfo, SysPara.Key);
                if (rs.bResult)
                {
                    rs = JsonHelp.ToObject<Result>(rs.oResult.ToStringEx());
                }
                else
                {
                    rs.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ep)
            {
                Log.Error(ep);
                rs.bResult = false;
                rs.errMsg = ep.Message;
            }
            return rs;
        }

        /// <summary>
        /// 预约提交服务
        /// </summary>
        /// <param name="sechparam"></param>
        /// <returns></returns>
        public Result AddOrUpdateOrderFlow(order_flowParam sechparam)
        {
            Result rs = new Result();
            rs.bResult = false;
            rs.errMsg = "此操作失败";
            try
            {
                string jsonData = JsonHelp.ToString(sechparam);
                string resJsonData = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string hashInfo = HashEncode.GetMD5(resJsonData);
                // One call covers both adding and updating. The client sends the parameter
                // unchanged under Condition.VipOrderFlow either way.
                rs = PosProxy.NetRequest(Condition.VipOrderFlow, resJsonData, hashInfo, SysPara.Key);
                if (rs.bResult)
                {
                    rs = JsonHelp.ToObject<Result>(rs.oResult.ToStringEx());
                }
                else
                {
                    rs.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ep)
            {
                // Catches failures from Key.Substring, serialization, the request and
                // deserialization alike.
                Log.Error(ep);
                rs.bResult = false;
                rs.errMsg = ep.Message;
            }
            return rs;
        }
    }
}
