using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Printer.BLL;
using MILELOR.Printer.Model;
using MILELOR.Utility;

namespace MILELOR.Printer
{
    /// <summary>
    /// Login of the kitchen-print service, written from its callers (FrmLoading, FrmDownLoadUpdate):
    /// it hides the form that opened it, logs the operator in through BizSysOper (the server when
    /// online, the local database when not), keeps the login in SysPara, online downloads what the
    /// server has for it (FrmDownData, as the Cloud logins do) and opens the main window.
    /// Closing the main window ends the program.
    /// </summary>
    public class FrmLogin : FrmBase
    {
        private Label lblSoftid;
        private Label lblUser;
        private Label lblPwd;
        private TextBox txtSoftid;
        private TextBox txtUser;
        private TextBox txtPwd;
        private Label lblMsg;
        private Button btnLogin;
        private Button btnExit;

        public FrmLogin(Form frmLoad)
        {
            InitializeComponent();
            // The callers open the login from a worker thread; the hiding runs on the thread that
            // owns the form.
            frmLoad.Invoke(new MethodInvoker(frmLoad.Hide));
        }

        private void InitializeComponent()
        {
            lblSoftid = new Label();
            lblUser = new Label();
            lblPwd = new Label();
            txtSoftid = new TextBox();
            txtUser = new TextBox();
            txtPwd = new TextBox();
            lblMsg = new Label();
            btnLogin = new Button();
            btnExit = new Button();
            SuspendLayout();
            lblSoftid.Location = new Point(30, 30);
            lblSoftid.Size = new Size(70, 20);
            lblSoftid.Text = "企业ID:";
            txtSoftid.Location = new Point(110, 28);
            txtSoftid.Size = new Size(180, 23);
            txtSoftid.Name = "txtSoftid";
            lblUser.Location = new Point(30, 65);
            lblUser.Size = new Size(70, 20);
            lblUser.Text = "操作员:";
            txtUser.Location = new Point(110, 63);
            txtUser.Size = new Size(180, 23);
            txtUser.Name = "txtUser";
            lblPwd.Location = new Point(30, 100);
            lblPwd.Size = new Size(70, 20);
            lblPwd.Text = "密码:";
            txtPwd.Location = new Point(110, 98);
            txtPwd.Size = new Size(180, 23);
            txtPwd.Name = "txtPwd";
            txtPwd.PasswordChar = '*';
            lblMsg.Location = new Point(30, 132);
            lblMsg.Size = new Size(260, 20);
            lblMsg.ForeColor = Color.Red;
            lblMsg.Name = "lblMsg";
            btnLogin.Location = new Point(110, 160);
            btnLogin.Size = new Size(85, 30);
            btnLogin.Text = "登录";
            btnLogin.Name = "btnLogin";
            btnLogin.Click += new EventHandler(btnLogin_Click);
            btnExit.Location = new Point(205, 160);
            btnExit.Size = new Size(85, 30);
            btnExit.Text = "退出";
            btnExit.Name = "btnExit";
            btnExit.Click += new EventHandler(btnExit_Click);
            AcceptButton = btnLogin;
            ClientSize = new Size(330, 215);
            Controls.AddRange(new Control[] { lblSoftid, txtSoftid, lblUser, txtUser, lblPwd, txtPwd, lblMsg, btnLogin, btnExit });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "FrmLogin";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "厨打服务登录";
            ResumeLayout(false);
            PerformLayout();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            int softid;
            if (!int.TryParse(txtSoftid.Text.Trim(), out softid))
            {
                lblMsg.Text = "企业ID不正确";
                return;
            }
            UserInfo userInfo = new UserInfo();
            userInfo.iSoftid = softid;
            userInfo.sUserId = txtUser.Text.Trim();
            userInfo.sUserPwd = txtPwd.Text;
            userInfo.sIsfast = "0";
            LoginUserResult loginResult = new BizSysOper().Login(userInfo);
            if (!loginResult.bResult)
            {
                lblMsg.Text = loginResult.errMsg;
                return;
            }
            SysPara.softid = loginResult.softid;
            SysPara.operId = loginResult.operid;
            SysPara.Key = loginResult.sKey;
            SysPara.BranchNo = loginResult.sBranch_no;
            SysPara.sGrant = loginResult.sGrant;
            SysPara.Pwd = userInfo.sUserPwd;
            Log.WriteDebug(typeof(FrmLogin), "登录成功:" + SysPara.softid + "," + SysPara.operId);
            if (SysPara.Net)
            {
                MILELOR.Cloud.POS.Transfer.Model.Result down = new MILELOR.Cloud.POS.Transfer.BizDownData().IsDownData(SysPara.svrAddr, SysPara.Key, SysPara.BranchNo, SysPara.softid.ToString());
                if (down.bResult && new FrmDownData().ShowDialog() == DialogResult.No) return;
            }
            Hide();
            new FrmMain().ShowDialog();
            Application.Exit();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
    }
}
