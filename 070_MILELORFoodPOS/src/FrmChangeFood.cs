/*
 * Lets the user pick replacement dishes for an order line. Load binds the choices into pnlItemInfo
 * from param, which the caller sets first; confirm stamps each checked UserItemFood with the
 * original line's ids, raises GetChangeItem with its quantity and sale price, then closes.
 */
using System;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;

using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    public partial class FrmChangeFood : MILELOR.Food.POS.Base.FormBase
    {
        /// <summary>
        /// Read on load and again on confirm, so it must be set before the form is shown.
        /// </summary>
        public ChangeParam param = null;
        BizItemDetail itemDetail = new BizItemDetail();

        public FrmChangeFood()
        {
            InitializeComponent();
        }
        #region 事件
        //选取换菜
        public event Action<bi_itemParam, decimal, decimal> GetChangeItem; //获取换菜目标 菜品，数量
        #endregion
        private void FrmChangeFood_Load(object sender, EventArgs e)
        {
            itemDetail.BindChangeFood(pnlItemInfo, param);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            foreach (Control c in pnlItemInfo.Controls)
            {
                if (c is UserItemFood)
                {
                    if ((c as UserItemFood).Checked == true)
                    {
                        // This is the control's own itemInfo, so the id and flag writes below
                        // change it in place.
                        bi_itemParam item = (c as UserItemFood).itemInfo;
                        decimal itemQty = (c as UserItemFood).itemInfo.item_qty;
                        decimal Amount = Utils.ToDecimal((c as UserItemFood).itemInfo.sale_prc);

                        item.child_id = param.ChildId;
                        item.main_id = param.ItemId;
                        if (!(c as UserItemFood).itemInfo.isPrimary && (c as UserItemFood).itemInfo.child_id > 0)
                        {
                            item.itemcs_flag = "1";
                            item.add_pri = "1";
                        }
                        else
                        {
                            item.itemcs_flag = "0";
                        }

                        // Raised once per checked item.
                        GetChangeItem(item, itemQty, Amount);
                    }
                }
            }
            this.Close();
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
