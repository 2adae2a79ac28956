/*
 * Wraps the WCF ServiceClient for the rest of this layer, turning each service call into a Result
 * instead of an exception. Every call reads InstanceSvr, so each request runs on a freshly built
 * client while the previous client is closed. The methods also maintain the global SysPara.Net
 * flag that BizSysOper and BizUpdata consult, though not uniformly. NetRequest, GetSysVer and
 * Updata set it on success, and a WebException clears it everywhere except TestNet. GetSysVer and
 * Updata clear it on any failure.
 */
using System;
using MILELOR.Utility;
using System.Xml;
using MILELOR.Import.Model;
using MILELOR.Import.DAL;
using System.Net;
using MILELOR.Import.BLL.posSvr;
using System.Data.OleDb;

namespace MILELOR.Import.BLL
{
    /// <summary>
    /// 代理转发服务器
    /// </summary>
    public class PosProxy
    {

        /// <summary>
        /// Last client handed out by InstanceSvr, kept so the next read can close it.
        /// </summary>
        private static ServiceClient _instanceSvr;
        private static object objInstance = new object();
        /// <summary>
        /// Every read builds a new client and replaces the stored one, with 300-second timeouts. If
        /// construction throws, null is returned.
        /// </summary>
        private static ServiceClient InstanceSvr
        {
            get
            {
                // Used as 300 seconds, five minutes, for each of the open, send, receive and close
                // timeouts.
                int time = 300;
                try
                {
                    var basicHttpBinding = new System.ServiceModel.BasicHttpBinding();
                    //超时时间设定
                    basicHttpBinding.ReceiveTimeout = new TimeSpan(0, 0, time);
                    basicHttpBinding.OpenTimeout = new TimeSpan(0, 0, time);
                    basicHttpBinding.SendTimeout = new TimeSpan(0, 0, time);
                    basicHttpBinding.CloseTimeout = new TimeSpan(0, 0, time);
                    //字节流限制数设定
                    basicHttpBinding.MaxReceivedMessageSize = 256548536;
                    //集合类发送限制设定
                    basicHttpBinding.ReaderQuotas = new XmlDictionaryReaderQuotas() { MaxArrayLength = Int32.MaxValue, MaxStringContentLength = Int32.MaxValue };
                    // The replaced client is closed after the new one is stored. Close can throw
                    // on a faulted channel, so Abort is the fallback that still releases it.
                    var oldSvr = _instanceSvr;
                    _instanceSvr = new ServiceClient(basicHttpBinding, new System.ServiceModel.EndpointAddress(SysPara.svrAddr));
                    if (oldSvr != null)
                    {
                        try { oldSvr.Close(); }
                        catch { oldSvr.Abort(); }
                    }
                }
                catch (Exception ex)
                {
                    _instanceSvr = null;
                    Log.WriteLog(typeof(PosProxy), ex);
                }
                return _instanceSvr;
            }
        }

