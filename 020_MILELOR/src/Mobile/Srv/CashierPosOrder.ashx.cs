/*
 * Receives mobile requests carrying action, json, md5 and key, has BLUitils.ChkRequestData
 * validate them, and routes the data string it returns to one business-layer method chosen by the
 * action name, writing that method's string result back as plain text. The action is first sorted
 * by a marker it contains ("ls_", then "qtrpt_", then "pf_", otherwise the unprefixed set) and
 * then matched exactly in that group's switch. A single returnObj string carries the answer:
 * business results and a validation failure are written to it directly, while unknown actions and
 * exceptions only fill the local Result, which the finally block serializes whenever returnObj is
 * still blank. After the try block the final answer is logged and written.
 */
using System;
using System.Collections.Generic;
using System.Web;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.BLL.Command;

namespace MILELOR.Mobile.Srv
{
    /// <summary>
    /// CashierPosOrder 的摘要说明
    /// </summary>
    public class CashierPosOrder : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            string action = context.Request["action"];
            string json = context.Request["json"];
            string md5 = context.Request["md5"];
            string key = context.Request["key"];
            // Empty means no answer yet; the finally block replaces a null, empty or
            // whitespace-only value with the serialized result, so a business method that returns
            // an empty string also produces the failure Result.
            string returnObj = string.Empty;
            Log.WriteDebug("安卓前端 单据 action:" + action);
            Log.WriteDebug("安卓前端 单据 json:" + json);
            Log.WriteDebug("安卓前端 单据 md5:" + md5);
            Log.WriteDebug("安卓前端 单据 key:" + key);

            // RequestParam bundles the three raw parameters; its Json, Md5 and key are read later
            // by ChkRequestData, and Json again by the catch-block log.
            RequestParam param = new RequestParam();
            param.Json = json;
            param.Md5 = md5;
            param.key = key;

            // Assigned only in the error branches, just before its value is copied into
            // result.sErrCode.
            ErrorCode errCode;

