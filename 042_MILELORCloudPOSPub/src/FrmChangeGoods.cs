// FrmChangeGoods (Cloud POS): 换购, the exchange the sale screens open (064 FrmMain family and
// FrmMoreControll, 055, 003) with the current sheet number and salesman. Written from its callers:
// the cashier finds an earlier sale of this shop by its receipt number and ticks the lines the
// customer brings back; OK hands them back in changeItem as the lines of the exchange's return
// sheet ("C" + the sale's sheet number, which the pay screen saves: negative quantities and
// amounts, the caller's salesman), with their amount in totalAmt, the receipt in orgSheetNo and its
// member in OrgOrderVipNo.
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
    public class FrmChangeGoods : FrmBase
    {
        /// <summary>换购退回的商品明细</summary>
        public List<pos_detail> changeItem = new List<pos_detail>();
        /// <summary>换购退回金额</summary>
        public decimal totalAmt = 0;
        /// <summary>原小票号</summary>
        public string orgSheetNo = string.Empty;
        /// <summary>原小票的会员号</summary>
        public string OrgOrderVipNo = string.Empty;

        private string sheetNo;
        private string saleMan;
        private BizSale bizSale = new BizSale();
        private pos_master master;
        private List<pos_detail> details = new List<pos_detail>();
        private TextBox txtSheetNo;
        private DataGridView dgvDetail;
        private Bntex btnQuery;
        private Bntex btnOk;
        private Bntex btnCancel;

        public FrmChangeGoods(string sheetNo, string saleMan)
        {
            this.sheetNo = sheetNo;
            this.saleMan = saleMan;
            Label lblSheet = new Label() { Text = "原小票号", Location = new Point(10, 14), Size = new Size(70, 24) };
            txtSheetNo = new TextBox() { Location = new Point(85, 12), Size = new Size(285, 24) };
            txtSheetNo.KeyDown += new KeyEventHandler(txtSheetNo_KeyDown);
            btnQuery = new Bntex() { Name = "btnQuery", ButtonText = "查询", Location = new Point(380, 8), Size = new Size(110, 32) };
            btnQuery.Click += new EventHandler(btnQuery_Click);
            dgvDetail = new DataGridView() { Location = new Point(10, 48), Size = new Size(480, 232), AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            dgvDetail.Columns.Add(new DataGridViewCheckBoxColumn() { Name = "chk", HeaderText = "换购", Width = 50 });
            dgvDetail.Columns.Add("item_name", "商品");
            dgvDetail.Columns.Add("sub_qty", "数量");
            dgvDetail.Columns.Add("real_prc", "单价");
            dgvDetail.Columns.Add("real_amt", "金额");
            for (int i = 1; i < dgvDetail.Columns.Count; i++) dgvDetail.Columns[i].ReadOnly = true;
            btnOk = new Bntex() { Name = "btnOk", ButtonText = "确定", Location = new Point(280, 290), Size = new Size(100, 40) };
            btnCancel = new Bntex() { Name = "btnCancel", ButtonText = "取消", Location = new Point(390, 290), Size = new Size(100, 40) };
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.AddRange(new Control[] { lblSheet, txtSheetNo, btnQuery, dgvDetail, btnOk, btnCancel });
            this.ClientSize = new Size(500, 340);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "FrmChangeGoods";
            this.Text = "换购";
        }

        private void txtSheetNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) btnQuery_Click(sender, e);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            string key = txtSheetNo.Text.Trim();
            if (key == string.Empty)
            {
                MessageBoxEx.Show(this, "请输入原小票号！");
                return;
            }
            try
            {
                dgvDetail.Rows.Clear();
                master = null;
                details = new List<pos_detail>();
                // Only a sale of this shop that is not yet returned can be exchanged.
                List<pos_master> masters = bizSale.MasterQuery(new pos_masterParam() { sheet_no = key, sheet_type = ((int)Model.Static.SheetType.Sales).ToString(), ret_flag = "0", branch_no = SysPara.BranchNo });
                if (masters.Count == 0)
                {
                    MessageBoxEx.Show(this, "未找到该小票或已退货！");
                    return;
                }
                master = masters[0];
                details = bizSale.DetailQuery(new pos_detailParam() { sheet_no = master.sheet_no });
                foreach (pos_detail d in details)
                {
                    dgvDetail.Rows.Add(true, d.item_name, Utils.ToDecimal(d.sub_qty), Utils.ToDecimal(d.real_prc).ToString("0.00"), Utils.ToDecimal(d.real_amt).ToString("0.00"));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmChangeGoods), ex);
                MessageBoxEx.Show(this, "查询失败：" + ex.Message);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            dgvDetail.EndEdit();
            List<pos_detail> chosen = new List<pos_detail>();
            decimal amt = 0;
            for (int i = 0; i < dgvDetail.Rows.Count; i++)
            {
                if (!Convert.ToBoolean(dgvDetail.Rows[i].Cells["chk"].Value)) continue;
                pos_detail d = Utils.CopyValue<pos_detail, pos_detail>(details[i]);
                d.sheet_no = "C" + sheetNo;
                d.sheet_sort = chosen.Count + 1;
                d.sale_man = saleMan;
                d.sub_qty = -Math.Abs(Utils.ToDecimal(d.sub_qty));
                d.org_amt = -Math.Abs(Utils.ToDecimal(d.org_amt));
                d.real_amt = -Math.Abs(Utils.ToDecimal(d.real_amt));
                amt += Math.Abs(Utils.ToDecimal(d.real_amt));
                chosen.Add(d);
            }
            if (master == null || chosen.Count == 0)
            {
                MessageBoxEx.Show(this, "请选择要换购的商品！");
                return;
            }
            changeItem = chosen;
            totalAmt = amt;
            orgSheetNo = master.sheet_no;
            OrgOrderVipNo = master.vip_no;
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
