namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmMorePay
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMorePay));
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlBankCard = new System.Windows.Forms.Panel();
            this.btnSubItemNextPage = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSubItemUpPage = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnZhifb = new MILELOR.Cloud.POS.ControlEx.LabelExNew(this.components);
            this.btnToken = new MILELOR.Cloud.POS.ControlEx.LabelExNew(this.components);
            this.btnvipDebt = new MILELOR.Cloud.POS.ControlEx.LabelExNew(this.components);
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubItemNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubItemUpPage)).BeginInit();
            this.panelLine1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(0, 25);
            this.lblTitle.Text = "";
            // 
            // panel3
            // 
            this.panel3.AutoScroll = true;
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.pnlBankCard);
            this.panel3.Controls.Add(this.btnSubItemNextPage);
            this.panel3.Controls.Add(this.btnSubItemUpPage);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(2, 178);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(585, 97);
            this.panel3.TabIndex = 25;
            // 
            // pnlBankCard
            // 
            this.pnlBankCard.BackColor = System.Drawing.Color.White;
            this.pnlBankCard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBankCard.Location = new System.Drawing.Point(56, 0);
            this.pnlBankCard.Name = "pnlBankCard";
            this.pnlBankCard.Size = new System.Drawing.Size(470, 97);
            this.pnlBankCard.TabIndex = 23;
            // 
            // btnSubItemNextPage
            // 
            this.btnSubItemNextPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSubItemNextPage.BackgroundImage")));
            this.btnSubItemNextPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSubItemNextPage.BorderColor = System.Drawing.Color.Transparent;
            this.btnSubItemNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSubItemNextPage.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.ButtonText2;
            this.btnSubItemNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(241)))), ((int)(((byte)(238)))));
            this.btnSubItemNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(241)))), ((int)(((byte)(238)))));
            this.btnSubItemNextPage.ButtonText = "";
            this.btnSubItemNextPage.CornerRadius = 0;
            this.btnSubItemNextPage.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSubItemNextPage.EnterColor = System.Drawing.Color.Green;
            this.btnSubItemNextPage.ForeColor = System.Drawing.SystemColors.GrayText;
            this.btnSubItemNextPage.ForeFont = new System.Drawing.Font("宋体", 42F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSubItemNextPage.Grp = 2;
            this.btnSubItemNextPage.HotKey = "";
            this.btnSubItemNextPage.IsPay = "0";
            this.btnSubItemNextPage.Location = new System.Drawing.Point(526, 0);
            this.btnSubItemNextPage.Name = "btnSubItemNextPage";
            this.btnSubItemNextPage.Size = new System.Drawing.Size(59, 97);
            this.btnSubItemNextPage.TabIndex = 25;
            this.btnSubItemNextPage.TabStop = false;
            this.btnSubItemNextPage.Tag = "next";
            this.btnSubItemNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSubItemNextPage.Click += new System.EventHandler(this.btnSubItemNextPage_Click);
            // 
            // btnSubItemUpPage
            // 
            this.btnSubItemUpPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSubItemUpPage.BackgroundImage")));
            this.btnSubItemUpPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSubItemUpPage.BorderColor = System.Drawing.Color.Transparent;
            this.btnSubItemUpPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSubItemUpPage.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.ButtonText2;
            this.btnSubItemUpPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(241)))), ((int)(((byte)(238)))));
            this.btnSubItemUpPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(241)))), ((int)(((byte)(238)))));
            this.btnSubItemUpPage.ButtonText = "";
            this.btnSubItemUpPage.CornerRadius = 0;
            this.btnSubItemUpPage.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSubItemUpPage.EnterColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnSubItemUpPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSubItemUpPage.ForeFont = new System.Drawing.Font("宋体", 42F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSubItemUpPage.Grp = 2;
            this.btnSubItemUpPage.HotKey = "";
            this.btnSubItemUpPage.IsPay = "0";
            this.btnSubItemUpPage.Location = new System.Drawing.Point(0, 0);
            this.btnSubItemUpPage.Name = "btnSubItemUpPage";
            this.btnSubItemUpPage.Size = new System.Drawing.Size(56, 97);
            this.btnSubItemUpPage.TabIndex = 24;
            this.btnSubItemUpPage.TabStop = false;
            this.btnSubItemUpPage.Tag = "pre";
            this.btnSubItemUpPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSubItemUpPage.Click += new System.EventHandler(this.btnSubItemUpPage_Click);
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.btnZhifb);
            this.panelLine1.Controls.Add(this.btnToken);
            this.panelLine1.Controls.Add(this.btnvipDebt);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.GotColor = System.Drawing.Color.Transparent;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(2, 52);
            this.panelLine1.LostColor = System.Drawing.Color.Transparent;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(585, 126);
            this.panelLine1.TabIndex = 26;
            // 
            // btnZhifb
            // 
            this.btnZhifb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZhifb.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(249)))));
            this.btnZhifb.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(151)))), ((int)(((byte)(151)))));
            this.btnZhifb.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelExNew.EBorderSides.None;
            this.btnZhifb.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.btnZhifb.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnZhifb.BorderWidth = 1;
            this.btnZhifb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZhifb.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnZhifb.ForeColor = System.Drawing.Color.Black;
            this.btnZhifb.FunckeyHeight = 15;
            this.btnZhifb.FuncKeyText = "";
            this.btnZhifb.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnZhifb.HotKey = "";
            this.btnZhifb.Image = ((System.Drawing.Image)(resources.GetObject("btnZhifb.Image")));
            this.btnZhifb.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnZhifb.IsPay = "0";
            this.btnZhifb.Location = new System.Drawing.Point(22, 18);
            this.btnZhifb.Margin = new System.Windows.Forms.Padding(0);
            this.btnZhifb.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnZhifb.Name = "btnZhifb";
            this.btnZhifb.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.btnZhifb.Size = new System.Drawing.Size(165, 90);
            this.btnZhifb.TabIndex = 82;
            this.btnZhifb.Tag = "1";
            this.btnZhifb.Text = "支付宝";
            this.btnZhifb.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnZhifb.Click += new System.EventHandler(this.btnPayType_Click);
            // 
            // btnToken
            // 
            this.btnToken.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnToken.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(249)))));
            this.btnToken.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(151)))), ((int)(((byte)(151)))));
            this.btnToken.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelExNew.EBorderSides.None;
            this.btnToken.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.btnToken.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnToken.BorderWidth = 1;
            this.btnToken.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnToken.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnToken.ForeColor = System.Drawing.Color.Black;
            this.btnToken.FunckeyHeight = 15;
            this.btnToken.FuncKeyText = "";
            this.btnToken.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnToken.HotKey = "";
            this.btnToken.Image = ((System.Drawing.Image)(resources.GetObject("btnToken.Image")));
            this.btnToken.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnToken.IsPay = "0";
            this.btnToken.Location = new System.Drawing.Point(211, 18);
            this.btnToken.Margin = new System.Windows.Forms.Padding(0);
            this.btnToken.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnToken.Name = "btnToken";
            this.btnToken.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.btnToken.Size = new System.Drawing.Size(165, 90);
            this.btnToken.TabIndex = 83;
            this.btnToken.Tag = "2";
            this.btnToken.Text = "礼券消费";
            this.btnToken.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnToken.Click += new System.EventHandler(this.btnPayType_Click);
            // 
            // btnvipDebt
            // 
            this.btnvipDebt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnvipDebt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(249)))));
            this.btnvipDebt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(151)))), ((int)(((byte)(151)))));
            this.btnvipDebt.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelExNew.EBorderSides.None;
            this.btnvipDebt.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.btnvipDebt.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnvipDebt.BorderWidth = 1;
            this.btnvipDebt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnvipDebt.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnvipDebt.ForeColor = System.Drawing.Color.Black;
            this.btnvipDebt.FunckeyHeight = 15;
            this.btnvipDebt.FuncKeyText = "";
            this.btnvipDebt.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnvipDebt.HotKey = "";
            this.btnvipDebt.Image = ((System.Drawing.Image)(resources.GetObject("btnvipDebt.Image")));
            this.btnvipDebt.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnvipDebt.IsPay = "0";
            this.btnvipDebt.Location = new System.Drawing.Point(400, 18);
            this.btnvipDebt.Margin = new System.Windows.Forms.Padding(0);
            this.btnvipDebt.mkeyFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnvipDebt.Name = "btnvipDebt";
            this.btnvipDebt.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.btnvipDebt.Size = new System.Drawing.Size(165, 90);
            this.btnvipDebt.TabIndex = 84;
            this.btnvipDebt.Tag = "3";
            this.btnvipDebt.Text = "会员欠款";
            this.btnvipDebt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnvipDebt.Click += new System.EventHandler(this.btnPayType_Click);
            // 
            // FrmMorePay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(589, 278);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panelLine1);
            this.Name = "FrmMorePay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "更多支付";
            this.Load += new System.EventHandler(this.FrmMorePay_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMorePay_KeyDown);
            this.Controls.SetChildIndex(this.panelLine1, 0);
            this.Controls.SetChildIndex(this.panel3, 0);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSubItemNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubItemUpPage)).EndInit();
            this.panelLine1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel pnlBankCard;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSubItemNextPage;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSubItemUpPage;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private MILELOR.Cloud.POS.ControlEx.LabelExNew btnvipDebt;
        private MILELOR.Cloud.POS.ControlEx.LabelExNew btnToken;
        private MILELOR.Cloud.POS.ControlEx.LabelExNew btnZhifb;
    }
}
