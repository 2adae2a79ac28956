/*
 * Handles member-related HTTP requests. It reads action, json, md5 and key from the request,
 * validates the payload, then dispatches on the action to a business-logic call and writes its
 * string result back as plain text. Validation runs before any dispatch, so a payload that fails
 * the check never reaches a business method, and the validation Result itself is serialized and
 * returned. An unrecognized action reuses that same Result object, marked as failed, so every path
 * ends with one string in strResult.
 */
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.BLL.Command;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Web;

namespace MILELOR.Cloud.Services
{
    public class VipInfo : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";

            // action may be null here. It is normalized later with a null-coalesce, ToLower and
            // Trim, so "  SEL " matches "sel".
            string action = context.Request["action"];

            string json = context.Request["json"];
            string md5 = context.Request["md5"];
            string key = context.Request["key"];
            string strResult = string.Empty;
            Log.WriteDebug("action:" + action);
            Log.WriteDebug("json:" + json);
            Log.WriteDebug("md5:" + md5);
            // The key is masked in the log: a missing or empty key logs as an empty string, and
            // any other value logs as "***".
            Log.WriteDebug("key:" + (string.IsNullOrEmpty(key) ? string.Empty : "***"));

            RequestParam RevInfo = new RequestParam();
            RevInfo.Json = json;
            RevInfo.Md5 = md5;
            RevInfo.key = key;

            BLVipInfo vipInfo = new BLVipInfo();
            BLQianTaiGift giftInfo = new BLQianTaiGift();
            BLHuiYuanReport HYBLL = new BLHuiYuanReport();

            // When the check succeeds, oResult carries the data string that most actions consume.
            // When it fails, the else branch serializes this Result object and returns it.
            Result chkResult = BLUitils.ChkRequestData(RevInfo.Json, RevInfo.Md5, RevInfo.key);
            if (chkResult.bResult)   //数据有效性验证
            {
                string jsondata = chkResult.oResult.ToString();
                Log.WriteDebug(typeof(BLPosInfo), "NewVipInfo:" + jsondata);
                // A null action becomes an empty string and falls through to the default branch.
                switch ((action ?? string.Empty).ToLower().Trim())
                {
                    case "new":
                        strResult = vipInfo.New(jsondata);
                        break;
                    case "update":
                        strResult = vipInfo.Update(jsondata);
                        break;
                    case "sel":
                        // Some calls take the request key along with the validated data; others
                        // take only the data.
                        strResult = vipInfo.SelectVipInfo(jsondata,key);
                        break;
                    case "selvipall":
                        strResult = vipInfo.SelectVipList(jsondata);
                        break;
                    case "selviptype":
                        strResult = vipInfo.SelectVipTypeList(jsondata);
                        break;
                    case "getvipno": //获得会员卡号
                        // Unlike the other actions, this case and "getjh" build a fresh
                        // RequestParam from the raw json, md5 and key instead of passing the
                        // validated jsondata. The called method therefore receives the original
                        // request fields.
                        RequestParam rp1 = new RequestParam();
                        rp1.Json = json;
                        rp1.key = key;
                        rp1.Md5 = md5;
                        strResult = BLUitils.GetSheetNO(rp1);
                        break;
                    case "getjh":  
                        RequestParam rp2 = new RequestParam();
                        rp2.Json = json;
                        rp2.key = key;
                        rp2.Md5 = md5;
                        strResult = BLUitils.GetJhNo(rp2);
                        break;
                    case "getgiftlst":
                        strResult = giftInfo.GetExchangeLst(jsondata);
                        break;
                    case "scoreexchange":
                        strResult = giftInfo.SaveScoreExchange(jsondata,key);
                        break;
                    case "getvipsaleflow":
                        strResult = giftInfo.SelectVipSaleFlow(jsondata);
                        break;
                    case "viprecharge":
                        strResult = vipInfo.Viprecharge(jsondata);
                        break;
                    case "getvipsheet":
                        strResult = vipInfo.VipSaleSheet(jsondata, key);
                        break;
                    case "getvipsheetandgive":
                        strResult = vipInfo.VipSaleSheetAndCheckGive(jsondata, key);
                        break;
                    case "getvipsalemsg":
                        strResult = new BLQianTaiPrint().VipSaleMsg(jsondata, key);
                        break;
                    case "getvipnopay":
                        strResult = vipInfo.VipNoPaySale(jsondata);
                        break;
                    case "getvippwd":             //验证会员密码
                        strResult = vipInfo.VipPwdYZ(jsondata,key);
                        break;
                    case "getvipjf":             //获得会员积分
                        strResult = giftInfo.GetVipJf(jsondata);
                        break;
                    case "vipfullcoupon":             //获得会员全额抵用券
                        strResult = vipInfo.VipFullCoupon(jsondata);
                        break;
                      case "selvipstored":             //会员储值统计
                        strResult = HYBLL.SelVipStoredReport(jsondata);
                        break;
                    default:
                        // A payload that passed validation is turned into a failure here. bResult
                        // is cleared, an error message is set, and the PAR_MAPRO_ERROR enum value
                        // is stored as its integer in string form.
                        chkResult.bResult = false;
                        chkResult.errMsg = "会员单据接口提醒接口命令错误2";
                        ErrorCode code = ErrorCode.PAR_MAPRO_ERROR;
                        chkResult.sErrCode = UtilityHandler.ToStringEx((int)code);
                        strResult = JsonHelp.ToString(chkResult);
                        break;
                }
            }
            else
            {
                strResult = JsonHelp.ToString(chkResult);
            }

            // Exactly one write happens per request, whichever branch produced strResult.
            context.Response.Write(strResult);
        }

        public bool IsReusable
        {
            get
            {
                // Returning false tells ASP.NET not to keep this instance for later requests. All
                // per-request state already lives in locals of ProcessRequest.
                return false;
            }
        }
    }
}
