// FrmClothStockQuery (Cloud POS): 服装库存查询, the stock by colour and size that the sale screens
// open from their menu (064 FrmMain family and FrmMoreControll, 003 FrmMain). Written from its
// callers and 036 BizStock.GetSerStockFZNew: the cashier searches the shop's stock on the server
// by a code or name (or lists all of it) and sees each item's colour/size rows with their stock.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmClothStockQuery : FrmBase
    {
        private BizStock bizStock = new BizStock();
        private TextBox txtKey;
        private CheckBox chkAll;
        private DataGridView dgvStock;
        private Bntex btnQuery;
        private Bntex btnClose;

        public FrmClothStockQuery()
        {
            txtKey = new TextBox() { Location = new Point(10, 12), Size = new Size(300, 24) };
            txtKey.KeyDown += new KeyEventHandler(txtKey_KeyDown);
            chkAll = new CheckBox() { Text = "全部", Location = new Point(320, 12), Size = new Size(60, 24) };
            btnQuery = new Bntex() { Name = "btnQuery", ButtonText = "查询", Location = new Point(390, 8), Size = new Size(100, 32) };
            btnQuery.Click += new EventHandler(btnQuery_Click);
            dgvStock = new DataGridView() { Location = new Point(10, 48), Size = new Size(580, 300), ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            dgvStock.Columns.Add("item_subno", "货号");
            dgvStock.Columns.Add("item_name", "商品");
            dgvStock.Columns.Add("color_name", "颜色");
            dgvStock.Columns.Add("cm_name", "尺码");
            dgvStock.Columns.Add("stock_qty", "库存");
            dgvStock.Columns.Add("sale_prc", "售价");
            btnClose = new Bntex() { Name = "btnClose", ButtonText = "关闭", Location = new Point(490, 358), Size = new Size(100, 40) };
            btnClose.Click += new EventHandler(btnClose_Click);
            this.Controls.AddRange(new Control[] { txtKey, chkAll, btnQuery, dgvStock, btnClose });
            this.ClientSize = new Size(600, 408);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FrmClothStockQuery";
            this.Text = "服装库存查询";
        }

        private void txtKey_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) btnQuery_Click(sender, e);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            if (txtKey.Text.Trim() == string.Empty && !chkAll.Checked)
            {
                MessageBoxEx.Show(this, "请输入商品编码或名称！");
                return;
            }
            dgvStock.Rows.Clear();
            List<jxc_stockmoreResult> list = bizStock.GetSerStockFZNew(SysPara.StockNo, txtKey.Text.Trim(), chkAll.Checked);
            foreach (jxc_stockmoreResult s in list)
            {
                dgvStock.Rows.Add(s.item_subno, s.item_name, s.color_name, s.cm_name, s.stock_qty, s.sale_prc.ToString("0.00"));
            }
            if (list.Count == 0) MessageBoxEx.Show(this, "没有查到库存！");
        }

        private void btnClose_Click(object sender, EventArgs e)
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
