/*
 * Answers a connection test. The json, md5 and key fields are wrapped in a RequestParam and passed
 * unchecked to BLUserInfo.GetCount, and its string reply is written back as is. No action field is
 * read and no exception is caught here.
 */
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Web;
using System.Web.Services;

namespace MILELOR.Mobile.Srv
{
    public class Test : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            Log.WriteDebug(typeof(Login), "测试连接");
            context.Response.ContentType = "text/plain";

            String pamStr = context.Request["json"];
            String pamMd5 = context.Request["md5"];
            String pamKey = context.Request["key"];
            Log.WriteDebug(typeof(Login), "json=" + pamStr);

            RequestParam requestParam = new RequestParam();
            requestParam.Json = pamStr;
            requestParam.Md5 = pamMd5;
            requestParam.key = pamKey;

            BLUserInfo myService = new BLUserInfo();
            // Any checking of md5 and key is left to GetCount; this handler adds no error wrapping
            // around its result.
            string resultstr = myService.GetCount(requestParam);
            context.Response.Write(resultstr );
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
