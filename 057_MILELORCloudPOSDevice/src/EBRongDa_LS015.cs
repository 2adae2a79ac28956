/*
 * Declares the native label-scale functions used through P/Invoke and adds two helpers for hotkey
 * tables. SetHotKey stores a key's text in the list slot given by the key's own number. SendHotKey
 * splits such a list into three faces of 84 entries, sends each face with rtscaleTransferHotkey
 * and removes the sent entries from the list. It treats a native return code as success only when
 * it is 0.
 */
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 荣大电子秤LS-015
    /// </summary>
    public class EBRongDa_LS015
    {
        #region dll引用

        [DllImport("rtslabelscale.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int rtscaleLoadIniFile(string RefCFGFileName);

        [DllImport("rtslabelscale.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int rtscaleConnect(string IPAddr, int BaudRate, ref int connid);

        [DllImport("rtslabelscale.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int rtscaleDisConnect(int Connid);
        [DllImport("rtscaledrv.dll")]
        public static extern int rtscaleTransferPLUCluster(PLU[] plu); //批量传输数据（1~16必须有数据）

        [DllImport("rtscaledrv.dll")]
        public static extern int rtscaleTransferPLUByJson(string PluJson); //批量传输数据（ 使用PLU的json格式传输）

        [DllImport("rtscaledrv.dll")]
        public static extern int rtscaleClearPLUData(); //清除磅端PLU数据

        [DllImport("rtscaledrv.dll")]
        public static extern int rtscaleTransferMessage(int id, string PMessage, int DataLen); //推送信息给磅

        [DllImport("rtscaledrv.dll")]
        public static extern int rtscaleGetPluWeight(ref double dWeight); //获取磅端重量

        [DllImport("rtscaledrv.dll")]
        public static extern int rtscaleTransferHotkey(int[] HotkeyTable, int TableIndex); //热键数据推送给磅端

        [DllImport("rtscaledrv.dll")]
        public static extern int rtscalePLUToStr(PLU[] LPPLU, StringBuilder ptr);

        [DllImport("rtscaledrv.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int rtscaleUploadSaleDataEx(bool AIsClear, IntPtr p);

        [DllImport("rtscaledrv.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int rtscaleUploadSaleData(bool AIsClear, IntPtr p);

        [DllImport("rtscaledrv.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int rtscaleUploadPluData(IntPtr p);

        [DllImport("rtscaledrv.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int rtscaleUploadMessage(IntPtr p);

        #endregion

        /// <summary>
        /// 设置指定电子秤的热键
        /// </summary>
        /// <param name="listkey">热键table</param>
        /// <param name="key">设置的热键值</param>
        /// <returns>设置后的热键table</returns>
        public static List<string> SetHotKey(List<string> listkey, string key)
        {
            try
            {
                // A null or empty key leaves the table untouched.
                if (string.IsNullOrEmpty(key))
                {
                    return listkey;
                }

                int iKeyID = Utils.ToIntEx(key);
                // Valid keys are 1 to 224; a key outside that range changes nothing and is not
                // reported.
                if (iKeyID < 1 || iKeyID > 4 * 56)//4面*56个热键位置
                {
                }
                else
                {
                    // The key's own text goes into slot key − 1, so key "5" lands at index 4; the
                    // list must already have at least that many entries, otherwise the
                    // ArgumentOutOfRangeException is caught and logged below.
                    listkey[iKeyID - 1] = key;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBRongDaLabel), ex.Message);
            }
            // The same list instance is changed in place and returned.
            return listkey;
        }


        /// <summary>
        /// 下发热键  设置热键数据 全量
        /// </summary>
        /// <param name="listKey"></param>
        /// <returns></returns>
        private bool SendHotKey(List<string> listKey)
        {
            // This array is reused for all three faces and is cleared before each later face, so
            // unfilled slots are sent as zero.
            int[] hotKey = new int[84];
            // iIndex counts the entries copied into the current face.
            int iIndex = 0;

            //第一面
            for (int i = 0; i < listKey.Count; i++)
            {
                iIndex = iIndex + 1;

                hotKey[i] = Utils.ToIntEx(listKey[i]);

                // Stopping at 84 keeps the copy inside the array, which holds exactly 84 entries.
                if (iIndex == 84)
                {
                    break;
                }
            }
            // Removing the copied entries makes the next face start at the front of the list, and
            // the caller's list loses up to 252 entries; with 100 keys, face 0 gets 84, face 1
            // gets the remaining 16 followed by 68 zeros, and face 2 is sent as all zeros.
            listKey.RemoveRange(0, iIndex);

            // Any non-zero return code stops the method, and the later faces are not sent.
            if (rtscaleTransferHotkey(hotKey, 0) != 0)
            {
                return false;
            }

            //第二面
            iIndex = 0;
            Array.Clear(hotKey, 0, hotKey.Length);
            for (int i = 0; i < listKey.Count; i++)
            {
                iIndex = iIndex + 1;

                hotKey[i] = Utils.ToIntEx(listKey[i]);

                if (iIndex == 84)
                {
                    break;
                }
            }
            listKey.RemoveRange(0, iIndex);
            if (rtscaleTransferHotkey(hotKey, 1) != 0)
            {
                return false;
            }

            //第三面
            iIndex = 0;
            Array.Clear(hotKey, 0, hotKey.Length);
            for (int i = 0; i < listKey.Count; i++)
            {
                iIndex = iIndex + 1;

                hotKey[i] = Utils.ToIntEx(listKey[i]);

                if (iIndex == 84)
                {
                    break;
                }
            }
            listKey.RemoveRange(0, iIndex);
            if (rtscaleTransferHotkey(hotKey, 2) != 0)
            {
                return false;
            }

            // Reached only when all three transfers returned 0.
            return true;

        }
    }
}
