namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmRemark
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

        private void InitializeComponent()
        {
            this.lblReMark = new System.Windows.Forms.Label();
            this.txtReMark = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblReMark
            // 
            this.lblReMark.Location = new System.Drawing.Point(15, 12);
            this.lblReMark.Name = "lblReMark";
            this.lblReMark.Size = new System.Drawing.Size(200, 24);
            this.lblReMark.Text = "备注：";
            // 
            // txtReMark
            // 
            this.txtReMark.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtReMark.Location = new System.Drawing.Point(15, 40);
            this.txtReMark.MaxLength = 200;
            this.txtReMark.Multiline = true;
            this.txtReMark.Name = "txtReMark";
            this.txtReMark.Size = new System.Drawing.Size(370, 100);
            this.txtReMark.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(165, 155);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 36);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(285, 155);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 36);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmRemark
            // 
            this.ClientSize = new System.Drawing.Size(400, 205);
            this.Controls.Add(this.lblReMark);
            this.Controls.Add(this.txtReMark);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRemark";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "备注";
            this.Shown += new System.EventHandler(this.FrmRemark_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblReMark;
        private System.Windows.Forms.TextBox txtReMark;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
