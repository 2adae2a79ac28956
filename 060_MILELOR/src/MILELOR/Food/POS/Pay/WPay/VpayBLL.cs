/*
 * Wraps a BwPay payment component for barcode payment, QR-code payment, refund and order
 * cancellation. A static flag records whether BwPay initialization succeeded. VPay, VPayQCcode,
 * VpayRefund and VpayCancel initialize before their first call and try again on every call while
 * initialization keeps failing. Results travel in WPayResult, whose string status codes drive the
 * polling: 11 and 12 end a payment wait, 20 to 22 a refund, and 30 to 32 a cancellation.
 * VPayQCcode and VPayQCcodeQuery work as a pair: the first creates the code, and the second checks
 * it once per call using the first's result.
 */
using MILELOR.Food.POS.Pay.CaiYang;
using MILELOR.Food.POS.Pay.WPay;
using MILELOR.Utility;
using System;
using System.Linq;
using System.Text;

namespace MILELOR.Food.POS.Pay.WPay
{
    public class VpayBLL
    {
        /// <summary>
        /// Shared by all instances and set only in InitPay. One successful initialization skips
        /// InitPay in every later call from any instance; a failure leaves it false.
        /// </summary>
        private static bool _isInit = false;

        /// <summary>
        /// Passes the identity, branch, POS, operator and UI skin fields of param to
        /// Initialization2, logs a failure, and records bResult in _isInit.
        /// </summary>
        private static WPayResult InitPay(VPayParam param)
        {

            WPayResult result = new WPayResult();
            BwPay vpay = new BwPay();
            result = vpay.Initialization2(param.aSoftId, param.aVPayId, param.aVPayKey, param.branchNo,param.branchName, param.posNo, param.operId, param.operName, param.aUISkinName, param.aUILayoutStyle);

            if (!result.bResult)
            {
                Log.WriteLog(typeof(VpayBLL), "初始化失败！" + result.msg);
            }

            VpayBLL._isInit = result.bResult;

            return result;

        }

        /// <summary>
        /// 主扫客户条形码
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public WPayResult VPay(VPayParam param)
        {
            // Returns the query result once the payment reaches 11 or 12. Otherwise it returns the
            // VPay5 result, with the last query message appended when the 60 seconds run out.
            WPayResult result = new WPayResult();
            // The scanned code is copied into a StringBuilder with capacity 1024, which is the
            // argument type VPay5 takes.
            StringBuilder QRCode = new StringBuilder(1024);
            QRCode.Append(param.qRCode);
            WPayResult payQueryResult = null;
            try
            {
                if (!_isInit)
                {
                    result = InitPay(param);
                    if (!result.bResult)
                    {
                        result.msg = "初始化失败！" + result.msg;
                        return result;
                    }
                }

                BwPay wPay = new BwPay();

                PayLog.Error("威支付-主动扫客户手机条码收款1:", "开始");
                result = wPay.VPay5(param.orderNo, param.operDate, param.amount, QRCode);

                PayLog.Error("威支付-主动扫客户手机条码收款2:", "调用成功 =" + result.status);

                // VpayQuery needs both platOrderNo and payType from VPay5. If either is blank, the
                // VPay5 result is returned at once with a suffix on msg.
                if (string.IsNullOrWhiteSpace(result.platOrderNo))
                {
                    result.msg = result.msg + "_平台单号为空";
                    return result;
                }
                if (string.IsNullOrWhiteSpace(result.payType))
                {
                    result.msg = result.msg + "_支付类型为空";
                    return result;
                }
                PayLog.Error("威支付-主动扫客户手机条码收款3:", "查询");

                // A 60-second wall-clock window with 2.8-second pauses. With instant replies that
                // is 60 / 2.8 ≈ 21.4, so at most 22 queries.
                DateTime endTime = DateTime.Now.AddSeconds(60);
                for (DateTime currentTime = DateTime.Now; currentTime < endTime; currentTime = DateTime.Now)
                {

                    // payType arrives as a string, is converted with Utils.ToIntEx and cast to int
                    // for VpayQuery.
                    payQueryResult = wPay.VpayQuery(param.orderNo, (int)Utils.ToIntEx(result.payType), result.platOrderNo);
                    // Only 11 (paid) and 12 (cancelled) end the wait; 10 (still paying) or any
                    // other code keeps polling.
                    if (payQueryResult.status == "11" || payQueryResult.status == "12")
                    {
                        PayLog.Error("威支付-主动扫客户手机条码收款4:", "查询有结果=" + payQueryResult.status);
                        return payQueryResult;
                    }

                    System.Threading.Thread.Sleep(2800);
                }

                PayLog.Error("威支付-主动扫客户手机条码收款5:", "超时处理");

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.msg = ex.Message;
            }
            finally
            {
                // This also runs after each return, but it changes result.msg. It shows in the
                // returned value only when result itself is returned, not when payQueryResult is.
                if (payQueryResult != null && !string.IsNullOrWhiteSpace(payQueryResult.msg))
                    result.msg += payQueryResult.msg;
            }

            return result;
        }

