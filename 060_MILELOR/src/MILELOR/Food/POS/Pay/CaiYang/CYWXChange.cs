/*
 * Submits an order to a remote service, polls its state until it is paid, still pending or must be
 * cancelled, and turns the outcome into a PayResult with a QR code built from the returned URL.
 * ReturnSubmitMassage drives the flow: SubmitOrder once, then QueryOrder every two seconds for up
 * to five minutes. On state "0" or "3" it calls RefundOrder and then runs a second polling loop of
 * the same length. The three helpers go through DemoApiTools.FuncCallResult, which encrypts and
 * posts the request. They report their own failures as retCode -9 instead of throwing, and
 * ReturnSubmitMassage treats that code as fatal.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Threading;
using MILELOR.Utility;

namespace MILELOR.Food.POS.Pay.CaiYang
{
    /// <summary>
    /// 微信兑外币
    /// </summary>
    public class CYWXChange : ICYComInterface
    {
        /// <summary>
        /// The query string ends with "MethodName=", so each helper appends its operation
        /// (comSubInterface, comRefundInterface or comQueryInterface) to pick the service method.
        /// </summary>
        private const string httpBaseUrl = @"http://203.0.113.10:2315/cycominterface_OUTER_t90fs/OtherServices_0xgc4wuw86/WcfIndex.ashx?FormatType=Json&NameSpace=&ClassType=cycominterface_OUTER_t90fs_WsIndex&MethodName=";

        /// <summary>
        /// 返回提交微信兑外币数据
        /// </summary>
        /// <param name="payConfig"></param>
        /// <returns></returns>
        public PayResult ReturnSubmitMassage(CYPayConfig payConfig)
        {
            PayResult result = new PayResult();
            try
            {
                CYSubmitOrderResult submitResult = SubmitOrder(payConfig);
                // -9 is the marker that this class's helpers set in their catch blocks. It stops
                // the flow before any polling, while any other submit code still goes on to
                // polling.
                if (submitResult.retCode == -9)
                {
                    result.status = false;
                    result.msg = submitResult.retMessage;
                    return result;
                }
                // The deadline is fixed once and the clock is re-read on each pass, so polling
                // lasts five minutes in total. At about 2 s per waiting pass, that is roughly 150
                // queries.
                DateTime now = DateTime.Now.AddMinutes(5);
                for (DateTime current = DateTime.Now; current < now; current = DateTime.Now)
                {
                    CYQueryOrderResult queryResult = this.QueryOrder(payConfig);
                    // A null result is treated as not yet visible on the server. The message is
                    // kept in case the deadline ends the loop, then the loop waits and queries
                    // again.
                    if (queryResult == null)
                    {
                        result.status = false;
                        result.msg = submitResult.retMsg + "，   未查询到相关信息，可能提交失败";
                        Thread.Sleep(2000);
                        continue;
                    }

                    // A -9 from QueryOrder means the request itself failed, so polling stops at
                    // once instead of retrying.
                    if (queryResult.retCode == -9)//网络异常
                    {
                        result.status = false;
                        result.msg = submitResult.retMsg + "，" + queryResult.retMessage;
                        return result;
                    }
                    else if (queryResult.retCode != 1)
                    {
                        // Any code other than 1 or -9 is retried after two seconds. The message is
                        // kept so that a timeout returns the last server reason.
                        result.status = false;
                        result.msg = submitResult.retMsg + "，" + queryResult.retMsg;
                        Thread.Sleep(2000);
                        continue;
                    }

                    // Reached only when retCode is 1. The state and the payment URL are read from
                    // the JSON string retData, not from the top-level orderState field, and Trim
                    // tolerates padded state text.
                    RetData outerRet = JsonConvert.DeserializeObject<RetData>(queryResult.retData);
                    switch (outerRet.OrderState.Trim())
                    {
                        case "1":
                            // "1" is the only success exit, and the returned URL is rendered as a
                            // QR code.
                            result.status = true;
                            result.QRCode = Util.MakeQRCode(outerRet.URL);
                            result.msg = submitResult.retMsg + "，" + queryResult.retMsg;
                            return result;
                        case "2":
                            // "2" means still in progress. The continue here continues the for
                            // loop, not the switch, so the next query follows after the sleep.
                            Thread.Sleep(2000);
                            continue;
                        case "3":
                        case "0":
                            // "0" and "3" cancel the order and then poll again to learn how the
                            // cancellation settled.
                            CYRefundOrderResult cancelResult = this.RefundOrder(payConfig);
                            // Only a failed cancel request (-9) ends the flow here. Any other
                            // cancel code goes on to polling.
                            if (cancelResult.retCode == -9)
                            {
                                result.status = false;
                                result.msg = submitResult.retMsg + "，" + cancelResult.retMessage;
                                return result;
                            }
                            // This is a separate five-minute window, counted from after the cancel
                            // request.
                            DateTime nowCancel = DateTime.Now.AddMinutes(5);
                            for (DateTime currentCancel = DateTime.Now; currentCancel < nowCancel; currentCancel = DateTime.Now)
                            {
                                CYQueryOrderResult queryResultCancel = this.QueryOrder(payConfig);

                                if (queryResultCancel == null)
                                {
                                    result.status = false;
                                    result.msg = "未查询到相关信息，可能提交失败";
                                    Thread.Sleep(2000);
                                    continue;
                                }

                                // Same handling as in the outer loop: -9 stops at once, while null
                                // and other non-1 codes wait and retry.
                                if (queryResultCancel.retCode == -9)//网络异常
                                {
                                    result.status = false;
                                    result.msg = submitResult.retMsg + "，" + queryResultCancel.retMessage;
                                    return result;
                                }
                                else if (queryResultCancel.retCode != 1)
                                {
                                    result.status = false;
                                    result.msg = submitResult.retMsg + "，" + queryResultCancel.retMsg;
                                    Thread.Sleep(2000);
                                    continue;
                                }

                                RetData outerRetCancel = JsonConvert.DeserializeObject<RetData>(queryResultCancel.retData);
                                switch (outerRetCancel.OrderState.Trim())
                                {
                                    // "2" keeps waiting. Every settled state, "0", "1" or "3",
                                    // returns status false with the query message and a QR code of
                                    // the returned URL, so a cancelled order is never reported as
                                    // paid.
                                    case "2":
                                        Thread.Sleep(2000);
                                        continue;
                                    case "0":
                                    case "1":
                                    case "3":
                                        result.status = false;
                                        result.QRCode = Util.MakeQRCode(outerRetCancel.URL);
                                        result.msg = queryResultCancel.retMsg;
                                        return result;
                                    default:
                                        // Unrecognised cancel states are re-queried at once,
                                        // without sleeping.
                                        continue;
                                }
                            }//查詢closed
                            // This leaves only the switch. If the cancel window expires, the outer
                            // loop resumes polling only when its own deadline has not yet passed.
                            break;
                        default:
                            // Unrecognised states are re-queried at once, without sleeping.
                            continue;
                    }
                }//循环结束
            }
            catch (System.Net.WebException ex)
            {
                result.status = false;
                result.msg = "网络异常，请检查网络是否连通";
                MILELOR.Utility.Log.WriteLog(typeof(CYWXChange), ex.ToString() + "\n" + httpBaseUrl);
            }
            catch (Exception ex)
            {
                // Catches failures raised in this method rather than in the helpers, such as a
                // malformed retData or a null OrderState. The flow then ends with the exception
                // message.
                result.status = false;
                result.msg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(CYWXChange), ex);
            }
            // Also reached when the outer deadline expires. The result then carries whatever
            // status and message were set last.
            return result;
        }

        /// <summary>
        ///  提交订单
        /// </summary>
        /// <param name="payConfig"></param>
        /// <returns></returns>
        public CYSubmitOrderResult SubmitOrder(CYPayConfig payConfig)
        {
            // Created before the try so that the catch blocks have an object to mark with -9. On
            // success it is replaced by the deserialized response.
            CYSubmitOrderResult result = new CYSubmitOrderResult();
            // Only the identifying fields and the amount are logged; AppId and AppKey are left
            // out.
            Log.WriteDebug("SubmitOrder" + JsonHelp.ToString(new { payConfig.storeCode, payConfig.macAddr, payConfig.uid, payConfig.orderNo, payConfig.amount }));
            Dictionary<string, object> postData = new Dictionary<string, object>();
            try
            {
                postData.Add("storeCode", payConfig.storeCode);
                postData.Add("macAddr", payConfig.macAddr);
                // The server field uuid carries config.uid. QueryOrder and RefundOrder send the
                // same value, so uid is what ties the later calls to this order.
                postData.Add("uuid", payConfig.uid);
                postData.Add("bizCode", "83");
                postData.Add("storeOrdNum", payConfig.orderNo);
                postData.Add("amount", payConfig.amount);
                // param is a hand-built JSON string that is sent as a string value inside the
                // outer JSON. orderNo is inserted verbatim, so it must not contain quotes. Each
                // call adds a fresh GUID with its hyphens removed, in lower case (32 hex
                // characters), which is separate from uid.
                string param = "{" + "\"storeOrdNum\":" + "\"" + payConfig.orderNo + "\"" + ",\"uuid\":" + "\"" + Guid.NewGuid().ToString().Replace("-", "").ToLower() + "\"" + ",\"bizType\":\"2\"" + "}";
                postData.Add("param", param);
                string postString = DemoApiTools.ObjectToJson(postData);
                // FuncCallResult encrypts the body with AppKey, tags it with AppId and returns the
                // already decrypted response JSON.
                string httpResponse = DemoApiTools.FuncCallResult(httpBaseUrl + "comSubInterface", postString, payConfig.AppId, payConfig.AppKey);
                Log.WriteDebug("CYWXChange:SubmitOrder" + httpResponse);
                result = JsonConvert.DeserializeObject<CYSubmitOrderResult>(httpResponse);
            }
            catch (System.Net.WebException ex)
            {
                // Failure is marked with -9 instead of being thrown, so the caller decides whether
                // to stop.
                result.retCode = -9;
                result.retMessage = "网络异常，请检查网络是否连通";
                MILELOR.Utility.Log.WriteLog(typeof(CYWXChange), ex);
            }
            catch (Exception ex)
            {
                result.retCode = -9;
                result.retMessage = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(CYWXChange), ex);
            }
            return result;
        }
        /// <summary>
        /// 撤销订单
        /// </summary>
        /// <param name="payConfig"></param>
        /// <returns></returns>
        public CYRefundOrderResult RefundOrder(CYPayConfig payConfig)
        {
            CYRefundOrderResult result = new CYRefundOrderResult();
            Dictionary<string, object> postData = new Dictionary<string, object>();
            Log.WriteDebug("RefundOrder" + JsonHelp.ToString(new { payConfig.storeCode, payConfig.macAddr, payConfig.uid, payConfig.orderNo, payConfig.amount }));
            try
            {
                // Only store, device and uid are sent, so the order to cancel is identified by
                // uid, not by orderNo.
                postData.Add("storeCode", payConfig.storeCode);
                postData.Add("macAddr", payConfig.macAddr);
                postData.Add("uuid", payConfig.uid);
                string postString = DemoApiTools.ObjectToJson(postData);
                string httpResponse = DemoApiTools.FuncCallResult(httpBaseUrl + "comRefundInterface", postString, payConfig.AppId, payConfig.AppKey);
                Log.WriteDebug("CYWXChange:RefundOrder" + httpResponse);
                result = JsonConvert.DeserializeObject<CYRefundOrderResult>(httpResponse);
            }
            catch (System.Net.WebException ex)
            {
                result.retCode = -9;
                result.retMessage = "网络异常，请检查网络是否连通";
                MILELOR.Utility.Log.WriteLog(typeof(CYWXChange), ex);
            }
            catch (Exception ex)
            {
                result.retCode = -9;
                result.retMessage = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(CYWXChange), ex);
            }
            return result;
        }
        /// <summary>
        /// 查询订单
        /// </summary>
        /// <param name="payConfig"></param>
        /// <returns></returns>
        public CYQueryOrderResult QueryOrder(CYPayConfig payConfig)
        {
            CYQueryOrderResult result = new CYQueryOrderResult();
            Dictionary<string, object> postData = new Dictionary<string, object>();
            Log.WriteDebug("QueryOrder" + JsonHelp.ToString(new { payConfig.storeCode, payConfig.macAddr, payConfig.uid, payConfig.orderNo, payConfig.amount }));
            try
            {
                // These are the same three fields as RefundOrder, so the query reports on the
                // order submitted with this uid.
                postData.Add("storeCode", payConfig.storeCode);
                postData.Add("macAddr", payConfig.macAddr);
                postData.Add("uuid", payConfig.uid);
                string postString = DemoApiTools.ObjectToJson(postData);
                string httpResponse = DemoApiTools.FuncCallResult(httpBaseUrl + "comQueryInterface", postString, payConfig.AppId, payConfig.AppKey);
                Log.WriteDebug("CYWXChange:QueryOrder" + httpResponse);
                result = JsonConvert.DeserializeObject<CYQueryOrderResult>(httpResponse);
            }
            catch (System.Net.WebException ex)
            {
                // -9 makes ReturnSubmitMassage stop polling instead of retrying.
                result.retCode = -9;
                result.retMessage = "网络异常，请检查网络是否连通";
                MILELOR.Utility.Log.WriteLog(typeof(CYWXChange), ex);
            }
            catch (Exception ex)
            {
                result.retCode = -9;
                result.retMessage = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(CYWXChange), ex);
            }
            return result;
        }

    }
}
