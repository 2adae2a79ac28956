using System;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 会员密码验证: the cashier types the member's password; OK only when it matches the member's
    /// stored one handed in (vip_pass, which holds HashEncode.DePwd of the password, as 036
    /// BizVipInfo.Pay compares it), or the member has none (the member screens ask it before using a
    /// member). Written from its callers (FrmVipInfo, FrmVipInfoNew); no part held it.
    /// </summary>
    public partial class FrmVipPwd : FrmBase
    {
        private string vipPwd;

        public FrmVipPwd(string _vipPwd)
        {
            vipPwd = _vipPwd ?? string.Empty;
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (vipPwd != string.Empty && HashEncode.DePwd(txtPwd.Text) != vipPwd)
            {
                MessageBoxEx.Show(this, "会员密码错误！", "", false);
                txtPwd.SelectAll();
                txtPwd.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void txtPwd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) btnOk_Click(sender, e);
        }

        protected override void KeyEsc()
        {
            btnCancel_Click(null, null);
        }
    }
}
