using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Food
{
    /// <summary>
    /// 餐饮版界面公用函数: the stock and quantity checks of the food sale screens FrmMainFood and
    /// FrmMainMilkTea, over the food editions' common ones (Pub.FrmCommonFood), as each edition has its
    /// own (055, 064, 075).
    /// </summary>
    public class FrmCommon : Pub.FrmCommonFood
    {
        /// <summary>
        /// 当前某种菜品累计数量 (small units) on FrmMainFood's sale lines
        /// </summary>
        public static decimal GetItemQty(UserItemFood uItem)
        {
            return GetItemQty(uItem, FrmMainFood.listUserItemFood);
        }

        /// <summary>
        /// 当前某种菜品累计数量 (small units) on FrmMainMilkTea's sale lines
        /// </summary>
        public static decimal GetItemQtyMilkTea(UserItemFood uItem)
        {
            return GetItemQty(uItem, FrmMainMilkTea.listUserItemFood);
        }
    }
}
