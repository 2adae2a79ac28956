namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmMoreVipExchangeProject
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnOper = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.pnlIDetail = new System.Windows.Forms.Panel();
            this.panelLine3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOper)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(0, 25);
            this.lblTitle.Text = "";
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine3.Controls.Add(this.btnCancel);
            this.panelLine3.Controls.Add(this.btnOper);
            this.panelLine3.CornerRadius = 8;
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine3.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new System.Drawing.Point(2, 540);
            this.panelLine3.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(796, 77);
            this.panelLine3.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Style5;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(212)))), ((int)(((byte)(230)))));
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(230)))));
            this.btnCancel.ButtonText = "取消   （Esc）";
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(614, 17);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(83, 47);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.TabStop = false;
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOper
            // 
            this.btnOper.BorderColor = System.Drawing.Color.Transparent;
            this.btnOper.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOper.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Style5;
            this.btnOper.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(138)))), ((int)(((byte)(255)))));
            this.btnOper.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.btnOper.ButtonText = "确定（F10）";
            this.btnOper.CornerRadius = 8;
            this.btnOper.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOper.EnterColor = System.Drawing.Color.Green;
            this.btnOper.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOper.ForeFont = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnOper.Grp = 2;
            this.btnOper.HotKey = "";
            this.btnOper.IsPay = "0";
            this.btnOper.Location = new System.Drawing.Point(502, 17);
            this.btnOper.Margin = new System.Windows.Forms.Padding(2);
            this.btnOper.Name = "btnOper";
            this.btnOper.Size = new System.Drawing.Size(83, 47);
            this.btnOper.TabIndex = 18;
            this.btnOper.TabStop = false;
            this.btnOper.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOper.Click += new System.EventHandler(this.btnOper_Click);
            // 
            // pnlIDetail
            // 
            this.pnlIDetail.AutoScroll = true;
            this.pnlIDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIDetail.Location = new System.Drawing.Point(2, 53);
            this.pnlIDetail.Name = "pnlIDetail";
            this.pnlIDetail.Size = new System.Drawing.Size(796, 487);
            this.pnlIDetail.TabIndex = 5;
            // 
            // FrmMoreVipExchangeProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 620);
            this.Controls.Add(this.pnlIDetail);
            this.Controls.Add(this.panelLine3);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FrmMoreVipExchangeProject";
            this.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "会员卡充值方案";
            this.Shown += new System.EventHandler(this.FrmMoreVipExchangeProject_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMoreVipExchangeProject_KeyDown);
            this.Controls.SetChildIndex(this.panelLine3, 0);
            this.Controls.SetChildIndex(this.pnlIDetail, 0);
            this.panelLine3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOper)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ControlEx.PanelLine panelLine3;
        private ControlEx.Bntex btnCancel;
        private ControlEx.Bntex btnOper;
        private System.Windows.Forms.Panel pnlIDetail;

    }
}
