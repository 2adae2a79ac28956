/*
 * Serves an HTTP endpoint that reads the json, md5, key and action request values, wraps the first
 * three in a RequestParam and routes it by action to a business-layer call. Each branch replaces a
 * preset JSON error string with the call's returned text, and the final string is logged and
 * written back as plain text. Unmatched actions, "up" and a missing action all return the preset
 * error.
 */
using System.Web;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.BLL;
using System.Runtime.Serialization.Json;
using MILELOR.Food.Services.aliSrv;

namespace MILELOR.Food.Services
{
    /// <summary>
    /// <para>名称：MILELOR.Food.Services.PubService </para>
    ///		<para>功能：第三方网络服务</para>
    /// </summary>
    public class PubService : IHttpHandler
    {

        /// <summary>
        /// 入口
        /// </summary>
        /// <param name="context"></param>
        public void ProcessRequest(HttpContext context)
        {
            Log.WriteDebug("进入context：" + context.Request.Params);
            context.Response.ContentType = "text/plain";
            string strjson = context.Request["json"];
            string md5 = context.Request["md5"];
            string key = context.Request["key"];
            string action = context.Request["action"];
            Log.WriteDebug("进入PubService 下载 action：" + action);
            Log.WriteDebug("json:" + strjson);
            Log.WriteDebug("md5:" + md5);
            Log.WriteDebug("key:" + key);
            Log.WriteDebug("action:" + action);

            // The same RequestParam goes unchanged to whichever handler the action selects; only
            // the "Down" branch adds a bizType first.
            RequestParam requestParam = new RequestParam();
            requestParam.Json = strjson;
            requestParam.Md5 = md5;
            requestParam.key = key;

            BizResult bizResult = null;
            BizResult bizErrResult = new BizResult();
            bizErrResult.errMsg = "无数据";
            // ret starts as the serialized BizResult with errMsg "无数据", so any path that never
            // assigns ret answers with this error text.
            string ret = JsonHelp.ToString(bizErrResult);//默认的错误



            // Matching is exact and case-sensitive: "Down" is capitalised while "up" is not,
            // "down" matches nothing, and a null action skips every case.
            switch (action)
            {
                case "Down":
                    requestParam.bizType = MILELOR.Food.Model.BizType.FatMaster; 
                    MILELOR.Food.BLL.BizDownData bizDownData = new BizDownData();
                    bizResult = bizDownData.Download(requestParam, true, false);
                    // Only a non-null result with a non-null oResult overrides the default, so an
                    // empty download still returns the "无数据" error.
                    if (bizResult != null && bizResult.oResult != null)
                        ret = bizResult.oResult.ToString();

                    break;

                // "up" is accepted but does no work, so it also returns the default error.
                case "up":
                    break;

                #region  采购验货


                // The BLUserInfo branches assign their return value directly with no null check,
                // so whatever they return replaces the default.
                case "getjhlst":               //加载进货单头部     
                    ret = BLUserInfo.GetJhLst(requestParam);
                    break;
                case "savejh":               //保存进货单     
                    ret = BLUserInfo.SaveJh(requestParam);
                    break;
                #endregion


                case "updatebindjh":               //更新进货返利
                    ret = BLUserInfo.UpdateBindJh(requestParam);
                    break;

                #region  物流托运模块
                case "getbranchinfoposnums":               //获取 门店 下柜组及.终端数  
                    ret = BLUserInfo.GetBranchPosNum(requestParam);
                    break;

                case "getjhterminal":               //加载进货台帐
                    ret = BLUserInfo.GetJhTerminal(requestParam);
                    break;

                case "getpimaster":               //采购申请加载  
                    ret = BLUserInfo.GetPiMaster(requestParam);
                    break;
                case "getpidetail":               //采购申请明细加载  
                    ret = BLUserInfo.GetPiDetail(requestParam);
                    break;
                case "getsavepi":               //采购申请保存 
                    ret = BLUserInfo.SavePi(requestParam);
                    break;

                case "getpomaster":               //采购订单生成加载  
                    ret = BLUserInfo.GetPoMaster(requestParam);
                    break;
                case "getpodetail":               //采购订单明细生成加载  
                    ret = BLUserInfo.GetPoDetail(requestParam);
                    break;
                case "getsavepo":               //采购订单生成保存 
                    ret = BLUserInfo.SavePo(requestParam);
                    break;
               #endregion
                
                               
            }
            Log.WriteDebug(typeof(PubService), "第4步：ret=" + ret);
            context.Response.Write(ret);
        }


        /// <summary>
        /// Returning false makes ASP.NET create a fresh handler for each request.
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
