/*
 * Handles cashier login and branch listing without going through BLUitils.ChkRequestData. It
 * verifies the md5 field itself against an MD5 of the json field, decrypts the json with
 * IOEDString.Out and passes the clear text to BLUserInfo or BLAndroidCashierLogin. An MD5 mismatch
 * or a decryption failure is reported in myResult with its own error code. An exception from the
 * login or branch call is left to the outer catch and reported with the Exception code. Whatever
 * string ends up in resultstr is logged and written back.
 */
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.Model;
using System;
using System.Web;
using System.Web.Services;
using MILELOR.Utility;
using MILELOR.Mobile.BLL.Command;

namespace MILELOR.Mobile.Srv
{
    public class Login : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            MILELOR.Utility.Log.WriteDebug(typeof(Login), "登录");
            context.Response.ContentType = "text/plain";
            
            String action = context.Request["action"];
            String pamStr = context.Request["json"];
            String pamMd5 = context.Request["md5"];
            String pamKey = context.Request["key"];

            Log.WriteDebug(typeof(Login), "json=" + pamStr);
            Log.WriteDebug(typeof(Login), "md5=" + pamMd5);
            Log.WriteDebug(typeof(Login), "key=" + pamKey);

            ErrorCode errCode;
            BLUserInfo myService = new BLUserInfo();
            BLAndroidCashierLogin bllAndroidCashier = new BLAndroidCashierLogin();
            RequestParam requestParam = new RequestParam();
            requestParam.Json = pamStr;
            requestParam.Md5 = pamMd5;
            requestParam.key = pamKey;

            Result myResult = new Result();
            myResult.bResult = false;
            string resultstr = string.Empty;
            try
            {
                string jsonStr = string.Empty;
                bool decrypted = false;

                // The hash is taken over the json with every "-" turned into "+", while decryption
                // below uses the unchanged json, so the sender's md5 must be computed on the "+"
                // form. A null json throws here and is answered with the Exception code.
                string myJson = pamStr.Replace("-", "+");
                string myMd5 = HashEncode.GetMD5(myJson);
                // This is an exact string comparison, so the md5 field must match GetMD5's output
                // character for character, including letter case.
                if (myMd5 == requestParam.Md5)
                {
                    try
                    {
                        jsonStr = IOEDString.Out(requestParam.Json, "YOUR_KEY");
                        // Set immediately after decryption succeeds; the exception filter below
                        // uses it to tell a decryption failure from a failure inside the service
                        // calls.
                        decrypted = true;
		
                        // An unrecognised action falls through to ServiceLogin, so a request
                        // without a known action is treated as a login.
                        switch (UtilityHandler.ToStringEx(action).ToLower().Trim())
                        {
                            case "login":
                                resultstr = myService.ServiceLogin(jsonStr);
                                break;
                            case "selbranchlist":
                                resultstr = bllAndroidCashier.SelectBranchList(jsonStr);
                                break;
                            default:
                                resultstr = myService.ServiceLogin(jsonStr);
                                break;
                        }
                    }
                    catch (Exception ex) when (!decrypted)
                    {
                        Log.WriteLog(typeof(Login), ex);
                        errCode = ErrorCode.JsonDeEncryptFail;
                        myResult.sErrCode = ((int)errCode).ToStringEx();
                        myResult.errMsg = "解密Json错误";
                    }
                }
                else
                {
                    errCode = ErrorCode.MD5Err;
                    myResult.sErrCode = ((int)errCode).ToStringEx();
                    myResult.errMsg = "MD5验证错误";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(CashierLogin), ex);

                errCode = ErrorCode.Exception;
                Log.WriteLog(typeof(CashierLogin), requestParam.Json);
                myResult.sErrCode = ((int)errCode).ToStringEx();
            }
            finally
            {
                // Fills the reply from myResult when no service produced a string, which covers
                // the MD5, decryption and exception outcomes.
                if (String.IsNullOrWhiteSpace(resultstr))
                {
                    resultstr = MILELOR.Utility.JsonHelp.ToString(myResult);
                }
            }
            MILELOR.Utility.Log.WriteDebug(typeof(Login), "ret=" + resultstr);
            context.Response.Write(resultstr);
        }

        public bool IsReusable
        {
            get {
                return false;
            }
        }
    }
}