            // Business objects are built on every request even though a request uses at most one;
            // the qtrpt_seljxrb, pf_ and cw_selyyyrpt cases construct their own instead of using
            // these.
            BLAndroidCaiGouUpload BLAndroidCaiGouComming = new BLAndroidCaiGouUpload();
            BLAndroidCaiGouGuanLi BLAndroidCaiGouGuanLi = new BLAndroidCaiGouGuanLi();
            BLAndroidCaiGouReport BLAndroidCaiGouReport = new BLAndroidCaiGouReport();
            BLAndroidQianTaiSaleReport blqt = new BLAndroidQianTaiSaleReport();
            BLAndroidLianSuoUpload BLLianSuo = new BLAndroidLianSuoUpload();
            BLAndroidLianSuoGuanLi BLLianSuoGuanli = new BLAndroidLianSuoGuanLi();
            BLAndroidLianSuoReport BLLianSuoReport = new BLAndroidLianSuoReport();
            BLStock BLStock = new BLStock();
            // Starts as a failure; it reaches the client only when no branch set returnObj,
            // carrying the error code and message filled in by an unknown-action default or by the
            // catch block.
            Result result = new Result();
            result.bResult = false;
            try
            {
                // On success bResult is true and oResult holds the data string the business
                // methods receive; on failure this Result is sent back to the client as it stands.
                Result retUnCodeJson = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);
                if (retUnCodeJson.bResult == true)
                {
                    // If oResult is null, ToString throws and the catch reports the request with
                    // the JsonParse code.
                    string dataJson = retUnCodeJson.oResult.ToString();
                    // The validated payload is logged at debug level before dispatch, in addition
                    // to the raw json logged above.
                    Log.WriteDebug(typeof(CashierPosOrder), "CashierPosOrder:" + dataJson);
                    // IndexOf > -1 finds the marker anywhere in the action, ignoring case, not
                    // only at its start, and the groups are tried in order, so an action
                    // containing both "ls_" and "pf_" is handled by this group. For example
                    // "QTRPT_SelQtSaleSum" contains no "ls_", so the second group takes it. A null
                    // action throws here and ends in the catch with the JsonParse code.
                    if (action.IndexOf("ls_", StringComparison.OrdinalIgnoreCase) > -1)
                    {
                        // Lowercasing and trimming make the match case-insensitive and blind to
                        // surrounding spaces; for example " LS_BN " becomes "ls_bn" and selects
                        // BnAdd.
                        switch (action.ToLower().Trim())
                        {
                            case "ls_bn":
                                // Upload actions deserialize the whole payload into a list of
                                // records before calling the matching Add method; if ToObject
                                // throws on a payload of the wrong shape, the catch reports it
                                // with the JsonParse code.
                                List<bnHXUpdata> bnModel = JsonHelp.ToObject<List<bnHXUpdata>>(dataJson);
                                returnObj = BLLianSuo.BnAdd(bnModel);
                                break;
                            case "ls_mi":
                                List<miHXUpdata> miModel = JsonHelp.ToObject<List<miHXUpdata>>(dataJson);
                                returnObj = BLLianSuo.MiAdd(miModel);
                                break;
                            case "ls_mo":
                                List<moHXUpdata> moModel = JsonHelp.ToObject<List<moHXUpdata>>(dataJson);
                                returnObj = BLLianSuo.MoAdd(moModel);
                                break;
                            case "ls_ic":
                                List<icHXUpdata> icModel = JsonHelp.ToObject<List<icHXUpdata>>(dataJson);
                                returnObj = BLLianSuo.IcAdd(icModel);
                                break;
                            case "ls_fh":
                                List<fhHXUpdata> fhModel = JsonHelp.ToObject<List<fhHXUpdata>>(dataJson);
                                returnObj = BLLianSuo.FhAdd(fhModel);
                                break;
                            // Query actions pass the payload string on unchanged and leave its
                            // parsing to the business method.
                            case "ls_selbn":
                                returnObj = BLLianSuoGuanli.SelectBnPrice(dataJson);
                                break;
                            case "ls_selmo":
                                returnObj = BLLianSuoGuanli.SelectMoPrice(dataJson);
                                break;
                            case "ls_selic":
                                returnObj = BLLianSuoGuanli.SelectIcPrice(dataJson);
                                break;
                            case "ls_selbnmaster":
                                returnObj = BLLianSuoGuanli.SelectBnMaster(dataJson);
                                break;
                            case "ls_selbndetail":
                                returnObj = BLLianSuoGuanli.SelectBnDetail(dataJson);
                                break;
                            case "ls_selmomaster":
                                returnObj = BLLianSuoGuanli.SelectMoMaster(dataJson);
                                break;
                            case "ls_selmodetail":
                                returnObj = BLLianSuoGuanli.SelectMoDetail(dataJson);
                                break;
                            case "ls_selmimaster":
                                returnObj = BLLianSuoGuanli.SelectMiMaster(dataJson);
                                break;
                            case "ls_selmidetail":
                                returnObj = BLLianSuoGuanli.SelectMiDetail(dataJson);
                                break;
                            case "ls_selicmaster":
                                returnObj = BLLianSuoGuanli.SelectIcMaster(dataJson);
                                break;
                            case "ls_selicdetail":
                                returnObj = BLLianSuoGuanli.SelectIcDetail(dataJson);
                                break;
                            // Report actions in this group go to BLLianSuoReport; each name maps
                            // to one method, so adding a report means adding both a case here and
                            // the method it calls.
                            case "ls_selrkdetail":
                                returnObj = BLLianSuoReport.SelLianSuoDetailReport_RuKu(dataJson);
                                break;
                            case "ls_selckdetail":
                                returnObj = BLLianSuoReport.SelLianSuoDetailReport_ChuKu(dataJson);
                                break;
                            case "ls_selrkitemsumrpt":
                                returnObj = BLLianSuoReport.SelLianSuoRukuSumReport_Item(dataJson);
                                break;
                            case "ls_selrkclssumrpt":
                                returnObj = BLLianSuoReport.SelLianSuoRukuSumReport_Cls(dataJson);
                                break;
                            case "ls_selckitemsumrpt":
                                returnObj = BLLianSuoReport.SelLianSuoChuKuSumReport_Item(dataJson);
                                break;
                            case "ls_selckclssumrpt":
                                returnObj = BLLianSuoReport.SelLianSuoChuKuSumReport_Cls(dataJson);
                                break;
                            case "ls_selcksupsumrpt":
                                returnObj = BLLianSuoReport.SelLianSuoChuKuSumReport_Sup(dataJson);
                                break;
                            case "ls_selckjgsumrpt":
                                returnObj = BLLianSuoReport.SelLianSuoChuKuSumReport_Jg(dataJson);
                                break;
                            case "ls_selckywysumrpt":
                                returnObj = BLLianSuoReport.SelLianSuoChuKuSumReport_Ywy(dataJson);
                                break;
                            case "ls_selyhdetailrpt":
                                returnObj = BLLianSuoReport.SelLianSuoYaoHuoDetailReport(dataJson);
                                break;
                            case "ls_selzpdetailrpt":
                                returnObj = BLLianSuoReport.SelLianSuoZPDetailReport(dataJson);
                                break;
                            case "ls_selzpjgsumrpt":
                                returnObj = BLLianSuoReport.SelLianSuoZPSumReport_JG(dataJson);
                                break;
                            case "ls_selyhsumrpt":
                                returnObj = BLLianSuoReport.SelLianSuoYaoHuoSumReport(dataJson);
                                break;
                            // Leaves returnObj empty so the finally block sends result, now
                            // holding the InterfaceSetParam code and this message.
                            default:
                                errCode = ErrorCode.InterfaceSetParam;
                                result.sErrCode = UtilityHandler.ToStringEx((int)errCode);
                                result.errMsg = "云帆单据接口提醒接口命令错误-1";
                                break;
                        }
                    }
                    else if (action.IndexOf("qtrpt_", StringComparison.OrdinalIgnoreCase) > -1)
                    {
                        // Reached only when the action contains "qtrpt_" but not "ls_"; the exact
                        // name is matched after lowercasing and trimming, as in the group above.
                        switch (action.ToLower().Trim())
                        {
                            case "qtrpt_seljxrb":
                                // This case builds its own BLQianTaiReport, while the other cases
                                // in this group share blqt.
                                returnObj = new BLQianTaiReport().SelectJinXiaoReport(dataJson);
                                break;
                            case "qtrpt_selqtsaledetail":
                                returnObj = blqt.SelQianTaiSale(dataJson);
                                break;
                            case "qtrpt_selqtsalesum":
                                returnObj = blqt.SelQianTaiSaleSum(dataJson);
                                break;
                            case "qtrpt_selqtpaydetail":
                                returnObj = blqt.SelQianTaiPay(dataJson);
                                break;
                            case "qtrpt_selqtrpayitem":
                                returnObj = blqt.QianTaiPayDailyReport_Item(dataJson);
                                break;
                            case "qtrpt_selqtrpaydailybranch":
                                returnObj = blqt.QianTaiPayDailyReport(dataJson);
                                break;
                            case "qtrpt_selsyritem":
                                returnObj = blqt.QianTaiShouYinReport_Item(dataJson);
                                break;
                            case "qtrpt_selsyrsy":
                                returnObj = blqt.QianTaiShouYinReport_SY(dataJson);
                                break;
                            case "qtrpt_selsyrjh":
                                returnObj = blqt.QianTaiShouYinReport_JH(dataJson);
                                break;
                            case "qtrpt_selsyitemsum":
                                returnObj = blqt.QianTaiShouYinSumReport_ItemSum(dataJson);
                                break;
                            case "qtrpt_selsysysum":
                                returnObj = blqt.QianTaiShouYinSumReport_SYSum(dataJson);
                                break;
                            case "qtrpt_selsyjhsum":
                                returnObj = blqt.QianTaiShouYinSumReport_JHSum(dataJson);
                                break;
                            case "qtrpt_selqtsumrpt":
                                returnObj = blqt.SelQianTaiSaleSumReport(dataJson);
                                break;
                            case "qtrpt_salesumbranch":
                                returnObj = blqt.QianTaiSaleSumReport_Branch(dataJson);
                                break;
                            // Same handling as the ls_ default: the InterfaceSetParam code and a
                            // message go into result, and returnObj stays empty.
                            default:
                                errCode = ErrorCode.InterfaceSetParam;
                                result.sErrCode = UtilityHandler.ToStringEx((int)errCode);
                                result.errMsg = "前台单据接口提醒接口命令错误2";
                                break;
                        }
                    }
                    else if (action.IndexOf("pf_", StringComparison.OrdinalIgnoreCase) > -1)
                    {
                        // Only two exact names are accepted here; both create a new
                        // BLAndroidPiFaReport for the call.
                        switch (action.ToLower().Trim())
                        {
                            case "pf_sumrpt":
                                returnObj = new BLAndroidPiFaReport().SelPiFaSumReport(dataJson);
                                break;
                            case "pf_sumrpt_item":
                                returnObj = new BLAndroidPiFaReport().SelPiFaSumReport_Item(dataJson);
                                break;
                            // Uses the same code and message text as the qtrpt_ default, so the
                            // response alone does not show which group rejected the action.
                            default:
                                errCode = ErrorCode.InterfaceSetParam;
                                result.sErrCode = UtilityHandler.ToStringEx((int)errCode);
                                result.errMsg = "前台单据接口提醒接口命令错误2";
                                break;
                        }
                    }
                    else
                    {
                        // Actions with none of the three markers land here, including the "cg_"
                        // and "cw_" names, which are therefore matched only in this switch.
                        switch (action.ToLower().Trim())
                        {
                            // Stock queries go to BLStock; selstockss, selstock, selstocksum and
                            // selsssum each call a different method.
                            case "selstockss":
                                returnObj = BLStock.SelectStock(dataJson);
                                break;
                            case "selstock":
                                Log.WriteDebug(typeof(BLPosInfo), "selstock:" + dataJson);
                                returnObj = BLStock.SelStockList(dataJson);
                                break;
                            case "selstocksum":
                                returnObj = BLStock.SelectStockSum(dataJson);
                                break;
                            case "selsssum":
                                returnObj = BLStock.SelShiShiStockList(dataJson);
                                break;
                            // Like the ls_ uploads, po, pi and ro deserialize the payload into a
                            // list of records and pass it to the matching Add method.
                            case "po":
                                List<poHXUpdata> poModel = JsonHelp.ToObject<List<poHXUpdata>>(dataJson);
                                returnObj = BLAndroidCaiGouComming.PoAdd(poModel);
                                break;
                            case "pi":
                                List<piHXUpdata> piModel = JsonHelp.ToObject<List<piHXUpdata>>(dataJson);
                                returnObj = BLAndroidCaiGouComming.PiAdd(piModel);
                                break;
                            case "ro":
                                List<roHXUpdata> roModel = JsonHelp.ToObject<List<roHXUpdata>>(dataJson);
                                returnObj = BLAndroidCaiGouComming.RoAdd(roModel);
                                break;
                            case "selpo":
                                returnObj = BLAndroidCaiGouGuanLi.SelectPoPrice(dataJson);
                                break;
                            case "selpi":
                                returnObj = BLAndroidCaiGouGuanLi.SelectPiPrice(dataJson);
                                break;
                            case "selro":
                                returnObj = BLAndroidCaiGouGuanLi.SelectRoPrice(dataJson);
                                break;
                            case "selpomaster":
                                returnObj = BLAndroidCaiGouGuanLi.SelectPoMaster(dataJson);
                                break;
                            case "selpodetail":
                                returnObj = BLAndroidCaiGouGuanLi.SelectPoDetail(dataJson);
                                break;
                            case "selpimaster":
                                returnObj = BLAndroidCaiGouGuanLi.SelectPiMaster(dataJson);
                                break;
                            case "selpidetail":
                                returnObj = BLAndroidCaiGouGuanLi.SelectPiDetail(dataJson);
                                break;
                            case "selromaster":
                                returnObj = BLAndroidCaiGouGuanLi.SelectRoMaster(dataJson);
                                break;
                            case "selrodetail":
                                returnObj = BLAndroidCaiGouGuanLi.SelectRoDetail(dataJson);
                                break;
                            case "cg_seldetail":
                                returnObj = BLAndroidCaiGouReport.SelCaiGouDetailReport(dataJson);
                                break;
                            case "cg_selnodetail":
                                returnObj = BLAndroidCaiGouReport.SelCaiGouDetailNotApproveReport(dataJson);
                                break;
                            case "cg_seljgsumrpt":
                                returnObj = BLAndroidCaiGouReport.SelCaiGouSumReport_JG(dataJson);
                                break;
                            case "cg_selitemsumrpt":
                                returnObj = BLAndroidCaiGouReport.SelCaiGouSumReport_Item(dataJson);
                                break;
                            case "cg_selsupsumrpt":
                                returnObj = BLAndroidCaiGouReport.SelCaiGouSumReport_Sup(dataJson);
                                break;
                            case "cg_sellsjjrpt":
                                returnObj = BLAndroidCaiGouReport.SelCaiGouReport_LiShiJinJia(dataJson);
                                break;
                            case "cg_selrjgdetail":
                                returnObj = BLAndroidCaiGouReport.SelCaiGouRiReport_JG(dataJson);
                                break;
                            case "cg_selritemrpt":
                                returnObj = BLAndroidCaiGouReport.SelCaiGouRiReport_Item(dataJson);
                                break;
                            case "cg_selrsuprpt":
                                returnObj = BLAndroidCaiGouReport.SelCaiGouRiReport_Sup(dataJson);
                                break;
                            case "cw_selyyyrpt":
                                returnObj = new BLAndroidCaiWuReport().SelYYYRoyaltySumReport(dataJson);
                                break;
                            // Unlike the other defaults, this sets only errMsg, so sErrCode keeps
                            // whatever value a new Result starts with.
                            default:
                                result.errMsg = "云帆单据接口提醒接口命令错误3";
                                break;
                        }
                    }
                }
                else
                {
                    // Validation failed: the validation Result itself is serialized, so its own
                    // bResult, code and message reach the client and the handler's result is not
                    // used.
                    returnObj = JsonHelp.ToString(retUnCodeJson);
                }
            }
            catch (Exception err)
            {
                // Any exception from validation, deserialization or a business call lands here and
                // is reported with the JsonParse code whatever its cause. Since every case assigns
                // returnObj only as its last step, an exception leaves returnObj empty and the
                // finally block serializes result.
                Log.WriteLog(typeof(CashierPosOrder), err);
                errCode = ErrorCode.JsonParse;
                // The raw json parameter is logged after the exception so the failing payload can
                // be matched to it.
                Log.WriteLog(typeof(CashierPosOrder), param.Json);
                result.sErrCode = UtilityHandler.ToStringEx((int)errCode);
            }
            finally
            {
                // Runs after success and failure alike, so a blank returnObj is replaced by the
                // serialized result before the response is written.
                if (string.IsNullOrWhiteSpace(returnObj))
                {
                    returnObj = JsonHelp.ToString(result);
                }
            }
			// The final answer is logged once here, whichever path produced it.
			Log.WriteDebug(typeof(CashierPosOrder), "安卓统一返回：" + returnObj);
            context.Response.Write(returnObj);
        }

        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for each request, so no
        /// handler state carries over between requests.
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
