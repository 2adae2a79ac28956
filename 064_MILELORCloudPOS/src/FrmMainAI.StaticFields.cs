/*
 * Holds static state shared by every instance of the main form, a quick-order loader, and a struct
 * for the Win32 last-input query. Because the fields are static, a new form instance keeps the
 * selling mode, item list, counter and lock objects left by an earlier one.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainAI : FrmBase
    {
        #region 变量
        /// <summary>
        /// Starts in quick product selection until other code changes it.
        /// </summary>
        public static SellWay sellWay = SellWay.QuickSelectProduct;
        //规格面板原先选商品列表
        public static List<UserItem> listUserItem = new List<UserItem>();
        /// <summary>
        /// Starts at zero.
        /// </summary>
        public static int lockTime = 0;//计时
        public static string AuthOperId = string.Empty;
        static bool IsKeyBoardHook = false;
        public static object objAddItem = new object();
        public static object objCode = new object();
        static object lockPay = new object();
        public static object obShowAd = new object();
        static object obj = new object();

        #endregion

        #region 加载快速下单界面
        /// <summary>
        /// Loading the quick-order view does nothing beyond calling SetActivate.
        /// </summary>
        private void LoadQuickOrder()
        {
            SetActivate();
        }
        #endregion

        #region 上次输入信息
        /// <summary>
        /// Both fields marshal as 32-bit unsigned values in the layout of Win32 LASTINPUTINFO. The
        /// Win32 call expects cbSize to be set to the struct's size first.
        /// </summary>
        public struct LASTINPUTINFO
        {
            [MarshalAs(UnmanagedType.U4)]
            public int cbSize;
            [MarshalAs(UnmanagedType.U4)]
            public uint dwTime;
        }
        #endregion
    }
}
