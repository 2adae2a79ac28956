/*
 * Wraps the BWWeiZhiFu calls the POS uses for this payment platform: setup and account check,
 * merchant-shown QR codes, paying with a code the customer presents, query, cancel, refund, refund
 * query, a voice announcement and a platform-type lookup. Each method that returns WPayResult
 * starts with bResult false and allocates StringBuilder buffers that are read back after the call.
 * It then makes one BWWeiZhiFu call and, except in vpay_hello, sets bResult from the integer that
 * call returns. On any exception it keeps bResult false and stores the exception text in msg. The
 * class declares no fields, so nothing is shared between calls here, and VPay5 alone does extra
 * local work, deriving an order key from the amount in GetMoneyEncryption.
 */
using MILELOR.Utility;
using System;
using System.Text;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Pay.WPay
{
    /// <summary>
    /// Holds no fields, so one instance behaves like any other and each method depends only on its
    /// arguments and the BWWeiZhiFu call it makes.
    /// </summary>
    public class BwPay
    {
        #region 威支付初始化参数

        /// <summary>
        /// 1.初始化威支付参数
        /// </summary>
        /// <param name="aSoftId">软件ID</param>
        /// <param name="aVPayId">威支付的ID</param>
        /// <param name="aVPayKey">威支付的Key</param>
        /// <param name="aBranchNo">门店编号</param>
        /// <param name="aBranchName">门店名称</param>
        /// <param name="aPosNo">pos机台号</param>
        /// <param name="aUISkinName">皮肤名称</param>
        /// <param name="aUILayoutStyle">界面版式</param>
        /// <returns>初始化结果类 WPayResult</returns>
        public WPayResult Initialization(string aSoftId, string aVPayId, string aVPayKey, string aBranchNo, string aBranchName, string aPosNo, string aUISkinName, string aUILayoutStyle)
        {
            WPayResult result = new WPayResult();
            // Starting from false means a call that throws before the assignment still reports
            // failure; every WPayResult method below opens the same way.
            result.bResult = false;
            try
            {
                // The integer return is reduced to a bool: any positive value is success, and zero
                // or negative is failure. msg is assigned only in the catch blocks, so on success
                // it keeps whatever value WPayResult starts with.
                result.bResult = BWWeiZhiFu.vpay_init_param("YOUR_PLATFORM_KEY", aSoftId, aVPayId, aVPayKey, aBranchNo, aBranchName, aPosNo, aUISkinName, aUILayoutStyle) > 0;
            }
            catch (AccessViolationException ex)
            {
                // AccessViolationException is caught ahead of Exception, but here both handlers do
                // the same three things: store the message, force bResult false and pass the
                // exception to Log.
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            // The result is serialized to JSON and written through PayLog.Error on every path,
            // success included, so the payment log gets exactly one entry for each call to this
            // method.
            PayLog.Error("威支付-初始化参数(Initialization):", JsonHelp.ToString<WPayResult>(result));
            return result;
        }

        /// <summary>
        /// 2.验证威支付平台账号
        /// </summary>
        /// <param name="aSoftId">软件ID</param>
        /// <param name="aSoftKey">软件密匙</param>
        /// <returns>初始化结果类 WPayResult</returns>
        public WPayResult VpayVerify(string aSoftId, string aSoftKey)
        {
            WPayResult result = new WPayResult();
            result.bResult = false;
            try
            {
                // The 1024-capacity buffer is passed to vpay_verify and read back afterwards, so
                // msg carries its text whether verification passed or failed.
                StringBuilder aMsg = new StringBuilder(1024);
                result.bResult = BWWeiZhiFu.vpay_verify(aMsg, aSoftId, aSoftKey) > 0;
                result.msg = Utils.ToStringEx(aMsg);
            }
            catch (AccessViolationException ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            PayLog.Error("威支付-验证威支付平台账号(VpayVerify):", JsonHelp.ToString<WPayResult>(result));
            return result;
        }

        #endregion

        #region 威支付退货

        /// <summary>
        /// 威支付退款
        /// </summary>
        /// <param name="aPayType">支付方式：0:微信支付，1:支付宝支付</param>
        /// <param name="aOrderNo">门店订单号</param>
        /// <param name="aPlatOrderNo">威支付平台订单号</param>
        /// <param name="aAmount">金额，单位：分</param>
        /// <returns>支付结果类</returns>
        public WPayResult VpayRefund(int aPayType, string aOrderNo, string aPlatOrderNo, int aAmount)
        {
            WPayResult result = new WPayResult();
            result.bResult = false;

            // The message, status and refund number come back through three separate buffers, each
            // created with capacity 1024 before the call.
            StringBuilder retMsg = new StringBuilder(1024);
            StringBuilder retStatus = new StringBuilder(1024);
            StringBuilder refundNo = new StringBuilder(1024);

            try
            {
                // aAmount is passed through unchanged in fen, the unit the summary gives: a refund
                // of 12.50 yuan is passed as 1250.
                result.bResult = BWWeiZhiFu.vpay_refund(retMsg, aPayType, aOrderNo, aPlatOrderNo, aAmount,
                    retStatus, refundNo) > 0;

                // All three buffers are copied even when the return was not positive, so status
                // and msg can still describe a refund that failed.
                result.status = Utils.ToStringEx(retStatus);
                result.msg = Utils.ToStringEx(retMsg);
                result.refundNo = Utils.ToStringEx(refundNo);
            }
            catch (AccessViolationException ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            PayLog.Error("威支付-退款(VpayRefund):", JsonHelp.ToString<WPayResult>(result));
            return result;
        }

        #endregion

        #region 威支付显示C扫B二维码

        /// <summary>
        /// 获取微信或支付宝的二维支付信息,用于C扫B后台生成二维码
        /// </summary>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aPayType">支付类型: 1微信支付，2支付宝支付</param>
        /// <param name="aAmount">支付金额,单位:分</param>
        /// <returns>支付结果类</returns>
        public WPayResult VpayGetQrcode(string aOrderNo, int aPayType, int aAmount)
        {
            WPayResult result = new WPayResult();
            result.bResult = false;
            // aPayType is a plain int input here, while the message, QR code and platform order
            // number are read back from buffers after the call.
            StringBuilder aMsg = new StringBuilder(1024);
            StringBuilder aQRCode = new StringBuilder(1024);
            StringBuilder aPlatOrderNo = new StringBuilder(1024);
            try
            {
                // Success means a positive return. The platform order number read back here is the
                // value that VpayQuery, VpayCancel and the refund methods take as aPlatOrderNo.
                result.bResult = BWWeiZhiFu.vpay_get_qrcode(aMsg, aPayType, aOrderNo, aAmount, aPlatOrderNo, aQRCode) > 0;
                result.msg = Utils.ToStringEx(aMsg);
                result.platOrderNo = Utils.ToStringEx(aPlatOrderNo);
                // payType is built from the caller's aPayType argument and not from anything the
                // call returns.
                result.payType = Utils.ToStringEx(aPayType);
                result.QRCode = Utils.ToStringEx(aQRCode);
            }
            catch (AccessViolationException ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            PayLog.Error("威支付-获取二维码及平台订单号接口(VpayGetQrcode):", JsonHelp.ToString<WPayResult>(result));
            return result;
        }

        /// <summary>
        /// B扫C,机打小票 
        /// 软POS使用，POS自己实现打印，POS需要把支付码传给返回的QRCode
        /// VpayGetQrcode  获取平台订单号，POS自己打印并生成二维码
        /// VPay 获取二维码信息,C扫B 机打小票
        /// </summary>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aAmount">支付金额,单位:分</param>
        /// <param name="aQRCode">支付吗</param>
        /// <returns>支付结果类</returns>
        public WPayResult VPay(string aOrderNo, int aAmount, StringBuilder aQRCode)
        {
            // Unlike VpayGetQrcode, the code buffer comes from the caller and goes straight into
            // vpay_pay. The pay type, status and platform order number come back in buffers
            // created here.
            WPayResult result = new WPayResult();
            result.bResult = false;

            StringBuilder aMsg = new StringBuilder(1024);
            StringBuilder aStatus = new StringBuilder(1024);
            StringBuilder aPlatOrderNo = new StringBuilder(1024);
            StringBuilder aPayType = new StringBuilder(1024);

            try
            {
                // Argument order matters: the message buffer comes first, then the order number
                // and amount, then the pay-type buffer, the caller's code buffer, status and
                // platform order number.
                result.bResult = BWWeiZhiFu.vpay_pay(aMsg, aOrderNo, aAmount, aPayType, aQRCode, aStatus, aPlatOrderNo) > 0;

                result.msg = Utils.ToStringEx(aMsg);
                result.platOrderNo = Utils.ToStringEx(aPlatOrderNo);
                result.status = Utils.ToStringEx(aStatus);
                result.payType = Utils.ToStringEx(aPayType);
                // QRCode is read from the caller's own buffer after the call, so it holds whatever
                // that buffer contains once vpay_pay returns, and the caller still holds the same
                // StringBuilder.
                result.QRCode = Utils.ToStringEx(aQRCode);
            }
            catch (AccessViolationException ex)
            {
                // In this method and in VpayQuery, VPay2 and VPay5, msg is prefixed with the
                // handler's type name, such as "Exception:" plus the text. The other methods store
                // the bare message, so code that reads msg must allow for both forms.
                result.msg = "AccessViolationException:" + ex.Message;
                result.bResult = false;;
                Log.WriteLog(typeof(BwPay), ex);
            }
            catch (Exception ex)
            {
                result.msg = "Exception:" + ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            PayLog.Error("威支付-支付(VPay):", JsonHelp.ToString<WPayResult>(result));
            return result;
        }

        /// <summary>
        /// B扫C 支付查询
        /// </summary>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aPayType">支付类型</param>
        /// <param name="aPlatOrderNo">平台订单号</param>
        /// <returns>支付结果类</returns>
        public WPayResult VpayQuery(string aOrderNo, int aPayType, string aPlatOrderNo)
        {
            WPayResult result = new WPayResult();
            result.bResult = false;

            StringBuilder aMsg = new StringBuilder(1024);
            StringBuilder aStatus = new StringBuilder(1024);

            try
            {
                // Only aMsg and aStatus are buffers here. The order number and platform order
                // number are plain string inputs, and the status text is what tells the caller
                // where the payment stands.
                result.bResult = BWWeiZhiFu.vpay_pay_query(aMsg, aPayType, aOrderNo, aPlatOrderNo, aStatus) > 0;
                result.msg = Utils.ToStringEx(aMsg);
                // platOrderNo and payType copy the inputs back out, so the query result carries
                // them next to the status that came from the call.
                result.platOrderNo = Utils.ToStringEx(aPlatOrderNo);
                result.payType = Utils.ToStringEx(aPayType);
                result.status = Utils.ToStringEx(aStatus);
            }
            catch (AccessViolationException ex)
            {
                // In this method the exception is logged before msg and bResult are set; the other
                // methods log last, with the same outcome.
                Log.WriteLog(typeof(BwPay), ex);
                result.msg = "AccessViolationException:" + ex.Message;
                result.bResult = false;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BwPay), ex);
                result.msg = "Exception:" + ex.Message;
                result.bResult = false;
            }
            PayLog.Error("威支付-支付查询(VpayQuery):", JsonHelp.ToString<WPayResult>(result));
            return result;
        }

        /// <summary>
        /// B扫C 支付撤销
        /// </summary>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aPayType">支付类型</param>
        /// <param name="aPlatOrderNo">平台订单号</param>
        /// <returns>支付结果类</returns>
        public WPayResult VpayCancel(string aOrderNo, int aPayType, string aPlatOrderNo)
        {
            WPayResult result = new WPayResult();
            result.bResult = false;
            // Only a message buffer is used, and no status is read back, so bResult is the only
            // success signal a cancel gives.
            StringBuilder aMsg = new StringBuilder(1024); ;

            try
            {
                // The order number and platform order number must refer to the same payment; both
                // are passed as given, with the pay type between the message buffer and them.
                result.bResult = BWWeiZhiFu.vpay_cancel(aMsg, aPayType, aOrderNo, aPlatOrderNo) > 0;

                result.msg = Utils.ToStringEx(aMsg);
                result.platOrderNo = Utils.ToStringEx(aPlatOrderNo);
                result.payType = Utils.ToStringEx(aPayType);
            }
            catch (AccessViolationException ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            PayLog.Error("威支付-撤销(VpayCancel):", JsonHelp.ToString<WPayResult>(result));
            return result;
        }

        #endregion

        #region 威支付UI支付

        /// <summary>
        /// C扫B 打开支付UI界面
        /// </summary>
        /// <param name="aOrderNo">订单编号</param>
        /// <param name="aAmount">金额（分）</param>
        /// <returns>支付结果类</returns>
        public WPayResult VpayUIPay(string aOrderNo, int aAmount)
        {
            WPayResult result = new WPayResult();
            result.bResult = false;
            // vpay_ui_pay takes only the order number and amount as inputs and returns its
            // message, pay type, status and QR code text through these four buffers.
            StringBuilder aMsg = new StringBuilder(1024);
            StringBuilder retStatus = new StringBuilder(1024);
            StringBuilder retQRCode = new StringBuilder(1024);
            StringBuilder aPayType = new StringBuilder(1024);

            try
            {
                // 打开支付UI界面

                result.bResult = BWWeiZhiFu.vpay_ui_pay(aMsg, aOrderNo, aAmount, aPayType,
                retStatus, retQRCode) > 0;

                // The buffers are copied even when the return was not positive, so msg can still
                // explain why the payment did not complete.
                result.msg = Utils.ToStringEx(aMsg);
                result.platOrderNo = Utils.ToStringEx(aPayType);
                result.payType = Utils.ToStringEx(retStatus);
                result.QRCode = Utils.ToStringEx(retQRCode);
            }
            catch (AccessViolationException ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }

            PayLog.Error("UI - 威支付(VpayUIPay):", JsonHelp.ToString<WPayResult>(result));
            return result;
        }

        #endregion

        #region 威支付测试接口，非重要接口

        /// <summary>
        /// 威支付hello world
        /// </summary>
        /// <returns>支付结果类</returns>
        public WPayResult vpay_hello()
        {
            // The reply text in msg is the only output: the call's return value is not read, and
            // neither Log nor PayLog is written, even on an exception.
            WPayResult result = new WPayResult();
            result.bResult = false;
            StringBuilder aMsg = new StringBuilder(1024);
            try
            {
                BWWeiZhiFu.vpay_hello(aMsg);
                result.msg = Utils.ToStringEx(aMsg);
            }
            catch (AccessViolationException ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
            }
            return result;
        }

        #endregion

        #region 威支付支付宝支付，微信支付

        /// <summary>
        /// Matches Initialization except that the operator ID and name are also passed to
        /// vpay_init_param2, right after the POS number and before the skin and layout arguments.
        /// </summary>
        public WPayResult Initialization2(string aSoftId, string aVPayId, string aVPayKey, string aBranchNo, string aBranchName, string aPosNo,string aOperId,string aOperName, string aUISkinName, string aUILayoutStyle)
        {
            WPayResult result = new WPayResult();
            result.bResult = false;
            try
            {
                // As in Initialization, a positive return sets bResult true, and msg is set only
                // by the catch blocks.
                result.bResult = BWWeiZhiFu.vpay_init_param2("YOUR_PLATFORM_KEY", aSoftId, aVPayId, aVPayKey, aBranchNo, aBranchName, aPosNo,
                    aOperId,aOperName,aUISkinName, aUILayoutStyle) > 0;
            }
            catch (AccessViolationException ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            PayLog.Error("威支付-初始化参数(Initialization2):", JsonHelp.ToString<WPayResult>(result));
            return result;
        }

        /// <summary>
        /// 增加订单日期
        /// B扫C,机打小票 
        /// 软POS使用，POS自己实现打印，POS需要把支付码传给返回的QRCode
        /// VpayGetQrcode  获取平台订单号，POS自己打印并生成二维码
        /// VPay 获取二维码信息,C扫B 机打小票
        /// </summary>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aAmount">支付金额,单位:分</param>
        /// <param name="aQRCode">支付吗</param>
        /// <returns>支付结果类</returns>
        public WPayResult VPay2(string aOrderNo, string orderDate, int aAmount, StringBuilder aQRCode)
        {
            // Matches VPay but inserts orderDate after the order number in the vpay_pay2 call. The
            // caller's code buffer, the read-back buffers and the error prefixes work as they do
            // in VPay.
            WPayResult result = new WPayResult();
            result.bResult = false;

            StringBuilder aMsg = new StringBuilder(1024);
            StringBuilder aStatus = new StringBuilder(1024);
            StringBuilder aPlatOrderNo = new StringBuilder(1024);
            StringBuilder aPayType = new StringBuilder(1024);

            try
            {
                result.bResult = BWWeiZhiFu.vpay_pay2(aMsg, aOrderNo, orderDate, aAmount, aPayType, aQRCode, 
                    aStatus, aPlatOrderNo) > 0;

                result.msg = Utils.ToStringEx(aMsg);
                result.platOrderNo = Utils.ToStringEx(aPlatOrderNo);
                result.status = Utils.ToStringEx(aStatus);
                result.payType = Utils.ToStringEx(aPayType);
                result.QRCode = Utils.ToStringEx(aQRCode);
            }
            catch (AccessViolationException ex)
            {
                result.msg = "AccessViolationException:" + ex.Message;
                result.bResult = false; ;
                Log.WriteLog(typeof(BwPay), ex);
            }
            catch (Exception ex)
            {
                result.msg = "Exception:" + ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            // This entry uses the same PayLog label as VPay, and VPay5 does too, so log lines from
            // the three methods cannot be told apart by their label.
            PayLog.Error("威支付-支付(VPay):", JsonHelp.ToString<WPayResult>(result));
            return result;
        }

        /// <summary>
        /// 威支付退款
        /// </summary>
        /// <param name="aPayType">支付方式：0:微信支付，1:支付宝支付</param>
        /// <param name="aOrderNo">门店订单号</param>
        /// <param name="aPlatOrderNo">威支付平台订单号</param>
        /// <param name="aAmount">金额，单位：分</param>
        /// <returns>支付结果类</returns>
        public WPayResult VpayRefund2(int aPayType, string aOrderNo, string orderDate, string aPlatOrderNo, int aAmount)
        {
            // Mirrors VpayRefund, with orderDate inserted between the store order number and the
            // platform order number; the amount is still in fen and comes after them.
            WPayResult result = new WPayResult();
            result.bResult = false;

            StringBuilder retMsg = new StringBuilder(1024);
            StringBuilder retStatus = new StringBuilder(1024);
            StringBuilder refundNo = new StringBuilder(1024);

            try
            {
                result.bResult = BWWeiZhiFu.vpay_refund2(retMsg, aPayType, aOrderNo, orderDate, aPlatOrderNo, aAmount,
                    retStatus, refundNo) > 0;

                result.status = Utils.ToStringEx(retStatus);
                result.msg = Utils.ToStringEx(retMsg);
                result.refundNo = Utils.ToStringEx(refundNo);
            }
            catch (AccessViolationException ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            // The PayLog label matches VpayRefund's, so refunds from either method appear under
            // one name.
            PayLog.Error("威支付-退款(VpayRefund):", JsonHelp.ToString<WPayResult>(result));
            return result;
        }

        /// <summary>
        /// B扫C 支付退货查询
        /// </summary>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aPayType">支付类型</param>
        /// <param name="aPlatOrderNo">平台订单号</param>
        /// <returns>支付结果类</returns>
        public WPayResult VpayRefundQuery(int aPayType, string aOrderNo, string aPlatOrderNo)
        {
            // aPayType leads the parameter list here, unlike VpayQuery where the order number
            // comes first; check the order when switching between the two.
            WPayResult result = new WPayResult();
            result.bResult = false;

            StringBuilder aMsg = new StringBuilder(1024);
            StringBuilder aStatus = new StringBuilder(1024);

            try
            {
                // The status buffer returns the refund's state text. Unlike VpayQuery, the inputs
                // are not copied back into platOrderNo or payType.
                result.bResult = BWWeiZhiFu.vpay_refund_query(aMsg, aPayType, aOrderNo, aPlatOrderNo, aStatus) > 0;
                result.msg = Utils.ToStringEx(aMsg);
                result.status = Utils.ToStringEx(aStatus);
            }
            catch (AccessViolationException ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            PayLog.Error("威支付-退款查询(VpayRefundQuery):", JsonHelp.ToString<WPayResult>(result));
            return result;
        }

        /// <summary>
        /// B扫C 支付撤销
        /// </summary>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aPayType">支付类型</param>
        /// <param name="aPlatOrderNo">平台订单号</param>
        /// <returns>支付结果类</returns>
        public WPayResult VpayCancel2(string aOrderNo, int aPayType,string orderDate, string aPlatOrderNo, int aAmount)
        {
            // Extends VpayCancel by passing orderDate and aAmount and by reading back a status
            // buffer, so this cancel result can carry a status as well as a message.
            WPayResult result = new WPayResult();
            result.bResult = false;
            StringBuilder aMsg = new StringBuilder(1024); ;
            StringBuilder aStatus = new StringBuilder(1024);

            try
            {
                // The order of arguments differs from the parameter list: aPayType goes before
                // aOrderNo in the call, then orderDate, the platform order number, the amount and
                // the status buffer.
                result.bResult = BWWeiZhiFu.vpay_cancel2(aMsg, aPayType, aOrderNo, orderDate, aPlatOrderNo, aAmount, aStatus) > 0;

                result.msg = Utils.ToStringEx(aMsg);
                result.platOrderNo = Utils.ToStringEx(aPlatOrderNo);
                result.payType = Utils.ToStringEx(aPayType);
                result.status = Utils.ToStringEx(aStatus);
            }
            catch (AccessViolationException ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            PayLog.Error("威支付-撤销(VpayCancel):", JsonHelp.ToString<WPayResult>(result));
            return result;
        }

        /// <summary>
        /// B扫C,C扫B 设备收银语音播报接口
        /// </summary>
        /// <param name="aOrderType"> 订单类型；1--总部订单，2--门店订单；必填，数值 </param>
        /// <param name="aOrderNo"> 订单编号，必填，字符串 </param>
        /// <param name="aPlatOrderNo"> 威支付平台订单编号；必填，字符串 </param>
        /// <param name="aPayStyle">支付方式：1:微信支付，2:支付宝支付3:威平台支付宝支付4:威平台微信支付</param>
        /// <param name="aPayType">支付场景：1:B扫C,2:C扫B；必填，数值 </param>
        /// <param name="aPayAmt"> 交易总金额，单位：元 </param>
        /// <param name="aStatus"> 1--支付成功，除此之外支付未成功，数值 </param>
        /// <param name="aPayDate"> 交易时间，格式：YYYYMMddhhmmss，如20160606235030 </param>
        /// <returns>播报结果</returns>
        public WPayResult VpayVoice(int aOrderType, string aOrderNo, string aPlatOrderNo, int aPayStyle, int aPayType,
                                    int aPayAmt, int aStatus, string aPayDate)
        {
            // Only a message buffer comes back. All other data goes in as arguments, including
            // aPayDate, which the summary gives in the form YYYYMMddhhmmss.
            WPayResult result = new WPayResult();
            result.bResult = false;

            StringBuilder aMsg = new StringBuilder(1024);

            try
            {

                // Success here needs a return of exactly 1, which is stricter than the positive
                // test used elsewhere: a return of 2 gives false here but would count as success
                // in every other method.
                result.bResult = BWWeiZhiFu.vpay_voice(aMsg, aOrderType, aOrderNo, aPlatOrderNo, aPayStyle, aPayType,
                    aPayAmt, aStatus, aPayDate) == 1;

                result.msg = Utils.ToStringEx(aMsg);

            }
            catch (AccessViolationException ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            catch (Exception ex)
            {
                result.msg = ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            PayLog.Error("威支付-语音播报(VpayVoice):", JsonHelp.ToString<WPayResult>(result));
            return result;
        }

        /// <summary>
        /// 获取威支付平台的类型
        /// </summary>
        /// <returns>微支付未初始化时候，返回可选值1到5,威支付平台返回1到3</returns>
        public int VpayGetPlatID()
        {
            // Starting at 1 gives the same default whether the call returns a non-positive value
            // or throws before result is reassigned.
            int result = 1; // 1，支付宝直连

            try
            {
                result = BWWeiZhiFu.vpay_get_platid();
                // Zero or negative returns are replaced by 1; for example, 0 becomes 1, while 3 is
                // returned as it is.
                if (result <= 0)
                {
                    result = 1;
                }
            }
            catch (Exception ex)
            {
                // Only the exception is logged; the method still returns a usable value, 1,
                // because the throw happened before the assignment.
                Log.WriteLog(typeof(BwPay), ex);
            }

            return result;

        }

        /// <summary>
        ///  C扫B 获取微信或支付宝的二维支付信息，并附带订单金额校验码(尾数)，规则见 GetMoneyEncryption
        /// </summary>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="orderDate">订单日期 格式yyyyMMdd</param>
        /// <param name="aAmount">支付金额,单位:分</param>
        /// <param name="aQRCode">支付码</param>
        /// <returns>支付结果类</returns>
        public WPayResult VPay5(string aOrderNo, string orderDate, int aAmount, StringBuilder aQRCode)
        {
            // The amount never reaches vpay_pay5 as a plain number; it travels only inside
            // aOrderKey.
            WPayResult result = new WPayResult();
            result.bResult = false;

            StringBuilder aMsg = new StringBuilder(1024);
            StringBuilder aStatus = new StringBuilder(1024);
            StringBuilder aPlatOrderNo = new StringBuilder(1024);
            StringBuilder aPayType = new StringBuilder(1024);
            StringBuilder aRetData = new StringBuilder(1024);

            try
            {
                // A fresh random part is drawn on every call, so two calls for the same order and
                // amount send different keys.
                string aOrderKey = GetMoneyEncryption(aAmount);  // 生成订单金额校验码(尾数)

                result.bResult = BWWeiZhiFu.vpay_pay5(aMsg, aOrderNo, orderDate, aOrderKey, "", aPayType, aQRCode,
                    aStatus, aPlatOrderNo, aRetData) > 0;

                result.msg = Utils.ToStringEx(aMsg);
                result.platOrderNo = Utils.ToStringEx(aPlatOrderNo);
                result.status = Utils.ToStringEx(aStatus);
                result.payType = Utils.ToStringEx(aPayType);
                // As in VPay, QRCode is read back from the caller's buffer after the call, and the
                // other three fields come from buffers created above.
                result.QRCode = Utils.ToStringEx(aQRCode);
            }
            catch (AccessViolationException ex)
            {
                result.msg = "AccessViolationException:" + ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            catch (Exception ex)
            {
                result.msg = "Exception:" + ex.Message;
                result.bResult = false;
                Log.WriteLog(typeof(BwPay), ex);
            }
            PayLog.Error("威支付-支付(VPay):", JsonHelp.ToString<WPayResult>(result));
            return result;
        }


        /// <summary>
        /// 获取C扫B 二维码的尾数
        /// 1.生成5位随机数。
        /// 2.提取金额位数。
        /// 3.提取随机数的前2位，加上金额位数，不足3位右边补0。
        /// 4.校验码 = 随机数*5168206+金额+8128
        /// 结果为 随机数 + 第3步的值 + 校验码
        /// </summary>
        /// <param name="aAmount">金额,单位:分</param>
        /// <returns>订单金额校验码</returns>
        private string GetMoneyEncryption(int aAmount)
        {
            // The result is replaced only on the last step of the try block, so if anything
            // earlier throws, the method returns string.Empty.
            string result = string.Empty;
            try
            {
                string aRound5;
                string aPosition3;
                int aRound5Length;
                int aRoundPosition;
                int aPositionConstant;
                int aRoundAmountSum;

                // random.Next(10000, 99999) returns 10000 to 99998 because the upper bound is
                // exclusive, so aRound5 always has five digits and its first two digits fall
                // between 10 and 99.
                Random random = new Random();

                // 生成5位随机数, 如: 12345
                aRound5 = Utils.ToStringEx(random.Next(10000, 99999));
                // aRound5Length holds the numeric value of the random digits, not their length,
                // and it is the multiplier in the check value below.
                aRound5Length = Utils.ToIntEx(aRound5);

                // 提取金额位数
                aRoundPosition = Utils.ToStringEx(aAmount).Length;

                // 提取随机数的前2位，加上金额位数，不足3位右边补0
                aPosition3 = Utils.ToStringEx(aRoundPosition + Utils.ToIntEx(aRound5.Substring(0, 2))).PadRight(3, '0');


                // 校验码 = 随机数*5168206+金额+8128
                aPositionConstant = aRound5Length * 5168206;
                // The check value is an int whose decimal text has no fixed width. Only the first
                // eight characters of the key have a fixed layout: five random digits, then the
                // three-character part.
                aRoundAmountSum = aPositionConstant + aAmount + 8128;

                // For example, with random 12345 and aAmount 1999, which has four digits, 12 plus
                // 4 is 16, padded right to "160", and the key is "12345" + "160" + the text of
                // aRoundAmountSum. For positive amounts of up to ten digits, the middle sum runs
                // from 11 to 109, so padding always yields exactly three characters.
                result = aRound5 + aPosition3 + Utils.ToStringEx(aRoundAmountSum);
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed here, and the caller gets string.Empty
                // back instead of an exception.
                Log.WriteLog(typeof (BwPay), ex);
            }


            return result;
        }

        #endregion
    }
}
