/*
 * Handles HTTP requests from POS clients that carry json, md5, key and action parameters,
 * dispatches on the action to business-layer methods, and writes the string those methods return
 * as plain text. Four actions are served straight from the raw parameters. Every other action
 * first goes through BLUitil.ChkRequestData, and only the payload that check returns is passed on
 * to BLDesk, BLPosInfo or the static BLSysJh methods. If the check fails, its BizResult is
 * serialized as the reply. Each request logs its inputs and the final reply.
 */
using MILELOR.Food.BLL;
using MILELOR.Food.Model;
using MILELOR.Food.Srv.SrvBLL;
using MILELOR.Utility;
using System;
using System.Web;

namespace MILELOR.Food.Srv
{
    /// <summary>
    /// ASP.NET handler class; it keeps no fields, so all per-request data lives in local variables
    /// of ProcessRequest.
    /// </summary>
    public class PubPosSrv : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            string json = context.Request["json"];
            string md5 = context.Request["md5"];
            string key = context.Request["key"];
            // Null becomes empty so the ToLower calls below cannot throw; an empty action goes to
            // the checked branch and, if the check passes, matches no case.
            string action = context.Request["action"] ?? string.Empty;

            Log.WriteDebug(typeof(PubPosSrv), "json:" + json);
            Log.WriteDebug(typeof(PubPosSrv), "md5:" + md5);
            // Only the presence of key is logged, while json and md5 are logged in full.
            Log.WriteDebug(typeof(PubPosSrv), "key:" + (string.IsNullOrEmpty(key) ? "" : "***"));
            Log.WriteDebug(typeof(PubPosSrv), "action:" + action);
            RequestParam reqq = new RequestParam();
            reqq.Json = json;
            reqq.Md5 = md5;
            reqq.key = key;
            // The fallback reply is used when no case matches, including a checked request whose
            // action is unknown.
            string ret = "无数据！";
            // Matching is case-insensitive, so "Login" lowers to "login" and is served here
            // without ChkRequestData. This list must agree with the switch below: a new action
            // added only to the switch would be routed to the checked branch instead.
            if (action.ToLower() == "down" || action.ToLower() == "login" || action.ToLower() == "logonrecord" || action.ToLower() == "testnetwork")
            {
                switch (action.ToLower())
                {
                    case "down":
                        // These four handlers receive the whole RequestParam, including the md5
                        // and key values, rather than a checked payload.
                        ret = new BLPosInfo().DownData(reqq);
                        break;
                    case "login":
                        ret = new BLPosInfo().ServiceLogin(reqq);
                        break;
                    case "logonrecord": //店间登录记录
                        ret = new BLPosInfo().LogonRecord(reqq);
                        break;
                    case "testnetwork":
                        Log.WriteDebug("进入网络");
                        ret = new BLPosInfo().TestNetwork(reqq);
                        break;
                }
            }
            else
            {
                BizResult br = new BizResult();
                br.bResult = false;
                // The result of ChkRequestData decides everything that follows: bResult chooses
                // between dispatching and returning the failure, and oResult is the only data the
                // handlers below receive.
                br = BLUitil.ChkRequestData(reqq.Json, reqq.Md5, reqq.key);
                if (br.bResult)
                {
                    // The payload is turned into a string with Utils.ToStringEx, and that same
                    // string is passed to whichever handler matches.
                    string lkjjd = Utils.ToStringEx(br.oResult);
                    // BLDesk and BLPosInfo are created fresh for each call, so no state is carried
                    // between actions or requests.
                    switch (action.ToLower())
                    {
                        case "drtype":
                            ret = new BLDesk().DeskRoomType(lkjjd);
                            break;
                        case "bdroom":
                            ret = new BLDesk().BindDeskRoom(lkjjd);
                            break;
                        case "posins":
                            ret = new BLPosInfo().PosSaleInsert(lkjjd);
                            break;
                        case "getdesk":
                            ret = new BLDesk().GetDeskRomm(lkjjd);
                            break;
                        case "getmax":
                            ret = new BLPosInfo().GetSaleMaxNo(lkjjd);
                            break;
                        case "turndesk":
                            ret = new BLDesk().TurnDesk(lkjjd);
                            break;
                        case "uniondesk":
                            ret = new BLDesk().UnionDesk(lkjjd);
                            break;
                        case "chdesk":
                            ret = new BLDesk().ChangeDesk(lkjjd);
                            break;
                        case "joindesk":
                            ret = new BLDesk().JoinDesk(lkjjd);
                            break;
                        case "upmasterret":
                            ret = new BLDesk().UpdateMasterRet(lkjjd);
                            break;
                        case "tuicai":
                            ret = new BLDesk().RetreatFood(lkjjd);
                            break;
                        case "opendesk":
                            ret = new BLDesk().OpenDesk(lkjjd);
                            break;
                        case "desklock":
                            ret = new BLDesk().DeskLock(lkjjd);
                            break;
                        case "getsale":
                            Log.WriteDebug("进入订单详情");
                            ret = new BLPosInfo().GetSale(lkjjd);
                            break;
                        case "qj":
                            ret = new BLPosInfo().QiJiao(lkjjd);
                            break;
                        case "addtemposins":        //暂存订单
                            ret = new BLPosInfo().TemPosSaleInsert(lkjjd);
                            break;
                        case "gettemsale":        //还原暂存订单
                            ret = new BLPosInfo().GetTemSale(lkjjd);
                            break;
                        case "scanrefuseorder":        //扫码：拒绝订单
                            ret = new BLPosInfo().ScanRefuseOrder(lkjjd);
                            break;
                        case "scanrefusegoods":        //扫码：拒绝商品
                            ret = new BLPosInfo().ScanRefuseGoods(lkjjd);
                            break;
                        case "scangetpagelst":        //扫码：获取订单列表(分页)
                            ret = new BLPosInfo().ScanGetPageLst(lkjjd);
                            break;
                        case "scanselectorderlist":        //扫码：查询订单(分页)
                            ret = new BLPosInfo().ScanSelectOrderList(lkjjd);
                            break;
                        case "scanautomaticordering":
                            ret = new BLPosInfo().ScanaAutomaticOrdering(lkjjd);
                            break;
                        case "scangetuntreated":        //扫码：获取为处理的数量(分页)
                            ret = new BLPosInfo().ScanGetUntreated(lkjjd);
                            break;
                        case "scanisoperate":        //扫码：是否可操作权限
                            ret = new BLPosInfo().ScanIsOperate(lkjjd);
                            break;
                        case "compareversions":        //点餐托盘：对比客户端版本
                            ret = new BLPosInfo().CompareVersions(lkjjd);
                            break;
                        case "getjhlst":
                            // The BLSysJh operations are called as static methods, unlike the
                            // other handlers.
                            ret = BLSysJh.GetJhLst(lkjjd);
                            break;
                        case "getjhval":
                            ret = BLSysJh.GetJhValue(lkjjd);
                            break;
                        case "authjh":
                            ret = BLSysJh.AuthJh(lkjjd);
                            break;
                        case "savejh":
                            ret = BLSysJh.SaveJh(lkjjd);
                            break;
                        case "getjhterminal":
                            ret = BLSysJh.GetJhTerminal(lkjjd);
                            break;
                        case "uppeonum":
                            ret = new BLPosInfo().UpdatePeopleNum(lkjjd);
                            break;
                        // When the check passes but the action is unknown, ret keeps its fallback
                        // text and no error object is produced.
                        default:
                            break;
                    }
                }
                else
                {
                    // On a failed check the client receives the serialized BizResult from
                    // ChkRequestData instead of the fallback text.
                    ret = JsonHelp.ToString<BizResult>(br);
                }
            }
            // Every branch reaches this point, so each reply, whether a success, a failure object
            // or the fallback, is logged before it is written.
            Log.WriteDebug(typeof(PubPosSrv), "第4步：ret=" + ret);
            context.Response.Write(ret);
        }

        /// <summary>
        /// Returning false means ASP.NET does not reuse a handler instance for later requests.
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
