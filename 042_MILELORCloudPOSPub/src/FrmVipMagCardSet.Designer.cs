namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmVipMagCardSet
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblVipNo;
        private System.Windows.Forms.Label lblCardNo;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtCardNo;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnOk;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblVipNo = new System.Windows.Forms.Label();
            this.lblCardNo = new System.Windows.Forms.Label();
            this.txtCardNo = new MILELOR.Cloud.POS.ControlEx.TextBoxEx();
            this.btnOk = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.SuspendLayout();
            // 
            // lblVipNo
            // 
            this.lblVipNo.Location = new System.Drawing.Point(20, 20);
            this.lblVipNo.Name = "lblVipNo";
            this.lblVipNo.Size = new System.Drawing.Size(290, 24);
            // 
            // lblCardNo
            // 
            this.lblCardNo.Location = new System.Drawing.Point(20, 60);
            this.lblCardNo.Name = "lblCardNo";
            this.lblCardNo.Size = new System.Drawing.Size(90, 24);
            this.lblCardNo.Text = "卡号：";
            // 
            // txtCardNo
            // 
            this.txtCardNo.Location = new System.Drawing.Point(110, 57);
            this.txtCardNo.Name = "txtCardNo";
            this.txtCardNo.Size = new System.Drawing.Size(200, 24);
            this.txtCardNo.TabIndex = 0;
            this.txtCardNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCardNo_KeyDown);
            // 
            // btnOk
            // 
            this.btnOk.ButtonText = "确定(Enter)";
            this.btnOk.Location = new System.Drawing.Point(50, 100);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 47);
            this.btnOk.TabIndex = 1;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonText = "取消(Esc)";
            this.btnCancel.Location = new System.Drawing.Point(180, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 47);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmVipMagCardSet
            // 
            this.ClientSize = new System.Drawing.Size(340, 165);
            this.Controls.Add(this.lblVipNo);
            this.Controls.Add(this.lblCardNo);
            this.Controls.Add(this.txtCardNo);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmVipMagCardSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "磁条卡设置";
            this.ResumeLayout(false);
        }
    }
}
