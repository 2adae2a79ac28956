/*
 * Holds static state that every instance of this form shares: a list of user items, a dialog flag,
 * two lock objects, and a struct laid out for native interop.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Utility;
using System.Runtime.InteropServices;
namespace MILELOR.Cloud.POS.SelfCash
{
    public partial class FrmMainSelfCash : FrmBase
    {
        public static List<UserItem> listUserItem = new List<UserItem>();

        public static bool isShowDialog = true;

        /// <summary>
        /// Private, so only code in this class can lock on it.
        /// </summary>
        private static object lockPay = new object();

        /// <summary>
        /// Public, so code outside the form can also lock on it.
        /// </summary>
        public static object objAddItem = new object();

        public struct LASTINPUTINFO
        {
            /// <summary>
            /// U4 marshals each field as a 4-byte unsigned integer, so the native layout is 8
            /// bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.U4)]
            public int cbSize;

            [MarshalAs(UnmanagedType.U4)]
            public uint dwTime;
        }
    }
}
