using System.Text;
using System.Runtime.InteropServices;

namespace MILELOR.Cloud.POS.Pay.WPay
{
    /// <summary>
    /// P/Invoke declarations for BW3PlatformSDK.dll (威支付插件), as BwPay calls them.
    /// </summary>
    public class BWWeiZhiFu
    {
        /// <summary>
        /// 参数初始化(必须调用方法)
        /// </summary>
        /// <param name="aAccessKey">门店CODE</param>
        /// <param name="aSoftId">软件ID(电子码)</param>
        /// <param name="aVPayId">威支付平台账号</param>
        /// <param name="aVPayKey">威支付平台密钥</param>
        /// <param name="aBranchNo">机构编号(连锁门店编号)</param>
        /// <param name="aBranchName">机构名称(连锁门店名称)</param>
        /// <param name="aPosNo">终端编号</param>
        /// <param name="aUISkinName">皮肤名称(如:BWALL)</param>
        /// <param name="aUILayoutStyle">界面布局样式(!=MILELOR)</param>
        /// <returns></returns>
        [DllImport("BW3PlatformSDK.dll", CharSet = CharSet.Ansi,CallingConvention=CallingConvention.StdCall)]
        public static extern int vpay_init_param(string aAccessKey, string aSoftId, string aVPayId, string aVPayKey,
            string aBranchNo, string aBranchName, string aPosNo, string aUISkinName, string aUILayoutStyle);

        /// <summary>
        /// 验证威支付平台账号
        /// </summary>
        /// <param name="pResult">执行结果</param>
        /// <param name="aSoftId">威数付分配的软件ID(电子码)</param>
        /// <param name="aSoftKey">软件密钥</param>
        /// <returns></returns>
        [DllImport("BW3PlatformSDK.dll", CharSet = CharSet.Ansi,CallingConvention=CallingConvention.StdCall)]
        public static extern int vpay_verify(StringBuilder pResult, string aSoftId, string aSoftKey);

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="aResult">返回信息</param>
        /// <param name="aPayType">支付类型</param>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aPlatOrderNo">平台订单号</param>
        /// <param name="aAmount">金额(单位:分)</param>
        /// <param name="aStatus">退款status</param>
        /// <param name="aRefundNo">退款流水号</param>
        /// <returns></returns>
        [DllImport("BW3PlatformSDK.dll", CharSet = CharSet.Ansi,CallingConvention=CallingConvention.StdCall)]
        public static extern int vpay_refund(StringBuilder aResult, int aPayType, string aOrderNo, string aPlatOrderNo,
            int aAmount, StringBuilder aStatus, StringBuilder aRefundNo);

        /// <summary>
        /// 退款查询
        /// </summary>
        /// <param name="aResult">返回信息</param>
        /// <param name="aPayType">支付类型</param>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aPlatOrderNo">平台订单号</param>
        /// <param name="pStatus">退款status</param>
        /// <returns></returns>
        [DllImport("BW3PlatformSDK.dll", CharSet = CharSet.Ansi,CallingConvention=CallingConvention.StdCall)]
        public static extern int vpay_refund_query(StringBuilder aResult, int aPayType, string aOrderNo, string aPlatOrderNo,
        StringBuilder pStatus);

        /// <summary>
        /// UI - 威支付
        /// </summary>
        /// <param name="aResult">返回25种返回码及执行结果,描述设置</param>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aAmount">金额(单位:分)</param>
        /// <param name="aPlatOrderNo">平台定单号</param>
        /// <param name="aPayType">支付类型(0或135:微信,4或130:支付宝,134:京东钱包,136:银联扫描,135:微信条码,130:支付宝条码)</param>
        /// <param name="aQRCode">二维码/条码串</param>
        /// <returns></returns>
        [DllImport("BW3PlatformSDK.dll", CharSet = CharSet.Ansi,CallingConvention=CallingConvention.StdCall)]
        public static extern int vpay_ui_pay(StringBuilder aResult, string aOrderNo, int aAmount,
            StringBuilder aPlatOrderNo, StringBuilder aPayType, StringBuilder aQRCode);

