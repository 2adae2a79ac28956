// FrmItemInfo (Cloud POS): 商品档案, the item lookup the sale screens open from their menu (019
// FrmMainFood/FrmMainMilkTea, 043, 003, 055, 064 FrmMain family). Written from its callers (the
// food editions'): the cashier searches by code or name and picks items; OK hands their codes back
// through SelectItem1 (with no price and qtype 1, an exact search), and the sale screen adds them.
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
    public class FrmItemInfo : FrmBase
    {
        /// <summary>选中的商品编码，价格，查询方式(1精确)</summary>
        public event Action<List<string>, decimal, int> SelectItem1;

        /// <summary>选中的商品 as 064's sale screens search it (SechItem): one exact search per code</summary>
        public event Action<bi_itemparam, decimal, bool, bool, bool, bool, bool> SelectItem;

        private BizItemInfo bizItemInfo = new BizItemInfo();
        private TextBox txtKey;
        private DataGridView dgvItem;
        private Bntex btnQuery;
        private Bntex btnOk;
        private Bntex btnCancel;

        public FrmItemInfo()
        {
            txtKey = new TextBox() { Location = new Point(10, 12), Size = new Size(360, 24) };
            txtKey.KeyDown += new KeyEventHandler(txtKey_KeyDown);
            btnQuery = new Bntex() { Name = "btnQuery", ButtonText = "查询", Location = new Point(390, 6), Size = new Size(100, 36) };
            dgvItem = new DataGridView() { Location = new Point(10, 50), Size = new Size(480, 230), ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = true };
            dgvItem.Columns.Add("item_subno", "编码");
            dgvItem.Columns.Add("item_name", "名称");
            dgvItem.Columns.Add("unit_no", "单位");
            dgvItem.Columns.Add("sale_prc", "售价");
            btnOk = new Bntex() { Name = "btnOk", ButtonText = "确定", Location = new Point(280, 290), Size = new Size(100, 40) };
            btnCancel = new Bntex() { Name = "btnCancel", ButtonText = "取消", Location = new Point(390, 290), Size = new Size(100, 40) };
            btnQuery.Click += new EventHandler(btnQuery_Click);
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.AddRange(new Control[] { txtKey, btnQuery, dgvItem, btnOk, btnCancel });
            this.ClientSize = new Size(500, 340);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "FrmItemInfo";
            this.Text = "商品档案";
        }

        private void txtKey_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) btnQuery_Click(sender, e);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            dgvItem.Rows.Clear();
            List<bi_item> items = bizItemInfo.GetItemInfoList(new bi_itemparam() { softid = SysPara.softid, sechkey = txtKey.Text.Trim(), pageIndex = 1, pageSize = 100 });
            foreach (bi_item item in items)
            {
                dgvItem.Rows.Add(item.item_subno, item.item_name, item.unit_no, item.sale_prc.ToString("0.00"));
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            List<string> codes = new List<string>();
            foreach (DataGridViewRow row in dgvItem.SelectedRows)
            {
                codes.Add(Utils.ToStringEx(row.Cells["item_subno"].Value));
            }
            if (codes.Count == 0)
            {
                MessageBoxEx.Show("请选择商品");
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
            if (SelectItem1 != null) SelectItem1(codes, 0, 1);
            if (SelectItem != null)
            {
                foreach (string code in codes)
                    SelectItem(new bi_itemparam() { sechkey = code, queryType = QueryType.Precise }, 0, false, false, false, false, false);
            }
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
