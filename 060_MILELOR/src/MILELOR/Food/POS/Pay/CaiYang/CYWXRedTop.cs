/*
 * Submits a recharge order for a mobile number to a remote service, polls it until it settles and
 * returns the outcome as a PayResult. The flow matches CYWXChange: one SubmitOrder, then
 * QueryOrder every two seconds for up to five minutes, and on state 0 or 3 a RefundOrder followed
 * by a second five-minute polling loop. A retCode of -9 from any helper ends the flow. It differs
 * in three ways: the mobile number is required and sent with the order, the state comes from the
 * integer orderState of the query response, and a success may carry no QR code.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Threading;
using MILELOR.Utility;

namespace MILELOR.Food.POS.Pay.CaiYang
{
    /// <summary>
    /// 微信红包充值
    /// </summary>
    public class CYWXRedTop : ICYComInterface
    {
        /// <summary>
        /// Same layout as CYWXChange's base, pointing at a different service path. Each helper
        /// appends its own method name after "MethodName=".
        /// </summary>
        private const string httpBaseUrl = @"http://203.0.113.10:2315/wechatrecharge_OUTER_t90fs/OtherServices_0xgc4wuw86/WcfIndex.ashx?FormatType=Json&NameSpace=&ClassType=wechatrecharge_OUTER_t90fs_WsIndex&MethodName=";

        /// <summary>
        /// 返回提交微信红包充值数据
        /// </summary>
        /// <param name="payConfig"></param>
        /// <returns></returns>
        public PayResult ReturnSubmitMassage(CYPayConfig payConfig)
        {
            PayResult result = new PayResult();
            try
            {
                // Checked before any network call, because SubmitOrder calls Trim on the mobile
                // number. Status is not set here, so it keeps PayResult's default.
                if (String.IsNullOrEmpty(payConfig.mobile))
                {
                    result.msg = "手机号码 不能为空";
                    return result;
                }

                CYSubmitOrderResult submitResult = this.SubmitOrder(payConfig);
                // -9 aborts before polling, while other submit codes still go on to polling.
                if (submitResult.retCode == -9)
                {
                    result.status = false;
                    result.msg = submitResult.retMessage;
                    return result;
                }
                // The deadline is set once and the clock is re-read on each pass, so polling lasts
                // five minutes in total.
                DateTime now = DateTime.Now.AddMinutes(5);
                for (DateTime current = DateTime.Now; current < now; current = DateTime.Now)
                {
                    CYQueryOrderResult queryResult = this.QueryOrder(payConfig);
                    // A null response waits two seconds and retries. The message is kept in case
                    // the deadline ends the loop.
                    if (queryResult == null)
                    {
                        result.status = false;
                        result.msg = submitResult.retMessage + "，   未查询到相关信息，可能提交失败";
                        Thread.Sleep(2000);
                        continue;
                    }
                    // A failed query request stops the flow at once, reporting both the submit and
                    // query messages.
                    if (queryResult.retCode == -9)//网络异常
                    {
                        result.status = false;
                        result.msg = submitResult.retMessage + "，" + queryResult.retMessage;
                        return result;
                    }
                    else if (queryResult.retCode != 1)
                    {
                        // Codes other than 1 and -9 are retried after two seconds, keeping the
                        // server message.
                        result.status = false;
                        result.msg = submitResult.retMessage + "，" + queryResult.retMessage;
                        Thread.Sleep(2000);
                        continue;
                    }
                    // Unlike CYWXChange, the state is the response's own integer orderState, not a
                    // field parsed from retData.
                    switch (queryResult.orderState)
                    {
                        case 1:
                            RetData outerRet = null;
                            Log.WriteDebug("retParam: " + queryResult.retParam);
                            // retParam may be blank. The order then still counts as paid, with a
                            // null QRCode.
                            if(!string.IsNullOrWhiteSpace(queryResult.retParam))
                            {
                                outerRet = JsonConvert.DeserializeObject<RetData>(queryResult.retParam);
                                Log.WriteDebug("outerRet.URL: " + outerRet.URL);
                            }
                            
                            result.status = true;
                            result.QRCode = outerRet == null ? null : Util.MakeQRCode(outerRet.URL);
                            result.msg = submitResult.retMessage + "，" + queryResult.retMessage;
                            return result;
                        case 2:
                            // 2 means still in progress, so the loop waits and queries again. This
                            // continue applies to the for loop.
                            Thread.Sleep(2000);
                            continue;
                        case 0:
                        case 3:
                            // 0 and 3 trigger a cancel, followed by a fresh polling window for the
                            // cancellation's outcome.
                            CYRefundOrderResult cancelResult = this.RefundOrder(payConfig);
                            // Only -9 stops here. The cancel response's code is not otherwise
                            // checked before polling.
                            if (cancelResult.retCode == -9)
                            {
                                result.status = false;
                                result.msg = cancelResult.retMessage;
                                return result;
                            }

                            // A new five-minute window, counted from after the cancel request.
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
                                // -9 stops at once. Other non-1 codes retry after two seconds, and
                                // only the query message is reported.
                                if (queryResultCancel.retCode == -9)//网络异常
                                {
                                    result.status = false;
                                    result.msg = queryResultCancel.retMessage;
                                    return result;
                                }
                                else if (queryResultCancel.retCode != 1)
                                {
                                    result.status = false;
                                    result.msg = queryResultCancel.retMessage;
                                    Thread.Sleep(2000);
                                    continue;
                                }

                                switch (queryResultCancel.orderState)
                                {
                                    // 2 keeps waiting. States 0, 1 and 3 all return status false
                                    // with the query message, so a cancelled recharge never
                                    // reports success and, unlike CYWXChange, carries no QR code.
                                    case 2:
                                        Thread.Sleep(2000);
                                        continue;
                                    case 0:
                                    case 1:
                                    case 3:
                                        result.status = false;
                                        result.msg = queryResultCancel.retMessage;
                                        return result;
                                    default:
                                        // Other cancel states are re-queried at once, without
                                        // sleeping.
                                        continue;
                                }
                            }//查詢closed
                            // This leaves the switch only. When the cancel window expires, the
                            // outer loop resumes only if its own deadline has not passed.
                            break;
                        default:
                            // Unrecognised states are re-queried at once, without sleeping.
                            continue;
                    }
                    //end for
                }
            }
            catch (System.Net.WebException ex)
            {
                result.status = false;
                result.msg = "网络异常，请检查网络是否连通";
                MILELOR.Utility.Log.WriteLog(typeof(CYWXRedTop), ex.ToString() + "\n" + httpBaseUrl);
            }
            catch (Exception ex)
            {
                // Catches failures raised here rather than in the helpers, such as a malformed
                // retParam, and returns the exception message.
                result.status = false;
                result.msg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(CYWXRedTop), ex);
            }
            // Also reached when the outer deadline expires. The status and message set last are
            // returned.
            return result;
        }

        /// <summary>
        ///  提交订单
        /// </summary>
        /// <param name="payConfig"></param>
        /// <returns></returns>
        public CYSubmitOrderResult SubmitOrder(CYPayConfig payConfig)
        {
            Dictionary<string, object> postData = new Dictionary<string, object>();
            // Created before the try so that the catch blocks have an object to mark with -9.
            CYSubmitOrderResult result = new CYSubmitOrderResult();
            Log.WriteDebug("SubmitOrder" + JsonHelp.ToString(new { payConfig.storeCode, payConfig.macAddr, payConfig.uid, payConfig.orderNo, payConfig.amount }));
            try
            {
                postData.Add("storeCode", payConfig.storeCode);
                postData.Add("macAddr", payConfig.macAddr);
                // uuid carries config.uid. QueryOrder and RefundOrder send the same value, which
                // ties them to this order.
                postData.Add("uuid", payConfig.uid);
                postData.Add("storeOrdNum", payConfig.orderNo);
                postData.Add("amount", payConfig.amount);
                // The fee is always sent as "0".
                postData.Add("fee", "0");
                // submitParam is a hand-built JSON string carrying the trimmed mobile number,
                // which is inserted verbatim.
                postData.Add("submitParam", "{\"Mobile\":\"" + payConfig.mobile.Trim() + "\"}");
                string postString = DemoApiTools.ObjectToJson(postData);
                // FuncCallResult encrypts with AppKey, posts the request and returns the decrypted
                // response.
                string httpResponse = DemoApiTools.FuncCallResult(httpBaseUrl + "rechargeSubmit", postString, payConfig.AppId, payConfig.AppKey);

                result = JsonConvert.DeserializeObject<CYSubmitOrderResult>(httpResponse);
            }
            catch (System.Net.WebException ex)
            {
                // Failure is marked with -9 for ReturnSubmitMassage instead of being thrown.
                result.retCode = -9;
                result.retMessage = "网络异常，请检查网络是否连通";
                MILELOR.Utility.Log.WriteLog(typeof(CYWXRedTop), ex);
            }
            catch (Exception ex)
            {
                result.retCode = -9;
                result.retMessage = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(CYWXRedTop), ex);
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
            Dictionary<string, object> postData = new Dictionary<string, object>();
            CYRefundOrderResult result = new CYRefundOrderResult();
            Log.WriteDebug("RefundOrder" + JsonHelp.ToString(new { payConfig.storeCode, payConfig.macAddr, payConfig.uid, payConfig.orderNo, payConfig.amount }));
            try
            {
                // Only store, device and uid identify the recharge to cancel; orderNo and amount
                // are not sent.
                postData.Add("storeCode", payConfig.storeCode);
                postData.Add("macAddr", payConfig.macAddr);
                postData.Add("uuid", payConfig.uid);
                string postString = DemoApiTools.ObjectToJson(postData);
                string httpResponse = DemoApiTools.FuncCallResult(httpBaseUrl + "recharageCancel", postString, payConfig.AppId, payConfig.AppKey);
                result = JsonConvert.DeserializeObject<CYRefundOrderResult>(httpResponse);
            }
            catch (System.Net.WebException ex)
            {
                result.retCode = -9;
                result.retMessage = "网络异常，请检查网络是否连通";
                MILELOR.Utility.Log.WriteLog(typeof(CYWXRedTop), ex);
            }
            catch (Exception ex)
            {
                result.retCode = -9;
                result.retMessage = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(CYWXRedTop), ex);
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
            Dictionary<string, object> postData = new Dictionary<string, object>();
            CYQueryOrderResult result = new CYQueryOrderResult();
            Log.WriteDebug("QueryOrder" + JsonHelp.ToString(new { payConfig.storeCode, payConfig.macAddr, payConfig.uid, payConfig.orderNo, payConfig.amount }));
            try
            {
                // These are the same identifying fields as RefundOrder, so the query tracks the
                // order submitted with this uid.
                postData.Add("storeCode", payConfig.storeCode);
                postData.Add("macAddr", payConfig.macAddr);
                postData.Add("uuid", payConfig.uid);
                string postString = DemoApiTools.ObjectToJson(postData);
                string httpResponse = DemoApiTools.FuncCallResult(httpBaseUrl + "recharageQuery", postString, payConfig.AppId, payConfig.AppKey);

                result = JsonConvert.DeserializeObject<CYQueryOrderResult>(httpResponse);
            }
            catch (System.Net.WebException ex)
            {
                // -9 ends ReturnSubmitMassage's polling at once.
                result.retCode = -9;
                result.retMessage = "网络异常，请检查网络是否连通";
                MILELOR.Utility.Log.WriteLog(typeof(CYWXRedTop), ex);
            }
            catch (Exception ex)
            {
                result.retCode = -9;
                result.retMessage = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(CYWXRedTop), ex);
            }
            return result;
        }

    }
}
