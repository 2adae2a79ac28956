/*
 * Sends a download request to one of five business calls, chosen by its action parameter, and
 * writes back the JSON string that call returns. The json, md5 and key values are wrapped in a
 * RequestParam and passed on as they are. Unlike the other handlers, this one does not run
 * ChkRequestData first. An unknown action gets a serialized failure Result carrying the command
 * error code.
 */
using System.Web;
using MILELOR.Utility;
using MILELOR.Mobile.BLL;
using MILELOR.Mobile;
using MILELOR.Mobile.Model;
using MILELOR.Mobile.BLL.Command;

namespace MILELOR.Cloud.Services
{
    /// <summary>
    /// 下载后台处理程序，按action执行具体程序
    /// </summary>
    public class DownLoadData : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            string json = context.Request["json"];
            string md5 = context.Request["md5"];
            string key = context.Request["key"];
            string action = context.Request["action"];
            Log.WriteDebug(typeof(DownLoadData), "json=" + json);
            Log.WriteDebug(typeof(DownLoadData), "md5=" + md5);
            Log.WriteDebug(typeof(DownLoadData), "key=" + key);
            string result;
            // Both business objects are built on every request, though each action uses only one:
            // "gettable" and "newdownimage" go to BLGoods, the other three to BLDownLoadData.
            BLGoods blGoods = new BLGoods();
            BLDownLoadData blDownLoadData = new BLDownLoadData();
            RequestParam requestParam = new RequestParam();
            requestParam.Json = json;
            requestParam.Md5 = md5;
            requestParam.key = key;

            // Actions are compared exactly and case-sensitively, so "GetTable" or a missing (null)
            // action falls through to the error branch.
            if (action == "gettable")
            {
                Log.WriteDebug(typeof(DownLoadData), "起始页2-查询下载表最大变量");
                result = blGoods.GetLastChange(requestParam);
            }
            else if (action == "newdownimage")
            {
                Log.WriteDebug(typeof(DownLoadData), "起始页2-不下载图片");
                result = blGoods.Download1(requestParam);
            }
            else if (action == "getlg")
            {
                Log.WriteDebug(typeof(DownLoadData), "下载-获取表变量值：" + JsonHelp.ToString(requestParam));
                result = blDownLoadData.GetLastChange(requestParam);
            }
            else if (action == "getdate")
            {
                Log.WriteInfo(typeof(DownLoadData), "下载-获取表时间变量值：" + JsonHelp.ToString(requestParam));
                result = blDownLoadData.GetMaxDate(requestParam);
                Log.WriteInfo(typeof(DownLoadData), "下载-获取表时间变量值返回：" + JsonHelp.ToString(result));
            }
            else if (action == "downld")
            {
                Log.WriteDebug(typeof(DownLoadData), "下载-相关表下载数据");
                result = blDownLoadData.Download1(requestParam);
            }
            else
            {
                // The error reply is built here instead of by a business method, so the client
                // still receives a JSON body with bResult false.
                Log.WriteDebug(typeof(DownLoadData), "下载");
                Result res = new Result();
                res.bResult = false;
                res.errMsg = "下载接口，请传入正确接口字段";
                res.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERR_COMMAND);
                result = JsonHelp.ToString(res);
            }
            // No try/catch surrounds the dispatch, so an exception from a business call reaches
            // ASP.NET instead of becoming a JSON error.
            context.Response.Write(result);//返回Json格式字符串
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
