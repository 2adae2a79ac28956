/*
 * Wraps the import service's WCF client. The InstanceImSvr getter builds a fresh client on each
 * read over a basic HTTP binding with 300-second timeouts and enlarged message and reader quotas,
 * addressed at SysPara.svrImAddr. NetRequest takes that client, dispatches on the Condition value,
 * returns the raw reply string in oResult, and closes or aborts the client afterwards.
 */
using System;
using MILELOR.Utility;
using System.ServiceModel;
using MILELOR.Import.BLL.ImportSvr;
using MILELOR.Import.Model;
using System.Xml;

namespace MILELOR.Import.BLL
{
    public class ImportProxy
    {
        private static ImServiceClient _instanceImSvr;

        /// <summary>
        /// Each read replaces _instanceImSvr with a new client; if construction throws, the
        /// exception is logged and the field's earlier value is returned.
        /// </summary>
        private static ImServiceClient InstanceImSvr
        {
            get
            {

                int tiem = 300;

                try
                {
                    BasicHttpBinding httpFile = new BasicHttpBinding();
                    httpFile.ReceiveTimeout = new TimeSpan(0, 0, tiem);
                    httpFile.OpenTimeout = new TimeSpan(0, 0, tiem);
                    httpFile.SendTimeout = new TimeSpan(0, 0, tiem);
                    httpFile.CloseTimeout = new TimeSpan(0, 0, tiem);
                    //设置接收信息大小
                    httpFile.MaxReceivedMessageSize = 256548536L;
                    httpFile.ReaderQuotas = new XmlDictionaryReaderQuotas()
                    {
                        MaxArrayLength = Int32.MaxValue,
                        MaxStringContentLength = Int32.MaxValue
                    };
                    _instanceImSvr = new ImServiceClient(httpFile, new EndpointAddress(SysPara.svrImAddr));
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(PosProxy), ex);
                }
                return _instanceImSvr;
            }
        }

        public static Result NetRequest(Condition action, string json, string md5, string key)
        {
            Result result = new Result();
            result.bResult = true;
            string sResult = String.Empty;
            ImServiceClient client = null;
            try
            {
                client = InstanceImSvr;
                // Only ImportData and CreatePosData are dispatched; any other Condition leaves
                // sResult empty yet still returns bResult true.
                switch (action)
                {
                    case Condition.ImportData:
                        sResult = client.ImportData(json, md5, key);
                        break;
                    case Condition.CreatePosData:
                        sResult = client.CreatePosData(json, md5, key);
                        break;
                    default:
                        break;
                }

                result.oResult = sResult;
                // SysPara.Net records reachability: it is set true after any completed call and
                // false only on a WebException.
                SysPara.Net = true;
            }
            catch (System.Net.WebException ex)
            {
                result.bResult = false;
                result.errMsg = "网络无法连接！";
                Log.WriteLog(typeof(ImportProxy), ex);
                SysPara.Net = false;

            }
            catch (CommunicationException ex)
            {
                result.bResult = false;
                result.errMsg = "网络无法连接！";
                Log.WriteLog(typeof(ImportProxy), ex);
            }
            catch (Exception ex)
            {
                // This also catches the NullReferenceException raised when the getter returned no
                // client.
                result.bResult = false;
                Log.WriteLog(typeof(ImportProxy), ex);
                result.errMsg = "网络异常！";
            }
            finally
            {
                if (client != null)
                {
                    // Close on a faulted channel throws, so a faulted client is aborted instead;
                    // if Close still fails, Abort releases the channel.
                    if (client.State == CommunicationState.Faulted)
                    {
                        client.Abort();
                    }
                    else
                    {
                        try
                        {
                            client.Close();
                        }
                        catch (Exception)
                        {
                            client.Abort();
                        }
                    }
                }
            }
            return result;
        }

    }
}
