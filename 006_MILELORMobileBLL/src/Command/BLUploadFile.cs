/*
 * Handles a file upload by first checking the request's Json, Md5 and key values. If the check
 * passes and a file was posted, it saves the first posted file under the application's Temp/file
 * folder. Every path, including a thrown exception, ends by writing the Result as JSON to the HTTP
 * response.
 */
using System;
using System.Linq;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using System.Web;
using System.IO;
namespace MILELOR.Mobile.BLL.Command
{
    public class BLUploadFile
    {
        public void UploadFile(HttpContext context, RequestParam param)
        {
            string fileName = string.Empty;
            string filePath = string.Empty;
            MILELOR.Mobile.Model.Result result = new Result();
            try
            {

                Result ret = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);
                Log.WriteLog(this.GetType(), "ret:" + JsonHelp.ToString(ret));
                if (ret.bResult)
                {
                    Log.WriteLog(this.GetType(), "count:" + context.Request.Files.Count);
                    // If validation passes but no file was posted, this method sets nothing on the
                    // freshly constructed result before writing it.
                    if (context.Request.Files != null && context.Request.Files.Count > 0)
                    {
                        HttpPostedFile file = context.Request.Files[0];

                        fileName = Path.GetFileName(file.FileName) + ".zip";
                        Log.WriteLog(this.GetType(), "fileName:" + fileName);
                        filePath = HttpContext.Current.Server.MapPath("\\Temp\\file\\");
                        // CreateDirectory also builds any missing parent folders, so the first
                        // upload works on a fresh deployment.
                        if (!Directory.Exists(filePath))
                        {
                            Directory.CreateDirectory(filePath);
                        }
                        Log.WriteLog(this.GetType(), "filePath:" + filePath);

                        file.SaveAs(Path.Combine(filePath, fileName));

                        result.bResult = true;
                        result.errMsg = "上传成功";
                    }
                }
                else
                {
                    result.bResult = false;
                    result.sErrCode = ret.sErrCode;
                    result.errMsg = ret.errMsg;
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                result.bResult = false;
                result.errMsg = "上传失败：" + ex.Message;
            }
            finally
            {
                // The response is written in finally so that validation failures and exceptions
                // still return a JSON body.
                context.Response.Write(JsonHelp.ToString(result));
            }
        }


    }
}
