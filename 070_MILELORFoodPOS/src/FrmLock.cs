using System;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 锁屏：当前操作员输入登录密码解锁(与登录相同的校验)，解锁后回调 FrmLockClose。
    /// </summary>
    public partial class FrmLock : MILELOR.Food.POS.Base.FormBase
    {
        /// <summary>
        /// 解锁后回调
        /// </summary>
        public Action FrmLockClose;

        public FrmLock()
        {
            InitializeComponent();
        }

        private void FrmLock_Load(object sender, EventArgs e)
        {
            lblTitle.Text = "锁屏";
            btnClose.Visible = false;
            lblOper.Text = "操作员：" + SysParam.operId + " " + SysParam.operName;
            txtPwd.Focus();
        }

        private void txtPwd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) btnUnLock_Click(sender, e);
        }

        private void btnUnLock_Click(object sender, EventArgs e)
        {
            LoginUserParam param = new LoginUserParam();
            param.iSoftid = SysParam.softId;
            param.sBranch_no = SysParam.BranchNo;
            param.sUserId = SysParam.operId;
            param.sUserPwd = txtPwd.Text;
            param.sIsfast = "0";
            LoginUserResult result = new BizSysOper().Login(param);
            if (!result.bResult)
            {
                lblTip.Text = "密码错误：" + result.errMsg;
                txtPwd.SelectAll();
                return;
            }
            this.DialogResult = DialogResult.OK;
            if (FrmLockClose != null) FrmLockClose();
        }
    }
}
