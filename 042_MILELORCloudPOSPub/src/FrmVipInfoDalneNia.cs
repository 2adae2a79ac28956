// FrmVipInfoDalneNia (Cloud POS): [我店]会员, the partner-platform member that the sale screens
// take (064 FrmMain family, Ctrl+D, when BizSystem.IsEnableDalneNiaApi grants it), given the member
// taken so far. Written from its callers and 036 BizDalneNiaApi: the cashier looks the member up by
// mobile number (GetVipMemo); one not yet registered is registered with the code the platform sends
// by SMS (SendRegisterCodeSms, Register) and then looked up; OK hands the member back in
// vipInfoDalneNia.
using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmVipInfoDalneNia : FrmBase
    {
        /// <summary>[我店]会员</summary>
        public VipInfoDalneNia vipInfoDalneNia = null;

        private TextBox txtMobile;
        private TextBox txtCode;
        private Label lblInfo;
        private Bntex btnQuery;
        private Bntex btnSendCode;
        private Bntex btnRegister;
        private Bntex btnOk;
        private Bntex btnCancel;

        public FrmVipInfoDalneNia(VipInfoDalneNia vipInfo)
        {
            vipInfoDalneNia = vipInfo;
            txtMobile = new TextBox() { Location = new Point(90, 12), Size = new Size(180, 24), MaxLength = 11 };
            btnQuery = new Bntex() { Name = "btnQuery", ButtonText = "查询", Location = new Point(280, 8), Size = new Size(100, 32) };
            txtCode = new TextBox() { Location = new Point(90, 50), Size = new Size(70, 24), MaxLength = 8 };
            btnSendCode = new Bntex() { Name = "btnSendCode", ButtonText = "发送验证码", Location = new Point(170, 46), Size = new Size(100, 32) };
            btnRegister = new Bntex() { Name = "btnRegister", ButtonText = "注册", Location = new Point(280, 46), Size = new Size(100, 32) };
            lblInfo = new Label() { Location = new Point(10, 88), Size = new Size(370, 80) };
            btnOk = new Bntex() { Name = "btnOk", ButtonText = "确定", Location = new Point(170, 175), Size = new Size(100, 40) };
            btnCancel = new Bntex() { Name = "btnCancel", ButtonText = "取消", Location = new Point(280, 175), Size = new Size(100, 40) };
            btnQuery.Click += new EventHandler(btnQuery_Click);
            btnSendCode.Click += new EventHandler(btnSendCode_Click);
            btnRegister.Click += new EventHandler(btnRegister_Click);
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.AddRange(new Control[] {
                new Label() { Text = "手机号", Location = new Point(10, 14), Size = new Size(75, 24) }, txtMobile, btnQuery,
                new Label() { Text = "验证码", Location = new Point(10, 52), Size = new Size(75, 24) }, txtCode, btnSendCode, btnRegister,
                lblInfo, btnOk, btnCancel });
            this.ClientSize = new Size(390, 225);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "FrmVipInfoDalneNia";
            this.Text = "[我店]会员";
            this.Load += new EventHandler(FrmVipInfoDalneNia_Load);
        }

        private void FrmVipInfoDalneNia_Load(object sender, EventArgs e)
        {
            if (vipInfoDalneNia != null)
            {
                txtMobile.Text = vipInfoDalneNia.userMobile;
                ShowVip();
            }
        }

        private void ShowVip()
        {
            lblInfo.Text = "会员：" + vipInfoDalneNia.realName + "  " + vipInfoDalneNia.desensitizeUserMobile + Environment.NewLine
                + "可用余额：" + (vipInfoDalneNia.can_payamt / 100).ToString("0.00") + Environment.NewLine
                + "积分：" + vipInfoDalneNia.score;
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            if (txtMobile.Text.Trim() == string.Empty)
            {
                MessageBoxEx.Show(this, "请输入手机号！");
                return;
            }
            GetVipMemoResponse res = new BizDalneNiaApi().GetVipMemo(txtMobile.Text.Trim());
            if (res == null || !res.success || res.data == null)
            {
                MessageBoxEx.Show(this, "查询会员失败：" + (res == null ? string.Empty : res.msg));
                return;
            }
            vipInfoDalneNia = res.data;
            ShowVip();
        }

        private void btnSendCode_Click(object sender, EventArgs e)
        {
            if (txtMobile.Text.Trim() == string.Empty)
            {
                MessageBoxEx.Show(this, "请输入手机号！");
                return;
            }
            DalneNiaApiResponse res = new BizDalneNiaApi().SendRegisterCodeSms(txtMobile.Text.Trim());
            MessageBoxEx.Show(this, res.success ? "验证码已发送" : "发送验证码失败：" + res.msg);
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            if (txtMobile.Text.Trim() == string.Empty || txtCode.Text.Trim() == string.Empty)
            {
                MessageBoxEx.Show(this, "请输入手机号和验证码！");
                return;
            }
            DalneNiaApiResponse res = new BizDalneNiaApi().Register(new RegisterVipRequest() { userMobile = txtMobile.Text.Trim(), registerSmsCode = txtCode.Text.Trim() });
            if (!res.success)
            {
                MessageBoxEx.Show(this, "注册会员失败：" + res.msg);
                return;
            }
            btnQuery_Click(sender, e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (vipInfoDalneNia == null)
            {
                MessageBoxEx.Show(this, "请先查询会员！");
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            KeyEsc();
        }

        protected override void KeyEsc()
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
