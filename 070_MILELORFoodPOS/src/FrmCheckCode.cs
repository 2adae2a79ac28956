using System;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 结账码：生成结账码后显示给客人(可关闭)；结账时若该单已有结账码，须输入相同的结账码才能继续结账(不可关闭)。
    /// </summary>
    public partial class FrmCheckCode : MILELOR.Food.POS.Base.FormBase
    {
        private pos_checkParam posCheck = null;
        private bi_deskroom_statusParam deskInfo = null;
        private bool canClose = true;

        public FrmCheckCode(pos_checkParam posCheck, bi_deskroom_statusParam deskInfo, bool canClose)
        {
            InitializeComponent();
            this.posCheck = posCheck;
            this.deskInfo = deskInfo;
            this.canClose = canClose;
        }

        private void FrmCheckCode_Load(object sender, EventArgs e)
        {
            lblTitle.Text = "结账码";
            lblDesk.Text = "桌台：" + (deskInfo == null ? "" : deskInfo.dr_name) + "    单号：" + posCheck.sheet_no;
            if (canClose)
            {
                lblCode.Text = posCheck.checkcode;
                lblInput.Visible = txtCode.Visible = false;
                btnCancel.Visible = false;
            }
            else
            {
                // 不可关闭：须输入结账码核对
                btnClose.Visible = false;
                lblCode.Text = "请输入结账码";
                txtCode.Focus();
            }
        }

        private void txtCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) btnOk_Click(sender, e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!canClose && txtCode.Text.Trim() != Utils.ToStringEx(posCheck.checkcode))
            {
                MessageBoxEx.Show("结账码不正确！");
                txtCode.SelectAll();
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
