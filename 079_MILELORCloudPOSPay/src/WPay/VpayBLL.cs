/*
 * Drives payment, refund and cancel calls through the BwPay plugin. Each public entry point first
 * calls InitPay unless the static _isInit flag, shared by all instances, is already true. InitPay
 * checks the plugin DLL with CheckTrustDLL and then initializes the plugin with the credentials
 * and terminal details from VPayParam. When a payment or refund status is not final, the outcome
 * is polled for a bounded time, and a payment that never settles is cancelled. Statuses 11 and 12
 * are treated as final for payment, 20 to 22 for refund, and 30 to 32 for cancel.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Utility;
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace MILELOR.Cloud.POS.Pay.WPay
{
    public class VpayBLL
    {
        /// <summary>
        /// Only InitPay sets this. Once an init succeeds, later calls from any instance skip
        /// initialization; a failed init leaves it false, so the next call retries.
        /// </summary>
        private static bool _isInit;
        #region 私有方法

        /// <summary>
        /// 初始化支付插件
        /// </summary>
        private static WPayResult InitPay(VPayParam param)
        {
            WPayResult result = new WPayResult();

            //检查解压目录下的支付DLL文件是否合法
            CheckTrustDLL ckDll = new CheckTrustDLL();
            // The trust check runs before any plugin call. When it fails, the plugin is not
            // initialized and _isInit keeps its previous value.
            if (!ckDll.IsTrust())
            {
                result.bResult = false;
                result.msg = "威支付初始化失败：BW3PlatformSDK.dll文件非法，请使用安装包修复！";
                return result;
            }

            BwPay vPayModel = new BwPay();
            result = vPayModel.Initialization2(param.aSoftId,
                                               param.aVPayId,
                                               param.aVPayKey,
                                               param.branchNo,
                                               param.branchName,
                                               param.posNo,
                                               param.operId,
                                               param.operName,
                                               param.aUISkinName,
                                               param.aUILayoutStyle);
            if (!result.bResult)
            {
                Log.WriteLog(typeof(VpayBLL), "初始化失败！" + result.msg);
            }
            _isInit = result.bResult;

            return result;
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// Charges by scanning the customer's payment code. It returns the charge result, a polled
        /// query result, or the result of cancelling the order after a timeout.
        /// </summary>
        public WPayResult VPay(VPayParam param)
        {
            WPayResult result = new WPayResult();
            StringBuilder qRCode = new StringBuilder(param.qRCode);
            WPayResult rs = null;
            string iniPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BW3PlatformSDK.ini");
            // The ini file beside the executable holds the voice switch, which is read after a
            // status 11.
            IniFile iniFile = new IniFile(iniPath);
            try
            {
                if (!_isInit)
                {
                    result = InitPay(param);
                    if (!result.bResult)
                    {
                        return result;
                    }
                }
                //收款(主动扫客户手机条码)
                PayLog.Error("威支付-主动扫客户手机条码收款1:", "开始");
                //威支付收款（和那边确认是否同步，出现非200状态说明服务器性能慢）
                result = new BwPay().VPay5(param.orderNo, param.operDate, param.amount, qRCode);
                PayLog.Error("威支付-主动扫客户手机条码收款2:", "调用成功 =" + result.status);

                // Statuses 11 and 12 end the payment at once, and only 11 also plays a voice
                // announcement. Any other status falls through to polling.
                if (result.status == "11" || result.status == "12")
                {
                    if (result.status == "11")
                    {
                        WPayResult wp = new WPayResult();
                        try
                        {
                            string voideSwitch = Utils.ToStringEx(iniFile.IniReadValue("VoiceConfig", "voice_pay_flag", ""));
                            // A value of "0" turns the announcement off. A missing key reads as
                            // empty, so the announcement stays on.
                            if (voideSwitch == "0")
                            {
                                return result;
                            }

                            // The date is built with "HH", which is a 24-hour clock.
                            // Any failure here is only logged, so a paid result is still
                            // returned.
                            wp = new BwPay().VpayVoice(1, param.orderNo, result.platOrderNo, 0,
                                Utils.ToIntEx(result.payType), param.amount, Utils.ToIntEx(result.status), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        }
                        catch (Exception ex)
                        {
                            PayLog.Error("威支付-语音播报出现异常:", ex.Message);
                        }
                    }
                    PayLog.Error("威支付-主动扫客户手机条码收款4:", "查询有结果=" + result.status);
                    return result;
                }
                PayLog.Error("威支付-主动扫客户手机条码收款3:", "查询");
                //查询(和那边确认是否同步，出现非200状态说明服务器性能慢)
                DateTime minuteTime = DateTime.Now.AddSeconds(60);
                for (DateTime TimeNO = DateTime.Now; TimeNO < minuteTime; TimeNO = DateTime.Now)
                {
                    // Each query reuses payType and platOrderNo from the charge result, not from
                    // an earlier query.
                    rs = new BwPay().VpayQuery(param.orderNo,
                                               Utils.ToIntEx(result.payType),
                                               result.platOrderNo);
                    if (rs.status == "11" || rs.status == "12")
                    {
                        if (rs.status == "11")
                        {
                            WPayResult wp = new WPayResult();
                            try
                            {
                                string voideSwitch = Utils.ToStringEx(iniFile.IniReadValue("VoiceConfig", "voice_pay_flag", ""));
                                if (voideSwitch == "0")
                                {
                                    return rs;
                                }

                                // The announcement takes platOrderNo and payType from the charge
                                // result, while its status comes from the query.
                                wp = new BwPay().VpayVoice(1, param.orderNo, result.platOrderNo, 0,
                                    Utils.ToIntEx(result.payType), param.amount, Utils.ToIntEx(rs.status), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            }
                            catch (Exception ex)
                            {
                                PayLog.Error("威支付-语音播报出现异常:", ex.Message);
                            }
                        }
                        PayLog.Error("威支付-主动扫客户手机条码收款4:", "查询有结果=" + rs.status);
                        return rs;
                    }
                    Thread.Sleep(2800);
                }
                PayLog.Error("威支付-主动扫客户手机条码收款5:", "超时处理_撤单");
                // This is reached only when no query returned 11 or 12 within the window. The
                // order is cancelled, and the caller gets the cancel result with a timeout prefix
                // on its message.
                WPayResult cancelRS = new BwPay().VpayCancel2(param.orderNo, Utils.ToIntEx(result.payType), param.operDate, result.platOrderNo, param.amount);
                PayLog.Error("威支付-主动扫客户手机条码收款6:", "撤单结果=" + cancelRS.status);
                cancelRS.msg = "支付超时," + cancelRS.msg;
                return cancelRS;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.msg = ex.Message;
            }
            finally
            {
                // After a query has run, only the exception path returns result, so that is the
                // only place this appended text reaches the caller.
                if (rs != null && !string.IsNullOrWhiteSpace(rs.msg))
                    result.msg += rs.msg;
            }
            return result;
        }

        /// <summary>
        /// Refunds an earlier payment identified by pay_way, orderNo and platorderno, and queries
        /// the plugin to confirm a refund that is not yet final.
        /// </summary>
        public WPayResult VpayRefund(VPayParam param)
        {
            WPayResult result = new WPayResult();
            WPayResult rs = null;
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

                //退款
                PayLog.Error("威支付-退款1:", "开始");
                result = new BwPay().VpayRefund2(Utils.ToIntEx(param.pay_way),
                                                param.orderNo,
                                                param.operDate,
                                                param.platorderno,
                                                param.amount);
                PayLog.Error("威支付-退款2:", "调用成功 =" + result.status);

                // When the plugin reports that the call itself failed, result is returned
                // unchanged and no query is made.
                if (result.bResult)
                {
                    switch (result.status)
                    {
                        case "20":
                        case "21":
                            PayLog.Error("威支付-退款3:", "退款成功");
                            return result;
                        // Status 22 is final, so the refund result is returned without a query.
                        case "22":
                            PayLog.Error("威支付-退款3:", "退款失败");
                            break;
                        default:
                            // Any other status is not final, so the refund is queried once right
                            // away and then repeatedly.
                            rs = new BwPay().VpayRefundQuery(Utils.ToIntEx(param.pay_way),
                                                            param.orderNo,
                                                            param.platorderno);
                            if (rs.status == "20" || rs.status == "21")
                            {
                                PayLog.Error("威支付-退款3:", "查询有结果=" + rs.status);
                                return rs;
                            }
                            PayLog.Error("威支付-退款查询4:", "查询");

                            // This window is 10 seconds with a 1 s pause, so there are at most
                            // about ten more queries.
                            DateTime minuteTime = DateTime.Now.AddSeconds(10);
                            for (DateTime TimeNO = DateTime.Now; TimeNO < minuteTime; TimeNO = DateTime.Now)
                            {
                                rs = new BwPay().VpayRefundQuery(Utils.ToIntEx(param.pay_way),
                                                                param.orderNo,
                                                                param.platorderno);
                                if (rs.status == "20" || rs.status == "21")
                                {
                                    PayLog.Error("威支付-退款查询4:", "查询有结果=" + rs.status);
                                    return rs;
                                }
                                Thread.Sleep(1000);
                            }
                            // After the window, the finally block appends this text to result.msg,
                            // and result, the refund call's own result, is what gets returned.
                            rs.msg = "退款失败";
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.msg = ex.Message;
            }
            finally
            {
                if (rs != null && !string.IsNullOrWhiteSpace(rs.msg))
                    result.msg += rs.msg;
            }
            return result;
        }

        /// <summary>
        /// Cancels a payment by order number. Statuses 30 and 31 mean cancelled and 32 means
        /// failed; any other status is returned as received, without a query.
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

                //撤单
                PayLog.Error("威支付-手动撤单1:", "开始");
                // The pay type is sent as 0 here, unlike the timeout cancel inside VPay, which
                // passes the charge's payType.
                result = new BwPay().VpayCancel2(param.orderNo, 0, param.operDate, param.platorderno, param.amount);
                PayLog.Error("威支付-手动撤单2:", "调用成功 =" + result.status);

                if (result.bResult)
                {
                    switch (result.status)
                    {
                        case "30":
                        case "31":
                            PayLog.Error("威支付-手动撤单3:", "撤单成功");
                            return result;
                        case "32":
                            PayLog.Error("威支付-手动撤单3:", "撤单失败");
                            break;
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

        /// <summary>
        /// Returns whatever platform id the plugin reports. The initial 1 is always overwritten,
        /// and no init check is made first.
        /// </summary>
        public int VpayGetPlatID()
        {
            int platId = 1;

            platId = new BwPay().VpayGetPlatID();

            return platId;
        }

        #endregion
    }
}
