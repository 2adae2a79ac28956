/*
 * Keeps static state shared by every FrmMainNew instance: a sale mode that starts at ChooseMode, a
 * user item list, a lock time that starts at zero, an authorizing operator id, a keyboard-hook
 * flag and three lock objects, plus a struct with sequential layout for unmanaged interop.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WindowsInput;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Pub;
using System.Timers;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    ///     收银主界面
    /// </summary>
    public partial class FrmMainNew : FrmBase
    {
        /// <summary>
        /// Matches the Win32 LASTINPUTINFO layout, where cbSize must hold the struct size before
        /// the native call fills dwTime.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct LASTINPUTINFO
        {
            [MarshalAs(UnmanagedType.U4)]
            public int cbSize;

            [MarshalAs(UnmanagedType.U4)]
            public uint dwTime;
        }

        public static SellWay sellWay = SellWay.ChooseMode;
        public static List<UserItemNew> listUserItem = new List<UserItemNew>();
        public static int lockTime = 0;
        public static string AuthOperId = string.Empty;
        private static bool IsKeyBoardHook = false;
        private static object obj = new object();
        public static object objCode = new object();
        private void ju()
        {
            SetActivate();   
        }
        private static object lockPay = new object();
    }

}
