/*
 * Reads one weight sample from a scale by calling the native read_standard_stdcall export of
 * pos_ad_dll.dll, which fills a 32-byte buffer. GetWeight maps the return code: 240 means data is
 * present, -2 and -1 set fixed error texts, and any other value is a failure.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 华鑫恒泰
    /// </summary>
    public class EBHSHT528E
    {
        [DllImport("pos_ad_dll.dll", CallingConvention = CallingConvention.StdCall)]

        public static extern int read_standard_stdcall(byte[] str);

        /// <summary>
        /// 称量
        /// </summary>
        /// <param name="bstate"></param>
        /// <param name="weight"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public static bool GetWeight(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            bool success = false;
            try
            {
                byte[] str = new byte[32];
                int ret = EBHSHT528E.read_standard_stdcall(str);


                switch (ret)
                {
                    case -2:
                        errMsg = "过载";
                        break;
                    case -1:
                        errMsg = "欠载";
                        break;
                    // On code 240, bit 0 of byte 0 marks a stable reading, and bytes 1 to 31 are
                    // decoded as text using the system default code page.
                    case 240:
                        success = true;
                        byte uuStable = str[0];
                        if ((uuStable & 0x01) == 0x01)
                        {
                            bstate = true;
                        }
                        else
                        {
                            bstate = false;
                        }
                        string strWeight = System.Text.Encoding.Default.GetString(str, 1, str.Length - 1);
                        // Only the text before the first 'P' is parsed as the weight, e.g.
                        // "1.250P" gives 1.250.
                        string[] w = strWeight.Split('P');
                        weight = UtilityHandler.ToDecimal(w[0]);
                        break;
                    default:
                        errMsg = "失败";
                        break;
                }

                // errMsg is not cleared on entry, so a non-empty message passed in also turns a
                // successful 240 read into false.
                if (!string.IsNullOrEmpty(errMsg))
                {
                    success = false;
                    Log.Debug("获取电子秤信息失败，返回值为" + ret.ToString() + "返回结果为：" + errMsg);
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                Log.Error(ex);
                success = false;
            }
            return success;
        }
    }
}
