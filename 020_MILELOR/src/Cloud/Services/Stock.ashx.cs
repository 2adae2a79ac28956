/*
 * Serves stock, contract-item and sheet-number queries over HTTP. BLUitils.ChkRequestData first
 * checks and decrypts the json, md5 and key request fields. The action field then picks one
 * business call, which receives the decrypted JSON text, and its returned string is written back
 * unchanged. A validation exception is reported as an MD5 error, and a failed check returns the
 * check's own Result. An unknown action or any later exception fills the shared result object,
 * which the finally block serializes whenever no reply string was produced.
 */
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.BLL.Command;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Linq;
using System.Web;
using System.Web.Services;

namespace MILELOR.Cloud.Services
{
    public class Stock : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain"; 
            
            // _parm gathers the raw request fields; only the GetMaxSheetNo branch receives it
            // whole, while every other action gets the decrypted string.
            RequestParam _parm = new RequestParam();
            BLStock _bizStock = new BLStock();

            String action = context.Request["action"];
            String pamStr = context.Request["json"];
            String pamMd5 = context.Request["md5"];
            String pamKey = context.Request["key"];

            _parm.Json = pamStr;
            _parm.Md5 = pamMd5;
            _parm.key = pamKey;
            
            Log.WriteDebug("action:" + action);
            String returnMsg = string.Empty;
            // result is the fallback reply and is serialized only when returnMsg is still blank at
            // the finally block, so the default case and the outer catch work by filling it rather
            // than by setting returnMsg.
            Result result = new Result();
            try
            {
                Result jsonResult=null;
                // Any exception thrown while checking or decrypting is swallowed here and reported
                // as an MD5 check failure, so the caller sees a validation error rather than the
                // generic exception code.
                try
                {
                    //校验解密数据
                    jsonResult = BLUitils.ChkRequestData(_parm.Json, _parm.Md5, _parm.key);
                }
                catch (Exception ex)
                {
                    jsonResult = new Result();
                    jsonResult.bResult = false;
                    jsonResult.errMsg = "MD5检验码错误";
                    Log.WriteLog(typeof(Stock), "库存接口验证错误");
                    Log.WriteLog(typeof(Stock), ex);
                }
                // On a passing check, oResult is turned into the text handed to the business
                // calls; if it is null, ToString throws and the outer catch answers with the
                // Exception code.
                if (jsonResult.bResult)
                {
                    string jsonStr = jsonResult.oResult.ToString();
                    // Action names are matched exactly, with no trimming or case folding, so "Sel"
                    // or " sel" falls to the default branch; a null action also goes to default.
                    switch (action) 
                    {
                        case "sel":
                            Log.WriteDebug(typeof(BLPosInfo), "sel:" + jsonStr);
                            returnMsg = _bizStock.Select(jsonStr);
                            break;
                        case "selss":
                            Log.WriteDebug(typeof(BLPosInfo), "selss:" + jsonStr);
                            returnMsg = _bizStock.SelectShiShiStock(jsonStr);
                            break;
                        case "selNum":
                            Log.WriteDebug(typeof(BLPosInfo), "selNum:" + jsonStr);
                            returnMsg = _bizStock.SelectStockNum(jsonStr);
                            break;
                        case "selsssum":
                            Log.WriteDebug(typeof(BLPosInfo), "selssnum:" + jsonStr);
                            returnMsg = _bizStock.SelShiShiStockList(jsonStr);
                            break;
                        case "selstock":
                            Log.WriteDebug(typeof(BLPosInfo), "selstock:" + jsonStr);
                            returnMsg = _bizStock.SelStockList(jsonStr);
                            break;
                        case "selsupstksum":
                            Log.WriteDebug(typeof(BLPosInfo), "selsupstksum:" + jsonStr);
                            returnMsg = _bizStock.SelectSupStockSum(jsonStr);
                            break;
                        case "selqtstock":
                            Log.WriteDebug(typeof(BLPosInfo), "selqtstock:" + jsonStr);
                            returnMsg = _bizStock.SelQianTaiSaleStockSumReport(jsonStr);
                            break;
                        case "selitemstock":
                            Log.WriteDebug(typeof(BLPosInfo), "SelItemStockRpt:" + jsonStr);
                            // selitemstock uses a new BLStockReport and the pact actions below
                            // each create a new BLPact, while the other stock actions share
                            // _bizStock.
                            returnMsg = new BLStockReport().SelItemStockRpt(jsonStr);
                            break;
                        case "getbatch":
                            returnMsg = _bizStock.GetBatch(jsonStr);
                            break;
                        case "selpactitme":
                            Log.WriteDebug(typeof(BLPosInfo), "selpactitme:" + jsonStr);
                            returnMsg = new BLPact().SelPactItemList(jsonStr);
                            break;
                        case "selpactsup":
                            Log.WriteDebug(typeof(BLPosInfo), "selpactsup:" + jsonStr);
                            returnMsg = new BLPact().SelPactSupList(jsonStr);
                            break;
                        case "expactitem":
                            Log.WriteDebug(typeof(BLPosInfo), "expactitem:" + jsonStr);
                            returnMsg = new BLPact().ExistPactItem(jsonStr);
                            break;
                        case "expactmust":
                            Log.WriteDebug(typeof(BLPosInfo), "expactmust:" + jsonStr);
                            returnMsg = new BLPact().ExistPactMust(jsonStr);
                            break;
                        case "GetMaxSheetNo":
                            // Unlike the other branches, this one passes the raw request
                            // parameters rather than the decrypted jsonStr, and it writes no debug
                            // log.
                            returnMsg = BLUitils.GetMaxSheet_No(_parm);
                            break;
                        default:
                            // returnMsg stays empty, so the finally block serializes result
                            // carrying the ErrAction code and this message.
                            ErrorCode errCode = ErrorCode.ErrAction;
                            result.sErrCode = ((int)errCode).ToStringEx();
                            result.errMsg = "请输入正确的示例安卓服务接口";
                            break;
                    }
                }
                else
                {
                    // A failed check is answered with the check's own Result, so its error code
                    // and message reach the caller as produced.
                    returnMsg = MILELOR.Utility.JsonHelp.ToString(jsonResult);
                }
            }
            catch (Exception ex)
            {
                // Catches anything thrown by the business calls and reports the exception message
                // in both errMsg and sErrCodeMsg with the Exception code.
                result.errMsg = ex.Message;
                result.bResult = false;
                result.sErrCode = Convert.ToInt32(ErrorCode.Exception).ToStringEx();
                Log.WriteLog(typeof(Stock), ex); 
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                // This also covers a business call that returns an empty or whitespace string: the
                // caller then gets the serialized result, which in that case has no error fields
                // set by this method.
                if (String.IsNullOrWhiteSpace(returnMsg))
                    returnMsg = MILELOR.Utility.JsonHelp.ToString(result);
            }
            context.Response.Write(returnMsg);
        }

        /// <summary>
        /// Returning false tells ASP.NET not to pool this handler instance between requests.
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
