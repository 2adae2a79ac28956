/*
 * Wraps a native scale and receipt-printer library through P/Invoke. GetStandard reads a 50-byte
 * block from read_standard and accepts only the return code 0xf0. It takes the gross weight from
 * the text in bytes 1 to 7 and the steady flag from bit 0 of byte 0. tareclose and ClearTocZero
 * send the tare and zero commands and log any exception.
 */
using MILELOR.Utility;
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace MILELOR.Cloud.POS.Device
{
    public class EBSiGangIII
    {
        /// <summary>
        /// The caller supplies the byte array, and the library fills it in place.
        /// </summary>
        [DllImport("pos_ad_dll_stdcall.dll", EntryPoint = "read_standard", CharSet = CharSet.Ansi)]
        static extern int read_standard_stdcall(byte[] sbweight);
        /// <summary>
        /// 打印收银小票
        /// </summary>
        /// <param name="arg0">打印内容</param>
        /// <param name="arg1">如果你只是要打印文字，请将arg1设为0，如果要走纸的选为1，最后走纸的实际长度请和你配置文件.ini中的ForwardLength有关。
        /// 然后再调用切纸函数CutPaper()。
        /// </param>
        /// <returns></returns>
        [DllImport("pos_ad_dll_stdcall.dll", EntryPoint = "PrintText", CharSet = CharSet.Ansi)]
        static extern int PrintText_stdcall(string arg0, int arg1);

        /// <summary>
        /// 打印图片
        /// </summary>
        /// <param name="arg0">图片路径</param>
        /// <returns></returns>
        [DllImport("pos_ad_dll_stdcall.dll", EntryPoint = "PrintBitmap", CharSet = CharSet.Ansi)]
        static extern int PrintBitmap_stdcall(string arg0);
        /// <summary>
        /// 类似WINDOWS的取消，自动将重量置零
        /// </summary>
        /// <returns></returns>
        [DllImport("pos_ad_dll_stdcall.dll", EntryPoint = "send_zero", CharSet = CharSet.Ansi)]
        static extern int send_zero_stdcall();

        /// <summary>
        /// 执行去皮动作，arg0没有用，请赋空
        /// </summary>
        /// <param name="arg0"></param>
        /// <returns></returns>
        [DllImport("pos_ad_dll_stdcall.dll", EntryPoint = "send_tare", CharSet = CharSet.Ansi)]
        static extern int send_tare_stdcall(string arg0);

        /// <summary>
        /// 读取电子秤数据
        /// </summary>
        /// <param name="bstate">返回值true 读取成功，false读取失败</param>
        /// <param name="weight">获取的重量</param>
        /// <param name="errMsg">获取数据失败时的错误信息，返回True 时，此参数为空或null</param>
        /// <returns></returns>
        public static bool GetStandard(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            int iResult = 0;
            bool bResult = false;
            try
            {
                // Fifty bytes covers the status byte at index 0 and the two seven-byte weight
                // texts read below.
                byte[] barray = new byte[50];
                int iret = read_standard_stdcall(barray);

                // Any other return code throws here; the message is the text of bResult, which is
                // still false, so errMsg becomes "False".
                if (iret != 0xf0)
                    throw new Exception(bResult.ToString());

                bResult = true;

                /*
                 *  0bit    steady      稳态
                 *  1bit    gross       总量
                 *  2bit    net         净量
                 *  3bit    tare        皮重
                 *  4bit    err         错误
                 *  5bit    memory      有保存的皮重
                 *  6bit    manualTare  手动/键盘更改去皮
                 * */
                string strWeightGross = System.Text.Encoding.Default.GetString(barray, 1, 7);
                string strWeightNet = System.Text.Encoding.Default.GetString(barray, 9, 7);

                // weight is the gross text from bytes 1 to 7, decoded with the system default code
                // page and converted by Utils.ToDecimal.
                weight = Utils.ToDecimal(strWeightGross);

                byte b = barray[0];
                // Bit 0 is the steady flag in the table above, so a status byte of 0x03 gives
                // bstate true and 0x02 gives false.
                if ((b & 0x01) == 0x01)
                {
                    bstate = true;
                }
                else
                {
                    bstate = false;
                }
            }
            catch (Exception ex)
            {
                // On failure bstate and weight keep whatever they held, and only errMsg and the
                // false return report the error.
                errMsg = ex.Message;
                Log.WriteLog(typeof(EBSiGangIII), ex);
                bResult = false;
            }
            return bResult;
        }
        #region 皮重归零

        /// <summary>
        /// 关闭去皮
        /// </summary>
        public static void tareclose()
        {

            try
            {
                // The native return code is not checked, so only exceptions from the call, such as
                // DllNotFoundException when the library cannot be loaded, reach the log.
                send_tare_stdcall("");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBSiGangII), "执行去皮操作失败：" + Utils.ToStringEx(ex));
            }
        }

        /// <summary>
        /// 清除去皮值
        /// </summary>
        public static void ClearTocZero()
        {
            try
            {
                // The zero command's return code is discarded as well, and only exceptions are
                // logged.
                send_zero_stdcall();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBSiGangII), "执行清零操作失败：" + Utils.ToStringEx(ex));
            }
        }
        #endregion
    }
}
