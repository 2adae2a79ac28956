/*
 * Holds static state shared by every FrmMainNewAI instance: a sell way read once from
 * BLL.posSetBll when the type initializes, a user item list, lock and authorization values, a
 * keyboard-hook flag and lock objects, plus a struct shaped like Win32 LASTINPUTINFO.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Enum;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.DrawControl;
using MILELOR.Utility;
using WindowsInput;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainNewAI : FrmBase
    {
        /// <summary>
        /// Field order and U4 marshaling follow the Win32 layout, whose cbSize must hold the struct
        /// size before use.
        /// </summary>
        public struct LASTINPUTINFO
        {
            [MarshalAs(UnmanagedType.U4)]
            public int cbSize;

            [MarshalAs(UnmanagedType.U4)]
            public uint dwTime;
        }
        public static SellWay sellWay = BLL.posSetBll.SellWay;
        public static List<UserItemNew> listUserItem = new List<UserItemNew>();

        public static int lockTime = 0;
        public static string AuthOperId = string.Empty;

        private static bool IsKeyBoardHook = false;
        private static object obj = new object();
        public static object objCode = new object();
        private static object lockPay = new object();

        private void ActivateMainForm()
        {
            SetActivate();
        }
    }
}
