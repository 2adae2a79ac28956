/*
 * Reads and saves system parameters through DalSysParam, and exchanges POS front-end settings with
 * a remote server through PosProxy. The local calls catch every exception, log it, and return an
 * empty string or false. The upload and download calls serialize the request to JSON and encode it
 * with the first eight characters of SysPara.Key. They send the encoded text and its MD5 hash
 * through PosProxy.NetRequest. The reply's oResult is itself a serialized Result, and that inner
 * Result's oResult carries the payload.
 */
using System;
using System.Collections.Generic;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.DAL;
using Newtonsoft.Json;

namespace MILELOR.Cloud.POS.BLL
{
    public class BizSysParam
    {
        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <param name="sysid">系统id</param>
        /// <returns></returns>
        public static string GetValue(string sysid)
        {
            string value = string.Empty;

            try
            {
                DalSysParam dal = new DalSysParam();
                // The software id comes from the global SysPara.softid here, whereas GetValueNew
                // takes it from the caller and falls back to "0".
                value = dal.GetValue(Utils.ToStringEx(SysPara.softid), sysid);
            }
            catch (Exception ex)
            {
                // The error is logged and an empty string is returned, so callers cannot tell a
                // missing parameter from a failed lookup.
                Log.WriteDebug(typeof(BizSystem), ex);
            }
            return value;
        }

        /// <summary>
        /// 获取系统参数 不连表
        /// </summary>
        /// <param name="sysid">系统参数ID</param>
        /// <param name="softid">软件ID</param>
        /// <returns>返回结果</returns>
        public static string GetValueNew(string sysid, string softid = "0")
        {
            string value = string.Empty;

            try
            {
                DalSysParam dal = new DalSysParam();
                // If the caller omits softid, the lookup is made with software id "0".
                value = dal.GetValue(softid, sysid);
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(BizSystem), ex);
            }
            return value;
        }
        /// <summary>
        /// 保存系统参数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static bool SaveValue(Sys_systemParam param)
        {
            bool value = false;
            try
            {
                DalSysParam dal = new DalSysParam();
                value = dal.SaveValue(param, "down");
            }
            catch (Exception ex)
            {
                // False is returned both when the data layer reports failure and when it throws.
                Log.WriteDebug(typeof(BizSystem), ex);
            }
            return value;
        }

        /// <summary>
        /// 上传收银前台快捷键设置,包括参数设定
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public Result UploadSetupToServer(pos_setupbakParam param)
        {

            // This empty Result is returned unchanged when the transport fails or anything throws.
            // Only a successful reply replaces it with the server's inner Result.
            Result result = new Result();
            Result Resultmessage = new Result();
            try
            {
                string Requestparam = JsonHelp.ToString(param);
                // SysPara.Key must hold at least eight characters. A shorter key makes Substring
                // throw, and the catch then returns the default result.
                string RequestEncode = IOEDString.Request(Requestparam, SysPara.Key.Substring(0, 8));
                // The MD5 is computed over the encoded text rather than the raw JSON, and it is
                // sent alongside that text.
                string RequestEncodeMD5 = HashEncode.GetMD5(RequestEncode);
                Resultmessage = PosProxy.NetRequest(Condition.InsertBakSetup, RequestEncode, RequestEncodeMD5, SysPara.Key);
                if (Resultmessage.bResult)
                {
                    // The transport's oResult is a JSON string, which is parsed into the server's
                    // own Result.
                    result = JsonHelp.ToObject<Result>(Utils.ToStringEx(Resultmessage.oResult));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysParam), ex);
            }
            return result;
        }


        /// <summary>
        /// 下载 快捷键设置
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<pos_setupbakResult> DownloadShut(pos_setupbakParam param)
        {
            List<pos_setupbakResult> result = new List<pos_setupbakResult>();
            Result Resultmessage = new Result();
            Resultmessage.bResult = false;
            Resultmessage.errMsg = "查询前台快捷键设置失败";
            try
            {
                string Requestparam = JsonHelp.ToString(param);
                // The request is encoded the same way as in UploadSetupToServer: JSON, then the
                // eight-character key prefix, then MD5 of the encoded text.
                string RequestEncode = IOEDString.Request(Requestparam, SysPara.Key.Substring(0, 8));
                string RequestEncodeMD5 = HashEncode.GetMD5(RequestEncode);
                Resultmessage = PosProxy.NetRequest(Condition.GetPosShutcutSet, RequestEncode, RequestEncodeMD5, SysPara.Key);
                if (Resultmessage.bResult)
                {
                    // The reply is unwrapped in two steps. First the transport oResult becomes a
                    // Result, then that Result's oResult becomes the list of settings.
                    Resultmessage = JsonHelp.ToObject<Result>(Utils.ToStringEx(Resultmessage.oResult));
                    result = JsonHelp.ToObject<List<pos_setupbakResult>>(Utils.ToStringEx(Resultmessage.oResult));
                }
                else
                {
                    Resultmessage.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipInfo), ex);
                Resultmessage.bResult = false;
                Resultmessage.errMsg = ex.Message;

            }
            // Only the list reaches the caller. It is empty after a network failure or an
            // exception.
            return result;
        }

        /// <summary>
        /// 下载 前台参数设置
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<pos_setupbakResult> DownLoadSetup(pos_setupbakParam param)
        {
            List<pos_setupbakResult> result = new List<pos_setupbakResult>();
            Result Resultmessage = new Result();
            Resultmessage.bResult = false;
            Resultmessage.errMsg = "查询前台参数设置失败";

            try
            {
                string Requestparam = JsonHelp.ToString(param);
                string RequestEncode = IOEDString.Request(Requestparam, SysPara.Key.Substring(0, 8));
                string RequestEncodeMD5 = HashEncode.GetMD5(RequestEncode);
                // The flow matches DownloadShut and differs only in the Condition.GetPosSetting
                // endpoint.
                Resultmessage = PosProxy.NetRequest(Condition.GetPosSetting, RequestEncode, RequestEncodeMD5, SysPara.Key);
                if (Resultmessage.bResult)
                {
                    Resultmessage = JsonHelp.ToObject<Result>(Utils.ToStringEx(Resultmessage.oResult));
                    result = JsonHelp.ToObject<List<pos_setupbakResult>>(Utils.ToStringEx(Resultmessage.oResult));
                }
                else
                {
                    Resultmessage.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipInfo), ex);
                Resultmessage.bResult = false;
                Resultmessage.errMsg = ex.Message;

            }
            // As in DownloadShut, the caller gets an empty list when the request fails.
            return result;
        }

        /// <summary>
        /// 获取OSS上传地址
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public static string GetOSSAddress(string softid)
        {
            string strRes = string.Empty;
            Result result = new Result();
            try
            {
                // A null or empty softid returns an empty string without contacting the server.
                if (string.IsNullOrEmpty(softid))
                    return strRes;
                // This call goes through PosProxy.GetOSSAddress with the plain softid, without the
                // JSON, key-encoding and MD5 steps used above.
                result = PosProxy.GetOSSAddress(softid);
                Result resultCode = JsonHelp.ToObject<Result>(Utils.ToStringEx(result.oResult));
                // The null check covers a reply whose oResult does not parse into a Result; the
                // address is kept only when the inner Result reports success.
                if (resultCode != null && resultCode.bResult)
                    strRes = Utils.ToStringEx(resultCode.oResult);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysParam), ex);
            }
            return strRes;
        }
    }
}
