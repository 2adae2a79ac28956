using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmScaleItem
    {
        private Label lblName;
        private Label lblOldKg;
        private Label lblWeight;
        private TextBox txtWeight;
        private Label lblPrice;
        private TextBox txtPrice;
        private Label lblAmt;
        private Button btnOk;
        private Button btnCancel;
        private ucWegihtNew ucWegiht;

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.lblOldKg = new Label();
            this.lblWeight = new Label();
            this.txtWeight = new TextBox();
            this.lblPrice = new Label();
            this.txtPrice = new TextBox();
            this.lblAmt = new Label();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.ucWegiht = new ucWegihtNew();
            this.SuspendLayout();
            this.lblName.Font = new Font("微软雅黑", 14F);
            this.lblName.Location = new Point(20, 15);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(380, 32);
            this.lblOldKg.Location = new Point(20, 50);
            this.lblOldKg.Name = "lblOldKg";
            this.lblOldKg.Size = new Size(380, 24);
            this.lblWeight.Location = new Point(20, 85);
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.Size = new Size(80, 28);
            this.lblWeight.Text = "重量";
            this.txtWeight.Font = new Font("微软雅黑", 14F);
            this.txtWeight.Location = new Point(100, 80);
            this.txtWeight.Name = "txtWeight";
            this.txtWeight.Size = new Size(200, 32);
            this.txtWeight.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.lblPrice.Location = new Point(20, 125);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new Size(80, 28);
            this.lblPrice.Text = "单价";
            this.txtPrice.Font = new Font("微软雅黑", 14F);
            this.txtPrice.Location = new Point(100, 120);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new Size(200, 32);
            this.txtPrice.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.lblAmt.Font = new Font("微软雅黑", 14F);
            this.lblAmt.Location = new Point(20, 165);
            this.lblAmt.Name = "lblAmt";
            this.lblAmt.Size = new Size(300, 32);
            this.btnOk.Location = new Point(90, 210);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(110, 40);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new Point(220, 210);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(110, 40);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.ucWegiht.Dock = DockStyle.Bottom;
            this.ucWegiht.Name = "ucWegiht";
            this.ClientSize = new Size(637, 381);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblOldKg);
            this.Controls.Add(this.lblWeight);
            this.Controls.Add(this.txtWeight);
            this.Controls.Add(this.lblPrice);
            this.Controls.Add(this.txtPrice);
            this.Controls.Add(this.lblAmt);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.ucWegiht);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "FrmScaleItem";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "称重";
            this.Load += new System.EventHandler(this.FrmScaleItem_Load);
            this.FormClosed += new FormClosedEventHandler(this.FrmScaleItem_FormClosed);
            this.KeyDown += new KeyEventHandler(this.FrmScaleItem_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
