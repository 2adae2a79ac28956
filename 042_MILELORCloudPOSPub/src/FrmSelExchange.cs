using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 功能描述：礼品查询
    /// Written for FrmSoreExchange (Ctrl+F): lists the gifts on offer; choosing one raises GetItemId
    /// with its item_id, and the caller moves its grid to that gift.
    /// </summary>
    public partial class FrmSelExchange : FrmBaseNew
    {
        public event Action<int> GetItemId;

        public FrmSelExchange(List<pos_gift> gifts)
        {
            InitializeComponent();
            if (gifts == null) return;
            foreach (pos_gift g in gifts)
            {
                int idx = dgvGift.Rows.Add();
                dgvGift.Rows[idx].Cells["colItemId"].Value = g.item_id;
                dgvGift.Rows[idx].Cells["colItemName"].Value = g.item_name;
                dgvGift.Rows[idx].Cells["colNum"].Value = g.num;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (dgvGift.SelectedRows.Count <= 0) return;
            GetItemId?.Invoke(dgvGift.SelectedRows[0].Cells["colItemId"].Value.ToIntEx());
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dgvGift_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                btnOk_Click(sender, e);
        }
    }
}
