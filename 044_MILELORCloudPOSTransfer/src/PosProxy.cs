/*
 * Sends POS requests to a SOAP web service over HTTP and wraps the text reply in a Result.
 * NetRequest passes the work to NetCall.Run, whose delegate runs DoNetRequest. DoNetRequest picks
 * the service operation that matches the NetReqEnum value and forwards the JSON payload, checksum
 * and key to it. It gets a client from InstanceSvr, which builds a new ServiceClient for every
 * request and stores it in the shared static field. Failures do not propagate: they are logged and
 * returned as a Result with bResult false, an error code and a message.
 */
using MILELOR.Cloud.POS.Transfer.posSvr;
using MILELOR.Cloud.POS.Transfer.Model;
using MILELOR.Cloud.POS.Model;
using Result = MILELOR.Cloud.POS.Transfer.Model.Result;
using MILELOR.Utility;
using System;
using System.ServiceModel;
using System.Xml;
using System.Net;

namespace MILELOR.Cloud.POS.Transfer
{
    /// <summary>
    /// Has only static members, so callers use PosProxy.NetRequest without creating an instance.
    /// </summary>
    class PosProxy
    {
        private static object objInstance = new object();
        /// <summary>
        /// Holds the client last built by InstanceSvr; it is overwritten on every call, so no
        /// connection carries over from one request to the next.
        /// </summary>
        private static ServiceClient _instanceSvr = null;

        /// <summary>
        /// Callers should test bResult before reading oResult; on success oResult holds the
        /// service's reply string without any parsing.
        /// </summary>
        public static Result NetRequest(string srvAddr, NetReqEnum action, string json, string md5, string key)
        {
            // Mono's HttpWebRequest awaits the reply on the caller's SynchronizationContext (058 NetCall).
            return NetCall.Run(() => DoNetRequest(srvAddr, action, json, md5, key));
        }

