using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmPayDisplay
    {
        private Label lblPayWay;
        private Label lblPay;
        private Label lblZhaol;
        private Button btnOk;

        private void InitializeComponent()
        {
            this.lblPayWay = new Label();
            this.lblPay = new Label();
            this.lblZhaol = new Label();
            this.btnOk = new Button();
            this.SuspendLayout();
            this.lblPayWay.Font = new Font("微软雅黑", 14F);
            this.lblPayWay.Location = new Point(30, 20);
            this.lblPayWay.Name = "lblPayWay";
            this.lblPayWay.Size = new Size(300, 36);
            this.lblPay.Font = new Font("微软雅黑", 18F);
            this.lblPay.Location = new Point(30, 70);
            this.lblPay.Name = "lblPay";
            this.lblPay.Size = new Size(300, 40);
            this.lblZhaol.Font = new Font("微软雅黑", 18F);
            this.lblZhaol.ForeColor = Color.Red;
            this.lblZhaol.Location = new Point(30, 120);
            this.lblZhaol.Name = "lblZhaol";
            this.lblZhaol.Size = new Size(300, 40);
            this.btnOk.Location = new Point(126, 180);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(108, 43);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.ClientSize = new Size(360, 240);
            this.Controls.Add(this.lblPayWay);
            this.Controls.Add(this.lblPay);
            this.Controls.Add(this.lblZhaol);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "FrmPayDisplay";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "结算完成";
            this.Load += new System.EventHandler(this.FrmPayDisplay_Load);
            this.KeyDown += new KeyEventHandler(this.FrmPayDisplay_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
