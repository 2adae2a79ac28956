/*
 * Sends POS requests to a WCF service at the "posSrv" app setting through a shared PosSrvClient,
 * serializing each parameter object to JSON criteria and deserializing the JSON reply. In cloud
 * mode, WebRequest hands off to AliSrvProxy and WebRequestQuery to ConvertHelper. Otherwise most
 * request methods ping the service with Test before sending, and WebRequest and WebRequestQuery
 * also refuse to send when the server's calendar date differs from the local one. Timing of each
 * service call is written to the debug log from a finally block, and errors are logged and turned
 * into bResult and errMsg on the returned object. InstanceSvr builds the shared client with
 * double-checked locking and rebuilds it only after it faults. Test(string) and WebIOSTest probe
 * an arbitrary address without touching the shared client.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System.ServiceModel;
using System.Xml;
using System.Configuration;

namespace MILELOR.SrvProxy
{
    public class PosProxy
    {
        /// <summary>
        /// Created lazily by InstanceSvr and reused for later calls until its channel faults. If creation fails it
        /// stays null, so the next access tries again.
        /// </summary>
        private static PosService.PosSrvClient _instanceSvr = null;

        /// <summary>
        /// POS 验证RUL是否正确
        /// </summary>
        /// <returns></returns>
        public static bool Test()
        {
            try
            {
                // Any failure, including a null client when creation failed, lands in the catch
                // and yields false.
                return InstanceSvr.Test("OK") == "OK" ? true : false;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PosProxy), ex);
                return false;
            }
        }

        /// <summary>
        /// POS 验证RUL是否正确
        /// </summary>
        /// <param name="Url"></param>
        /// <returns></returns>
        public static bool Test(string Url)
        {
            try
            {
                #region 读取配置信息
                // Probes an address other than the configured one, so this builds a throwaway
                // client rather than using InstanceSvr.
                string ServiceUrl = Url;
                // TimeSpan(0, 0, 3000) below means 3000 seconds, which is 50 minutes for each
                // timeout.
                int Timeout = 3000;

                #endregion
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

                EndpointAddress endpoint = new EndpointAddress(ServiceUrl);
                PosService.PosSrvClient svrProxy = new PosService.PosSrvClient(basicHttpBinding, endpoint);
                // The probe client is always disposed of here, whatever the ping returns.
                try
                {
                    return svrProxy.Test("OK") == "OK" ? true : false;
                }
                finally
                {
                    // Close can throw on a faulted channel. Abort then tears it down without a
                    // graceful shutdown, so the finally block never throws on its own.
                    try { svrProxy.Close(); }
                    catch { svrProxy.Abort(); }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PosProxy), ex);
                return false;
            }
        }

        /// <summary>
        /// POS 验证WebURL是否正确
        /// </summary>
        /// <param name="Url"></param>
        /// <returns></returns>
        public static bool WebIOSTest(string Url)
        {
            try
            {
                // A fixed test payload is posted to the address's IOSAndroidRequest endpoint.
                // Success is judged only by the marker text in the reply.
                string json = "{\"json\":\"1\",\"action\":\"test\",\"md5\":\"1\",\"key\":\"1\"}";
                string result = Utils.Http(json, Url + "/IOSAndroidRequest");
                // A null reply throws on Contains, and the catch reports that as false.
                if (result.Contains("测试连接成功!"))
                {
                    return true;
                }else
                    return false;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PosProxy), ex);
                return false;
            }
        }

        /// <summary>
        /// 获取最新数据包
        /// </summary>
        /// <returns></returns>
        private static Boolean GetPageLst()
        {
            return true;
        }

        /// <summary>
        /// 云版出版用
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="action"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        static PageQueryResult<T> VersionQuery<T>(pubQueryModel action, IParam param)
        {

            PageQueryResult<T> qmodel = new PageQueryResult<T>();
            String result = string.Empty;
            string criteria = string.Empty;
            try
            {
                criteria = JsonHelp.ToString(param);

                // Each query costs two round trips: the ping, then the request itself.
                if (Test())
                {
                    System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                    sw.Reset();
                    sw.Start();
                    // The inner catch only stops the stopwatch and rethrows. The outer catch turns
                    // the exception into errMsg, and the finally block still logs the timing.
                    try
                    {
                        result = InstanceSvr.Request(action, criteria);
                        sw.Stop();
                    }
                    catch (Exception ex)
                    {
                        sw.Stop();
                        throw ex;
                    }
                    finally
                    {
                        Log.WriteDebug(typeof(PosProxy), string.Format("方法：VersionQuery,{0}action:{1},{2}criteria:{3}{4}耗时{5}豪秒",
                                       System.Environment.NewLine, Enums.GetDescription(action),
                                       System.Environment.NewLine, criteria,
                                       System.Environment.NewLine, sw.Elapsed.TotalMilliseconds));
                    }
                }
                else
                {
                    // When the ping fails, the request is not sent and the caller gets a fixed
                    // network-failure message.
                    qmodel.bResult = false;
                    qmodel.errMsg = "网络连接失败，请检查网络";
                    Log.WriteLog(typeof(PosProxy), "网络连接失败");
                    return qmodel;
                }
                // A blank reply returns the empty PageQueryResult created at the top.
                if (!String.IsNullOrWhiteSpace(result))
                    qmodel = JsonHelp.ToObject<PageQueryResult<T>>(result);
            }
            catch (Exception ex)
            {
                qmodel.bResult = false;
                qmodel.errMsg = ex.Message;
            }
            return qmodel;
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

            #region 阿里云数据库
            // In cloud mode the whole call, including its error handling, belongs to AliSrvProxy,
            // and none of the checks below run.
            if (SysParam.IsCloudModel)
            {
                bizResult = SrvProxy.AliSrvProxy.WebRequest(action,param);
                return bizResult;
            }
            #endregion

            try
            {
                #region 判断客户端时间与服务器是否一致
                // The date check is skipped for the 快递员取号 business type. Every other request needs
                // an extra GetDate round trip first, and a failure there falls through to the
                // catch blocks below.
                if (param.bizType != BizType.快递员取号)
                {
                    DateTime reqDate = Convert.ToDateTime(InstanceSvr.GetDate());
                    // Only the calendar date is compared. For example, server 08:00 and local
                    // 11:00 on the same day pass, but server 23:50 and local 00:10 the next day
                    // are rejected.
                    string posDate = reqDate.ToString("yyyy-MM-dd");
                    string pc = DateTime.Now.ToString("yyyy-MM-dd");
                    if (posDate != pc)
                    {
                        // DateTimeEx.setKicakTune is given the server time, and the request is
                        // then abandoned with an error. The caller must retry after the
                        // adjustment.
                        DateTimeEx.setKicakTune(reqDate);
                        bizResult.bResult = false;
                        bizResult.errMsg = "本机与服务器时间不一致，请保持一致（服务器时间是同步工具的电脑时间）,系统将自动修正时间，如果修正失败请自行修正！";
                        Log.WriteLog(typeof(PosProxy), "本机与服务器时间不一致，请保持一致（服务器时间是同步工具的电脑时间）,系统将自动修正时间，如果修正失败请自行修正！");
                        return bizResult;
                    }
                }
                #endregion

                // Serialized only after the date check, so a rejected request never builds
                // criteria.
                criteria = JsonHelp.ToString(param);

                if (Test())
                {
                    if (GetPageLst())
                    {
                        System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                        sw.Reset();
                        sw.Start();
                        // The stopwatch covers only the service call. The inner catch rethrows so
                        // that the outer handlers below choose the error message.
                        try
                        {
                            result = InstanceSvr.Request(action, criteria);
                            sw.Stop();
                        }
                        catch (Exception ex)
                        {
                            sw.Stop();
                            throw ex;
                        }
                        finally
                        {
                            Log.WriteDebug(typeof(PosProxy), string.Format("方法：WebRequest,{0}action:{1},{2}criteria:{3}{4}耗时{5}豪秒",
                                           System.Environment.NewLine, Enums.GetDescription(action), 
                                           System.Environment.NewLine, criteria, 
                                           System.Environment.NewLine, sw.Elapsed.TotalMilliseconds));
                       }
                    }
                    else
                    {
                        bizResult.bResult = false;
                        bizResult.errMsg = "当前应用程序不是最新版本，请退出程序升级后使用！";
                        Log.WriteLog(typeof(PosProxy), "当前应用程序不是最新版本，请退出程序升级后使用！");
                        return bizResult;
                    }
                }
                else
                {
                    bizResult.bResult = false;
                    bizResult.errMsg = "网络连接失败，请检查网络";
                    Log.WriteLog(typeof(PosProxy), "网络连接失败");
                    return bizResult;
                }

                // A blank reply returns the new BizResult from the top of the method unchanged.
                if (!String.IsNullOrWhiteSpace(result))
                {
                   bizResult = JsonHelp.ToObject<BizResult>(result);
                }
            }
            catch (System.Net.WebException ex)
            {
                // A System.Net.WebException gets a fixed network message. Any other exception
                // exposes its own message to the caller.
                bizResult.bResult = false;
                bizResult.errMsg = "网络异常";
                Log.WriteLog(typeof(PosProxy), ex);
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                Log.WriteLog(typeof(PosProxy), ex);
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
            // For a reference type T this is null. The ping-failure branch and the catch blocks
            // below create an instance before they set its fields.
            T result = default(T);
            String resultJson = string.Empty;
            string criteria = string.Empty;

            try
            {
               // Unlike WebRequest, this overload has no cloud-mode hand-off and no date check: it
               // goes straight to the ping.
               criteria= JsonHelp.ToString(param);
                if (Test())
                {
                    if (GetPageLst())
                    {
                        System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                        sw.Reset();
                        sw.Start();
                        try
                        {
                            resultJson = InstanceSvr.Request(action, criteria);
                            sw.Stop();
                        }
                        catch (Exception ex)
                        {
                            sw.Stop();
                            throw ex;
                        }
                        finally
                        {
                            Log.WriteDebug(typeof(PosProxy), string.Format("方法：WebRequest<T>,{0}action:{1},{2}criteria:{3}{4}耗时{5}豪秒",
                                                   System.Environment.NewLine, Enums.GetDescription(action), 
                                                   System.Environment.NewLine, criteria, 
                                                   System.Environment.NewLine, sw.Elapsed.TotalMilliseconds));
                        }
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = "当前应用程序不是最新版本，请退出程序升级后使用！";
                        Log.WriteLog(typeof(PosProxy), "当前应用程序不是最新版本，请退出程序升级后使用！");
                        return result;
                    }
                }
                else
                {
                    // As in the other methods, an error message is set here.
                    result = Activator.CreateInstance<T>();
                    result.bResult = false;
                    result.errMsg = "网络连接失败，请检查网络";
                    Log.WriteLog(typeof(PosProxy), "网络连接失败");
                    return result;
                }
                // A blank reply leaves result at default(T), which is null for reference types,
                // with no error set.
                if (!String.IsNullOrWhiteSpace(resultJson))
                    result = JsonHelp.ToObject<T>(resultJson);
            }
            catch (System.Net.WebException ex)
            {
                // result is still default(T) if the failure came before deserialization, so an
                // instance is created before it is filled.
                if (result == null) result = Activator.CreateInstance<T>();
                result.bResult = false;
                result.errMsg = "网络异常";
                Log.WriteLog(typeof(PosProxy), ex);
            }
            catch (Exception ex)
            {
                if (result == null) result = Activator.CreateInstance<T>();
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(PosProxy), ex);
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

            try
            {
                criteria = JsonHelp.ToString(param);
                // When the ping fails, nothing is sent and default(T) is returned with no error or
                // exception, so callers cannot tell that case from a blank reply.
                if (Test())
                {
                    if (GetPageLst())
                    {
                        System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                        sw.Reset();
                        sw.Start();
                        try
                        {
                            resultJson = InstanceSvr.Request(action, criteria);
                            sw.Stop();
                        }
                        catch (Exception ex)
                        {
                            sw.Stop();
                            throw ex;
                        }
                        finally
                        {
                            Log.WriteDebug(typeof(PosProxy), string.Format("方法：WebRequestObj<T>,{0}action:{1},{2}criteria:{3}{4}耗时{5}豪秒",
                                                   System.Environment.NewLine, Enums.GetDescription(action), 
                                                   System.Environment.NewLine, criteria, 
                                                   System.Environment.NewLine, sw.Elapsed.TotalMilliseconds));
                        }
                    }
                }
                if (!String.IsNullOrWhiteSpace(resultJson))
                    result = JsonHelp.ToObject<T>(resultJson);
            }
            catch (System.Net.WebException ex)
            {
                Log.WriteLog(typeof(PosProxy), ex);
                // Errors are logged and then propagate, because T has no IResult fields to carry
                // them.
                throw ex;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PosProxy), ex);
                throw ex;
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

            #region 阿里云数据库
            // In cloud mode, paged queries go to ConvertHelper rather than to AliSrvProxy, which
            // WebRequest uses.
            if (SysParam.IsCloudModel)
            {
                qmodel = MILELOR.Food.POS.Service.ConvertHelper.ConvertHelper.WebRequestQuery<T>(action, param);
                return qmodel;
            }
            #endregion

            String result = string.Empty;
            string criteria = string.Empty;
            try
            {


                #region 判断客户端时间与服务器是否一致

                // Unlike WebRequest, there is no business-type exemption here: every query makes
                // the GetDate round trip and compares calendar dates first.
                DateTime reqDate = Convert.ToDateTime(InstanceSvr.GetDate());
                string posDate = reqDate.ToString("yyyy-MM-dd");
                string pc = DateTime.Now.ToString("yyyy-MM-dd");
                if (posDate != pc)
                {
                    DateTimeEx.setKicakTune(reqDate);
                    qmodel.bResult = false;
                    qmodel.errMsg = "本机与服务器时间不一致，请保持一致（服务器时间是同步工具的电脑时间）,系统将自动修正时间，如果修正失败请自行修正！";
                    Log.WriteLog(typeof(PosProxy), "本机与服务器时间不一致，请保持一致（服务器时间是同步工具的电脑时间）,系统将自动修正时间，如果修正失败请自行修正！");
                    return qmodel;
                }
                #endregion

                // Serialized only after the date check passes.
                criteria = JsonHelp.ToString(param);

                if (Test())
                {
                    if (GetPageLst())
                    {
                        System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                        sw.Reset();
                        sw.Start();
                        try
                        {
                            result = InstanceSvr.Request(action, criteria);
                            sw.Stop();
                        }
                        catch (Exception ex)
                        {
                            sw.Stop();
                            throw ex;
                        }
                        finally
                        {
                            Log.WriteDebug(typeof(PosProxy), string.Format("方法：WebRequestQuery<T>,{0}action:{1},{2}criteria:{3}{4}耗时{5}豪秒",
                                                   System.Environment.NewLine, Enums.GetDescription(action), 
                                                   System.Environment.NewLine, criteria, 
                                                   System.Environment.NewLine, sw.Elapsed.TotalMilliseconds));
                        }
                    }
                    else
                    {
                        qmodel.bResult = false;
                        qmodel.errMsg = "当前应用程序不是最新版本，请退出程序升级后使用！";
                        Log.WriteLog(typeof(PosProxy), "当前应用程序不是最新版本，请退出程序升级后使用！");
                        return qmodel;
                    }
                }
                else
                {
                    qmodel.bResult = false;
                    qmodel.errMsg = "网络连接失败，请检查网络";
                    Log.WriteLog(typeof(PosProxy), "网络连接失败");
                    return qmodel;
                }

                if (!String.IsNullOrWhiteSpace(result))
                    qmodel = JsonHelp.ToObject<PageQueryResult<T>>(result);
            }
            catch (Exception ex)
            {
                // Exceptions are turned into errMsg without being written to the error log. Only
                // the inner debug timing log records the call.
                qmodel.bResult = false;
                qmodel.errMsg = ex.Message;
            }
            return qmodel;
        }

        /// <summary>
        /// 返回服务器时间
        /// </summary>
        /// <returns></returns>
        public static string GetDate()
        {
            try
            {
                string serviceDate = string.Empty;
                // The return string carries either the server's date text or an error message, so
                // callers must tell the two apart by content.
                if (Test())
                {
                    if (GetPageLst())
                    {
                        serviceDate = InstanceSvr.GetDate();
                    }
                    else
                    {
                        Log.WriteLog(typeof(PosProxy), "当前应用程序不是最新版本，请退出程序升级后使用！");
                        return "当前应用程序不是最新版本，请退出程序升级后使用！";
                    }
                }
                else
                {
                    Log.WriteLog(typeof(PosProxy), "网络连接失败");
                    return "网络连接失败，请检查网络";
                }
                return serviceDate;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PosProxy), ex.Message);
                // The exception message itself is returned as the result, in the same channel as a
                // date.
                return ex.Message;                
            }
        }


        /// <summary>
        /// POS端管理员在活跃时调用此方法
        /// </summary>
        /// <returns></returns>
        public static string ActiveUserMonitoring(Food.Model.Token.log_posverModel log)
        {
            try
            {
                // Never reassigned, so a successful call returns an empty string. Any non-empty
                // return is an error message.
                string serviceDate = string.Empty;
                if (Test())
                {
                    if (GetPageLst())
                    {
                        // Fire-and-forget from the caller's view: the service returns nothing, and
                        // only exceptions are surfaced, as their message text.
                        InstanceSvr.ActiveUserMonitoring(log);
                    }
                    else
                    {
                        Log.WriteLog(typeof(PosProxy), "当前应用程序不是最新版本，请退出程序升级后使用！");
                        return "当前应用程序不是最新版本，请退出程序升级后使用！";
                    }
                }
                else
                {
                    Log.WriteLog(typeof(PosProxy), "网络连接失败");
                    return "网络连接失败，请检查网络";
                }
                return serviceDate;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PosProxy), ex.Message);
                return ex.Message;
            }
        }



        /// <summary>
        /// Builds the shared client on first use and again after it faults.
        /// </summary>
        private static PosService.PosSrvClient InstanceSvr
        {
            get
            {
                // This unlocked check is the fast path: a healthy client is returned without
                // taking the lock.
                if (_instanceSvr == null || _instanceSvr.State == CommunicationState.Faulted)
                {
                    lock (locker)
                    {
                        // Rechecked under the lock, so two threads that both saw a faulted client
                        // do not both rebuild it.
                        if (_instanceSvr == null || _instanceSvr.State == CommunicationState.Faulted)
                        {
                            if (_instanceSvr != null)
                            {
                                // Aborted because a faulted channel cannot close gracefully. It is
                                // set to null so that a failed rebuild leaves null, not a dead
                                // client.
                                _instanceSvr.Abort();
                                _instanceSvr = null;
                            }
                            #region 创建OMSSRV接口代理
                            // Only Faulted triggers a rebuild here: a client that has reached
                            // Closed would be returned as is.
                            string ServiceUrl = ConfigurationManager.AppSettings["posSrv"];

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
                                // A missing or malformed "posSrv" setting makes EndpointAddress
                                // throw. The catch logs it and the property returns null.
                                EndpointAddress endpoint = new EndpointAddress(ServiceUrl);
                                _instanceSvr = new PosService.PosSrvClient(basicHttpBinding, endpoint);

                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(typeof(PosProxy), ex);
                            }

                            #endregion
                        }

                    }
                }
                return _instanceSvr;
            }
        }

        /// <summary>
        /// Serializes client creation. The fast path in InstanceSvr reads the field without holding
        /// it.
        /// </summary>
        private static readonly object locker = new object();
    }
}
