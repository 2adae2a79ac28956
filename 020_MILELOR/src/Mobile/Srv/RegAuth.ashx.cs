/*
 * Serves licence and authorisation requests. Like the login handler, it checks the md5 field
 * against an MD5 of the json, with "-" turned into "+", and decrypts the json with IOEDString.Out.
 * A case-insensitive action is then routed to BLUserInfo for the authorisation, time, licence and
 * operator-log calls, or to BLManageService for the remaining actions. Each service gets the
 * decrypted text, and its reply is written back. Error outcomes are recorded in myResult, preset
 * to failure, and serialized in the finally block whenever resultstr is still blank.
 */
using MILELOR.Mobile.BLL;
using System;
using System.Web;
using System.Web.Services;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
namespace MILELOR.Mobile.Srv
{
    public class RegAuth : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";

            String action = context.Request["action"];
            String pamStr = context.Request["json"];
            String pamMd5 = context.Request["md5"];
            String pamKey = context.Request["key"];
            string resultstr = string.Empty;
            Log.WriteDebug("授权 action:" + action);
            Log.WriteDebug("授权 json:" + pamStr);

            RequestParam requestParam = new RequestParam();
            requestParam.Json = pamStr;
            requestParam.Md5 = pamMd5;
            requestParam.key = pamKey;

            MILELOR.Mobile.Model.ErrorCode errCode;
            BLUserInfo myService = new BLUserInfo();
            BLManageService myDogService = new BLManageService();
            Result myResult = new Result();
            myResult.bResult = false;

            try
            {
                string jsonStr = string.Empty;

                // The MD5 is computed over the "+" form of the json while decryption uses the
                // original text; a null json throws here and lands in the outer catch.
                string myJson = pamStr.Replace("-", "+");
                string myMd5 = HashEncode.GetMD5(myJson);
                // This is an exact, case-sensitive comparison with the md5 request field.
                if (myMd5 == requestParam.Md5)
                {
                    try
                    {
                        jsonStr = IOEDString.Out(requestParam.Json, "YOUR_KEY");
                        // Logs the decrypted text before dispatch, so a failing call can be
                        // matched to its input.
                        Log.WriteDebug("授权 json2:" + jsonStr);
                        // A null action throws here; because this is inside the inner try, it is
                        // reported as a decryption error rather than as an exception.
                        switch (action.ToLower().Trim())
                        {
                            case "query":
                                resultstr = myService.QueryAuthorization(jsonStr);
                                break;
                            case "exec":
                                resultstr = myService.ExecAuthorization(jsonStr);
                                break;
                            case "del":
                                resultstr = myService.DelAuthorization(jsonStr);
                                break;

                            case "time":
                                resultstr = myService.DeteTime(jsonStr);
                                break;

                            case "execlicense":
                                resultstr = myService.ExecLicenseInfo(jsonStr);
                                break;
                            case "execoperlog":
                                resultstr = myService.ExecOperatorLog(jsonStr);
                                break;
                            case "getregdpinfo":
                                // From this case on, the actions go to BLManageService instead of
                                // BLUserInfo.
                                resultstr = myDogService.GetRegDPinfo(jsonStr);
                                break;
                            case "getdpvaliditydate":
                                resultstr = myDogService.GetDPValidityDate(jsonStr);
                                break;
                            case "trialdog":
                                resultstr = myDogService.TrialDog(jsonStr);
                                break;
                            case "getydjh":
                                resultstr = myDogService.GetYDJH(jsonStr);
                                break;
                            case "bindydjh":
                                resultstr = myDogService.BindYDJH(jsonStr);
                                break;
                            case "untieydjh":
                                resultstr = myDogService.UntieYDJH(jsonStr);
                                break;
                            case "execydjh":
                                resultstr = myDogService.ExecYDJH(jsonStr);
                                break;

                            default:
                                // resultstr stays empty, so the finally block serializes myResult
                                // with the ErrAction code.
                                errCode = ErrorCode.ErrAction;
                                myResult.sErrCode = ((int)errCode).ToStringEx();
                                myResult.errMsg = "授权接口提醒接口命令错误1";
                                break;
                        }
                    }
                    catch
                    {
                        errCode = ErrorCode.JsonDeEncryptFail;
                        myResult.sErrCode = ((int)errCode).ToStringEx();
                        myResult.errMsg = "解密Json错误";
                    }
                }
                else
                {
                    // An MD5 mismatch skips decryption entirely and returns the MD5Err code.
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
                // Here the numeric Exception code goes into errMsg, and sErrCode is not set.
                myResult.errMsg = ((int)errCode).ToString();
            }
            finally
            {
                // Runs after either catch, so the error fields set there end up in the serialized
                // reply.
                if (String.IsNullOrWhiteSpace(resultstr))
                    resultstr = MILELOR.Utility.JsonHelp.ToString(myResult);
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
