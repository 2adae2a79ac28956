using System;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 修改会员密码: the new password is typed twice and saved to the member server
    /// (会员修改明文密码); on OK newpwd/newpwd2 hold it for the member screen, and the member's
    /// vip_pass its stored form (HashEncode.DePwd), as the password screens compare it. Written from its
    /// callers (FrmVipInfo, FrmVipInfoNew); no part held it.
    /// </summary>
    public partial class FrmModifyVipPwd : FrmBase
    {
        private vip_infoResult vipInfo;

        /// <summary>
        /// 新密码
        /// </summary>
        public string newpwd = string.Empty;

        /// <summary>
        /// 确认密码
        /// </summary>
        public string newpwd2 = string.Empty;

        public FrmModifyVipPwd(vip_infoResult _vipInfo)
        {
            vipInfo = _vipInfo;
            InitializeComponent();
            lblVipNo.Text = "会员编号：" + vipInfo.vip_no;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtNewPwd.Text != txtNewPwd2.Text)
                {
                    MessageBoxEx.Show(this, "两次输入的密码不一致！", "", false);
                    txtNewPwd2.SelectAll();
                    txtNewPwd2.Focus();
                    return;
                }
                Result result = new BizVipInfo().UpdateVipPwd(vipInfo.vip_no, txtNewPwd.Text);
                if (result == null || !result.bResult)
                {
                    MessageBoxEx.Show(this, "修改会员密码失败！", result?.errMsg, false);
                    return;
                }
                BizLog.AddLog(new pos_log { oper_type = Utils.ToStringEx((int)LogType.VipInfoEdit), oper_txt = "修改会员密码:会员号 " + vipInfo.vip_no });
                vipInfo.vip_pass = HashEncode.DePwd(txtNewPwd.Text);
                newpwd = txtNewPwd.Text;
                newpwd2 = txtNewPwd2.Text;
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmModifyVipPwd), ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        protected override void KeyEsc()
        {
            btnCancel_Click(null, null);
        }
    }
}
