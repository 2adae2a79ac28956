/*
 * Keeps state that lives on the main form as statics: an int lock counter, a shared list of
 * UserItemFood controls, and a struct for the Win32 last-input-time call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.POS
{
    public partial class FrmMain : Form
    {
        public static int lockTime = 0;

        #region 变量定义
        #region Public
        /// <summary>
        /// 点菜单窗体
        /// </summary>
        public static List<MILELOR.Food.ControlEx.UserItemFood> listUserItemFood = new List<ControlEx.UserItemFood>();

        #endregion
        #endregion

        /// <summary>
        /// The fields follow the Win32 LASTINPUTINFO layout, both marshalled as 4-byte unsigned
        /// values. The Win32 call requires cbSize to be set to the struct's size first.
        /// </summary>
        public struct LASTINPUTINFO
        {
            [System.Runtime.InteropServices.MarshalAs
             (System.Runtime.InteropServices.UnmanagedType.U4)]
            public int cbSize;
            [System.Runtime.InteropServices.MarshalAs
             (System.Runtime.InteropServices.UnmanagedType.U4)]
            public UInt32 dwTime;
        }
    }
}
