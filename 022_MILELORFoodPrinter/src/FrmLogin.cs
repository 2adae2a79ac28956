using System;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.Printer
{
    /// <summary>
    /// 云端登录: the cloud-mode start form, written from its caller (Program) and LoginController,
    /// which checks the company id, operator and password; a passed login opens FrmMain.
    /// </summary>
    public class FrmLogin : FrmBase
    {
        private LoginController loginController = new LoginController();
        private TextBox txtSoftId;
        private TextBox txtOperId;
        private TextBox txtPwd;
        private Button btnOK;

        public FrmLogin()
        {
            this.Text = "登录";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new System.Drawing.Size(320, 160);
            this.Controls.Add(new Label() { Text = "企业ID", Left = 20, Top = 23, Width = 60 });
            this.Controls.Add(new Label() { Text = "操作员", Left = 20, Top = 53, Width = 60 });
            this.Controls.Add(new Label() { Text = "密码", Left = 20, Top = 83, Width = 60 });
            txtSoftId = new TextBox() { Left = 90, Top = 20, Width = 200 };
            txtOperId = new TextBox() { Left = 90, Top = 50, Width = 200 };
            txtPwd = new TextBox() { Left = 90, Top = 80, Width = 200, PasswordChar = '*' };
            btnOK = new Button() { Text = "登录", Left = 210, Top = 118, Width = 80 };
            btnOK.Click += new EventHandler(btnOK_Click);
            this.Controls.Add(txtSoftId);
            this.Controls.Add(txtOperId);
            this.Controls.Add(txtPwd);
            this.Controls.Add(btnOK);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string softid = txtSoftId.Text.Trim();
            string operId = txtOperId.Text.Trim();
            string pwd = txtPwd.Text.Trim();
            if (!loginController.LoginCheck(softid, operId, pwd)) return;
            if (!loginController.Login(softid, SysParam.BranchNo, operId, pwd)) return;
            SysParam.softId = Utils.ToIntEx(softid);
            SysParam.operId = operId;
            this.Hide();
            new FrmMain().ShowDialog();
            this.Close();
        }
    }
}
