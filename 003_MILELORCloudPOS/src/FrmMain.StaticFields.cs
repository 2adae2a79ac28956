/*
 * Keeps static state shared by every FrmMain instance: the current sale mode, the logged-in users,
 * the screen auto-lock time, the authorized operator id, and lock objects for adding items,
 * scanning, payment and ads. It also declares a struct laid out for Win32 interop.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Device.Pay;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Tools;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        #region 常量参数

        /// <summary>
        /// 销售模式
        /// </summary>
        public static SellWay sellWay = SellWay.SaleSwitchMode;

        /// <summary>
        /// 登录用户
        /// </summary>
        public static List<ControlEx.UserItem> listUserItem = new List<ControlEx.UserItem>();

        /// <summary>
        /// 屏幕自动锁定时间
        /// </summary>
        public static int lockTime = 0;

        /// <summary>
        /// 授权操作员
        /// </summary>
        public static string AuthOperId = string.Empty;

        /// <summary>
        /// 全局添加商品锁
        /// </summary>
        public static object objAddItem = new object();

        /// <summary>
        /// 全局扫码锁
        /// </summary>
        public static object objCode = new object();

        /// <summary>
        /// 全局支付锁
        /// </summary>
        private static object lockPay = new object();

        public static Object obShowAd = new object();

        /// <summary>
        /// Sequential layout keeps the fields in declared order, matching the native structure:
        /// 4-byte cbSize, then 4-byte dwTime, 8 bytes in total.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct LASTINPUTINFO
        {
            /// <summary>
            /// Win32 requires cbSize to be set to the structure's size (8) before the struct is
            /// passed.
            /// </summary>
            [MarshalAs(UnmanagedType.U4)]
            public Int32 cbSize;
            /// <summary>
            /// A millisecond tick count; as an unsigned 32-bit value it wraps after about 49.7
            /// days.
            /// </summary>
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 dwTime;
        }

        #endregion
    }
}
