namespace MILELOR.Food.POS.WMVIP
{
    partial class FrmWMGift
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
            this.components = new System.ComponentModel.Container();
            this.lblGiftNo = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.txtGiftNo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.btnCloseGitFrm = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butSure = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.lblMsg = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.butVipGifts = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseGitFrm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butSure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butVipGifts)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.pnlTitle.Size = new System.Drawing.Size(594, 40);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(528, 0);
            this.btnClose.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.btnClose.Size = new System.Drawing.Size(66, 40);
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(5, 5);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblTitle.Size = new System.Drawing.Size(126, 25);
            this.lblTitle.Text = "微盟礼券核销";
            // 
            // lblGiftNo
            // 
            this.lblGiftNo.AutoSize = true;
            this.lblGiftNo.BackColor = System.Drawing.Color.Transparent;
            this.lblGiftNo.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblGiftNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblGiftNo.Location = new System.Drawing.Point(8, 63);
            this.lblGiftNo.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblGiftNo.Name = "lblGiftNo";
            this.lblGiftNo.Size = new System.Drawing.Size(112, 25);
            this.lblGiftNo.TabIndex = 1;
            this.lblGiftNo.Text = "微盟礼券号:";
            // 
            // txtGiftNo
            // 
            this.txtGiftNo.EnterToTab = false;
            this.txtGiftNo.Location = new System.Drawing.Point(128, 60);
            this.txtGiftNo.Name = "txtGiftNo";
            this.txtGiftNo.Size = new System.Drawing.Size(448, 32);
            this.txtGiftNo.TabIndex = 2;
            this.txtGiftNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtGiftNo_KeyDown);
            // 
            // btnCloseGitFrm
            // 
            this.btnCloseGitFrm.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnCloseGitFrm.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCloseGitFrm.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnCloseGitFrm.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnCloseGitFrm.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnCloseGitFrm.ButtonText = "取消";
            this.btnCloseGitFrm.buttonValue = null;
            this.btnCloseGitFrm.CornerRadius = 8;
            this.btnCloseGitFrm.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCloseGitFrm.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.btnCloseGitFrm.Grp = 2;
            this.btnCloseGitFrm.Location = new System.Drawing.Point(482, 122);
            this.btnCloseGitFrm.Name = "btnCloseGitFrm";
            this.btnCloseGitFrm.Size = new System.Drawing.Size(94, 50);
            this.btnCloseGitFrm.TabIndex = 111;
            this.btnCloseGitFrm.TabStop = false;
            this.btnCloseGitFrm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCloseGitFrm.UseVisualStyleBackColor = false;
            this.btnCloseGitFrm.Click += new System.EventHandler(this.btnCloseGitFrm_Click);
            // 
            // butSure
            // 
            this.butSure.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.butSure.BorderType = System.Windows.Forms.DockStyle.None;
            this.butSure.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.butSure.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.butSure.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.butSure.ButtonText = "礼券核销";
            this.butSure.buttonValue = null;
            this.butSure.CornerRadius = 8;
            this.butSure.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.butSure.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.butSure.Grp = 2;
            this.butSure.Location = new System.Drawing.Point(353, 122);
            this.butSure.Name = "butSure";
            this.butSure.Size = new System.Drawing.Size(94, 50);
            this.butSure.TabIndex = 110;
            this.butSure.TabStop = false;
            this.butSure.Tag = "";
            this.butSure.Text = "00";
            this.butSure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butSure.UseVisualStyleBackColor = true;
            this.butSure.Click += new System.EventHandler(this.butSure_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblMsg.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblMsg.ForeColor = System.Drawing.Color.Red;
            this.lblMsg.Location = new System.Drawing.Point(8, 137);
            this.lblMsg.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(208, 25);
            this.lblMsg.TabIndex = 112;
            this.lblMsg.Text = "礼券核销中，请稍后.....";
            this.lblMsg.Visible = false;
            // 
            // butVipGifts
            // 
            this.butVipGifts.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.butVipGifts.BorderType = System.Windows.Forms.DockStyle.None;
            this.butVipGifts.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.butVipGifts.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.butVipGifts.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.butVipGifts.ButtonText = "会员礼券";
            this.butVipGifts.buttonValue = null;
            this.butVipGifts.CornerRadius = 8;
            this.butVipGifts.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.butVipGifts.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.butVipGifts.Grp = 2;
            this.butVipGifts.Location = new System.Drawing.Point(224, 122);
            this.butVipGifts.Name = "butVipGifts";
            this.butVipGifts.Size = new System.Drawing.Size(94, 50);
            this.butVipGifts.TabIndex = 113;
            this.butVipGifts.TabStop = false;
            this.butVipGifts.Tag = "";
            this.butVipGifts.Text = "00";
            this.butVipGifts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butVipGifts.UseVisualStyleBackColor = true;
            this.butVipGifts.Click += new System.EventHandler(this.butVipGifts_Click);
            // 
            // FrmWMGift
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(597, 200);
            this.Controls.Add(this.butVipGifts);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.btnCloseGitFrm);
            this.Controls.Add(this.butSure);
            this.Controls.Add(this.txtGiftNo);
            this.Controls.Add(this.lblGiftNo);
            this.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "FrmWMGift";
            this.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Text = "微盟礼券";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmWMGift_FormClosing);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.lblGiftNo, 0);
            this.Controls.SetChildIndex(this.txtGiftNo, 0);
            this.Controls.SetChildIndex(this.butSure, 0);
            this.Controls.SetChildIndex(this.btnCloseGitFrm, 0);
            this.Controls.SetChildIndex(this.lblMsg, 0);
            this.Controls.SetChildIndex(this.butVipGifts, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseGitFrm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butSure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butVipGifts)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MILELOR.Food.ControlEx.LabelEx lblGiftNo;
        private MILELOR.Food.ControlEx.TextBoxEx txtGiftNo;
        private MILELOR.Food.ControlEx.ButtonEx btnCloseGitFrm;
        private MILELOR.Food.ControlEx.ButtonEx butSure;
        private MILELOR.Food.ControlEx.LabelEx lblMsg;
        private MILELOR.Food.ControlEx.ButtonEx butVipGifts;
    }
}
