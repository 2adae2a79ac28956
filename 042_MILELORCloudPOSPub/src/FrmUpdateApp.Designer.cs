namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmUpdateApp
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUpdateApp));
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblFileMsg = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.prgUpFile = new System.Windows.Forms.ProgressBar();
            this.btnLogin = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.Bntex();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.Image = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.loading2;
            this.pictureBox3.Location = new System.Drawing.Point(91, 142);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(19, 19);
            this.pictureBox3.TabIndex = 14;
            this.pictureBox3.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label2.Location = new System.Drawing.Point(116, 149);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(143, 12);
            this.label2.TabIndex = 13;
            this.label2.Text = "正在更新程序，请稍后...";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(52, 77);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(278, 29);
            this.pictureBox2.TabIndex = 12;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox1.Location = new System.Drawing.Point(22, 22);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(105, 29);
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            // 
            // lblFileMsg
            // 
            this.lblFileMsg.AutoSize = true;
            this.lblFileMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblFileMsg.ForeColor = System.Drawing.Color.Gray;
            this.lblFileMsg.Location = new System.Drawing.Point(50, 285);
            this.lblFileMsg.Name = "lblFileMsg";
            this.lblFileMsg.Size = new System.Drawing.Size(41, 12);
            this.lblFileMsg.TabIndex = 10;
            this.lblFileMsg.Text = "lblmsg";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Gray;
            this.label1.Location = new System.Drawing.Point(9, 285);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 9;
            this.label1.Text = "状态:";
            // 
            // prgUpFile
            // 
            this.prgUpFile.Location = new System.Drawing.Point(22, 189);
            this.prgUpFile.Name = "prgUpFile";
            this.prgUpFile.Size = new System.Drawing.Size(345, 5);
            this.prgUpFile.TabIndex = 8;
            // 
            // btnLogin
            // 
            this.btnLogin.BorderColor = System.Drawing.Color.Transparent;
            this.btnLogin.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLogin.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnLogin.ButtonGotColor = System.Drawing.Color.FromArgb(25, 171, 224);
            this.btnLogin.ButtonLostColor = System.Drawing.Color.FromArgb(25, 171, 224);
            this.btnLogin.ButtonText = "手动升级";
            this.btnLogin.CornerRadius = 8;
            this.btnLogin.EnterColor = System.Drawing.Color.Green;
            this.btnLogin.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLogin.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnLogin.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLogin.Grp = 2;
            this.btnLogin.Location = new System.Drawing.Point(41, 229);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(105, 32);
            this.btnLogin.TabIndex = 25;
            this.btnLogin.TabStop = false;
            this.btnLogin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnClose
            // 
            this.btnClose.BorderColor = System.Drawing.Color.Transparent;
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnClose.ButtonGotColor = System.Drawing.Color.FromArgb(25, 171, 224);
            this.btnClose.ButtonLostColor = System.Drawing.Color.FromArgb(25, 171, 224);
            this.btnClose.ButtonText = "稍后升级";
            this.btnClose.CornerRadius = 8;
            this.btnClose.EnterColor = System.Drawing.Color.Green;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnClose.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Grp = 2;
            this.btnClose.Location = new System.Drawing.Point(225, 229);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(105, 32);
            this.btnClose.TabIndex = 25;
            this.btnClose.TabStop = false;
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmUpdateApp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.LoginBy;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(386, 306);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblFileMsg);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.prgUpFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmUpdateApp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "更新程序...";
            this.Load += new System.EventHandler(this.FrmUpdateApp_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblFileMsg;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar prgUpFile;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnLogin;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnClose;
    }
}
