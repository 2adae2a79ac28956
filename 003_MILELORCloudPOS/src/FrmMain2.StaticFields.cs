/*
 * Holds static state for the main form: a list of user items, several lock objects, a counter
 * starting at zero and a native interop struct; each field is shared by every FrmMain2 instance.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using MILELOR.Cloud.POS.WinForm.Resources;
using MILELOR.Cloud.POS.WinForm.Pub;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using System.Media;
using MILELOR.Common.ODMPrint;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub.Tools;
using MILELOR.Cloud.POS.Device.Printer;
using MILELOR.Cloud.POS.Pay.Chinapay;
using System.Diagnostics.Contracts;
using MILELOR.Cloud.POS.Pay.OrangesCard;
using MILELOR.Cloud.POS.WinForm;
using MILELOR.Cloud.POS.WinForm.Pay;
using MILELOR.Cloud.POS.Device.BillInsuranceMode;
using MILELOR.Cloud.POS.Model.Other;
using MILELOR.Cloud.POS.WinForm.Device;
using MILELOR.Cloud.POS.WinForm.Transfer;
using MILELOR.Common.PosOutLayou;
using MILELOR.Cloud.POS.WinForm.Device.BillInsuranceMode;
using MILELOR.Cloud.POS.Pay.Model;
namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        /// <summary>
        /// Created at type load, so it is never null, and its contents outlive any single form.
        /// </summary>
        public static List<UserItem> listUserItem = new List<UserItem>();
        public static object objAddItem = new object();
        public static object objCode = new object();
        /// <summary>
        /// Private, unlike the other lock objects, so only this class can lock on it.
        /// </summary>
        private static object lockPay = new object();
        public static object obShowAd = new object();
        private static int lockTime = 0;

        /// <summary>
        /// Matches the Win32 LASTINPUTINFO layout; cbSize must be set to the struct's size before
        /// the native call, and dwTime receives the tick count of the last input.
        /// </summary>
        public struct LASTINPUTINFO
        {
            [MarshalAs(UnmanagedType.U4)]
            public int cbSize;
            [MarshalAs(UnmanagedType.U4)]
            public uint dwTime;
        }
    }
}
