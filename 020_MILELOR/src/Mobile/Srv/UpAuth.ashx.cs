/*
 * Validates each request's json, md5 and key with BLUitils.ChkRequestData and, on success, routes
 * the returned data string by action name to BLUserInfo, BLAuthorityManagement or SiteAuthBLL,
 * writing their string result as plain text. Unknown actions get a serialized failure Result with
 * the InterfaceSetParam code, and a failed validation returns the validation Result itself. There
 * is no try/catch here, so exceptions from validation or the business calls propagate out of
 * ProcessRequest.
 */
using System;
using System.Web;
using MILELOR.Utility;
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.Srv
{
    /// <summary>
    /// UpAuth 的摘要说明
    /// </summary>
    public class UpAuth : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            String action = context.Request["action"];
            String json = context.Request["json"];
            String md5 = context.Request["md5"];
            String key = context.Request["key"];
            string returnObj = String.Empty;
            Log.WriteDebug("UpAuth action:" + action);
            Log.WriteDebug("UpAuth json:" + json);
            Log.WriteDebug("UpAuth md5:" + md5);
            Log.WriteDebug("UpAuth key:" + key);
            RequestParam param = new RequestParam();
            param.Json = json;
            param.Md5 = md5;
            param.key = key;


            // All three business objects are created per request; each recognized action calls one
            // method on one of them.
            BLUserInfo blUserInfo = new BLUserInfo();
            BLAuthorityManagement blAcp = new BLAuthorityManagement();
            SiteAuthBLL BLAuthBLL = new SiteAuthBLL();
            // Validation runs before dispatch, so business methods only see the data string that
            // validation returns, never the raw json parameter.
            Result retUnCodeJson = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);

            if (retUnCodeJson.bResult == true)
            {
                // A null oResult would make ToString throw, and with no catch here the exception
                // leaves the handler.
                string dataJson = retUnCodeJson.oResult.ToString();
                // The null check turns a missing action into an empty string that falls to default
                // instead of throwing; lowercasing and trimming make, for example, " SelOperLt "
                // select "seloperlt".
                switch ((action ?? String.Empty).ToLower().Trim())
                {

                    case "deloper":

                        returnObj = blUserInfo.DeleteOper(dataJson);
                        break;
                    case "instoper":

                        returnObj = blUserInfo.InsertOperator(dataJson);
                        break;
                    case "seloperlt":

                        returnObj = blUserInfo.GetOperInfoList(dataJson);
                        break;
                    case "selopertylt":
                        returnObj = blAcp.SelectOperTypeList(dataJson);
                        break;

                    case "selmenult":
                        returnObj = blAcp.SelectMenuList(dataJson);
                        break;

                    case "selopermenult":

                        returnObj = blAcp.SelectOperMenuList(dataJson);
                        break;

                    case "upopergrt":
                        returnObj = blAcp.UpdateOperGrant(dataJson);
                        break;
                    case "delopergrt":
                        returnObj = blAcp.DeleteOperGrant(dataJson);
                        break;
                    // upoper goes to BLAuthorityManagement.UpdateOperator, while deloper and
                    // instoper go to BLUserInfo.
                    case "upoper":
                        returnObj = blAcp.UpdateOperator(dataJson);
                        break;
                    case "seloperty":
                        returnObj = blAcp.SelectOperatorTypeList(dataJson);
                        break;
                    case "upoperty":
                        returnObj = blAcp.UpdateOperatorType(dataJson);
                        break;
                    case "instoperty":
                        returnObj = blAcp.InsertOperatorType(dataJson);
                        break;
                    case "deloperty":
                        returnObj = blAcp.DelOperatorType(dataJson);
                        break;
                    case "chservicesite":

                        returnObj = BLAuthBLL.CheckServiceSite(dataJson);
                        break;
                    case "checkjh":
                        returnObj = BLAuthBLL.CheckJH(dataJson);
                        break;
                    case "seljh":
                        returnObj = BLAuthBLL.SelectJH(dataJson);
                        break;
                    case "updatejh":
                        returnObj = BLAuthBLL.UpdateJH(dataJson);
                        break;
                    case "addkey": //前台注册码增加时长
                        returnObj = blUserInfo.CardAddlenReal(dataJson);
                        break;
                    case "getvar": //获取后台参数
                        returnObj = blUserInfo.GetVar(dataJson);
                        break;
                    // Builds its own failure Result with the InterfaceSetParam code and serializes
                    // it at once, since no finally block here fills in a blank answer.
                    default:
                        Result res = new Result();
                        res.bResult = false;
                        res.errMsg = "下载接口，请传入正确接口字段";
                        res.sErrCode = UtilityHandler.ToStringEx((int)(ErrorCode.InterfaceSetParam));
                        returnObj = JsonHelp.ToString(res);
                        break;
                }
            }
            else
            {
                // Validation failed: the validation Result is serialized as it stands.
                returnObj = JsonHelp.ToString(retUnCodeJson);
            }
            context.Response.Write(returnObj);
        }



        /// <summary>
        /// False makes ASP.NET use a new instance for each request.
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
