/*
 * Wraps a native cloud payment SDK. The extern declarations bind its exported functions, and each
 * static wrapper calls one of them. The wrapper turns the integer return code into a
 * CloudPayResult with bResult and msg, fetches the SDK's error text on failure, and writes the
 * call to PayLog. The class keeps no state of its own, so any ordering between init, shop setup,
 * payment, query and refund is left to callers such as CloudPayBLL. Every wrapper catches
 * exceptions from the native call and reports them through msg instead of throwing.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using MILELOR.Food.Model.TXYPay;
using Newtonsoft.Json.Linq;
using MILELOR.Utility;

namespace MILELOR.Food.POS.Pay
{
    public class BwTxPay
    {
        /// <summary>
        /// No CharSet is given on any of these imports, so strings and StringBuilder buffers cross
        /// the boundary in the platform's ANSI encoding; the Encoding round-trips in the wrappers
        /// operate on that marshalled text.
        /// </summary>
        [DllImport("CloudPayAPI_SDK_CPP.dll", CallingConvention = CallingConvention.StdCall)]
        //cloud_pay_init方法: 初始化设置
        public static extern int cloud_pay_init(string conf);

        [DllImport("CloudPayAPI_SDK_CPP.dll", CallingConvention = CallingConvention.StdCall)]
        //cloud_pay_fini方法: 程序退出前需要调用刷新trace日志到文件中
        public static extern int cloud_pay_fini();

        /// <summary>
        /// length tells the native side how many characters outdata can take; callers in this code
        /// pass 1024 * 80 = 81920 with a StringBuilder of that capacity.
        /// </summary>
        [DllImport("CloudPayAPI_SDK_CPP.dll", CallingConvention = CallingConvention.StdCall)]
        //cloud_pay_micro_pay方法: 刷卡支付接口
        public static extern int cloud_pay_micro_pay(string req, StringBuilder outdata, int length);

        [DllImport("CloudPayAPI_SDK_CPP.dll", CallingConvention = CallingConvention.StdCall)]
        //cloud_pay_query_order方法: 查单
        public static extern int cloud_pay_query_order(string req, StringBuilder order, int length);

        [DllImport("CloudPayAPI_SDK_CPP.dll", CallingConvention = CallingConvention.StdCall)]
        //cloud_pay_cancel_order方法: 撤单
        public static extern int cloud_pay_cancel_order(string req);

        /// <summary>
        /// The wrappers read this immediately after the failing call, with no other SDK call in
        /// between.
        /// </summary>
        [DllImport("CloudPayAPI_SDK_CPP.dll", CallingConvention = CallingConvention.StdCall)]
        //cloud_pay_get_errmsg方法: 获取错误提示信息
        public static extern string cloud_pay_get_errmsg();

        [DllImport("CloudPayAPI_SDK_CPP.dll", CallingConvention = CallingConvention.StdCall)]
        /// <summary>
        /// 设置SDK登录状态，如果SDK初始化失败则需要客户端调用该接口去设置
        /// </summary>
        /// <param name="json">门店相关json字符串</param>
        /// <param name="buf">暂无使用</param>
        /// <param name="length"> 暂无使用</param>
        /// <returns>0: 成功, 非0: 失败</returns>
        public static extern int cloud_pay_set_shop_info(string json, StringBuilder buf, int length);

        /// <summary>
        /// Takes only the request JSON, so the refund outcome comes back solely through the return
        /// code, which CloudPayRefund maps to messages.
        /// </summary>
        [DllImport("CloudPayAPI_SDK_CPP.dll", CallingConvention = CallingConvention.StdCall)]
        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="json">退款信息相关json字符串</param>
        /// <returns>0: 成功, 非0: 失败</returns>
        public static extern int cloud_pay_refund(string json);

        [DllImport("CloudPayAPI_SDK_CPP.dll", CallingConvention = CallingConvention.StdCall)]
        /// <summary>
        /// 查询退款
        /// </summary>
        /// <param name="json">退款信息相关json字符串</param>
        /// <param name="buf">返回退款信息相关json字符串变长大buffer</param>
        /// <param name="length">返回退款信息相关json字符串变长大buffer长度</param>
        /// <returns>0: 成功, 非0: 失败</returns>
        public static extern int cloud_pay_query_refund(string json, StringBuilder buf, int length);

        [DllImport("CloudPayAPI_SDK_CPP.dll", CallingConvention = CallingConvention.StdCall)]
        /// <summary>
        /// 查询门店
        /// </summary>
        /// <param name="json">门店信息相关json字符串</param>
        /// <param name="buf">返回门店信息相关json字符串变长大buffer</param>
        /// <param name="length">返回门店信息相关json字符串变长大buffer长度</param>
        public static extern int cloud_pay_query_shop_info(string json, StringBuilder buf, int length);

        /// <summary>
        /// 系统初始化
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static CloudPayResult Initialization(string content)
        {
            // bResult starts false, so only the retNum == 0 branch turns it true; both catches
            // leave it false.
            CloudPayResult result = new CloudPayResult();
            result.bResult = false;
            try
            {
                int retNum = cloud_pay_init(content);
                if (retNum != 0)
                {
                    result.bResult = false;
                    string s1 = cloud_pay_get_errmsg();
                    // Encoding.Default.GetBytes rebuilds a byte sequence from the marshalled
                    // string and GetString reads those bytes as UTF-8; on a runtime whose default
                    // encoding is already UTF-8 the text passes through unchanged. The same
                    // conversion is used in every wrapper below.
                    byte[] bytes1 = Encoding.Default.GetBytes(s1);
                    string str1 = Encoding.GetEncoding("utf-8").GetString(bytes1);

                    result.msg = str1;
                }
                else
                {
                    result.bResult = true;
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
            // This runs on every path, including success and caught exceptions. Only the outcome
            // is logged, since the raw content can include the private key.
            PayLog.Error("腾讯云支付-初始化参数(Initialization):", result.bResult.ToString() + " " + result.msg);
            // The result is returned even when the native call failed or threw; callers inspect
            // bResult rather than catching exceptions.
            return result;        
        }

        /// <summary>
        /// 设置门店信息
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static CloudPayResult SetShopInfo(string content,StringBuilder buf)
        {
            CloudPayResult result = new CloudPayResult();
            result.bResult = false;
            try
            {
                // 81920 is the length reported to the SDK for buf, and buf comes from the caller,
                // so it needs a capacity of at least 1024 * 80 characters.
                int length = 1024 * 80;
                int retNum = cloud_pay_set_shop_info(content, buf, length);
                // buf此时存储的返回值(json字符串) 
                if (retNum != 0)
                {
                    string s1 = cloud_pay_get_errmsg();
                    byte[] bytes1 = Encoding.Default.GetBytes(s1);
                    string str1 = Encoding.GetEncoding("utf-8").GetString(bytes1);
                    result.bResult = false;
                    result.msg = str1;
                }
                else
                {
                    result.bResult = true;
                    // On success msg carries the SDK's JSON reply with every '?' character
                    // replaced by a double quote.
                    result.msg = buf.ToString().Replace("?", "\"");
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
            // Logged on every path, including exceptions, and the full request content is written,
            // unlike Initialization which logs only the outcome.
            PayLog.Error("腾讯云支付-设置门店信息(SetShopInfo)", content);
            return result;        
        }


        /// <summary>
        /// 微信刷卡支付
        /// 支付类型:1-微信 2-支付宝
        /// </summary>
        /// <returns></returns>
        public static CloudPayResult CloudPayMicro(string content, StringBuilder buf)
        {
            CloudPayResult result = new CloudPayResult();
            result.bResult = false;
            // json is created before the try so the log below can print it; it stays an empty
            // object when the call fails or throws before parsing.
            JObject json = new JObject();
            try
            {
                int length = 1024 * 80;
                // buf is owned by the caller and reported to the SDK as 1024 * 80 = 81920
                // characters long.
                int retNum = cloud_pay_micro_pay(content, buf, length);
                if (retNum != 0)
                {
                    string s1 = cloud_pay_get_errmsg();
                    byte[] bytes1 = Encoding.Default.GetBytes(s1);
                    result.bResult = false;
                    result.msg = Encoding.GetEncoding("utf-8").GetString(bytes1);
                }
                else
                {
                    result.bResult = true;
                    json = JObject.Parse(buf.ToString());
                    // If the reply has no pay_platform key, the indexer yields null and ToString
                    // throws, so the general catch returns bResult false with the exception
                    // message.
                    result.payType = Utils.ToIntEx(json["pay_platform"].ToString());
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

            // Written on every path; payType is only set by the success branch, so failures log
            // the value the result was created with.
            PayLog.Error("腾讯云支付-支付参数(CloudPayMicro):", content + "支付类型:" + result.payType.ToString()
                + "返回json:" + Utils.ToStringEx(json));
            return result;        
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        public static CloudPayResult CloudPayQueryOrder(string content)
        {
            CloudPayResult result = new CloudPayResult();
            result.bResult = false;
            // retNum lives outside the try so the final log can print it; if the native call
            // throws, the log shows 0 while bResult is false.
            int retNum = 0;
            try
            {
                // The SDK is told the order buffer holds 1024 characters; only the return code
                // decides the result.
                StringBuilder order = new StringBuilder(1024);   // 申请buffer内存
                int length = 1024;
                retNum = cloud_pay_query_order(content, order, length);
                // retNum is copied into the result so callers can branch on the raw code as well
                // as on msg.
                result.retNum = retNum;
                string str1 = string.Empty;
                if (retNum != 0)
                {
                    string s1 = cloud_pay_get_errmsg();
                    byte[] bytes1 = Encoding.Default.GetBytes(s1);
                    // str1 is filled only for non-zero codes, so the success branch never carries
                    // SDK text.
                    str1 = Encoding.GetEncoding("utf-8").GetString(bytes1);
                }
                if (retNum == 0)
                { // 支付成功    
                    result.bResult = true;
                    // Returning here skips the PayLog line at the end, so successful queries are
                    // not logged.
                    return result;
                }
                else if (retNum == -1)
                {  // 支付失败
                    result.msg = "支付失败. " + str1;
                }
                else if (retNum == -2)
                {  // 支付结果未知, 该接口内部已经调用Sleep3秒避免高频查询操作
                    // For -2 (result unknown) the method waits 3 s and returns the unknown state,
                    // so the caller can query again or cancel.
                    System.Threading.Thread.Sleep(3000);
                    // retNum stays -2 so the caller can tell the result is still unknown.
                    result.msg = "支付结果未知，请继续查单或撤单. " + str1;
                }
                else if (retNum == -3)
                {  // SDK内部错误
                    result.msg = "SDK内部错误，请继续查单或撤单. " + str1;
                }
                else if (retNum == -4)
                {  // 退款或撤单
                    result.msg = "已退款或撤单或关单." + str1;
                }
                else if (retNum == -6)
                {  // 重入错误
                    result.msg = "重入错误. " + str1;
                }
                else
                {
                    // Codes not handled above, such as -5 or any positive value, get this fixed
                    // text without the SDK message.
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

            PayLog.Error("腾讯云支付-查询支付参数(CloudPayQueryOrder):", content + result.msg+"返回结果:"+retNum.ToString());
            return result;    
        }

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static CloudPayResult CloudPayRefund(string content)
        {
            CloudPayResult result = new CloudPayResult();
            result.bResult = false;
            try
            {
                // Unlike the query wrappers, the error text is fetched whether or not the refund
                // succeeded; it is only used on the failure branches.
                int retNum = cloud_pay_refund(content);
                string s1 = cloud_pay_get_errmsg();
                byte[] bytes1 = Encoding.Default.GetBytes(s1);
                string str1 = Encoding.GetEncoding("utf-8").GetString(bytes1);
                // Return codes other than 0, -1, -2 and -3 match no branch, leaving bResult false
                // and msg unset.
                if (retNum == 0)
                {// 退款成功
                    result.bResult = true;
                }
                else if (retNum == -1)
                { // 退款失败
                    result.msg = "申请退款失败. " + str1;
                }
                else if (retNum == -2)
                {
                    result.msg = "申请退款结果未知, 请继续申请退款 " + str1;
                }
                else if (retNum == -3)
                {
                    result.msg = "SDK内部错误，请继续申请退款. " + str1;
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
            // Logs the request on every path that reaches it, including success and caught
            // exceptions.
            PayLog.Error("腾讯云支付-订单退款参数(CloudPayRefund):", content);
            return result;    
        }

        /// <summary>
        /// 退款查询
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static CloudPayResult CloudPayQueryRefund(string content)
        {
            CloudPayResult result = new CloudPayResult();
            result.bResult = false;
            try
            {
                // The SDK is told the buffer holds 1024 * 4 = 4096 characters; only retNum decides
                // the outcome.
                StringBuilder order = new StringBuilder(1024 * 4);   // 申请4k对齐的buffer大小
                int length = 1024 * 4;
                int retNum = cloud_pay_query_refund(content, order, length);
                string s1 = cloud_pay_get_errmsg();
                byte[] bytes1 = Encoding.Default.GetBytes(s1);
                string str1 = Encoding.GetEncoding("utf-8").GetString(bytes1);
                // As in CloudPayRefund, any code other than 0, -1, -2 or -3 leaves bResult false
                // and msg empty.
                if (retNum == 0)
                { // 支付成功  
                    result.bResult = true;
                    // Returning early skips the PayLog call below, so only unsuccessful or thrown
                    // refund queries are logged.
                    return result;
                }
                else if (retNum == -1)
                {  // 支付失败  
                    result.msg = "查询失败. " + str1;
                }
                else if (retNum == -2)
                {  // 支付结果未知, 该接口内部已经调用Sleep3秒避免高频查询操作
                    // Same 3-second wait as CloudPayQueryOrder; the unknown refund-query result
                    // is returned so the caller can query again.
                    System.Threading.Thread.Sleep(3000);
                    result.msg = "查询结果未知，请继续查询. " + str1;
                }
                else if (retNum == -3)
                {  // SDK内部错误
                    result.msg = "SDK内部错误，请继续查询. " + str1;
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
            PayLog.Error("腾讯云支付-订单退款查询参数(CloudPayQueryRefund):", content);
            return result;    
        }

    }
}
