using MILELOR.Utility;
using System;
using System.Runtime.InteropServices;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 寺冈5800II：秤与打印机接口(pos_ad_dll.dll，EBSiGangIII 用的是其 stdcall 版 pos_ad_dll_stdcall.dll)
    /// </summary>
    public class EBSiGangII
    {
        [DllImport("pos_ad_dll.dll", EntryPoint = "read_standard", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern int read_standard(byte[] sbweight);

        [DllImport("pos_ad_dll.dll", EntryPoint = "send_zero", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        static extern int send_zero();

        [DllImport("pos_ad_dll.dll", EntryPoint = "OpenPrinter", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int OpenPrinter();

        /// <summary>
        /// 打印文字(arg0 为文字的字节)
        /// </summary>
        [DllImport("pos_ad_dll.dll", EntryPoint = "PrintText", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int PrintText(byte[] arg0, int arg1);

        [DllImport("pos_ad_dll.dll", EntryPoint = "BeginPrint", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int BeginPrint();

        [DllImport("pos_ad_dll.dll", EntryPoint = "ClosePrinterEx", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ClosePrinterEx();

        [DllImport("pos_ad_dll.dll", EntryPoint = "CutPaper", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CutPaper();

        [DllImport("pos_ad_dll.dll", EntryPoint = "OpenCashDrawerEx", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int OpenCashDrawerEx();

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
                Log.WriteLog(typeof(EBSiGangII), ex);
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// 清除去皮值
        /// </summary>
        public static void ClearTocZero()
        {
            try
            {
                send_zero();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBSiGangII), "执行清零操作失败：" + Utils.ToStringEx(ex));
            }
        }
    }
}
