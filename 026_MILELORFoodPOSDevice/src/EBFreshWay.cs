using System;
using System.Runtime.InteropServices;
using MILELOR.Utility;

namespace MILELOR.Food.POS.Device
{
    /// <summary>
    /// 安帝 和 比翼
    /// </summary>
    public class EBFreshWay
    {
        [DllImport("pos_ad_dll.dll", EntryPoint = "read_standard_stdcall", CallingConvention = CallingConvention.StdCall)]
        public static extern int read_standard_stdcall(byte[] str);
        [DllImport("pos_ad_dll.dll", EntryPoint = "OpenPrinter", CallingConvention = CallingConvention.StdCall)]
        public static extern int OpenPrinter();
        [DllImport("pos_ad_dll.dll", EntryPoint = "ClosePrinterEx", CallingConvention = CallingConvention.StdCall)]
        public static extern int ClosePrinterEx();
        [DllImport("pos_ad_dll.dll", EntryPoint = "PrintTextByPaperWidth", CallingConvention = CallingConvention.StdCall)]
        public static extern int PrintTextByPaperWidth(byte[] str, int FontSize, int PaperWidth);
        [DllImport("pos_ad_dll.dll", EntryPoint = "BeginPrint", CallingConvention = CallingConvention.StdCall)]
        public static extern int BeginPrint(int PrintType);

        /// <summary>
        /// 获取重量
        /// </summary>
        public static bool GetStandard(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            int nRet = 0;
            bool bResult = false;
            errMsg = string.Empty;
            try
            {
                byte[] str = new byte[32];
                nRet = read_standard_stdcall(str);

                switch (nRet)
                {
                    case 0xf0:
                        bResult = true;
                        bstate = (str[0] & 1) == 1;
                        string text1 = System.Text.Encoding.Default.GetString(str, 1, str.Length - 1);
                        string[] ss = text1.Split('P');
                        weight = Utils.ToDecimal(ss[0]);
                        break;
                    case -2:
                        errMsg = "过载";
                        break;
                    case -1:
                        errMsg = "欠载";
                        break;
                    default:
                        errMsg = "失败";
                        break;
                }
                if (!string.IsNullOrEmpty(errMsg))
                {
                    bResult = false;
                    Log.WriteDebug("获取电子秤信息失败，返回值为" + nRet + "返回结果为：" + errMsg);
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                Log.WriteLog(typeof(EBFreshWay), ex);
                bResult = false;
            }
            return bResult;
        }
    }
}
