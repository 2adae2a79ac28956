using System;
using System.Text;
using System.Runtime.InteropServices;

namespace MILELOR.Food.POS.Service.WMVIP
{
    /// <summary>
    /// 微盟DLL
    /// </summary>
    public class WNVipDLL
    {
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="aPlatId">账套ID</param>
        /// <param name="aBusinessId">营业点ID</param>
        /// <param name="aAccessToken">服务商平台AccessToken</param>
        /// <param name="aRefreshToken">服务商平台RefreshToken</param>
        /// <param name="pResult">结果Json</param>
        [DllImport("BWNetShopSDK.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public extern static int esp_init2(
                                              [MarshalAs(UnmanagedType.LPStr)]   string   aPlatId,
                                              [MarshalAs(UnmanagedType.LPStr)]   string   aBusinessId,
                                              [MarshalAs(UnmanagedType.LPStr)]   string   aAccessToken,
                                              [MarshalAs(UnmanagedType.LPStr)]   string   aRefreshToken,
                                             [MarshalAs(UnmanagedType.LPStr)]  StringBuilder pResult
                                            );

        /// <summary>
        /// 反初始化
        /// </summary>
        [DllImport("BWNetShopSDK.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public extern static int esp_free([MarshalAs(UnmanagedType.LPStr)] StringBuilder pResult
                                           );

        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="aCardNo">会员卡号（会员号/卡号/手机号）</param>
        /// <param name="aMobileNo">手机号</param>
        /// <param name="pResult">（输出）会员信息json</param>
        [DllImport("BWNetShopSDK.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public extern static int esp_vip_getinfo(
                                                [MarshalAs(UnmanagedType.LPStr)] string aCardNo,
                                                [MarshalAs(UnmanagedType.LPStr)] string aMobileNo,
                                                [MarshalAs(UnmanagedType.LPStr)] StringBuilder pResult
                                             );

        /// <summary>
        /// 会员消费
        /// </summary>
        /// <param name="aCardNo">  会员号</param>
        /// <param name="aFlowNo"> 流水号</param>
        /// <param name="aTotalAmt"> 消费金额</param>
        [DllImport("BWNetShopSDK.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public extern static int esp_vip_consume(
                                                    [MarshalAs(UnmanagedType.LPStr)] string aCardNo,
                                                    [MarshalAs(UnmanagedType.LPStr)] string aFlowNo,
                                                    double aTotalAmt,
                                                    double aRealAmt,
                                                    double aBalanceAmt,
                                                    Int32 aIsPoint,
                                                    double aPointAmt,
                                                    double aCashAmt,
                                                    double aReturnCashAmt,
                                                    Int32 aDiscount,
                                                    [MarshalAs(UnmanagedType.LPStr)] string aOperId,
                                                    [MarshalAs(UnmanagedType.LPStr)] string aRemark,
                                                    [MarshalAs(UnmanagedType.LPStr)] StringBuilder pResult
                                              );


        /// <summary>
        /// 会员积分
        /// </summary>
        [DllImport("BWNetShopSDK.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public extern static int esp_vip_integral(
                                                [MarshalAs(UnmanagedType.LPStr)] string aCardNo,
                                                [MarshalAs(UnmanagedType.LPStr)] string aFlowNo,
                                                Int32 aIntegral,
                                                [MarshalAs(UnmanagedType.LPStr)] string aOperId,
                                                [MarshalAs(UnmanagedType.LPStr)] string aRemark,
                                                [MarshalAs(UnmanagedType.LPStr)] StringBuilder pResult);


        /// <summary>
        /// 礼券核销
        /// </summary>
        [DllImport("BWNetShopSDK.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public extern static int esp_coupon_use(
                                               [MarshalAs(UnmanagedType.LPStr)] string aCouponNo,
                                               [MarshalAs(UnmanagedType.LPStr)] string aOperId,
                                               [MarshalAs(UnmanagedType.LPStr)] StringBuilder pResult
                                            );


        /// <summary>
        /// 获取会员礼券信息
        /// </summary>
        [DllImport("BWNetShopSDK.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        extern public static int esp_vip_coupon_get(
                                                       [MarshalAs(UnmanagedType.LPStr)] string aCardNo,
                                                       [MarshalAs(UnmanagedType.LPStr)] StringBuilder pResult
                                                    );


        /// <summary>
        /// 会员充值
        /// </summary>
        /// <param name="aCardNo">会员号</param>
        /// <param name="aFlowNo">流水号</param>
        /// <param name="aAmount">充值金额</param>
        /// <param name="aOperId">操作员</param>
        /// <param name="aRemark">备注</param>
        [DllImport("BWNetShopSDK.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        extern public static int esp_vip_recharge(
                                                [MarshalAs(UnmanagedType.LPStr)] string aCardNo,
                                                [MarshalAs(UnmanagedType.LPStr)] string aFlowNo,
                                                double          aAmount,
                                                [MarshalAs(UnmanagedType.LPStr)] string aOperId,
                                                [MarshalAs(UnmanagedType.LPStr)] string aRemark,
                                                [MarshalAs(UnmanagedType.LPStr)] StringBuilder pResult
                                              );

    }
}
