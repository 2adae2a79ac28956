/*
 * Handles item-archive operations for the cashier front ends. It logs the four request fields and
 * validates the json/md5/key triple with BLUitils.ChkRequestData. On success it maps a
 * case-insensitive action name to a BLAndroidGoods method. Those methods receive the whole
 * RequestParam, so the decrypted text produced by the check is only logged here. An unknown
 * action, an exception or an empty reply from the business layer leaves resultStr blank, and the
 * finally block then serializes myResult, whose bResult is false on every path.
 */
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.BLL.Command;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Web;
using System.Web.Services;

namespace MILELOR.Mobile.Srv
{
    public class CashierGoods : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";

            String action = context.Request["action"];
            String pamStr = context.Request["json"];
            String pamMd5 = context.Request["md5"];
            String pamKey = context.Request["key"];

            String resultStr = String.Empty;

            Log.WriteDebug("用于安卓等前端统一收银系统管理- 新建档案 action:" + action);
            Log.WriteDebug("用于安卓等前端统一收银系统管理- 新建档案 json:" + pamStr);
            Log.WriteDebug("用于安卓等前端统一收银系统管理- 新建档案 md5:" + pamMd5);
            Log.WriteDebug("用于安卓等前端统一收银系统管理- 新建档案 key:" + pamKey);
            
            #region new codes

            MILELOR.Mobile.Model.RequestParam requestParam = new Mobile.Model.RequestParam();
            requestParam.Json = pamStr;
            requestParam.Md5 = pamMd5;
            requestParam.key = pamKey;

            ErrorCode errCode;
            BLAndroidGoods blAndroid = new BLAndroidGoods();
            Result myResult = new Result();
            // Preset to false so that every fallback reply signals failure without each branch
            // having to set it.
            myResult.bResult = false;

            try
            {
                Result chkResult = MILELOR.Mobile.BLL.BLUitils.ChkRequestData(requestParam.Json, requestParam.Md5, requestParam.key);
                if (chkResult.bResult)
                {
                    String jsonStr = chkResult.oResult.ToString();
                    Log.WriteDebug(typeof(CashierGoods), "CashierGoods:" + jsonStr);
                    // Lower-casing and trimming make "NewItem " match "newitem"; a null action
                    // throws here and is answered by the catch below with the Exception code.
                    switch (action.ToLower().Trim())
                    {
                        case "newitem":
                            // Receives requestParam, which still holds the raw json, md5 and key,
                            // rather than jsonStr; whatever the method needs from the payload it
                            // takes from those raw fields.
                            resultStr = blAndroid.NewBiItemInfo(requestParam);
                            break;
                        case "newbigitem":
                            resultStr = blAndroid.NewBigItemInfo(requestParam);
                            break;
                        case "upitem":
                            resultStr = blAndroid.UpdateItemInfo(requestParam);
                            break;
                        case "getitembarcode":
                            resultStr = blAndroid.GetItemBarcode(requestParam);
                            break;
                        case "getitemsubno":
                            resultStr = blAndroid.GetItemSubNo(requestParam);
                            break;
                        case "delcolor":
                            resultStr = blAndroid.DeleteItemColor(requestParam);
                            break;
                        case "delcm":
                            resultStr = blAndroid.DeleteItemCm(requestParam);
                            break;
                        case "insgrp":
                            resultStr = blAndroid.InsColorGrp(requestParam);
                            break;
                        case "getgoodssvr":
                            resultStr = blAndroid.SelectGoodInfo(requestParam);
                            break;
                        case "uploadpic":
                            resultStr = blAndroid.UploadPic(requestParam);
                            break;
                        default:
                            // Only the error fields are filled; resultStr stays empty, so the
                            // finally block emits them.
                            errCode = ErrorCode.ErrAction;
                            myResult.sErrCode = ((int)errCode).ToStringEx();
                            myResult.errMsg = "统一收银-单据接口提醒接口命令错误3";
                            break;
                    }
                }
                else
                {
                    // A failed check returns the check's own Result directly, not myResult.
                    resultStr = MILELOR.Utility.JsonHelp.ToString(chkResult);
                }
            }
            catch (Exception ex)
            {
                // Logs both the exception and the raw json so the failing payload can be traced;
                // the reply carries only the Exception code, with no message.
                Log.WriteLog(typeof(CashierGoods), ex);

                errCode = ErrorCode.Exception;
                Log.WriteLog(typeof(CashierGoods), requestParam.Json);
                myResult.sErrCode = ((int)errCode).ToStringEx();
            }
            finally
            {
                // Runs after the catch, so an error code set there is included in the serialized
                // reply.
                if (String.IsNullOrWhiteSpace(resultStr))
                    resultStr = MILELOR.Utility.JsonHelp.ToString(myResult);
            }

            #endregion

            Log.WriteDebug(typeof(CashierGoods), "安卓统一返回：" + resultStr);
            context.Response.Write(resultStr);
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
