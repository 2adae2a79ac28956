using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// The weighing edition's login, written from its callers: the loading screen (FrmLoading) and
    /// FrmDownLoadUpdate pass themselves and show it modal. The enterprise ID, operator and password
    /// are checked by BizSysOper.Login (the server online, sys_oper offline); then come the steps of
    /// the edition's QR login (FrmLoginSQB.Login) and the sale screen its setting names opens.
    /// </summary>
    public class FrmLogin : FrmBase
    {
        private TextBox txtstoreId;
        private TextBox txtUser;
        private TextBox txtpwd;
        private Label lblmsg;
        private Button btnLogin;
        private Button btnClose;

        private BizDeal bizDeal = new BizDeal();
        private BizSale bizSale = new BizSale();
        private VPayController vPayController = new VPayController();

        public FrmLogin(Form frmLoad)
        {
            InitializeComponent();
            txtstoreId.Text = BizSysParam.GetValue(SysIds.pre_softid);
            txtUser.Text = BizSysParam.GetValue("1007");
            // The loading screen stays open behind the login, hidden.
            frmLoad.Hide();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            lblmsg.Text = string.Empty;
            int softid;
            if (!int.TryParse(txtstoreId.Text.Trim(), out softid))
            {
                lblmsg.Text = "企业ID不正确";
                return;
            }
            UserInfo userinfo = new UserInfo { iSoftid = softid, sUserId = txtUser.Text.Trim(), sUserPwd = txtpwd.Text, sIsfast = "0" };
            LoginUserResult loginret = new BizSysOper().Login(userinfo);
            if (!loginret.bResult)
            {
                lblmsg.Text = loginret.errMsg;
                return;
            }
            try
            {
                Login(loginret);
            }
            catch (Exception ex)
            {
                lblmsg.Text = "登陆异常";
                Log.Error(ex);
            }
        }

        private void Login(LoginUserResult loginret)
        {
            BizLog.AddLog(new pos_log { oper_type = LogType.登录系统.ToStringEx(), oper_txt = "用户登录" + loginret.operid });
            SysPara.softid = loginret.softid;
            SysPara.operId = loginret.operid;
            SysPara.operName = BizSysOper.GetSaleManName(SysPara.operId);
            SysPara.Key = loginret.sKey;
            SysPara.BranchNo = loginret.sBranch_no;
            SysPara.sGrant = loginret.sGrant;
            SysPara.sGrantValue = loginret.sGrantValue;

            // The branch of the last login (1015): an operator of another branch may not sell here.
            string branch_no = BizSysParam.GetValue("1015");
            if (!string.IsNullOrWhiteSpace(branch_no) && loginret.sBranch_no != branch_no)
            {
                MessageBoxEx.Show(this, "收银员属于" + loginret.sBranch_no + "机构操作员，不允许登录到[" + branch_no + "]机构销售!", "");
                return;
            }
            SysPara.Jh = BizSysParam.GetValue("1004" + SysPara.BranchNo);
            if (string.IsNullOrWhiteSpace(SysPara.Jh))
            {
                MessageBoxEx.Show(this, "本地机号为空，请给前台分配机号！", "");
                new FrmSelJH().ShowDialog();
            }
            if (string.IsNullOrWhiteSpace(SysPara.Jh))
            {
                MessageBoxEx.Show(this, "未设置机号，请设置好机号再试", "");
                return;
            }

            bizSale.DelSaleBak();
            if (SysPara.Net)
            {
                Transfer.Model.Result result = new Transfer.BizDownData().IsDownData(SysPara.svrAddr, SysPara.Key, SysPara.BranchNo, SysPara.softid.ToStringEx());
                if (result.bResult && new FrmDownData().ShowDialog() == DialogResult.No) return;
            }

            BizSysParam.SaveValue(new Sys_systemParam { is_disp = "1", sys_value = SysPara.softid.ToString(), sys_id = SysIds.pre_softid });
            BizSysParam.SaveValue(new Sys_systemParam { is_disp = "1", sys_value = SysPara.operId, sys_id = "1007" });
            BizSysParam.SaveValue(new Sys_systemParam { is_disp = "1", softid = SysPara.softid, sys_value = SysPara.BranchNo, sys_id = "1015" });
            BizCommon.GetStockNo();
            if (string.IsNullOrEmpty(SysPara.StockNo))
            {
                MessageBoxEx.Show(this, "仓库编号没有获取", "");
                return;
            }
            if (SysPara.Net) BizSysOper.GetMaxSheetNo();

            // An open shift of another operator must be handed over first.
            SysPara.DealNo = bizDeal.GetDealNo();
            if (!string.IsNullOrWhiteSpace(SysPara.DealNo))
            {
                pos_deal deal = bizDeal.GetDealNow(SysPara.softid, SysPara.DealNo);
                if (deal.oper_id != SysPara.operId)
                {
                    MessageBoxEx.Show(this, "操作员[" + deal.oper_id + "]还未交班，必须交班以后才允许登录", "");
                    return;
                }
            }

            Hide();
            if (setupSet.setupOpSet.PosMainStyle == 0)
            {
                FrmMain frmMain = new FrmMain();
                LoadVPay(frmMain.Handle);
                frmMain.TopLevel = true;
                frmMain.ShowDialog();
            }
            else
            {
                FrmMain2 frmMain2 = new FrmMain2();
                LoadVPay(frmMain2.Handle);
                frmMain2.TopLevel = true;
                frmMain2.ShowDialog();
            }
        }

        private void LoadVPay(IntPtr handle)
        {
            SetupPayInfo payInfo = BizPay.GetPayInfo();
            vPayController.ShieldInitialize(handle, SysPara.softid.ToStringEx(), "73", payInfo.bwPayVer);
            string code = string.Empty;
            SysPara.IsVisibleSFZF = vPayController.IsSFZFVisible("73", ref code);
            SysPara.IsFastPay = vPayController.IsScanfastVisible("73");
            Pub.Common.ParamHelper.SetParamForVPay(payInfo);
        }

        protected override void KeyEsc()
        {
            Application.Exit();
        }

        private void InitializeComponent()
        {
            Font font = new Font("微软雅黑", 12F);
            Label lblStore = new Label { Text = "企业ID", Font = font, Location = new Point(30, 30), AutoSize = true };
            Label lblUser = new Label { Text = "操作员", Font = font, Location = new Point(30, 75), AutoSize = true };
            Label lblPwd = new Label { Text = "密码", Font = font, Location = new Point(30, 120), AutoSize = true };
            txtstoreId = new TextBox { Name = "txtstoreId", Font = font, Location = new Point(110, 27), Size = new Size(220, 29), MaxLength = 6 };
            txtUser = new TextBox { Name = "txtUser", Font = font, Location = new Point(110, 72), Size = new Size(220, 29), MaxLength = 4 };
            txtpwd = new TextBox { Name = "txtpwd", Font = font, Location = new Point(110, 117), Size = new Size(220, 29), UseSystemPasswordChar = true };
            lblmsg = new Label { Name = "lblmsg", Font = font, ForeColor = Color.Red, Location = new Point(30, 160), Size = new Size(300, 25) };
            btnLogin = new Button { Name = "btnLogin", Text = "登录", Font = font, Location = new Point(110, 195), Size = new Size(100, 36) };
            btnClose = new Button { Name = "btnClose", Text = "退出", Font = font, Location = new Point(230, 195), Size = new Size(100, 36) };
            btnLogin.Click += btnLogin_Click;
            btnClose.Click += delegate { KeyEsc(); };
            Controls.AddRange(new Control[] { lblStore, lblUser, lblPwd, txtstoreId, txtUser, txtpwd, lblmsg, btnLogin, btnClose });
            AcceptButton = btnLogin;
            ClientSize = new Size(370, 255);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "登录";
        }
    }
}
