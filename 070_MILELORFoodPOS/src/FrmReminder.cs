using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 催菜：列出本桌已下单的菜品，勾选要催的菜品后记入催菜流水(pos_reminder_flow)，
    /// 并把催过的菜品交回购物车标记为已催。
    /// </summary>
    public partial class FrmReminder : MILELOR.Food.POS.Base.FormBase
    {
        public delegate void RefreshReminder(List<ItemInfo> listitem);
        /// <summary>
        /// 催菜成功后刷新购物车
        /// </summary>
        public RefreshReminder _RefreshReminder;

        private bi_deskroom_statusParam deskInfo = null;
        private List<UserItemFood> saleLst = null;
        private BizSaleReminder bizReminder = new BizSaleReminder();

        public FrmReminder(bi_deskroom_statusParam deskInfo, List<UserItemFood> saleLst)
        {
            InitializeComponent();
            this.deskInfo = deskInfo;
            this.saleLst = saleLst ?? new List<UserItemFood>();
        }

        private void FrmReminder_Load(object sender, EventArgs e)
        {
            lblTitle.Text = "催菜  " + deskInfo.dr_name;
            foreach (UserItemFood item in saleLst)
            {
                int index = dgvItem.Rows.Add(false, item.itemInfo.item_name, item.item_size, item.item_qty.ToString("0.##"));
                dgvItem.Rows[index].Tag = item;
            }
        }

        private void btnAll_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvItem.Rows)
                row.Cells["colCheck"].Value = true;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            dgvItem.EndEdit();
            List<ItemInfo> items = new List<ItemInfo>();
            foreach (DataGridViewRow row in dgvItem.Rows)
            {
                if (!Convert.ToBoolean(row.Cells["colCheck"].Value)) continue;
                UserItemFood item = (UserItemFood)row.Tag;
                items.Add(new ItemInfo
                {
                    itemId = item.itemInfo.item_id,
                    // 套菜明细按子序号记，其它按序号记(与购物车刷新时的比对一致)
                    sheetSort = item.ChildSort > 99999 ? item.ChildSort : item.Sort,
                    itemSize = item.item_size,
                    itemName = item.itemInfo.item_name,
                    sub_qty = item.item_qty
                });
            }
            if (items.Count == 0)
            {
                MessageBoxEx.Show("请选择要催的菜品");
                return;
            }
            pos_reminder_flowParam param = new pos_reminder_flowParam();
            param.sheet_no = deskInfo.sheet_no;
            param.dr_no = deskInfo.dr_no;
            param.sect_no = deskInfo.sect_no;
            param.oper_type = "催菜";
            param.itemIds = items;
            BizResult result = bizReminder.AddReminder(param);
            if (!result.bResult)
            {
                MessageBoxEx.Show("催菜失败：" + result.errMsg);
                return;
            }
            if (_RefreshReminder != null) _RefreshReminder(items);
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
