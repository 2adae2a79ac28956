/*
 * Holds static state shared by every FrmMain instance: a default sale channel, a user item list,
 * an operator id that starts empty, and lock objects.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        public static SellWay sellWay = SellWay.饿了么;
        public static List<UserItem> listUserItem = new List<UserItem>();
        public static string AuthOperId = string.Empty;

        public static object objAddItem = new object();//加品锁
        public static object objCode = new object();//扫码锁
        /// <summary>
        /// Unlike the other locks, this one is private, so only FrmMain code can lock on it.
        /// </summary>
        static object lockPay = new object();//收银锁
        public static object obShowAd = new object();//广告id锁

    }
}
