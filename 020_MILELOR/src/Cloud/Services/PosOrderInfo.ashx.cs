/*
 * Checks a signed request and passes its action to one of several business objects, then writes
 * back the JSON string that call returns. The json, md5 and key values go through
 * BLUitils.ChkRequestData first. Only when the check reports success is its oResult turned into
 * the Data string that every business method receives. The action is lowercased and sorted by the
 * prefixes "qt_", "pf_" and "gyl_" into small switches, with all other commands in one large
 * switch. The local Result res is the fallback reply: the finally block serializes it whenever no
 * call produced a non-blank string.
 */
using System;
using System.Web;
using MILELOR.Utility;
using MILELOR.Cloud.Services;
using MILELOR.Mobile.Model;
using MILELOR.Mobile.BLL.Command;
using MILELOR.Mobile.BLL;

namespace MILELOR.Cloud.Services
{
    public class PosOrderInfo : IHttpHandler
    {

        public void ProcessRequest (HttpContext context) {
            context.Response.ContentType = "text/plain";
            string action = context.Request["action"];
            string json = context.Request["json"];
            string md5 = context.Request["md5"];
            string key = context.Request["key"];

            // rs is the only value written to the response. It stays empty on every path that
            // neither reaches a business call nor fails the check, and the finally block tests for
            // exactly that.
            string rs = string.Empty;
            Log.WriteDebug("PosOrderInfo action:" + action);
            Log.WriteDebug("PosOrderInfo json:" + json);
            Log.WriteDebug("PosOrderInfo md5:" + md5);
            Log.WriteDebug("PosOrderInfo key:" + key);

            // The raw request values are wrapped once, so the same RequestParam feeds both the
            // check call and the exception log.
            RequestParam requestParam = new RequestParam();
            requestParam.Json = json;
            requestParam.Md5 = md5;
            requestParam.key = key;

            // errorCode is assigned just before it is cast to int for res.sErrCode, in each
            // default branch and in the catch block, and is not read anywhere else.
            ErrorCode errorCode;
            #region 各模块引用实例化
            // These business objects are created on every request, before the check, whether or
            // not the action needs them. BLAndroidCuXiao, BLQianTaiPrint, BLPiFaXiaoShouUpload,
            // BLCaiWu and BLStockUpload are instead created inline in the cases that use them.
            BLPosOrderInfo bLPosInfo = new BLPosOrderInfo();
            BLLianSuoGuanLi bLLs = new BLLianSuoGuanLi();
            BLPiFaXiaoShou bLPf = new BLPiFaXiaoShou();
            BLCaiGouGuanLi bLCgl = new BLCaiGouGuanLi();
            BLGYLCaiGouGuanLi bLGyl = new BLGYLCaiGouGuanLi();
            BLQianTaiDingHuo bLQt = new BLQianTaiDingHuo();
            BLStock bLStock = new BLStock();
            #endregion

            // res is the error reply. bResult is set false here and never changed; sErrCode and
            // errMsg are filled in by whichever branch fails.
            Result res = new Result();
            res.bResult = false;
            try
            {
                // The check result decides everything that follows. On success its oResult holds
                // the payload passed on as Data. On failure the check's own Result goes back to
                // the client instead of res.
                Result result = BLUitils.ChkRequestData(requestParam.Json, requestParam.Md5, requestParam.key);
                if (result.bResult)
                {
                    // oResult is converted with ToString, so every business method below is called
                    // with a string payload rather than the object itself.
                    string Data = result.oResult.ToString();

                    // Lowercasing once here lets the prefix tests match mixed-case commands, and
                    // the null guard sends a missing action to the final switch's default instead
                    // of throwing. Example: "QT_Print " becomes "qt_print ", IndexOf("qt_")
                    // returns 0, and the trimmed switch value "qt_print" reaches SetPrintReprint.
                    action = (action ?? string.Empty).ToLower();
                    // IndexOf finds the prefix anywhere in the string, not only at the start. The
                    // branches are tested in the order qt_, pf_, gyl_, so a name containing more
                    // than one prefix goes to the first match.
                    if (action.IndexOf("qt_") > -1)
                    {
                        // Trim applies only to the switch value, so surrounding spaces do not
                        // affect the prefix test. The repeated ToLower changes nothing because the
                        // action is already lowercase.
                        switch (action.ToLower().Trim())
                        {
                            case "qt_selsalesum":
                                rs = bLPosInfo.SelQianTaiSaleSumReport_Item(Data);
                                break;
                            case "qt_selzkmaster":
                                rs = new BLAndroidCuXiao().SelZKMasterList(Data);
                                break;
                            case "qt_selzkdetail":
                                rs = new BLAndroidCuXiao().SelZKDetailList(Data);
                                break;
                            case "qt_selzkdetailbarcode":
                                rs = new BLAndroidCuXiao().SelZKDetailBarcodeList(Data);
                                break;
                            case "qt_print":
                                rs = new BLQianTaiPrint().SetPrintReprint(Data);
                                break;
                            // Each switch has its own numbered message (1 to 3 here, 4 for the
                            // final switch), so the reply shows which switch rejected the command.
                            // rs stays empty, so the finally block sends res.
                            default:
                                errorCode = ErrorCode.ERR_COMMAND;
                                res.sErrCode = UtilityHandler.ToStringEx((int)errorCode);
                                res.errMsg = "前台单据接口提醒接口命令错误1";
                                break;
                        }
                    }
                    else if (action.IndexOf("pf_") > -1)
                    {
                        switch (action.ToLower().Trim())
                        {
                            case "pf_check_cust_creditamt":
                                rs = bLPf.CheckCustCreditamt(Data);
                                break;
                            case "pf_cust_mot_sale":
                                rs = bLPf.SelectPfCustNotSale(Data);
                                break;
                            default:
                                errorCode = ErrorCode.ERR_COMMAND;
                                res.sErrCode = UtilityHandler.ToStringEx((int)errorCode);
                                res.errMsg = "前台单据接口提醒接口命令错误2";
                                break;
                        }
                    }
                    else if (action.IndexOf("gyl_") > -1)
                    {
                        switch (action.ToLower().Trim())
                        {
                            case "gyl_selpemaster":
                                rs = bLGyl.SelectPeMaster(Data);
                                break;
                            case "gyl_selpedetail":
                                rs = bLGyl.SelectPeDetail(Data);
                                break;
                            default:
                                errorCode = ErrorCode.ERR_COMMAND;
                                res.sErrCode = UtilityHandler.ToStringEx((int)errorCode);
                                res.errMsg = "前台单据接口提醒接口命令错误3";
                                break;
                        }
                    }
                    else
                    {
                        // Commands with none of the three prefixes land here. The region labels
                        // are only for reading: the pc region, for example, also sends the ss, so
                        // and ri master and detail queries to bLPf and the order-lock commands to
                        // bLPosInfo.
                        switch (action.ToLower().Trim())
                        {
                            #region qt
                            // The qt region uses two objects. The pos master, sale, update and
                            // return commands go to bLQt, while the amount, approve, pick,
                            // signature and exec commands go to bLPosInfo.
                            case "selposmst":
                                rs = bLQt.SelectPosMaster(Data);
                                break;
                            case "selposdet":
                                rs = bLQt.SelectPosSale(Data);
                                break;
                            case "uppos":
                                rs = bLQt.UpdatePos(Data);
                                break;
                            case "selpossale":
                                rs = bLQt.SelectPosSaleFlow(Data);
                                break;
                            case "selretsale":
                                rs = bLQt.SelectRetPosSaleFlow(Data);
                                break;
                            case "execret":
                                rs = bLQt.ExecSaleRetflow(Data);
                                break;
                            case "selposamt":
                                rs = bLPosInfo.SelectPosAmt(Data);
                                break;
                            case "approvesheet":
                                rs = bLPosInfo.ApproveSheet(Data);
                                break;
                            case "apprsheetall":
                                rs = bLPosInfo.ApproveSheetAll(Data);
                                break;
                            case "picksheet":
                                rs = bLPosInfo.PickSheet(Data);
                                break;
                            case "selsignature":
                                rs = bLPosInfo.SelSignature(Data);
                                break;
                            case "execsheetall":
                                rs = bLPosInfo.ExecSheetAll(Data);
                                break;
                            #endregion

                            #region pd
                            case "selpdmaster":
                                rs = bLPosInfo.SelectPdMaster(Data);
                                break;
                            case "selpddetail":
                                rs = bLPosInfo.SelectPdDetail(Data);
                                break;
                            #endregion

                            #region cx--卡包管理/联动管理

                            // Both commands in the cx region go through bLPosInfo.
                            case "selsale":
                                rs = bLPosInfo.SelectSale(Data);
                                break;
                            case "selcustprice":
                                rs = bLPosInfo.SelectCustPrice(Data);
                                break;
                            #endregion
                            #region ls
                            // The ls region is served entirely by bLLs. The combined
                            // master-and-detail queries and the separate master or detail queries
                            // are distinct commands, each with its own case.
                            case "selbn":
                                rs = bLLs.SelectBnMasterAndDetail(Data);
                                break;
                            case "selmo":
                                rs = bLLs.SelectMoMasterAndDetail(Data);
                                break;
                            case "selic":
                                rs = bLLs.SelectIcPrice(Data);
                                break;
                            case "selicprice":
                                rs = bLLs.SelectZpMasterAndDetail(Data);
                                break;
                            case "selbnmaster":
                                rs = bLLs.SelectBnMaster(Data);
                                break;
                            case "selbndetail":
                                rs = bLLs.SelectBnDetail(Data);
                                break;
                            case "selmomaster":
                                rs = bLLs.SelectMoMaster(Data);
                                break;
                            case "selmodetail":
                                rs = bLLs.SelectMoDetail(Data);
                                break;
                            case "selmimaster":
                                rs = bLLs.SelectMiMaster(Data);
                                break;
                            case "selmidetail":
                                rs = bLLs.SelectMiDetail(Data);
                                break;
                            case "selicmaster":
                                rs = bLLs.SelectIcMaster(Data);
                                break;
                            case "selicdetail":
                                rs = bLLs.SelectIcDetail(Data);
                                break;
                            case "seltqmaster":
                                rs = bLLs.SelectTQMaster(Data);
                                break;
                            case "seltqdetail":
                                rs = bLLs.SelectTQDetail(Data);
                                break;
                            case "selbtmaster":
                                rs = bLLs.SelectBTMaster(Data);
                                break;
                            case "selbtdetail":
                                rs = bLLs.SelectBTDetail(Data);
                                break;
                            #endregion
                            #region pf
                            case "selss":
                                rs = bLPf.SelectSsMasterAndDetail(Data);
                                break;
                            case "selso":
                                rs = bLPf.SelectSoMasterAndDetail(Data);
                                break;
                            case "selri":
                                rs = bLPf.SelectRiMasterAndDetail(Data);
                                break;
                            // sojs is the only case in the pf region that builds its own
                            // BLPiFaXiaoShouUpload, and it logs the full Data text first, so every
                            // such payload appears in the debug log.
                            case "sojs":
                                Log.WriteDebug(typeof(PosOrderInfo), "批发销售单据快速结算:" + Data);
                                rs = new BLPiFaXiaoShouUpload().SoQuickSet(Data);
                                break;
                            #endregion
                            #region pc
                            // From here to the end of the switch, cases forward Data to bLCgl,
                            // bLPf, bLPosInfo, BLCaiWu, bLStock or BLStockUpload and keep the
                            // returned string unchanged.
                            case "selpo":
                                rs = bLCgl.SelectPoMasterAndDetail(Data);
                                break;
                            case "selpi":
                                rs = bLCgl.SelectPiMasterAndDetail(Data);
                                break;
                            case "selro":
                                rs = bLCgl.SelectRoMasterAndDetail(Data);
                                break;
                            case "selssmaster":
                                rs = bLPf.SelectSsMaster(Data);
                                break;
                            case "selssdetail":
                                rs = bLPf.SelectSsDetail(Data);
                                break;
                            case "selsomaster":
                                rs = bLPf.SelectSoMaster(Data);
                                break;
                            case "selsodetail":
                                rs = bLPf.SelectSoDetail(Data);
                                break;
                            case "selrimaster":
                                rs = bLPf.SelectRiMaster(Data);
                                break;
                            case "selridetail":
                                rs = bLPf.SelectRiDetail(Data);
                                break;
                            case "selsalegive":
                                rs = bLPf.SelectSaleGive(Data);
                                break;
                            case "selpomaster":
                                rs = bLCgl.SelectPoMaster(Data);
                                break;
                            case "selpodetail":
                                rs = bLCgl.SelectPoDetail(Data);
                                break;
                            case "selpimaster":
                                rs = bLCgl.SelectPiMaster(Data);
                                break;
                            case "selpidetail":
                                rs = bLCgl.SelectPiDetail(Data);
                                break;
                            case "selromaster":
                                rs = bLCgl.SelectRoMaster(Data);
                                break;
                            case "selrodetail":
                                rs = bLCgl.SelectRoDetail(Data);
                                break;
                            case "seljhmaster":
                                rs = bLCgl.SelectJhMaster(Data);
                                break;
                            case "seljhdetail":
                                rs = bLCgl.SelectJhDetail(Data);
                                break;
                            case "seljamaster":
                                rs = bLCgl.SelectPlanMaster(Data);
                                break;
                            case "seljadetail":
                                rs = bLCgl.SelectPlanDetail(Data);
                                break;
                            case "seldmper":
                                rs = bLCgl.SelectDMperiods(Data);
                                break;
                            case "seldmqmster":
                                rs = bLCgl.SelectDMQZZMaster(Data);
                                break;
                            case "seldmqdetail":
                                rs = bLCgl.SelectDMQZZDetail(Data);
                                break;
                            case "seltjbcsup":
                                rs = bLCgl.SelectTJBCBySup(Data);
                                break;
                            case "seltjbcmster":
                                rs = bLCgl.SelectTJBCMaster(Data);
                                break;
                            case "seltjbcdetail":
                                rs = bLCgl.SelectTJBCDetail(Data);
                                break;
                            case "selcgrk":
                                rs = bLCgl.SelectCGRKDetail(Data);
                                break;
                            case "selpactitem":
                                rs = bLCgl.SelectPactItem(Data);
                                break;
                            case "sellytjbcmster":
                                rs = bLCgl.SelectLYTJBCMaster(Data);
                                break;
                            case "sellytjbcdetail":
                                rs = bLCgl.SelectLYTJBCDetail(Data);
                                break;

                            case "sellslhmaster":
                                rs = bLPosInfo.SelectLsLhMaster(Data);
                                break;
                            // The order-lock commands form a select, insert, update and delete set
                            // on bLPosInfo. The handler imposes no order among them; each request
                            // is dispatched on its own.
                            case "selorderlock":
                                rs = bLPosInfo.SelectOrderLock(Data);
                                break;
                            case "insorderlock":
                                rs = bLPosInfo.InsertOrderLock(Data);
                                break;
                            case "uporderlock":
                                rs = bLPosInfo.UpdateOrderLock(Data);
                                break;
                            case "delorderlock":
                                rs = bLPosInfo.DeleteOrderLock(Data);
                                break;
                            case "sellslhdetail":
                                rs = bLPosInfo.SelectLsLhDetail(Data);
                                break;
                            case "selpflhmaster":
                                rs = bLPosInfo.SelectPfLhMaster(Data);
                                break;
                            case "selpflhdetail":
                                rs = bLPosInfo.SelectPfLhDetail(Data);
                                break;
                            case "selpfitemdate":
                                rs = bLPosInfo.SelectPfItemDate(Data);
                                break;
                            // Each BLCaiWu case builds a new instance for its single call instead
                            // of sharing one.
                            case "selcwfkddet":
                                rs = new BLCaiWu().SelectFKDetail(Data);
                                break;
                            case "selcwfkdmat":
                                rs = new BLCaiWu().SelectFKMaster(Data);
                                break;
                            case "selcwcashdet":
                                rs = new BLCaiWu().SelectCashDetail(Data);
                                break;
                            case "selcwcashmat":
                                rs = new BLCaiWu().SelectCashMaster(Data);
                                break;
                            // Stock queries use the shared bLStock, except "seqtprice", which
                            // creates a BLStockUpload.
                            case "selpmdetail":
                                rs = bLStock.SelectPmDetail(Data);
                                break;
                            case "selpmmaster":
                                rs = bLStock.SelectPmMaster(Data);
                                break;
                            case "selccmaster":
                                rs = bLStock.SelectCostChangesMaster(Data);
                                break;
                            case "selccdetail":
                                rs = bLStock.SelectCostChangesDetail(Data);
                                break;
                            case "selrucu":
                                rs = bLStock.SelectRuKu(Data);
                                break;
                            case "selpcmaster":
                                rs = bLStock.SelectPCMaster(Data);
                                break;
                            case "selpcdetail":
                                rs = bLStock.SelectPCDetail(Data);
                                break;
                            case "selkcdbprice":
                                rs = bLStock.SelectKcdbMasterAndDetail(Data);
                                break;
                            case "selkcdbdet":
                                rs = bLStock.SelectKcdbDetail(Data);
                                break;
                            case "selkcdbmst":
                                rs = bLStock.SelectKcdbMaster(Data);
                                break;
                            case "selpjdbdet":
                                rs = bLStock.SelectPjdbDetail(Data);
                                break;
                            case "selpjdbmst":
                                rs = bLStock.SelectPjdbMaster(Data);
                                break;
                            case "selqtcrkdet":
                                rs = bLStock.SelectQtcrkDetail(Data);
                                break;
                            case "selqtcrkmst":
                                rs = bLStock.SelectQtcrkMaster(Data);
                                break;
                            case "selqtcrktrans":
                                rs = bLStock.SelectQtcrkTrans(Data);
                                break;
                            case "seqtprice":
                                rs = new BLStockUpload().SelectOOprice(Data);
                                break;
                            #endregion
                            // An unknown command sets the error fields on res and leaves rs empty,
                            // so the reply is res with the command error code and message 4.
                            default:
                                errorCode = ErrorCode.ERR_COMMAND;
                                res.sErrCode = UtilityHandler.ToStringEx((int)errorCode);
                                res.errMsg = "前台单据接口提醒接口命令错误4";
                                break;
                        }
                    }
                }
                else
                {
                    // A failed check skips dispatch entirely. Its serialized Result is not blank,
                    // so the finally block keeps it as the reply.
                    rs = JsonHelp.ToString(result);
                }

            }
            catch (Exception err)
            {
                // Any exception in the try ends up here, whether thrown by the check, by the
                // ToString call on oResult or by a business method. The exception is logged, then
                // the raw json.
                Log.WriteLog(typeof(BLPosInfo), err);
                // Every exception gets ERR_ORACLE regardless of its cause. errMsg is not set, so
                // the reply carries only bResult false and this code.
                errorCode = ErrorCode.ERR_ORACLE;
                Log.WriteLog(typeof(BLPosInfo), requestParam.Json);
                res.sErrCode = UtilityHandler.ToStringEx((int)errorCode);
            }
            finally
            {
                // The finally block runs on every path, so a business method that returns null,
                // empty or whitespace is treated as no answer. For example, "selpo" returning ""
                // sends res with bResult false and no error code set by this handler.
                if (string.IsNullOrWhiteSpace(rs))
                    rs = JsonHelp.ToString(res);
            }

            // The write happens outside the try, so a failure while writing the response is not
            // caught here.
            context.Response.Write(rs);

        }

        /// <summary>
        /// Returning false tells ASP.NET not to reuse this instance for other requests; the handler
        /// keeps no fields anyway.
        /// </summary>
        public bool IsReusable {
            get {
                return false;
            }
        }
    }
}
