using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Tools.Model;

namespace MILELOR.Tools
{
    /// <summary>
    /// Lets the user pick one of several goods found for the same code (units or branch prices);
    /// iSelItemId is the index of the chosen entry in the list handed in. Written from its callers.
    /// </summary>
    public class FrmSelItem : Form
    {
        public int iSelItemId { get; set; }

        private DataGridView dgvItem;

        public FrmSelItem(List<bi_item> items)
        {
            this.Text = "选择商品";
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new System.Drawing.Size(600, 320);

            dgvItem = new DataGridView
            {
                Dock = DockStyle.Top,
                Height = 260,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                MultiSelect = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            dgvItem.Columns.Add("item_subno", "货号");
            dgvItem.Columns.Add("item_name", "品名");
            dgvItem.Columns.Add("item_barcode", "条码");
            dgvItem.Columns.Add("item_size", "规格");
            dgvItem.Columns.Add("unit_no", "单位");
            dgvItem.Columns.Add("sale_prc", "零售价");
            dgvItem.Columns.Add("vip_prc", "会员价");
            foreach (bi_item item in items)
            {
                dgvItem.Rows.Add(item.item_subno, item.item_name, item.item_barcode, item.item_size,
                    item.unit_no, item.sale_prc.ToString("0.00"), item.vip_prc.ToString("0.00"));
            }
            dgvItem.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) SelectRow(); };

            Button btnOk = new Button { Text = "确定", Left = 400, Top = 275, Width = 80 };
            Button btnCancel = new Button { Text = "取消", Left = 500, Top = 275, Width = 80, DialogResult = DialogResult.Cancel };
            btnOk.Click += (s, e) => SelectRow();
            this.Controls.AddRange(new Control[] { dgvItem, btnOk, btnCancel });
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
        }

        private void SelectRow()
        {
            if (dgvItem.CurrentRow == null) return;
            iSelItemId = dgvItem.CurrentRow.Index;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
