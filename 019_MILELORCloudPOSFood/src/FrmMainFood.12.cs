using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Common;
using MILELOR.Cloud.POS.Print;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Query;
using System.Drawing.Imaging;
using Com.Pay;

namespace MILELOR.Cloud.POS.Food
{
    public partial class FrmMainFood : Form
    {
        //商品控件列表
        public static List<UserItemFood> listUserItemFood = new List<UserItemFood>();

        /// <summary>
        /// Lock object shared across the form so only one advert display runs at a time.
        /// </summary>
        public static object obShowAd = new object();//广告锁

        //记录点单的方式
        public static SellWay sellWay = SellWay.W11;//11

        //标记是否显示商品图片
        private static bool isShowItemPic = false;

        /// <summary>
        /// Layout must match the Win32 LASTINPUTINFO structure; cbSize has to be set to the
        /// struct's size before the call, and dwTime holds the tick count of the last input.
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
