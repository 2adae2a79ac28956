using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;

namespace MILELOR.Food.POS.StockManager
{
    /// <summary>
    /// 选择门店：列出商户的全部门店，确定后 m_Param 为所选门店
    /// </summary>
    public class FrmBranchQuery : FormBase
    {
        private DataGridView dgvBranch;
        private ButtonEx btnEnter;
        private ButtonEx btnEsc;
        private List<bi_branchParam> lstBranch = new List<bi_branchParam>();

        /// <summary>
        /// 所选门店
        /// </summary>
        public bi_branchParam m_Param = null;

        public FrmBranchQuery()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            dgvBranch = new DataGridView();
            btnEnter = new ButtonEx();
            btnEsc = new ButtonEx();
            SuspendLayout();
            lblTitle.Text = "选择门店";
            dgvBranch.AllowUserToAddRows = false;
            dgvBranch.AllowUserToDeleteRows = false;
            dgvBranch.ReadOnly = true;
            dgvBranch.RowHeadersVisible = false;
            dgvBranch.MultiSelect = false;
            dgvBranch.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvBranch.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvBranch.Location = new Point(12, 56);
            dgvBranch.Size = new Size(456, 260);
            dgvBranch.Columns.Add("branch_no", "门店编号");
            dgvBranch.Columns.Add("branch_name", "门店名称");
            dgvBranch.CellDoubleClick += new DataGridViewCellEventHandler(dgvBranch_CellDoubleClick);
            btnEnter.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnEnter.ButtonText = "确定";
            btnEnter.Location = new Point(140, 328);
            btnEnter.Size = new Size(88, 43);
            btnEnter.Click += new EventHandler(btnEnter_Click);
            btnEsc.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnEsc.ButtonText = "取消";
            btnEsc.Location = new Point(252, 328);
            btnEsc.Size = new Size(88, 43);
            btnEsc.Click += new EventHandler(btnEsc_Click);
            ClientSize = new Size(480, 384);
            Controls.Add(dgvBranch);
            Controls.Add(btnEnter);
            Controls.Add(btnEsc);
            Name = "FrmBranchQuery";
            Load += new EventHandler(FrmBranchQuery_Load);
            ResumeLayout(false);
        }

        private void FrmBranchQuery_Load(object sender, EventArgs e)
        {
            PageQueryResult<bi_branchParam> result = new BizBranch().GetBranchInfo(true);
            if (!result.bResult)
            {
                MessageBoxEx.Show(result.errMsg);
                return;
            }
            if (result.LstResult != null) lstBranch = result.LstResult;
            foreach (bi_branchParam branch in lstBranch)
            {
                dgvBranch.Rows.Add(branch.branch_no, branch.branch_name);
            }
        }

        private void dgvBranch_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0) btnEnter_Click(sender, e);
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            if (dgvBranch.CurrentRow == null) return;
            m_Param = lstBranch[dgvBranch.CurrentRow.Index];
            DialogResult = DialogResult.OK;
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
