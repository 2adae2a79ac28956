/*
 * Wraps a shared WCF client for the cloud service, whose address comes from the "aliSrv" app
 * setting, in static request helpers that turn an action and a parameter object into a JSON
 * criteria string and map the JSON reply back to result objects. Every call goes through the
 * InstanceSvr property, which builds the client under a lock and rebuilds it once it has faulted
 * or closed. Each channel call is wrapped in NetCall.Run, because ZalmeRia.ServiceClient calls its
 * channel directly. WebRequest and WebRequestQuery first offer the request to WMVipConvertHelper
 * and only use the service when it declines.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System.ServiceModel;
using System.Xml;
using System.Configuration;

namespace MILELOR.SrvProxy
{
    public class AliSrvProxy
    {
        /// <summary>
        /// Built once by InstanceSvr and reused until it faults or closes; the locker below guards
        /// its creation.
        /// </summary>
        private static ZalmeRia.ServiceClient _instanceSvr = null;

        /// <summary>
        /// 阿里云 验证RUL是否正确
        /// </summary>
        /// <returns></returns>
        public static string Test()
        {
            try
            {
                // The null-conditional makes the lambda yield null instead of throwing when the
                // client could not be built. Any exception becomes an empty string, so callers
                // only need to compare the reply with "OK".
                return NetCall.Run(() => InstanceSvr?.Test("OK"));
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取server时间
        /// </summary>
        /// <returns></returns>
        public static DateTime GetDate()
        {
            try
            {
                // Local time is the fallback: it is formatted to a string so that both the local
                // and the server path end in the same TryParse below.
                DateTime result = DateTime.Now;
                string time = result.ToString("yyyy-MM-dd HH:mm:ss");
                // The service is pinged first, so an unreachable server falls back to local time
                // instead of waiting on GetDate.
                if (Test() == "OK")
                {
                    time = NetCall.Run(() => InstanceSvr.GetDate());
                }
                // If the server string does not parse, TryParse sets result to DateTime.MinValue
                // rather than keeping the local time.
                DateTime.TryParse(time, out result);
                return result;
            }
            catch (Exception)
            {
                return DateTime.Now;
            }
        }


        /// <summary>
        /// Web 获取数据包
        /// </summary>
        /// <param name="action"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public static BizResult WebRequest(pubQueryModel action, IParam param)
        {
            BizResult bizResult = new BizResult();
            string result = string.Empty;
            string criteria = string.Empty;

            // When the helper claims the request, it alone produces the result, and none of the
            // timing or debug logging below runs.
            if (Food.POS.Service.ConvertHelper.WMVipConvertHelper.IsWebRequest(action, param))
            {
                bizResult = Food.POS.Service.ConvertHelper.WMVipConvertHelper.WebRequest(action, param);
                return bizResult;
            }

            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            try
            {
                // Serializing inside the try means a serialization failure is reported through
                // bizResult.errMsg instead of escaping to the caller.
                criteria = JsonHelp.ToString(param);
                sw.Reset();
                sw.Start();
                // InstanceSvr reuses one client unless it has faulted or closed.
                result = NetCall.Run(() => InstanceSvr.Request(action, criteria));
                sw.Stop();

                // A blank reply leaves the freshly constructed BizResult, with its default field
                // values, as the result.
                if (!String.IsNullOrWhiteSpace(result))
                {
                    bizResult = JsonHelp.ToObject<BizResult>(result);
                }
            }
            catch (System.Net.WebException ex)
            {
                // Network failures get a fixed message; every other exception passes its own
                // message through in the next catch.
                bizResult.bResult = false;
                bizResult.errMsg = "网络异常";
                Log.WriteLog(typeof(PosProxy), ex);
                sw.Stop();
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                Log.WriteLog(typeof(PosProxy), ex);
                sw.Stop();
            }
            finally
            {
                // Runs on success and on failure, so every request logs its action description,
                // criteria and elapsed milliseconds. When serialization failed, the criteria is
                // still empty.
                Log.WriteDebug(typeof(AliSrvProxy), string.Format("方法：WebRequest,{0}action:{1},{2}criteria:{3}{4}耗时{5}豪秒",
                                       System.Environment.NewLine, Enums.GetDescription(action),
                                       System.Environment.NewLine, criteria,
                                       System.Environment.NewLine, sw.Elapsed.TotalMilliseconds));
            }
            return bizResult;
        }


        /// <summary>
        /// web 请求
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="action"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public static T WebRequest<T>(pubQueryModel action, IParam param) where T : IResult
        {
            T result = default(T);
            String resultJson = string.Empty;
            string criteria = string.Empty;

            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            try
            {
                criteria = JsonHelp.ToString(param);
                sw.Reset();
                sw.Start();
                resultJson = NetCall.Run(() => InstanceSvr.Request(action, criteria));
               
                // A blank reply leaves result at default(T), which is null when T is a reference
                // type, and no error is set.
                if (!String.IsNullOrWhiteSpace(resultJson))
                    result = JsonHelp.ToObject<T>(resultJson);
            }
            catch (System.Net.WebException ex)
            {
                // When T is a reference type, result may still be null here, so an instance is
                // created before setting its fields.
                if (result == null) result = Activator.CreateInstance<T>();
                result.bResult = false;
                result.errMsg = "网络异常";
                Log.WriteLog(typeof(PosProxy), ex);
                sw.Stop();
            }
            catch (Exception ex)
            {
                if (result == null) result = Activator.CreateInstance<T>();
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(PosProxy), ex);
                sw.Stop();
            }
            finally
            {
                Log.WriteDebug(typeof(AliSrvProxy), string.Format("方法：WebRequest<T>,{0}action:{1},{2}criteria:{3}{4}耗时{5}豪秒",
                                       System.Environment.NewLine, Enums.GetDescription(action), 
                                       System.Environment.NewLine, criteria,
                                       System.Environment.NewLine, sw.Elapsed.TotalMilliseconds));
            }
            return result;
        }

        /// <summary>
        /// web 请求
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="action"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public static T WebRequestObj<T>(pubQueryModel action, IParam param)
        {
            T result = default(T);
            String resultJson = string.Empty;
            string criteria = string.Empty;

            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            try
            {
                criteria = JsonHelp.ToString(param);
                sw.Reset();
                sw.Start();
                // Unlike the other helpers, this one has no IResult constraint, so there is
                // nowhere to store an error: failures are logged and then rethrown to the caller.
                resultJson = NetCall.Run(() => InstanceSvr.Request(action, criteria));
                sw.Stop();
                // A blank reply returns default(T) without raising anything.
                if (!String.IsNullOrWhiteSpace(resultJson))
                    result = JsonHelp.ToObject<T>(resultJson);
            }
            catch (System.Net.WebException ex)
            {
                Log.WriteLog(typeof(PosProxy), ex);
                sw.Stop();
                throw ex;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PosProxy), ex);
                sw.Stop();
                throw ex;
            }
            finally
            {
                Log.WriteDebug(typeof(AliSrvProxy), string.Format("方法：WebRequestObj<T>,{0}action:{1},{2}criteria:{3}{4}耗时{5}豪秒",
                                       System.Environment.NewLine, Enums.GetDescription(action), 
                                       System.Environment.NewLine, criteria,
                                       System.Environment.NewLine, sw.Elapsed.TotalMilliseconds));
            }
            return result;
        }



        /// <summary>
        /// web分页查询
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="action"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public static PageQueryResult<T> WebRequestQuery<T>(pubQueryModel action, IParam param) where T : class
        {
            PageQueryResult<T> qmodel = new PageQueryResult<T>();
            String result = string.Empty;
            string criteria = string.Empty;

            // This is the same delegation as in WebRequest, but through the helper's paged-query
            // variant.
            if (Food.POS.Service.ConvertHelper.WMVipConvertHelper.IsWebRequest(action, param))
            {
                qmodel = Food.POS.Service.ConvertHelper.WMVipConvertHelper.WebRequestQuery<T>(action, param);
                return qmodel;
            }

            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            try
            {
                criteria = JsonHelp.ToString(param);
                sw.Reset();
                sw.Start();
                result = NetCall.Run(() => InstanceSvr.Request(action, criteria));
                sw.Stop();
                if (!String.IsNullOrWhiteSpace(result))
                    qmodel = JsonHelp.ToObject<PageQueryResult<T>>(result);
            }
            catch (Exception ex)
            {
                // Exceptions here are reported only through qmodel.errMsg and are not written to
                // the error log. The debug log in the finally block still runs.
                qmodel.bResult = false;
                qmodel.errMsg = ex.Message;
                sw.Stop();
            }
            finally
            {
                Log.WriteDebug(typeof(AliSrvProxy), string.Format("方法：WebRequestQuery<T>,{0}action:{1},{2}criteria:{3}{4}耗时{5}豪秒",
                                       System.Environment.NewLine, Enums.GetDescription(action), 
                                       System.Environment.NewLine, criteria, 
                                       System.Environment.NewLine, sw.Elapsed.TotalMilliseconds));
            }
            return qmodel;
        }

        

        /// <summary>
        /// Lazily builds the one client that all methods in this class share.
        /// </summary>
        private static ZalmeRia.ServiceClient InstanceSvr
        {
            get           
            {                
              // The lock is taken on every access, not only on rebuild, so concurrent callers
              // always see either the current client or the finished replacement.
              lock (locker)
              {
               // A client in any state other than Faulted or Closed is reused as is, including one
               // that has not been opened yet.
               if (_instanceSvr != null && _instanceSvr.State != CommunicationState.Faulted && _instanceSvr.State != CommunicationState.Closed)
                   return _instanceSvr;
               // A faulted client cannot be closed gracefully, so it is aborted before it is
               // replaced.
               if (_instanceSvr != null)
                   _instanceSvr.Abort();
               String ServiceUrl = ConfigurationManager.AppSettings["aliSrv"];
                // TimeSpan(0, 0, 3000) is 3000 seconds, so each of the four timeouts below is 50
                // minutes.
                int Timeout = 3000;
                try
                {
                    //实体化终结点
                    BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
                    //定义通讯时长
                    basicHttpBinding.ReceiveTimeout = new TimeSpan(0, 0, Timeout);
                    basicHttpBinding.OpenTimeout = new TimeSpan(0, 0, Timeout);
                    basicHttpBinding.SendTimeout = new TimeSpan(0, 0, Timeout);
                    basicHttpBinding.CloseTimeout = new TimeSpan(0, 0, Timeout);
                    basicHttpBinding.MaxReceivedMessageSize = 256548536;
                    basicHttpBinding.ReaderQuotas = new XmlDictionaryReaderQuotas
                    {
                        MaxArrayLength = Int32.MaxValue,
                        MaxStringContentLength = Int32.MaxValue
                    };
                    // A missing or malformed "aliSrv" setting makes EndpointAddress throw. The
                    // exception is logged and the field keeps its previous value.
                    EndpointAddress endpoint = new EndpointAddress(ServiceUrl);
                    _instanceSvr = new ZalmeRia.ServiceClient(basicHttpBinding, endpoint);

                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(PosProxy), ex);
                }

                // The result is null when the first build failed, or the aborted old client when a
                // rebuild failed. That client's Closed state makes the next access try again.
                return _instanceSvr;
              }
            }
        }

        /// <summary>
        /// Guards creation and replacement of _instanceSvr.
        /// </summary>
        private static readonly object locker = new object();
    }
}
