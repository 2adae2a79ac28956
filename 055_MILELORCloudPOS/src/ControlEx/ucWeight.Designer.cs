namespace MILELOR.Cloud.POS.ControlEx
{
	partial class ucWeight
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

		#region 组件设计器生成的代码

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlWeight = new PanelLine(this.components);
			this.pnlItemWeight = new PanelLine(this.components);
			this.labTare = new System.Windows.Forms.Label();
			this.lblSetZero = new System.Windows.Forms.Label();
			this.lbl_weight = new LabelEx();
			this.lblWeight = new LabelEx();
			this.pnlStatus = new PanelLine(this.components);
			this.btnSureWeight = new Bntex();
			this.panelLine1 = new PanelLine(this.components);
			this.lblState = new LabelEx();
			this.lbl_state = new LabelEx();
			this.pnlItemPrice = new PanelLine(this.components);
			this.lbl_price = new LabelEx();
			this.lblPrice = new LabelEx();
			this.pnlItemAmt = new PanelLine(this.components);
			this.lbl_amt = new LabelEx();
			this.lblAmt = new LabelEx();
			this.pnlItemName = new PanelLine(this.components);
			this.lbl_Name = new LabelEx();
			this.lblName = new LabelEx();
			this.pnlWeight.SuspendLayout();
			this.pnlItemWeight.SuspendLayout();
			this.pnlStatus.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnSureWeight)).BeginInit();
			this.panelLine1.SuspendLayout();
			this.pnlItemPrice.SuspendLayout();
			this.pnlItemAmt.SuspendLayout();
			this.pnlItemName.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlWeight
			// 
			this.pnlWeight.BackColor = System.Drawing.Color.FromArgb(62, 71, 50);
			this.pnlWeight.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
			this.pnlWeight.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlWeight.Controls.Add(this.pnlItemWeight);
			this.pnlWeight.Controls.Add(this.pnlStatus);
			this.pnlWeight.Controls.Add(this.pnlItemPrice);
			this.pnlWeight.Controls.Add(this.pnlItemAmt);
			this.pnlWeight.Controls.Add(this.pnlItemName);
			this.pnlWeight.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlWeight.GotColor = System.Drawing.Color.FromArgb(62, 71, 50);
			this.pnlWeight.Grp = 1;
			this.pnlWeight.Location = new System.Drawing.Point(0, 0);
			this.pnlWeight.LostColor = System.Drawing.Color.FromArgb(62, 71, 50);
			this.pnlWeight.Name = "pnlWeight";
			this.pnlWeight.Size = new System.Drawing.Size(637, 111);
			this.pnlWeight.TabIndex = 17;
			// 
			// pnlItemWeight
			// 
			this.pnlItemWeight.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
			this.pnlItemWeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlItemWeight.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlItemWeight.Controls.Add(this.labTare);
			this.pnlItemWeight.Controls.Add(this.lblSetZero);
			this.pnlItemWeight.Controls.Add(this.lbl_weight);
			this.pnlItemWeight.Controls.Add(this.lblWeight);
			this.pnlItemWeight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlItemWeight.GotColor = System.Drawing.Color.FromArgb(62, 71, 50);
			this.pnlItemWeight.Grp = 1;
			this.pnlItemWeight.Location = new System.Drawing.Point(96, 0);
			this.pnlItemWeight.LostColor = System.Drawing.Color.FromArgb(62, 71, 50);
			this.pnlItemWeight.Name = "pnlItemWeight";
			this.pnlItemWeight.Size = new System.Drawing.Size(136, 111);
			this.pnlItemWeight.TabIndex = 10;
			// 
			// labTare
			// 
			this.labTare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labTare.BackColor = System.Drawing.Color.Gray;
			this.labTare.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labTare.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labTare.ForeColor = System.Drawing.Color.White;
			this.labTare.Location = new System.Drawing.Point(86, 34);
			this.labTare.Name = "labTare";
			this.labTare.Size = new System.Drawing.Size(46, 30);
			this.labTare.TabIndex = 6;
			this.labTare.Text = "去皮";
			this.labTare.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labTare.Visible = false;
			this.labTare.Click += new System.EventHandler(this.labTare_Click);
			// 
			// lblSetZero
			// 
			this.lblSetZero.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblSetZero.BackColor = System.Drawing.Color.Gray;
			this.lblSetZero.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblSetZero.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblSetZero.ForeColor = System.Drawing.Color.White;
			this.lblSetZero.Location = new System.Drawing.Point(85, 0);
			this.lblSetZero.Name = "lblSetZero";
			this.lblSetZero.Size = new System.Drawing.Size(46, 30);
			this.lblSetZero.TabIndex = 5;
			this.lblSetZero.Text = "归零";
			this.lblSetZero.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblSetZero.Visible = false;
			this.lblSetZero.Click += new System.EventHandler(this.lblSetZero_Click);
			// 
			// lbl_weight
			// 
			this.lbl_weight.AutoSize = true;
			this.lbl_weight.BackColor = System.Drawing.Color.Transparent;
			this.lbl_weight.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lbl_weight.ForeColor = System.Drawing.Color.White;
			this.lbl_weight.Location = new System.Drawing.Point(-2, 2);
			this.lbl_weight.Name = "lbl_weight";
			this.lbl_weight.Size = new System.Drawing.Size(110, 31);
			this.lbl_weight.TabIndex = 0;
			this.lbl_weight.Text = "重量(kg)";
			// 
			// lblWeight
			// 
			this.lblWeight.BackColor = System.Drawing.Color.Transparent;
			this.lblWeight.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblWeight.Font = new System.Drawing.Font("微软雅黑", 24.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblWeight.ForeColor = System.Drawing.Color.FromArgb(176, 170, 54);
			this.lblWeight.Location = new System.Drawing.Point(0, 57);
			this.lblWeight.Name = "lblWeight";
			this.lblWeight.Size = new System.Drawing.Size(134, 52);
			this.lblWeight.TabIndex = 4;
			this.lblWeight.Text = "15.0000";
			// 
			// pnlStatus
			// 
			this.pnlStatus.BorderColor = System.Drawing.Color.FromArgb(62, 71, 50);
			this.pnlStatus.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlStatus.Controls.Add(this.btnSureWeight);
			this.pnlStatus.Controls.Add(this.panelLine1);
			this.pnlStatus.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlStatus.GotColor = System.Drawing.Color.FromArgb(62, 71, 50);
			this.pnlStatus.Grp = 1;
			this.pnlStatus.Location = new System.Drawing.Point(0, 0);
			this.pnlStatus.LostColor = System.Drawing.Color.FromArgb(62, 71, 50);
			this.pnlStatus.Name = "pnlStatus";
			this.pnlStatus.Size = new System.Drawing.Size(96, 111);
			this.pnlStatus.TabIndex = 9;
			// 
			// btnSureWeight
			// 
			this.btnSureWeight.BorderColor = System.Drawing.Color.Transparent;
			this.btnSureWeight.BorderType = System.Windows.Forms.DockStyle.None;
			this.btnSureWeight.BtnStyle = Bntex.ButtonStyle.RoundRect;
			this.btnSureWeight.ButtonGotColor = System.Drawing.Color.FromArgb(230, 140, 43);
			this.btnSureWeight.ButtonLostColor = System.Drawing.Color.FromArgb(247, 107, 63);
			this.btnSureWeight.ButtonText = "确认";
			this.btnSureWeight.CornerRadius = 8;
			this.btnSureWeight.Enabled = false;
			this.btnSureWeight.EnterColor = System.Drawing.Color.Green;
			this.btnSureWeight.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.btnSureWeight.ForeFont = new System.Drawing.Font("微软雅黑", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnSureWeight.Grp = 2;
			this.btnSureWeight.HotKey = "";
			this.btnSureWeight.IsPay = "0";
			this.btnSureWeight.Location = new System.Drawing.Point(3, 61);
			this.btnSureWeight.Name = "btnSureWeight";
			this.btnSureWeight.Size = new System.Drawing.Size(85, 42);
			this.btnSureWeight.TabIndex = 6;
			this.btnSureWeight.TabStop = false;
			this.btnSureWeight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelLine1
			// 
			this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
			this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
			this.panelLine1.Controls.Add(this.lblState);
			this.panelLine1.Controls.Add(this.lbl_state);
			this.panelLine1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelLine1.GotColor = System.Drawing.Color.Transparent;
			this.panelLine1.Grp = 1;
			this.panelLine1.Location = new System.Drawing.Point(0, 0);
			this.panelLine1.LostColor = System.Drawing.Color.Transparent;
			this.panelLine1.Name = "panelLine1";
			this.panelLine1.Size = new System.Drawing.Size(96, 55);
			this.panelLine1.TabIndex = 5;
			// 
			// lblState
			// 
			this.lblState.AutoSize = true;
			this.lblState.Font = new System.Drawing.Font("微软雅黑", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblState.ForeColor = System.Drawing.Color.Green;
			this.lblState.Location = new System.Drawing.Point(-9, 0);
			this.lblState.Name = "lblState";
			this.lblState.Size = new System.Drawing.Size(43, 46);
			this.lblState.TabIndex = 0;
			this.lblState.Text = "●";
			// 
			// lbl_state
			// 
			this.lbl_state.AutoSize = true;
			this.lbl_state.BackColor = System.Drawing.Color.Transparent;
			this.lbl_state.Font = new System.Drawing.Font("微软雅黑", 22F);
			this.lbl_state.ForeColor = System.Drawing.Color.White;
			this.lbl_state.Location = new System.Drawing.Point(27, 5);
			this.lbl_state.Name = "lbl_state";
			this.lbl_state.Size = new System.Drawing.Size(77, 39);
			this.lbl_state.TabIndex = 3;
			this.lbl_state.Text = "稳定";
			// 
			// pnlItemPrice
			// 
			this.pnlItemPrice.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
			this.pnlItemPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlItemPrice.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlItemPrice.Controls.Add(this.lbl_price);
			this.pnlItemPrice.Controls.Add(this.lblPrice);
			this.pnlItemPrice.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlItemPrice.GotColor = System.Drawing.Color.FromArgb(62, 71, 50);
			this.pnlItemPrice.Grp = 1;
			this.pnlItemPrice.Location = new System.Drawing.Point(232, 0);
			this.pnlItemPrice.LostColor = System.Drawing.Color.FromArgb(62, 71, 50);
			this.pnlItemPrice.Name = "pnlItemPrice";
			this.pnlItemPrice.Size = new System.Drawing.Size(135, 111);
			this.pnlItemPrice.TabIndex = 10;
			// 
			// lbl_price
			// 
			this.lbl_price.AutoSize = true;
			this.lbl_price.BackColor = System.Drawing.Color.Transparent;
			this.lbl_price.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lbl_price.ForeColor = System.Drawing.Color.White;
			this.lbl_price.Location = new System.Drawing.Point(-2, 2);
			this.lbl_price.Name = "lbl_price";
			this.lbl_price.Size = new System.Drawing.Size(145, 31);
			this.lbl_price.TabIndex = 1;
			this.lbl_price.Text = "单价(元/kg)";
			// 
			// lblPrice
			// 
			this.lblPrice.BackColor = System.Drawing.Color.Transparent;
			this.lblPrice.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblPrice.Font = new System.Drawing.Font("微软雅黑", 24.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblPrice.ForeColor = System.Drawing.Color.FromArgb(176, 170, 54);
			this.lblPrice.Location = new System.Drawing.Point(0, 57);
			this.lblPrice.Name = "lblPrice";
			this.lblPrice.Size = new System.Drawing.Size(133, 52);
			this.lblPrice.TabIndex = 5;
			this.lblPrice.Text = "20000.00";
			// 
			// pnlItemAmt
			// 
			this.pnlItemAmt.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
			this.pnlItemAmt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlItemAmt.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlItemAmt.Controls.Add(this.lbl_amt);
			this.pnlItemAmt.Controls.Add(this.lblAmt);
			this.pnlItemAmt.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlItemAmt.GotColor = System.Drawing.Color.FromArgb(62, 71, 50);
			this.pnlItemAmt.Grp = 1;
			this.pnlItemAmt.Location = new System.Drawing.Point(367, 0);
			this.pnlItemAmt.LostColor = System.Drawing.Color.FromArgb(62, 71, 50);
			this.pnlItemAmt.Name = "pnlItemAmt";
			this.pnlItemAmt.Size = new System.Drawing.Size(135, 111);
			this.pnlItemAmt.TabIndex = 10;
			// 
			// lbl_amt
			// 
			this.lbl_amt.AutoSize = true;
			this.lbl_amt.BackColor = System.Drawing.Color.Transparent;
			this.lbl_amt.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lbl_amt.ForeColor = System.Drawing.Color.White;
			this.lbl_amt.Location = new System.Drawing.Point(2, 2);
			this.lbl_amt.Name = "lbl_amt";
			this.lbl_amt.Size = new System.Drawing.Size(104, 31);
			this.lbl_amt.TabIndex = 2;
			this.lbl_amt.Text = "金额(元)";
			// 
			// lblAmt
			// 
			this.lblAmt.BackColor = System.Drawing.Color.Transparent;
			this.lblAmt.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblAmt.Font = new System.Drawing.Font("微软雅黑", 24.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblAmt.ForeColor = System.Drawing.Color.FromArgb(176, 170, 54);
			this.lblAmt.Location = new System.Drawing.Point(0, 57);
			this.lblAmt.Name = "lblAmt";
			this.lblAmt.Size = new System.Drawing.Size(133, 52);
			this.lblAmt.TabIndex = 6;
			this.lblAmt.Text = "30000.00";
			// 
			// pnlItemName
			// 
			this.pnlItemName.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
			this.pnlItemName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlItemName.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlItemName.Controls.Add(this.lbl_Name);
			this.pnlItemName.Controls.Add(this.lblName);
			this.pnlItemName.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlItemName.GotColor = System.Drawing.Color.FromArgb(62, 71, 50);
			this.pnlItemName.Grp = 1;
			this.pnlItemName.Location = new System.Drawing.Point(502, 0);
			this.pnlItemName.LostColor = System.Drawing.Color.FromArgb(62, 71, 50);
			this.pnlItemName.Name = "pnlItemName";
			this.pnlItemName.Size = new System.Drawing.Size(135, 111);
			this.pnlItemName.TabIndex = 10;
			// 
			// lbl_Name
			// 
			this.lbl_Name.AutoSize = true;
			this.lbl_Name.BackColor = System.Drawing.Color.Transparent;
			this.lbl_Name.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lbl_Name.ForeColor = System.Drawing.Color.White;
			this.lbl_Name.Location = new System.Drawing.Point(2, 2);
			this.lbl_Name.Name = "lbl_Name";
			this.lbl_Name.Size = new System.Drawing.Size(110, 31);
			this.lbl_Name.TabIndex = 7;
			this.lbl_Name.Text = "商品名称";
			this.lbl_Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblName
			// 
			this.lblName.AutoEllipsis = true;
			this.lblName.BackColor = System.Drawing.Color.Transparent;
			this.lblName.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblName.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblName.ForeColor = System.Drawing.Color.White;
			this.lblName.Location = new System.Drawing.Point(0, 57);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(133, 52);
			this.lblName.TabIndex = 8;
			this.lblName.Text = "平安果";
			// 
			// ucWeight
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlWeight);
			this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "ucWeight";
			this.Size = new System.Drawing.Size(637, 111);
			this.Load += new System.EventHandler(this.ucWegiht_Load);
			this.Resize += new System.EventHandler(this.ucWegiht_Resize);
			this.pnlWeight.ResumeLayout(false);
			this.pnlItemWeight.ResumeLayout(false);
			this.pnlItemWeight.PerformLayout();
			this.pnlStatus.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnSureWeight)).EndInit();
			this.panelLine1.ResumeLayout(false);
			this.panelLine1.PerformLayout();
			this.pnlItemPrice.ResumeLayout(false);
			this.pnlItemPrice.PerformLayout();
			this.pnlItemAmt.ResumeLayout(false);
			this.pnlItemAmt.PerformLayout();
			this.pnlItemName.ResumeLayout(false);
			this.pnlItemName.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private PanelLine pnlWeight;
		public PanelLine pnlItemWeight;
		private LabelEx lbl_weight;
		public LabelEx lblWeight;
		public PanelLine pnlStatus;
		public PanelLine pnlItemPrice;
		private LabelEx lbl_price;
		public LabelEx lblPrice;
		public PanelLine pnlItemAmt;
		private LabelEx lbl_amt;
		public LabelEx lblAmt;
		public PanelLine pnlItemName;
		private LabelEx lbl_Name;
		public LabelEx lblName;
		private PanelLine panelLine1;
		public LabelEx lblState;
		private LabelEx lbl_state;
		public Bntex btnSureWeight;
		private System.Windows.Forms.Label lblSetZero;
		private System.Windows.Forms.Label labTare;
	}
}