        /// <summary>
        /// 获取二维码及平台订单号接口
        /// </summary>
        /// <param name="pResult">返回结果信息</param>
        /// <param name="aPayType">支付类型</param>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aAmount">金额(单位:分)</param>
        /// <param name="aPlatOrderNo">平台订单号(标识唯一支付订单,云端记录的支付订单号)</param>
        /// <param name="pQRCode">二维码</param>
        /// <returns></returns>
        [DllImport("BW3PlatformSDK.dll", CharSet = CharSet.Ansi,CallingConvention=CallingConvention.StdCall)]
        public static extern int vpay_get_qrcode(StringBuilder pResult, int aPayType, string aOrderNo, int aAmount,
            StringBuilder aPlatOrderNo, StringBuilder pQRCode);

        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="pResult">返回值描述(result)</param>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aAmount">金额(单位:分)</param>
        /// <param name="pPayType">支付类型</param>
        /// <param name="pQRCode">条码值</param>
        /// <param name="pStatus">支付状态</param>
        /// <param name="pPlatOrderNo">平台订单号</param>
        /// <returns></returns>
        [DllImport("BW3PlatformSDK.dll", CharSet = CharSet.Ansi,CallingConvention=CallingConvention.StdCall)]
        public static extern int vpay_pay(StringBuilder pResult, string aOrderNo, int aAmount, StringBuilder pPayType,
            StringBuilder pQRCode, StringBuilder pStatus, StringBuilder pPlatOrderNo);

        /// <summary>
        /// 支付5.0(扩展参数aExtRequest加密到msg,扩展返回参数pExtRespond返回账户余额及用户昵称)
        /// </summary>
        /// <param name="pResult">返回结果信息</param>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aOrderDate">订单日期yyyy-MM-dd</param>
        /// <param name="aAmount">金额(单位:分)</param>
        /// <param name="aExtRequest">预留参数</param>
        /// <param name="pPayType">支付类型(0或135:微信,4或130:支付宝,134:京东钱包,136:银联扫描,135:微信条码,130:支付宝条码)</param>
        /// <param name="pQRCode">条码数字串</param>
        /// <param name="pStatus">支付状态(支付成功/支付失败)</param>
        /// <param name="pPlatOrderNo">平台订单号(标识唯一支付订单,云端记录的支付订单号)</param>
        /// <param name="pExtRespond">扩展返回参数</param>
        /// <returns></returns>
        [DllImport("BW3PlatformSDK.dll", CharSet = CharSet.Ansi,CallingConvention=CallingConvention.StdCall)]
        public static extern int vpay_pay5(StringBuilder pResult, string aOrderNo, string aOrderDate, string aAmount, string aExtRequest, StringBuilder pPayType,
            StringBuilder pQRCode, StringBuilder pStatus, StringBuilder pPlatOrderNo, StringBuilder pExtRespond);

        /// <summary>
        /// 支付查询
        /// </summary>
        /// <param name="pResult">返回结果及响应码</param>
        /// <param name="aPayType">支付类型</param>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aPlatOrderNo">平台订单号(标识唯一支付订单,云端记录的支付订单号)</param>
        /// <param name="pStatus">支付状态(支付成功/支付失败)</param>
        /// <returns></returns>
        [DllImport("BW3PlatformSDK.dll", CharSet = CharSet.Ansi,CallingConvention=CallingConvention.StdCall)]
        public static extern int vpay_pay_query(StringBuilder pResult, int aPayType, string aOrderNo,
            string aPlatOrderNo, StringBuilder pStatus);

        /// <summary>
        /// 撤销
        /// </summary>
        /// <param name="pResult">返回结果信息</param>
        /// <param name="aPayType">支付类型</param>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aPlatOrderNo">平台订单号(标识唯一支付订单,云端记录的支付订单号)</param>
        /// <returns></returns>
        [DllImport("BW3PlatformSDK.dll", CharSet = CharSet.Ansi,CallingConvention=CallingConvention.StdCall)]
        public static extern int vpay_cancel(StringBuilder pResult, int aPayType, string aOrderNo, string aPlatOrderNo);

