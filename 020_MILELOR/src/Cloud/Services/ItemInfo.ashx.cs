/*
 * Serves one HTTP request that carries an action name plus json, md5 and key form fields. It
 * checks the payload with BLUitils.ChkRequestData and hands the returned object text to a
 * business-layer method chosen by action. Most actions go to a BLGoodsUpload instance; others go
 * to BLKeHuDangAn, BLAndroidCashierLogin or BLGoodsOthers, and several of those receive the whole
 * RequestParam instead of the checked text. Whatever string the chosen method returns is written
 * back unchanged as text/plain. Check failures, unknown actions and exceptions are instead
 * reported as a Result object serialized by JsonHelp.
 */
using System;
using System.Web;
using MILELOR.Mobile.Model;
using MILELOR.Mobile.BLL.Command;
using MILELOR.Utility;
using MILELOR.Mobile.BLL;
using System.Data.SqlClient;


namespace MILELOR.Cloud.Services
{
    /// <summary>
    /// ItemInfo 的摘要说明
    /// </summary>
    public class ItemInfo : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            // The raw fields are kept together in rqp because several branches below pass the
            // whole RequestParam rather than the checked payload text.
            MILELOR.Mobile.Model.RequestParam rqp = new MILELOR.Mobile.Model.RequestParam();
            string action = context.Request["action"];
            string json = context.Request["json"];
            string md5 = context.Request["md5"];
            string key = context.Request["key"];
            rqp.Json = json;
            rqp.Md5 = md5;
            rqp.key = key;
            Log.WriteDebug("action:" + action);
            Log.WriteDebug("json:" + json);
            Log.WriteDebug("md5:" + md5);
            Log.WriteDebug("key:" + key);
            string rs = string.Empty;
            BLGoodsUpload u = new BLGoodsUpload();
            MILELOR.Mobile.BLL.Command.BLKeHuDangAn ka = new MILELOR.Mobile.BLL.Command.BLKeHuDangAn();
            // rt is the failure reply: it starts as bResult false with the generic message and is
            // serialized only on the check-failure and exception paths, never after a successful
            // dispatch.
            Result rt = new Result();
            rt.bResult = false;
            rt.errMsg = "失败";
            try
            {
                // ChkRequestData returns a Result whose bResult says whether json, md5 and key
                // passed; on success its oResult holds the payload text that every javOBJ branch
                // receives.
                var result = BLUitils.ChkRequestData(rqp.Json, rqp.Md5, rqp.key);

                if (result.bResult)
                {
                    string javOBJ = result.oResult.ToString();

                    // Matching is exact and case-sensitive here, so 'getitemInfo' falls to default
                    // while 'getiteminfo' does not; a null action matches no case and also lands
                    // in default.
                    switch (action)
                    {
                        // These two actions yield an empty string, and because this handler has no
                        // empty-result fallback the client receives an empty body.
                        case "GetPic":
                            rs = "";
                            break;
                        case "GetPubInfo":
                            rs = "";
                            break;
                        case "NewItemInfo":
                            // From here each goods branch passes the checked text to a
                            // BLGoodsUpload method and returns its string untouched.
                            rs = u.NewBiItemInfo(javOBJ);
                            break;
                        case "UpItemInfo":
                            rs = u.UpdateItemInfo(javOBJ);
                            break;
                        case "GetItemBarcode":
                            rs = u.GetItemBarcode(javOBJ);
                            break;
                        case "GetItemSubNo":
                            rs = u.GetItemSubNo(javOBJ);
                            break;
                        case "DelColor":
                            rs = u.DeleteItemColor(javOBJ);
                            break;
                        case "DelItemBar":
                            rs = u.DelBiItemBarcode(javOBJ);
                            break;
                        case "DelCm":
                            rs = u.DeleteItemCm(javOBJ);
                            break;
                        case "insgrp":
                            rs = u.InsColorGrp(javOBJ);
                            break;
                        #region 新增加的接口
                        case "getgoodssvr":
                            rs = u.SelectGoodInfo(javOBJ);
                            break;
                        case "uploadpic":
                            rs = u.UploadPic(javOBJ);
                            break;
                        case "uploadorderpic":
                            rs = u.UploadOrderPic(javOBJ);
                            break;
                        case "selzdpic":
                            // This branch gives BLAndroidCashierLogin the whole RequestParam,
                            // while delpic below gets only the checked text.
                            rs = new BLAndroidCashierLogin().SelectPicInfo(rqp);
                            break;
                        case "delpic":
                            rs = new BLAndroidCashierLogin().DelPicInfo(javOBJ);
                            break;
                        case "upkehu":
                            // All BLKeHuDangAn branches receive rqp with the raw json, md5 and
                            // key, not the text produced by the check.
                            rs = ka.AddKuHuDangAn(rqp);
                            break;
                        case "uphuoshang":
                            rs = ka.AddHuoShangDangAn(rqp);
                            break;
                        case "getregioninfo":
                            rs = ka.GetRegionInfo(rqp);
                            break;
                        case "getcompanytype":
                            rs = ka.GetCompanyType(rqp);
                            break;
                        case "getfpinfo":
                            rs = ka.GetFpInfo(rqp);
                            break;
                        case "existsupname":
                            rs = ka.ExistSupName(rqp);
                            break;
                        case "uploadzip":
                            rs = u.UploadFile(javOBJ);
                            break;
                        case "getcustom":
                            rs = u.GetCustomSetup(javOBJ);
                            break;
                        case "existitem":
                            rs = u.ExistItemInfo(javOBJ);
                            break;
                        case "seltimaster":
                            rs = new MILELOR.Mobile.BLL.Command.BLGoodsOthers().SelectTiMaster(javOBJ);
                            break;
                        case "seltidetail":
                            rs = new MILELOR.Mobile.BLL.Command.BLGoodsOthers().SelectTiDetail(javOBJ);
                            break;
                        case "getiteminfo"://获取单个商品的具体数据
                            if (result.bResult == false)
                                rs = JsonHelp.ToString(result);
                            else
                                rs = new MILELOR.Mobile.BLL.Command.BLGoodsOthers().GetItemInfo(javOBJ);
                            break;
                        #endregion
                        default:
                            // A fresh Result is built here instead of reusing rt, carrying
                            // InvalidCommand2 as its error code string.
                            Result rtm = new Result();
                            rtm.bResult = false;
                            rtm.errMsg = "下载接口，请传入正确接口字段";
                            rtm.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.InvalidCommand2);
                            rs = JsonHelp.ToString(rtm);
                            break;
                    }
                }
                else
                {
                    // The checker's own code and message replace the generic 失败 text, so the
                    // client sees why validation failed.
                    rt.sErrCode = result.sErrCode;
                    rt.errMsg = result.errMsg;
                    rs = JsonHelp.ToString(rt);
                }
            }
            catch (SqlException ex)
            {
                // Database errors map to SendToServerFaild, with the exception message copied into
                // both errMsg and sErrCodeMsg; C# requires this more specific catch to come before
                // the general one.
                Log.WriteLog(typeof(MILELOR.Mobile.BLL.Command.BLVipInfo), ex);
                rt.errMsg = ex.Message;
                rt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SendToServerFaild);
                rt.sErrCodeMsg = ex.Message;
                rs = JsonHelp.ToString(rt);
            }
            catch (Exception ex)
            {
                // Any other exception, including one thrown inside a business method, is reported
                // as UnExpected with the same message copying.
                Log.WriteLog(typeof(BLGoodsUpload), ex);
                rt.errMsg = ex.Message;
                rt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.UnExpected);
                rt.sErrCodeMsg = ex.Message;
                rs = JsonHelp.ToString(rt);
            }
            finally
            {
                // Writing in finally sends rs whichever branch or catch produced it.
                context.Response.Write(rs);
            }



        }
        /// <summary>
        /// Returning false tells ASP.NET not to pool this handler, so each request is served by its
        /// own instance.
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
