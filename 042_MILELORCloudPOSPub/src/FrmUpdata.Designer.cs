namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmUpdata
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
            this.lblmsg = new System.Windows.Forms.Label();
            this.prgDown = new System.Windows.Forms.ProgressBar();
            this.btnUp = new MILELOR.Cloud.POS.ControlEx.Bntex();
            ((System.ComponentModel.ISupportInitialize)(this.btnUp)).BeginInit();
            this.SuspendLayout();
            // 
            // lblmsg
            // 
            this.lblmsg.AutoSize = true;
            this.lblmsg.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblmsg.ForeColor = System.Drawing.Color.White;
            this.lblmsg.Location = new System.Drawing.Point(162, 106);
            this.lblmsg.Name = "lblmsg";
            this.lblmsg.Size = new System.Drawing.Size(150, 21);
            this.lblmsg.TabIndex = 3;
            this.lblmsg.Text = "正在上传,请稍等......";
            // 
            // prgDown
            // 
            this.prgDown.Location = new System.Drawing.Point(12, 47);
            this.prgDown.Maximum = 10;
            this.prgDown.Name = "prgDown";
            this.prgDown.Size = new System.Drawing.Size(458, 42);
            this.prgDown.TabIndex = 2;
            // 
            // btnUp
            // 
            this.btnUp.BorderColor = System.Drawing.Color.Transparent;
            this.btnUp.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUp.BtnStyle = (MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle)5;
            this.btnUp.ButtonGotColor = System.Drawing.Color.FromArgb(204, 245, 2);
            this.btnUp.ButtonLostColor = System.Drawing.Color.FromArgb(168, 202, 2);
            this.btnUp.ButtonText = "确定";
            this.btnUp.CornerRadius = 8;
            this.btnUp.EnterColor = System.Drawing.Color.Green;
            this.btnUp.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUp.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnUp.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnUp.Grp = 2;
            this.btnUp.HotKey = "";
            this.btnUp.IsPay = "0";
            this.btnUp.Location = new System.Drawing.Point(179, 139);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(104, 48);
            this.btnUp.TabIndex = 25;
            this.btnUp.TabStop = false;
            this.btnUp.Text = "取消(Esc)";
            this.btnUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // FrmUpdata
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(482, 195);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.lblmsg);
            this.Controls.Add(this.prgDown);
            this.Name = "FrmUpdata";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmUpdata";
            this.Load += new System.EventHandler(this.FrmUpdata_Load);
            ((System.ComponentModel.ISupportInitialize)(this.btnUp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblmsg;
        private System.Windows.Forms.ProgressBar prgDown;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnUp;
    }
}
