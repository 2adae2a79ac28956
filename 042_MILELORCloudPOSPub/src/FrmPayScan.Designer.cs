using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmPayScan
    {
        private Label lblTitle;
        private Label lblAmt;
        private Label lblBarcode;
        private TextBox txtbarcode;
        private Label lblPwd;
        private TextBox txtVipPwd;
        private Label lblMsg;
        private Button btnPay;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.lblAmt = new Label();
            this.lblBarcode = new Label();
            this.txtbarcode = new TextBox();
            this.lblPwd = new Label();
            this.txtVipPwd = new TextBox();
            this.lblMsg = new Label();
            this.btnPay = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblTitle.Font = new Font("微软雅黑", 16F);
            this.lblTitle.Location = new Point(20, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(400, 36);
            this.lblAmt.Font = new Font("微软雅黑", 14F);
            this.lblAmt.Location = new Point(20, 60);
            this.lblAmt.Name = "lblAmt";
            this.lblAmt.Size = new Size(400, 32);
            this.lblBarcode.Location = new Point(20, 110);
            this.lblBarcode.Name = "lblBarcode";
            this.lblBarcode.Size = new Size(90, 28);
            this.lblBarcode.Text = "付款码/卡号";
            this.txtbarcode.Font = new Font("微软雅黑", 14F);
            this.txtbarcode.Location = new Point(115, 105);
            this.txtbarcode.Name = "txtbarcode";
            this.txtbarcode.Size = new Size(300, 32);
            this.lblPwd.Location = new Point(20, 155);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Size = new Size(90, 28);
            this.lblPwd.Text = "会员密码";
            this.txtVipPwd.Font = new Font("微软雅黑", 14F);
            this.txtVipPwd.Location = new Point(115, 150);
            this.txtVipPwd.Name = "txtVipPwd";
            this.txtVipPwd.PasswordChar = '*';
            this.txtVipPwd.Size = new Size(300, 32);
            this.lblMsg.Location = new Point(20, 195);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new Size(400, 45);
            this.btnPay.Location = new Point(100, 250);
            this.btnPay.Name = "btnPay";
            this.btnPay.Size = new Size(110, 40);
            this.btnPay.Text = "付款";
            this.btnPay.Click += new System.EventHandler(this.btnPay_Click);
            this.btnCancel.Location = new Point(240, 250);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(110, 40);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.ClientSize = new Size(440, 310);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblAmt);
            this.Controls.Add(this.lblBarcode);
            this.Controls.Add(this.txtbarcode);
            this.Controls.Add(this.lblPwd);
            this.Controls.Add(this.txtVipPwd);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.btnPay);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "FrmPayScan";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "支付";
            this.Load += new System.EventHandler(this.FrmPayScan_Load);
            this.KeyDown += new KeyEventHandler(this.FrmPayScan_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
