using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.DesignatedDishes.BLL;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DesignatedDishes
{
    /// <summary>
    /// Operator login of the serving station, written from its caller Program and the files beside
    /// it: the settings file is Configure.ini (as FrmMain reads it), which keeps the company id
    /// (txtSoftid), the operator (txtName) and the station's branch (branchNo; until set, the server's
    /// store branch, sys_system 1015, as 022 reads it); Common.LocalLogin checks the operator on the
    /// server. IsLogin tells Program to go on.
    /// </summary>
    public class FrmLogin : Form
    {
        public bool IsLogin = false;
        public Dictionary<string, string> ConfigureList;
        private TextBox txtSoftid;
        private TextBox txtName;
        private TextBox txtPwd;
        private Button btnOK;
        private Button btnCancel;

        public FrmLogin()
        {
            this.Text = "登录";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new System.Drawing.Size(320, 160);
            this.Controls.Add(new Label() { Text = "企业ID", Left = 20, Top = 23, Width = 60 });
            this.Controls.Add(new Label() { Text = "操作员", Left = 20, Top = 53, Width = 60 });
            this.Controls.Add(new Label() { Text = "密码", Left = 20, Top = 83, Width = 60 });
            txtSoftid = new TextBox() { Name = "txtSoftid", Left = 90, Top = 20, Width = 200 };
            txtName = new TextBox() { Name = "txtName", Left = 90, Top = 50, Width = 200 };
            txtPwd = new TextBox() { Name = "txtPwd", Left = 90, Top = 80, Width = 200, PasswordChar = '*' };
            btnOK = new Button() { Text = "登录", Left = 120, Top = 118, Width = 80 };
            btnCancel = new Button() { Text = "退出", Left = 210, Top = 118, Width = 80 };
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.Add(txtSoftid);
            this.Controls.Add(txtName);
            this.Controls.Add(txtPwd);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.Load += new EventHandler(FrmLogin_Load);
        }

        private void FrmLogin_Load(object sender, EventArgs e)
        {
            Properties.Settings.Default.VersionId = Application.StartupPath + "\\Configure.ini";
            ConfigureList = Common.GetToConfigure(Properties.Settings.Default.VersionId);
            if (ConfigureList.ContainsKey("txtSoftid")) txtSoftid.Text = ConfigureList["txtSoftid"];
            if (ConfigureList.ContainsKey("txtName")) txtName.Text = ConfigureList["txtName"];
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string softid = txtSoftid.Text.Trim();
            string operId = txtName.Text.Trim();
            if (string.IsNullOrEmpty(softid) || string.IsNullOrEmpty(operId))
            {
                MessageBoxEx.Show("请输入企业ID和操作员！");
                return;
            }
            if (txtPwd.Text.Trim() == "")
            {
                MessageBoxEx.Show("请输入密码！");
                return;
            }
            string branchNo = ConfigureList.ContainsKey("branchNo") ? ConfigureList["branchNo"] : Common.GetValue(0, "1015");
            LoginUserParam user = new LoginUserParam();
            user.iSoftid = softid.ToIntEx();
            user.sUserId = operId;
            user.sUserPwd = HashEncode.DePwd(txtPwd.Text.Trim());
            user.sBranch_no = branchNo;
            LoginUserResult result = Common.LocalLogin(user);
            if (!result.bResult)
            {
                MessageBoxEx.Show(result.errMsg);
                return;
            }
            SysParam.softId = softid.ToIntEx();
            SysParam.operId = operId;
            SysParam.BranchNo = branchNo;
            Common.SaveToConfigure(Properties.Settings.Default.VersionId, txtSoftid.Name, softid);
            Common.SaveToConfigure(Properties.Settings.Default.VersionId, txtName.Name, operId);
            ConfigureList = Common.GetToConfigure(Properties.Settings.Default.VersionId);
            IsLogin = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