        #region webservice请求体问题抛出的自定义异常
        /// <summary>
        /// Dispatches one of four operations by action. Any other value sends nothing, yet still
        /// returns success with an empty oResult and sets SysPara.Net to true.
        /// </summary>
        public static Result NetRequest(Condition action, string json, string md5, string key)
        {
            Result result = new Result();
            result.bResult = true;
            string resultString = string.Empty;
            try
            {
                switch (action)
                {
                    case Condition.Login:
                        resultString = InstanceSvr.Login(json, md5, key);
                        break;
                    case Condition.NewVipInfo:
                        resultString = InstanceSvr.NewVipInfo(json, md5, key);
                        break;
                    case Condition.SelectVipInfo:
                        resultString = InstanceSvr.SelectVipInfo(json, md5, key);
                        break;
                    case Condition.GetFreeNO:
                        resultString = InstanceSvr.GetFreeNO(json, md5, key);
                        break;
                }
                result.oResult = resultString;
                SysPara.Net = true;
            }
            catch (System.Net.WebException we)
            {
                result.bResult = false;
                result.errMsg = "网络无法连接！";
                Log.WriteLog(typeof(PosProxy), we);
                SysPara.Net = false;
            }
            catch (System.ServiceModel.CommunicationException ce)
            {
                // Unlike a WebException, a CommunicationException such as
                // EndpointNotFoundException gives the same message but leaves SysPara.Net
                // unchanged.
                result.bResult = false;
                result.errMsg = "网络无法连接！";
                Log.WriteLog(typeof(PosProxy), ce);
            }
            catch (Exception ex)
            {
                // Other failures, including a NullReferenceException when InstanceSvr returned
                // null, give the generic network error and leave SysPara.Net unchanged.
                result.bResult = false;
                Log.WriteLog(typeof(PosProxy), ex);
                result.errMsg = "网络异常！";
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 获取更新的文件信息
        /// </summary>
        /// <param name="strVer"></param>
        /// <returns></returns>
        public static Result GetUpFilesInfo(string strVer)
        {
            // Follows the NetRequest pattern, except that success does not set SysPara.Net and
            // there is no separate CommunicationException case.
            Result result = new Result();
            result.bResult = true;
            string resultString = string.Empty;
            try
            {
                resultString = InstanceSvr.GetUpdateFiles(strVer);
                result.oResult = resultString;
            }
            catch (System.Net.WebException we)
            {
                result.bResult = false;
                result.errMsg = "网络无法连接！";
                Log.WriteLog(typeof(PosProxy), we);
                SysPara.Net = false;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                Log.WriteLog(typeof(PosProxy), ex);
                result.errMsg = "网络异常！";
            }
            return result;
        }

        //快速更新
        public static Result GetUpFilesZip(string strListFiles)
        {
            // Returns the service's string for the given file list; only a WebException marks the
            // terminal offline.
            Result result = new Result();
            result.bResult = true;
            string resultString = string.Empty;
            try
            {
                resultString = InstanceSvr.GetUpdateFileZip(strListFiles);
                result.oResult = resultString;
            }
            catch (System.Net.WebException we)
            {
                result.bResult = false;
                result.errMsg = "网络无法连接！";
                Log.WriteLog(typeof(PosProxy), we);
                SysPara.Net = false;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                Log.WriteLog(typeof(PosProxy), ex);
                result.errMsg = "网络异常！";
            }
            return result;
        }
        /// <summary>
        /// 获取系统更新信息
        /// </summary>
        /// <returns></returns>
        public static Result GetSysVer()
        {
            // bResult is set only on success, so a failure leaves it at its default, and any
            // failure marks the terminal offline.
            Result result = new Result();
            try
            {
                result.oResult = InstanceSvr.ChkVer();
                SysPara.Net = result.bResult = true;
            }
            catch (System.Net.WebException we)
            {
                result.errMsg = "网络出现异常！";
                Log.WriteLog(typeof(PosProxy), we);
                SysPara.Net = false;
            }
            catch (Exception ex)
            {
                SysPara.Net = false;
                Log.WriteLog(typeof(PosProxy), ex);
                result.errMsg = "网络出现异常！";
            }
            return result;
        }

        /// <summary>
        /// Returns false for any exception, logged at debug level, without changing SysPara.Net;
        /// BizCommon.NetPing uses this as its fallback check.
        /// </summary>
        public static bool TestNet()
        {
            try
            {
                InstanceSvr.Test();
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(PosProxy), ex);
            }
            return false;
        }

        /// <summary>
        /// 客户端请求接口同步（服务端在线时，如递交服务器）
        /// </summary>
        /// <param name="json"></param>
        /// <param name="md5"></param>
        /// <returns></returns>
        public static Result Updata(string json, string md5)
        {
            Result result = new Result();
            try
            {
                // The service reply is JSON for a Result; if it deserializes to null, the empty
                // Result is kept. SysPara.Net becomes true whenever the call returns, even when
                // the server's own bResult is false.
                result = JsonHelp.ToObject<Result>(InstanceSvr.UpdataInfo(json, md5, SysPara.Key)) ?? result;
                SysPara.Net = true;
            }
            catch (System.Net.WebException we)
            {
                result.errMsg = "网络出现异常！";
                Log.WriteLog(typeof(PosProxy), we);
                SysPara.Net = false;
            }
            catch (Exception ex)
            {
                SysPara.Net = false;
                Log.WriteLog(typeof(PosProxy), ex);
                result.errMsg = "网络出现异常！";
            }
            return result;
        }
    }
}