        /// <summary>
        /// No CallingConvention is given, so the default Winapi applies, which is StdCall on
        /// Windows and the same as the other entries.
        /// </summary>
        [DllImport("BW3PlatformSDK.dll", CharSet = CharSet.Ansi)]
        public static extern int vpay_hello(StringBuilder pResut);

        /// <summary>
        /// 参数初始化2新增2参数(必须调用方法)
        /// </summary>
        /// <param name="aAccessKey">门店CODE</param>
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
        [DllImport("BW3PlatformSDK.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int vpay_init_param2(string aAccessKey, string aSoftId, string aVPayId, string aVPayKey,
            string aBranchNo, string aBranchName, string aPosNo, string aOperId, string aOperName, string aUISkinName, string aUILayoutStyle);

        /// <summary>
        /// 支付(新增交易日期)
        /// </summary>
        /// <param name="pResult">返回值描述(result)</param>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aOrderDate">订单日期yyyy-MM-dd</param>
        /// <param name="aAmount">金额(单位:分)</param>
        /// <param name="pPayType">支付类型</param>
        /// <param name="pQRCode">条码值</param>
        /// <param name="pStatus">支付状态</param>
        /// <param name="pPlatOrderNo">平台订单号</param>
        /// <returns></returns>
        [DllImport("BW3PlatformSDK.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int vpay_pay2(StringBuilder pResult, string aOrderNo, string aOrderDate, int aAmount, StringBuilder pPayType,
            StringBuilder pQRCode, StringBuilder pStatus, StringBuilder pPlatOrderNo);

        /// <summary>
        /// 退款(新增平台订单号)
        /// </summary>
        /// <param name="pResult">返回信息</param>
        /// <param name="aPayType">支付类型</param>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aOrderDate">订单日期yyyy-MM-dd</param>
        /// <param name="aPlatOrderNo">平台订单号</param>
        /// <param name="aAmount">金额(单位:分)</param>
        /// <param name="pStatus">退款status</param>
        /// <param name="pRefundNo">退款流水号</param>
        /// <returns></returns>
        [DllImport("BW3PlatformSDK.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int vpay_refund2(StringBuilder pResult, int aPayType, string aOrderNo, string aOrderDate, string aPlatOrderNo,
            int aAmount, StringBuilder pStatus, StringBuilder pRefundNo);

        /// <summary>
        /// 撤销(新增平台订单号,日期)
        /// </summary>
        /// <param name="pResult">返回结果信息</param>
        /// <param name="aPayType">支付类型</param>
        /// <param name="aOrderNo">订单号</param>
        /// <param name="aOrderDate">订单日期yyyy-MM-dd</param>
        /// <param name="aPlatOrderNo">平台订单号(标识唯一支付订单,云端记录的支付订单号)</param>
        /// <param name="aAmount">金额(单位:分)</param>
        /// <param name="pStatus">平台撤消状态</param>
        /// <returns></returns>
        [DllImport("BW3PlatformSDK.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int vpay_cancel2(StringBuilder pResult, int aPayType, string aOrderNo, string aOrderDate, string aPlatOrderNo, int aAmount, StringBuilder pStatus);

        /// <summary>
        /// 返回威付宝平台ID,用于判断条码位数
        /// </summary>
        /// <returns></returns>
        [DllImport("BW3PlatformSDK.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int vpay_get_platid();

        /// <summary>
        /// B扫C,C扫B 设备收银语音播报
        /// </summary>
        [DllImport("BW3PlatformSDK.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int vpay_voice(StringBuilder pResult, int aOrderType, string aOrderNo, string aPlatOrderNo, int aPayStyle, int aPayType,
            int aPayAmt, int aStatus, string aPayDate);
    }
}
