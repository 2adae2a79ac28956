/*
 * Holds the main POS form's static state, which every FrmMain instance shares: the sell mode, the
 * ticket item list, a lock-screen time counter, a cached authorized operator Id and several lock
 * objects, plus a wrapper that calls SetActivate.
 */
#region Using

using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

using MILELOR.Cloud.Service;
using MILELOR.Utility;
using MILELOR.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pay;
using ZXing;
using ZXing.QrCode;
using ZXing.Common;
using MILELOR.Cloud.POS.Transfer;

#endregion

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// 售卖方式
        /// </summary>
        public static SellWay sellWay = SellWay.Normal;  
        /// <summary>
        /// 商品票据集合
        /// </summary>
        public static List<UserItem> listUserItem = new List<UserItem>();
        /// <summary>
        /// 锁屏时间计算
        /// </summary>
        public static int lockTime = 0;

        /// <summary>
        /// 授权员工Id缓存
        /// </summary>
        public static string AuthOperId = string.Empty;

        /// <summary>
        /// Because this object is static, locking on it makes callers wait on each other across
        /// every FrmMain instance, not just within one form.
        /// </summary>
        public static object objAddItem = new object();

        public static object objCode = new object(); //增加锁 2017-05-14    
        /// <summary>
        /// Static, so one flag is shared by all instances; it starts false.
        /// </summary>
        static bool IsKeyBoardHook = false;
        private static object lockPay = new object();
        public static object obShowAd = new object();
        private static object obj = new object();

        /// <summary>
        /// Calls SetActivate with no added steps.
        /// </summary>
        private void DoSetActivate()
        {
            SetActivate();
        }

    }
}
