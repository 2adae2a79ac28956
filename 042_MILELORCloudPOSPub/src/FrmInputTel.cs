// FrmInputTel (Cloud POS): asks for a mobile number (会员快速注册/绑定 after a V-pay payment);
// opened by 064 FrmPayNew and 003 FrmPay with the caption as its argument. Written from its
// callers: on OK, Result holds the number typed (11 digits).
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmInputTel : FrmBase
    {
        /// <summary>输入的手机号</summary>
        public string Result { get; set; }

        private Label lblTitle;
        private TextBox txtTel;
        private Button btnOk;
        private Button btnCancel;

        public FrmInputTel(string title)
        {
            InitializeComponent();
            this.Text = title;
            this.lblTitle.Text = title + "，请输入手机号：";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string tel = txtTel.Text.Trim();
            if (tel.Length != 11 || !tel.All(char.IsDigit))
            {
                MessageBoxEx.Show(this, "请输入11位手机号！", "", false);
                return;
            }
            Result = tel;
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
            this.txtTel = new TextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblTitle.Location = new Point(20, 20);
            this.lblTitle.Size = new Size(300, 25);
            this.txtTel.Location = new Point(20, 55);
            this.txtTel.Size = new Size(300, 25);
            this.txtTel.MaxLength = 11;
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
            this.Controls.Add(this.txtTel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmInputTel";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
