/*
 * Keeps the taste list of the first chosen food item and pushes changes to the shopping cart. The
 * list-based constructor keeps the first item and the cart. btnTaste_Click opens a FrmTaste
 * dialog, and its ResultTasteInfo event is handled by trlTaste_ResultTasteInfo, which replaces the
 * item's tastes and forwards them to the cart. AddTaste and DelTaste edit the list directly. The
 * Panel constructor sets neither item nor cart, so the click, add and delete methods then do
 * nothing.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Food.POS
{
    public class FrmMainTasteEx
    {
        Panel pnlSaleDetail = null;

        UserItemFood uFood = null;

        UCtrlShoppingCart uCtrlShoppingCart = null;

        public FrmMainTasteEx(List<UserItemFood> uFoodLst, UCtrlShoppingCart uCtrlShoppingCart)
        {
            if (uFoodLst != null && uFoodLst.Count > 0)
            {
                // Only the first item is used; a null or empty list leaves uFood null, which turns
                // the other methods into no-ops.
                uFood = uFoodLst[0];
            }
            this.uCtrlShoppingCart = uCtrlShoppingCart;
        }

        public FrmMainTasteEx(Panel pnlSaleDetail)
        {
            this.pnlSaleDetail = pnlSaleDetail;
        }
        /// <summary>
        /// 点击口味按钮
        /// </summary>
        public void btnTaste_Click()
        {
            bool ctrOp = false;
            List<bi_tasteParam> tasteInfos = null;
            int item_id = -1;
            try
            {
                if (uFood != null)
                {
                    tasteInfos = uFood.tasteInfos;
                    item_id = uFood.itemInfo.item_id;
                    ctrOp = true;
                }
                if (ctrOp)
                {
                    FrmTaste frm = new FrmTaste(tasteInfos, item_id);
                    frm.ResultTasteInfo += trlTaste_ResultTasteInfo;
                    // ShowDialog blocks, so the form is disposed only after the user closes it.
                    frm.ShowDialog();
                    frm.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmMainTasteEx), ex);
            }
        }

        public void trlTaste_ResultTasteInfo(List<bi_tasteParam> list, int item_id)
        {
            this.uFood.tasteInfos = list;
            int order = this.uFood.Order;
            // The cart finds non-primary items flagged "1" by ChildSort and all other items by
            // Order.
            if (uFood.itemInfo.itemcs_flag == "1" && !uFood.itemInfo.isPrimary)//子菜
            {
                order = this.uFood.ChildSort;
            }
            uCtrlShoppingCart.SetTaste(list, order, item_id);
        }

        internal void AddTaste(bi_tasteParam tasteInfo)
        {
            if (uFood != null)
            {
                if (uFood.tasteInfos == null)
                    uFood.tasteInfos = new List<bi_tasteParam>();
                // Only new items are edited, and a taste whose name is already in the list is
                // ignored, so adding the same name twice stores it once.
                if (uFood.isNew)
                {
                    for (int i = 0; i < uFood.tasteInfos.Count; i++)
                    {
                        if (tasteInfo.taste_name == uFood.tasteInfos[i].taste_name)
                            return;
                    }
                    uFood.tasteInfos.Add(tasteInfo);
                    uFood.Refresh();
                    if (uFood.itemInfo.itemcs_flag == "1" && !uFood.itemInfo.isPrimary)//子菜
                    {
                        uCtrlShoppingCart.SetTaste(uFood.tasteInfos, uFood.ChildSort, uFood.itemInfo.item_id);
                    }
                    else
                    {
                        uCtrlShoppingCart.SetTaste(uFood.tasteInfos, uFood.Order, uFood.itemInfo.item_id);
                    }
                }
            }
        }


        internal void DelTaste()
        {
            if (uFood != null && uFood.isNew)
            {
                if (uFood.tasteInfos != null && uFood.tasteInfos.Count > 0)
                {
                    // Removes the most recently added taste and refreshes the item, but unlike
                    // AddTaste does not call SetTaste on the cart.
                    uFood.tasteInfos.RemoveAt(uFood.tasteInfos.Count - 1);
                    uFood.Refresh();
                }
            }
        }
    }
}
