using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS
{
    partial class FrmDownLoadUpdate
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDownLoadUpdate));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.btnUpdate2 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblNewVer = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSkipVer = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnUpdate = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblNowVer = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSkipVer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdate)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(73, 185, 223);
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btnUpdate2);
            this.panel1.Controls.Add(this.lblNewVer);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnSkipVer);
            this.panel1.Controls.Add(this.btnUpdate);
            this.panel1.Controls.Add(this.lblNowVer);
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(429, 298);
            this.panel1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0, 259);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(440, 17);
            this.label2.TabIndex = 34;
            this.label2.Text = "注意：如遇升级失败，可点击手动下载，将下载到的压缩包解压到软件目录即可！";
            // 
            // btnUpdate2
            // 
            this.btnUpdate2.BorderColor = System.Drawing.Color.Transparent;
            this.btnUpdate2.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUpdate2.BtnStyle = (Bntex.ButtonStyle)5;
            this.btnUpdate2.ButtonGotColor = System.Drawing.Color.FromArgb(19, 145, 190);
            this.btnUpdate2.ButtonLostColor = System.Drawing.Color.FromArgb(25, 171, 224);
            this.btnUpdate2.ButtonText = "手动下载[F6]";
            this.btnUpdate2.CornerRadius = 8;
            this.btnUpdate2.EnterColor = System.Drawing.Color.Green;
            this.btnUpdate2.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnUpdate2.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnUpdate2.Grp = 2;
            this.btnUpdate2.HotKey = "";
            this.btnUpdate2.IsPay = "0";
            this.btnUpdate2.Location = new System.Drawing.Point(153, 18);
            this.btnUpdate2.Name = "btnUpdate2";
            this.btnUpdate2.Size = new System.Drawing.Size(147, 50);
            this.btnUpdate2.TabIndex = 33;
            this.btnUpdate2.TabStop = false;
            this.btnUpdate2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpdate2.Visible = false;
            this.btnUpdate2.Click += new System.EventHandler(this.btnUpdate2_Click);
            // 
            // lblNewVer
            // 
            this.lblNewVer.AutoSize = true;
            this.lblNewVer.BackColor = System.Drawing.Color.Transparent;
            this.lblNewVer.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNewVer.ForeColor = System.Drawing.Color.White;
            this.lblNewVer.Location = new System.Drawing.Point(227, 95);
            this.lblNewVer.Name = "lblNewVer";
            this.lblNewVer.Size = new System.Drawing.Size(0, 27);
            this.lblNewVer.TabIndex = 30;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 17);
            this.label1.TabIndex = 29;
            this.label1.Text = "当前版本：";
            // 
            // btnSkipVer
            // 
            this.btnSkipVer.BorderColor = System.Drawing.Color.Transparent;
            this.btnSkipVer.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSkipVer.BtnStyle = (Bntex.ButtonStyle)5;
            this.btnSkipVer.ButtonGotColor = System.Drawing.Color.FromArgb(19, 145, 190);
            this.btnSkipVer.ButtonLostColor = System.Drawing.Color.FromArgb(25, 171, 224);
            this.btnSkipVer.ButtonText = "下次再说[F8]";
            this.btnSkipVer.CornerRadius = 8;
            this.btnSkipVer.EnterColor = System.Drawing.Color.Green;
            this.btnSkipVer.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSkipVer.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSkipVer.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnSkipVer.Grp = 2;
            this.btnSkipVer.HotKey = "";
            this.btnSkipVer.IsPay = "0";
            this.btnSkipVer.Location = new System.Drawing.Point(223, 190);
            this.btnSkipVer.Name = "btnSkipVer";
            this.btnSkipVer.Size = new System.Drawing.Size(147, 50);
            this.btnSkipVer.TabIndex = 28;
            this.btnSkipVer.TabStop = false;
            this.btnSkipVer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSkipVer.Click += new System.EventHandler(this.btnSkipVer_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.BorderColor = System.Drawing.Color.Transparent;
            this.btnUpdate.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUpdate.BtnStyle = (Bntex.ButtonStyle)5;
            this.btnUpdate.ButtonGotColor = System.Drawing.Color.FromArgb(19, 145, 190);
            this.btnUpdate.ButtonLostColor = System.Drawing.Color.FromArgb(25, 171, 224);
            this.btnUpdate.ButtonText = "立即更新[F5]";
            this.btnUpdate.CornerRadius = 8;
            this.btnUpdate.EnterColor = System.Drawing.Color.Green;
            this.btnUpdate.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnUpdate.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnUpdate.Grp = 2;
            this.btnUpdate.HotKey = "";
            this.btnUpdate.IsPay = "0";
            this.btnUpdate.Location = new System.Drawing.Point(63, 190);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(147, 50);
            this.btnUpdate.TabIndex = 24;
            this.btnUpdate.TabStop = false;
            this.btnUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // lblNowVer
            // 
            this.lblNowVer.AutoSize = true;
            this.lblNowVer.BackColor = System.Drawing.Color.Transparent;
            this.lblNowVer.ForeColor = System.Drawing.Color.White;
            this.lblNowVer.Location = new System.Drawing.Point(86, 18);
            this.lblNowVer.Name = "lblNowVer";
            this.lblNowVer.Size = new System.Drawing.Size(0, 17);
            this.lblNowVer.TabIndex = 23;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(89, 95);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(106, 21);
            this.lblTitle.TabIndex = 22;
            this.lblTitle.Text = "发现最新版本";
            // 
            // FrmDownLoadUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(429, 298);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.Name = "FrmDownLoadUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "星河POS零售版更新";
            this.Load += new System.EventHandler(this.FrmDownLoadUpdate_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDownLoadUpdate_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSkipVer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdate)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblNowVer;
        private Bntex btnUpdate;
        private System.Windows.Forms.Label label1;
        private Bntex btnSkipVer;
        private System.Windows.Forms.Label lblNewVer;
        private Bntex btnUpdate2;
        private System.Windows.Forms.Label label2;
    }
}
