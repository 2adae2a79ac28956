/*
 * Shows the stock batches of one item in one stock location and lets the user pick one.
 * LoadPCNoList fills the grid from BizStock. It hides rows with no stock unless the checkbox is
 * on, and that choice is kept in setupSet.setupOpSet.IsShowStockPC and saved whenever the form
 * closes. On confirm, the chosen row is copied into pcNo, birthDate and validDate, and the form
 * returns OK, so callers should read those fields only after an OK result.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmSelPCNo : FrmBaseNew
    {
        private string stock_no;
        private int item_id;
        private int iPCFlow = 1;
        public string pcNo = string.Empty;
        public string birthDate = string.Empty;
        public string validDate = string.Empty;

        public FrmSelPCNo(string stock_no,int item_id)
        {
            InitializeComponent();

            this.stock_no = stock_no;
            this.item_id = item_id;
        }

        void FrmSelPCNo_Load(object sender, EventArgs e)
        {
            if (setupSet.setupOpSet == null)
            {
                setupSet.setupOpSet = new MILELOR.Cloud.POS.Model.SetupOpSet();
            }

            dgvPCNo.Columns["cStockQty"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvPCNo.Columns["cValidDate"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            chkIsShowStock.Checked = setupSet.setupOpSet.IsShowStockPC;

            LoadPCNoList();
        }

        void LoadPCNoList()
        {
            // Numbering restarts at 1 on every reload and counts only shown rows. With stock 5, 0
            // and 2 and the checkbox off, the rows are numbered 1 and 2.
            iPCFlow = 1;

            BizStock bll = new BizStock();
            List<jxc_stockmoreResult> dt = bll.GetSerStockFZ(stock_no, item_id);

            // On a null or empty result, the grid keeps whatever rows it already had.
            if (dt == null) return;

            if (!dt.Any()) return;

            dgvPCNo.Rows.Clear();
            foreach (var item in dt)
            {
                decimal decStockQty = item.stock_qty.ToDecimal();

                if (!chkIsShowStock.Checked)
                {
                    if (decStockQty <= 0)
                    {
                        continue;
                    }
                }

                dgvPCNo.Rows.Add();
                dgvPCNo["cFlowId", dgvPCNo.Rows.Count - 1].Value = iPCFlow.ToStringEx();
                dgvPCNo["cPCNo", dgvPCNo.Rows.Count - 1].Value = item.pc_no;
                if (decStockQty <= 0)
                {
                    dgvPCNo.Rows[dgvPCNo.Rows.Count - 1].Cells["cStockQty"].Style.ForeColor = Color.Red;
                }
                // "0.####" trims trailing zeros, so 2.5000 shows as "2.5" and 3 as "3".
                dgvPCNo["cStockQty", dgvPCNo.Rows.Count - 1].Value = decStockQty.ToString("0.####");
                // cBirthDate is a hidden column, but btnSure_Click still reads its value.
                dgvPCNo["cBirthDate", dgvPCNo.Rows.Count - 1].Value = Convert.ToDateTime(item.birth_date.ToDateTime()).ToString("yyyy-MM-dd");
                dgvPCNo["cValidDate", dgvPCNo.Rows.Count - 1].Value = Convert.ToDateTime(item.valid_date.ToDateTime()).ToString("yyyy-MM-dd");

                iPCFlow++;
            }
        }

        void btnSure_Click(object sender, EventArgs e)
        {
            if (dgvPCNo == null) return;

            if (dgvPCNo.SelectedRows.Count <= 0) return;

            pcNo = dgvPCNo["cPCNo", dgvPCNo.SelectedRows[0].Index].Value.ToStringEx();
            birthDate = dgvPCNo["cBirthDate", dgvPCNo.SelectedRows[0].Index].Value.ToStringEx();
            validDate = dgvPCNo["cValidDate", dgvPCNo.SelectedRows[0].Index].Value.ToStringEx();

            DateTime? dtValidDate = validDate.ToDateTime();

            // MinValue skips dates that could not be read. Only the date parts are compared, so a
            // batch that expires today is not treated as expired.
            if (dtValidDate != null && dtValidDate.Value != DateTime.MinValue && dtValidDate.Value.Date < DateTime.Now.Date)
            {
                // The default button is No. Answering No leaves DialogResult unset, so the form
                // stays open.
                if (MessageBoxEx.Show(this, "批号[" + pcNo + "]的商品已经过期，是否继续销售？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    DialogResult = DialogResult.OK;
                }
            }
            else
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }

            
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //键盘事件
        private void FrmSelPCNo_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape: //退出
                    btnCancel_Click(sender, e);
                    break;
                case Keys.Enter:
                    btnSure_Click(sender, e);
                    break;
                case Keys.F3:
                    // Setting Checked also raises CheckedChanged, which runs the same two steps.
                    chkIsShowStock.Checked = !chkIsShowStock.Checked;
                    setupSet.setupOpSet.IsShowStockPC = chkIsShowStock.Checked;
                    LoadPCNoList();
                    break;
            }
        }

        void chkIsShowStock_CheckedChanged(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsShowStockPC = chkIsShowStock.Checked;
            LoadPCNoList();
        }

        private void FrmSelPCNo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including Cancel, so the checkbox choice is kept either way.
            setupSet.Save();
        }

        private void FrmSelPCNo_Shown(object sender, EventArgs e)
        {
            dgvPCNo.Focus();
        }
    }
}
