namespace MILELOR.Cloud.POS
{
    partial class FrmSQBActivate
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSQBActivate));
            this.pnlBg = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnOk = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlBranch = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblDeviceName = new System.Windows.Forms.Label();
            this.lblBranchName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.panelLine4 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlClose = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlBg.SuspendLayout();
            this.panelLine3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            this.panelLine2.SuspendLayout();
            this.pnlBranch.SuspendLayout();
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
            this.panelLine3.Controls.Add(this.btnCancel);
            this.panelLine3.Controls.Add(this.btnOk);
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelLine3.GotColor = System.Drawing.Color.Transparent;
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new System.Drawing.Point(0, 244);
            this.panelLine3.LostColor = System.Drawing.Color.Transparent;
            this.panelLine3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(620, 176);
            this.panelLine3.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.White;
            this.btnCancel.ButtonLostColor = System.Drawing.Color.White;
            this.btnCancel.ButtonText = "取消";
            this.btnCancel.CornerRadius = 4;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(204, 72);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(199, 42);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.TabStop = false;
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.BorderColor = System.Drawing.Color.Transparent;
            this.btnOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOk.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnOk.ButtonGotColor = System.Drawing.Color.FromArgb(255, 162, 0);
            this.btnOk.ButtonLostColor = System.Drawing.Color.FromArgb(255, 152, 0);
            this.btnOk.ButtonText = "确认";
            this.btnOk.CornerRadius = 4;
            this.btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOk.EnterColor = System.Drawing.Color.Green;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOk.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.Grp = 2;
            this.btnOk.HotKey = "";
            this.btnOk.IsPay = "0";
            this.btnOk.Location = new System.Drawing.Point(204, 24);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(199, 42);
            this.btnOk.TabIndex = 0;
            this.btnOk.TabStop = false;
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panelLine2
            // 
            this.panelLine2.BackColor = System.Drawing.Color.Transparent;
            this.panelLine2.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine2.Controls.Add(this.pnlBranch);
            this.panelLine2.Controls.Add(this.lblMsg);
            this.panelLine2.Controls.Add(this.panelLine4);
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelLine2.GotColor = System.Drawing.Color.Transparent;
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(0, 58);
            this.panelLine2.LostColor = System.Drawing.Color.Transparent;
            this.panelLine2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(620, 186);
            this.panelLine2.TabIndex = 3;
            // 
            // pnlBranch
            // 
            this.pnlBranch.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.pnlBranch.BorderColor = System.Drawing.Color.Transparent;
            this.pnlBranch.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBranch.Controls.Add(this.lblDeviceName);
            this.pnlBranch.Controls.Add(this.lblBranchName);
            this.pnlBranch.Controls.Add(this.label3);
            this.pnlBranch.Controls.Add(this.label2);
            this.pnlBranch.GotColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.pnlBranch.Grp = 1;
            this.pnlBranch.Location = new System.Drawing.Point(32, 113);
            this.pnlBranch.LostColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.pnlBranch.Name = "pnlBranch";
            this.pnlBranch.Size = new System.Drawing.Size(559, 66);
            this.pnlBranch.TabIndex = 6;
            this.pnlBranch.Visible = false;
            // 
            // lblDeviceName
            // 
            this.lblDeviceName.AutoSize = true;
            this.lblDeviceName.Location = new System.Drawing.Point(89, 37);
            this.lblDeviceName.Name = "lblDeviceName";
            this.lblDeviceName.Size = new System.Drawing.Size(68, 17);
            this.lblDeviceName.TabIndex = 3;
            this.lblDeviceName.Text = "所属门店：";
            // 
            // lblBranchName
            // 
            this.lblBranchName.AutoSize = true;
            this.lblBranchName.Location = new System.Drawing.Point(77, 14);
            this.lblBranchName.Name = "lblBranchName";
            this.lblBranchName.Size = new System.Drawing.Size(68, 17);
            this.lblBranchName.TabIndex = 2;
            this.lblBranchName.Text = "所属门店：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 37);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 17);
            this.label3.TabIndex = 1;
            this.label3.Text = "收银机名称：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = "所属门店：";
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.ForeColor = System.Drawing.Color.FromArgb(255, 152, 0);
            this.lblMsg.Location = new System.Drawing.Point(270, 71);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(65, 19);
            this.lblMsg.TabIndex = 5;
            this.lblMsg.Text = "激活成功";
            // 
            // panelLine4
            // 
            this.panelLine4.BackColor = System.Drawing.Color.Transparent;
            this.panelLine4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLine4.BackgroundImage")));
            this.panelLine4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelLine4.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine4.BorderType = System.Windows.Forms.DockStyle.None;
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
            // 
            // pnlClose
            // 
            this.pnlClose.BackColor = System.Drawing.Color.Transparent;
            this.pnlClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlClose.BackgroundImage")));
            this.pnlClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlClose.BorderColor = System.Drawing.Color.Transparent;
            this.pnlClose.BorderType = System.Windows.Forms.DockStyle.None;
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
            // FrmSQBActivate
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
            this.Name = "FrmSQBActivate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmLoginSQB";
            this.Load += new System.EventHandler(this.FrmSQBActivate_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSQBActivate_KeyDown);
            this.pnlBg.ResumeLayout(false);
            this.panelLine3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            this.panelLine2.ResumeLayout(false);
            this.panelLine2.PerformLayout();
            this.pnlBranch.ResumeLayout(false);
            this.pnlBranch.PerformLayout();
            this.panelLine1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlBg;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine3;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine2;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlClose;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine4;
        private System.Windows.Forms.Label lblMsg;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnOk;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlBranch;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblDeviceName;
        private System.Windows.Forms.Label lblBranchName;
    }
}
