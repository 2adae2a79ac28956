/*
 * Checks a signed request and passes its action to gift voucher calls on BLQianTaiGift or to VIP
 * calls on BLVipInfo, then writes back the returned JSON string. It follows the order handler's
 * pattern: ChkRequestData must succeed before its oResult is passed on as Data, and a failed check
 * is returned as its own serialized Result. The local res becomes the reply whenever rs is still
 * blank after dispatch. The final reply is logged before it is written.
 */
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.BLL.Command;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Web;

namespace MILELOR.Mobile.Srv
{
    public class CashierGift : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";

            //执行的程序编码
            string action = context.Request["action"];
            string json = context.Request["json"];
            string md5 = context.Request["md5"];
            string key = context.Request["key"];
            string rs = string.Empty;
            Log.WriteDebug("用于安卓等前端统一收银系统管理- 礼券 action:" + action);

            RequestParam requestParam = new RequestParam();
            requestParam.Json = json;
            requestParam.Md5 = md5;
            requestParam.key = key;
            ErrorCode errorCode;
            // qianTaiGift is created on every request, before the check, while BLVipInfo is
            // created only after the check passes.
            BLQianTaiGift qianTaiGift = new BLQianTaiGift();
            Result res = new Result();
            res.bResult = false;
            try
            {
                Result result = BLUitils.ChkRequestData(requestParam.Json, requestParam.Md5, requestParam.key);
                if (result.bResult)
                {
                    string Data = result.oResult.ToString();
                    Log.WriteDebug(typeof(CashierGift), "礼券CashierGift:" + Data);
                    BLVipInfo vipInfo = new BLVipInfo();
                    // The action is null-guarded, lowercased and trimmed once here, so "SelectLQ "
                    // matches "selectlq" and a missing action reaches the default case.
                    switch ((action ?? string.Empty).ToLower().Trim())
                    {
                        case "tglqsale":
                            rs = qianTaiGift.TGLqSale(Data);
                            break;
                        case "lqsale":
                            rs = qianTaiGift.LqSale(Data);
                            break;
                        case "lquserverify":
                            rs = qianTaiGift.LqUseVerify(Data);
                            break;
                        case "selectlq":
                            rs = qianTaiGift.SelectLq(Data);
                            break;
                        case "selecttglq":
                            rs = qianTaiGift.SelectTGLq(Data);
                            break;
                        case "sellqnew":
                            rs = qianTaiGift.SelectLq_new(Data);
                            break;
                        case "vipfullcouponall":
                            rs = vipInfo.VipFullCouponList(Data);
                            break;
                        case "vipfullcoupon":
                            rs = vipInfo.VipFullCoupon(Data);
                            break;
                        case "vipbenefits":
                            rs = vipInfo.VipBenefits(Data);
                            break;
                        // An unknown command leaves rs empty and fills res with the command error
                        // code and message, which the finally block then sends.
                        default:
                            errorCode = ErrorCode.ERR_COMMAND;
                            res.sErrCode = UtilityHandler.ToStringEx((int)errorCode);
                            res.errMsg = "统一收银-礼券接口提醒接口命令错误";
                            break;
                    }
                }
                else
                {
                    rs = JsonHelp.ToString(result);
                }

            }
            catch (Exception err)
            {
                // The exception and the raw json are logged. The reply becomes res with the
                // ERR_ORACLE code and no message.
                Log.WriteLog(typeof(CashierGift), err);
                errorCode = ErrorCode.ERR_ORACLE;
                Log.WriteLog(typeof(CashierGift), requestParam.Json);
                res.sErrCode = UtilityHandler.ToStringEx((int)errorCode);
            }
            finally
            {
                // This also replaces a null, empty or whitespace string returned by a business
                // call with the serialized res.
                if (string.IsNullOrWhiteSpace(rs))
                {
                    rs = JsonHelp.ToString(res);
                }
            }

            // Every reply, including error replies, is written to the debug log before it is sent.
            Log.WriteDebug(typeof(CashierGift), "安卓统一礼券返回：" + rs);
            context.Response.Write(rs);
        }

        public bool IsReusable
        {
            get { return false; }
        }
    }
}
