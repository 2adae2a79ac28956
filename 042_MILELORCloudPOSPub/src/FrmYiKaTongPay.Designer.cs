namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmYiKaTongPay
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.uTotalAmt = new MILELOR.Cloud.POS.ControlEx.UserAmt();
            this.lblDealNo = new System.Windows.Forms.Label();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnPay = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.txtBalance = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelLine5 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnBalance = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.uPayAmt = new MILELOR.Cloud.POS.ControlEx.UserAmt();
            this.label2 = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelLine1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPay)).BeginInit();
            this.panelLine3.SuspendLayout();
            this.panelLine5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBalance)).BeginInit();
            this.panelLine2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(170, 236, 242);
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(396, 37);
            this.lblTitle.TabIndex = 44;
            this.lblTitle.Text = "自助售货卡支付";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine1.Controls.Add(this.uTotalAmt);
            this.panelLine1.Controls.Add(this.lblDealNo);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.GotColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine1.Grp = 5;
            this.panelLine1.Location = new System.Drawing.Point(0, 37);
            this.panelLine1.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(396, 59);
            this.panelLine1.TabIndex = 45;
            // 
            // uTotalAmt
            // 
            this.uTotalAmt.AmtFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.uTotalAmt.BackColor = System.Drawing.Color.White;
            this.uTotalAmt.BakAmt = System.Drawing.SystemColors.ControlText;
            this.uTotalAmt.ButtonBackColor = System.Drawing.Color.Transparent;
            this.uTotalAmt.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uTotalAmt.LineColor = System.Drawing.Color.Black;
            this.uTotalAmt.LineQty = 3;
            this.uTotalAmt.LineStyle = MILELOR.Cloud.POS.ControlEx.UserAmt.LineStyles.Bottom;
            this.uTotalAmt.Location = new System.Drawing.Point(105, 13);
            this.uTotalAmt.Name = "uTotalAmt";
            this.uTotalAmt.sale_amt = "0.00";
            this.uTotalAmt.Size = new System.Drawing.Size(232, 34);
            this.uTotalAmt.TabIndex = 12;
            // 
            // lblDealNo
            // 
            this.lblDealNo.AutoSize = true;
            this.lblDealNo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDealNo.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.lblDealNo.Location = new System.Drawing.Point(20, 15);
            this.lblDealNo.Name = "lblDealNo";
            this.lblDealNo.Size = new System.Drawing.Size(79, 22);
            this.lblDealNo.TabIndex = 4;
            this.lblDealNo.Text = "应付金额:";
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(204, 245, 2);
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(168, 202, 2);
            this.btnCancel.ButtonText = "取消(Esc)";
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(288, 16);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 48);
            this.btnCancel.TabIndex = 48;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPay
            // 
            this.btnPay.BorderColor = System.Drawing.Color.Transparent;
            this.btnPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPay.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnPay.ButtonGotColor = System.Drawing.Color.FromArgb(255, 122, 122);
            this.btnPay.ButtonLostColor = System.Drawing.Color.FromArgb(249, 79, 79);
            this.btnPay.ButtonText = "支付(F2)";
            this.btnPay.CornerRadius = 8;
            this.btnPay.EnterColor = System.Drawing.Color.Green;
            this.btnPay.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPay.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnPay.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnPay.Grp = 2;
            this.btnPay.HotKey = "";
            this.btnPay.IsPay = "0";
            this.btnPay.Location = new System.Drawing.Point(192, 16);
            this.btnPay.Name = "btnPay";
            this.btnPay.Size = new System.Drawing.Size(90, 48);
            this.btnPay.TabIndex = 47;
            this.btnPay.TabStop = false;
            this.btnPay.Text = "查询(F5)";
            this.btnPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPay.Click += new System.EventHandler(this.btnPay_Click);
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine3.Controls.Add(this.txtBalance);
            this.panelLine3.Controls.Add(this.label1);
            this.panelLine3.CornerRadius = 8;
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine3.GotColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine3.Grp = 5;
            this.panelLine3.Location = new System.Drawing.Point(0, 155);
            this.panelLine3.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(396, 59);
            this.panelLine3.TabIndex = 45;
            // 
            // txtBalance
            // 
            this.txtBalance.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.txtBalance.Location = new System.Drawing.Point(105, 12);
            this.txtBalance.Name = "txtBalance";
            this.txtBalance.ReadOnly = true;
            this.txtBalance.Size = new System.Drawing.Size(232, 34);
            this.txtBalance.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label1.Location = new System.Drawing.Point(52, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 22);
            this.label1.TabIndex = 7;
            this.label1.Text = "余额:";
            // 
            // panelLine5
            // 
            this.panelLine5.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.panelLine5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine5.Controls.Add(this.btnBalance);
            this.panelLine5.Controls.Add(this.btnPay);
            this.panelLine5.Controls.Add(this.btnCancel);
            this.panelLine5.CornerRadius = 8;
            this.panelLine5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine5.GotColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine5.Grp = 1;
            this.panelLine5.Location = new System.Drawing.Point(0, 267);
            this.panelLine5.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine5.Name = "panelLine5";
            this.panelLine5.Size = new System.Drawing.Size(396, 80);
            this.panelLine5.TabIndex = 55;
            // 
            // btnBalance
            // 
            this.btnBalance.BorderColor = System.Drawing.Color.Transparent;
            this.btnBalance.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBalance.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnBalance.ButtonGotColor = System.Drawing.Color.FromArgb(255, 122, 122);
            this.btnBalance.ButtonLostColor = System.Drawing.Color.FromArgb(249, 79, 79);
            this.btnBalance.ButtonText = "余额(F3)";
            this.btnBalance.CornerRadius = 8;
            this.btnBalance.EnterColor = System.Drawing.Color.Green;
            this.btnBalance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBalance.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnBalance.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnBalance.Grp = 2;
            this.btnBalance.HotKey = "";
            this.btnBalance.IsPay = "0";
            this.btnBalance.Location = new System.Drawing.Point(87, 16);
            this.btnBalance.Name = "btnBalance";
            this.btnBalance.Size = new System.Drawing.Size(99, 48);
            this.btnBalance.TabIndex = 49;
            this.btnBalance.TabStop = false;
            this.btnBalance.Text = "查询(F5)";
            this.btnBalance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBalance.Visible = false;
            this.btnBalance.Click += new System.EventHandler(this.btnBalance_Click);
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine2.Controls.Add(this.uPayAmt);
            this.panelLine2.Controls.Add(this.label2);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine2.GotColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine2.Grp = 5;
            this.panelLine2.Location = new System.Drawing.Point(0, 96);
            this.panelLine2.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(396, 59);
            this.panelLine2.TabIndex = 56;
            // 
            // uPayAmt
            // 
            this.uPayAmt.AmtFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.uPayAmt.BackColor = System.Drawing.Color.White;
            this.uPayAmt.BakAmt = System.Drawing.SystemColors.ControlText;
            this.uPayAmt.ButtonBackColor = System.Drawing.Color.Transparent;
            this.uPayAmt.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uPayAmt.LineColor = System.Drawing.Color.Black;
            this.uPayAmt.LineQty = 3;
            this.uPayAmt.LineStyle = MILELOR.Cloud.POS.ControlEx.UserAmt.LineStyles.Bottom;
            this.uPayAmt.Location = new System.Drawing.Point(105, 12);
            this.uPayAmt.Name = "uPayAmt";
            this.uPayAmt.sale_amt = "0.00";
            this.uPayAmt.Size = new System.Drawing.Size(232, 34);
            this.uPayAmt.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.label2.Location = new System.Drawing.Point(20, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 22);
            this.label2.TabIndex = 5;
            this.label2.Text = "付款金额:";
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.ForeColor = System.Drawing.Color.Silver;
            this.lblMsg.Location = new System.Drawing.Point(12, 238);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(80, 17);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Text = "读卡中。。。";
            this.lblMsg.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FrmYiKaTongPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(396, 347);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.panelLine5);
            this.Controls.Add(this.panelLine3);
            this.Controls.Add(this.panelLine2);
            this.Controls.Add(this.panelLine1);
            this.Controls.Add(this.lblTitle);
            this.Name = "FrmYiKaTongPay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "支付";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmYiKaTongPay_FormClosing);
            this.Load += new System.EventHandler(this.FrmYiKaTongPay_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmYiKaTongPay_KeyDown);
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPay)).EndInit();
            this.panelLine3.ResumeLayout(false);
            this.panelLine3.PerformLayout();
            this.panelLine5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnBalance)).EndInit();
            this.panelLine2.ResumeLayout(false);
            this.panelLine2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private System.Windows.Forms.Label lblDealNo;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnPay;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine3;
        private System.Windows.Forms.TextBox txtBalance;
        private System.Windows.Forms.Label label1;
        private MILELOR.Cloud.POS.ControlEx.UserAmt uTotalAmt;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine5;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine2;
        private MILELOR.Cloud.POS.ControlEx.UserAmt uPayAmt;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblMsg;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnBalance;
        private System.Windows.Forms.Timer timer1;
    }
}
