/*
 * Answers cashier download requests. It validates the json, md5 and key fields with
 * BLUitils.ChkRequestData, and for the two known actions passes the checked payload plus the raw
 * key to a BLGoods method whose string becomes the reply. Every other outcome leaves rs empty, so
 * the finally block serializes the failure Result rt instead.
 */
using System;
using MILELOR.Mobile.Model;
using System.Web;
using MILELOR.Mobile.BLL.Command;
using MILELOR.Utility;
using MILELOR.Mobile.BLL;

namespace MILELOR.Mobile.Srv
{
    /// <summary>
    /// 综合前台 的摘要说明
    /// </summary>
    public class CashierDownLoad : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            string json = context.Request["json"];
            string md5 = context.Request["md5"];
            string key = context.Request["key"];
            string action = context.Request["action"];
            Log.WriteDebug(typeof(CashierDownLoad), "json=" + json);
            Log.WriteDebug(typeof(CashierDownLoad), "md5=" + md5);
            Log.WriteDebug(typeof(CashierDownLoad), "key=" + key);
            BLGoods u = new BLGoods();
            MILELOR.Mobile.Model.RequestParam rqp = new MILELOR.Mobile.Model.RequestParam();
            rqp.Json = json;
            rqp.Md5 = md5;
            rqp.key = key;
            MILELOR.Mobile.Model.ErrorCode d;
            string rs = string.Empty;
            Result rt = new Result();
            rt.bResult = false;
            try
            {

                var result = BLUitils.ChkRequestData(rqp.Json, rqp.Md5, rqp.key);

                if (result.bResult)
                {
                    string javOBJ = result.oResult.ToString();
                    Log.WriteDebug(typeof(CashierDownLoad), "CashierService:" + javOBJ);
                    // No case folding is applied, so the action must match exactly. A null action
                    // goes to default, and an empty string hits its own case, which sets only the
                    // error code and leaves errMsg unset.
                    switch (action)
                    {
                        case "gettable"://管理后台的进入前台的下载数据
                            Log.WriteDebug(typeof(CashierDownLoad), "起始页2-查询下载表最大变量");
                            rs = u.GetCashierLastChange(javOBJ, rqp.key);
                            break;
                        case "newdownimage":
                            Log.WriteDebug(typeof(CashierDownLoad), "起始页2-不下载图片");
                            rs = u.CashierDownload(javOBJ, rqp.key);
                            break;
                        case ""://null
                            d = ErrorCode.InvalidCommand2;
                            //返回
                            rt.sErrCode = UtilityHandler.ToStringEx((int)d);
                            break;
                        default:
                            d = ErrorCode.InvalidCommand2;
                            //返回
                            rt.sErrCode = UtilityHandler.ToStringEx((int)d);
                            rt.errMsg = "安卓前台统一收银提醒接口命令错误";
                            break;
                    }
                }
                else
                {
                    // Only the checker's message is copied; rt.sErrCode stays unset on this path.
                    rt.errMsg = result.errMsg;
                }
            }
            catch (Exception ex)
            {
                // The raw json is logged after the exception, and the reply carries only the
                // UnExpected code.
                Log.WriteLog(typeof(CashierDownLoad), ex);
                d = ErrorCode.UnExpected;
                Log.WriteLog(typeof(CashierDownLoad), rqp.Json);
                //返回
                rt.sErrCode = UtilityHandler.ToStringEx((int)d);

            }
            finally
            {
                // A BLGoods result that is null, empty or whitespace is also replaced by
                // serialized rt: bResult false and no code set, since the successful dispatch
                // touched nothing else.
                if (string.IsNullOrWhiteSpace(rs))
                    rs = JsonHelp.ToString(rt);
            }
            // The write follows the finally, so it runs once rs is settled; every exception has
            // already been caught above.
            context.Response.Write(rs);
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
