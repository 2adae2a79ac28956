using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmItemDetail
    {
        private Label lblName;
        private Label lblPrice;
        private RadioButton rdbQty;
        private RadioButton rdbAmt;
        private TextBox txtNum;
        private Button btnUnit;
        private Button btnMaxUnit;
        private Button btnOk;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.lblPrice = new Label();
            this.rdbQty = new RadioButton();
            this.rdbAmt = new RadioButton();
            this.txtNum = new TextBox();
            this.btnUnit = new Button();
            this.btnMaxUnit = new Button();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblName.Font = new Font("微软雅黑", 14F);
            this.lblName.Location = new Point(20, 15);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(400, 32);
            this.lblPrice.Font = new Font("微软雅黑", 12F);
            this.lblPrice.Location = new Point(20, 55);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new Size(200, 28);
            this.rdbQty.Location = new Point(20, 95);
            this.rdbQty.Name = "rdbQty";
            this.rdbQty.Size = new Size(90, 28);
            this.rdbQty.Text = "数量";
            this.rdbQty.CheckedChanged += new System.EventHandler(this.rdbQty_CheckedChanged);
            this.rdbAmt.Location = new Point(120, 95);
            this.rdbAmt.Name = "rdbAmt";
            this.rdbAmt.Size = new Size(90, 28);
            this.rdbAmt.Text = "金额";
            this.rdbAmt.CheckedChanged += new System.EventHandler(this.rdbAmt_CheckedChanged);
            this.txtNum.Font = new Font("微软雅黑", 16F);
            this.txtNum.Location = new Point(20, 130);
            this.txtNum.Name = "txtNum";
            this.txtNum.Size = new Size(240, 36);
            this.btnUnit.Location = new Point(280, 130);
            this.btnUnit.Name = "btnUnit";
            this.btnUnit.Size = new Size(70, 36);
            this.btnUnit.Click += new System.EventHandler(this.btnUnit_Click);
            this.btnMaxUnit.Location = new Point(355, 130);
            this.btnMaxUnit.Name = "btnMaxUnit";
            this.btnMaxUnit.Size = new Size(70, 36);
            this.btnMaxUnit.Click += new System.EventHandler(this.btnMaxUnit_Click);
            this.btnOk.Location = new Point(100, 190);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(110, 40);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new Point(240, 190);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(110, 40);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.ClientSize = new Size(450, 250);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblPrice);
            this.Controls.Add(this.rdbQty);
            this.Controls.Add(this.rdbAmt);
            this.Controls.Add(this.txtNum);
            this.Controls.Add(this.btnUnit);
            this.Controls.Add(this.btnMaxUnit);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "FrmItemDetail";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "商品详情";
            this.Load += new System.EventHandler(this.FrmItemDetail_Load);
            this.KeyDown += new KeyEventHandler(this.FrmItemDetail_KeyDown);
            this.FormClosing += new FormClosingEventHandler(this.FrmItemDetail_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
