/*
 * Reads action, json, md5 and key from the request, logs each at debug level, and for the
 * "singleorall" action hands them in a RequestParam to BLBaiduPush.PushSingleOrAll, writing its
 * string result back as plain text.
 */
using System.Web;
using MILELOR.Mobile.Model;

using MILELOR.Utility;
using MILELOR.Mobile.BLL.Command;


namespace MILELOR.Mobile.Srv
{
    /// <summary>
    /// baiduPush 的摘要说明
    /// </summary>
    public class baiduPush : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            RequestParam param = new RequestParam();
            string action = context.Request["action"];
            string json   = context.Request["json"];
            string md5    = context.Request["md5"];
            string key    = context.Request["key"];
            param.Json = json;
            param.Md5 = md5;
            param.key = key;
            Log.WriteDebug("action:" + action);
            Log.WriteDebug("json:" + json);
            Log.WriteDebug("md5:" + md5);
            Log.WriteDebug("key:" + key);

            string returnResult = string.Empty;
            
            // Matching is exact and case-sensitive; any other action, or a missing one, leaves
            // returnResult empty, so the response body is empty.
            switch (action)
            {
                case "singleorall":
                    returnResult = Select(param);
                    break;
            }
            context.Response.Write(returnResult);
        }

        private string Select(RequestParam param)
        {
            BLBaiduPush BLAdd = new BLBaiduPush();        
            var result = BLAdd.PushSingleOrAll(param);
            return result;
        }
        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for every request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
