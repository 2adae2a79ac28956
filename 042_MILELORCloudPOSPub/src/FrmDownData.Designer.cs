namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmDownData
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
            this.prgDown = new System.Windows.Forms.ProgressBar();
            this.lblmsg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // prgDown
            // 
            this.prgDown.Location = new System.Drawing.Point(13, 25);
            this.prgDown.Maximum = 10;
            this.prgDown.Name = "prgDown";
            this.prgDown.Size = new System.Drawing.Size(221, 21);
            this.prgDown.TabIndex = 0;
            // 
            // lblmsg
            // 
            this.lblmsg.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblmsg.ForeColor = System.Drawing.Color.White;
            this.lblmsg.Location = new System.Drawing.Point(0, 49);
            this.lblmsg.Name = "lblmsg";
            this.lblmsg.Size = new System.Drawing.Size(246, 45);
            this.lblmsg.TabIndex = 1;
            this.lblmsg.Text = "正在下载...";
            this.lblmsg.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FrmDownData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(246, 94);
            this.Controls.Add(this.lblmsg);
            this.Controls.Add(this.prgDown);
            this.Name = "FrmDownData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmDownData";
            this.Load += new System.EventHandler(this.FrmDownData_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ProgressBar prgDown;
        private System.Windows.Forms.Label lblmsg;
    }
}
