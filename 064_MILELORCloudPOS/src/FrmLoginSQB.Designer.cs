namespace MILELOR.Cloud.POS
{
    partial class FrmLoginSQB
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLoginSQB));
            this.pnlBg = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblmsg = new System.Windows.Forms.Label();
            this.pnlQRCode = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine5 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.panelLine4 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlClose = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlBg.SuspendLayout();
            this.panelLine3.SuspendLayout();
            this.panelLine2.SuspendLayout();
            this.panelLine1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBg
            // 
            this.pnlBg.BackColor = System.Drawing.Color.Transparent;
            this.pnlBg.BorderColor = System.Drawing.Color.Transparent;
            this.pnlBg.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBg.Controls.Add(this.panelLine3);
            this.pnlBg.Controls.Add(this.panelLine2);
            this.pnlBg.Controls.Add(this.panelLine1);
            this.pnlBg.CornerRadius = 8;
            this.pnlBg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBg.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlBg.GotColor = System.Drawing.Color.Transparent;
            this.pnlBg.Grp = 1;
            this.pnlBg.Location = new System.Drawing.Point(0, 0);
            this.pnlBg.LostColor = System.Drawing.Color.Transparent;
            this.pnlBg.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlBg.Name = "pnlBg";
            this.pnlBg.Size = new System.Drawing.Size(620, 420);
            this.pnlBg.TabIndex = 1;
            // 
            // panelLine3
            // 
            this.panelLine3.BackColor = System.Drawing.Color.Transparent;
            this.panelLine3.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine3.Controls.Add(this.lblmsg);
            this.panelLine3.Controls.Add(this.pnlQRCode);
            this.panelLine3.Controls.Add(this.panelLine5);
            this.panelLine3.CornerRadius = 8;
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelLine3.GotColor = System.Drawing.Color.Transparent;
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new System.Drawing.Point(0, 179);
            this.panelLine3.LostColor = System.Drawing.Color.Transparent;
            this.panelLine3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(620, 241);
            this.panelLine3.TabIndex = 4;
            // 
            // lblmsg
            // 
            this.lblmsg.AutoSize = true;
            this.lblmsg.BackColor = System.Drawing.Color.Transparent;
            this.lblmsg.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblmsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(104)))), ((int)(((byte)(4)))));
            this.lblmsg.Location = new System.Drawing.Point(337, 199);
            this.lblmsg.Name = "lblmsg";
            this.lblmsg.Size = new System.Drawing.Size(0, 20);
            this.lblmsg.TabIndex = 9;
            // 
            // pnlQRCode
            // 
            this.pnlQRCode.BackColor = System.Drawing.Color.Transparent;
            this.pnlQRCode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlQRCode.BackgroundImage")));
            this.pnlQRCode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlQRCode.BorderColor = System.Drawing.Color.Transparent;
            this.pnlQRCode.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlQRCode.CornerRadius = 8;
            this.pnlQRCode.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlQRCode.GotColor = System.Drawing.Color.Transparent;
            this.pnlQRCode.Grp = 1;
            this.pnlQRCode.Location = new System.Drawing.Point(341, 19);
            this.pnlQRCode.LostColor = System.Drawing.Color.Transparent;
            this.pnlQRCode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlQRCode.Name = "pnlQRCode";
            this.pnlQRCode.Size = new System.Drawing.Size(129, 163);
            this.pnlQRCode.TabIndex = 5;
            // 
            // panelLine5
            // 
            this.panelLine5.BackColor = System.Drawing.Color.Transparent;
            this.panelLine5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLine5.BackgroundImage")));
            this.panelLine5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelLine5.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine5.CornerRadius = 8;
            this.panelLine5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelLine5.GotColor = System.Drawing.Color.Transparent;
            this.panelLine5.Grp = 1;
            this.panelLine5.Location = new System.Drawing.Point(148, 9);
            this.panelLine5.LostColor = System.Drawing.Color.Transparent;
            this.panelLine5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelLine5.Name = "panelLine5";
            this.panelLine5.Size = new System.Drawing.Size(137, 186);
            this.panelLine5.TabIndex = 4;
            // 
            // panelLine2
            // 
            this.panelLine2.BackColor = System.Drawing.Color.Transparent;
            this.panelLine2.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine2.Controls.Add(this.label1);
            this.panelLine2.Controls.Add(this.panelLine4);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelLine2.GotColor = System.Drawing.Color.Transparent;
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(0, 58);
            this.panelLine2.LostColor = System.Drawing.Color.Transparent;
            this.panelLine2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(620, 121);
            this.panelLine2.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(208, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(203, 19);
            this.label1.TabIndex = 5;
            this.label1.Text = "请使用收钱吧app扫码激活登录";
            // 
            // panelLine4
            // 
            this.panelLine4.BackColor = System.Drawing.Color.Transparent;
            this.panelLine4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLine4.BackgroundImage")));
            this.panelLine4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelLine4.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine4.CornerRadius = 8;
            this.panelLine4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelLine4.GotColor = System.Drawing.Color.Transparent;
            this.panelLine4.Grp = 1;
            this.panelLine4.Location = new System.Drawing.Point(149, 8);
            this.panelLine4.LostColor = System.Drawing.Color.Transparent;
            this.panelLine4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new System.Drawing.Size(318, 42);
            this.panelLine4.TabIndex = 4;
            // 
            // panelLine1
            // 
            this.panelLine1.BackColor = System.Drawing.Color.Transparent;
            this.panelLine1.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.pnlClose);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelLine1.GotColor = System.Drawing.Color.Transparent;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(0, 0);
            this.panelLine1.LostColor = System.Drawing.Color.Transparent;
            this.panelLine1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(620, 58);
            this.panelLine1.TabIndex = 2;
            this.panelLine1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelLine1_MouseDown);
            // 
            // pnlClose
            // 
            this.pnlClose.BackColor = System.Drawing.Color.Transparent;
            this.pnlClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlClose.BackgroundImage")));
            this.pnlClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlClose.BorderColor = System.Drawing.Color.Transparent;
            this.pnlClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlClose.CornerRadius = 8;
            this.pnlClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlClose.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlClose.GotColor = System.Drawing.Color.Transparent;
            this.pnlClose.Grp = 1;
            this.pnlClose.Location = new System.Drawing.Point(553, 12);
            this.pnlClose.LostColor = System.Drawing.Color.Transparent;
            this.pnlClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlClose.Name = "pnlClose";
            this.pnlClose.Size = new System.Drawing.Size(36, 42);
            this.pnlClose.TabIndex = 3;
            this.pnlClose.Click += new System.EventHandler(this.pnlClose_Click);
            // 
            // FrmLoginSQB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(620, 420);
            this.Controls.Add(this.pnlBg);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FrmLoginSQB";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmLoginSQB";
            this.Load += new System.EventHandler(this.FrmLoginSQB_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmLoginSQB_KeyDown);
            this.pnlBg.ResumeLayout(false);
            this.panelLine3.ResumeLayout(false);
            this.panelLine3.PerformLayout();
            this.panelLine2.ResumeLayout(false);
            this.panelLine2.PerformLayout();
            this.panelLine1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlBg;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine3;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine2;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlClose;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine4;
        private System.Windows.Forms.Label label1;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlQRCode;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine5;
        private System.Windows.Forms.Label lblmsg;
    }
}
