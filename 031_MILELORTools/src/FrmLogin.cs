using System;
using System.Windows.Forms;
using MILELOR.Cloud.POS;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;
using MILELOR.Utility;

namespace MILELOR.Tools
{
    /// <summary>
    /// 登录 (the form Program opens when the tool is started without a call name): the operator
    /// logs in through BizSysOper, then the barcode print screen opens for that operator.
    /// </summary>
    public class FrmLogin : Form
    {
        private TextBox txtUser;
        private TextBox txtPwd;
        private Button btnLogin;
        private Button btnCancel;

        public FrmLogin()
        {
            Text = "登录";
            Width = 300;
            Height = 170;
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3 };
            txtUser = new TextBox { Width = 160 };
            txtPwd = new TextBox { Width = 160, UseSystemPasswordChar = true };
            btnLogin = new Button { Text = "登录" };
            btnCancel = new Button { Text = "退出" };
            layout.Controls.Add(new Label { Text = "用户", AutoSize = true }, 0, 0);
            layout.Controls.Add(txtUser, 1, 0);
            layout.Controls.Add(new Label { Text = "密码", AutoSize = true }, 0, 1);
            layout.Controls.Add(txtPwd, 1, 1);
            layout.Controls.Add(btnLogin, 0, 2);
            layout.Controls.Add(btnCancel, 1, 2);
            Controls.Add(layout);
            AcceptButton = btnLogin;
            CancelButton = btnCancel;
            btnLogin.Click += btnLogin_Click;
            btnCancel.Click += (s, e) => Close();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                var user = new UserInfo { sUserId = txtUser.Text.Trim(), sUserPwd = txtPwd.Text };
                LoginUserResult result = new BizSysOper().Login(user);
                if (!result.bResult)
                {
                    MessageBoxEx.Show(result.errMsg, "", false);
                    return;
                }
                string key = HashEncode.GetKey(result.softid.ToString(), result.operid, result.sBranch_no);
                Hide();
                using (var frm = new FrmPrintbarCode(result.softid, result.operid, result.sBranch_no, SysPara.posTrade, key))
                {
                    frm.ShowDialog();
                }
                Close();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), ex);
            }
        }
    }
}
