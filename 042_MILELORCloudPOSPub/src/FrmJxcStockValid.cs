using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 选择库存效期 (042 FrmBuyOutbound): lists the stock batches of one item in one branch (valid
    /// and production dates, from BizStock.SelectStockValidDate) and hands back the chosen one's
    /// dates with DialogResult.OK.
    /// </summary>
    public partial class FrmJxcStockValid : FrmBase
    {
        private int itemId;
        private string branchNo;

        /// <summary>
        /// 有效日期
        /// </summary>
        public string Valid_Date { get; private set; }

        /// <summary>
        /// 生产日期
        /// </summary>
        public string Birth_Date { get; private set; }

        public FrmJxcStockValid(int item_id, string branch_no)
        {
            this.itemId = item_id;
            this.branchNo = branch_no;
            this.InitializeComponent();
        }

        private void FrmJxcStockValid_Load(object sender, EventArgs e)
        {
            try
            {
                List<jxc_stock_valid> lst = new BizStock().SelectStockValidDate(this.branchNo, new List<string> { this.itemId.ToString() });
                foreach (var v in lst)
                {
                    this.dgvValid.Rows.Add(v.valid_date, v.birth_date);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.dgvValid.CurrentRow == null)
            {
                return;
            }
            this.Valid_Date = this.dgvValid.CurrentRow.Cells[0].Value.ToStringEx();
            this.Birth_Date = this.dgvValid.CurrentRow.Cells[1].Value.ToStringEx();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void dgvValid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                this.btnOK_Click(sender, e);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void KeyEsc()
        {
            this.Close();
        }
    }
}
