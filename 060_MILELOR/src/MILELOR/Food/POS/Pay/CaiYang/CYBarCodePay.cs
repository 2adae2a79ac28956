/*
 * Takes a payment by sending a scanned customer barcode or QR code to a remote HTTP service.
 * SubmitOrder sends the charge, then QueryOrder is polled for up to two minutes, and the order
 * state inside the reply's Msg JSON decides between success, a revoke, or another wait.
 * GetReturnPay revokes the order with RefundOrder and then polls for up to five more minutes for
 * the final state; it also runs when the two-minute window closes without an answer. All three
 * requests identify the order by payConfig.uid and map exceptions to retCode -9, which every
 * caller treats as an immediate stop. Service-level success is Result == "1".
 */
using MILELOR.Utility;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net;

namespace MILELOR.Food.POS.Pay.CaiYang
{
    public class CYBarCodePay : ICYComInterface
    {
        /// <summary>
        /// Operation names appended to this URL: "PayService" to charge, "RevokePayService" to
        /// revoke and "QueryPayService" to query.
        /// </summary>
        private const string httpBaseUrl = "http://203.0.113.10:2315/TongMa_IE_OUTER_t90fs/OtherServices_0xgc4wuw86/WcfIndex.ashx?"
                                                + "FormatType=Json&NameSpace=&ClassType=TongMa_IE_OUTER_t90fs_WsIndex&MethodName=";
        /// <summary>
        /// status is true only when a query's Msg reports OrderState "1", either in this loop or
        /// later in GetReturnPay, and trade_no is then the OrderNo from that Msg.
        /// </summary>
        public PayResult ReturnSubmitMassage(CYPayConfig payConfig)
        {
            PayResult pResult = new PayResult();
            try
            {
                if (string.IsNullOrEmpty(payConfig.barCode))
                {
                    pResult.msg = "条码或二维码 不能为空";
                    return pResult;
                }
                CYSubmitOrderResult cy = SubmitOrder(payConfig);
                if (cy.retCode == -9)
                {
                    pResult.status = false;
                    pResult.msg = cy.retMessage;//其他屏蔽操作，直接退出
                    return pResult;
                }

                // Result is a string, so any value other than "1", including null when the field
                // is absent, ends the sale with the service's Msg before any polling.
                if (cy.Result != "1")
                {
                    pResult.status = false;
                    pResult.msg = cy.Msg;
                    return pResult;
                }

                // The window is measured by wall clock and is shorter than the five-minute revoke
                // window in GetReturnPay.
                System.DateTime endTime = System.DateTime.Now.AddMinutes(2);  //默认超时为2分钟
                // Every pass that does not return sets isReturn to true. Once the loop has run, a
                // timeout therefore always leads to a revoke; isReturn stays false only if the
                // loop body never ran.
                bool isReturn = false;
                for (System.DateTime currentTime = System.DateTime.Now; currentTime < endTime; currentTime = System.DateTime.Now)
                {
                    CYQueryOrderResult cyQuery = QueryOrder(payConfig);
                    if (cyQuery == null)
                    {
                        pResult.status = false;
                        pResult.msg = cy.Msg + "，  未查询到相关信息，可能提交失败";
                        isReturn = true;
                        System.Threading.Thread.Sleep(2000);
                    }
                    else
                    {
                        if (cyQuery.retCode == -9)
                        {
                            pResult.status = false;
                            pResult.msg = cyQuery.retMessage;
                            isReturn = false;
                            return pResult;//直接退出
                        }
                        if (cyQuery.Result != "1")//check,获取相关信息操作未成功
                        {
                            pResult.status = false;
                            pResult.msg = cyQuery.Msg;
                            System.Threading.Thread.Sleep(2000);
                            isReturn = true;
                        }
                        else
                        {
                            // Msg is itself a JSON string inside the reply, holding OrderState and
                            // OrderNo. A blank Msg, or one holding the text null, leaves msg null.
                            // Malformed JSON throws and ends in the generic catch below.
                            Msg msg = null;
                            if (!string.IsNullOrWhiteSpace(cyQuery.Msg))
                            {
                                msg = JsonConvert.DeserializeObject<Msg>(cyQuery.Msg);
                            }
                            if (msg == null)
                            {
                                // No order state is known yet, so this wait is five seconds
                                // instead of the usual two.
                                System.Threading.Thread.Sleep(5000);
                                isReturn = true;
                            }
                            else
                            {
                                //check,Result为1表示请求相关操作成功，但请求操作请求的结果是OrderState状态
                                switch (msg.OrderState)
                                {
                                    case "1":
                                        pResult.status = true;
                                        pResult.trade_no = msg.OrderNo;
                                        pResult.msg = msg.OrderStateName;
                                        isReturn = false;
                                        return pResult;
                                    // States 0 (revoke started), 3 (failed) and 4 (cancelled) hand
                                    // over to GetReturnPay, whose result replaces this one
                                    // entirely.
                                    case "0":
                                    case "3":
                                    case "4":
                                        return GetReturnPay(payConfig);
                                }

                                // Any other state, such as 2 (customer still entering a password),
                                // waits two seconds and polls again.
                                System.Threading.Thread.Sleep(2000);
                                isReturn = true;
                            }
                        }
                    }//end if
                }//end for
                // Timed out without a terminal state, so the order is revoked and GetReturnPay's
                // verdict becomes the result. That verdict is still success if the state turns to
                // 1 in the meantime.
                if (isReturn)
                {
                    return GetReturnPay(payConfig);
                }
            }
            catch (WebException ex)
            {
                pResult.status = false;
                pResult.msg = "网络异常，请检查网络是否连通";
                Log.WriteLog(typeof(CYBarCodePay), ex + "\n" + "http://203.0.113.10:2315/TongMa_IE_OUTER_t90fs/OtherServices_0xgc4wuw86/WcfIndex.ashx?"
                                                + "FormatType=Json&NameSpace=&ClassType=TongMa_IE_OUTER_t90fs_WsIndex&MethodName=");
            }
            catch (System.Exception ex)
            {
                pResult.status = false;
                pResult.msg = ex.Message;
                Log.WriteLog(typeof(CYBarCodePay), ex);
            }
            return pResult;
        }
        /// <summary>
        /// 糖果的返回值有些不规范的，这个是转换转json的字符串，因{}后面有****
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string GetJsonSub(string str)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(str))
                {
                    // Blank input gives an empty string, and so does any exception below after it
                    // is logged.
                    return "";
                }
                // Replaces the text from the first ":{" through the first "}," with an empty JSON
                // string. For {"a":{"x":1},"b":2}, j is 4 and k is 11, giving {"a":"","b":2}. If
                // ":{" is absent, j is -1 and the prefix is empty. If "}," is absent, k is -1 and
                // the whole input follows the inserted quotes.
                int j = str.IndexOf(":{");
                int k = str.IndexOf("},");
                return str.Substring(0, j + 1) + "\"\"" + str.Substring(k + 1);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(CYBarCodePay), ex);
            }
            return "";
        }
        /// <summary>
        /// Revokes the order and then polls for five minutes. A -9 or a revoke Result other than
        /// "1" returns before polling. On timeout it returns whatever the last non-terminal branch
        /// left, which is an untouched PayResult if every reply was state 0 or 2.
        /// </summary>
        public PayResult GetReturnPay(CYPayConfig payConfig)
        {
            PayResult pResult = new PayResult();

            CYRefundOrderResult cyRefund = RefundOrder(payConfig);
            if (cyRefund.retCode == -9)
            {
                pResult.status = false;
                pResult.msg = cyRefund.retMessage;
                return pResult;
            }
            if (cyRefund.Result != "1")
            {
                pResult.status = false;
                pResult.msg = cyRefund.Msg;
                return pResult;
            }
            System.DateTime endTimeCh = System.DateTime.Now.AddMinutes(5);
            for (System.DateTime currentTimeCh = System.DateTime.Now; currentTimeCh < endTimeCh; currentTimeCh = System.DateTime.Now)
            {
                CYQueryOrderResult cyQueryCh = QueryOrder(payConfig);
                if (cyQueryCh == null)
                {
                    pResult.status = false;
                    pResult.msg = "未查询到相关信息，可能提交失败";
                    System.Threading.Thread.Sleep(2000);
                }
                else
                {
                    if (cyQueryCh.retCode == -9)
                    {
                        pResult.status = false;
                        pResult.msg = cyQueryCh.retMessage;
                        return pResult;//直接退出
                    }
                    if (cyQueryCh.Result != "1")//check,获取相关信息操作未成功
                    {
                        pResult.status = false;
                        pResult.msg = cyQueryCh.Msg;
                        System.Threading.Thread.Sleep(2000);
                    }
                    else
                    {
                        Msg msgCH = null;
                        if (!string.IsNullOrWhiteSpace(cyQueryCh.Msg))
                        {
                            msgCH = JsonConvert.DeserializeObject<Msg>(cyQueryCh.Msg);
                        }
                        if (msgCH == null)
                        {
                            System.Threading.Thread.Sleep(2000);
                        }
                        else
                        {
                            // The revoke can lose the race: state 1 still means the customer paid,
                            // so success is reported with the OrderNo. A state with no case falls
                            // through without sleeping, and the query repeats at once.
                            switch (msgCH.OrderState)
                            {
                                case "2"://用户操作中，界面有此状态
                                case "0"://发起撤单,界面没有此状态
                                    System.Threading.Thread.Sleep(2000);
                                    break;
                                case "1":
                                    pResult.status = true;
                                    pResult.trade_no = msgCH.OrderNo;
                                    pResult.msg = msgCH.OrderStateName;
                                    return pResult;
                                case "3":
                                case "4":
                                    pResult.status = false;
                                    pResult.msg = msgCH.OrderStateName;
                                    return pResult;
                            }
                        }
                    }//end if(cyQueryCh == null)
                }
            }//end for
            return pResult;
        }
        /// <summary>
        /// Sends the charge. CustomerOrderNo carries uid, which QueryOrder and RefundOrder also
        /// send, so one sale must keep the same uid across all three calls.
        /// </summary>
        public CYSubmitOrderResult SubmitOrder(CYPayConfig payConfig)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            Log.WriteDebug("SubmitOrder" + JsonHelp.ToString<CYPayConfig>(CYPayConfig.WithoutAppKey(payConfig)));
            CYSubmitOrderResult cy = new CYSubmitOrderResult();
            try
            {
                d["storeCode"] = payConfig.storeCode;
                d["macAddr"] = payConfig.macAddr;
                d["CustomerOrderNo"] = payConfig.uid;
                d["PayAmount"] = payConfig.amount;
                d["PayBarcode"] = payConfig.barCode;
                //终端扫接口多传多一个两字段
                d["PayCycle"] = "T0";
                d["PayRemark"] = "";
                string json = DemoApiTools.ObjectToJson(d);
                string returnJson = DemoApiTools.FuncCallResult(httpBaseUrl + "PayService", json, payConfig.AppId, payConfig.AppKey);
                Log.WriteDebug("returnJson" + returnJson);
                // If this deserializes to null, ReturnSubmitMassage's read of cy.retCode throws
                // and ends in its generic catch.
                cy = JsonConvert.DeserializeObject<CYSubmitOrderResult>(returnJson);

            }
            catch (WebException ex)
            {
                cy.retCode = -9;
                cy.retMessage = "网络异常，请检查网络是否连通";
                Log.WriteLog(typeof(CYBarCodePay), ex);
                // The base URL goes to the debug log on both failure paths, so the log shows which
                // endpoint was called.
                Log.WriteDebug("SubmitOrder 支付地址：" + httpBaseUrl);
            }
            catch (System.Exception ex)
            {
                cy.retCode = -9;
                cy.retMessage = ex.Message;
                Log.WriteDebug("SubmitOrder 支付地址：" + httpBaseUrl);
                Log.WriteLog(typeof(CYBarCodePay), ex);
            }
            return cy;
        }
        /// <summary>
        /// The revoke is keyed only by store code, MAC address and uid. GetReturnPay reads the
        /// Result and Msg of the reply.
        /// </summary>
        public CYRefundOrderResult RefundOrder(CYPayConfig payConfig)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            Log.WriteDebug("RefundOrder" + JsonHelp.ToString<CYPayConfig>(CYPayConfig.WithoutAppKey(payConfig)));
            CYRefundOrderResult cy = new CYRefundOrderResult();
            try
            {
                d["storeCode"] = payConfig.storeCode;
                d["macAddr"] = payConfig.macAddr;
                d["CustomerOrderNo"] = payConfig.uid;
                string json = DemoApiTools.ObjectToJson(d);
                string returnJson = DemoApiTools.FuncCallResult(httpBaseUrl + "RevokePayService", json, payConfig.AppId, payConfig.AppKey);
                Log.WriteDebug("returnJson" + returnJson);
                cy = JsonConvert.DeserializeObject<CYRefundOrderResult>(returnJson);
            }
            catch (WebException ex)
            {
                cy.retCode = -9;
                cy.retMessage = "网络异常，请检查网络是否连通";
                Log.WriteLog(typeof(CYBarCodePay), ex);
            }
            catch (System.Exception ex)
            {
                cy.retCode = -9;
                cy.retMessage = ex.Message;
                Log.WriteLog(typeof(CYBarCodePay), ex);
            }
            return cy;
        }
        /// <summary>
        /// Status query, sent every two to five seconds during a sale. The raw reply and its Msg go
        /// to the debug log on every call.
        /// </summary>
        public CYQueryOrderResult QueryOrder(CYPayConfig payConfig)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            Log.WriteDebug("QueryOrder" + JsonHelp.ToString<CYPayConfig>(CYPayConfig.WithoutAppKey(payConfig)));
            CYQueryOrderResult cy = new CYQueryOrderResult();
            try
            {

                d["storeCode"] = payConfig.storeCode;
                d["macAddr"] = payConfig.macAddr;
                d["CustomerOrderNo"] = payConfig.uid;
                string json = DemoApiTools.ObjectToJson(d);
                string returnJson = DemoApiTools.FuncCallResult(httpBaseUrl + "QueryPayService", json, payConfig.AppId, payConfig.AppKey);
                Log.WriteDebug("returnJson" + returnJson);
                cy = JsonConvert.DeserializeObject<CYQueryOrderResult>(returnJson);
                Log.WriteDebug("cy.Msg" + cy.Msg);
            }
            catch (WebException ex)
            {
                cy.retCode = -9;
                cy.retMessage = "网络异常，请检查网络是否连通";
                Log.WriteLog(typeof(CYBarCodePay), ex);
            }
            catch (System.Exception ex)
            {
                cy.retCode = -9;
                cy.retMessage = ex.Message;
                Log.WriteLog(typeof(CYBarCodePay), ex);
            }
            return cy;
        }
    }

}
