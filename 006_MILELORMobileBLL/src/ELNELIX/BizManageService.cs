/*
 * Checks a caller's enterprise ID, reads the locally stored server download configuration, and
 * then either reports its registration details or forwards a request to the operation platform.
 * Each method starts from a failed Result and returns it early on a bad caller ID or an incomplete
 * configuration. Otherwise it decrypts the stored softId and posts a JSON body with a fixed
 * item_id and an action path to the platform's Entrance.ashx. The platform reply is parsed into
 * OperationPlatformResult and mapped onto the Result's flag, error code, message and payload.
 * Every call rereads the configuration and creates its own Post, so the methods share no state and
 * need no call order.
 */
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// Declares no fields, so each request stands alone and the methods can be called in any order
    /// or concurrently without sharing data.
    /// </summary>
    public class BizManageService : IManageService
    {
        /// <summary>
        /// 获取服务端注册信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetRegDPinfo(IParam param)
        {
            // The Result starts as a failure with a generic message and the frmGetSerRegState
            // code, so every early return below reports failure unless a branch overwrites these
            // fields.
            Model.Result res = new Model.Result();
            res.bResult = false;
            res.errMsg = "获取失败";
            res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmGetSerRegState);
            // Only a caller softid of exactly -5 passes this check; any other value, zero
            // included, returns the failure Result with the enterprise-ID message and the
            // registration-state error code.
            if (param.softid != -5)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            // Unlike the platform-backed methods, this one does not require varType to be 1 or
            // softId to be set; it reports whatever the configuration holds.
            Model.Server server = BLUitils.GetServerDownCfg();
            GetRegInfoResult singleGetRegInfoResult = new GetRegInfoResult();
            // A blank stored softId is reported as an empty string without calling Decrypt; any
            // other value is decrypted before being returned.
            string softid = string.IsNullOrWhiteSpace(server.softId) ? "" : MILELOR.Utility.EncryptUtil.Decrypt(server.softId);
            singleGetRegInfoResult.softid = softid;
            // A missing varType is reported as 0, so a caller can tell an unset type from the 1
            // that the platform-backed methods require.
            singleGetRegInfoResult.var_type = string.IsNullOrWhiteSpace(server.varType) ? "0" : server.varType;
            // The payload is a JSON string rather than an object, so callers must parse oResult
            // themselves.
            res.oResult = JsonHelp.ToString(singleGetRegInfoResult);
            res.bResult = true;
            res.errMsg = "获取成功";
            res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Success);

            return res;
        }


        /// <summary>
        /// 获取门店经营助手有效期
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetDPValidityDate(IParam param)
        {
            Model.Result res = new Model.Result();
            res.bResult = false;
            res.errMsg = "获取失败";
            res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmGetSerRegState);
            if (param.softid != -5)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            Model.Server server = BLUitils.GetServerDownCfg();

            // The platform calls need varType exactly 1 and a non-blank stored softId; for
            // example, a varType of 0 or an empty softId stops here with the configuration message
            // before any network call.
            if (server.varType != "1" || string.IsNullOrWhiteSpace(server.softId))
            {
                res.errMsg = "企业账号为空 或 不合法，请在安卓服务端填写对应的 企业账号或类型!";
                return res;
            }

            // Decryption happens only after the blank check above, so Decrypt is never handed an
            // empty stored value here.
            string softid = MILELOR.Utility.EncryptUtil.Decrypt(server.softId);

            string strRet1 = string.Empty;

            // The body carries the action path that selects the platform operation, the fixed
            // item_id and the decrypted softid.
            OperationPlatformParam ydjh = new OperationPlatformParam()
            {
                action = "server/getdpvaliditydate",
                item_id = "6003",
                softid = softid
            };

            // Logged before the try block, so the outgoing body is recorded even when the post
            // throws.
            Log.WriteDebug(typeof(BizManageService), "获取门店经营助手有效期:" + JsonHelp.ToString(ydjh));

            try
            {

                // The base address from configuration is concatenated directly with Entrance.ashx,
                // with no separator added.
                string url = Utils.getOperationPlatform() + "Entrance.ashx";
                string ErrMsg = string.Empty;
                // Any error Post.Http reports through ErrMsg is handled before strRet1 is parsed,
                // so such a reply is never deserialized.
                strRet1 = new Post().Http(JsonHelp.ToString(ydjh), url, ref ErrMsg);
                Log.WriteDebug(typeof(BizManageService), "获取门店经营助手有效期-strRet1:" + strRet1);

                if (!string.IsNullOrWhiteSpace(ErrMsg))
                {
                    res.errMsg = ErrMsg;
                    // Transport errors get the same frmErrGetWeiInterval code as platform
                    // rejections, so callers can tell the two apart only by errMsg.
                    res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmErrGetWeiInterval);
                    return res;
                }

                // If parsing throws on the reply, the catch below turns the exception message into
                // errMsg.
                OperationPlatformResult<GetDPValidityDateByJingYing> weidian = JsonHelp.ToObject<OperationPlatformResult<GetDPValidityDateByJingYing>>(strRet1);

                if (weidian.bResult)
                {
                    res.bResult = true;
                    // The platform payload is serialized back into a JSON string, so oResult has
                    // the same string form here as in GetRegDPinfo.
                    res.oResult = JsonHelp.ToString(weidian.oResult);
                    res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Success);
                    res.errMsg = "成功";
                }
                else
                {
                    // Only rejected replies are written with WriteLog, including url, body and raw
                    // reply; successful calls leave just the debug lines above.
                    Log.WriteLog(GetType(), "获取门店经营助手有效期 " + url + " ,传输： " + JsonHelp.ToString(ydjh) + " , 返回：" + strRet1);
                    // The platform's code and message are joined with a space, so code E1 with
                    // message expired gives "E1 expired". The local sErrCode is set to
                    // frmErrGetWeiInterval rather than the platform code.
                    res.errMsg = weidian.sErrCode + " " + weidian.errMsg;
                    res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmErrGetWeiInterval);
                    return res;
                }
            }
            catch (Exception ex)
            {
                // When the post itself threw, strRet1 is still empty here, so the log shows an
                // empty reply in that case.
                Log.WriteLog(GetType(), "获取威店机构有效期 异常 ,传输： " + JsonHelp.ToString(ydjh) + " , 返回：" + strRet1);
                res.bResult = false;
                // bResult is reset because an exception raised after the success branch set it to
                // true would otherwise leave a true flag with an error message.
                res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmErrGetWeiInterval);
                res.errMsg = ex.Message;
                return res;
            }

            // Reached only through the success branch, since every failure path returns earlier.
            return res;
        }

        /// <summary>
        /// 获取试用狗
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result TrialDog(IParam param)
        {
            Model.Result res = new Model.Result();
            res.bResult = false;
            res.errMsg = "获取失败";
            res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmGetSerRegState);
            if (param.softid != -5)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            // The same configuration rules as GetDPValidityDate apply: varType must be 1 and
            // softId must be set before any request is sent.
            Model.Server server = BLUitils.GetServerDownCfg();

            if (server.varType != "1" || string.IsNullOrWhiteSpace(server.softId))
            {
                res.errMsg = "企业账号为空 或 不合法，请在安卓服务端填写对应的 企业账号或类型!";
                return res;
            }

            string softid = MILELOR.Utility.EncryptUtil.Decrypt(server.softId);

            string strRet1 = string.Empty;

            // The body has the same shape as in GetDPValidityDate with only the action changed, so
            // the request identifies the caller only by softid and item_id.
            OperationPlatformParam ydjh = new OperationPlatformParam()
            {
                action = "server/trialdog",
                item_id = "6003",
                softid = softid
            };

            Log.WriteDebug(typeof(BizManageService), "试用按站点:" + JsonHelp.ToString(ydjh));

            try
            {

                string url = Utils.getOperationPlatform() + "Entrance.ashx";
                string ErrMsg = string.Empty;
                strRet1 = new Post().Http(JsonHelp.ToString(ydjh), url, ref ErrMsg);
                Log.WriteDebug(typeof(BizManageService), "试用按站点-strRet1:" + strRet1);

                if (!string.IsNullOrWhiteSpace(ErrMsg))
                {
                    res.errMsg = ErrMsg;
                    res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmErrGetWeiInterval);
                    return res;
                }

                // The payload is read as a plain string but still passed through JsonHelp.ToString
                // below, whereas ExecYDJH stores its string payload as received.
                OperationPlatformResult<string> weidian = JsonHelp.ToObject<OperationPlatformResult<string>>(strRet1);

                if (weidian.bResult)
                {
                    res.bResult = true;
                    res.oResult = JsonHelp.ToString(weidian.oResult);
                    res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Success);
                    res.errMsg = "成功";
                }
                else
                {
                    Log.WriteLog(GetType(), "试用按站点 " + url + " ,传输： " + JsonHelp.ToString(ydjh) + " , 返回：" + strRet1);
                    // Like the other methods, this combines the platform's code and message and
                    // replaces sErrCode with the local frmErrGetWeiInterval.
                    res.errMsg = weidian.sErrCode + " " + weidian.errMsg;
                    res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmErrGetWeiInterval);
                    return res;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "试用按站点 异常 ,传输： " + JsonHelp.ToString(ydjh) + " , 返回：" + strRet1);
                res.bResult = false;
                res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmErrGetWeiInterval);
                res.errMsg = ex.Message;
                return res;
            }

            // Reached only on success, because the rejection and exception branches both return.
            return res;
        }

        /// <summary>
        /// 获取机号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetYDJH(jhParam param)
        {
            Model.Result res = new Model.Result();
            res.bResult = false;
            res.errMsg = "获取失败";
            res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmGetSerRegState);
            if (param.softid != -5)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            // Although jhParam differs from IParam, the same softid check and configuration
            // requirements gate the call.
            Model.Server server = BLUitils.GetServerDownCfg();

            if (server.varType != "1" || string.IsNullOrWhiteSpace(server.softId))
            {
                res.errMsg = "企业账号为空 或 不合法，请在安卓服务端填写对应的 企业账号或类型!";
                return res;
            }

            string softid = MILELOR.Utility.EncryptUtil.Decrypt(server.softId);

            string strRet1 = string.Empty;

            // A blank jh or reg_flag is sent as an empty string, so, for example, a null jh gives
            // an empty jh_no. The filter fields are nested inside sysYdjh rather than placed at
            // the top level of the body.
            GetJHParam ydjh = new GetJHParam()
            {
                action = "server/getydjh",
                sysYdjh = new GetJHInfo()
                {
                    item_id = "6003",
                    softid = softid,
                    jh_no = string.IsNullOrWhiteSpace(param.jh) ? "" : param.jh,
                    status = string.IsNullOrWhiteSpace(param.reg_flag) ? "" : param.reg_flag
                }
            };

            Log.WriteDebug(typeof(BizManageService), "获取机号信息:" + JsonHelp.ToString(ydjh));

            try
            {

                string url = Utils.getOperationPlatform() + "Entrance.ashx";
                string ErrMsg = string.Empty;
                strRet1 = new Post().Http(JsonHelp.ToString(ydjh), url, ref ErrMsg);
                Log.WriteDebug(typeof(BizManageService), "获取机号信息-strRet1:" + strRet1);

                if (!string.IsNullOrWhiteSpace(ErrMsg))
                {
                    res.errMsg = ErrMsg;
                    res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmErrGetWeiInterval);
                    return res;
                }

                // The list is read from ydjhList on the parsed reply, and oResult is not used in
                // this method.
                OperationPlatformResult<List<GetYDJHByJingYing>> weidian = JsonHelp.ToObject<OperationPlatformResult<List<GetYDJHByJingYing>>>(strRet1);

                if (weidian.bResult)
                {
                    // bResult becomes true even when the list is null or empty.
                    res.bResult = true;
                    // A successful reply with no entries is reported as a success flag with the
                    // frmWeiGetJhInList code and the platform's message, so callers must check
                    // sErrCode as well as bResult.
                    if (weidian.ydjhList == null || weidian.ydjhList.Count <= 0)
                    {
                        res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmWeiGetJhInList);
                        res.errMsg = weidian.errMsg;
                    }
                    else
                    {
                        // Only a non-empty list is serialized into oResult; in the empty case
                        // oResult stays unset.
                        res.oResult = JsonHelp.ToString(weidian.ydjhList);
                        res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Success);
                        res.errMsg = "成功";
                    }
                }
                else
                {
                    Log.WriteLog(GetType(), "获取机号信息 " + url + " ,传输： " + JsonHelp.ToString(ydjh) + " , 返回：" + strRet1);
                    res.errMsg = weidian.sErrCode + " " + weidian.errMsg;
                    res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmErrGetWeiInterval);
                    return res;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "获取机号信息 异常 ,传输： " + JsonHelp.ToString(ydjh) + " , 返回：" + strRet1);
                res.bResult = false;
                res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmErrGetWeiInterval);
                res.errMsg = ex.Message;
                return res;
            }

            // Reached only after a successful reply, whether or not the list had entries.
            return res;
        }

        /// <summary>
        /// 绑定机号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result BindYDJH(jhParam param)
        {
            Model.Result res = new Model.Result();
            res.bResult = false;
            res.errMsg = "绑定失败";
            res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmGetSerRegState);
            if (param.softid != -5)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            Model.Server server = BLUitils.GetServerDownCfg();
            if (server.varType != "1" || string.IsNullOrWhiteSpace(server.softId))
            {
                res.errMsg = "企业账号为空 或 不合法，请在安卓服务端填写对应的 企业账号或类型!";
                return res;
            }
            string softid = MILELOR.Utility.EncryptUtil.Decrypt(server.softId);
            string strRet1 = string.Empty;
            // jh, host_id and nextcheck_date are sent as given, with no blank check. The memo is
            // jh plus a fixed suffix, so jh A01 gives "A01机号绑定", and a null jh gives just the
            // suffix because C# string concatenation treats null as empty.
            BindYDJHParam ydjh = new BindYDJHParam()
            {
                action = "server/bindydjh",
                sysYdjh = new BindYDJHInfo()
                {
                    item_id = "6003",
                    softid = softid,
                    jh_no = param.jh,
                    devbind_num = param.host_id,
                    nextcheck_date = param.nextcheck_date,
                    memo = param.jh + "机号绑定"
                }
            };
            Log.WriteDebug(typeof(BizManageService), "绑定机号信息:" + JsonHelp.ToString(ydjh));
            try
            {
                string url = Utils.getOperationPlatform() + "Entrance.ashx";
                string ErrMsg = string.Empty;
                strRet1 = new Post().Http(JsonHelp.ToString(ydjh), url, ref ErrMsg);
                Log.WriteDebug(typeof(BizManageService), "绑定机号信息-strRet1:" + strRet1);

                if (!string.IsNullOrWhiteSpace(ErrMsg))
                {
                    res.errMsg = ErrMsg;
                    res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmErrGetWeiInterval);
                    return res;
                }

                OperationPlatformResult<string> weidian = JsonHelp.ToObject<OperationPlatformResult<string>>(strRet1);

                // On success the platform's message becomes errMsg and oResult is left unset, so a
                // bind returns no payload.
                if (weidian.bResult)
                {
                    res.bResult = true;
                    res.errMsg = weidian.errMsg;
                    res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Success);
                }
                else
                {
                    Log.WriteLog(GetType(), "绑定机号信息 " + url + " ,传输： " + JsonHelp.ToString(ydjh) + " , 返回：" + strRet1);
                    res.errMsg = weidian.sErrCode + " " + weidian.errMsg;
                    res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmErrGetWeiInterval);
                    return res;
                }
            }
            catch (Exception ex)
            {
                // The log message differs, but the handling matches the other methods: failure
                // flag, frmErrGetWeiInterval and the exception message.
                Log.WriteLog(GetType(), "绑定机号信息 异常 ,传输： " + JsonHelp.ToString(ydjh) + " , 返回：" + strRet1);
                res.bResult = false;
                res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmErrGetWeiInterval);
                res.errMsg = ex.Message;
                return res;
            }

            return res;
        }

        /// <summary>
        /// 解绑机号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UntieYDJH(jhParam param)
        {
            // The starting message is the same as in BindYDJH, so an early return from this method
            // reports the same text as a failed bind.
            Model.Result res = new Model.Result();
            res.bResult = false;
            res.errMsg = "绑定失败";
            res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmGetSerRegState);
            if (param.softid != -5)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            Model.Server server = BLUitils.GetServerDownCfg();
            if (server.varType != "1" || string.IsNullOrWhiteSpace(server.softId))
            {
                res.errMsg = "企业账号为空 或 不合法，请在安卓服务端填写对应的 企业账号或类型!";
                return res;
            }
            string softid = MILELOR.Utility.EncryptUtil.Decrypt(server.softId);
            string strRet1 = string.Empty;
            // Only jh and softid identify the binding to remove; unlike the bind body, no host_id
            // or nextcheck_date is sent. The memo is built the same way with a different suffix.
            UntieYDJHParam ydjh = new UntieYDJHParam()
            {
                action = "server/untieydjh",
                sysYdjh = new UntieYDJHInfo()
                {
                    item_id = "6003",
                    softid = softid,
                    jh_no = param.jh,
                    memo = param.jh + "机号解绑"
                }
            };
            Log.WriteDebug(typeof(BizManageService), "解绑机号:" + JsonHelp.ToString(ydjh));
            try
            {
                string url = Utils.getOperationPlatform() + "Entrance.ashx";
                string ErrMsg = string.Empty;
                strRet1 = new Post().Http(JsonHelp.ToString(ydjh), url, ref ErrMsg);
                Log.WriteDebug(typeof(BizManageService), "解绑机号-strRet1:" + strRet1);

                if (!string.IsNullOrWhiteSpace(ErrMsg))
                {
                    res.errMsg = ErrMsg;
                    res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmErrGetWeiInterval);
                    return res;
                }

                OperationPlatformResult<string> weidian = JsonHelp.ToObject<OperationPlatformResult<string>>(strRet1);

                // As in BindYDJH, success passes the platform message through and sets no payload.
                if (weidian.bResult)
                {
                    res.bResult = true;
                    res.errMsg = weidian.errMsg;
                    res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Success);
                }
                else
                {
                    Log.WriteLog(GetType(), "解绑机号 " + url + " ,传输： " + JsonHelp.ToString(ydjh) + " , 返回：" + strRet1);
                    res.errMsg = weidian.sErrCode + " " + weidian.errMsg;
                    res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmErrGetWeiInterval);
                    return res;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "解绑机号 异常 ,传输： " + JsonHelp.ToString(ydjh) + " , 返回：" + strRet1);
                res.bResult = false;
                res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmErrGetWeiInterval);
                res.errMsg = ex.Message;
                return res;
            }

            // Reached only on success; all failure branches have already returned.
            return res;
        }

        /// <summary>
        /// 验证机号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result ExecYDJH(jhParam param)
        {
            Model.Result res = new Model.Result();
            res.bResult = false;
            res.errMsg = "验证机号失败";
            res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmGetSerRegState);
            if (param.softid != -5)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            Model.Server server = BLUitils.GetServerDownCfg();
            if (server.varType != "1" || string.IsNullOrWhiteSpace(server.softId))
            {
                res.errMsg = "企业账号为空 或 不合法，请在安卓服务端填写对应的 企业账号或类型!";
                return res;
            }
            string softid = MILELOR.Utility.EncryptUtil.Decrypt(server.softId);
            string strRet1 = string.Empty;
            // Sends the same jh, host_id and nextcheck_date fields as the bind body but without a
            // memo.
            ExecYDJHParam ydjh = new ExecYDJHParam()
            {
                action = "server/execydjh",
                sysYdjh = new ExecYDJHInfo()
                {
                    item_id = "6003",
                    softid = softid,
                    jh_no = param.jh,
                    devbind_num = param.host_id,
                    nextcheck_date = param.nextcheck_date
                }
            };
            Log.WriteDebug(typeof(BizManageService), "验证机号:" + JsonHelp.ToString(ydjh));
            try
            {
                string url = Utils.getOperationPlatform() + "Entrance.ashx";
                string ErrMsg = string.Empty;
                strRet1 = new Post().Http(JsonHelp.ToString(ydjh), url, ref ErrMsg);
                Log.WriteDebug(typeof(BizManageService), "验证机号-strRet1:" + strRet1);

                if (!string.IsNullOrWhiteSpace(ErrMsg))
                {
                    res.errMsg = ErrMsg;
                    res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmErrGetWeiInterval);
                    return res;
                }

                OperationPlatformResult<string> weidian = JsonHelp.ToObject<OperationPlatformResult<string>>(strRet1);

                if (weidian.bResult)
                {
                    // This is the only platform-backed method that copies the string payload as
                    // received instead of re-serializing it, so oResult keeps the platform's own
                    // form.
                    res.oResult = weidian.oResult;
                    res.bResult = true;
                    // errMsg carries the platform's message on success, matching the bind and
                    // unbind methods rather than the fixed text used elsewhere.
                    res.errMsg = weidian.errMsg;
                    res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Success);
                }
                else
                {
                    Log.WriteLog(GetType(), "验证机号 " + url + " ,传输： " + JsonHelp.ToString(ydjh) + " , 返回：" + strRet1);
                    res.errMsg = weidian.sErrCode + " " + weidian.errMsg;
                    res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmErrGetWeiInterval);
                    return res;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "验证机号 异常 ,传输： " + JsonHelp.ToString(ydjh) + " , 返回：" + strRet1);
                res.bResult = false;
                res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.frmErrGetWeiInterval);
                res.errMsg = ex.Message;
                return res;
            }

            // Reached only after a successful verification reply, because the rejection and
            // exception paths return earlier.
            return res;
        }
    }
}
