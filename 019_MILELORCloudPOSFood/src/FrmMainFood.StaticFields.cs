/*
 * Static state shared by every FrmMainFood instance and all its partial files: the item control
 * list, the ad lock, the default order mode and the item-picture flag.
 */
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using System.Drawing.Imaging;

namespace MILELOR.Cloud.POS.Food
{
    public partial class FrmMainFood : Form
    {
        //商品控件列表
        public static List<UserItemFood> listUserItemFood = new List<UserItemFood>();

        /// <summary>
        /// Static, so code that locks on it waits on the same lock in every form instance.
        /// </summary>
        public static object obShowAd = new object();//广告锁

        //记录点单的方式
        public static SellWay sellWay = SellWay.W11;//11

        //标记是否显示商品图片
        private static bool isShowItemPic = false;
    }
}
