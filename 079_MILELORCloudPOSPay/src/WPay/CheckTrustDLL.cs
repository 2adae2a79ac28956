using System;
using System.IO;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pay.WPay
{
    /// <summary>
    /// 校验程序目录下DLL的数字签名(BWTrustLib.dll CheckTrust: 0无效, 1有效)
    /// </summary>
    public class CheckTrustDLL
    {
        /// <summary>
        /// 威支付插件 BW3PlatformSDK.dll 是否合法
        /// </summary>
        public bool IsTrust()
        {
            return IsTrustFile("BW3PlatformSDK.dll");
        }

        /// <summary>
        /// 程序目录 BWTrustLib.dll 是否存在且合法
        /// </summary>
        public bool IsBWTrustLib()
        {
            return IsTrustFile("BWTrustLib.dll");
        }

        private static bool IsTrustFile(string fileName)
        {
            string dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            if (!File.Exists(dllPath))
            {
                return false;
            }
            try
            {
                return NFCAlone.CheckTrust(dllPath) == 1;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(CheckTrustDLL), ex);
                return false;
            }
        }
    }
}
