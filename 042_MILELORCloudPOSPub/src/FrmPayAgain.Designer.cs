using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmPayAgain
    {
        private Label lblTip;
        private Label lblMsg;
        private Label lblStatus;
        private Button btnOk;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.lblTip = new Label();
            this.lblMsg = new Label();
            this.lblStatus = new Label();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblTip.Font = new Font("微软雅黑", 12F);
            this.lblTip.Location = new Point(20, 15);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new Size(380, 30);
            this.lblTip.Text = "支付未确认成功，请确认顾客是否已付款";
            this.lblMsg.Font = new Font("微软雅黑", 11F);
            this.lblMsg.ForeColor = Color.Red;
            this.lblMsg.Location = new Point(20, 50);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new Size(380, 60);
            this.lblStatus.Font = new Font("微软雅黑", 10F);
            this.lblStatus.Location = new Point(20, 115);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(380, 25);
            this.btnOk.Location = new Point(80, 150);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(110, 40);
            this.btnOk.Text = "已付款";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new Point(230, 150);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(110, 40);
            this.btnCancel.Text = "未付款";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.ClientSize = new Size(420, 210);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FrmPayAgain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "支付确认";
            this.Load += new System.EventHandler(this.FrmPayAgain_Load);
            this.ResumeLayout(false);
        }
    }
}
