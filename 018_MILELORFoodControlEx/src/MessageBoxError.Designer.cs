namespace MILELOR.Food.ControlEx
{
    partial class MessageBoxError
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
            this.pnlTitle = new MILELOR.Food.ControlEx.PanelFrameEx(this.components);
            this.btnMore = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblMsg = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.picTip = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.btnOk = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelFrameTitleEx1 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.rtErrorDetail = new System.Windows.Forms.RichTextBox();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMore)).BeginInit();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.White;
            this.pnlTitle.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlTitle.BorderColorAss = System.Drawing.Color.FromArgb(225, 229, 233);
            this.pnlTitle.Controls.Add(this.btnMore);
            this.pnlTitle.Controls.Add(this.panelEx1);
            this.pnlTitle.Controls.Add(this.btnOk);
            this.pnlTitle.Controls.Add(this.panelFrameTitleEx1);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Margin = new System.Windows.Forms.Padding(1);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Padding = new System.Windows.Forms.Padding(1);
            this.pnlTitle.ShowBorder = true;
            this.pnlTitle.Size = new System.Drawing.Size(362, 229);
            this.pnlTitle.TabIndex = 0;
            // 
            // btnMore
            // 
            this.btnMore.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnMore.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnMore.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button2;
            this.btnMore.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnMore.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnMore.ButtonText = "->";
            this.btnMore.buttonValue = null;
            this.btnMore.CornerRadius = 8;
            this.btnMore.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnMore.Grp = 2;
            this.btnMore.Location = new System.Drawing.Point(316, 183);
            this.btnMore.Name = "btnMore";
            this.btnMore.Size = new System.Drawing.Size(42, 31);
            this.btnMore.TabIndex = 7;
            this.btnMore.TabStop = false;
            this.btnMore.Text = "∨";
            this.btnMore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMore.UseVisualStyleBackColor = false;
            this.btnMore.Click += new System.EventHandler(this.btnMore_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.lblMsg);
            this.panelEx1.Controls.Add(this.picTip);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(1, 44);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(360, 108);
            this.panelEx1.TabIndex = 6;
            // 
            // lblMsg
            // 
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblMsg.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMsg.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.Location = new System.Drawing.Point(58, 0);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(302, 108);
            this.lblMsg.TabIndex = 2;
            this.lblMsg.Text = "错误窗口";
            // 
            // picTip
            // 
            this.picTip.BackgroundImage = MILELOR.Food.ControlEx.Properties.Resources.stop;
            this.picTip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picTip.Dock = System.Windows.Forms.DockStyle.Left;
            this.picTip.Location = new System.Drawing.Point(0, 0);
            this.picTip.Name = "picTip";
            this.picTip.Size = new System.Drawing.Size(58, 108);
            this.picTip.TabIndex = 5;
            this.picTip.TabStop = false;
            // 
            // btnOk
            // 
            this.btnOk.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Button3;
            this.btnOk.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnOk.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnOk.ButtonText = "确定";
            this.btnOk.buttonValue = null;
            this.btnOk.CornerRadius = 8;
            this.btnOk.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnOk.Grp = 2;
            this.btnOk.Location = new System.Drawing.Point(120, 168);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(112, 46);
            this.btnOk.TabIndex = 1;
            this.btnOk.TabStop = false;
            this.btnOk.Text = "确定";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panelFrameTitleEx1
            // 
            this.panelFrameTitleEx1.BackColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.panelFrameTitleEx1.BorderBottomColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.panelFrameTitleEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTitleEx1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx1.ForeColor = System.Drawing.Color.White;
            this.panelFrameTitleEx1.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx1.Name = "panelFrameTitleEx1";
            this.panelFrameTitleEx1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx1.Size = new System.Drawing.Size(360, 43);
            this.panelFrameTitleEx1.TabIndex = 0;
            this.panelFrameTitleEx1.Text = "系统消息";
            this.panelFrameTitleEx1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rtErrorDetail
            // 
            this.rtErrorDetail.BackColor = System.Drawing.Color.White;
            this.rtErrorDetail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtErrorDetail.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rtErrorDetail.Location = new System.Drawing.Point(0, 229);
            this.rtErrorDetail.Name = "rtErrorDetail";
            this.rtErrorDetail.ReadOnly = true;
            this.rtErrorDetail.Size = new System.Drawing.Size(362, 178);
            this.rtErrorDetail.TabIndex = 1;
            this.rtErrorDetail.Text = "";
            this.rtErrorDetail.Visible = false;
            // 
            // MessageBoxError
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 407);
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.rtErrorDetail);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MessageBoxError";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统消息";
            this.pnlTitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnMore)).EndInit();
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picTip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            this.ResumeLayout(false);

        }

        private PanelFrameEx pnlTitle;
        private PanelFrameTitleEx panelFrameTitleEx1;
        private ButtonEx btnOk;
        private LabelEx lblMsg;
        private PictureBoxEx picTip;
        private PanelEx panelEx1;
        private ButtonEx btnMore;
        private System.Windows.Forms.RichTextBox rtErrorDetail;
    }
}
