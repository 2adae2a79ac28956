using MILELOR.Utility;
using System;
using System.Runtime.InteropServices;

namespace MILELOR.Cloud.POS.Device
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
        /// 读取电子秤数据(与 EBSiGangIII.GetStandard 相同的数据格式)
        /// </summary>
        public static bool GetStandard(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            bool bResult = false;
            try
            {
                byte[] barray = new byte[50];
                int iret = read_standard(barray);
                if (iret != 0xf0)
                    throw new Exception(bResult.ToString());

                bResult = true;
                string strWeightGross = System.Text.Encoding.Default.GetString(barray, 1, 7);
                weight = Utils.ToDecimal(strWeightGross);
                bstate = (barray[0] & 0x01) == 0x01;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                Log.WriteLog(typeof(EBShiGang), ex);
                bResult = false;
            }
            return bResult;
        }
    }
}
