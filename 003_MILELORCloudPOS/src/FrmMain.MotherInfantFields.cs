/*
 * Keeps static state shared by every FrmMain instance and partial part: the selling mode, a user
 * item list, lock time, an authorizing operator id, a Win32 input-info struct and lock objects.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Tools;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Pay;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using System.Runtime.InteropServices;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;



namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// Starts as mother_infant.
        /// </summary>
        public static SellWay sellWay = SellWay.mother_infant;
        public static List<UserItem> listUserItem = new List<UserItem>();        

        //收银台锁定时间
        public static int lockTime = 0;

        public static string AuthOperId = string.Empty;

        /// <summary>
        /// Sequential layout keeps the field order matching the Win32 LASTINPUTINFO struct, and
        /// cbSize must hold its byte size before a call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct LASTINPUTINFO
        {
            [MarshalAs(UnmanagedType.U4)]
            public int cbSize;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 dwTime;
        }
        
        #region 添加Item

        /// <summary>
        /// 添加项
        /// </summary>
        public static object objAddItem = new object();

        /// <summary>
        /// 以下是有关扫描锁定
        /// </summary>
        public static object objCode = new object();

        public static object obShowAd = new object();
        /// <summary>
        /// Private, unlike the other lock objects, so only FrmMain code can lock on it.
        /// </summary>
        private static object lockPay = new object();

        #endregion
    }
}
