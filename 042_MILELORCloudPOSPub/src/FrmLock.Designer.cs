namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmLock
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblOper = new System.Windows.Forms.Label();
            this.lblPwd = new System.Windows.Forms.Label();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.lblTip = new System.Windows.Forms.Label();
            this.btnUnLock = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblOper
            // 
            this.lblOper.Font = new System.Drawing.Font("宋体", 12F);
            this.lblOper.Location = new System.Drawing.Point(30, 30);
            this.lblOper.Name = "lblOper";
            this.lblOper.Size = new System.Drawing.Size(340, 26);
            this.lblOper.TabIndex = 0;
            // 
            // lblPwd
            // 
            this.lblPwd.Font = new System.Drawing.Font("宋体", 12F);
            this.lblPwd.Location = new System.Drawing.Point(30, 74);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Size = new System.Drawing.Size(80, 24);
            this.lblPwd.TabIndex = 1;
            this.lblPwd.Text = "密码";
            // 
            // txtPwd
            // 
            this.txtPwd.Font = new System.Drawing.Font("宋体", 12F);
            this.txtPwd.Location = new System.Drawing.Point(116, 70);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(240, 26);
            this.txtPwd.TabIndex = 2;
            this.txtPwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPwd_KeyDown);
            // 
            // lblTip
            // 
            this.lblTip.ForeColor = System.Drawing.Color.Red;
            this.lblTip.Location = new System.Drawing.Point(30, 106);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(340, 24);
            this.lblTip.TabIndex = 3;
            // 
            // btnUnLock
            // 
            this.btnUnLock.Font = new System.Drawing.Font("宋体", 12F);
            this.btnUnLock.Location = new System.Drawing.Point(150, 140);
            this.btnUnLock.Name = "btnUnLock";
            this.btnUnLock.Size = new System.Drawing.Size(100, 43);
            this.btnUnLock.TabIndex = 4;
            this.btnUnLock.Text = "解锁";
            this.btnUnLock.UseVisualStyleBackColor = true;
            this.btnUnLock.Click += new System.EventHandler(this.btnUnLock_Click);
            // 
            // FrmLock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 210);
            this.ControlBox = false;
            this.Controls.Add(this.btnUnLock);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.lblPwd);
            this.Controls.Add(this.lblOper);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmLock";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "锁屏";
            this.Load += new System.EventHandler(this.FrmLock_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblOper;
        private System.Windows.Forms.Label lblPwd;
        private System.Windows.Forms.TextBox txtPwd;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.Button btnUnLock;
    }
}
