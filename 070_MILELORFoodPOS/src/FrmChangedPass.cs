using System;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 修改密码：当前操作员输入旧密码和两次新密码，经 BizSysOper.ChangedPass 修改。
    /// </summary>
    public partial class FrmChangedPass : MILELOR.Food.POS.Base.FormBase
    {
        public FrmChangedPass()
        {
            InitializeComponent();
        }

        private void FrmChangedPass_Load(object sender, EventArgs e)
        {
            lblTitle.Text = "修改密码";
            lblOper.Text = "操作员：" + SysParam.operId + " " + SysParam.operName;
            txtOldPwd.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (txtNewPwd.Text != txtNewPwd2.Text)
            {
                MessageBoxEx.Show("两次输入的新密码不一致");
                return;
            }
            BizResult result = new BizSysOper().ChangedPass(txtOldPwd.Text, txtNewPwd.Text);
            if (!result.bResult)
            {
                MessageBoxEx.Show("修改密码失败：" + result.errMsg);
                return;
            }
            MessageBoxEx.Show("修改密码成功");
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
