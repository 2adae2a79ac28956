/*
 * Handles registration requests without checking or decrypting anything itself: the raw json, md5
 * and key go in a RequestParam straight to BLUserInfo. A non-blank action is trimmed and
 * lower-cased; "reg" goes to NewRegisterNoDog and anything else gets an ErrAction reply. A null or
 * blank action goes to RegisterNoDog. There is no try/catch, so an exception from either service
 * call is not turned into a Result here.
 */
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.Model;
using System;
using System.Web;
using System.Web.Services;
using MILELOR.Utility;

namespace MILELOR.Mobile.Srv
{
    public class RegValidator : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            MILELOR.Utility.Log.WriteDebug(typeof(RegValidator), "授权验证");
            context.Response.ContentType = "text/plain";
            String action = context.Request["action"];
            String pamStr = context.Request["json"];
            String pamMd5 = context.Request["md5"];
            String pamKey = context.Request["key"];

            MILELOR.Utility.Log.WriteDebug(typeof(RegValidator), "action:" + action);
            MILELOR.Utility.Log.WriteDebug(typeof(RegValidator), "json=" + pamStr);
            MILELOR.Utility.Log.WriteDebug(typeof(RegValidator), "md5=" + pamMd5);
            MILELOR.Utility.Log.WriteDebug(typeof(RegValidator), "key=" + pamKey);

            BLUserInfo myService = new BLUserInfo();
            RequestParam requestParam = new RequestParam();
            requestParam.Json = pamStr;
            requestParam.Md5 = pamMd5;
            requestParam.key = pamKey;

            string resultstr = string.Empty;
            // Blank covers null, empty and whitespace-only values, so the ToLower call below never
            // sees null.
            if (!string.IsNullOrWhiteSpace(action)) 
            {
                switch (action.ToLower().Trim()) 
                {
                    case "reg":
                        resultstr = myService.NewRegisterNoDog(requestParam);
                        break;
                    default:
                        // This branch serializes its error reply itself, because the handler has
                        // no finally fallback.
                        Result myResult = new Result();
                        myResult.bResult = false;
                        ErrorCode errCode = ErrorCode.ErrAction;
                        myResult.sErrCode = ((int)errCode).ToStringEx();
                        myResult.errMsg = "前台单据接口提醒接口命令错误5";
                        resultstr = MILELOR.Utility.JsonHelp.ToString(myResult);
                        break;
                }
            }
            else 
            {
                // With no action at all, the request is treated as the older registration call
                // rather than as an error.
                resultstr = myService.RegisterNoDog(requestParam);
            }
            MILELOR.Utility.Log.WriteDebug(typeof(RegValidator), "ret=" + resultstr);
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
