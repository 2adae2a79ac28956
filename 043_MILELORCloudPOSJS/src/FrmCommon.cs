using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.JS
{
    /// <summary>
    /// 餐饮版界面公用函数 (043): the stock and quantity checks of the food sale screens FrmMainFood
    /// and FrmMainMilkTea, over the food editions' common ones (Pub.FrmCommonFood), as each edition has its own (019, 055,
    /// 064, 075); written as 019's, over this edition's sale lines.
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

        /// <summary>
        /// 特殊商品: the quantity of the dish in small units on FrmMainFood's sale lines, set meals
        /// and lines whose total was changed left out (as 003's for its sale lines).
        /// </summary>
        public static decimal GetMoreQty(UserItemFood uItem)
        {
            decimal qty = 0;
            foreach (UserItemFood u in FrmMainFood.listUserItemFood)
            {
                if (u.itemInfo.itemcs_flag == "1") continue;
                if (u.itemInfo.item_id == uItem.itemInfo.item_id && u.unit_type == "A" && !u.IsChangeTotalPrice)
                {
                    qty += Math.Abs(u.item_qty);
                }
            }
            return qty;
        }
    }
}
