/*
 * Wraps a native cloud payment SDK, loaded from CloudPayAPI_SDK_CPP.dll through P/Invoke, in
 * static methods that each return a CloudPayResult. Each wrapper calls one native entry point and
 * treats a return code of 0 as success. On a failure code it reads the SDK's last error text,
 * re-decodes it as UTF-8 and puts it in msg. Any exception, including an access violation from
 * native code, becomes a failed result with the exception message and is written to the log. The
 * native SDK holds the only state the methods share, and the error text must be read right after
 * the call it describes, because the SDK keeps only the most recent message.
 */
using System;
using System.Text;
using MILELOR.Pay;
using MILELOR.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace MILELOR.Cloud.POS.Pay.TxPay
{
    /// <summary>
    /// 腾讯支付类
    /// </summary>
    public class BwTxPay
    {
        /// <summary>
        /// 初始化配置
        /// </summary>
        /// <param name="conf">配置的json字符串</param>
        /// <returns>初始化结果</returns>
        [System.Runtime.InteropServices.DllImport("CloudPayAPI_SDK_CPP.dll", EntryPoint = "cloud_pay_init", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int cloud_pay_init(string conf);

        /// <summary>
        /// 反初始化
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CloudPayAPI_SDK_CPP.dll", EntryPoint = "cloud_pay_fini", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int cloud_pay_fini();

        /// <summary>
        /// 扫码支付
        /// </summary>
        /// <param name="req">扫码支付请求内容</param>
        /// <param name="length">输出缓冲区长度</param>
        /// <param name="outdata">扫码支付返回结果首参数</param>
        /// <returns>扫码支付错误码</returns>
        [System.Runtime.InteropServices.DllImport("CloudPayAPI_SDK_CPP.dll", EntryPoint = "cloud_pay_micro_pay", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int cloud_pay_micro_pay(string req,System.Text.StringBuilder outdata, int length);

        /// <summary>
        /// 查询订单
        /// </summary>
        /// <param name="req">查询订单请求数据</param>
        /// <param name="order">查询订单返回结果</param>
        /// <param name="length">输出缓冲区大小 推荐长度256 输出内容超过长度则返回AP内存溢出提示</param>
        /// <returns>查询订单错误码</returns>
        [System.Runtime.InteropServices.DllImport("CloudPayAPI_SDK_CPP.dll", EntryPoint = "cloud_pay_query_order", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int cloud_pay_query_order(string req, System.Text.StringBuilder order, int length);


        /// <summary>
        /// 撤单
        /// </summary>
        /// <param name="req">撤单请求数据</param>
        /// <returns>撤单错误码</returns>
        [System.Runtime.InteropServices.DllImport("CloudPayAPI_SDK_CPP.dll", EntryPoint = "cloud_pay_cancel_order", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int cloud_pay_cancel_order(string req);

        /// <summary>
        /// 获取接口最近一次调用的返回内容
        /// </summary>
        /// <returns>返回接口最近一次返回的错误内容</returns>
        [System.Runtime.InteropServices.DllImport("CloudPayAPI_SDK_CPP.dll", EntryPoint = "cloud_pay_get_errmsg", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern string cloud_pay_get_errmsg();


        /// <summary>
        /// 设置门店信息
        /// </summary>
        /// <param name="json">门店信息json</param>
        /// <param name="buf">接受的api上传后的门店信息</param>
        /// <param name="length">缓存区大小推荐使用81920</param>
        [System.Runtime.InteropServices.DllImport("CloudPayAPI_SDK_CPP.dll", EntryPoint = "cloud_pay_set_shop_info", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int cloud_pay_set_shop_info(string json, System.Text.StringBuilder buf, int length);

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="json">退款参数</param>
        /// <returns>退款结果</returns>
        [System.Runtime.InteropServices.DllImport("CloudPayAPI_SDK_CPP.dll", EntryPoint = "cloud_pay_refund", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int cloud_pay_refund(string json);

        /// <summary>
        /// 退款查询
        /// </summary>
        /// <param name="json">退款查询参数</param>
        /// <returns>退款查询错误码</returns>
        [System.Runtime.InteropServices.DllImport("CloudPayAPI_SDK_CPP.dll", EntryPoint = "cloud_pay_query_refund", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int cloud_pay_query_refund(string json, System.Text.StringBuilder buf, int length);

        /// <summary>
        /// 查询门店信息
        /// </summary>
        /// <param name="json">查询门店的json</param>
        /// <returns>查询结果</returns>
        [System.Runtime.InteropServices.DllImport("CloudPayAPI_SDK_CPP.dll", EntryPoint = "cloud_pay_query_shop_info", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int cloud_pay_query_shop_info(string json, System.Text.StringBuilder buf, int length);


        /// <summary>
        /// 初始化SDK
        /// </summary>
        /// <param name="content">初始化payment配置参数</param>
        /// <returns>结果支付结果</returns>
        public static CloudPayResult Initialization(string content)
        {
            // The result starts as a failure, so bResult is true only on a path that explicitly
            // sets it after a zero return code.
            CloudPayResult result=new CloudPayResult();
            result.bResult = false;
            try
            {
                // The native init call takes the whole configuration JSON, and any nonzero code
                // counts as failure.
                int str = cloud_pay_init(content);
                if (str !=0)
                {
                    result.bResult = false;
                    // The error text has to be fetched now, before any other SDK call, since the
                    // SDK reports only its latest message.
                    string s = cloud_pay_get_errmsg();
                    // The returned string is marshalled through the system ANSI code page. Turning
                    // it back into bytes with Encoding.Default and decoding those bytes as UTF-8
                    // recovers text that the native side wrote as UTF-8. Every wrapper in this
                    // class repeats this step.
                    byte[] bytes = Encoding.Default.GetBytes(s);
                    string eva = Encoding.GetEncoding("utf-8").GetString(bytes);
                    result.msg = eva;
                }
                else
                {
                    result.bResult = true;
                }
            }
            catch (AccessViolationException ex)
            {
                // Both catch blocks do the same work: store the message, mark failure and log the
                // exception with this type as the source.
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwTxPay), ex);
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwTxPay), ex);
            }
            // This runs on success and on failure alike. Only the outcome is logged, since the
            // configuration passed in can include the private key.
            PayLog.Error("腾讯云支付-初始化参数(Initialization):", result.bResult.ToString() + " " + result.msg);
            // The result is returned whether or not the call succeeded, so callers must check
            // bResult rather than expect an exception.
            return result;
        }

        /// <summary>
        /// 设置门店信息
        /// </summary>
        /// <param name="content">json内容</param>
        /// <param name="buf">输出结果</param>
        /// <returns>设置结果</returns>
        public static CloudPayResult SetShopInfo(string content, StringBuilder buf)
        {
            // Same failure-by-default pattern as Initialization, but the SDK's output goes into
            // the caller's buffer.
            CloudPayResult result = new CloudPayResult();
            result.bResult = false;
            try
            {
                // The native side is told it may write up to 81920 characters, the size
                // recommended for this entry point, so the caller's buf is expected to have at
                // least that capacity.
                int bufMaxLength = 81920;
                int str = cloud_pay_set_shop_info(content, buf, bufMaxLength);
                if (str != 0)
                {
                    // On failure buf is left as the SDK left it, and the decoded error text goes
                    // into msg instead.
                    string s = cloud_pay_get_errmsg();
                    byte[] bytes = Encoding.Default.GetBytes(s);
                    string eva = Encoding.GetEncoding("utf-8").GetString(bytes);
                    result.bResult = false;
                    result.msg = eva;
                }
                else
                {
                    result.bResult = true;
                    // On success the buffer text is copied into msg with every '?' replaced by
                    // '"'. For example, ?name? becomes "name".
                    result.msg = buf.ToString().Replace("?","\"");
                    
                }
            }
            catch (AccessViolationException ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwTxPay), ex);
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwTxPay), ex);
            }
            // Only the request JSON is logged, on both success and failure. The SDK's output is
            // not logged.
            PayLog.Error("腾讯云支付-设置门店信息(SetShopInfo)", content);
            return result;

        }

        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="content">支付json参数</param>
        /// <param name="buf">支付返回结果</param>
        /// <returns>支付结果</returns>

        public static CloudPayResult CloudPayMicro(string content, StringBuilder buf)
        {
            CloudPayResult result = new CloudPayResult();
            result.bResult = false;
            // obj starts as an empty object so the log line at the end always has something to
            // print, even when the native call fails or parsing throws.
            JObject obj = new JObject();
            try
            {
                // As in SetShopInfo, the SDK may write up to 81920 characters into the caller's
                // buf.
                int bufMaxLength = 81920;
                int str = cloud_pay_micro_pay(content, buf, bufMaxLength);
                if (str != 0)
                {
                   
                    string s = cloud_pay_get_errmsg();
                    byte[] bytes = Encoding.Default.GetBytes(s);
                    result.bResult = false;
                    result.msg = Encoding.GetEncoding("utf-8").GetString(bytes);
                }
                else
                {


                    // bResult is set before parsing, but the catch blocks below set it back to
                    // false if parsing throws.
                    result.bResult = true;
                    // A successful response must be JSON with a pay_platform field. Non-JSON text,
                    // or a missing field (which makes obj["pay_platform"] null), throws here, and
                    // the payment is then reported as failed with the exception message.
                    obj = JObject.Parse(buf.ToString());
                    // The platform value is converted to an int through Utils.ToIntEx and stored
                    // as payType, so the caller can tell which platform took the payment.
                    result.payType = Utils.ToIntEx(obj["pay_platform"].ToString());
                    
                }
            }
            catch (AccessViolationException ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwTxPay), ex);
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwTxPay), ex);
            }
            // The log line combines the request, payType (still its default if parsing never
            // happened) and the parsed response.
            PayLog.Error("腾讯云支付-支付参数(CloudPayMicro):", content + "支付类型:" + result.payType.ToString() + "返回json:" + Utils.ToStringEx(obj, false));

            return result;
        }

        /// <summary>
        /// 订单查询
        /// </summary>
        /// <param name="content">json参数</param>
        /// <returns>支付结果</returns>
        public static CloudPayResult CloudPayQueryOrder(string content)
        {
            CloudPayResult result = new CloudPayResult();
            result.bResult = false;
            // str is declared outside the try so the log line after the catch blocks can show the
            // code. It stays 0 if the native call throws before returning.
            int str = 0;
            try
            {
                // The buffer capacity and the length passed to the SDK are both 1024, so the
                // native side cannot be told it has more room than was allocated.
                StringBuilder order = new StringBuilder(1024);
                int length = 1024;
                str = cloud_pay_query_order(content, order, length);
                // retNum carries the raw SDK code so the caller can act on it, for example query
                // again on -2 instead of treating it as a final failure.
                result.retNum = str;
                string msg = string.Empty;
                if (str != 0)
                {
                    // The error text is fetched only for nonzero codes and then added to each
                    // failure message below.
                    string s = cloud_pay_get_errmsg();
                    byte[] bytes = Encoding.Default.GetBytes(s);
                    msg = Encoding.GetEncoding("utf-8").GetString(bytes);
                }
                if (str == 0)
                {
                    result.bResult = true;
                    // Returning here on success skips the log call at the end, so only
                    // unsuccessful queries are logged.
                    return result;
                }
                else if (str == -1)
                {
                    // -1 is reported as a failed payment. bResult stays false.
                    result.msg = "支付失败. " + msg;
                }
                else if (str == -2)
                {
                    // -2 means the result is still pending. The method waits 3 seconds and returns
                    // the pending state (retNum stays -2), so the caller can query again or cancel.
                    System.Threading.Thread.Sleep(3000);
                    result.msg = "支付结果未知，请继续查单或撤单. " + msg;
                }
                else if (str == -3)
                {
                    // -3 asks the caller to keep querying or cancel, the same as the pending case,
                    // but it does not wait first.
                    result.msg = "SDK内部错误，请继续查单或撤单. " + msg;
                }
                else if (str == -4)
                {
                    // -4 means the order has been refunded, cancelled or closed.
                    result.msg = "已退款或撤单或关单." + msg;
                }
                else if (str == -6)
                {
                    result.msg = "重入错误. " + msg;
                }
                else
                {
                    // Any other code, such as -5, gets a generic message without the SDK's error
                    // text, although retNum still holds the code.
                    result.msg = "未知错误";
                }
            }
            catch (AccessViolationException ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwTxPay), ex);
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwTxPay), ex);
            }
            // This line is reached only by non-zero codes and exceptions. It logs the request, the
            // message and the code.
            PayLog.Error("腾讯云支付-查询支付参数(CloudPayQueryOrder):", content + result.msg + "返回结果:"+str.ToString());

            return result;
        }

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="content">退款json参数</param>
        public static CloudPayResult CloudPayRefund(string content)
        {
            // The refund wrapper returns no SDK output, only the code's interpretation.
            CloudPayResult result = new CloudPayResult();
            result.bResult = false;
            try
            {
                int str = cloud_pay_refund(content);
                // Unlike the query wrappers, the error text is fetched after every refund call,
                // including successful ones, and is used only in the failure messages.
                string s = cloud_pay_get_errmsg();
                byte[] bytes = Encoding.Default.GetBytes(s);
                string eva = Encoding.GetEncoding("utf-8").GetString(bytes);
                if (str == 0)
                {
                    // Only 0 marks the refund request as accepted.
                    result.bResult = true;
                }
                else if (str == -1)
                {
                    result.msg =  "申请退款失败. " + eva;
                }
                else if (str == -2)
                {
                    // -2 means the outcome is unknown, and the message asks the caller to submit
                    // the refund again. This branch, unlike the query wrappers, does not wait.
                    result.msg =  "申请退款结果未知, 请继续申请退款 " + eva;
                }
                else if (str == -3)
                {
                    // Codes other than 0, -1, -2 and -3 match no branch. They leave bResult false
                    // and msg unset.
                    result.msg = "SDK内部错误，请继续申请退款. " + eva;
                }
               
            }
            catch (AccessViolationException ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwTxPay), ex);
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwTxPay), ex);
            }
            // The request JSON is logged for every outcome, including success and exceptions.
            PayLog.Error("腾讯云支付-订单退款参数(CloudPayRefund):", content);
            return result;
        }

        /// <summary>
        /// 退款查询
        /// </summary>
        /// <param name="content">查询退款json参数</param>
        /// <returns>返回退款查询结果</returns>
        public static CloudPayResult CloudPayQueryRefund(string content)
        {
            // Same code handling as CloudPayRefund, with an output buffer and a wait on the
            // pending code.
            CloudPayResult result = new CloudPayResult();
            result.bResult = false;
            try
            {
                // The buffer holds 4096 characters, and the same number is passed as its length.
                StringBuilder bufout = new StringBuilder(4096);
                int length = 4096;
                int str = cloud_pay_query_refund(content, bufout, length);
                // As in CloudPayRefund, the error text is read after every call, before the code
                // is checked.
                string s = cloud_pay_get_errmsg();
                byte[] bytes = Encoding.Default.GetBytes(s);
                string eva = Encoding.GetEncoding("utf-8").GetString(bytes);
                if (str == 0)
                {
                    result.bResult = true;
                    // An early return on success skips the log line, so only failed or unknown
                    // refund queries are logged.
                    return result;
                }
                else if (str == -1)
                {
                    // -1 is a failed query. Codes outside 0 to -3 leave msg unset and bResult
                    // false.
                    result.msg = "查询失败. " + eva;
                }
                else if (str == -2)
                {
                    // A pending refund query waits 3 seconds, as CloudPayQueryOrder does, and is
                    // returned so the caller can query again.
                    System.Threading.Thread.Sleep(3000);
                    result.msg = "查询结果未知，请继续查询. " + eva;
                }
                else if (str == -3)
                {
                    // -3, an internal SDK error, asks the caller to query again, without the
                    // 3-second wait used for -2.
                    result.msg =  "SDK内部错误，请继续查询. " + eva;
                }
            }
            catch (AccessViolationException ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwTxPay), ex);
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwTxPay), ex);
            }
            // Only the request JSON is logged, never the SDK's refund details.
            PayLog.Error("腾讯云支付-订单退款查询参数(CloudPayQueryRefund):", content);
            return result;
        }

    }
}
