/*
 * Holds process-wide state for the main POS form: a keyboard-hook flag, a shared list of UserItem
 * entries, several lock objects and a counter. Being static, they are shared by every FrmMain2
 * instance. The file also declares a native input-time struct and a salesperson record.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.DBUtility;
using System.Data.SqlClient;
using System.Net.Sockets;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pub;
using System.Runtime.InteropServices;
using WindowsInput;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : MILELOR.Cloud.POS.Pub.FrmBase
    {
        #region 按键精灵

        /// <summary>
        /// 是否已经开启全局键盘钩子 
        /// </summary>
        private static bool IsKeyBoardHook = false;

        /// <summary>
        /// 激活窗体
        /// </summary>
        private void ActivateSelf()
        {
            this.SetActivate();//激活窗体
        }

        #endregion

        /// <summary>
        /// The two 32-bit unsigned fields match the layout of the Win32 LASTINPUTINFO structure,
        /// whose cbSize must hold the struct's size before it is passed to native code.
        /// </summary>
        public struct LASTINPUTINFO
        {
            [MarshalAs(UnmanagedType.U4)]
            public int cbSize;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 dwTime;
        } 

        /// <summary>
        /// Created empty when the class loads and kept for the life of the process.
        /// </summary>
        public static List<UserItem> listUserItem = new List<UserItem>();

        /// <summary>
        /// Each lock is a separate object, so code locking on one never waits on code locking on
        /// another.
        /// </summary>
        public static object objAddItem = new object();

        public static object objCode = new object();

        private static object lockPay = new object();

        public static object obShowAd = new object();

        private static int lockTime = 0;

        private static object obj = new object();


    }


    /// <summary>
    /// 导购员信息
    /// </summary>
    public class SaleManInfo
    {
        public string SaleManNo { get; set; }

        public string SaleManName { get; set; }

        public SaleManInfo() { }

        /// <summary>
        /// Only the name goes through Utils.ToStringEx; the number is stored as given. The
        /// parameterless constructor leaves both properties null.
        /// </summary>
        public SaleManInfo(string saleManNo, string saleManName)
        {
            this.SaleManNo = saleManNo;
            this.SaleManName = MILELOR.Utility.Utils.ToStringEx(saleManName, false);
        }
    }
}
