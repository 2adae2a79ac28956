using MILELOR.Utility;
using System;
using System.Runtime.InteropServices;

namespace MILELOR.Food.POS.Device
{
    /// <summary>
    /// 寺岗RM-5800：秤与打印接口(pos_ad_dll.dll)
    /// </summary>
    public class EBShiGang
    {
        [DllImport("pos_ad_dll.dll", EntryPoint = "read_standard", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern int read_standard(byte[] sbweight);

        /// <summary>
        /// arg1 为 0 只打印文字，为 1 时走纸
        /// </summary>
        [DllImport("pos_ad_dll.dll", EntryPoint = "PrintText", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern int PrintText(string arg0, int arg1);

        /// <summary>
        /// 打印文字，isFeed 为 true 时走纸
        /// </summary>
        public static bool Print(string text, bool isFeed)
        {
            try
            {
                return PrintText(text, isFeed ? 1 : 0) == 0xf0;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBShiGang), ex);
                return false;
            }
        }

        /// <summary>
        /// 读取重量(第 1 字节为状态，其后 7 字节为重量)
        /// </summary>
        public static bool GetStandard(ref decimal weight, ref string errMsg)
        {
            try
            {
                byte[] barray = new byte[50];
                int iret = read_standard(barray);
                if (iret != 0xf0)
                {
                    errMsg = "读取重量失败，返回值为" + iret;
                    return false;
                }
                weight = Utils.ToDecimal(System.Text.Encoding.Default.GetString(barray, 1, 7));
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                Log.WriteLog(typeof(EBShiGang), ex);
                return false;
            }
        }
    }
}
