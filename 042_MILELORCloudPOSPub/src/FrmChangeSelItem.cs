using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 选择换购商品: lists the items of the same price found for an exchange
    /// (FrmVipStorOutChangeGoods); OK hands the index of the chosen one in the list back in
    /// iSelItemId.
    /// </summary>
    public partial class FrmChangeSelItem : FrmBaseNew
    {
        private List<bi_item> listItems;

        /// <summary>
        /// 选中商品在列表中的下标
        /// </summary>
        public int iSelItemId = 0;

        public FrmChangeSelItem(List<bi_item> items)
        {
            InitializeComponent();
            listItems = items ?? new List<bi_item>();
            foreach (bi_item item in listItems)
            {
                int index = dgvItems.Rows.Add();
                dgvItems.Rows[index].Cells["colSubno"].Value = item.item_subno;
                dgvItems.Rows[index].Cells["colName"].Value = item.item_name;
                dgvItems.Rows[index].Cells["colBarcode"].Value = item.item_barcode;
                dgvItems.Rows[index].Cells["colPrice"].Value = item.sale_prc;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (dgvItems.CurrentRow == null)
            {
                MessageBoxEx.Show(this, "请选择一个商品！");
                return;
            }
            iSelItemId = dgvItems.CurrentRow.Index;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void dgvItems_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            btnOk_Click(sender, e);
        }
    }
}
