/*
 * Sends barcode (micropay) payments, order queries, refunds and reversals for WeChat Pay as signed
 * XML posts, and hands refund-status queries and bill downloads to a WxPayApi built from the same
 * PayConfig. Each public PayParam method wraps the work in try/catch and returns a PayResult; a
 * WebException becomes a fixed network message and any other exception becomes its own Message.
 * Request builders collect the fields in a dictionary, append the merchant key, sign the joined
 * text with GetMD5, then drop the key and serialize to XML. Reversal and refund go through
 * SenderCret with a client certificate, while micropay and queries go through Sender. Status is
 * confirmed by GetPayState, which blocks the calling thread while it polls.
 */
using ThoughtWorks.QRCode.Codec;
using ThoughtWorks.QRCode.Codec.Data;
using ThoughtWorks.QRCode.Codec.Util;
using MILELOR.Utility;
using System.Collections.Generic;
using System;
using System.Threading;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
namespace MILELOR.Food.POS.Pay.Wx
{
    /// <summary>
    /// Implements IPayApi over the endpoints it calls directly; every method runs synchronously,
    /// and those that poll can block for up to 25 seconds.
    /// </summary>
    public class WxPayOldApi : IPayApi
    {
        /// <summary>
        /// Read on every request for the app ID, merchant ID, signing key and certificate password,
        /// so later changes to this config object affect later calls.
        /// </summary>
        PayConfig payConfig;
        /// <summary>
        /// Built from the same payConfig in the constructor; only RefundQuery and DownOrders use
        /// it.
        /// </summary>
        WxPayApi newApi;
        /// <summary>
        /// Matched exactly, with case, against return_code and result_code in the XML replies;
        /// GetPayState also matches it against an upper-cased, trimmed trade_state.
        /// </summary>
        const string success = "SUCCESS";
        const string fail = "FAIL";
        public WxPayOldApi(PayConfig config)
        {
            payConfig = config;
            // PayLog.LOG_LEVENL is assigned through the type name, so it is shared by the whole
            // process and the most recently constructed instance sets it.
            PayLog.LOG_LEVENL = payConfig.LOG_LEVENL;
            newApi = new WxPayApi(payConfig);
        }
        /// <summary>
        /// 撤销订单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PayResult CancelOrder(PayParam param)
        {
            var errMsg = string.Empty;
            var result = new PayResult
            {
                status = false,
                msg = "订单撤销失败！"
            };
            try
            {
                // The bool overload sends the reversal and writes errMsg only when the reversal
                // fails, so after a successful reversal msg is an empty string.
                result.status = CancelOrder(param.out_trade_no, ref errMsg);
                result.msg = errMsg;
            }
            catch (WebException ex)
            {
                // WebException must be caught before Exception because it derives from it;
                // otherwise network failures would show the raw exception message.
                result.msg = "网络异常，请检查网络是否联通！";
                PayLog.Error("支付宝刷卡", ex.ToString());
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                PayLog.Error("订单撤销", ex.ToString());
            }
            return result;
        }
        /// <summary>
        /// 微信订单查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PayResult OrderQuery(PayParam param)
        {

            string errMsg = string.Empty;
            var result = new PayResult
            {
                status = false,
                msg = "订单查询失败！"
            };
            var inputObj = new WxPayData();
            try
            {
                // Polls the order-query endpoint up to five times at five-second intervals, so
                // this call can take up to about 25 seconds before it returns.
                result.status = GetPayState(param.out_trade_no, ref errMsg);
                result.msg = errMsg;
            }
            catch (WebException ex)
            {
                result.msg = "网络异常，请检查网络是否联通！";
                PayLog.Error("支付宝刷卡", ex.ToString());
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                PayLog.Error("微信订单查询", ex.ToString());
            }
            return result;
        }
        /// <summary>
        /// 退款操作
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PayResult Refund(PayParam param)
        {
            var result = new PayResult
            {
                status = false,
                msg = "退款失败！"
            };
            var inputObj = new WxPayData();
            try
            {
                string errMsg = string.Empty;
                wxResult outResult = new wxResult();
                // Builds a full refund of total_amount, signs it, and posts it with the client
                // certificate, because the refund endpoint is under secapi.
                string xmlInfo = SenderCret("https://api.mch.weixin.qq.com/secapi/pay/refund", GetReturnParam(param.out_trade_no, param.operator_id, param.total_amount));
                outResult = XmlEx.XmlToObjList<wxResult>(xmlInfo, "xml");
                // Picks the message like this: a blank result_msg gives return_msg; otherwise a
                // blank return_msg gives result_msg; when both are set it gives err_code_des.
                if (string.IsNullOrWhiteSpace(outResult.result_msg))
                    result.msg = outResult.return_msg;
                else if (string.IsNullOrWhiteSpace(outResult.return_msg))
                    result.msg = outResult.result_msg;
                else
                    result.msg = outResult.err_code_des;
                if (outResult.return_code == success && success == outResult.result_code)
                {
                    // The refund is only accepted at this point, so its status is polled on the
                    // refund-query endpoint; the poll result replaces both status and msg.
                    result.status = GetPayState(param.out_trade_no, ref errMsg, true);
                    result.msg = errMsg;
                }
            }
            catch (WebException ex)
            {
                result.msg = "网络异常，请检查网络是否联通！";
                PayLog.Error("支付宝刷卡", ex.ToString());
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                PayLog.Error("微信退款1.0", ex.ToString());
            }
            return result;
        }
        /// <summary>
        /// 生成支付二维码
        /// </summary>
        /// <returns></returns>
        public PayResult GetPayImage(PayParam param)
        {
            var result = new PayResult
            {
                status = false,
                msg = "生成二维码支付失败！",
            };
            try
            {
                // Scan-to-pay is not offered here, so this method always returns status false with
                // this message, and the catch blocks are never reached.
                result.msg = "1.0不支持扫码支付！";
            }
            catch (WebException ex)
            {
                result.msg = "网络异常，请检查网络是否联通！";
                PayLog.Error("支付宝刷卡", ex.ToString());
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                PayLog.Error("微信扫码", ex.ToString());
            }
            return result;
        }
        /// <summary>
        /// 刷卡支付
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PayResult SwingCardPay(PayParam param)
        {
            var result = new PayResult
            {
                status = false,
                msg = "刷卡支付！"
            };
            try
            {
                var errMsg = string.Empty;
                // Posts the barcode charge without a certificate; GetRequestParam throws
                // ArgumentNullException on missing config or input, and the general catch below
                // turns that into msg.
                string outMsg = Sender("https://api.mch.weixin.qq.com/pay/micropay", GetRequestParam(param.auth_code, param.out_trade_no, param.total_amount));
                wxResult outResult = new wxResult();
                outResult = XmlEx.XmlToObjList<wxResult>(outMsg, "xml");
                if (string.IsNullOrWhiteSpace(outResult.result_msg))
                    result.msg = outResult.return_msg;
                else if (string.IsNullOrWhiteSpace(outResult.return_msg))
                    result.msg = outResult.result_msg;
                else
                    result.msg = outResult.err_code_des;
                // Immediate SUCCESS/SUCCESS means the charge is complete; SUCCESS/FAIL leads to
                // polling, in case the payer is still confirming; any other return_code skips
                // straight to the reversal below.
                if (outResult.return_code == success && success == outResult.result_code)
                {
                    result.status = true;
                }
                else if (outResult.return_code == success && fail == outResult.result_code)
                {
                    // errMsg carries the poll's last message into CancelOrder, which overwrites it
                    // only when the reversal fails.
                    result.status = GetPayState(param.out_trade_no, ref errMsg);
                    result.msg = errMsg;
                }
                // Reached when the charge failed, the poll did not see SUCCESS, or return_code was
                // not SUCCESS. The order is then cancelled, and msg now reports the cancel call
                // rather than the charge, while status stays false.
                if (!result.status)
                {
                    // CancelOrder changes errMsg only on a failed reversal. A successful reversal
                    // after a failed poll leaves the poll's message in msg, and one after a
                    // non-SUCCESS return_code leaves msg empty.
                    CancelOrder(param.out_trade_no, ref errMsg);
                    result.msg = errMsg;
                }

            }
            catch (WebException ex)
            {
                result.msg = "网络异常，请检查网络是否联通！";
                PayLog.Error("支付宝刷卡", ex.ToString());
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                PayLog.Error("微信刷卡1.0", ex.ToString());
            }
            return result;
        } /// <summary>
          /// 退款订单查询
          /// </summary>
          /// <param name="param"></param>
          /// <returns></returns>
        public PayResult RefundQuery(PayParam param)
        {
            var result = new PayResult()
            {
                status = false,
                msg = "订单查询失败！"
            };
            var inputObj = new WxPayData();
            try
            {
                // The order number is set before the emptiness check, but an empty number returns
                // before any request is sent.
                inputObj.SetValue("out_trade_no", param.out_trade_no);
                if (string.IsNullOrWhiteSpace(param.out_trade_no))
                {
                    result.msg = "商户订单号不能为空！";
                    return result;
                }
                // Asks WxPayApi for the order itself, not its refunds; the second argument is
                // passed through unchanged.
                WxPayData query = newApi.OrderQuery(inputObj, 6);
                // Only the literal "FAIL" is treated as an error, so any other return_code or
                // result_code, including a missing one, leads on to status true.
                if (query.GetValue("return_code").ToString() == "FAIL")
                {
                    PayLog.Error("微信订单查询", query.ToXml());
                    result.msg = query.GetValue("return_msg").ToString();
                    return result;
                }
                if (query.GetValue("result_code").ToString() == "FAIL")
                {
                    PayLog.Error("微信订单查询", query.ToXml());
                    result.msg = "错误代码：" + query.GetValue("err_code").ToString() + "/" + query.GetValue("err_code_des").ToString();
                    return result;
                }
                result.status = true;
                string state = query.GetValue("trade_state").ToString();
                // Translates known trade_state codes into display text; an unknown code passes
                // through unchanged as msg.
                switch (state)
                {
                    case "SUCCESS":
                        state = "支付成功";
                        break;
                    case "REFUND":
                        state = "转入退款";
                        break;
                    case "NOTPAY":
                        state = "未支付";
                        break;
                    case "CLOSED":
                        state = "已关闭";
                        break;
                    case "REVOKED":
                        state = "已撤销（刷卡支付）";
                        break;
                    case "USERPAYING":
                        state = "用户支付中";
                        break;
                    case "PAYERROR":
                        state = "支付失败(其他原因，如银行返回失败) ";
                        break;
                    default:
                        break;
                }
                // transaction_id is read only when present, so an order without it yields an empty
                // trade_no rather than an error.
                result.trade_no = query.IsSet("transaction_id") ? query.GetValue("transaction_id").ToString() : "";
                result.msg = state;
            }
            catch (WebException ex)
            {
                result.msg = "网络异常，请检查网络是否联通！";
                PayLog.Error("支付宝刷卡", ex.ToString());
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                PayLog.Error("微信订单查询", ex.ToString());
            }
            return result;
        }
        /// <summary>
        /// 下载订单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PayResult DownOrders(PayParam param)
        {
            var result = new PayResult
            {
                status = false,
                msg = "下载对账单失败！"
            };
            var inputObj = new WxPayData();
            // Checked before the try block, so an empty date returns without touching the network.
            if (string.IsNullOrWhiteSpace(param.bill_date))
            {
                result.msg = "对账日期不能为空！";
                return result;
            }

            inputObj.SetValue("bill_date", param.bill_date);
            // bill_type is fixed at ALL, so every transaction type for bill_date is requested.
            inputObj.SetValue("bill_type", "ALL");

            try
            {
                WxPayData downloadBill = newApi.DownloadBill(inputObj, 6);
                // A reply carrying return_code is a status reply and is checked for FAIL; a reply
                // carrying result instead is taken as a successful download. If neither key is
                // set, status stays false with the default message.
                if (downloadBill.IsSet("return_code")) //若请求成功
                {
                    if (downloadBill.GetValue("return_code").ToString() == "FAIL")
                    {
                        PayLog.Error("对账下载", downloadBill.ToXml());
                        result.msg = downloadBill.GetValue("return_msg").ToString();
                        return result;
                    }
                    if (downloadBill.GetValue("result_code").ToString() == "FAIL")
                    {
                        PayLog.Error("对账下载", downloadBill.ToXml());
                        result.msg = "错误代码：" + downloadBill.GetValue("err_code").ToString() + "/" + downloadBill.GetValue("err_code_des").ToString();
                        return result;
                    }
                    result.status = true;
                    result.msg = downloadBill.GetValue("return_msg").ToString();
                }
                else if (downloadBill.IsSet("result")) //若请求成功
                {
                    result.status = true;
                    result.msg = downloadBill.GetValue("result").ToString();
                }
            }
            catch (WebException ex)
            {
                result.msg = "网络异常，请检查网络是否联通！";
                PayLog.Error("支付宝刷卡", ex.ToString());
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                PayLog.Error("对账下载", ex.ToString());
            }
            return result;
        }
        #region 微信自定义API
        /// <summary>
        /// 撤销订单(包括刷卡预创建支付以及普通支付模式下的订单撤销)
        /// </summary>
        /// <param name="sheetNo">商户订单号</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool CancelOrder(string sheetNo, ref string errMsg)
        {
            string reqparam = string.Empty;
            bool result = false;
            string outMsg = string.Empty;
            wxResult outResult = new wxResult();
            // GetCancelParam throws when appid, mch_id or key is missing; the exception passes to
            // the caller because this overload has no catch.
            reqparam = GetCancelParam(sheetNo);
            outMsg = SenderCret("https://api.mch.weixin.qq.com/secapi/pay/reverse", reqparam);
            outResult = XmlEx.XmlToObjList<wxResult>(outMsg, "xml");
            // Success requires return_msg to be exactly "OK" as well as result_code SUCCESS;
            // return_code itself is not checked here.
            if (outResult.return_msg == "OK" && outResult.result_code == success)
            {
                result = true;
            }
            else
            {
                // Same message choice as in Refund: return_msg when result_msg is blank,
                // result_msg when return_msg is blank, otherwise err_code_des.
                if (string.IsNullOrWhiteSpace(outResult.result_msg))
                    errMsg = outResult.return_msg;
                else if (string.IsNullOrWhiteSpace(outResult.return_msg))
                    errMsg = outResult.result_msg;
                else
                    errMsg = outResult.err_code_des;
                result = false;
            }
            return result;
        }
        private string GetRequestParam(string barcode, string sheetNo, string payAmt = "1")
        {
            string sign = string.Empty;
            var param = new Dictionary<string, string>();
            // ArgumentNullException takes this text as its parameter name, so the Message shown to
            // callers wraps it in the framework's standard "value cannot be null" wording.
            if (string.IsNullOrWhiteSpace(payConfig.WxAPPID))
            {
                throw new ArgumentNullException("公众账号 ID 不能为空！");
            }
            if (string.IsNullOrWhiteSpace(barcode))
            {
                throw new ArgumentNullException("条码不能为空！");
            }
            if (string.IsNullOrWhiteSpace(payAmt))
            {
                throw new ArgumentNullException("金额不能为空！");
            }
            if (string.IsNullOrWhiteSpace(payConfig.WxMCHID))
            {
                throw new ArgumentNullException("商户号不能为空！");
            }
            if (string.IsNullOrWhiteSpace(payConfig.WxKEY))
            {
                throw new ArgumentNullException("商户Key不能为空！");
            }
            param.Add("appid", payConfig.WxAPPID);
            param.Add("auth_code", barcode);
            // body, device_info and spbill_create_ip are fixed values sent with every charge; only
            // the barcode, order number and amount vary per call.
            param.Add("body", "sample cloud  pos");
            param.Add("device_info", "1000s");
            param.Add("mch_id", payConfig.WxMCHID);
            // A GUID without dashes gives a 32-character hex nonce, so every request is signed
            // over a different string.
            param.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", ""));
            param.Add("out_trade_no", sheetNo);
            param.Add("spbill_create_ip", "127.0.0.1");
            param.Add("total_fee", payAmt);
            // The keys are added in ascending name order with key last, because FormatQueryParaMap
            // joins them in enumeration order. For example, {appid=a, key=k} is signed as
            // "appid=a&key=k".
            param.Add("key", payConfig.WxKEY);
            sign = GetMD5(FormatQueryParaMap(param));
            param.Add("sign", sign);
            // The key is removed after signing, so it never goes into the XML body and only the
            // sign field proves it.
            param.Remove("key");
            return XmlEx.ArrayToXml(param);
        }
        /// <summary>
        /// 退款
        /// </summary>
        private string GetReturnParam(string sheetNo, string operId, string rpayAmt)
        {
            string sign = string.Empty;
            if (string.IsNullOrWhiteSpace(payConfig.WxAPPID))
            {
                throw new ArgumentNullException("公众账号 ID 不能为空！");
            }
            if (string.IsNullOrWhiteSpace(payConfig.WxMCHID))
            {
                throw new ArgumentNullException("商户号不能为空！");
            }
            if (string.IsNullOrWhiteSpace(payConfig.WxKEY))
            {
                throw new ArgumentNullException("商户Key不能为空！");
            }
            var param = new Dictionary<string, string>();
            param.Add("appid", payConfig.WxAPPID);
            param.Add("mch_id", payConfig.WxMCHID);
            param.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", ""));
            param.Add("op_user_id", operId);
            // The order number also serves as the refund number, and refund_fee equals total_fee,
            // so each call asks for a full refund of rpayAmt.
            param.Add("out_refund_no", sheetNo);
            param.Add("out_trade_no", sheetNo);
            param.Add("refund_fee", rpayAmt.ToString());
            param.Add("total_fee", rpayAmt.ToString());
            param.Add("key", payConfig.WxKEY);
            sign = GetMD5(FormatQueryParaMap(param));
            param.Add("sign", sign);
            param.Remove("key");
            return XmlEx.ArrayToXml(param);
        }
        /// <summary>
        /// 查询支付状态
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public string orderStateParam(string sheetNo)
        {
            string sign = string.Empty;
            if (string.IsNullOrWhiteSpace(payConfig.WxAPPID))
            {
                throw new ArgumentNullException("公众账号 ID 不能为空！");
            }
            if (string.IsNullOrWhiteSpace(payConfig.WxMCHID))
            {
                throw new ArgumentNullException("商户号不能为空！");
            }
            if (string.IsNullOrWhiteSpace(payConfig.WxKEY))
            {
                throw new ArgumentNullException("商户Key不能为空！");
            }
            // Holds the same four fields as GetCancelParam; GetPayState uses this XML for both
            // order and refund queries.
            var param = new Dictionary<string, string>();
            param.Add("appid", payConfig.WxAPPID);
            param.Add("mch_id", payConfig.WxMCHID);
            param.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", ""));
            param.Add("out_trade_no", sheetNo);
            param.Add("key", payConfig.WxKEY);
            sign = GetMD5(FormatQueryParaMap(param));
            param.Add("sign", sign);
            param.Remove("key");
            return XmlEx.ArrayToXml(param);
        }
        /// <summary>
        /// 撤销订单
        /// </summary>
        private string GetCancelParam(string sheetNo)
        {
            string sign = string.Empty;
            if (string.IsNullOrWhiteSpace(payConfig.WxAPPID))
            {
                throw new ArgumentNullException("公众账号 ID 不能为空！");
            }
            if (string.IsNullOrWhiteSpace(payConfig.WxMCHID))
            {
                throw new ArgumentNullException("商户号不能为空！");
            }
            if (string.IsNullOrWhiteSpace(payConfig.WxKEY))
            {
                throw new ArgumentNullException("商户Key不能为空！");
            }
            var param = new Dictionary<string, string>();
            param.Add("appid", payConfig.WxAPPID);
            param.Add("mch_id", payConfig.WxMCHID);
            param.Add("nonce_str", Guid.NewGuid().ToString().Replace("-", ""));
            param.Add("out_trade_no", sheetNo);
            param.Add("key", payConfig.WxKEY);
            sign = GetMD5(FormatQueryParaMap(param));
            param.Add("sign", sign);
            param.Remove("key");
            return XmlEx.ArrayToXml(param);
        }
        /// <summary>
        /// 循环查询支付状态
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        private bool GetPayState(string sheetNo, ref string errMsg, bool isRet = false)
        {
            string parmStr = string.Empty;
            string outMsg = string.Empty;
            bool result = false;
            wxResult resultObj = new wxResult();
            // At most five queries are sent. The last message is kept in errMsg, and result stays
            // false unless a SUCCESS path returns early.
            for (int i = 0; i < 5; i++)
            {
                // The sleep comes before each query, including the first, so even an immediate
                // success takes at least five seconds.
                Thread.Sleep(5000);
                parmStr = orderStateParam(sheetNo);
                // isRet switches only the endpoint; the request body is the same for both.
                if (isRet)
                    outMsg = Sender("https://api.mch.weixin.qq.com/pay/refundquery", parmStr);
                else
                    outMsg = Sender("https://api.mch.weixin.qq.com/pay/orderquery", parmStr);
                resultObj = XmlEx.XmlToObjList<wxResult>(outMsg, "xml");
                // In refund mode, a reply with both codes SUCCESS is enough; in order mode
                // trade_state must also be SUCCESS, and USERPAYING keeps polling.
                if (resultObj.return_code == success && resultObj.result_code == success)
                {
                    if (isRet)
                    {
                        return result = true;
                    }

                    else if (resultObj.trade_state.ToUpper().Trim() == success)
                    {
                        return result = true;
                    }

                    else if (resultObj.trade_state.ToUpper().Trim() == "USERPAYING")
                    {
                        // The payer is still confirming, so the loop moves on to the next sleep
                        // and query; five USERPAYING replies in a row end with false.
                        continue;
                    }
                    else
                    {
                        // Any other final trade_state stops polling right away; result_msg is used
                        // when present, otherwise the raw trade_state code becomes the message.
                        errMsg = resultObj.result_msg;
                        if (string.IsNullOrWhiteSpace(errMsg))
                            errMsg = resultObj.trade_state;
                        return result = false;
                    }
                }
                else
                {
                    // A non-SUCCESS reply is retried rather than returned, and its return_msg is
                    // kept in case no later attempt succeeds.
                    result = false;
                    errMsg = resultObj.return_msg;
                    continue;
                }
            }
            return result;
        }
        /// <summary>
        /// 进行MD5加密
        /// </summary>
        /// <param name="myString"></param>
        /// <returns></returns>
        public string GetMD5(string myString)
        {
            MD5 enc = new MD5CryptoServiceProvider();
            // Encoding.Default differs by platform, so non-ASCII parameter values can hash to
            // different bytes on different runtimes.
            byte[] buffer = enc.ComputeHash(Encoding.Default.GetBytes(myString));
            StringBuilder sb = new StringBuilder();
            foreach (byte b in buffer)
            {
                // Each of the 16 hash bytes becomes two lowercase hex digits, giving a
                // 32-character signature.
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
        /// <summary>
        /// 格式化请求参数为url
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private string FormatQueryParaMap(Dictionary<string, string> parameters)
        {
            string buff = "";
            try
            {
                foreach (var pair in parameters)
                {
                    // Pairs with an empty key are skipped; keys and values are trimmed, so a value
                    // with edge spaces is signed without them while the XML body keeps the
                    // original.
                    if (pair.Key != "")
                    {
                        buff += pair.Key.Trim() + "=" + pair.Value.Trim() + "&";
                    }
                }
                if (buff.Length > 0)
                {
                    // Removes the trailing ampersand, so three pairs yield "a=1&b=2&c=3"; an empty
                    // dictionary yields an empty string.
                    buff = buff.Substring(0, buff.Length - 1);
                }
            }
            catch (Exception e)
            {
                // Rethrows as a plain Exception carrying only the message, so the original
                // exception type and stack are not passed on.
                throw new Exception(e.Message);
            }
            return buff;
        }
        /// <summary>
        /// 与接口服务端进行通讯
        /// </summary>
        /// <param name="url"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string Sender(string url, string param)
        {
            string strRes = string.Empty;
            try
            {
                HttpWebRequest httpReq = (HttpWebRequest)WebRequest.Create(url);
                Encoding encoding = Encoding.UTF8;
                // The body is UTF-8 XML, although the content type says form-encoded; the reply is
                // also read as UTF-8.
                byte[] bytesToPost = Encoding.UTF8.GetBytes(param);
                httpReq.Method = "POST";
                httpReq.ContentType = "application/x-www-form-urlencoded";
                httpReq.ContentLength = bytesToPost.Length;

                using (var requestStream = httpReq.GetRequestStream())
                {
                    requestStream.Write(bytesToPost, 0, bytesToPost.Length);
                    requestStream.Close();
                }
                using (HttpWebResponse response = (HttpWebResponse)httpReq.GetResponse())
                {
                    using (StreamReader streamReader = new StreamReader(response.GetResponseStream(), encoding))
                    {
                        strRes = streamReader.ReadToEnd().ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrown so that WebException reaches the public methods, which map it to the
                // network message.
                throw ex;
            }
            return strRes;
        }
        /// <summary>
        /// 带证书的POST
        /// </summary>
        /// <param name="url"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SenderCret(string url, string param)
        {
            string strRes = string.Empty;
            // The certificate path is based on the process's current working directory, not on the
            // executable's folder, so how the process is launched decides whether the file is
            // found.
            string certificatePath = Path.Combine(Directory.GetCurrentDirectory(), "apiclient_cert.p12");//退款需要的证书
            try
            {
                if (!File.Exists(certificatePath))
                {
                    // A missing file raises NotImplementedException, which the public wrappers
                    // turn into msg through their general catch.
                    throw new NotImplementedException("未找到[apiclient_cert.p12]证书文件!");
                }
                if (string.IsNullOrWhiteSpace(payConfig.WxSSLCERT_PASSWORD))
                {
                    throw new System.ArgumentNullException("证书密码不能为空!");
                }
                HttpWebRequest httpReq = (HttpWebRequest)WebRequest.Create(url); ;
                Encoding encoding = Encoding.UTF8;
                byte[] bytesToPost = Encoding.UTF8.GetBytes(param);
                // ServicePointManager.ServerCertificateValidationCallback is static, so this
                // assignment affects every later HTTPS request in the process, including requests
                // sent by Sender.
                ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);//验证服务器证书回调自动验证
                // Loads the PKCS#12 file with the configured password; a wrong password throws a
                // CryptographicException here, before any request is sent.
                X509Certificate cer = new X509Certificate(certificatePath, payConfig.WxSSLCERT_PASSWORD);
                httpReq.ClientCertificates.Add(cer);
                httpReq.Method = "POST";
                httpReq.ContentType = "application/x-www-form-urlencoded";
                httpReq.ContentLength = bytesToPost.Length;
                using (var requestStream = httpReq.GetRequestStream())
                {
                    requestStream.Write(bytesToPost, 0, bytesToPost.Length);
                    requestStream.Close();
                }
                using (HttpWebResponse response = (HttpWebResponse)httpReq.GetResponse())
                {
                    using (StreamReader streamReader = new StreamReader(response.GetResponseStream(), encoding))
                    {
                        strRes = streamReader.ReadToEnd().ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strRes;
        }
        private bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            // Accepts the server certificate only when validation reported no policy errors; any
            // chain, name or availability error rejects the connection.
            if (errors == System.Net.Security.SslPolicyErrors.None)
                return true;
            return false;
        }
        #endregion
    }

    /// <summary>
    /// Holds the reply fields read by this class; XmlToObjList fills it from the children of the
    /// root "xml" element, and any field not present in the reply stays null.
    /// </summary>
    public class wxResult
    {
        public string return_code { get; set; }
        public string code_url { get; set; }
        public string return_msg { get; set; }
        public string result_code { get; set; }
        public string result_msg { get; set; }
        public string err_code { get; set; }
        public string err_code_des { get; set; }
        public string trade_state { get; set; }

    }

}
