namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmPayXzb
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
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.uTotalAmt = new MILELOR.Cloud.POS.ControlEx.UserAmt();
            this.lblDealNo = new System.Windows.Forms.Label();
            this.panelLine5 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnCancelPay = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnPay = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnInput = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.uPayAmt = new MILELOR.Cloud.POS.ControlEx.UserAmt();
            this.label2 = new System.Windows.Forms.Label();
            this.panelLine4 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblMsg = new System.Windows.Forms.Label();
            this.panelLine1.SuspendLayout();
            this.panelLine5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancelPay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.panelLine2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnInput)).BeginInit();
            this.panelLine4.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Size = new System.Drawing.Size(112, 27);
            this.lblTitle.Text = "校之宝支付";
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine1.Controls.Add(this.uTotalAmt);
            this.panelLine1.Controls.Add(this.lblDealNo);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.GotColor = System.Drawing.Color.Transparent;
            this.panelLine1.Grp = 5;
            this.panelLine1.Location = new System.Drawing.Point(2, 52);
            this.panelLine1.LostColor = System.Drawing.Color.Transparent;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(392, 59);
            this.panelLine1.TabIndex = 46;
            // 
            // uTotalAmt
            // 
            this.uTotalAmt.AmtFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.uTotalAmt.BackColor = System.Drawing.Color.White;
            this.uTotalAmt.BakAmt = System.Drawing.SystemColors.ControlText;
            this.uTotalAmt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uTotalAmt.ButtonBackColor = System.Drawing.Color.Transparent;
            this.uTotalAmt.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uTotalAmt.LineColor = System.Drawing.Color.Black;
            this.uTotalAmt.LineQty = 3;
            this.uTotalAmt.LineStyle = MILELOR.Cloud.POS.ControlEx.UserAmt.LineStyles.Rectangle;
            this.uTotalAmt.LineWidth = 4;
            this.uTotalAmt.Location = new System.Drawing.Point(105, 13);
            this.uTotalAmt.Name = "uTotalAmt";
            this.uTotalAmt.NumHeight = 50;
            this.uTotalAmt.NumWidth = 25;
            this.uTotalAmt.sale_amt = "0.00";
            this.uTotalAmt.Size = new System.Drawing.Size(225, 34);
            this.uTotalAmt.TabIndex = 12;
            // 
            // lblDealNo
            // 
            this.lblDealNo.AutoSize = true;
            this.lblDealNo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDealNo.ForeColor = System.Drawing.Color.Black;
            this.lblDealNo.Location = new System.Drawing.Point(20, 15);
            this.lblDealNo.Name = "lblDealNo";
            this.lblDealNo.Size = new System.Drawing.Size(79, 22);
            this.lblDealNo.TabIndex = 4;
            this.lblDealNo.Text = "应付金额:";
            // 
            // panelLine5
            // 
            this.panelLine5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine5.Controls.Add(this.btnCancelPay);
            this.panelLine5.Controls.Add(this.btnPay);
            this.panelLine5.Controls.Add(this.btnCancel);
            this.panelLine5.CornerRadius = 8;
            this.panelLine5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine5.GotColor = System.Drawing.Color.Transparent;
            this.panelLine5.Grp = 1;
            this.panelLine5.Location = new System.Drawing.Point(2, 217);
            this.panelLine5.LostColor = System.Drawing.Color.Transparent;
            this.panelLine5.Name = "panelLine5";
            this.panelLine5.Size = new System.Drawing.Size(392, 94);
            this.panelLine5.TabIndex = 56;
            // 
            // btnCancelPay
            // 
            this.btnCancelPay.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancelPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancelPay.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnCancelPay.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(122)))), ((int)(((byte)(122)))));
            this.btnCancelPay.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.btnCancelPay.ButtonText = "取消收款(F3)";
            this.btnCancelPay.CornerRadius = 8;
            this.btnCancelPay.EnterColor = System.Drawing.Color.Green;
            this.btnCancelPay.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancelPay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancelPay.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancelPay.Grp = 2;
            this.btnCancelPay.HotKey = "";
            this.btnCancelPay.IsPay = "0";
            this.btnCancelPay.Location = new System.Drawing.Point(149, 23);
            this.btnCancelPay.Name = "btnCancelPay";
            this.btnCancelPay.Size = new System.Drawing.Size(107, 48);
            this.btnCancelPay.TabIndex = 49;
            this.btnCancelPay.TabStop = false;
            this.btnCancelPay.Text = "查询(F5)";
            this.btnCancelPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancelPay.Click += new System.EventHandler(this.btnCancelPay_Click);
            // 
            // btnPay
            // 
            this.btnPay.BorderColor = System.Drawing.Color.Transparent;
            this.btnPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPay.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnPay.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(122)))), ((int)(((byte)(122)))));
            this.btnPay.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.btnPay.ButtonText = "发起收款(F2)";
            this.btnPay.CornerRadius = 8;
            this.btnPay.EnterColor = System.Drawing.Color.Green;
            this.btnPay.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPay.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnPay.Grp = 2;
            this.btnPay.HotKey = "";
            this.btnPay.IsPay = "0";
            this.btnPay.Location = new System.Drawing.Point(19, 23);
            this.btnPay.Name = "btnPay";
            this.btnPay.Size = new System.Drawing.Size(107, 48);
            this.btnPay.TabIndex = 47;
            this.btnPay.TabStop = false;
            this.btnPay.Text = "查询(F5)";
            this.btnPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPay.Click += new System.EventHandler(this.btnPay_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(245)))), ((int)(((byte)(2)))));
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnCancel.ButtonText = "取消(Esc)";
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(279, 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 48);
            this.btnCancel.TabIndex = 48;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine2.Controls.Add(this.btnInput);
            this.panelLine2.Controls.Add(this.uPayAmt);
            this.panelLine2.Controls.Add(this.label2);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine2.GotColor = System.Drawing.Color.Transparent;
            this.panelLine2.Grp = 5;
            this.panelLine2.Location = new System.Drawing.Point(2, 111);
            this.panelLine2.LostColor = System.Drawing.Color.Transparent;
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(392, 59);
            this.panelLine2.TabIndex = 57;
            // 
            // btnInput
            // 
            this.btnInput.BorderColor = System.Drawing.Color.Transparent;
            this.btnInput.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnInput.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rounded;
            this.btnInput.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(122)))), ((int)(((byte)(122)))));
            this.btnInput.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.btnInput.ButtonText = "输入(F5)";
            this.btnInput.CornerRadius = 8;
            this.btnInput.EnterColor = System.Drawing.Color.Green;
            this.btnInput.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnInput.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnInput.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnInput.Grp = 2;
            this.btnInput.HotKey = "";
            this.btnInput.IsPay = "0";
            this.btnInput.Location = new System.Drawing.Point(336, 5);
            this.btnInput.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.btnInput.Name = "btnInput";
            this.btnInput.Size = new System.Drawing.Size(54, 45);
            this.btnInput.TabIndex = 48;
            this.btnInput.TabStop = false;
            this.btnInput.Text = "查询(F5)";
            this.btnInput.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnInput.Click += new System.EventHandler(this.btnInput_Click);
            // 
            // uPayAmt
            // 
            this.uPayAmt.AmtFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.uPayAmt.BackColor = System.Drawing.Color.White;
            this.uPayAmt.BakAmt = System.Drawing.SystemColors.ControlText;
            this.uPayAmt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uPayAmt.ButtonBackColor = System.Drawing.Color.Transparent;
            this.uPayAmt.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uPayAmt.LineColor = System.Drawing.Color.Black;
            this.uPayAmt.LineQty = 3;
            this.uPayAmt.LineStyle = MILELOR.Cloud.POS.ControlEx.UserAmt.LineStyles.Rectangle;
            this.uPayAmt.LineWidth = 4;
            this.uPayAmt.Location = new System.Drawing.Point(105, 12);
            this.uPayAmt.Name = "uPayAmt";
            this.uPayAmt.NumHeight = 50;
            this.uPayAmt.NumWidth = 25;
            this.uPayAmt.sale_amt = "0.00";
            this.uPayAmt.Size = new System.Drawing.Size(225, 34);
            this.uPayAmt.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(20, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 22);
            this.label2.TabIndex = 5;
            this.label2.Text = "付款金额:";
            // 
            // panelLine4
            // 
            this.panelLine4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine4.Controls.Add(this.lblMsg);
            this.panelLine4.CornerRadius = 8;
            this.panelLine4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine4.GotColor = System.Drawing.Color.Transparent;
            this.panelLine4.Grp = 5;
            this.panelLine4.Location = new System.Drawing.Point(2, 170);
            this.panelLine4.LostColor = System.Drawing.Color.Transparent;
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new System.Drawing.Size(392, 47);
            this.panelLine4.TabIndex = 58;
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.ForeColor = System.Drawing.Color.Black;
            this.lblMsg.Location = new System.Drawing.Point(21, 13);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(0, 17);
            this.lblMsg.TabIndex = 0;
            // 
            // FrmPayXzb
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(396, 313);
            this.Controls.Add(this.panelLine4);
            this.Controls.Add(this.panelLine2);
            this.Controls.Add(this.panelLine5);
            this.Controls.Add(this.panelLine1);
            this.Name = "FrmPayXzb";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "校之宝收款";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPayXzb_KeyDown);
            this.Controls.SetChildIndex(this.panelLine1, 0);
            this.Controls.SetChildIndex(this.panelLine5, 0);
            this.Controls.SetChildIndex(this.panelLine2, 0);
            this.Controls.SetChildIndex(this.panelLine4, 0);
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            this.panelLine5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancelPay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.panelLine2.ResumeLayout(false);
            this.panelLine2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnInput)).EndInit();
            this.panelLine4.ResumeLayout(false);
            this.panelLine4.PerformLayout();
            this.ResumeLayout(false);

        }

        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private MILELOR.Cloud.POS.ControlEx.UserAmt uTotalAmt;
        private System.Windows.Forms.Label lblDealNo;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine5;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnPay;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine2;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnInput;
        private MILELOR.Cloud.POS.ControlEx.UserAmt uPayAmt;
        private System.Windows.Forms.Label label2;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine4;
        private System.Windows.Forms.Label lblMsg;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancelPay;
    }
}
