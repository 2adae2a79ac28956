/*
 * Wraps the native payment SDK functions declared in BWWeiZhiFu so that each call returns a
 * WPayResult instead of raw return codes and text buffers. Each wrapper follows the same path:
 * allocate StringBuilder buffers for any outputs, call the native function, treat a return value
 * above zero as success, copy the buffers into the result, and turn any caught exception into a
 * failed result carrying its message. All but vpay_hello and VpayGetPlatID then write the result
 * as JSON through PayLog.Error. The class keeps no per-instance state, and only VpayQuery takes
 * its one static lock. Nothing here checks that an initialization method ran before the other
 * calls.
 */
using System;
using System.Text;
using MILELOR.Utility;

namespace MILELOR.Food.POS.Pay.WPay
{
    /// <summary>
    /// 威支付接口类 (用于收银支付接口调用)
    /// </summary>
    public class BwPay
    {
        /// <summary>
        /// Static, so one lock object is shared by every BwPay instance. VpayQuery serializes its
        /// native query calls on it. No other method here locks, so other SDK calls can still run
        /// at the same time as a query.
        /// </summary>
        private static Object obj = new Object();
    

        /// <summary>
        /// 参数初始化(必须调用方法)
        /// </summary>
        /// <param name="aSoftId">软件ID(电子码)</param>
        /// <param name="aVPayId">威支付平台账号</param>
        /// <param name="aVPayKey">威支付平台密钥</param>
        /// <param name="aBranchNo">机构编号(连锁门店编号)</param>
        /// <param name="aBranchName">机构名称(连锁门店名称)</param>
        /// <param name="aPosNo">终端编号</param>
        /// <param name="aUISkinName">皮肤名称(如:BWALL)</param>
        /// <param name="aUILayoutStyle">界面布局样式(!=MILELOR)</param>
        /// <returns></returns>
        public WPayResult Initialization(string aSoftId, string aVPayId, string aVPayKey,
           string aBranchNo, string aBranchName, string aPosNo, string aUISkinName, string aUILayoutStyle)
        {
            // The result starts out failed, so any path that never reaches the success check
            // returns bResult false.
            WPayResult Result = new WPayResult();
            Result.bResult = false;

            try
            {
                // The access key is a fixed string literal rather than a parameter, so every
                // caller initializes with the same key. The remaining arguments are passed through
                // in the binding's order.
                int iRet = BWWeiZhiFu.vpay_init_param("YOUR_ACCESS_KEY", aSoftId, aVPayId, aVPayKey, aBranchNo, aBranchName,
                    aPosNo, aUISkinName, aUILayoutStyle);

                // Only a positive return code counts as success; zero or any negative code gives
                // false. On this path msg is never assigned, so a caller gets a message only from
                // a caught exception, never from the SDK.
                Result.bResult = (iRet > 0);
            }

            catch (AccessViolationException aex)
            {
                // This branch does the same as the general branch below: it stores the exception
                // text in msg and passes the exception to Log.WriteLog.
                Result.msg = aex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), aex);
            }

            catch (Exception ex)
            {
                Result.msg = ex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }

