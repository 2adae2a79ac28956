using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Food
{
    public partial class FrmMainMilkTea : Form
    {
        public static List<UserItemFood> listUserItemFood = new List<UserItemFood>();

        // 买单方式
        public static SellWay sellWay = SellWay.马来西亚SST消费税;

        private static bool isShowItemPic = false;

        /// <summary>
        /// Shared lock for showing ads, so only one thread shows an ad at a time.
        /// </summary>
        public static object obShowAd = new object();

#region WIN32 API Structs

        public struct LASTINPUTINFO
        {
            /// <summary>
            /// cbSize must be set to the struct's size, 8 bytes here, before the struct is passed
            /// to GetLastInputInfo, or the call fails.
            /// </summary>
            [MarshalAs(UnmanagedType.U4)] public int cbSize;

            /// <summary>
            /// dwTime is a tick count in milliseconds, so idle time is Environment.TickCount minus
            /// dwTime.
            /// </summary>
            [MarshalAs(UnmanagedType.U4)] public UInt32 dwTime;
        }

#endregion
    }
}
