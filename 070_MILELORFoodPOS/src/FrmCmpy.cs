using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 挂账单位设置：挂账单位(bi_cmpy_master)的新增、修改、删除，以及各单位可挂账人(bi_cmpy_detail，经 FrmCmpyDetail 编辑)。
    /// </summary>
    public partial class FrmCmpy : MILELOR.Food.POS.Base.FormBase
    {
        private BizCmpy bizCmpy = new BizCmpy();
        private bi_cmpy_master cmpy = null;
        private List<bi_cmpy_detail> details = new List<bi_cmpy_detail>();

        public FrmCmpy()
        {
            InitializeComponent();
        }

        private void FrmCmpy_Load(object sender, EventArgs e)
        {
            lblTitle.Text = "挂账单位";
            BindCmpy();
        }

        private void BindCmpy()
        {
            dgvCmpy.Rows.Clear();
            PageQueryResult<bi_cmpy_master> result = bizCmpy.GetCmpyMaster(SysParam.softId, string.Empty);
            // The server answers the rows and their count (iPageSize) and sets no bResult, as BizCmpy.BindCmpyCtrl reads it.
            if (result.iPageSize <= 0) return;
            foreach (bi_cmpy_master item in result.LstResult)
            {
                int index = dgvCmpy.Rows.Add(item.cmpy_no, item.cmpy_name, item.cmpy_tel, Utils.ToDecimal(item.cmpy_max).ToString("0.00"), Utils.ToDecimal(item.cmpy_debt).ToString("0.00"));
                dgvCmpy.Rows[index].Tag = item;
            }
        }

        private void dgvCmpy_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            cmpy = (bi_cmpy_master)dgvCmpy.Rows[e.RowIndex].Tag;
            txtNo.Text = cmpy.cmpy_no;
            txtName.Text = cmpy.cmpy_name;
            txtTel.Text = cmpy.cmpy_tel;
            txtAddr.Text = cmpy.cmpy_addr;
            txtMax.Text = Utils.ToDecimal(cmpy.cmpy_max).ToString("0.00");
            txtMemo.Text = cmpy.cmpy_memo;
            txtNo.ReadOnly = true;
            details = new List<bi_cmpy_detail>();
            PageQueryResult<bi_cmpy_detail> result = bizCmpy.GetDetailCmpy(SysParam.softId, cmpy.cmpy_no);
            if (result.iPageSize > 0) details = result.LstResult;
            BindDetail();
        }

        private void BindDetail()
        {
            dgvDetail.Rows.Clear();
            foreach (bi_cmpy_detail item in details)
            {
                int index = dgvDetail.Rows.Add(item.cus_man, item.cus_tel, item.m_memo);
                dgvDetail.Rows[index].Tag = item;
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            cmpy = null;
            txtNo.Text = txtName.Text = txtTel.Text = txtAddr.Text = txtMax.Text = txtMemo.Text = string.Empty;
            txtNo.ReadOnly = false;
            details = new List<bi_cmpy_detail>();
            BindDetail();
            txtNo.Focus();
        }

        private void btnAddDetail_Click(object sender, EventArgs e)
        {
            FrmCmpyDetail frm = new FrmCmpyDetail(null);
            frm.ResultDetail += new Action<bi_cmpy_detail, bool>(frm_ResultDetail);
            frm.ShowDialog();
        }

        private void btnEditDetail_Click(object sender, EventArgs e)
        {
            if (dgvDetail.SelectedRows.Count <= 0) return;
            bi_cmpy_detail old = (bi_cmpy_detail)dgvDetail.SelectedRows[0].Tag;
            FrmCmpyDetail frm = new FrmCmpyDetail(old);
            frm.ResultDetail += new Action<bi_cmpy_detail, bool>((model, isEdit) =>
            {
                details[details.IndexOf(old)] = model;
                BindDetail();
            });
            frm.ShowDialog();
        }

        private void frm_ResultDetail(bi_cmpy_detail model, bool isEdit)
        {
            details.Add(model);
            BindDetail();
        }

        private void btnDelDetail_Click(object sender, EventArgs e)
        {
            if (dgvDetail.SelectedRows.Count <= 0) return;
            details.Remove((bi_cmpy_detail)dgvDetail.SelectedRows[0].Tag);
            BindDetail();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtNo.Text) || string.IsNullOrWhiteSpace(txtName.Text))
            {
                MessageBoxEx.Show("请输入单位编号和名称");
                return;
            }
            bool isNew = cmpy == null;
            bi_cmpy_master param = isNew ? new bi_cmpy_master() : cmpy;
            param.softid = SysParam.softId;
            param.cmpy_no = txtNo.Text.Trim();
            param.cmpy_name = txtName.Text.Trim();
            param.cmpy_tel = txtTel.Text.Trim();
            param.cmpy_addr = txtAddr.Text.Trim();
            param.cmpy_max = Utils.ToDecimal(txtMax.Text.Trim());
            param.cmpy_memo = txtMemo.Text.Trim();
            for (int i = 0; i < details.Count; i++)
            {
                details[i].softid = SysParam.softId;
                details[i].cmpy_no = param.cmpy_no;
                details[i].sheet_sort = i + 1;
            }
            param.details = details;
            BizResult result = isNew ? bizCmpy.Insert(param) : bizCmpy.Update(param);
            if (!result.bResult)
            {
                MessageBoxEx.Show("保存失败：" + result.errMsg);
                return;
            }
            MessageBoxEx.Show("保存成功");
            BindCmpy();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (cmpy == null) return;
            if (MessageBoxEx.ShowQuestion("确定删除挂账单位[" + cmpy.cmpy_name + "]吗？") != DialogResult.OK) return;
            BizResult result = bizCmpy.DeleteCmpy(cmpy);
            if (!result.bResult)
            {
                MessageBoxEx.Show("删除失败：" + result.errMsg);
                return;
            }
            btnNew_Click(sender, e);
            BindCmpy();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
