/*
 * Implements the management contract by validating each request, reading the server configuration
 * and, for all but GetRegDPinfo, forwarding one action to the operation platform. Each method
 * starts from a failure Result with code 1026 and rejects any request whose softid is not -8.
 * GetRegDPinfo only decrypts and returns locally configured values. The other six methods require
 * varType "1" and a stored softId. They build a request that carries an action string and item_id
 * "6003", POST it as JSON to the platform's Entrance.ashx, and map the reply onto the Result.
 * Success sets code 1000, and transport errors, platform refusals and exceptions set key6301.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
namespace MILELOR.Mobile.BLL.ZD
{
    /// <summary>
    /// Holds no fields, so every call is independent and reads the server configuration afresh
    /// through BLUitils.GetServerDownCfg.
    /// </summary>
    public class BizManageService : IManageService
    {
        /// <summary>
        /// 获取对应企业id的信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetRegDPinfo(IParam param)
        {
            // The Result begins as a failure, and later steps overwrite only the fields they
            // change. Any early return therefore still carries bResult false and code 1026 unless
            // that branch replaces them.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            result.sErrCode = UtilityHandler.ToStringEx(1026);
            // Only the exact value -8 lets the request continue; every other softid returns the
            // default failure with a replaced message.
            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // This method does not check varType or softId, so it succeeds even when the service
            // is not configured for the platform.
            Server serverModel = BLUitils.GetServerDownCfg();
            GetRegInfoResult regInfoResult = new GetRegInfoResult();
            // The stored softId is held encrypted and is decrypted only when non-blank. A blank or
            // whitespace value yields "" without calling Decrypt.
            string softid = string.IsNullOrWhiteSpace(serverModel.softId) ? "" : EncryptUtil.Decrypt(serverModel.softId);
            regInfoResult.softid = softid;
            // A blank varType is reported as "0". For example, a configured varType of "1" is
            // returned as "1", and an unset one as "0".
            regInfoResult.var_type = string.IsNullOrWhiteSpace(serverModel.varType) ? "0" : serverModel.varType;
            // oResult carries a JSON string of the GetRegInfoResult, not the object itself.
            result.oResult = JsonHelp.ToString(regInfoResult);
            result.bResult = true;
            result.errMsg = "获取成功";
            result.sErrCode = UtilityHandler.ToStringEx(1000);
            return result;
        }
        /// <summary>
        /// 获取威店机构有效期
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetDPValidityDate(IParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            result.sErrCode = UtilityHandler.ToStringEx(1026);
            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            Server serverModel = BLUitils.GetServerDownCfg();
            // varType must equal the string "1" exactly, and the stored softId must be non-blank,
            // before any platform call is made. "0", null or " 1" all fail here.
            if (serverModel.varType != "1" || string.IsNullOrWhiteSpace(serverModel.softId))
            {
                result.errMsg = "企业账号为空 或 不合法，请在安卓服务端填写对应的 企业账号或类型!";
                return result;
            }
            // Decryption and the debug log run before the try block, so an exception from them
            // reaches the caller instead of becoming a key6301 Result.
            string softid = EncryptUtil.Decrypt(serverModel.softId);
            string strRet = string.Empty;

            // The action string selects the platform operation. item_id is fixed at "6003" in
            // every request this class sends.
            OperationPlatformParam param1 = new OperationPlatformParam()
            {
                action = "server/getdpvaliditydate",
                item_id = "6003",
                softid = softid,
            };
            Log.WriteDebug(typeof(BizManageService), "获取门店经营助手有效期:" + JsonHelp.ToString(param1));
            try
            {
                // The endpoint is the platform base address from Utils.getOperationPlatform with
                // "Entrance.ashx" appended, and the code adds no separator.
                string url = Utils.getOperationPlatform() + "Entrance.ashx";

                string strLog = string.Empty;
                // Post.Http returns the response body and reports transport problems through
                // strLog. strRet is declared outside the try so the catch block can log whatever
                // body was received.
                strRet = new Post().Http(JsonHelp.ToString(param1), url, ref strLog);
                Log.WriteDebug(typeof(BizManageService), "获取门店经营助手有效期-strRet1:" + strRet);
                //异常
                if (!string.IsNullOrWhiteSpace(strLog))
                {
                    // A non-blank strLog takes priority over any body, and its text becomes errMsg
                    // unchanged with code key6301.
                    result.errMsg = strLog;
                    result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.key6301);
                    return result;
                }
                // The reply is deserialized with a method-specific payload type, here
                // GetDPValidityDateByJingYing. Any failure while parsing or reading it lands in
                // the catch block.
                var resultObj = JsonHelp.ToObject<OperationPlatformResult<GetDPValidityDateByJingYing>>(strRet);
                if (resultObj.bResult == true)
                {
                    result.bResult = true;
                    // The typed payload is serialized back to JSON, so callers receive a string in
                    // oResult.
                    result.oResult = JsonHelp.ToString(resultObj.oResult);
                    result.sErrCode = UtilityHandler.ToStringEx(1000);
                    result.errMsg = "成功";
                }
                else
                {
                    Log.WriteLog(GetType(), "获取门店经营助手有效期 " + url + " ,传输： " + JsonHelp.ToString(param1) + " , 返回：" + strRet);
                    // The platform's own code and message are joined with a space. For example,
                    // code E1 and message "denied" give "E1 denied", while sErrCode becomes
                    // key6301.
                    result.errMsg = resultObj.sErrCode + " " + resultObj.errMsg;
                    result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.key6301);
                    return result;
                }
            }
            catch (Exception ex)
            {
                // strRet is still empty here if the exception came before Post.Http returned. The
                // log then shows the request with an empty response.
                Log.WriteLog(GetType(), "获取威店机构有效期 异常 ,传输： " + JsonHelp.ToString(param1) + " , 返回：" + strRet);
                result.bResult = false;
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.key6301);
                result.errMsg = ex.Message;
                return result;
            }
            // Only the success branch reaches this return, because every failure branch in the try
            // returns early.
            return result;
        }
        /// <summary>
        /// 试用,apk会投入查看是否需要试用
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result TrialDog(IParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            result.sErrCode = UtilityHandler.ToStringEx(1026);
            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            Server serverModel = BLUitils.GetServerDownCfg();
            if (serverModel.varType != "1" || string.IsNullOrWhiteSpace(serverModel.softId))
            {
                result.errMsg = "企业账号为空 或 不合法，请在安卓服务端填写对应的 企业账号或类型!";
                return result;
            }
            string softid = EncryptUtil.Decrypt(serverModel.softId);
            string strRet = string.Empty;

            // Follows the same validation, POST and mapping steps as GetDPValidityDate. Only the
            // action string and the payload type differ.
            OperationPlatformParam param1 = new OperationPlatformParam()
            {
                action = "server/trialdog",
                item_id = "6003",
                softid = softid,
            };
            Log.WriteDebug(typeof(BizManageService), "试用按站点:" + JsonHelp.ToString(param1));
            try
            {
                string url = Utils.getOperationPlatform() + "Entrance.ashx";

                string strLog = string.Empty;
                strRet = new Post().Http(JsonHelp.ToString(param1), url, ref strLog);
                Log.WriteDebug(typeof(BizManageService), "试用按站点-strRet1:" + strRet);
                //异常
                if (!string.IsNullOrWhiteSpace(strLog))
                {
                    result.errMsg = strLog;
                    result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.key6301);
                    return result;
                }
                // The payload is read as a plain string rather than a structured object.
                var resultObj = JsonHelp.ToObject<OperationPlatformResult<string>>(strRet);
                if (resultObj.bResult == true)
                {
                    result.bResult = true;
                    // The string payload goes through JsonHelp.ToString before it is stored,
                    // whereas ExecYDJH stores its string payload unchanged.
                    result.oResult = JsonHelp.ToString(resultObj.oResult);
                    result.sErrCode = UtilityHandler.ToStringEx(1000);
                    result.errMsg = "成功";
                }
                else
                {
                    Log.WriteLog(GetType(), "试用按站点 " + url + " ,传输： " + JsonHelp.ToString(param1) + " , 返回：" + strRet);
                    result.errMsg = resultObj.sErrCode + " " + resultObj.errMsg;
                    result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.key6301);
                    return result;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "试用按站点 异常 ,传输： " + JsonHelp.ToString(param1) + " , 返回：" + strRet);
                result.bResult = false;
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.key6301);
                result.errMsg = ex.Message;
                return result;
            }
            return result;
        }
        /// <summary>
        /// 获取机号信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetYDJH(jhParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            result.sErrCode = UtilityHandler.ToStringEx(1026);
            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            Server serverModel = BLUitils.GetServerDownCfg();
            if (serverModel.varType != "1" || string.IsNullOrWhiteSpace(serverModel.softId))
            {
                result.errMsg = "企业账号为空 或 不合法，请在安卓服务端填写对应的 企业账号或类型!";
                return result;
            }
            string softid = EncryptUtil.Decrypt(serverModel.softId);
            string strRet = string.Empty;

            // The platform fields sit under a nested sysYdjh object. A blank jh or reg_flag is
            // sent as "" rather than null, so both fields are always present in the request.
            GetJHParam param1 = new GetJHParam()
            {
                action = "server/getydjh",
                sysYdjh = new GetJHInfo
                {
                    item_id = "6003",
                    softid = softid,
                    jh_no = string.IsNullOrWhiteSpace(param.jh) ? "" : param.jh,
                    status = string.IsNullOrWhiteSpace(param.reg_flag) ? "" : param.reg_flag
                }
            };
            Log.WriteDebug(typeof(BizManageService), "获取机号信息:" + JsonHelp.ToString(param1));
            try
            {
                string url = Utils.getOperationPlatform() + "Entrance.ashx";

                string strLog = string.Empty;
                strRet = new Post().Http(JsonHelp.ToString(param1), url, ref strLog);
                Log.WriteDebug(typeof(BizManageService), "获取机号信息-strRet1:" + strRet);
                //异常
                if (!string.IsNullOrWhiteSpace(strLog))
                {
                    result.errMsg = strLog;
                    result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.key6301);
                    return result;
                }
                // The payload is declared as a list of GetYDJHByJingYing, but the code reads the
                // list from resultObj.ydjhList rather than from oResult.
                var resultObj = JsonHelp.ToObject<OperationPlatformResult<List<GetYDJHByJingYing>>>(strRet);
                if (resultObj.bResult == true)
                {
                    result.bResult = true;
                    // A successful call with a null or empty list still sets bResult true, but it
                    // uses code keyMsg2003 and the platform's errMsg, and it leaves oResult unset.
                    if (resultObj.ydjhList == null || resultObj.ydjhList.Count <= 0)
                    {
                        result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.keyMsg2003);
                        result.errMsg = resultObj.errMsg;
                    }
                    else
                    {
                        // Only a non-empty list is serialized into oResult with code 1000.
                        result.oResult = JsonHelp.ToString(resultObj.ydjhList);
                        result.sErrCode = UtilityHandler.ToStringEx(1000);
                        result.errMsg = "成功";
                    }
                }
                else
                {
                    Log.WriteLog(GetType(), "获取机号信息 " + url + " ,传输： " + JsonHelp.ToString(param1) + " , 返回：" + strRet);
                    result.errMsg = resultObj.sErrCode + " " + resultObj.errMsg;
                    result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.key6301);
                    return result;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "获取机号信息 异常 ,传输： " + JsonHelp.ToString(param1) + " , 返回：" + strRet);
                result.bResult = false;
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.key6301);
                result.errMsg = ex.Message;
                return result;
            }
            // Both the empty-list and non-empty-list outcomes of a successful call return here.
            return result;
        }
        /// <summary>
        /// 绑定机号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result BindYDJH(jhParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "绑定失败";
            result.sErrCode = UtilityHandler.ToStringEx(1026);
            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            Server serverModel = BLUitils.GetServerDownCfg();
            if (serverModel.varType != "1" || string.IsNullOrWhiteSpace(serverModel.softId))
            {
                result.errMsg = "企业账号为空 或 不合法，请在安卓服务端填写对应的 企业账号或类型!";
                return result;
            }
            string softid = EncryptUtil.Decrypt(serverModel.softId);
            string strRet = string.Empty;

            // jh, host_id and nextcheck_date are passed through without any blank check. The memo
            // is jh followed by a fixed suffix, so a jh of "5" gives "5机号绑定", and a null jh gives
            // just the suffix.
            BindYDJHParam param1 = new BindYDJHParam()
            {
                action = "server/bindydjh",
                sysYdjh = new BindYDJHInfo
                {
                    item_id = "6003",
                    softid = softid,
                    jh_no = param.jh,
                    devbind_num = param.host_id,
                    nextcheck_date = param.nextcheck_date,
                    memo = param.jh + "机号绑定"
                }
            };
            Log.WriteDebug(typeof(BizManageService), "绑定机号信息:" + JsonHelp.ToString(param1));
            try
            {
                string url = Utils.getOperationPlatform() + "Entrance.ashx";

                string strLog = string.Empty;
                strRet = new Post().Http(JsonHelp.ToString(param1), url, ref strLog);
                Log.WriteDebug(typeof(BizManageService), "绑定机号信息-strRet1:" + strRet);
                //异常
                if (!string.IsNullOrWhiteSpace(strLog))
                {
                    result.errMsg = strLog;
                    result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.key6301);
                    return result;
                }
                var resultObj = JsonHelp.ToObject<OperationPlatformResult<string>>(strRet);
                if (resultObj.bResult == true)
                {
                    // On success errMsg is taken from the platform reply, and oResult stays unset.
                    result.bResult = true;
                    result.errMsg = resultObj.errMsg;
                    result.sErrCode = UtilityHandler.ToStringEx(1000);
                }
                else
                {
                    Log.WriteLog(GetType(), "绑定机号信息 " + url + " ,传输： " + JsonHelp.ToString(param1) + " , 返回：" + strRet);
                    result.errMsg = resultObj.sErrCode + " " + resultObj.errMsg;
                    result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.key6301);
                    return result;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "绑定机号信息 异常 ,传输： " + JsonHelp.ToString(param1) + " , 返回：" + strRet);
                result.bResult = false;
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.key6301);
                result.errMsg = ex.Message;
                return result;
            }
            return result;
        }
        /// <summary>
        /// 解绑机号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UntieYDJH(jhParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "绑定失败";
            result.sErrCode = UtilityHandler.ToStringEx(1026);
            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            Server serverModel = BLUitils.GetServerDownCfg();
            if (serverModel.varType != "1" || string.IsNullOrWhiteSpace(serverModel.softId))
            {
                result.errMsg = "企业账号为空 或 不合法，请在安卓服务端填写对应的 企业账号或类型!";
                return result;
            }
            string softid = EncryptUtil.Decrypt(serverModel.softId);
            string strRet = string.Empty;

            // Unbinding sends only the number and a memo, with no device or date fields. A jh of
            // "5" gives the memo "5机号解绑".
            UntieYDJHParam param1 = new UntieYDJHParam()
            {
                action = "server/untieydjh",
                sysYdjh = new UntieYDJHInfo
                {
                    item_id = "6003",
                    softid = softid,
                    jh_no = param.jh,
                    memo = param.jh + "机号解绑"
                }
            };
            Log.WriteDebug(typeof(BizManageService), "解绑机号:" + JsonHelp.ToString(param1));
            try
            {
                string url = Utils.getOperationPlatform() + "Entrance.ashx";

                string strLog = string.Empty;
                strRet = new Post().Http(JsonHelp.ToString(param1), url, ref strLog);
                Log.WriteDebug(typeof(BizManageService), "解绑机号-strRet1:" + strRet);
                //异常
                if (!string.IsNullOrWhiteSpace(strLog))
                {
                    result.errMsg = strLog;
                    result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.key6301);
                    return result;
                }
                var resultObj = JsonHelp.ToObject<OperationPlatformResult<string>>(strRet);
                if (resultObj.bResult == true)
                {
                    // As in BindYDJH, success copies the platform message and returns no payload.
                    result.bResult = true;
                    result.errMsg = resultObj.errMsg;
                    result.sErrCode = UtilityHandler.ToStringEx(1000);
                }
                else
                {
                    Log.WriteLog(GetType(), "解绑机号 " + url + " ,传输： " + JsonHelp.ToString(param1) + " , 返回：" + strRet);
                    result.errMsg = resultObj.sErrCode + " " + resultObj.errMsg;
                    result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.key6301);
                    return result;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "解绑机号 异常 ,传输： " + JsonHelp.ToString(param1) + " , 返回：" + strRet);
                result.bResult = false;
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.key6301);
                result.errMsg = ex.Message;
                return result;
            }
            return result;
        }
        /// <summary>
        /// 验证机号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result ExecYDJH(jhParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "验证机号失败";
            result.sErrCode = UtilityHandler.ToStringEx(1026);
            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            Server serverModel = BLUitils.GetServerDownCfg();
            if (serverModel.varType != "1" || string.IsNullOrWhiteSpace(serverModel.softId))
            {
                result.errMsg = "企业账号为空 或 不合法，请在安卓服务端填写对应的 企业账号或类型!";
                return result;
            }
            string softid = EncryptUtil.Decrypt(serverModel.softId);
            string strRet = string.Empty;

            // Sends the same number, device and date fields as BindYDJH but adds no memo.
            ExecYDJHParam param1 = new ExecYDJHParam()
            {
                action = "server/execydjh",
                sysYdjh = new ExecYDJHInfo
                {
                    item_id = "6003",
                    softid = softid,
                    jh_no = param.jh,
                    devbind_num = param.host_id,
                    nextcheck_date = param.nextcheck_date
                }
            };
            Log.WriteDebug(typeof(BizManageService), "验证机号:" + JsonHelp.ToString(param1));
            try
            {
                string url = Utils.getOperationPlatform() + "Entrance.ashx";

                string strLog = string.Empty;
                strRet = new Post().Http(JsonHelp.ToString(param1), url, ref strLog);
                Log.WriteDebug(typeof(BizManageService), "验证机号-strRet1:" + strRet);
                //异常
                if (!string.IsNullOrWhiteSpace(strLog))
                {
                    result.errMsg = strLog;
                    result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.key6301);
                    return result;
                }
                var resultObj = JsonHelp.ToObject<OperationPlatformResult<string>>(strRet);
                if (resultObj.bResult == true)
                {
                    // The platform's string payload is copied into oResult as is, without passing
                    // through JsonHelp.ToString.
                    result.oResult = resultObj.oResult;
                    result.bResult = true;
                    result.errMsg = resultObj.errMsg;
                    result.sErrCode = UtilityHandler.ToStringEx(1000);
                }
                else
                {
                    Log.WriteLog(GetType(), "验证机号 " + url + " ,传输： " + JsonHelp.ToString(param1) + " , 返回：" + strRet);
                    result.errMsg = resultObj.sErrCode + " " + resultObj.errMsg;
                    result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.key6301);
                    return result;
                }
            }
            catch (Exception ex)
            {
                // Any exception in the try block, including a null reply object, ends here with
                // the exception message as errMsg.
                Log.WriteLog(GetType(), "验证机号 异常 ,传输： " + JsonHelp.ToString(param1) + " , 返回：" + strRet);
                result.bResult = false;
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.key6301);
                result.errMsg = ex.Message;
                return result;
            }
            // Reached only after a successful platform reply.
            return result;
        }
    }
}
