// FrmLock (Cloud POS): the lock screen the sale screens open when their idle timer fires
// (019 FrmMainFood/FrmMainMilkTea, 043, 055, 064 FrmMain family). Written from its callers,
// after the Food lock screen of 070: the current operator unlocks it with the login password
// (the same check as the login); FrmLockClose is called back on unlock.
using System;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmLock : FrmBase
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
            lblOper.Text = "操作员：" + SysPara.operId + " " + SysPara.operName;
            txtPwd.Focus();
        }

        private void txtPwd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) btnUnLock_Click(sender, e);
        }

        private void btnUnLock_Click(object sender, EventArgs e)
        {
            UserInfo loginInfo = new UserInfo();
            loginInfo.iSoftid = SysPara.softid;
            loginInfo.sUserId = SysPara.operId;
            loginInfo.sUserPwd = txtPwd.Text;
            loginInfo.sIsfast = "0";
            LoginUserResult result = new BizSysOper().Login(loginInfo);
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
