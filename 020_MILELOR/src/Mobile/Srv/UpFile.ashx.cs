/*
 * Accepts file uploads. It copies the md5, key, action and json fields into a RequestParam and
 * logs them. For the exact action "uploadzip" it hands the HTTP context and the parameters to
 * BLUploadFile.UploadFile; any other action gets a serialized ErrAction Result. No md5 check or
 * decryption is done in this handler.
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
    public class UpFile : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain"; 
            try
            {
                RequestParam _parm = new RequestParam();
                // Each field is read with ToString(), so a missing field throws and the request
                // ends in the catch with a plain-text error rather than JSON.
                _parm.Md5 = context.Request["md5"].ToString();
                _parm.key = context.Request["key"].ToString();
                string action = context.Request["action"].ToString();
                _parm.Json = context.Request["json"].ToString();
                Log.WriteLog(typeof(UpFile), "md5:" + _parm.Md5);
                Log.WriteLog(typeof(UpFile), "key:" + _parm.key);
                Log.WriteLog(typeof(UpFile), "action:" + action);
                Log.WriteLog(typeof(UpFile), "json:" + _parm.Json);
                string resultstr = string.Empty;
                // The match is case-sensitive with no trimming, so only the exact text "uploadzip"
                // starts an upload.
                switch (action)
                {
                    case "uploadzip":
                        BLUploadFile _blUpFile = new MILELOR.Mobile.BLL.Command.BLUploadFile();
                        _blUpFile.UploadFile(context,_parm);
                        break; 
                    default:
                        Result myResult = new Result();
                        myResult.bResult = false;
                        myResult.errMsg = "下载接口，请传入正确接口字段";
                        myResult.sErrCode = ((int)MILELOR.Mobile.Model.ErrorCode.ErrAction).ToStringEx();
                        resultstr = JsonHelp.ToString(myResult);
                        break;
                }
                // After uploadzip, resultstr is still empty, so only the default branch adds text
                // here.
                context.Response.Write(resultstr);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(UpFile), "上传文件");
                Log.WriteLog(typeof(UpFile), ex);
                // The error reply is plain text carrying the exception message, not a serialized
                // Result.
                context.Response.Write("上传文件错误：" + ex.Message);
            } 
        }
        public bool IsReusable
        {
            get
            {
                return false;
            }
        } 
    }
}
