namespace MILELOR.Food.POS
{
    partial class FrmZDPayScan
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
            this.panelFrameEx1 = new MILELOR.Food.ControlEx.PanelFrameEx(this.components);
            this.lblpay = new System.Windows.Forms.TextBox();
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblDealNo = new System.Windows.Forms.Label();
            this.panelFrameEx2 = new MILELOR.Food.ControlEx.PanelFrameEx(this.components);
            this.buttonForImage2 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.txtPay = new System.Windows.Forms.TextBox();
            this.panelFrameEx3 = new MILELOR.Food.ControlEx.PanelFrameEx(this.components);
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtCard = new System.Windows.Forms.TextBox();
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnPay = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.lblTip = new System.Windows.Forms.Label();
            this.panelFrameEx4 = new MILELOR.Food.ControlEx.PanelFrameEx(this.components);
            this.labelEx4 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.autoCompleteBox1 = new MILELOR.Food.POS.Helper.AutoCompleteBox();
            this.pnlTitle.SuspendLayout();
            this.panelFrameEx1.SuspendLayout();
            this.panelFrameEx2.SuspendLayout();
            this.panelFrameEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPay)).BeginInit();
            this.panelFrameEx4.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(438, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(402, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(126, 25);
            this.lblTitle.Text = "智鼎会员支付";
            // 
            // panelFrameEx1
            // 
            this.panelFrameEx1.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx1.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrameEx1.BorderColorAss = System.Drawing.Color.White;
            this.panelFrameEx1.Controls.Add(this.lblpay);
            this.panelFrameEx1.Controls.Add(this.labelEx1);
            this.panelFrameEx1.Controls.Add(this.lblDealNo);
            this.panelFrameEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx1.Location = new System.Drawing.Point(2, 49);
            this.panelFrameEx1.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.Name = "panelFrameEx1";
            this.panelFrameEx1.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.ShowBorder = true;
            this.panelFrameEx1.Size = new System.Drawing.Size(438, 56);
            this.panelFrameEx1.TabIndex = 165;
            // 
            // lblpay
            // 
            this.lblpay.BackColor = System.Drawing.Color.White;
            this.lblpay.Enabled = false;
            this.lblpay.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.lblpay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.lblpay.Location = new System.Drawing.Point(134, 9);
            this.lblpay.Name = "lblpay";
            this.lblpay.ReadOnly = true;
            this.lblpay.Size = new System.Drawing.Size(230, 34);
            this.lblpay.TabIndex = 170;
            this.lblpay.Text = "200.00";
            this.lblpay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Location = new System.Drawing.Point(20, 44);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(395, 12);
            this.labelEx1.TabIndex = 169;
            this.labelEx1.Text = ".................................................................";
            // 
            // lblDealNo
            // 
            this.lblDealNo.AutoSize = true;
            this.lblDealNo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDealNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.lblDealNo.Location = new System.Drawing.Point(11, 19);
            this.lblDealNo.Name = "lblDealNo";
            this.lblDealNo.Size = new System.Drawing.Size(79, 22);
            this.lblDealNo.TabIndex = 149;
            this.lblDealNo.Text = "应付金额:";
            // 
            // panelFrameEx2
            // 
            this.panelFrameEx2.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx2.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrameEx2.BorderColorAss = System.Drawing.Color.White;
            this.panelFrameEx2.Controls.Add(this.buttonForImage2);
            this.panelFrameEx2.Controls.Add(this.labelEx2);
            this.panelFrameEx2.Controls.Add(this.label2);
            this.panelFrameEx2.Controls.Add(this.txtPay);
            this.panelFrameEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx2.Location = new System.Drawing.Point(2, 105);
            this.panelFrameEx2.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx2.Name = "panelFrameEx2";
            this.panelFrameEx2.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx2.ShowBorder = true;
            this.panelFrameEx2.Size = new System.Drawing.Size(438, 56);
            this.panelFrameEx2.TabIndex = 166;
            // 
            // buttonForImage2
            // 
            this.buttonForImage2.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.buttonForImage2.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.ButtonText = "";
            this.buttonForImage2.CornerRadius = 8;
            this.buttonForImage2.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Grp = 1;
            this.buttonForImage2.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.Location = new System.Drawing.Point(366, 9);
            this.buttonForImage2.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Name = "buttonForImage2";
            this.buttonForImage2.Size = new System.Drawing.Size(49, 41);
            this.buttonForImage2.TabIndex = 171;
            this.buttonForImage2.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage2.Click += new System.EventHandler(this.buttonForImage2_Click);
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Location = new System.Drawing.Point(2, 46);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(395, 12);
            this.labelEx2.TabIndex = 170;
            this.labelEx2.Text = ".................................................................";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label2.Location = new System.Drawing.Point(10, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 22);
            this.label2.TabIndex = 153;
            this.label2.Text = "付款金额:";
            // 
            // txtPay
            // 
            this.txtPay.BackColor = System.Drawing.Color.White;
            this.txtPay.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.txtPay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.txtPay.Location = new System.Drawing.Point(134, 11);
            this.txtPay.Name = "txtPay";
            this.txtPay.Size = new System.Drawing.Size(230, 34);
            this.txtPay.TabIndex = 152;
            this.txtPay.Text = "200.00";
            this.txtPay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPay.TextChanged += new System.EventHandler(this.txtPay_TextChanged);
            // 
            // panelFrameEx3
            // 
            this.panelFrameEx3.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx3.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrameEx3.BorderColorAss = System.Drawing.Color.White;
            this.panelFrameEx3.Controls.Add(this.labelEx3);
            this.panelFrameEx3.Controls.Add(this.label1);
            this.panelFrameEx3.Controls.Add(this.txtCard);
            this.panelFrameEx3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx3.Location = new System.Drawing.Point(2, 161);
            this.panelFrameEx3.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx3.Name = "panelFrameEx3";
            this.panelFrameEx3.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx3.ShowBorder = true;
            this.panelFrameEx3.Size = new System.Drawing.Size(438, 56);
            this.panelFrameEx3.TabIndex = 167;
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Location = new System.Drawing.Point(2, 46);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(395, 12);
            this.labelEx3.TabIndex = 170;
            this.labelEx3.Text = ".................................................................";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label1.Location = new System.Drawing.Point(10, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 22);
            this.label1.TabIndex = 153;
            this.label1.Text = "会员/手机号码:";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // txtCard
            // 
            this.txtCard.BackColor = System.Drawing.Color.White;
            this.txtCard.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.txtCard.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.txtCard.Location = new System.Drawing.Point(134, 11);
            this.txtCard.Name = "txtCard";
            this.txtCard.Size = new System.Drawing.Size(230, 34);
            this.txtCard.TabIndex = 152;
            this.txtCard.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCard.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCard_KeyDown);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnCancel.ButtonText = "取消[Esc]";
            this.btnCancel.buttonValue = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.Location = new System.Drawing.Point(272, 342);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(97, 58);
            this.btnCancel.TabIndex = 169;
            this.btnCancel.TabStop = false;
            this.btnCancel.Tag = "";
            this.btnCancel.Text = "00";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPay
            // 
            this.btnPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPay.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnPay.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnPay.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnPay.ButtonText = "支 付";
            this.btnPay.buttonValue = null;
            this.btnPay.CornerRadius = 8;
            this.btnPay.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPay.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnPay.Grp = 2;
            this.btnPay.Location = new System.Drawing.Point(163, 342);
            this.btnPay.Name = "btnPay";
            this.btnPay.Size = new System.Drawing.Size(97, 58);
            this.btnPay.TabIndex = 168;
            this.btnPay.TabStop = false;
            this.btnPay.Text = "落单";
            this.btnPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPay.UseVisualStyleBackColor = false;
            this.btnPay.Click += new System.EventHandler(this.btnPay_Click);
            // 
            // lblTip
            // 
            this.lblTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTip.ForeColor = System.Drawing.Color.Red;
            this.lblTip.Location = new System.Drawing.Point(17, 292);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(366, 47);
            this.lblTip.TabIndex = 170;
            // 
            // panelFrameEx4
            // 
            this.panelFrameEx4.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameEx4.BorderColor = System.Drawing.Color.Transparent;
            this.panelFrameEx4.BorderColorAss = System.Drawing.Color.White;
            this.panelFrameEx4.Controls.Add(this.labelEx4);
            this.panelFrameEx4.Controls.Add(this.label3);
            this.panelFrameEx4.Controls.Add(this.txtPwd);
            this.panelFrameEx4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameEx4.Location = new System.Drawing.Point(2, 217);
            this.panelFrameEx4.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx4.Name = "panelFrameEx4";
            this.panelFrameEx4.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx4.ShowBorder = true;
            this.panelFrameEx4.Size = new System.Drawing.Size(438, 56);
            this.panelFrameEx4.TabIndex = 171;
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.Location = new System.Drawing.Point(2, 46);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(395, 12);
            this.labelEx4.TabIndex = 170;
            this.labelEx4.Text = ".................................................................";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label3.Location = new System.Drawing.Point(10, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 22);
            this.label3.TabIndex = 153;
            this.label3.Text = "会员密码:";
            // 
            // txtPwd
            // 
            this.txtPwd.BackColor = System.Drawing.Color.White;
            this.txtPwd.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.txtPwd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.txtPwd.Location = new System.Drawing.Point(134, 11);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(230, 34);
            this.txtPwd.TabIndex = 152;
            this.txtPwd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPwd_KeyDown);
            // 
            // autoCompleteBox1
            // 
            this.autoCompleteBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.autoCompleteBox1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.autoCompleteBox1.FormattingEnabled = true;
            this.autoCompleteBox1.HorizontalScrollbar = true;
            this.autoCompleteBox1.ItemHeight = 15;
            this.autoCompleteBox1.Location = new System.Drawing.Point(95, 414);
            this.autoCompleteBox1.MaxCount = 0;
            this.autoCompleteBox1.Name = "autoCompleteBox1";
            this.autoCompleteBox1.ShowIndex = 0;
            this.autoCompleteBox1.Size = new System.Drawing.Size(371, 188);
            this.autoCompleteBox1.SplitChar = '\0';
            this.autoCompleteBox1.TabIndex = 175;
            this.autoCompleteBox1.Visible = false;
            // 
            // FrmZDPayScan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 418);
            this.Controls.Add(this.autoCompleteBox1);
            this.Controls.Add(this.panelFrameEx4);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPay);
            this.Controls.Add(this.panelFrameEx3);
            this.Controls.Add(this.panelFrameEx2);
            this.Controls.Add(this.panelFrameEx1);
            this.Name = "FrmZDPayScan";
            this.Text = "智鼎会员支付";
            this.Load += new System.EventHandler(this.FrmZDPayScan_Load);
            this.Shown += new System.EventHandler(this.FrmZDPayScan_Shown);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelFrameEx1, 0);
            this.Controls.SetChildIndex(this.panelFrameEx2, 0);
            this.Controls.SetChildIndex(this.panelFrameEx3, 0);
            this.Controls.SetChildIndex(this.btnPay, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.lblTip, 0);
            this.Controls.SetChildIndex(this.panelFrameEx4, 0);
            this.Controls.SetChildIndex(this.autoCompleteBox1, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelFrameEx1.ResumeLayout(false);
            this.panelFrameEx1.PerformLayout();
            this.panelFrameEx2.ResumeLayout(false);
            this.panelFrameEx2.PerformLayout();
            this.panelFrameEx3.ResumeLayout(false);
            this.panelFrameEx3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPay)).EndInit();
            this.panelFrameEx4.ResumeLayout(false);
            this.panelFrameEx4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx1;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private System.Windows.Forms.Label lblDealNo;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx2;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage2;
        private MILELOR.Food.ControlEx.LabelEx labelEx2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPay;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx3;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCard;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;
        private MILELOR.Food.ControlEx.ButtonEx btnPay;
        private System.Windows.Forms.Label lblTip;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx4;
        private MILELOR.Food.ControlEx.LabelEx labelEx4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtPwd;
        private System.Windows.Forms.TextBox lblpay;
        private MILELOR.Food.POS.Helper.AutoCompleteBox autoCompleteBox1;
    }
}
