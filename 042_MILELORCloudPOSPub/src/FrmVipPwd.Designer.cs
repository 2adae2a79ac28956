namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmVipPwd
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblPwd;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtPwd;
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
            this.lblPwd = new System.Windows.Forms.Label();
            this.txtPwd = new MILELOR.Cloud.POS.ControlEx.TextBoxEx();
            this.btnOk = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.SuspendLayout();
            // 
            // lblPwd
            // 
            this.lblPwd.Location = new System.Drawing.Point(20, 30);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Size = new System.Drawing.Size(90, 24);
            this.lblPwd.Text = "会员密码：";
            // 
            // txtPwd
            // 
            this.txtPwd.Location = new System.Drawing.Point(110, 27);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(200, 24);
            this.txtPwd.TabIndex = 0;
            this.txtPwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPwd_KeyDown);
            // 
            // btnOk
            // 
            this.btnOk.ButtonText = "确定(Enter)";
            this.btnOk.Location = new System.Drawing.Point(50, 75);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 47);
            this.btnOk.TabIndex = 1;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonText = "取消(Esc)";
            this.btnCancel.Location = new System.Drawing.Point(180, 75);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 47);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmVipPwd
            // 
            this.ClientSize = new System.Drawing.Size(340, 140);
            this.Controls.Add(this.lblPwd);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmVipPwd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "会员密码";
            this.ResumeLayout(false);
        }
    }
}
