/*
 * Serves the data-distribution actions. It validates the json, md5 and key fields with
 * BLUitils.ChkRequestData, then looks up the login for the key and requires its iSoftid to equal
 * BizCommand.SoftID(). Only then is a case-insensitive action routed to BLTransDistribution with
 * the decrypted text. A failed check, a version mismatch, an unknown action and an exception each
 * produce a serialized Result. Because the check's Result object becomes the fallback reply, the
 * later failure replies are built on top of it.
 */
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.BLL.Command;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Web;
using System.Web.Services;

namespace MILELOR.Mobile.Srv
{
    public class TransData : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";

            String pamStr = context.Request["json"];
            String pamMd5 = context.Request["md5"];
            String pamKey = context.Request["key"];
            String pamAction = context.Request["action"];

            Log.WriteDebug(typeof(TransData), "json=" + pamStr);
            Log.WriteDebug(typeof(TransData), "md5=" + pamMd5);
            Log.WriteDebug(typeof(TransData), "key=" + pamKey);

            ErrorCode errCode;
            BLTransDistribution blTransDistribution = new BLTransDistribution();            
            
            RequestParam requestParam = new RequestParam();
            requestParam.Json = pamStr;
            requestParam.Md5 = pamMd5;
            requestParam.key = pamKey;

            string resultstr = string.Empty;

            Result myResult = new Result();
            try
            {
                // myResult is replaced by the check's own Result, and from here on that is the
                // object the finally block serializes.
                myResult = BLUitils.ChkRequestData(requestParam.Json, requestParam.Md5, requestParam.key);
                if (myResult.bResult)
                {
                    LoginUserParam pam = BLUitils.GetLoginInfo(requestParam.key);
                    // The request passes only when a login record exists for the key, its iSoftid
                    // is set and that value equals SoftID(); every other case, including a missing
                    // record, is refused with the version-mismatch message.
                    if (!(pam != null && pam.iSoftid != null && pam.iSoftid == BizCommand.SoftID()))
                    {
                        myResult.bResult = false;
                        // resultstr is left empty, so the finally block sends myResult with
                        // bResult false and this message.
                        myResult.errMsg = "当前运行版本不一致！";
                    }
                    else
                    {
                        string jsonStr = myResult.oResult.ToString();
                        // A null action throws here and is handled by the catch below.
                        switch (pamAction.ToLower().Trim())
                        {
                            case "checktrans":
                                Log.WriteDebug(typeof(TransData), "判断服务器数据库是否安装传称工具");
                                resultstr = blTransDistribution.CheckSclAppTrans(jsonStr);
                                break;
                            case "gettrans":
                                Log.WriteDebug(typeof(TransData), "查询下发列表");
                                resultstr = blTransDistribution.GetSclTransList(jsonStr);
                                break;
                            case "distjson":
                                Log.WriteDebug(typeof(TransData), "下发数据");
                                resultstr = blTransDistribution.SclDistJson(jsonStr);
                                break;
                            default:
                                Log.WriteDebug(typeof(TransData), "下发");
                                // The default branch builds and serializes its own Result instead
                                // of using myResult, so the check's fields are not included in
                                // this reply.
                                Result result = new Result();
                                result.bResult = false;  
                                result.errMsg = "下发接口，请传入正确接口字段";
                                result.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.ErrAction).ToStringEx();
                                resultstr = JsonHelp.ToString(result);
                                break;
                        }
                    }
                }
                else
                {
                    myResult.errMsg = myResult.errMsg;
                    resultstr = MILELOR.Utility.JsonHelp.ToString(myResult);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(CashierPosOrder), ex);

                errCode = ErrorCode.Exception;
                Log.WriteLog(typeof(CashierPosOrder), requestParam.Json);
                // The numeric Exception code is put in errMsg, and sErrCode is not set here.
                myResult.errMsg = ((int)errCode).ToString();
                myResult.bResult = false;
            }
            finally
            {
                // Runs after the catch, so an exception reply is the serialized myResult with
                // bResult false.
                if (String.IsNullOrWhiteSpace(resultstr))
                {
                    resultstr = MILELOR.Utility.JsonHelp.ToString(myResult);
                }
            }

            context.Response.Write(resultstr);
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
