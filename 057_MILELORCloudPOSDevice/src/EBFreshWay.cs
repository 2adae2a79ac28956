/*
 * Reads weight from an electronic scale through pos_ad_dll.dll, and also declares that library's
 * printer, cash-drawer and zeroing entry points. GetStandard reads into a 32-byte buffer and
 * treats return code 0xf0 as a valid reading. It takes the stability flag from the low bit of the
 * first byte and parses the weight from the text that follows.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using MILELOR.Utility;
using System.Drawing.Printing;
using MILELOR.Cloud.POS.Model;
using System.Net.Sockets;
namespace MILELOR.Cloud.POS.Device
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
        [DllImport("pos_ad_dll.dll", EntryPoint = "PrintText", CallingConvention = CallingConvention.StdCall)]
        public static extern int PrintText(byte[] str, int FontSize);
        [DllImport("pos_ad_dll.dll", EntryPoint = "PrintTextByPaperWidth", CallingConvention = CallingConvention.StdCall)]
        public static extern int PrintTextByPaperWidth(byte[] str, int FontSize, int PaperWidth);
        [DllImport("pos_ad_dll.dll", EntryPoint = "BeginPrint", CallingConvention = CallingConvention.StdCall)]
        public static extern int BeginPrint(int PrintType);


        [DllImport("pos_ad_dll.dll", EntryPoint = "OpenCashDrawerEx", CallingConvention = CallingConvention.StdCall)]
        public static extern int OpenCashDrawerEx();   
          [DllImport("pos_ad_dll.dll", EntryPoint = "send_zero", CallingConvention = CallingConvention.StdCall)]//调用和比翼电子秤dll库
     
          public static extern int send_zero();
        ///// <summary>
        ///// 获取重量
        ///// </summary>
        ///// <param name="bstate"></param>
        ///// <param name="weight"></param>
        ///// <param name="errMsg"></param>
        ///// <returns></returns>
          public static bool GetStandard(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            int nRet = 0;
            bool bResult = false;
            // Only errMsg is cleared. bstate and weight change only on a 0xf0 reading, so after a
            // failure they keep the caller's values.
            errMsg = string.Empty;
            try
            {
                string length = string.Empty;
                byte[] str = new byte[32];
                // The driver writes into the 32-byte buffer allocated here.
                nRet = read_standard_stdcall(str);
                
                switch (nRet)
                {
                    case 0xf0:
                        bResult = true;
                        byte a = str[0];
                        // The low bit of the first byte is the state flag, so 0x03 sets bstate
                        // true and 0x02 sets it false.
                        if ((a & 1) == 1)
                        {
                            bstate = true;
                        }
                        else
                        {
                            bstate = false;
                        }
                        // The remaining 31 bytes are decoded with the system default code page.
                        // The text before the first 'P', for example "1.250" from "1.250P", goes
                        // to Utils.ToDecimal; with no 'P', the whole decoded text, trailing zero
                        // bytes included, is passed.
                        string text1 = System.Text.Encoding.Default.GetString(str, 1, str.Length - 1);
                        string[] ss = text1.Split('P');
                        weight = Utils.ToDecimal(ss[0]);
                        break;
                    // Codes -2 and -1 have their own messages, and every other code except 0xf0 is
                    // reported as a general failure.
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
                // errMsg is cleared on entry, so only a message set during this read turns the
                // result into failure.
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
