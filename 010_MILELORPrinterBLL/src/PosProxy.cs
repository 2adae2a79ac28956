using System;
using MILELOR.Utility;
using System.Xml;
using MILELOR.Printer.Model;
using MILELOR.Printer.BLL.posSvr1;

namespace MILELOR.Printer.BLL
{
    /// <summary>
    /// 代理转发服务器
    /// </summary>
    public class PosProxy
    {

        private static ServiceClient _instanceSvr;

        private static ServiceClient InstanceSvr
        {
            get
            {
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
                    _instanceSvr = new ServiceClient(basicHttpBinding, new System.ServiceModel.EndpointAddress(SysPara.svrAddr));
                }
                catch (Exception ex)
                {
                    _instanceSvr = null;
                    Log.WriteLog(typeof(PosProxy), ex);
                }
                return _instanceSvr;
            }
        }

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
                        resultString = NetCall.Run(() => InstanceSvr.Login(json, md5, key));
                        break;
                    case Condition.PrintFormat:
                        resultString = NetCall.Run(() => InstanceSvr.SavePrintFormat(json, md5, key));
                        break;
                    case Condition.KitchenStyle:
                        resultString = NetCall.Run(() => InstanceSvr.SaveKitchenStyle(json, md5, key));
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
                result.bResult = false;
                result.errMsg = "网络无法连接！";
                Log.WriteLog(typeof(PosProxy), ce);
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
        /// 确认系统版本是否最新
        /// </summary>
        public static Result GetSysVer(string sProName)
        {
            Result result = new Result();
            try
            {
                result.oResult = NetCall.Run(() => InstanceSvr.GetVer(sProName));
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

        public static bool TestNet()
        {
            try
            {
                NetCall.Run(() => { InstanceSvr.Test(); return true; });
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(PosProxy), ex);
            }
            return false;
        }
    }
}
