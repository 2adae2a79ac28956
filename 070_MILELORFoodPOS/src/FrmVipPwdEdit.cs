/*
 * Lets a user change the password of the member whose number is given to the constructor. The OK
 * handler checks that the new and confirmation entries are non-blank and identical, then passes
 * the old password, new password and member number to BizVipInfo.UpdatePwd. On success the form
 * closes; on failure it shows the returned error message and stays open.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Service;
using System;
using System.Windows.Forms;

namespace MILELOR.Food.POS
{
    public partial class FrmVipPwdEdit : MILELOR.Food.POS.Base.FormBase
    {
        string vipNo = "";
        BizVipInfo biz = new BizVipInfo();
        public FrmVipPwdEdit(string _vipNo)
        {
            InitializeComponent();
            vipNo = _vipNo;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {

            if (string.IsNullOrWhiteSpace(txtNewPwd.Text))
            {
                MessageBoxEx.Show("请输入新密码");
                return;
            }
            if (string.IsNullOrWhiteSpace(txtEnterPwd.Text))
            {
                MessageBoxEx.Show("请再次确定密码");
                return;
            }
            // The comparison is exact and untrimmed, so "abc " and "abc" count as different.
            if (!txtNewPwd.Text.Equals(txtEnterPwd.Text))
            {
                MessageBoxEx.Show("两次密码输入不一致");
                return;
            }
            // The old password is sent as typed, even when empty.
            var result = biz.UpdatePwd(txtOldPwd.Text, txtNewPwd.Text, vipNo);
            if (result.bResult)
            {
                MessageBoxEx.Show("修改密码成功");
                this.Close();
            }
            else
            {
                MessageBoxEx.Show(result.errMsg);
            }
           
        }


        private void btnCloseFrm_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmEditPwd_Load(object sender, EventArgs e)
        {
            txtOldPwd.Focus();
        }
    }
}
