using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay.CMBC;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 餐饮版界面公用函数: the stock and quantity checks of the food sale screens FrmMainFood and
    /// FrmMainMilkTea, over the Cloud screens' common ones, which the food editions (019, 043) share;
    /// each edition's FrmCommon adds what reads its own sale screens' lines.
    /// </summary>
    public class FrmCommonFood : FrmCommon
    {
        /// <summary>
        /// 民生银行接口初始化结果: set by the sale screen's bank start-up, read by its pay.
        /// </summary>
        public static BwCMBCResult StaBwCmbcInit;

        /// <summary>
        /// 检查库存 (the sale screens pass the form last)
        /// </summary>
        public static bool CheckItemQty(bi_item item, decimal qty, SellWay sellWay, Form frm)
        {
            return CheckItemQty(frm, item, qty, sellWay);
        }

        /// <summary>
        /// 检查菜品数量 (a changed dish or the part of a set at its new quantity)
        /// </summary>
        public static bool CheckQty(bi_item item, decimal qty, SellWay sellWay)
        {
            return CheckItemQty(null, item, qty, sellWay);
        }

        public static bool CheckQty(UserItemFood uItem, decimal qty, SellWay sellWay)
        {
            return CheckQty(uItem.itemInfo, qty, sellWay);
        }

        /// <summary>
        /// 修改数量: lowering it needs A0; the line takes the quantity (negative on a return) and
        /// its amount at its price.
        /// </summary>
        public static bool ChangQty(UserItemFood uItem, decimal qty, SellWay sellWay)
        {
            try
            {
                if (qty < uItem.item_qty && !AuthOper.Authorized("A0"))
                {
                    return false;
                }
                if (!CheckQty(uItem, qty, sellWay))
                {
                    return false;
                }
                if (sellWay == SellWay.ReturnGds) qty = -Math.Abs(qty);
                uItem.item_qty = qty;
                uItem.sale_amt = uItem.sale_prc * qty;
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCommonFood), ex);
                return false;
            }
        }

        /// <summary>
        /// 检查库存: the server's stock of the dish must cover qty (in small units).
        /// </summary>
        public static bool CheckStockQty(bi_item item, decimal qty, Form frm)
        {
            Result rs = new BizStock().GetSerStockNum(Utils.ToStringEx(item.item_id));
            if (!rs.bResult)
            {
                MessageBoxEx.Show(frm, "获取库存失败", "", false);
                return false;
            }
            if (Utils.ToDecimal(rs.oResult) < qty)
            {
                MessageBoxEx.Show(frm, item.item_name + "商品库存不足", "", false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 当前某种菜品累计数量 (small units) on the given sale lines
        /// </summary>
        protected static decimal GetItemQty(UserItemFood uItem, List<UserItemFood> lines)
        {
            decimal qty = 0;
            foreach (UserItemFood ui in lines)
            {
                if (ui.itemInfo.item_id == uItem.itemInfo.item_id)
                {
                    qty += ui.unit_type == "B" ? Math.Abs(ui.item_qty) * ui.itemInfo.unit_factor : Math.Abs(ui.item_qty);
                }
            }
            return qty;
        }
    }
}