        /// <summary>
        /// 自动生成支付二维码打印
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public WPayResult VPayQCcode(VPayParam param)
        {
            WPayResult result = new WPayResult();
            WPayResult payQueryResult = null;
            try
            {
                if (!_isInit)
                {
                    result = InitPay(param);
                    if (!result.bResult)
                    {
                        result.msg = "初始化失败！" + result.msg;
                        return result;
                    }
                }

                BwPay wPay = new BwPay();

                PayLog.Error("威支付-自动生成支付二维码1:", "开始");
                // No polling happens here; the result goes back to the caller, whose later calls
                // to VPayQCcodeQuery check the payment.
                result = wPay.VpayGetQrcode(param.orderNo, param.payType, param.amount);
                // orderNo is copied onto the result because VPayQCcodeQuery reads res.orderNo,
                // together with payType and platOrderNo from VpayGetQrcode's reply.
                result.orderNo = param.orderNo;
                PayLog.Error("威支付-自动生成支付二维码2:", "调用成功 =" + result.status);

               
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.msg = ex.Message;
            }
            finally
            {
                if (payQueryResult != null && !string.IsNullOrWhiteSpace(payQueryResult.msg))
                    result.msg += payQueryResult.msg;
            }

            return result;
        }

        /// <summary>
        /// 查询支付二维码支付状态
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public WPayResult VPayQCcodeQuery(WPayResult res)
        {
            try
            {
                // No initialization and no saved state: one query per call. The query result is
                // returned only for 11 or 12. A null res, any other status or a logged exception
                // gives null, so null means no final answer yet.
                WPayResult payQueryResult = null;

                if (res == null)
                    return payQueryResult;

                BwPay wPay = new BwPay();

                payQueryResult = wPay.VpayQuery(res.orderNo, (int)Utils.ToIntEx(res.payType), res.platOrderNo);

                if (payQueryResult.status == "11" || payQueryResult.status == "12")
                {
                    PayLog.Error("威支付-客户扫收款二维码收款3:", "查询有结果=" + payQueryResult.status);
                    return payQueryResult;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(VpayBLL), "查询VpayQuery异常！"+ex.ToString());
            }
            
            return null;
            

        }

        #region 退款
        /// <summary>
        /// VpayRefund2 can answer at once with 20 or 21 (success) or 22 (failure). Otherwise
        /// VpayRefundQuery is checked once, then polled for about ten seconds at one-second
        /// intervals.
        /// </summary>
        public WPayResult VpayRefund(VPayParam param)
        {
            WPayResult result = new WPayResult();
            WPayResult payQueryResult = null;
            try
            {
                if (!_isInit)
                {
                    result = InitPay(param);
                    if (!result.bResult)
                    {
                        result.msg = "初始化失败！" + result.msg;
                        return result;
                    }
                }

                BwPay wPay = new BwPay();

                PayLog.Error("威支付-退款1:", "开始");
                result = wPay.VpayRefund2(Utils.ToIntEx(param.pay_way) , param.orderNo, param.operDate, param.platorderno, param.amount);
                PayLog.Error("威支付-退款2:", "调用成功 =" + result.status);
                // If VpayRefund2 reports bResult false, no query runs and its result is returned
                // unchanged.
                if (result.bResult)
                {
                    if (result.status == "20" || result.status == "21")
                    {
                        PayLog.Error("威支付-退款3:", "退款成功");
                        return result;
                    }
                    else if (result.status == "22")
                    {
                        PayLog.Error("威支付-退款3:", "退款失败");
                        return result;
                    }

                    // A status check before the timed loop, so a refund that has just completed
                    // returns without waiting.
                    payQueryResult = wPay.VpayRefundQuery(Utils.ToIntEx(param.pay_way), param.orderNo, param.platorderno);

                    if (payQueryResult.status == "20" || payQueryResult.status == "21")
                    {
                        PayLog.Error("威支付-退款3:", "查询有结果=" + payQueryResult.status);
                        return payQueryResult;
                    }

                    PayLog.Error("威支付-退款查询4:", "查询");

                    // At most about ten queries with instant replies (10 s / 1 s). Only 20 or 21
                    // end the loop, so a 22 from the query keeps it polling until the timeout.
                    DateTime endTime = DateTime.Now.AddSeconds(10);
                    for (DateTime currentTime = DateTime.Now; currentTime < endTime; currentTime = DateTime.Now)
                    {

                        payQueryResult = wPay.VpayRefundQuery(Utils.ToIntEx(param.pay_way), param.orderNo, param.platorderno);
                        if (payQueryResult.status == "20" || payQueryResult.status == "21")
                        {
                            PayLog.Error("威支付-退款查询4:", "查询有结果=" + payQueryResult.status);
                            return payQueryResult;
                        }

                        System.Threading.Thread.Sleep(1000);

                    }

                    // After the timeout, the finally block appends this message to result.msg, and
                    // the VpayRefund2 result is returned.
                    payQueryResult.msg = "退款失败";


                }

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.msg = ex.Message;
            }
            finally
            {
                if (payQueryResult != null && !string.IsNullOrWhiteSpace(payQueryResult.msg))
                    result.msg += payQueryResult.msg;
            }

            return result;

        }
        #endregion

