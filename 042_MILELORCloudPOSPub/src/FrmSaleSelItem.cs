using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 选择商品：检索到多个商品时列出（编码、条码、名称、售价），确定后 iSelItemId 为所选商品在传入集合中的序号，
    /// DialogResult 为 OK。
    /// </summary>
    public partial class FrmSaleSelItem : FrmBaseNew
    {
        /// <summary>
        /// 所选商品在集合中的序号，未选时为 -1
        /// </summary>
        public int iSelItemId { get; private set; } = -1;

        public FrmSaleSelItem(List<bi_item> item_Infos)
        {
            InitializeComponent();
            this.Text = "选择商品";
            if (item_Infos != null)
            {
                foreach (bi_item item in item_Infos)
                {
                    this.dgvItem.Rows.Add(item.item_subno, item.item_barcode, item.item_name, item.sale_prc.ToString("0.00"));
                }
            }
        }

        private void dgvItem_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0) this.SelectRow(e.RowIndex);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.KeyEnter();
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void KeyEnter()
        {
            if (this.dgvItem.CurrentRow != null)
                this.SelectRow(this.dgvItem.CurrentRow.Index);
        }

        private void SelectRow(int index)
        {
            this.iSelItemId = index;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
