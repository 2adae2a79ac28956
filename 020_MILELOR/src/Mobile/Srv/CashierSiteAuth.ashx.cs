/*
 * Follows the same MD5-then-decrypt request path as the cashier login handler, but serves only
 * four actions through a SiteAuthBLL instance. MD5 mismatch, decryption failure and an unknown
 * action each set a distinct error code and message in rt. Exceptions from SiteAuthBLL, or a
 * missing json or action field, are reported as UnExpected. A nonempty SiteAuthBLL result is
 * returned as is; otherwise rt is serialized.
 */
using System;
using System.Web;
using MILELOR.Mobile.Model;
using System.Data.SqlClient;
using MILELOR.Mobile.BLL.Command;
using MILELOR.Utility;
using MILELOR.Mobile.BLL;

namespace MILELOR.Mobile.Srv
{
    /// <summary>
    /// CashierSiteAuth 的摘要说明
    /// </summary>
    public class CashierSiteAuth : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            string action = context.Request["action"];
            string json = context.Request["json"];//客户端传入文本，（号码）
            string md5 = context.Request["md5"];//客户端传入MD5校验
            string key = context.Request["key"];
            string rs = string.Empty;
            Log.WriteDebug("站点授权 action:" + action);
            Log.WriteDebug("站点授权 json:" + json);
            MILELOR.Mobile.Model.RequestParam rqp = new MILELOR.Mobile.Model.RequestParam();
            rqp.Json = json;
            rqp.Md5 = md5;
            rqp.key = key;
            MILELOR.Mobile.Model.ErrorCode d;
             var qiantai = new SiteAuthBLL();
            Result rt = new Result();
            rt.bResult = false;
            try
            {

                string pwdStr = string.Empty;//解密出来的
                bool decrypted = false;
                // Each '-' becomes '+' before hashing, so 'x-y' is checked as 'x+y'. A null json
                // field throws here and is reported as UnExpected.
                string initString = json.Replace("-", "+");//软件传过来的base64字符串
                string MD5Info = HashEncode.GetMD5(initString);//MD5校验
                // The comparison is ordinal, so the md5 field must match GetMD5's output exactly.
                if (MD5Info == rqp.Md5)
                {
                    try
                    {
                        //解密json
                        pwdStr = IOEDString.Out(rqp.Json, "<DECRYPTION_KEY>");
                        // The flag is set only after IOEDString.Out succeeds, which limits the
                        // exception filter below to decryption errors.
                        decrypted = true;
                        // Matching ignores case and surrounding spaces; any action outside the
                        // four listed falls to default.
                        switch (action.ToLower().Trim())
                        {
                            case "chservicesite":
                                rs = qiantai.CheckServiceSite(pwdStr);
                                break;
                            case "checkjh":
                                rs = qiantai.CheckJH(pwdStr);
                                break;
                            case "seljh":
                                rs = qiantai.SelectJH(pwdStr);
                                break;
                            case "updatejh":
                                rs = qiantai.UpdateJH(pwdStr);
                                break;
                            default:
                                d = ErrorCode.InvalidCommand2;
                                //返回
                                rt.sErrCode = UtilityHandler.ToStringEx((int)d);
                                rt.errMsg = "统一收银-单据接口提醒接口命令错误1";
                                break;
                        }
                    }
                    catch (Exception ex) when (!decrypted)
                    {
                        // Only decryption failures land here because decrypted is still false;
                        // SiteAuthBLL exceptions skip this filter and reach the outer catch.
                        Log.WriteLog(typeof(CashierSiteAuth), ex);
                        d = ErrorCode.Json_EDString;
                        //返回
                        rt.sErrCode = UtilityHandler.ToStringEx((int)d);
                        rt.errMsg = "解密Json错误";
                    }

                }
                else
                {
                    // A hash mismatch stops the request before decryption or any SiteAuthBLL call.
                    d = ErrorCode.Md5InValid;
                    //返回
                    rt.sErrCode = UtilityHandler.ToStringEx((int)d);
                    rt.errMsg = "MD5验证错误";
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(CashierLogin), ex);
                d = ErrorCode.UnExpected;
                Log.WriteLog(typeof(CashierLogin), rqp.Json);
                //返回
                rt.sErrCode = UtilityHandler.ToStringEx((int)d);

            }
            finally
            {


                // A blank SiteAuthBLL result and every error path end here, so the reply is either
                // that result or rt as JSON.
                if (string.IsNullOrWhiteSpace(rs))
                    rs = JsonHelp.ToString(rt);
            }
            context.Response.Write(rs);
        }
        /// <summary>
        /// False keeps ASP.NET from reusing this handler instance between requests.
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
