/*
 * Runs a deposit tied to a mobile number against a remote HTTP service. ReturnSubmitMassage
 * submits the order with SubmitOrder, then polls QueryOrder every two seconds for up to five
 * minutes until a success or failure code arrives. A failure code leads to RefundOrder and a
 * second five-minute polling loop that reports how the cancellation ended. A first loop that times
 * out also ends with RefundOrder. The three request methods share one base URL and the same
 * CYPayConfig, and each catches exceptions from its request and turns them into retCode -9, which
 * the driver treats as a signal to stop at once.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using MILELOR.Utility;
using System.Net;

namespace MILELOR.Food.POS.Pay.CaiYang
{
    /// <summary>
    /// ReturnSubmitMassage is the driver; SubmitOrder, RefundOrder and QueryOrder each send exactly
    /// one request and return the deserialized reply.
    /// </summary>
    public class CYAlipayDeposit : ICYComInterface
    {
        /// <summary>
        /// The URL ends in "MethodName=", so each request appends its operation name: "deposit",
        /// "depoistCancel" or "ailpayOrderStateSearch".
        /// </summary>
        private const string httpBaseUrl = "http://203.0.113.10:2315/alipaydeposit_OUTER_t90fs/OtherServices_0xgc4wuw86/WcfIndex.ashx?"
                                                + "FormatType=Json&NameSpace=&ClassType=alipaydeposit_OUTER_t90fs_WsIndex&MethodName=";
        /// <summary>
        /// status becomes true only when a query reports retState 1 and retCode 1, and trade_no is
        /// then that query's Deposit_code. In the first polling loop every message is prefixed with
        /// the submit message, so both texts reach the caller.
        /// </summary>
        public PayResult ReturnSubmitMassage(CYPayConfig payConfig)
        {
            PayResult pResult = new PayResult();
            try
            {
                // Checked before any request because SubmitOrder sends the trimmed mobile number.
                // status is not set here, so it keeps whatever default PayResult gives it.
                if (string.IsNullOrEmpty(payConfig.mobile))
                {
                    pResult.msg = "手机号码 不能为空";
                    return pResult;
                }
                CYSubmitOrderResult cy = SubmitOrder(payConfig);
                // The catch blocks below set -9, and the service's own code list uses it for an
                // internal error; either way the flow stops. Any other submit code, including a
                // service failure code, still goes on to polling.
                if (cy.retCode == -9)
                {
                    pResult.status = false;
                    pResult.msg = cy.retMessage;//其他屏蔽操作，直接退出
                    return pResult;
                }

                // The deadline is wall-clock and each pass re-reads DateTime.Now, so slow requests
                // mean fewer polls. With fast replies and a 2-second sleep this is about 300 / 2 =
                // 150 queries.
                System.DateTime endTime = System.DateTime.Now.AddMinutes(5);
                for (System.DateTime currentTime = System.DateTime.Now; currentTime < endTime; currentTime = System.DateTime.Now)
                {
                    // A null here means the reply deserialized to nothing, which JsonConvert
                    // returns for an empty or "null" body. It is treated as not known yet and
                    // retried after two seconds.
                    CYQueryOrderResult cyQuery = QueryOrder(payConfig);
                    if (cyQuery == null)
                    {
                        pResult.status = false;
                        pResult.msg = cy.retMessage + "，   未查询到相关信息，可能提交失败";
                        System.Threading.Thread.Sleep(2000);
                    }
                    else
                    {
                        if (cyQuery.retCode == -9)
                        {
                            pResult.status = false;
                            pResult.msg = cy.retMessage + "，" + cyQuery.retMessage;
                           return pResult;//直接退出
                        }
                        // retState says whether the query call itself succeeded; only when it is 1
                        // is retCode read as the order's state.
                        if (cyQuery.retState != 1)//check,获取相关信息操作未成功
                        {
                            pResult.status = false;
                            pResult.msg = cy.retMessage + "，" + cyQuery.retMessage;
                            System.Threading.Thread.Sleep(2000);
                        }
                        else
                        {
                            // A code with no case here leaves the switch without sleeping, so the
                            // next query is sent immediately.
                            switch (cyQuery.retCode)
                            {
                                case 0:
                                    System.Threading.Thread.Sleep(2000);
                                    break;
                                // The payment went through; Deposit_code from the query becomes
                                // trade_no.
                                case 1:
                                    pResult.status = true;
                                    pResult.trade_no = cyQuery.Deposit_code;
                                    pResult.msg = cy.retMessage + "，" + cyQuery.retMessage;
                                    return pResult;
                                case -2:
                                case -1:
                                case 2://check,对订单撤单
                                case 3://支付失败
                                case 4://取消交易
                                    // The order is cancelled before its state is polled again. A
                                    // -9 from the cancel request ends the method with only the
                                    // cancel message.
                                    CYRefundOrderResult cyRefund = RefundOrder(payConfig);
                                    if (cyRefund.retCode == -9)
                                    {
                                        pResult.status = false;
                                        pResult.msg = cyRefund.retMessage;
                                        return pResult;
                                    }
                                    // This second five-minute loop reads the same query after the
                                    // cancel, and any terminal code now returns. status is true
                                    // only for code 1, meaning the payment completed after all,
                                    // and trade_no carries Deposit_code in both outcomes.
                                    System.DateTime endTime_CH = System.DateTime.Now.AddMinutes(5);
                                    for (System.DateTime currentTime_CH = System.DateTime.Now; currentTime_CH < endTime_CH; currentTime_CH = System.DateTime.Now)
                                    {
                                        CYQueryOrderResult cyQueryCH = QueryOrder(payConfig);
                                        if (cyQueryCH == null)
                                        {
                                            pResult.status = false;
                                            pResult.msg = "未查询到相关信息，可能提交失败";
                                            System.Threading.Thread.Sleep(2000);
                                        }
                                        else
                                        {
                                            if (cyQueryCH.retCode == -9)
                                            {
                                                pResult.status = false;
                                                pResult.msg = cyQueryCH.retMessage;
                                                return pResult;//直接退出
                                            }
                                            if (cyQueryCH.retState != 1)//check,获取相关信息操作未成功
                                            {
                                                pResult.status = false;
                                                pResult.msg = cyQueryCH.retMessage;
                                                System.Threading.Thread.Sleep(2000);
                                            }
                                            else
                                            {
                                                switch (cyQueryCH.retCode)
                                                {
                                                    case 0:
                                                        System.Threading.Thread.Sleep(2000);
                                                        break;
                                                    case 1:
                                                        pResult.status = true;
                                                        pResult.trade_no = cyQueryCH.Deposit_code;
                                                        pResult.msg = cyQueryCH.retMessage;
                                                        return pResult;
                                                    case -2:
                                                    case -1:
                                                    case 2:
                                                    case 3:
                                                    case 4:
                                                        pResult.status = false;
                                                        pResult.trade_no = cyQueryCH.Deposit_code;
                                                        pResult.msg = cyQueryCH.retMessage;
                                                        return pResult;
                                                }
                                            }
                                        }
                                    }
                                    // Reached only after the inner loop has run its full five
                                    // minutes. The outer deadline was set no later than the inner
                                    // loop's start, so it has also passed: the outer loop ends and
                                    // RefundOrder runs again below.
                                    break;
                            }
                        }
                    }
                }//end for
                // Reached when polling timed out without a terminal code. The cancel result is not
                // checked, so pResult keeps the last status and message set inside the loop.
                RefundOrder(payConfig);//超时未支付，撤单
            }
            catch (WebException err)
            {
                pResult.status = false;
                pResult.msg = "网络异常，请检查网络是否连通";
                // The base URL is logged with the exception so the log shows which service was
                // unreachable.
                Log.WriteLog(typeof(CYAlipayDeposit), err + "\n" + "http://203.0.113.10:2315/alipaydeposit_OUTER_t90fs/OtherServices_0xgc4wuw86/WcfIndex.ashx?"
                                                + "FormatType=Json&NameSpace=&ClassType=alipaydeposit_OUTER_t90fs_WsIndex&MethodName=");
            }
            catch (System.Exception ex)
            {
                pResult.status = false;
                pResult.msg = ex.Message;
                Log.WriteLog(typeof(CYAlipayDeposit), ex);
            }
            return pResult;
        }
        /// <summary>
        /// Sends the deposit request. The dictionary keys are the service's field names, so
        /// renaming them changes the request. uuid carries payConfig.uid and storeOrdNum carries
        /// orderNo.
        /// </summary>
        public CYSubmitOrderResult SubmitOrder(CYPayConfig payConfig)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            // The logged copy has AppKey cleared, while the original config, AppKey included, is
            // still the one passed to FuncCallResult.
            Log.WriteDebug("SubmitOrder" + JsonHelp.ToString<CYPayConfig>(CYPayConfig.WithoutAppKey(payConfig)));
            CYSubmitOrderResult cy = new CYSubmitOrderResult();
            try
            {
                d["storeCode"] = payConfig.storeCode;
                d["macAddr"] = payConfig.macAddr;
                d["uuid"] = payConfig.uid;
                // Trim throws on a null mobile, and the generic catch then returns retCode -9 with
                // the exception message.
                d["mobile"] = payConfig.mobile.Trim();
                d["storeOrdNum"] = payConfig.orderNo;
                d["amount"] = payConfig.amount;
                d["poundage"] = "0";
                d["providerCode"] = "*";
                d["ver"] = "*";
                // Every deposit sends these fixed values: poundage "0", providerCode and ver "*",
                // and isAuthMoney false.
                d["isAuthMoney"] = false;


                string json = DemoApiTools.ObjectToJson(d);
                string returnJson = DemoApiTools.FuncCallResult(httpBaseUrl + "deposit", json, payConfig.AppId, payConfig.AppKey);
                Log.WriteDebug("returnJson:"+returnJson);
                // This replaces the pre-built result. If the reply deserializes to null, the
                // caller's read of cy.retCode throws and ends in its generic catch.
                cy = JsonConvert.DeserializeObject<CYSubmitOrderResult>(returnJson);
            }
            catch (WebException ex)
            {
                // -9 is the marker ReturnSubmitMassage checks to stop without polling.
                cy.retCode = -9;
                cy.retMessage = "网络异常，请检查网络是否连通";
                Log.WriteLog(typeof(CYAlipayDeposit), ex);
            }
            catch (System.Exception ex)
            {
                cy.retCode = -9;
                cy.retMessage = ex.Message;
                Log.WriteLog(typeof(CYAlipayDeposit), ex);
            }
            return cy;
        }
        /// <summary>
        /// Cancels the deposit identified by storeOrdNum (orderNo) and uuid; the operation name
        /// "depoistCancel" is sent exactly as written.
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
                d["uuid"] = payConfig.uid;
                d["invokerSource"] = "program";
                d["storeOrdNum"] = payConfig.orderNo;
                // depositDate is nested as an object with a single "value" key, while cancelDate
                // is a plain string. Both hold the current local time formatted as "yyyy-MM-dd
                // HH:mm:ss".
                d["depositDate"] = new Dictionary<string, object> { { "value", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") } };
                d["cancelDate"] = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                string json = DemoApiTools.ObjectToJson(d);
                string returnJson = DemoApiTools.FuncCallResult(httpBaseUrl + "depoistCancel", json, payConfig.AppId, payConfig.AppKey);
                cy = JsonConvert.DeserializeObject<CYRefundOrderResult>(returnJson);
            }
            catch (WebException ex)
            {
                cy.retCode = -9;
                cy.retMessage = "网络异常，请检查网络是否连通";
                Log.WriteLog(typeof(CYAlipayDeposit), ex);
            }
            catch (System.Exception ex)
            {
                cy.retCode = -9;
                cy.retMessage = ex.Message;
                Log.WriteLog(typeof(CYAlipayDeposit), ex);
            }
            return cy;
        }
        /// <summary>
        /// The query sends only storeCode, macAddr and uuid, so the order is found by uid rather
        /// than orderNo. A null deserialization result is passed back as null, which
        /// ReturnSubmitMassage treats as not found yet.
        /// </summary>
        public CYQueryOrderResult QueryOrder(CYPayConfig payConfig)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            CYQueryOrderResult cy = new CYQueryOrderResult();
            Log.WriteDebug("QueryOrder"+JsonHelp.ToString<CYPayConfig>(CYPayConfig.WithoutAppKey(payConfig)));
            try
            {

                d["storeCode"] = payConfig.storeCode;
                d["macAddr"] = payConfig.macAddr;
                d["uuid"] = payConfig.uid;
                string json = DemoApiTools.ObjectToJson(d);
                string returnJson = DemoApiTools.FuncCallResult(httpBaseUrl + "ailpayOrderStateSearch", json, payConfig.AppId, payConfig.AppKey);
                cy = JsonConvert.DeserializeObject<CYQueryOrderResult>(returnJson);
            }
            catch (WebException ex)
            {
                cy.retCode = -9;
                cy.retMessage = "网络异常，请检查网络是否连通";
                Log.WriteLog(typeof(CYAlipayDeposit), ex);
            }
            catch (System.Exception ex)
            {
                cy.retCode = -9;
                cy.retMessage = ex.Message;
                Log.WriteLog(typeof(CYAlipayDeposit), ex);
            }
            return cy;
        }
    }

}
