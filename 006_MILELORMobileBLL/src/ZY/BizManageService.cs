/*
 * Handles device-management requests by checking the caller's softid, reading the server's
 * downloaded configuration, and, for six of its seven methods, posting a JSON action to the
 * operation platform's Entrance.ashx endpoint. Every method starts from a failed Result with code
 * 1026 and returns it early when param.softid is not -7. GetRegDPinfo only reads local config,
 * while the others also require varType "1" and a non-blank softId, decrypt it, and send it with
 * item_id "6003". The platform reply is deserialized into OperationPlatformResult and mapped onto
 * Result: a transport error, remote failure or exception gives code 6301, and success gives 1000.
 * The class holds no fields, and each method calls BLUitils.GetServerDownCfg itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System.ServiceProcess;
namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// Overrides members of IManageService; since no instance state exists, calls do not affect one
    /// another and need no particular order.
    /// </summary>
    public class BizManageService : IManageService
    {
        /// <summary>
        /// Reports registration info from local config without calling the platform. Unlike every
        /// other method here, it succeeds even when varType is not "1".
        /// </summary>
        public override Result GetRegDPinfo(IParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            // Pre-filled failure state: any early return that does not overwrite these fields
            // leaves bResult false with this code, so a rejected softid is reported as 1026.
            result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(1026);
            // Only the exact value -7 passes; any other softid, including 0, keeps the failure
            // fields and swaps in the invalid-ID message.
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            Server serverCfg = BLL.BLUitils.GetServerDownCfg();

            GetRegInfoResult model = new GetRegInfoResult();
            // Blank or whitespace-only config skips decryption, so a stored softId of "  " yields
            // an empty softid instead of being passed to EncryptUtil.Decrypt.
            String ret = String.IsNullOrWhiteSpace(serverCfg.softId) ? "" : EncryptUtil.Decrypt(serverCfg.softId);
            model.softid = ret;
            // A missing varType is reported as "0", e.g. null or "" both become "0".
            model.var_type = String.IsNullOrWhiteSpace(serverCfg.varType) ? "0" : serverCfg.varType;
            // oResult carries the model as a JSON string rather than an object, so callers have to
            // parse it a second time.
            result.oResult = MILELOR.Utility.JsonHelp.ToString<GetRegInfoResult>(model);
            result.bResult = true;
            result.errMsg = "获取成功";
            result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(1000);
            return result;
        }

        /// <summary>
        /// Asks the platform, through action server/getdpvaliditydate, for a validity date and
        /// returns the platform's oResult serialized to JSON.
        /// </summary>
        public override Result GetDPValidityDate(IParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(1026);
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            Server serverCfg = BLL.BLUitils.GetServerDownCfg();
            // Platform calls go out only when varType is exactly "1" and a softId is stored; e.g.
            // varType "0" or null fails here with code 1026, even though GetRegDPinfo would accept
            // it.
            if (serverCfg.varType != "1" || String.IsNullOrWhiteSpace(serverCfg.softId))
            {
                result.errMsg = "企业账号为空 或 不合法，请在安卓服务端填写对应的 企业账号或类型!";
                return result;
            }
            // Decryption runs outside the try block, so an exception thrown by Decrypt is not
            // turned into a 6301 Result and propagates to the caller.
            String softid = EncryptUtil.Decrypt(serverCfg.softId);

            String strRet = string.Empty;
            // item_id is "6003" in every platform request built in this class.
            OperationPlatformParam queryParam = new OperationPlatformParam
            {
                action = "server/getdpvaliditydate",
                item_id = "6003",
                softid = softid
            };
            // The full request, including the decrypted softid, goes to the debug log before
            // sending.
            MILELOR.Utility.Log.WriteDebug(typeof(BizManageService), "获取门店经营助手有效期:" + MILELOR.Utility.JsonHelp.ToString<OperationPlatformParam>(queryParam));
            try
            {
                // The endpoint is built on each call by appending Entrance.ashx to the configured
                // platform base, so that base has to carry its own trailing separator.
                string operation_platform = MILELOR.Utility.Utils.getOperationPlatform() + "Entrance.ashx";
                string errMsg = String.Empty;
                // strRet is declared outside the try so the catch block can log whatever reply had
                // arrived before a failure.
                strRet = new MILELOR.Utility.Post().Http(MILELOR.Utility.JsonHelp.ToString<OperationPlatformParam>(queryParam), operation_platform, ref errMsg);
                MILELOR.Utility.Log.WriteDebug(typeof(BizManageService), "获取门店经营助手有效期-strRet1:" + strRet);
                // A non-blank errMsg from the post is treated as transport failure: its text is
                // returned with code 6301 and the reply body is never parsed.
                if (!String.IsNullOrWhiteSpace(errMsg))
                {
                    result.errMsg = errMsg;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(6301);
                    return result;
                }

                // A parse error here falls into the catch below, which reports the exception text
                // with code 6301.
                OperationPlatformResult<GetDPValidityDateByJingYing> ret = MILELOR.Utility.JsonHelp.ToObject<OperationPlatformResult<GetDPValidityDateByJingYing>>(strRet);

                // Only ret.bResult decides success; the platform's own sErrCode is not copied on
                // the success path.
                if (ret.bResult)
                {
                    result.bResult = true;
                    result.oResult = MILELOR.Utility.JsonHelp.ToString<GetDPValidityDateByJingYing>(ret.oResult);
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(1000);
                    result.errMsg = "成功";
                }
                else
                {
                    MILELOR.Utility.Log.WriteLog(this.GetType(), "获取门店经营助手有效期 " + operation_platform + " ,传输： " + MILELOR.Utility.JsonHelp.ToString<OperationPlatformParam>(queryParam) + " , 返回：" + strRet);
                    // On remote failure the platform's code and message are joined by a space,
                    // e.g. sErrCode "E1" and errMsg "x" give "E1 x", while the local code becomes
                    // 6301.
                    result.errMsg = ret.sErrCode + " " + ret.errMsg;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(6301);
                    return result;
                }
            }
            catch (Exception exp)
            {
                // Any exception inside the try, whether from endpoint lookup, the HTTP post or
                // parsing, ends here with bResult false, code 6301 and the exception text as
                // errMsg.
                MILELOR.Utility.Log.WriteLog(this.GetType(), "获取威店机构有效期 异常 ,传输： " + MILELOR.Utility.JsonHelp.ToString<OperationPlatformParam>(queryParam) + " , 返回：" + strRet);
                result.bResult = false;
                result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(6301);
                result.errMsg = exp.Message;
                return result;
            }
            // Reached only after the success branch, because every failure path above returns
            // early.
            return result;
        }

        /// <summary>
        /// Same request flow as GetDPValidityDate, but with action server/trialdog and a plain
        /// string payload.
        /// </summary>
        public override Result TrialDog(IParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(1026);
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            Server serverCfg = BLL.BLUitils.GetServerDownCfg();
            if (serverCfg.varType != "1" || String.IsNullOrWhiteSpace(serverCfg.softId))
            {
                result.errMsg = "企业账号为空 或 不合法，请在安卓服务端填写对应的 企业账号或类型!";
                return result;
            }
            String softid = EncryptUtil.Decrypt(serverCfg.softId);

            String strRet = string.Empty;
            OperationPlatformParam queryParam = new OperationPlatformParam
            {
                action = "server/trialdog",
                item_id = "6003",
                softid = softid
            };
            // Debug entries record both the outgoing request and, after the post, the raw reply.
            MILELOR.Utility.Log.WriteDebug(typeof(BizManageService), "试用按站点:" + MILELOR.Utility.JsonHelp.ToString<OperationPlatformParam>(queryParam));
            try
            {
                string operation_platform = MILELOR.Utility.Utils.getOperationPlatform() + "Entrance.ashx";
                string errMsg = String.Empty;
                strRet = new MILELOR.Utility.Post().Http(MILELOR.Utility.JsonHelp.ToString<OperationPlatformParam>(queryParam), operation_platform, ref errMsg);
                MILELOR.Utility.Log.WriteDebug(typeof(BizManageService), "试用按站点-strRet1:" + strRet);
                if (!String.IsNullOrWhiteSpace(errMsg))
                {
                    result.errMsg = errMsg;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(6301);
                    return result;
                }

                // The payload is read as a string, not as a structured model.
                OperationPlatformResult<string> ret = MILELOR.Utility.JsonHelp.ToObject<OperationPlatformResult<string>>(strRet);

                if (ret.bResult)
                {
                    result.bResult = true;
                    // The string payload goes through JsonHelp.ToString again rather than being
                    // copied as ExecYDJH does, so the two methods may shape oResult differently.
                    result.oResult = MILELOR.Utility.JsonHelp.ToString<string>(ret.oResult);
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(1000);
                    result.errMsg = "成功";
                }
                else
                {
                    MILELOR.Utility.Log.WriteLog(this.GetType(), "试用按站点 " + operation_platform + " ,传输： " + MILELOR.Utility.JsonHelp.ToString<OperationPlatformParam>(queryParam) + " , 返回：" + strRet);
                    result.errMsg = ret.sErrCode + " " + ret.errMsg;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(6301);
                    return result;
                }
            }
            catch (Exception exp)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), "试用按站点 异常 ,传输： " + MILELOR.Utility.JsonHelp.ToString<OperationPlatformParam>(queryParam) + " , 返回：" + strRet);
                result.bResult = false;
                result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(6301);
                result.errMsg = exp.Message;
                return result;
            }
            return result;
        }

        /// <summary>
        /// Looks up jh records on the platform, filtered by param.jh and param.reg_flag when given,
        /// and returns the matching list as JSON.
        /// </summary>
        public override Result GetYDJH(jhParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(1026);
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            Server serverCfg = BLL.BLUitils.GetServerDownCfg();
            if (serverCfg.varType != "1" || String.IsNullOrWhiteSpace(serverCfg.softId))
            {
                result.errMsg = "企业账号为空 或 不合法，请在安卓服务端填写对应的 企业账号或类型!";
                return result;
            }
            String softid = EncryptUtil.Decrypt(serverCfg.softId);

            String strRet = string.Empty;
            // Fields sit inside a nested sysYdjh object, as in the bind, untie and exec requests;
            // here blank jh or reg_flag are sent as empty strings, e.g. reg_flag null becomes
            // status "".
            GetJHParam queryParam = new GetJHParam
            {
                action = "server/getydjh",
                sysYdjh = new GetJHInfo
                {
                    item_id = "6003",
                    softid = softid,
                    jh_no = String.IsNullOrWhiteSpace(param.jh) ? "" : param.jh,
                    status = String.IsNullOrWhiteSpace(param.reg_flag) ? "" : param.reg_flag
                }
            };
            MILELOR.Utility.Log.WriteDebug(typeof(BizManageService), "获取机号信息:" + MILELOR.Utility.JsonHelp.ToString<GetJHParam>(queryParam));
            try
            {
                string operation_platform = MILELOR.Utility.Utils.getOperationPlatform() + "Entrance.ashx";
                string errMsg = String.Empty;
                strRet = new MILELOR.Utility.Post().Http(MILELOR.Utility.JsonHelp.ToString<GetJHParam>(queryParam), operation_platform, ref errMsg);
                MILELOR.Utility.Log.WriteDebug(typeof(BizManageService), "获取机号信息-strRet1:" + strRet);
                if (!String.IsNullOrWhiteSpace(errMsg))
                {
                    result.errMsg = errMsg;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(6301);
                    return result;
                }

                // The list is taken from ret.ydjhList, not from ret.oResult.
                OperationPlatformResult<List<GetYDJHByJingYing>> ret = MILELOR.Utility.JsonHelp.ToObject<OperationPlatformResult<List<GetYDJHByJingYing>>>(strRet);

                if (ret.bResult)
                {
                    result.bResult = true;
                    // A missing or empty list still counts as success with bResult true, but
                    // carries code 2003, the platform's message and no oResult, so callers must
                    // check the code as well as bResult.
                    if (ret.ydjhList == null || ret.ydjhList.Count <= 0)
                    {
                        result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(2003);
                        result.errMsg = ret.errMsg;
                    }
                    else
                    {
                        result.oResult = MILELOR.Utility.JsonHelp.ToString<List<GetYDJHByJingYing>>(ret.ydjhList);
                        result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(1000);
                        result.errMsg = "成功";
                    }
                }
                else
                {
                    MILELOR.Utility.Log.WriteLog(this.GetType(), "获取机号信息 " + operation_platform + " ,传输： " + MILELOR.Utility.JsonHelp.ToString<GetJHParam>(queryParam) + " , 返回：" + strRet);
                    result.errMsg = ret.sErrCode + " " + ret.errMsg;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(6301);
                    return result;
                }
            }
            catch (Exception exp)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), "获取机号信息 异常 ,传输： " + MILELOR.Utility.JsonHelp.ToString<GetJHParam>(queryParam) + " , 返回：" + strRet);
                result.bResult = false;
                result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(6301);
                result.errMsg = exp.Message;
                return result;
            }
            return result;
        }

        /// <summary>
        /// Binds jh to the host in param.host_id with a next-check date; success carries only the
        /// platform's message, with no oResult.
        /// </summary>
        public override Result BindYDJH(jhParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "绑定失败";
            result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(1026);
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            Server serverCfg = BLL.BLUitils.GetServerDownCfg();
            if (serverCfg.varType != "1" || String.IsNullOrWhiteSpace(serverCfg.softId))
            {
                result.errMsg = "企业账号为空 或 不合法，请在安卓服务端填写对应的 企业账号或类型!";
                return result;
            }
            String softid = EncryptUtil.Decrypt(serverCfg.softId);

            String strRet = string.Empty;
            // Unlike GetYDJH, jh is not defaulted to an empty string, and memo appends the bind
            // label to it; e.g. jh "A1" gives memo "A1" followed by that label, and a null jh
            // gives just the label.
            BindYDJHParam queryParam = new BindYDJHParam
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
            MILELOR.Utility.Log.WriteDebug(typeof(BizManageService), "绑定机号信息:" + MILELOR.Utility.JsonHelp.ToString<BindYDJHParam>(queryParam));
            try
            {
                string operation_platform = MILELOR.Utility.Utils.getOperationPlatform() + "Entrance.ashx";
                string errMsg = String.Empty;
                strRet = new MILELOR.Utility.Post().Http(MILELOR.Utility.JsonHelp.ToString<BindYDJHParam>(queryParam), operation_platform, ref errMsg);
                MILELOR.Utility.Log.WriteDebug(typeof(BizManageService), "绑定机号信息-strRet1:" + strRet);
                if (!String.IsNullOrWhiteSpace(errMsg))
                {
                    result.errMsg = errMsg;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(6301);
                    return result;
                }

                OperationPlatformResult<string> ret = MILELOR.Utility.JsonHelp.ToObject<OperationPlatformResult<string>>(strRet);

                // On success errMsg is the platform's message rather than a fixed text.
                if (ret.bResult)
                {
                    result.bResult = true;
                    result.errMsg = ret.errMsg;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(1000);
                }
                else
                {
                    // The failure log records endpoint, request and raw reply together, so one
                    // entry is enough to trace a rejected call.
                    MILELOR.Utility.Log.WriteLog(this.GetType(), "绑定机号信息 " + operation_platform + " ,传输： " + MILELOR.Utility.JsonHelp.ToString<BindYDJHParam>(queryParam) + " , 返回：" + strRet);
                    result.errMsg = ret.sErrCode + " " + ret.errMsg;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(6301);
                    return result;
                }
            }
            catch (Exception exp)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), "绑定机号信息 异常 ,传输： " + MILELOR.Utility.JsonHelp.ToString<BindYDJHParam>(queryParam) + " , 返回：" + strRet);
                result.bResult = false;
                result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(6301);
                result.errMsg = exp.Message;
                return result;
            }
            return result;
        }

        /// <summary>
        /// Releases a jh binding through server/untieydjh; it needs only jh, not host_id or a date.
        /// </summary>
        public override Result UntieYDJH(jhParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "绑定失败";
            result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(1026);
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            Server serverCfg = BLL.BLUitils.GetServerDownCfg();
            if (serverCfg.varType != "1" || String.IsNullOrWhiteSpace(serverCfg.softId))
            {
                result.errMsg = "企业账号为空 或 不合法，请在安卓服务端填写对应的 企业账号或类型!";
                return result;
            }
            String softid = EncryptUtil.Decrypt(serverCfg.softId);

            String strRet = string.Empty;
            // memo follows the BindYDJH pattern, with the unbind label appended to jh.
            UntieYDJHParam queryParam = new UntieYDJHParam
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
            MILELOR.Utility.Log.WriteDebug(typeof(BizManageService), "解绑机号:" + MILELOR.Utility.JsonHelp.ToString<UntieYDJHParam>(queryParam));
            try
            {
                string operation_platform = MILELOR.Utility.Utils.getOperationPlatform() + "Entrance.ashx";
                string errMsg = String.Empty;
                strRet = new MILELOR.Utility.Post().Http(MILELOR.Utility.JsonHelp.ToString<UntieYDJHParam>(queryParam), operation_platform, ref errMsg);
                MILELOR.Utility.Log.WriteDebug(typeof(BizManageService), "解绑机号-strRet1:" + strRet);
                if (!String.IsNullOrWhiteSpace(errMsg))
                {
                    result.errMsg = errMsg;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(6301);
                    return result;
                }

                OperationPlatformResult<string> ret = MILELOR.Utility.JsonHelp.ToObject<OperationPlatformResult<string>>(strRet);

                if (ret.bResult)
                {
                    result.bResult = true;
                    result.errMsg = ret.errMsg;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(1000);
                }
                else
                {
                    MILELOR.Utility.Log.WriteLog(this.GetType(), "解绑机号 " + operation_platform + " ,传输： " + MILELOR.Utility.JsonHelp.ToString<UntieYDJHParam>(queryParam) + " , 返回：" + strRet);
                    result.errMsg = ret.sErrCode + " " + ret.errMsg;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(6301);
                    return result;
                }
            }
            catch (Exception exp)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), "解绑机号 异常 ,传输： " + MILELOR.Utility.JsonHelp.ToString<UntieYDJHParam>(queryParam) + " , 返回：" + strRet);
                result.bResult = false;
                result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(6301);
                result.errMsg = exp.Message;
                return result;
            }
            return result;
        }

        /// <summary>
        /// Checks jh, host_id and the next-check date against the platform through server/execydjh
        /// and returns the platform's string payload.
        /// </summary>
        public override Result ExecYDJH(jhParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "验证机号失败";
            result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(1026);
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            Server serverCfg = BLL.BLUitils.GetServerDownCfg();
            if (serverCfg.varType != "1" || String.IsNullOrWhiteSpace(serverCfg.softId))
            {
                result.errMsg = "企业账号为空 或 不合法，请在安卓服务端填写对应的 企业账号或类型!";
                return result;
            }
            String softid = EncryptUtil.Decrypt(serverCfg.softId);

            String strRet = string.Empty;
            ExecYDJHParam queryParam = new ExecYDJHParam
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
            MILELOR.Utility.Log.WriteDebug(typeof(BizManageService), "验证机号:" + MILELOR.Utility.JsonHelp.ToString<ExecYDJHParam>(queryParam));
            try
            {
                string operation_platform = MILELOR.Utility.Utils.getOperationPlatform() + "Entrance.ashx";
                string errMsg = String.Empty;
                strRet = new MILELOR.Utility.Post().Http(MILELOR.Utility.JsonHelp.ToString<ExecYDJHParam>(queryParam), operation_platform, ref errMsg);
                MILELOR.Utility.Log.WriteDebug(typeof(BizManageService), "验证机号-strRet1:" + strRet);
                if (!String.IsNullOrWhiteSpace(errMsg))
                {
                    result.errMsg = errMsg;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(6301);
                    return result;
                }

                OperationPlatformResult<string> ret = MILELOR.Utility.JsonHelp.ToObject<OperationPlatformResult<string>>(strRet);

                if (ret.bResult)
                {
                    // oResult is copied straight from the reply without another serialization
                    // pass, unlike TrialDog.
                    result.oResult = ret.oResult;
                    result.bResult = true;
                    result.errMsg = ret.errMsg;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(1000);
                }
                else
                {
                    MILELOR.Utility.Log.WriteLog(this.GetType(), "验证机号 " + operation_platform + " ,传输： " + MILELOR.Utility.JsonHelp.ToString<ExecYDJHParam>(queryParam) + " , 返回：" + strRet);
                    result.errMsg = ret.sErrCode + " " + ret.errMsg;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(6301);
                    return result;
                }
            }
            catch (Exception exp)
            {
                // The exception path logs the request and any partial reply, then returns code
                // 6301 with the exception message, as in the other methods.
                MILELOR.Utility.Log.WriteLog(this.GetType(), "验证机号 异常 ,传输： " + MILELOR.Utility.JsonHelp.ToString<ExecYDJHParam>(queryParam) + " , 返回：" + strRet);
                result.bResult = false;
                result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx(6301);
                result.errMsg = exp.Message;
                return result;
            }
            // Reached only after success, with oResult, the platform message and code 1000 already
            // set.
            return result;
        }
    }
}