        #region 撤单

        /// <summary>
        /// Cancels a payment through VpayCancel2 with a fixed 0 as its second argument. Status 30
        /// or 31 is logged as success and 32 as failure. The VpayCancel2 result is returned in
        /// every case, including any other status.
        /// </summary>
        public WPayResult VpayCancel(VPayParam param)
        {

            WPayResult result = new WPayResult();
            try
            {

                if (!_isInit)
                {
                    result = InitPay(param);
                    if (!result.bResult)
                    {
                        result.msg = "初始化失败！" + result.msg;
                        return result;
                    }
                }

                BwPay wPay = new BwPay();
                PayLog.Error("威支付-手动撤单1:", "开始");
                result = wPay.VpayCancel2(param.orderNo, 0, param.operDate, param.platorderno, param.amount);
                /*
                 30 表示撤单成功。
                 31 表示已退款成功。
                 32 表示已退款失败。
                 */
                PayLog.Error("威支付-手动撤单2:", "调用成功 =" + result.status);
                if (result.bResult)
                {
                    if (result.status == "30" || result.status == "31")
                    {
                        PayLog.Error("威支付-手动撤单3:", "撤单成功");
                        return result;
                    }
                    else if (result.status == "32")
                    {
                        PayLog.Error("威支付-手动撤单3:", "撤单失败");
                    }
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.msg = ex.Message;
            }

            return result;

        }
        #endregion

        /// <summary>
        /// Calls BwPay directly, without the initialization check. The starting value 1 is replaced
        /// by whatever VpayGetPlatID returns.
        /// </summary>
        public int VpayGetPlatID()
        {
            int PlatId = 1;
            BwPay wPay = new BwPay();
            PlatId = wPay.VpayGetPlatID();

            return PlatId;
        }
    }

    /// <summary>
    /// Input shared by every VpayBLL operation. Each method reads only its part: the initialization
    /// fields, the payment fields, or pay_way and platorderno for refunds and cancels.
    /// </summary>
    public class VPayParam
    {
        public string aSoftId { get; set; }
        public string aVPayId { get; set; }
        public string aVPayKey { get; set; }
        public string branchNo { get; set; }
        public string branchName { get; set; }
        public string posNo { get; set; }

        public string aUISkinName { get; set; }//皮肤名
        public string aUILayoutStyle { get; set; }//皮肤指示

        public string orderNo { get; set; }//15位订单号
        /// <summary>
        /// amount is an int and is passed unchanged to VPay5, VpayGetQrcode, VpayRefund2 and
        /// VpayCancel2.
        /// </summary>
        public int amount { get; set; }
        public string qRCode { get; set; }
        public string operId { get; set; }
        public string operName { get; set; }
        public string operDate { get; set; }
        /// <summary>
        /// Only VPayQCcode reads payType; refunds use pay_way, a string converted with
        /// Utils.ToIntEx.
        /// </summary>
        public int payType { get; set; }

        public string pay_way { get; set; }//输入退款支付类型
        public string platorderno { get; set; }
    }


    /// <summary>
    /// Result type for every operation. bResult and msg report the call itself, while status
    /// carries numeric codes as strings compared against "11", "20", "30" and so on.
    /// </summary>
    public class WPayResult
    {
        /// <summary>
        /// 成功标志 true成功 false失败
        /// </summary>
        public bool bResult { get; set; }
        /// <summary>
        /// 成功或失败原因，如果bResult为false该属性值不能为空
        /// </summary>
        public string msg { get; set; }

        /// <summary>
        /// 状态码：10表示支付中。请过几秒调支付查询接口查询支付结果。
        /// 11 表示支付成功。
        /// 12 表示已撤单，建议放弃支付。 13 表示已退款，建议放弃支付。
        /// !!!!!!获取最终支付状态码请转换，例11，12；！！
        /// </summary>
        public string status { get; set; }

        public string QRCode { get; set; }
        public string refundNo{ get; set; }
        public string payType { get; set; }
        /// <summary>
        /// platOrderNo and payType from a payment reply are what VpayQuery uses to find that
        /// payment later.
        /// </summary>
        public string platOrderNo { get; set; }
        public string orderNo { get; set; }

        public string pExtRespond { get; set; }
        public string aExtRequest { get; set; }



    }
}
