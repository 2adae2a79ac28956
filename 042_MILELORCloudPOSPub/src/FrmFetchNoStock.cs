// FrmFetchNoStock (Cloud POS): the dishes or items of a held sale that the stock no longer covers,
// shown when the sale is taken back (019 FrmMainFood/FrmMainMilkTea, 043, 055, 064 FrmMain
// family). Written from its callers: each line shows the quantity held and the stock found; 加入
// hands the chosen line back to the sale screen (AddItemMain) all the same; OK ends the taking back
// (the caller then deletes the held sale), Cancel keeps the held sale.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmFetchNoStock : FrmBase
    {
        /// <summary>按原数量加入销售</summary>
        public event Action<pos_bi_item> AddItemMain;

        private List<pos_bi_item> listItem;
        private DataGridView dgvItem;
        private Bntex btnAdd;
        private Bntex btnOk;
        private Bntex btnCancel;

        public FrmFetchNoStock(List<pos_bi_item> listItem)
        {
            this.listItem = listItem;
            Label lblTitle = new Label() { Text = "以下商品库存不足", Location = new Point(10, 10), Size = new Size(480, 24) };
            dgvItem = new DataGridView() { Location = new Point(10, 40), Size = new Size(480, 240), ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
            dgvItem.Columns.Add("item_name", "商品名称");
            dgvItem.Columns.Add("item_qty", "数量");
            dgvItem.Columns.Add("stock_qty", "库存");
            foreach (pos_bi_item item in listItem)
            {
                dgvItem.Rows.Add(item.item_name, item.item_qty.ToString("0.00"), item.stock_qty.ToString("0.00"));
            }
            btnAdd = new Bntex() { Name = "btnAdd", ButtonText = "加入", Location = new Point(10, 290), Size = new Size(100, 40) };
            btnOk = new Bntex() { Name = "btnOk", ButtonText = "确定", Location = new Point(280, 290), Size = new Size(100, 40) };
            btnCancel = new Bntex() { Name = "btnCancel", ButtonText = "取消", Location = new Point(390, 290), Size = new Size(100, 40) };
            btnAdd.Click += new EventHandler(btnAdd_Click);
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.AddRange(new Control[] { lblTitle, dgvItem, btnAdd, btnOk, btnCancel });
            this.ClientSize = new Size(500, 340);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "FrmFetchNoStock";
            this.Text = "库存不足";
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (dgvItem.CurrentRow == null) return;
            int index = dgvItem.CurrentRow.Index;
            if (AddItemMain != null) AddItemMain(listItem[index]);
            listItem.RemoveAt(index);
            dgvItem.Rows.RemoveAt(index);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            KeyEsc();
        }

        protected override void KeyEsc()
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
