/*
 * Keeps one shared client for the update service behind static calls. Instance creates that client
 * on first use with a BasicHttpBinding built in code, and replaces it only after it has faulted.
 * GetSysVer, GetUpFiles and GetUpFile each catch and log any exception, reporting failure through
 * a false return or an empty string.
 */
using System;
using System.ServiceModel;

namespace MILELOR.Cloud.POS.Update
{
    public class PosProxy
    {
        private static object objInstance = new object();
        static BWUpdataSrv.ServiceClient _instanceSvr = null;
        static InstanceContext context = null;
    
        /// <summary>
        /// 取得更新文件版本信息
        /// </summary>
        /// <param name="sysVer"></param>
        /// <returns></returns>
        public static bool GetSysVer(string url, ref string sysVer)
        {
            // sysVer is assigned only when the call succeeds; on failure it keeps the value the
            // caller passed in.
            bool l = false;
            try
            {
                sysVer = Instance(url).ChkVer();
                l = true;
            }
            catch (System.Exception ex)
            {
                l = false;
                Log.Write(ex);
            }
            return l;
        }


        /// <summary>
        /// 取得需要更新的文件清单
        /// </summary>
        /// <param name="sysVer"></param>
        public static string GetUpFiles(string url, string sysVer)
        {
            string l = string.Empty;
            try
            {
                l = Instance(url).GetUpdateFiles(sysVer);
            }
            catch (System.Exception ex)
            {
                Log.Write(ex);
            }
            // An empty string means either a failed call or an empty reply, and the caller cannot
            // tell which.
            return l;
        }

        /// <summary>
        /// 取得指定文件值
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static string GetUpFile(string url, string filename)
        {
            string l = string.Empty;
            try
            {
                l = Instance(url).GetUpdateFile(filename);
            }
            catch (System.Exception ex)
            {
                Log.Write(ex);
            }
            return l;
        }
        private static BWUpdataSrv.ServiceClient Instance(string url)
        {
            // A faulted client is aborted rather than closed, since it cannot be closed
            // gracefully; the next check then builds a fresh one.
            if (_instanceSvr != null && _instanceSvr.State == CommunicationState.Faulted)
            {
                _instanceSvr.Abort();
                _instanceSvr = null;
            }
            // url is read only when a new client is built. Later calls with a different url reuse
            // the existing client until it faults.
            if (_instanceSvr == null)
            {
                BasicHttpBinding HTTPBinding = new BasicHttpBinding();
                HTTPBinding.ReceiveTimeout = new TimeSpan(0, 0, 30);//设置接收超时时间
                HTTPBinding.OpenTimeout = new TimeSpan(0, 0, 30);//设置打开超时时间
                HTTPBinding.SendTimeout = new TimeSpan(0, 0, 30);
                HTTPBinding.CloseTimeout = new TimeSpan(0, 0, 30);
                // About 244.7 MiB (256548536 / 1048576) may be received in one reply.
                HTTPBinding.MaxReceivedMessageSize = 256548536;
                System.Xml.XmlDictionaryReaderQuotas myReaderQuotas = new System.Xml.XmlDictionaryReaderQuotas();
                // These quotas are raised to their maximum so that long strings and arrays in a
                // reply are not rejected while it is being read.
                myReaderQuotas.MaxStringContentLength = int.MaxValue;
                myReaderQuotas.MaxArrayLength = int.MaxValue;
                HTTPBinding.ReaderQuotas = myReaderQuotas;

                _instanceSvr = new BWUpdataSrv.ServiceClient(HTTPBinding, new EndpointAddress(url));
            }
            return _instanceSvr;
        }  
    }
}
