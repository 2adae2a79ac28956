/*
 * Business-layer handlers take a mobile request and turn the server's configured account and the
 * operation platform's JSON replies into a uniform Result. Every method first builds a failure
 * Result, rejects any request whose softid is not -4, and reads the server configuration through
 * BLUitils.GetServerDownCfg. GetRegDPinfo answers from that configuration alone. Each of the other
 * methods needs varType "1" and a stored softId, decrypts the softId, and posts an action-named
 * JSON request to Entrance.ashx on the operation platform, mapping the transport error, the
 * platform's bResult, or an exception to the returned Result. No state is kept between calls, so
 * the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using MILELOR.Utility;
using System.Net.Sockets;
using MILELOR.Mobile.Model;
namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// Overrides of IManageService members; each call reads configuration afresh and builds its own
    /// Post and Result objects, so instances hold nothing shared.
    /// </summary>
    public class BizManageService : IManageService
    {

        /// <summary>
        /// Reports the configured account and version type straight from server configuration
        /// without contacting the platform; unlike the other methods it does not require varType
        /// "1" or a stored softId.
        /// </summary>
        public override MILELOR.Mobile.Model.Result GetRegDPinfo(MILELOR.Mobile.Model.IParam param)
        {
            // The Result starts as a parameter-invalid failure so that every early return below
            // already carries a complete error.
            MILELOR.Mobile.Model.Result result = new MILELOR.Mobile.Model.Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.PARAMSINVALID);

            // Only a request whose softid equals exactly -4 gets past this check; any other value
            // returns the parameter-invalid failure.
            if (param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            MILELOR.Mobile.Model.Server svr = BLUitils.GetServerDownCfg();

            MILELOR.Mobile.Model.GetRegInfoResult r = new MILELOR.Mobile.Model.GetRegInfoResult();
            // A blank stored softId yields an empty string instead of being passed to Decrypt, so
            // an unconfigured server still gets a success reply with an empty account.
            String softId = string.IsNullOrWhiteSpace(svr.softId) ? "" : EncryptUtil.Decrypt(svr.softId);
            r.softid = softId;
            // When no varType is configured the client is told "0".
            r.var_type = string.IsNullOrWhiteSpace(svr.varType) ? "0" : svr.varType;
            // oResult holds the serialized JSON text of the GetRegInfoResult rather than the
            // object itself.
            result.oResult = JsonHelp.ToString<MILELOR.Mobile.Model.GetRegInfoResult>(r);
            result.bResult = true;
            result.errMsg = "获取成功";
            result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.OK);

            return result;
        }

        #region 威店独有

        /// <summary>
        /// Asks the operation platform for a validity date and returns the platform's payload
        /// re-serialized as JSON in oResult.
        /// </summary>
        public override Result GetDPValidityDate(IParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.PARAMSINVALID);

            if (param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            MILELOR.Mobile.Model.Server svr = BLUitils.GetServerDownCfg();
            // Platform calls are allowed only when varType is exactly "1" and an encrypted softId
            // is stored; otherwise the client gets the configuration error, still with the
            // parameter-invalid code.
            if (svr.varType != "1" || string.IsNullOrWhiteSpace(svr.softId))
            {
                result.errMsg = "企业账号为空 或 不合法，请在安卓服务端填写对应的 企业账号或类型!";
                return result;
            }

            // The stored softId is kept encrypted in configuration and is decrypted only when it
            // is sent to the platform.
            string softId = EncryptUtil.Decrypt(svr.softId);
            string strRet = string.Empty;
            // The platform routes on the action string, and the same item_id "6003" is sent by
            // every platform call in this class.
            OperationPlatformParam parms = new OperationPlatformParam()
            {
                action = "server/getdpvaliditydate",
                item_id = "6003",
                softid = softId
            };
            Log.WriteDebug(typeof(BizManageService), "获取门店经营助手有效期:" + JsonHelp.ToString(parms));

            try
            {
                // Every platform call posts to the same Entrance.ashx endpoint under the
                // configured base address; only the JSON body differs.
                string url = Utils.getOperationPlatform() + "Entrance.ashx";
                string post_result = string.Empty;
                // Post.Http returns the response body and writes any transport error text into
                // post_result, so both values must be checked.
                strRet = new Post().Http(JsonHelp.ToString(parms), url, ref post_result);
                Log.WriteDebug(typeof(BizManageService), "获取门店经营助手有效期-strRet1:" + strRet);
                // Non-blank post_result is treated as a connection failure, and its text becomes
                // the client's error message.
                if (!string.IsNullOrWhiteSpace(post_result))
                {
                    result.errMsg = post_result;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.OPERATION_HTTP_CONNECT_FAIL);
                    return result;
                }

                // An exception raised here, including the one from reading bResult on a null r, is
                // caught below and reported as a connection failure.
                OperationPlatformResult<GetDPValidityDateByJingYing> r = JsonHelp.ToObject<OperationPlatformResult<GetDPValidityDateByJingYing>>(strRet);
                if (r.bResult)
                {
                    result.bResult = true;
                    result.oResult = JsonHelp.ToString<GetDPValidityDateByJingYing>(r.oResult);
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.OK);
                    result.errMsg = "成功";
                }
                else
                {
                    Log.WriteLog(this.GetType(), "获取门店经营助手有效期 " + url + " ,传输： " + JsonHelp.ToString(parms) + " , 返回：" + strRet);
                    // A platform refusal keeps the platform's own code and message in errMsg,
                    // while sErrCode is set to the local OPERATION_HTTP_CONNECT_FAIL code, so
                    // clients cannot tell a refusal from a transport error by sErrCode alone.
                    result.errMsg = r.sErrCode + " " + r.errMsg;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.OPERATION_HTTP_CONNECT_FAIL);
                    return result;
                }
            }
            catch (Exception ex)
            {
                // strRet is still empty here if the exception came before or inside the Post call,
                // so the log then shows only the request.
                Log.WriteLog(this.GetType(), "获取威店机构有效期 异常 ,传输： " + JsonHelp.ToString(parms) + " , 返回：" + strRet);
                result.bResult = false;
                result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.OPERATION_HTTP_CONNECT_FAIL);
                result.errMsg = ex.Message;
                return result;
            }

            // Reached only on the success branch; every failure path returns earlier.
            return result;
        }

        /// <summary>
        /// Sends the server/trialdog action for the configured account and returns the platform's
        /// string payload, passed through JsonHelp.ToString, in oResult.
        /// </summary>
        public override Result TrialDog(IParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.PARAMSINVALID);

            if (param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            MILELOR.Mobile.Model.Server svr = BLUitils.GetServerDownCfg();
            if (svr.varType != "1" || string.IsNullOrWhiteSpace(svr.softId))
            {
                result.errMsg = "企业账号为空 或 不合法，请在安卓服务端填写对应的 企业账号或类型!";
                return result;
            }

            string softId = EncryptUtil.Decrypt(svr.softId);
            string strRet = string.Empty;
            OperationPlatformParam parms = new OperationPlatformParam()
            {
                action = "server/trialdog",
                item_id = "6003",
                softid = softId
            };
            Log.WriteDebug(typeof(BizManageService), "试用按站点:" + JsonHelp.ToString(parms));

            try
            {
                string url = Utils.getOperationPlatform() + "Entrance.ashx";
                string post_result = string.Empty;
                strRet = new Post().Http(JsonHelp.ToString(parms), url, ref post_result);
                Log.WriteDebug(typeof(BizManageService), "试用按站点-strRet1:" + strRet);
                if (!string.IsNullOrWhiteSpace(post_result))
                {
                    result.errMsg = post_result;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.OPERATION_HTTP_CONNECT_FAIL);
                    return result;
                }

                OperationPlatformResult<string> r = JsonHelp.ToObject<OperationPlatformResult<string>>(strRet);
                if (r.bResult)
                {
                    result.bResult = true;
                    result.oResult = JsonHelp.ToString<string>(r.oResult);
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.OK);
                    result.errMsg = "成功";
                }
                else
                {
                    Log.WriteLog(this.GetType(), "试用按站点 " + url + " ,传输： " + JsonHelp.ToString(parms) + " , 返回：" + strRet);
                    result.errMsg = r.sErrCode + " " + r.errMsg;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.OPERATION_HTTP_CONNECT_FAIL);
                    return result;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), "试用按站点 异常 ,传输： " + JsonHelp.ToString(parms) + " , 返回：" + strRet);
                result.bResult = false;
                result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.OPERATION_HTTP_CONNECT_FAIL);
                result.errMsg = ex.Message;
                return result;
            }

            return result;
        }

        /// <summary>
        /// Looks up records on the platform for the account, optionally filtered by the client's jh
        /// and reg_flag, and returns the matching list as JSON.
        /// </summary>
        public override Result GetYDJH(jhParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.PARAMSINVALID);

            if (param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            MILELOR.Mobile.Model.Server svr = BLUitils.GetServerDownCfg();
            if (svr.varType != "1" || string.IsNullOrWhiteSpace(svr.softId))
            {
                result.errMsg = "企业账号为空 或 不合法，请在安卓服务端填写对应的 企业账号或类型!";
                return result;
            }

            string softId = EncryptUtil.Decrypt(svr.softId);
            string strRet = string.Empty;
            // Unlike the flat OperationPlatformParam used above, this request nests its fields
            // under sysYdjh.
            GetJHParam parms = new GetJHParam()
            {
                action = "server/getydjh",
                sysYdjh = new GetJHInfo()
                {
                    item_id = "6003",
                    softid = softId,
                    jh_no = string.IsNullOrWhiteSpace(param.jh) ? "" : param.jh,
                    status = string.IsNullOrWhiteSpace(param.reg_flag) ? "" : param.reg_flag
                }
            };
            Log.WriteDebug(typeof(BizManageService), "获取机号信息:" + JsonHelp.ToString(parms));

            try
            {
                string url = Utils.getOperationPlatform() + "Entrance.ashx";
                string post_result = string.Empty;
                strRet = new Post().Http(JsonHelp.ToString(parms), url, ref post_result);
                Log.WriteDebug(typeof(BizManageService), "获取机号信息-strRet1:" + strRet);
                if (!string.IsNullOrWhiteSpace(post_result))
                {
                    result.errMsg = post_result;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.OPERATION_HTTP_CONNECT_FAIL);
                    return result;
                }

                // The list is read from the reply's ydjhList property, not from its oResult.
                OperationPlatformResult<List<GetYDJHByJingYing>> r = JsonHelp.ToObject<OperationPlatformResult<List<GetYDJHByJingYing>>>(strRet);
                if (r.bResult)
                {
                    result.bResult = true;
                    // A successful reply with a null or empty list still sets bResult true but
                    // uses the NO_DATA code, leaves oResult unset, and passes on the platform's
                    // message.
                    if(r.ydjhList==null|| r.ydjhList.Count<=0){
                        result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.NO_DATA);
                        result.errMsg = r.errMsg;
                    }else{
                        // Only a non-empty list is serialized into oResult, paired with the OK
                        // code.
                        result.oResult = JsonHelp.ToString<List<GetYDJHByJingYing>>(r.ydjhList);
                        result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.OK);
                        result.errMsg = "成功";
                    }
                }
                else
                {
                    Log.WriteLog(this.GetType(), "获取机号信息 " + url + " ,传输： " + JsonHelp.ToString(parms) + " , 返回：" + strRet);
                    result.errMsg = r.sErrCode + " " + r.errMsg;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.OPERATION_HTTP_CONNECT_FAIL);
                    return result;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), "获取机号信息 异常 ,传输： " + JsonHelp.ToString(parms) + " , 返回：" + strRet);
                result.bResult = false;
                result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.OPERATION_HTTP_CONNECT_FAIL);
                result.errMsg = ex.Message;
                return result;
            }

            return result;
        }

        /// <summary>
        /// Binds the client's jh and host_id, with nextcheck_date, to the configured account on the
        /// platform; success returns only a message and no oResult.
        /// </summary>
        public override Result BindYDJH(jhParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "绑定失败";
            result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.PARAMSINVALID);

            if (param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            MILELOR.Mobile.Model.Server svr = BLUitils.GetServerDownCfg();
            if (svr.varType != "1" || string.IsNullOrWhiteSpace(svr.softId))
            {
                result.errMsg = "企业账号为空 或 不合法，请在安卓服务端填写对应的 企业账号或类型!";
                return result;
            }

            string softId = EncryptUtil.Decrypt(svr.softId);
            string strRet = string.Empty;
            // jh, host_id and nextcheck_date are passed through without blank checks, so empty
            // values reach the platform as they are.
            BindYDJHParam parms = new BindYDJHParam()
            {
                action = "server/bindydjh",
                sysYdjh = new BindYDJHInfo()
                {
                    item_id = "6003",
                    softid = softId,
                    jh_no = param.jh,
                    devbind_num = param.host_id,
                    nextcheck_date=param.nextcheck_date,
                    memo = param.jh + "机号绑定"
                }
            };
            Log.WriteDebug(typeof(BizManageService), "绑定机号信息:" + JsonHelp.ToString(parms));

            try
            {
                string url = Utils.getOperationPlatform() + "Entrance.ashx";
                string post_result = string.Empty;
                strRet = new Post().Http(JsonHelp.ToString(parms), url, ref post_result);
                Log.WriteDebug(typeof(BizManageService), "绑定机号信息-strRet1:" + strRet);
                if (!string.IsNullOrWhiteSpace(post_result))
                {
                    result.errMsg = post_result;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.OPERATION_HTTP_CONNECT_FAIL);
                    return result;
                }

                OperationPlatformResult<string> r = JsonHelp.ToObject<OperationPlatformResult<string>>(strRet);
                if (r.bResult)
                {
                    result.bResult = true;
                    // On success the client sees the platform's own message rather than a fixed
                    // text.
                    result.errMsg = r.errMsg;//绑定成功
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.OK);

                }
                else
                {
                    Log.WriteLog(this.GetType(), "绑定机号信息 " + url + " ,传输： " + JsonHelp.ToString(parms) + " , 返回：" + strRet);
                    result.errMsg = r.sErrCode + " " + r.errMsg;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.OPERATION_HTTP_CONNECT_FAIL);
                    return result;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), "绑定机号信息 异常 ,传输： " + JsonHelp.ToString(parms) + " , 返回：" + strRet);
                result.bResult = false;
                result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.OPERATION_HTTP_CONNECT_FAIL);
                result.errMsg = ex.Message;
                return result;
            }

            return result;
        }

        /// <summary>
        /// Removes the binding for the client's jh on the platform; it needs only jh, not host_id
        /// or nextcheck_date, and returns a message without oResult.
        /// </summary>
        public override Result UntieYDJH(jhParam param)
        {
            //解绑
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "绑定失败";
            result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.PARAMSINVALID);

            if (param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            MILELOR.Mobile.Model.Server svr = BLUitils.GetServerDownCfg();
            if (svr.varType != "1" || string.IsNullOrWhiteSpace(svr.softId))
            {
                result.errMsg = "企业账号为空 或 不合法，请在安卓服务端填写对应的 企业账号或类型!";
                return result;
            }

            string softId = EncryptUtil.Decrypt(svr.softId);
            string strRet = string.Empty;
            // The request mirrors BindYDJH's layout but carries no device number or check date.
            UntieYDJHParam parms = new UntieYDJHParam()
            {
                action = "server/untieydjh",
                sysYdjh = new UntieYDJHInfo()
                {
                    item_id = "6003",
                    softid = softId,
                    jh_no = param.jh,
                    memo = param.jh + "机号解绑"
                }
            };
            Log.WriteDebug(typeof(BizManageService), "解绑机号:" + JsonHelp.ToString(parms));

            try
            {
                string url = Utils.getOperationPlatform() + "Entrance.ashx";
                string post_result = string.Empty;
                strRet = new Post().Http(JsonHelp.ToString(parms), url, ref post_result);
                Log.WriteDebug(typeof(BizManageService), "解绑机号-strRet1:" + strRet);
                if (!string.IsNullOrWhiteSpace(post_result))
                {
                    result.errMsg = post_result;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.OPERATION_HTTP_CONNECT_FAIL);
                    return result;
                }

                OperationPlatformResult<string> r = JsonHelp.ToObject<OperationPlatformResult<string>>(strRet);
                if (r.bResult)
                {
                    result.bResult = true;
                    // As with binding, the platform's message is relayed unchanged on success.
                    result.errMsg = r.errMsg;//解绑成功
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.OK);
                }
                else
                {
                    Log.WriteLog(this.GetType(), "解绑机号 " + url + " ,传输： " + JsonHelp.ToString(parms) + " , 返回：" + strRet);
                    result.errMsg = r.sErrCode + " " + r.errMsg;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.OPERATION_HTTP_CONNECT_FAIL);
                    return result;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), "解绑机号 异常 ,传输： " + JsonHelp.ToString(parms) + " , 返回：" + strRet);
                result.bResult = false;
                result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.OPERATION_HTTP_CONNECT_FAIL);
                result.errMsg = ex.Message;
                return result;
            }

            return result;
        }

        /// <summary>
        /// Sends jh, host_id and nextcheck_date to the platform's server/execydjh action and
        /// returns the platform's result string with its message.
        /// </summary>
        public override Result ExecYDJH(jhParam param)
        {
            Result result = new Result();
            result.bResult = false;
            // The default message differs from the other methods, but it is replaced on every path
            // except a failed softid or configuration check.
            result.errMsg = "验证机号失败";
            result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.PARAMSINVALID);

            if (param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            MILELOR.Mobile.Model.Server svr = BLUitils.GetServerDownCfg();
            if (svr.varType != "1" || string.IsNullOrWhiteSpace(svr.softId))
            {
                result.errMsg = "企业账号为空 或 不合法，请在安卓服务端填写对应的 企业账号或类型!";
                return result;
            }

            string softId = EncryptUtil.Decrypt(svr.softId);
            string strRet = string.Empty;
            // The fields match BindYDJH apart from the missing memo, and they are likewise sent
            // without blank checks.
            ExecYDJHParam parms = new ExecYDJHParam()
            {
                action = "server/execydjh",
                sysYdjh = new ExecYDJHInfo()
                {
                    item_id = "6003",
                    softid = softId,
                    jh_no = param.jh,
                    devbind_num=param.host_id,
                    nextcheck_date = param.nextcheck_date
                }
            };
            Log.WriteDebug(typeof(BizManageService), "验证机号:" + JsonHelp.ToString(parms));

            try
            {
                string url = Utils.getOperationPlatform() + "Entrance.ashx";
                string post_result = string.Empty;
                strRet = new Post().Http(JsonHelp.ToString(parms), url, ref post_result);
                Log.WriteDebug(typeof(BizManageService), "验证机号-strRet1:" + strRet);
                if (!string.IsNullOrWhiteSpace(post_result))
                {
                    result.errMsg = post_result;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.OPERATION_HTTP_CONNECT_FAIL);
                    return result;
                }

                OperationPlatformResult<string> r = JsonHelp.ToObject<OperationPlatformResult<string>>(strRet);
                if (r.bResult)
                {
                    // The platform's oResult string is copied into the Result as it is, without
                    // the JsonHelp.ToString pass that TrialDog applies to the same type.
                    result.oResult = r.oResult;
                    result.bResult = true;
                    result.errMsg = r.errMsg;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.OK);
                }
                else
                {
                    Log.WriteLog(this.GetType(), "验证机号 " + url + " ,传输： " + JsonHelp.ToString(parms) + " , 返回：" + strRet);
                    result.errMsg = r.sErrCode + " " + r.errMsg;
                    result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.OPERATION_HTTP_CONNECT_FAIL);
                    return result;
                }
            }
            catch (Exception ex)
            {
                // Like the other handlers, any exception, including a failed parse of the reply,
                // ends as a connection-failure Result whose errMsg is the exception message.
                Log.WriteLog(this.GetType(), "验证机号 异常 ,传输： " + JsonHelp.ToString(parms) + " , 返回：" + strRet);
                result.bResult = false;
                result.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.OPERATION_HTTP_CONNECT_FAIL);
                result.errMsg = ex.Message;
                return result;
            }

            return result;
        }

        #endregion
    }
}
