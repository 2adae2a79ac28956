/*
 * Each method runs one gift-token service call for the POS in the same way. It serializes the
 * parameter object to JSON, passes it through IOEDString.Request with the first eight characters
 * of SysPara.Key, and hashes the result with HashEncode.GetMD5. PosProxy.NetRequest then posts
 * both, with the full key, to the endpoint named by a Condition constant. When the transport
 * reports success, its oResult payload is parsed as a second Result and returned in place of the
 * transport result. Each method returns a Result instead of throwing, starting from bResult false
 * and a default error message.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// Holds no state; every method reads SysPara.Key at call time, so the key must be set before
    /// any call is made.
    /// </summary>
    public class BizGiftToken
    {
        /// <summary>
        /// 销品查询
        /// </summary>
        public Result GetGiftXZ(vip_cptype_itemcls tokenParam)
        {
            Result info = new Result();
            info.bResult = false;
            info.errMsg = "查询礼券失败";
            try
            {
                string input = JsonHelp.ToString<vip_cptype_itemcls>(tokenParam);
                // Substring(0, 8) throws ArgumentOutOfRangeException when the key has fewer than
                // eight characters, and the catch below turns that into the returned errMsg.
                string iostr = IOEDString.Request(input, SysPara.Key.Substring(0, 8));
                string MD5 = HashEncode.GetMD5(iostr);

                info = PosProxy.NetRequest(Condition.GetGiftXZ, iostr, MD5, SysPara.Key);
                if (info.bResult)
                {
                    // The payload is a serialized Result from the service; replacing info with it
                    // means the caller sees the service's own bResult and errMsg, not the
                    // transport's.
                    info = info.oResult.ToStringEx().ToObject<Result>();
                }
                else
                {
                    // A transport failure is always reported as this fixed network message,
                    // replacing whatever errMsg PosProxy returned.
                    info.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex)
            {
                // Exceptions from serialization, the key slice, the request or the payload parse
                // all end here and come back as bResult false carrying the exception message.
                Log.WriteLog(typeof(BizVipInfo), ex);
                info.bResult = false;
                info.errMsg = ex.Message;
            }
            return info;
        }

        /// <summary>
        /// 获取礼券列表
        /// </summary>
        public Result GetGiftTokenList(vip_tokenParam tokenParam)
        {
            Result info = new Result();
            info.bResult = false;
            info.errMsg = "查询礼券失败";
            try
            {
                string input = JsonHelp.ToString<vip_tokenParam>(tokenParam);
                string iostr = IOEDString.Request(input, SysPara.Key.Substring(0, 8));
                string MD5 = HashEncode.GetMD5(iostr);

                // Follows the same request, payload-unwrapping and error rules as GetGiftXZ; only
                // the endpoint and parameter type differ.
                info = PosProxy.NetRequest(Condition.GetGiftTokenList, iostr, MD5, SysPara.Key);
                if (info.bResult)
                {
                    info = info.oResult.ToStringEx().ToObject<Result>();
                }
                else
                {
                    info.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipInfo), ex);
                info.bResult = false;
                info.errMsg = ex.Message;
            }
            return info;
        }

        /// <summary>
        /// 礼券发行/消费
        /// </summary>
        public Result UpdateTokenInfo(vip_tokenParam tokeninfo)
        {
            Result info = new Result();
            info.bResult = false;
            // When updateType equals 0 the issuance failure message is chosen; any other value,
            // such as 1, selects the consumption failure message.
            if (tokeninfo.updateType.Equals(0))
            {
                info.errMsg = "礼券发行失败";
            }
            else
            {
                info.errMsg = "礼券消费失败";
            }

            try
            {
                // The key is read once, so the slice given to IOEDString.Request and the key given
                // to NetRequest come from the same value.
                string key = SysPara.Key;
                string input = JsonHelp.ToString<vip_tokenParam>(tokeninfo);
                string iostr = IOEDString.Request(input, key.Substring(0, 8));
                string MD5 = HashEncode.GetMD5(iostr);

                // The transport result is kept apart in returnDs, so info keeps bResult false and
                // the message chosen above unless the payload replaces it.
                Result returnDs = PosProxy.NetRequest(Condition.UpdateTokenInfo, iostr, MD5, key);
                // An empty payload is handled like a transport failure, even when bResult is true.
                if (returnDs.bResult && !string.IsNullOrEmpty(returnDs.oResult.ToStringEx()))
                {
                    var result = returnDs.oResult.ToStringEx().ToObject<Result>();
                    info = result;
                }
                else
                {
                    // The transport's own errMsg is passed through here instead of a fixed network
                    // message.
                    info.errMsg = returnDs.errMsg;
                }
            }
            catch (Exception ex)
            {

                // No fields change here, so an exception returns bResult false with the issuance
                // or consumption message chosen above.
                Log.WriteLog(typeof(BizVipInfo), ex);
            }
            return info;
        }

        /// <summary>
        /// 获取非号码礼券信息
        /// </summary>
        public Result GetNoNumGiftTokenList(vip_tokenParam tokenParam)
        {
            Result info = new Result();
            info.bResult = false;
            info.errMsg = "查询礼券失败";
            try
            {
                string input = JsonHelp.ToString<vip_tokenParam>(tokenParam);
                string iostr = IOEDString.Request(input, SysPara.Key.Substring(0, 8));
                string MD5 = HashEncode.GetMD5(iostr);

                // Same flow as GetGiftXZ, sent to the GetNoNumGiftTokenList endpoint.
                info = PosProxy.NetRequest(Condition.GetNoNumGiftTokenList, iostr, MD5, SysPara.Key);
                if (info.bResult)
                {
                    info = info.oResult.ToStringEx().ToObject<Result>();
                }
                else
                {
                    info.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipInfo), ex);
                info.bResult = false;
                info.errMsg = ex.Message;
            }
            return info;
        }

        /// <summary>
        /// 获取移动消费礼券获取礼券热点规则
        /// </summary>
        public Result GetVipGift(vip_tokenParam tokenParam)
        {
            Result info = new Result();
            info.bResult = false;
            info.errMsg = "查询礼券失败";
            try
            {
                string input = JsonHelp.ToString<vip_tokenParam>(tokenParam);
                string iostr = IOEDString.Request(input, SysPara.Key.Substring(0, 8));
                string MD5 = HashEncode.GetMD5(iostr);

                // Same flow as GetGiftXZ, sent to the GetVipGift endpoint.
                info = PosProxy.NetRequest(Condition.GetVipGift, iostr, MD5, SysPara.Key);
                if (info.bResult)
                {
                    info = info.oResult.ToStringEx().ToObject<Result>();
                }
                else
                {
                    info.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipInfo), ex);
                info.bResult = false;
                info.errMsg = ex.Message;
            }
            return info;
        }

        /// <summary>
        /// 获取移动消费礼券使用机构
        /// </summary>
        public Result GetVipGiftUseBranchList(vip_tokenParam tokenParam)
        {
            Result info = new Result();
            info.bResult = false;
            info.errMsg = "查询礼券使用机构失败";
            try
            {
                string input = JsonHelp.ToString<vip_tokenParam>(tokenParam);
                string iostr = IOEDString.Request(input, SysPara.Key.Substring(0, 8));
                string MD5 = HashEncode.GetMD5(iostr);

                // Same flow as GetGiftXZ, sent to the GetVipGiftUseBranchList endpoint.
                info = PosProxy.NetRequest(Condition.GetVipGiftUseBranchList, iostr, MD5, SysPara.Key);
                if (info.bResult)
                {
                    info = info.oResult.ToStringEx().ToObject<Result>();
                }
                else
                {
                    info.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipInfo), ex);
                info.bResult = false;
                info.errMsg = ex.Message;
            }
            return info;
        }
    }
}
