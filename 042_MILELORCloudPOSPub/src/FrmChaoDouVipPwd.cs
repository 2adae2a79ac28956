// FrmChaoDouVipPwd (Cloud POS): the partner member's safety check (【我店】会员安全验证) before its
// balance pays; opened by 064 FrmPayNew when the freeze answer asks for it. Written from its
// caller and the partner API in 036 (BizDalneNiaApi): with isPwd the member types the pay
// password, otherwise a code the partner sends by SMS (SendPayCodeSms); CheckPayCode checks it
// (validType "1" password, "2" SMS code). OK only when the partner accepts it.
using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmChaoDouVipPwd : FrmBase
    {
        private string userId;
        private bool isPwd;
        private BizDalneNiaApi api = new BizDalneNiaApi();

        private Label lblTitle;
        private TextBox txtCode;
        private Button btnSend;
        private Button btnOk;
        private Button btnCancel;

        public FrmChaoDouVipPwd(string userId, bool isPwd)
        {
            InitializeComponent();
            this.userId = userId;
            this.isPwd = isPwd;
            this.lblTitle.Text = isPwd ? "请输入会员支付密码：" : "请输入短信验证码：";
            this.txtCode.UseSystemPasswordChar = isPwd;
            this.btnSend.Visible = !isPwd;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            DalneNiaApiResponse res = api.SendPayCodeSms(userId);
            if (res == null || !res.success)
                MessageBoxEx.Show(this, "验证码发送失败：" + res?.msg, "", false);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string code = txtCode.Text.Trim();
            if (code == string.Empty)
            {
                MessageBoxEx.Show(this, lblTitle.Text, "", false);
                return;
            }
            DalneNiaApiResponse res = api.CheckPayCode(new CheckPayCodeRequest { userId = userId, payCode = code, validType = isPwd ? "1" : "2" });
            if (res == null || !res.success)
            {
                MessageBoxEx.Show(this, "验证未通过：" + res?.msg, "", false);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void KeyEsc()
        {
            btnCancel_Click(null, null);
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.txtCode = new TextBox();
            this.btnSend = new Button();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblTitle.Location = new Point(20, 20);
            this.lblTitle.Size = new Size(300, 25);
            this.txtCode.Location = new Point(20, 55);
            this.txtCode.Size = new Size(200, 25);
            this.btnSend.Location = new Point(230, 52);
            this.btnSend.Size = new Size(90, 30);
            this.btnSend.Text = "发送验证码";
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            this.btnOk.Location = new Point(60, 95);
            this.btnOk.Size = new Size(100, 35);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new Point(180, 95);
            this.btnCancel.Size = new Size(100, 35);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOk;
            this.ClientSize = new Size(340, 150);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmChaoDouVipPwd";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "会员安全验证";
            this.ResumeLayout(false);
        }
    }
}