            // Written through PayLog.Error on every outcome, success included, as the JSON form of
            // the whole result.
            PayLog.Error("威支付-初始化参数(Initialization):", JsonHelp.ToString<WPayResult>(Result));
            return Result;
        }

        /// <summary>
        /// 验证威支付平台账号
        /// </summary>
        /// <param name="aSoftId">威数付分配的软件ID(电子码)</param>
        /// <param name="aSoftKey">软件密钥</param>
        /// <returns></returns>
        public WPayResult VpayVerify(string aSoftId, string aSoftKey)
        {
            WPayResult Result = new WPayResult();
            Result.bResult = false;

            try
            {
                // 1024 is the capacity of the buffer the native call writes its message into, and
                // that capacity is the buffer size the native side receives.
                StringBuilder pResult = new StringBuilder(1024);
                int iRet = BWWeiZhiFu.vpay_verify(pResult, aSoftId, aSoftKey);
                Result.bResult = (iRet > 0);
                // msg is copied even when iRet is not positive, so a failure text from the SDK
                // still reaches the caller.
                Result.msg = pResult.ToStringEx();
            }

            catch (AccessViolationException aex)
            {
                Result.msg = aex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), aex);
            }

            catch (Exception ex)
            {
                Result.msg = ex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }

            PayLog.Error("威支付-验证威支付平台账号(VpayVerify):", JsonHelp.ToString<WPayResult>(Result));
            return Result;
        }

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="aPayType">支付类型</param>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aPlatOrderNo">平台订单号</param>
        /// <param name="aAmount">金额(单位:分)</param>
        /// <returns></returns>
        public WPayResult VpayRefund(int aPayType, string aOrderNo, string aPlatOrderNo, int aAmount)
        {
            WPayResult Result = new WPayResult();
            Result.bResult = false;

            // pStatus and pRefundNo are output buffers that the SDK fills with the refund status
            // and the refund serial number.
            StringBuilder pResult = new StringBuilder(1024);
            StringBuilder pStatus = new StringBuilder(1024);
            StringBuilder pRefundNo = new StringBuilder(1024);
            try
            {
                // The amount is an int in fen, so 12.50 yuan is passed as 1250.
                int iRet = BWWeiZhiFu.vpay_refund(pResult, aPayType, aOrderNo, aPlatOrderNo, aAmount, pStatus, pRefundNo);
                Result.bResult = (iRet > 0);

                // All three outputs are copied whatever iRet was, so a caller should check bResult
                // before relying on status or refundNo.
                Result.status = pStatus.ToStringEx();
                Result.msg = pResult.ToStringEx();
                Result.refundNo = pRefundNo.ToStringEx();
            }

            catch (AccessViolationException aex)
            {
                Result.msg = aex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), aex);
            }

            catch (Exception ex)
            {
                Result.msg = ex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }

            PayLog.Error("威支付-退款(VpayRefund):", JsonHelp.ToString<WPayResult>(Result));
            return Result;
        }

        /// <summary>
        /// 获取二维码及平台订单号接口
        /// </summary>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aPayType">支付类型(0或135:微信,4或130:支付宝,134:京东钱包,136:银联扫描,135:微信条码,130:支付宝条码)</param>
        /// <param name="aAmount">金额(单位:分)</param>
        /// <returns></returns>
        public WPayResult VpayGetQrcode(string aOrderNo, int aPayType, int aAmount)
        {
            WPayResult Result = new WPayResult();
            Result.bResult = false;

            try
            {
                StringBuilder pResult = new StringBuilder(1024);
                StringBuilder pQRCode = new StringBuilder(1024);
                StringBuilder pPlatOrderNo = new StringBuilder(1024);

                // The native argument order differs from this method's parameters. The pay type
                // comes before the order number, and the platform order number buffer comes before
                // the QR code buffer.
                int iRet = BWWeiZhiFu.vpay_get_qrcode(pResult, aPayType, aOrderNo, aAmount, pPlatOrderNo, pQRCode);
                Result.bResult = (iRet > 0);

                Result.msg = pResult.ToStringEx();
                Result.platOrderNo = pPlatOrderNo.ToStringEx();
                // The SDK returns no pay type here, so the caller's aPayType is echoed back as
                // text.
                Result.payType = aPayType.ToStringEx();
                Result.QRCode = pQRCode.ToStringEx();
            }

            catch (AccessViolationException aex)
            {
                Result.msg = aex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), aex);
            }

            catch (Exception ex)
            {
                Result.msg = ex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }

            PayLog.Error("威支付-获取二维码及平台订单号接口(VpayGetQrcode):", JsonHelp.ToString<WPayResult>(Result));
            return Result;
        }

        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aAmount">金额(单位:分)</param>
        /// <param name="aQRCode">条码数字符</param>
        /// <returns></returns>
        public WPayResult VPay(string aOrderNo, int aAmount, StringBuilder aQRCode)
        {
            WPayResult Result = new WPayResult();
            Result.bResult = false;

            StringBuilder pResult = new StringBuilder(1024);
            StringBuilder pStatus = new StringBuilder(1024);
            StringBuilder pPlatOrderNo = new StringBuilder(1024);
            StringBuilder pPayType = new StringBuilder(1024);


            try
            {
                // aQRCode is the caller's own StringBuilder, passed as the barcode buffer. Its
                // capacity is the buffer size the native side gets, and the caller's object is the
                // one the SDK may write into.
                int iRet = BWWeiZhiFu.vpay_pay(pResult, aOrderNo, aAmount, pPayType, aQRCode,
                     pStatus, pPlatOrderNo);
                Result.bResult = (iRet > 0);

                Result.msg = pResult.ToStringEx();
                Result.platOrderNo = pPlatOrderNo.ToStringEx();
                Result.status = pStatus.ToStringEx();
                // pPayType starts empty and is filled by the SDK, so the pay type comes from the
                // platform rather than from the caller.
                Result.payType = pPayType.ToStringEx();

                // Read back after the call, so this is whatever the barcode buffer holds once the
                // SDK returns.
                Result.QRCode = aQRCode.ToStringEx();
            }

            catch (AccessViolationException aex)
            {
                // VPay, VPay2, VPay5 and VpayQuery prefix msg with the exception type name. A
                // caller can therefore tell an access violation from other failures by the text
                // alone.
                Result.msg = "AccessViolationException:" + aex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), aex);
            }

            catch (Exception ex)
            {
                Result.msg = "Exception:" + ex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }

            PayLog.Error("威支付-支付(VPay):", JsonHelp.ToString<WPayResult>(Result));
            return Result;
        }

        /// <summary>
        /// 支付5.0(扩展参数aExtRequest加密到msg,扩展返回参数pExtRespond返回账户余额及用户昵称)
        /// </summary>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="orderDate">订单日期</param>
        /// <param name="aAmount">金额(单位:分)</param>
        /// <param name="aQRCode">条码数字符</param>
        /// <returns></returns>
        public WPayResult VPay5(string aOrderNo, string orderDate, int aAmount, StringBuilder aQRCode)
        {
            WPayResult Result = new WPayResult();
            Result.bResult = false;

            StringBuilder pResult = new StringBuilder(1024);
            StringBuilder pStatus = new StringBuilder(1024);
            StringBuilder pPlatOrderNo = new StringBuilder(1024);
            StringBuilder pPayType = new StringBuilder(1024);
            StringBuilder pExtRespond = new StringBuilder(1024);
            StringBuilder aExtRequest = new StringBuilder(1024);
            try
            {
                // The amount is not sent as a number. GetMoneyEncryption turns it into a
                // randomized digit string, which vpay_pay5 takes in place of an int amount.
                string lSwMoney = GetMoneyEncryption(aAmount);
                int iRet = BWWeiZhiFu.vpay_pay5(pResult, aOrderNo, orderDate, lSwMoney, "", pPayType, aQRCode,
                     pStatus, pPlatOrderNo, pExtRespond);
                Result.bResult = (iRet > 0);

                Result.msg = pResult.ToStringEx();
                Result.platOrderNo = pPlatOrderNo.ToStringEx();
                Result.status = pStatus.ToStringEx();
                Result.payType = pPayType.ToStringEx();

                Result.QRCode = aQRCode.ToStringEx();
                Result.aExtRequest = aExtRequest.ToStringEx();
                // pExtRespond is copied as raw text; any fields inside it are left for the caller
                // to extract.
                Result.pExtRespond = pExtRespond.ToStringEx();
            }

            catch (AccessViolationException aex)
            {
                Result.msg = "AccessViolationException:" + aex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), aex);
            }

            catch (Exception ex)
            {
                Result.msg = "Exception:" + ex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }

            // This log label is the same as VPay's, so entries from VPay, VPay2 and VPay5 share
            // one prefix in the pay log.
            PayLog.Error("威支付-支付(VPay):", JsonHelp.ToString<WPayResult>(Result));
            return Result;
        }

        /// <summary>
        /// 支付查询
        /// </summary>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aPayType">支付类型(0或135:微信,4或130:支付宝,134:京东钱包,136:银联扫描,135:微信条码,130:支付宝条码)</param>
        /// <param name="aPlatOrderNo">平台订单号(标识唯一支付订单,云端记录的支付订单号)</param>
        /// <returns></returns>
        public WPayResult VpayQuery(string aOrderNo, int aPayType, string aPlatOrderNo)
        {
            // The whole body, including the PayLog write, runs under the shared static lock.
            // Concurrent queries from any thread or instance wait for each other, and a native
            // query that never returns holds up every later query.
            lock (obj)
            {
                WPayResult Result = new WPayResult();
                Result.bResult = false;
                StringBuilder pResult = new StringBuilder(1024);
                StringBuilder pStatus = new StringBuilder(1024);

                try
                {
                    int iRet = BWWeiZhiFu.vpay_pay_query(pResult, aPayType, aOrderNo, aPlatOrderNo, pStatus);

                    Result.bResult = (iRet > 0);
                    Result.msg = pResult.ToStringEx();
                    // platOrderNo and payType echo the caller's inputs, because vpay_pay_query
                    // returns only a result text and a status.
                    Result.platOrderNo = aPlatOrderNo.ToStringEx();
                    Result.payType = aPayType.ToStringEx();
                    // bResult reflects only the native return code, so the payment outcome itself
                    // has to be read from status.
                    Result.status = pStatus.ToStringEx();
                }

                catch (AccessViolationException aex)
                {
                    Log.WriteLog(typeof(BwPay), aex);
                    Result.msg = "AccessViolationException:" + aex.Message;
                    Result.bResult = false;

                }

                catch (Exception ex)
                {
                    Log.WriteLog(typeof(BwPay), ex);
                    Result.msg = "Exception:" + ex.Message;
                    Result.bResult = false;
                }


                PayLog.Error("威支付-支付查询(VpayQuery):", JsonHelp.ToString<WPayResult>(Result));
                return Result;
            }
        }

        /// <summary>
        /// 撤销
        /// </summary>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aPayType">支付类型</param>
        /// <param name="aPlatOrderNo">平台订单号</param>
        /// <returns></returns>
        public WPayResult VpayCancel(string aOrderNo, int aPayType, string aPlatOrderNo)
        {
            WPayResult Result = new WPayResult();
            Result.bResult = false;

            StringBuilder pResult = new StringBuilder(1024);
            try
            {
                // vpay_cancel has no status output, so this result carries only the message and
                // the echoed inputs.
                int iRet = BWWeiZhiFu.vpay_cancel(pResult, aPayType, aOrderNo, aPlatOrderNo);
                Result.bResult = (iRet > 0);
                Result.msg = pResult.ToStringEx();
                Result.platOrderNo = aPlatOrderNo.ToStringEx();
                Result.payType = aPayType.ToStringEx();
            }

            catch (AccessViolationException aex)
            {
                Result.msg = aex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), aex);
            }

            catch (Exception ex)
            {
                Result.msg = ex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }

            PayLog.Error("威支付-撤销(VpayCancel):", JsonHelp.ToString<WPayResult>(Result));
            return Result;
        }

        /// <summary>
        /// UI - 威支付
        /// </summary>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aAmount">金额(单位:分)</param>
        /// <returns></returns>
        public WPayResult VpayUIPay(string aOrderNo, int aAmount)
        {
            WPayResult Result = new WPayResult();
            Result.bResult = false;

            StringBuilder pResult = new StringBuilder(1024);
            StringBuilder pPayType = new StringBuilder(1024);
            StringBuilder pQRCode = new StringBuilder(1024);
            StringBuilder pPlatOrderNo = new StringBuilder(1024);
            try
            {

                // All four outputs come from the SDK; the caller supplies only the order number
                // and the amount.
                int iRet = BWWeiZhiFu.vpay_ui_pay(pResult, aOrderNo, aAmount, pPlatOrderNo, pPayType, pQRCode);
                Result.bResult = (iRet > 0);

                Result.msg = pResult.ToStringEx();
                Result.platOrderNo = pPlatOrderNo.ToStringEx();
                Result.payType = pPayType.ToStringEx();
                Result.QRCode = pQRCode.ToStringEx();
            }

            catch (AccessViolationException aex)
            {
                // The exception text goes into msg without a type prefix, unlike the VPay
                // wrappers.
                Result.msg = aex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), aex);
            }

            catch (Exception ex)
            {
                Result.msg = ex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            // This label has no 威支付- prefix, unlike the other pay log entries in this class.
            PayLog.Error("UI - 威支付(VpayUIPay):", JsonHelp.ToString<WPayResult>(Result));
            return Result;
        }

        /// <summary>
        /// hello,测试用的
        /// </summary>
        /// <returns></returns>
        public WPayResult vpay_hello()
        {
            WPayResult Result = new WPayResult();
            Result.bResult = false;

            StringBuilder pResut = new StringBuilder(1024);

            try
            {
                // The native return value is ignored and bResult is never set to true, so only msg
                // shows whether the SDK answered.
                BWWeiZhiFu.vpay_hello(pResut);
                Result.msg = pResut.ToStringEx();
            }

            catch (AccessViolationException aex)
            {
                // This method and the catch below it are the only handlers here that do not pass
                // the exception to Log.WriteLog, and the result is never written to the pay log.
                Result.msg = aex.Message;
                Result.bResult = false;
            }

            catch (Exception ex)
            {
                Result.msg = ex.Message;
                Result.bResult = false;
            }

            return Result;
        }
        #region 2017-9-5 新版

        /// <summary>
        /// 参数初始化2新增2参数(必须调用方法)
        /// </summary>
        /// <param name="aSoftId">软件ID(电子码)</param>
        /// <param name="aVPayId">威支付平台账号</param>
        /// <param name="aVPayKey">威支付平台密钥</param>
        /// <param name="aBranchNo">机构编号(连锁门店编号)</param>
        /// <param name="aBranchName">机构名称(连锁门店名称)</param>
        /// <param name="aPosNo">终端编号</param>
        /// <param name="aOperId">柜员号(*)</param>
        /// <param name="aOperName">柜员名称(*)</param>
        /// <param name="aUISkinName">皮肤名称(如:BWALL)</param>
        /// <param name="aUILayoutStyle">界面布局样式(!=MILELOR)</param>
        /// <returns></returns>
        public WPayResult Initialization2(string aSoftId, string aVPayId, string aVPayKey,
           string aBranchNo, string aBranchName, string aPosNo, string aOperId, string aOperName, string aUISkinName, string aUILayoutStyle)
        {
            WPayResult Result = new WPayResult();
            Result.bResult = false;

            try
            {
                // Uses the same fixed access key literal as Initialization. The operator id and
                // name go between the terminal number and the skin name, matching
                // vpay_init_param2's order.
                int iRet = BWWeiZhiFu.vpay_init_param2("YOUR_ACCESS_KEY", aSoftId, aVPayId, aVPayKey, aBranchNo, aBranchName, aPosNo, aOperId, aOperName, aUISkinName, aUILayoutStyle);

                // As in Initialization, msg is set only when an exception is caught.
                Result.bResult = (iRet > 0);
            }
            catch (AccessViolationException aex)
            {
                Result.msg = aex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), aex);
            }
            catch (Exception ex)
            {
                Result.msg = ex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }

            PayLog.Error("威支付-初始化参数(Initialization2):", JsonHelp.ToString<WPayResult>(Result));
            return Result;
        }

        /// <summary>
        /// 支付(新增交易日期)
        /// </summary>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="orderDate">订单日期yyyy-MM-dd</param>
        /// <param name="aAmount">金额(单位:分)</param>
        /// <param name="aQRCode">条码数字符</param>
        /// <returns></returns>
        public WPayResult VPay2(string aOrderNo, string orderDate, int aAmount, StringBuilder aQRCode)
        {
            WPayResult Result = new WPayResult();
            Result.bResult = false;

            StringBuilder pResult = new StringBuilder(1024);
            StringBuilder pStatus = new StringBuilder(1024);
            StringBuilder pPlatOrderNo = new StringBuilder(1024);
            StringBuilder pPayType = new StringBuilder(1024);

            try
            {
                // Same flow as VPay with orderDate inserted after the order number. The binding
                // documents the date format as yyyy-MM-dd, and nothing here checks it.
                int iRet = BWWeiZhiFu.vpay_pay2(pResult, aOrderNo, orderDate, aAmount, pPayType, aQRCode,
                         pStatus, pPlatOrderNo);
                Result.bResult = (iRet > 0);

                Result.msg = pResult.ToStringEx();
                Result.platOrderNo = pPlatOrderNo.ToStringEx();
                Result.status = pStatus.ToStringEx();
                Result.payType = pPayType.ToStringEx();

                Result.QRCode = aQRCode.ToStringEx();
            }

            catch (AccessViolationException aex)
            {
                Result.msg = "AccessViolationException:" + aex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), aex);
            }
            catch (Exception ex)
            {
                Result.msg = "Exception:" + ex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }

            PayLog.Error("威支付-支付(VPay):", JsonHelp.ToString<WPayResult>(Result));
            return Result;
        }


        /// <summary>
        /// 退款(新增平台订单号)
        /// </summary>
        /// <param name="aPayType">支付类型</param>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="orderDate">订单日期yyyy-MM-dd</param>
        /// <param name="aPlatOrderNo">平台订单号</param>
        /// <param name="aAmount">金额(单位:分)</param>
        /// <returns></returns>
        public WPayResult VpayRefund2(int aPayType, string aOrderNo, string orderDate, string aPlatOrderNo, int aAmount)
        {
            WPayResult Result = new WPayResult();
            Result.bResult = false;

            StringBuilder pResult = new StringBuilder(1024);
            StringBuilder pStatus = new StringBuilder(1024);
            StringBuilder pRefundNo = new StringBuilder(1024);
            try
            {
                // Arguments go to vpay_refund2 in its own order: pay type, order number, date,
                // platform order number, amount, then the two output buffers.
                int iRet = BWWeiZhiFu.vpay_refund2(pResult, aPayType, aOrderNo, orderDate, aPlatOrderNo, aAmount, pStatus, pRefundNo);
                Result.bResult = (iRet > 0);

                Result.status = pStatus.ToStringEx();
                Result.msg = pResult.ToStringEx();
                Result.refundNo = pRefundNo.ToStringEx();
            }

            catch (AccessViolationException aex)
            {
                Result.msg = aex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), aex);
            }

            catch (Exception ex)
            {
                Result.msg = ex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }

            // Logged under the VpayRefund label, so VpayRefund and VpayRefund2 entries cannot be
            // told apart by prefix.
            PayLog.Error("威支付-退款(VpayRefund):", JsonHelp.ToString<WPayResult>(Result));
            return Result;
        }

        /// <summary>
        /// 退款查询
        /// </summary>
        /// <param name="aPayType">支付类型</param>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aPlatOrderNo">平台订单号</param>
        /// <returns></returns>
        public WPayResult VpayRefundQuery(int aPayType, string aOrderNo, string aPlatOrderNo)
        {
            WPayResult Result = new WPayResult();
            Result.bResult = false;

            StringBuilder pResult = new StringBuilder(1024);
            StringBuilder pStatus = new StringBuilder(1024);
            try
            {
                // The query returns no refund number, so refundNo is left unassigned; only msg and
                // status are copied.
                int iRet = BWWeiZhiFu.vpay_refund_query(pResult, aPayType, aOrderNo, aPlatOrderNo, pStatus);
                Result.bResult = (iRet > 0);

                Result.msg = pResult.ToStringEx();
                Result.status = pStatus.ToStringEx();
            }

            catch (AccessViolationException aex)
            {
                Result.msg = aex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), aex);
            }

            catch (Exception ex)
            {
                Result.msg = ex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }

            PayLog.Error("威支付-退款查询(VpayRefundQuery):", JsonHelp.ToString<WPayResult>(Result));
            return Result;
        }

        /// <summary>
        /// 撤销(新增平台订单号,日期)
        /// </summary>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aPayType">支付类型</param>
        /// <param name="orderDate">订单日期yyyy-MM-dd</param>
        /// <param name="aPlatOrderNo">平台订单号</param>
        /// <param name="aAmount">金额(单位:分)</param>
        /// <returns></returns>
        public WPayResult VpayCancel2(string aOrderNo, int aPayType, string orderDate, string aPlatOrderNo, int aAmount)
        {
            WPayResult Result = new WPayResult();
            Result.bResult = false;

            StringBuilder pResult = new StringBuilder(1024);
            StringBuilder pStatus = new StringBuilder(1024);
            try
            {
                // The amount in fen and the order date are sent with the cancel, along with the
                // platform order number.
                int iRet = BWWeiZhiFu.vpay_cancel2(pResult, aPayType, aOrderNo, orderDate, aPlatOrderNo, aAmount, pStatus);
                Result.bResult = (iRet > 0); //iRet,0不成功,1成功
                Result.msg = pResult.ToStringEx();
                Result.platOrderNo = aPlatOrderNo.ToStringEx();
                Result.payType = aPayType.ToStringEx();
                // Unlike VpayCancel, this variant also reports the platform's cancel status.
                Result.status = pStatus.ToStringEx();
            }
            catch (AccessViolationException aex)
            {
                Result.msg = aex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), aex);
            }
            catch (Exception ex)
            {
                Result.msg = ex.Message;
                Result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }

            // Uses the same log label as VpayCancel.
            PayLog.Error("威支付-撤销(VpayCancel):", JsonHelp.ToString<WPayResult>(Result));
            return Result;
        }
        /// <summary>
        /// 根据支付金额生成随机密码 
        /// </summary>
        /// <param name="aAmount"></param>
        /// <returns></returns>
        private string GetMoneyEncryption(int aAmount)
        {
            // Starts empty and stays empty if any step throws, in which case VPay5 sends this
            // empty string as the amount.
            string swMoney = string.Empty;
            try
            {
                string rdStrMoney;
                int moneyLength = 0;
                int rd, moneyRdMod, moneyRealMod;
                // A new Random is created on each call, and its five-digit value feeds every part
                // of the output.
                Random RdStrSwMoney = new Random();
                // Random.Next excludes its upper bound, so the value runs from 10000 to 99998 and
                // always has exactly five digits.
                rdStrMoney = RdStrSwMoney.Next(10000, 99999).ToStringEx();
                rd = rdStrMoney.ToIntEx();
                // This is the digit count of the amount's text form, so 1250 gives 4. Added to the
                // first two random digits (10 to 99), it gives the middle field. PadRight adds a
                // trailing zero only to a two-digit sum: 12 + 4 = 16 becomes 160, while 99 + 4 =
                // 103 stays 103.
                moneyLength = aAmount.ToStringEx().Length;
                //金额加密
                string moneySecret = (moneyLength + (rdStrMoney.Substring(0, 2).ToIntEx())).ToStringEx().PadRight(3, '0');
                //第一级加密算法和密文
                moneyRdMod = rd * 5168206;
                //第二级加密算法和密文
                moneyRealMod = moneyRdMod + aAmount + 8128;
                // The output joins three parts in order: the five random digits, the
                // three-character middle field, then the integer result. For random 12345 and
                // amount 1250, the string begins 12345160, followed by the digits of the computed
                // integer.
                swMoney = rdStrMoney + moneySecret + moneyRealMod.ToStringEx();
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller receives the empty string
                // rather than an exception.
                Log.WriteLog(typeof(BwPay), ex);
            }
            return swMoney;
        }
        /// <summary>
        /// 返回威付宝平台ID,用于判断条码位数
        /// </summary>
        /// <returns></returns>
        public int VpayGetPlatID()
        {
            // Defaults to 1, which is also what the method returns when the native call throws.
            int Result = 1;
            try
            {
                Result = BWWeiZhiFu.vpay_get_platid();
                // A zero or negative platform ID is replaced by 1: a return of 0 gives 1, while 3
                // is kept.
                if (Result <= 0)
                {
                    Result = 1;
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged. The caller cannot tell a fallback 1 from a real
                // platform ID of 1.
                Log.WriteLog(typeof(BwPay), ex);
            }
            return Result;
        }
        #endregion
    }
}
