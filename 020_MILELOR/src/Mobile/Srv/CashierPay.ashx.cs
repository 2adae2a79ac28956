/*
 * Accepts front-end payment and refund requests. ChkRequestData validates and decrypts the json,
 * md5 and key fields, and the single known action, qtpayref, passes the decrypted text to
 * BLAndroidPayAndRef.AndroidPayAndRefund, whose reply is written back. A failed check returns the
 * check's own Result. An unknown action, an exception or a blank reply falls back to serializing
 * myResult, which is preset to failure.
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
    public class CashierPay : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";

            String action = context.Request["action"];
            String pamStr = context.Request["json"];
            String pamMd5 = context.Request["md5"];
            String pamKey = context.Request["key"];
            String resultStr = String.Empty;

            Log.WriteDebug("前台调用支付（微信、支付宝等) 单据 action:" + action);
            Log.WriteDebug("前台调用支付（微信、支付宝等) 单据 json:" + pamStr);
            Log.WriteDebug("前台调用支付（微信、支付宝等) 单据 md5:" + pamMd5);
            Log.WriteDebug("前台调用支付（微信、支付宝等) 单据 key:" + pamKey);

            #region new codes

            MILELOR.Mobile.Model.RequestParam requestParam = new Mobile.Model.RequestParam();
            requestParam.Json = pamStr;
            requestParam.Md5 = pamMd5;
            requestParam.key = pamKey;

            ErrorCode errCode;
            BLAndroidPayAndRef blAndroid = new BLAndroidPayAndRef();
            Result myResult = new Result();
            myResult.bResult = false;

            try
            {
                Result chkResult = MILELOR.Mobile.BLL.BLUitils.ChkRequestData(requestParam.Json, requestParam.Md5, requestParam.key);
                if (chkResult.bResult)
                {
                    // jsonStr is the text taken from the check's oResult; unlike the goods
                    // handler, the business call here receives this string instead of the raw
                    // RequestParam.
                    string jsonStr = chkResult.oResult.ToString();
                    Log.WriteDebug(typeof(CashierPosOrder), "CashierPay:" + jsonStr);
                    // Matching ignores case and surrounding spaces; a null action throws here and
                    // is handled by the catch below.
                    switch (action.ToLower().Trim())
                    {
                        case "qtpayref":
                            resultStr = blAndroid.AndroidPayAndRefund(jsonStr);
                            break;
                        default:
                            // Only the error fields are filled; the finally block turns myResult
                            // into the reply because resultStr is still empty.
                            errCode = ErrorCode.ErrAction;
                            myResult.sErrCode = ((int)errCode).ToStringEx();
                            myResult.errMsg = "前台单据接口提醒接口命令错误5";
                            break;
                    }
                }
                else
                {
                    resultStr = MILELOR.Utility.JsonHelp.ToString(chkResult);
                }
            }
            catch (Exception ex)
            {
                // The raw json is logged after the exception, and the reply gets the Exception
                // code without a message.
                Log.WriteLog(typeof(CashierPosOrder), ex);

                errCode = ErrorCode.Exception;
                Log.WriteLog(typeof(CashierPosOrder), requestParam.Json);
                myResult.sErrCode = ((int)errCode).ToStringEx();
            }
            finally
            {
                // Runs after the catch, so the Exception or ErrAction code set above is part of
                // the serialized fallback.
                if (String.IsNullOrWhiteSpace(resultStr))
                    resultStr = MILELOR.Utility.JsonHelp.ToString(myResult);
            }

            #endregion
            
            Log.WriteDebug(typeof(CashierPosOrder), "安卓统一返回：" + resultStr);
            context.Response.Write(resultStr);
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