        /// <summary>
        /// Maps one action to one service operation and returns its reply text, or an error in the
        /// Result when the call fails.
        /// </summary>
        private static Result DoNetRequest(string srvAddr, NetReqEnum action, string json, string md5, string key)
        {
            Result rslt = new Result();
            // Success is assumed up front and only the catch blocks below set this to false, so
            // any call that returns counts as success, whatever the reply says.
            rslt.bResult = true;
            string result = string.Empty;
            try
            {
                // Each case gets its client through InstanceSvr, so the binding settings apply to
                // every operation. An action not listed falls to default, leaving result empty,
                // and the caller gets bResult true with an empty string.
                switch (action)
                {
                    case NetReqEnum.Login:
                        result = InstanceSvr(srvAddr).Login(json, md5, key);
                        break;
                    case NetReqEnum.NewVipInfo:
                        result = InstanceSvr(srvAddr).NewVipInfo(json, md5, key);
                        break;
                    case NetReqEnum.UpdateVipInfo:
                        result = InstanceSvr(srvAddr).UpdateVipInfo(json, md5, key);
                        break;
                    case NetReqEnum.SelectVipInfo:
                        result = InstanceSvr(srvAddr).SelectVipInfo(json, md5, key);
                        break;
                    case NetReqEnum.DownData:
                        result = InstanceSvr(srvAddr).DownLoadDataPage(json, md5, key);
                        break;
                    case NetReqEnum.IsDownData:
                        result = InstanceSvr(srvAddr).IsDownData(json, md5, key);
                        break;
                    case NetReqEnum.GetFreeNo:
                        result = InstanceSvr(srvAddr).GetFreeNO(json, md5, key);
                        break;
                    case NetReqEnum.GetJh:
                        result = InstanceSvr(srvAddr).GetJhNo(json, md5, key);
                        break;
                    case NetReqEnum.SelectStock:
                        result = InstanceSvr(srvAddr).SelectStock(json, md5, key);
                        break;
                    case NetReqEnum.SelectStockNum:
                        result = InstanceSvr(srvAddr).SelectStockNum(json, md5, key);
                        break;
                    case NetReqEnum.SelectStockNumS:
                        result = InstanceSvr(srvAddr).SelectStockNumS(json, md5, key);
                        break;
                    case NetReqEnum.GetBigPic:
                        result = InstanceSvr(srvAddr).GetBigPic(json, md5, key);
                        break;
                    case NetReqEnum.GetMaxSheetNo:
                        result = InstanceSvr(srvAddr).GetMaxSheetNO(json, md5, key);
                        break;
                    case NetReqEnum.VipRecharge:
                        result = InstanceSvr(srvAddr).Viprecharge(json, md5, key);
                        break;
                    case NetReqEnum.GetPublicInfo:
                        result = InstanceSvr(srvAddr).GetPublicInfo(json, md5, key);
                        break;
                    case NetReqEnum.NewItemInfo:
                        result = InstanceSvr(srvAddr).NewItemInfo(json, md5, key);
                        break;
                    case NetReqEnum.GetGiftLst:
                        result = InstanceSvr(srvAddr).GetGiftLst(json, md5, key);
                        break;
                    case NetReqEnum.SaveScoreExchange:
                        result = InstanceSvr(srvAddr).SaveScoreExchange(json, md5, key);
                        break;
                    case NetReqEnum.VipSoreExChange:
                        result = InstanceSvr(srvAddr).VipSoreExChange(json, md5, key);
                        break;
                    case NetReqEnum.VipExistCardNo:
                        result = InstanceSvr(srvAddr).VipExistCardNo(json, md5, key);
                        break;
                    case NetReqEnum.DownImgData:
                        result = InstanceSvr(srvAddr).DownLoadImages(json, md5, key);
                        break;
                    // DeleteImages and DeleteItemFile take only the JSON payload; md5 and key are
                    // not forwarded for these two actions.
                    case NetReqEnum.DeleteImages:
                        result = InstanceSvr(srvAddr).DeleteImages(json);
                        break;
                    case NetReqEnum.DownItemData:
                        result = InstanceSvr(srvAddr).DownLoadItem(json, md5, key);
                        break;
                    case NetReqEnum.DeleteItemFile:
                        result = InstanceSvr(srvAddr).DeleteItemFile(json);
                        break;
                    case NetReqEnum.CheckBigDataDownLoad:
                        result = InstanceSvr(srvAddr).CheckBigDataDownLoad(json, md5, key);
                        break;
                    case NetReqEnum.BigDataDownLoad:
                        result = InstanceSvr(srvAddr).BigDataDownLoad(json, md5, key);
                        break;
                    default:
                        break;
                }
                // Reached only when the service call returns normally; any exception skips this,
                // leaving oResult unset.
                rslt.oResult = result;
            }
            catch (WebException ex)
            {
                rslt.bResult = false;
                rslt.errMsg = "网络无法连接！";
                rslt.sErrCode = Utils.ToStringEx(WarnEnum.NetConnectErrorNo, false);
                Log.WriteLog(typeof(PosProxy), "WebException:" + ex);
                Log.WriteDebug("action:" + action.ToString());
                return rslt;
            }
            catch (CommunicationException ex)
            {
                // WCF communication failures, including service faults, get the general network
                // error code.
                rslt.bResult = false;
                rslt.errMsg = "网络无法连接!！";
                Log.WriteLog(typeof(PosProxy), "CommunicationException:" + ex);
                rslt.sErrCode = Utils.ToStringEx(WarnEnum.NetErrorNo, false);
                return rslt;
            }
            catch (Exception ex)
            {
                // Any other exception lands here; it shares the NetErrorNo code with the
                // CommunicationException case and differs only in its message.
                rslt.bResult = false;
                Log.WriteLog(typeof(PosProxy), "Exception:" + ex);
                rslt.sErrCode = Utils.ToStringEx(WarnEnum.NetErrorNo, false);
                rslt.errMsg = "网络异常！";
                return rslt;
            }

            // Success path: bResult is still true and oResult holds the reply.
            return rslt;
        }


        /// <summary>
        /// Builds a client for the given address over a plain HTTP binding; srvAddr must be a full
        /// absolute URI, because EndpointAddress rejects a malformed one, which lands in the catch
        /// below.
        /// </summary>
        private static ServiceClient InstanceSvr(string srvAddr)
        {
            try
            {
                BasicHttpBinding binding = new BasicHttpBinding();

                // All four timeouts are set to 23 hours 59 minutes, so a slow call is not cut off
                // by the shorter default timeouts.
                binding.ReceiveTimeout = new TimeSpan(23, 59, 0);
                binding.OpenTimeout = new TimeSpan(23, 59, 0);
                binding.SendTimeout = new TimeSpan(23, 59, 0);
                binding.CloseTimeout = new TimeSpan(23, 59, 0);
                // The limit is in bytes; WCF rejects a larger reply, and DoNetRequest receives
                // that rejection as an exception.
                binding.MaxReceivedMessageSize = 256548536;
                // Raising the string and array quotas to int.MaxValue lets large JSON strings in
                // the SOAP reply be read; the default string quota of 8192 characters would reject
                // them.
                binding.ReaderQuotas = new XmlDictionaryReaderQuotas
                {
                    MaxStringContentLength = int.MaxValue,
                    MaxArrayLength = int.MaxValue
                };

                // Each call replaces the shared field with a new client instead of reusing the
                // previous one.
                _instanceSvr = new ServiceClient(binding, new EndpointAddress(srvAddr));
            }
            catch (Exception ex)
            {
                // Clearing the field ensures a failed build does not return the client from an
                // earlier call.
                _instanceSvr = null;
                Log.WriteLog(typeof(PosProxy), ex);
            }
            // If building the client throws, the exception is logged and null is returned; it then
            // surfaces in NetRequest as a general exception.
            return _instanceSvr;
        }
    }
}
