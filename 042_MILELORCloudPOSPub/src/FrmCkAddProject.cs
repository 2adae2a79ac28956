using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 功能描述：次卡/套卡/付款方式/营业员选择
    /// Written for FrmCKRefund and FrmTKAdd. InitLoad fills the list for the CKEnum the form was
    /// made with. For a card type, set card or pay way, _selectValue is the chosen code (the
    /// caller puts it into its combo's SelectedValue); for a salesperson, _selectValue is the
    /// name and _selectID the oper_id.
    /// </summary>
    public partial class FrmCkAddProject : FrmBaseNew
    {
        private CKEnum ckEnum;

        public string _selectValue = string.Empty;
        public string _selectID = string.Empty;

        public FrmCkAddProject(CKEnum _ckEnum)
        {
            InitializeComponent();
            ckEnum = _ckEnum;
            this.Text = JsonHelp.GetDescription(_ckEnum);
        }

        /// <summary>
        /// 次卡类型
        /// </summary>
        public void InitLoad(List<vip_cktypeResult> list)
        {
            foreach (vip_cktypeResult item in list)
                AddRow(item.ck_type, item.ck_name);
        }

        /// <summary>
        /// 套卡
        /// </summary>
        public void InitLoad(List<vip_tkResult> list)
        {
            foreach (vip_tkResult item in list)
                AddRow(item.tk_no, item.tk_name);
        }

        /// <summary>
        /// 付款方式
        /// </summary>
        public void InitLoad(List<sys_code> list)
        {
            foreach (sys_code item in list)
                AddRow(item.code_no, item.code_value);
        }

        /// <summary>
        /// 营业员: isAll false lists the salespersons of the branch, true every operator.
        /// </summary>
        public void InitLoad(bool isAll)
        {
            try
            {
                BizSysOper bizOper = new BizSysOper();
                UserInfo userInfo = new UserInfo
                {
                    iSoftid = SysPara.softid,
                    sBranch_no = SysPara.BranchNo,
                    pageIndex = 1,
                    pageSize = int.MaxValue
                };
                DataTable dt = isAll ? bizOper.GetAllLst(userInfo) : bizOper.GetSaleManLst(userInfo);
                if (dt == null) return;
                foreach (DataRow dr in dt.Rows)
                    AddRow(Utils.ToStringEx(dr["oper_id"], false), Utils.ToStringEx(dr["oper_name"], false));
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void AddRow(string id, string name)
        {
            int idx = dgvProject.Rows.Add();
            dgvProject.Rows[idx].Cells["colID"].Value = id;
            dgvProject.Rows[idx].Cells["colName"].Value = name;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (dgvProject.SelectedRows.Count <= 0) return;
            DataGridViewRow row = dgvProject.SelectedRows[0];
            _selectID = row.Cells["colID"].Value.ToStringEx();
            if (ckEnum == CKEnum.TJ || ckEnum == CKEnum.Server)
                _selectValue = row.Cells["colName"].Value.ToStringEx();
            else
                _selectValue = _selectID;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dgvProject_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                btnOk_Click(sender, e);
        }

        private void FrmCkAddProject_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnOk_Click(sender, e);
        }
    }
}
