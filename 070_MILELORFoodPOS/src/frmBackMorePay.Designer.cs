namespace MILELOR.Food.POS
{
    partial class FrmBackMorePay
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBackMorePay));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblBackAmt = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnOK = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butCancel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlCash = new System.Windows.Forms.Panel();
            this.lblCashAmt = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.pnlWY = new System.Windows.Forms.Panel();
            this.lblBackWYVip = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblWYVipAmt = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.btnWY = new MILELOR.Food.ControlEx.BtnOnOff();
            this.pnlZD = new System.Windows.Forms.Panel();
            this.lblBackZDVip = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblZDVipAmt = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.btnZDVIP = new MILELOR.Food.ControlEx.BtnOnOff();
            this.pnlVip = new System.Windows.Forms.Panel();
            this.lblBackVip = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblVipAmt = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btnVip = new MILELOR.Food.ControlEx.BtnOnOff();
            this.pnlYD = new System.Windows.Forms.Panel();
            this.lblBackYDAmt = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblYDAmt = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.btnYD = new MILELOR.Food.ControlEx.BtnOnOff();
            this.pnlVpay = new System.Windows.Forms.Panel();
            this.lblBackVpayAmt = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblVpayAmt = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnVpay = new MILELOR.Food.ControlEx.BtnOnOff();
            this.pnlTitle.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butCancel)).BeginInit();
            this.panel3.SuspendLayout();
            this.pnlCash.SuspendLayout();
            this.pnlWY.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnWY)).BeginInit();
            this.pnlZD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnZDVIP)).BeginInit();
            this.pnlVip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnVip)).BeginInit();
            this.pnlYD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnYD)).BeginInit();
            this.pnlVpay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnVpay)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(493, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(457, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(90, 25);
            this.lblTitle.Text = "FrmBase";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblBackAmt);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(2, 49);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(493, 49);
            this.panel1.TabIndex = 1;
            // 
            // lblBackAmt
            // 
            this.lblBackAmt.AutoSize = true;
            this.lblBackAmt.Font = new System.Drawing.Font("宋体", 12F);
            this.lblBackAmt.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.lblBackAmt.Location = new System.Drawing.Point(263, 16);
            this.lblBackAmt.Name = "lblBackAmt";
            this.lblBackAmt.Size = new System.Drawing.Size(72, 16);
            this.lblBackAmt.TabIndex = 18;
            this.lblBackAmt.Text = "10000.00";
            this.lblBackAmt.Click += new System.EventHandler(this.lblBackAmt_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 12F);
            this.label4.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.label4.Location = new System.Drawing.Point(179, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 16);
            this.label4.TabIndex = 16;
            this.label4.Text = "退款金额：";
            this.label4.Click += new System.EventHandler(this.label4_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Controls.Add(this.butCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(2, 465);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(493, 87);
            this.panel2.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnOK.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOK.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnOK.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnOK.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnOK.ButtonText = "确定";
            this.btnOK.buttonValue = null;
            this.btnOK.CornerRadius = 8;
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOK.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnOK.Grp = 2;
            this.btnOK.Location = new System.Drawing.Point(133, 22);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(94, 50);
            this.btnOK.TabIndex = 96;
            this.btnOK.TabStop = false;
            this.btnOK.Tag = "";
            this.btnOK.Text = "00";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.butCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.butCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.butCancel.ButtonGotColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.butCancel.ButtonLostColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.butCancel.ButtonText = "取消";
            this.butCancel.buttonValue = null;
            this.butCancel.CornerRadius = 8;
            this.butCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.butCancel.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butCancel.Grp = 2;
            this.butCancel.Location = new System.Drawing.Point(264, 22);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(94, 50);
            this.butCancel.TabIndex = 36;
            this.butCancel.TabStop = false;
            this.butCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butCancel.UseVisualStyleBackColor = false;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.pnlCash);
            this.panel3.Controls.Add(this.pnlWY);
            this.panel3.Controls.Add(this.pnlZD);
            this.panel3.Controls.Add(this.pnlVip);
            this.panel3.Controls.Add(this.pnlYD);
            this.panel3.Controls.Add(this.pnlVpay);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(2, 98);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(493, 367);
            this.panel3.TabIndex = 3;
            // 
            // pnlCash
            // 
            this.pnlCash.Controls.Add(this.lblCashAmt);
            this.pnlCash.Controls.Add(this.label9);
            this.pnlCash.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCash.Location = new System.Drawing.Point(0, 270);
            this.pnlCash.Name = "pnlCash";
            this.pnlCash.Size = new System.Drawing.Size(493, 54);
            this.pnlCash.TabIndex = 2;
            // 
            // lblCashAmt
            // 
            this.lblCashAmt.AutoSize = true;
            this.lblCashAmt.Font = new System.Drawing.Font("宋体", 12F);
            this.lblCashAmt.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.lblCashAmt.Location = new System.Drawing.Point(261, 19);
            this.lblCashAmt.Name = "lblCashAmt";
            this.lblCashAmt.Size = new System.Drawing.Size(72, 16);
            this.lblCashAmt.TabIndex = 19;
            this.lblCashAmt.Text = "10000.00";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("宋体", 12F);
            this.label9.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.label9.Location = new System.Drawing.Point(182, 19);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(88, 16);
            this.label9.TabIndex = 18;
            this.label9.Text = "预退现金：";
            // 
            // pnlWY
            // 
            this.pnlWY.Controls.Add(this.lblBackWYVip);
            this.pnlWY.Controls.Add(this.label11);
            this.pnlWY.Controls.Add(this.lblWYVipAmt);
            this.pnlWY.Controls.Add(this.label15);
            this.pnlWY.Controls.Add(this.label16);
            this.pnlWY.Controls.Add(this.btnWY);
            this.pnlWY.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlWY.Location = new System.Drawing.Point(0, 216);
            this.pnlWY.Name = "pnlWY";
            this.pnlWY.Size = new System.Drawing.Size(493, 54);
            this.pnlWY.TabIndex = 4;
            // 
            // lblBackWYVip
            // 
            this.lblBackWYVip.AutoSize = true;
            this.lblBackWYVip.Font = new System.Drawing.Font("宋体", 12F);
            this.lblBackWYVip.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.lblBackWYVip.Location = new System.Drawing.Point(384, 19);
            this.lblBackWYVip.Name = "lblBackWYVip";
            this.lblBackWYVip.Size = new System.Drawing.Size(72, 16);
            this.lblBackWYVip.TabIndex = 19;
            this.lblBackWYVip.Text = "10000.00";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("宋体", 12F);
            this.label11.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.label11.Location = new System.Drawing.Point(331, 19);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(56, 16);
            this.label11.TabIndex = 18;
            this.label11.Text = "预退：";
            // 
            // lblWYVipAmt
            // 
            this.lblWYVipAmt.AutoSize = true;
            this.lblWYVipAmt.Font = new System.Drawing.Font("宋体", 12F);
            this.lblWYVipAmt.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.lblWYVipAmt.Location = new System.Drawing.Point(231, 19);
            this.lblWYVipAmt.Name = "lblWYVipAmt";
            this.lblWYVipAmt.Size = new System.Drawing.Size(72, 16);
            this.lblWYVipAmt.TabIndex = 17;
            this.lblWYVipAmt.Text = "10000.00";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("宋体", 12F);
            this.label15.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.label15.Location = new System.Drawing.Point(182, 19);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(56, 16);
            this.label15.TabIndex = 16;
            this.label15.Text = "已付：";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("宋体", 12F);
            this.label16.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.label16.Location = new System.Drawing.Point(15, 19);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(72, 16);
            this.label16.TabIndex = 15;
            this.label16.Text = "威云会员";
            // 
            // btnWY
            // 
            this.btnWY.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnWY.BackgroundImage")));
            this.btnWY.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnWY.Checked = false;
            this.btnWY.Location = new System.Drawing.Point(86, 10);
            this.btnWY.Name = "btnWY";
            this.btnWY.sGotText = "是";
            this.btnWY.Size = new System.Drawing.Size(87, 35);
            this.btnWY.sLostText = "否";
            this.btnWY.TabIndex = 14;
            this.btnWY.TabStop = false;
            this.btnWY.CheckedChanged += new System.EventHandler<MILELOR.Food.ControlEx.CheckedEventArgs>(this.btnWY_CheckedChanged);
            // 
            // pnlZD
            // 
            this.pnlZD.Controls.Add(this.lblBackZDVip);
            this.pnlZD.Controls.Add(this.label10);
            this.pnlZD.Controls.Add(this.lblZDVipAmt);
            this.pnlZD.Controls.Add(this.label12);
            this.pnlZD.Controls.Add(this.label13);
            this.pnlZD.Controls.Add(this.btnZDVIP);
            this.pnlZD.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlZD.Location = new System.Drawing.Point(0, 162);
            this.pnlZD.Name = "pnlZD";
            this.pnlZD.Size = new System.Drawing.Size(493, 54);
            this.pnlZD.TabIndex = 3;
            // 
            // lblBackZDVip
            // 
            this.lblBackZDVip.AutoSize = true;
            this.lblBackZDVip.Font = new System.Drawing.Font("宋体", 12F);
            this.lblBackZDVip.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.lblBackZDVip.Location = new System.Drawing.Point(384, 19);
            this.lblBackZDVip.Name = "lblBackZDVip";
            this.lblBackZDVip.Size = new System.Drawing.Size(72, 16);
            this.lblBackZDVip.TabIndex = 19;
            this.lblBackZDVip.Text = "10000.00";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("宋体", 12F);
            this.label10.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.label10.Location = new System.Drawing.Point(331, 19);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(56, 16);
            this.label10.TabIndex = 18;
            this.label10.Text = "预退：";
            // 
            // lblZDVipAmt
            // 
            this.lblZDVipAmt.AutoSize = true;
            this.lblZDVipAmt.Font = new System.Drawing.Font("宋体", 12F);
            this.lblZDVipAmt.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.lblZDVipAmt.Location = new System.Drawing.Point(231, 19);
            this.lblZDVipAmt.Name = "lblZDVipAmt";
            this.lblZDVipAmt.Size = new System.Drawing.Size(72, 16);
            this.lblZDVipAmt.TabIndex = 17;
            this.lblZDVipAmt.Text = "10000.00";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("宋体", 12F);
            this.label12.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.label12.Location = new System.Drawing.Point(182, 19);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(56, 16);
            this.label12.TabIndex = 16;
            this.label12.Text = "已付：";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("宋体", 12F);
            this.label13.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.label13.Location = new System.Drawing.Point(15, 19);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(72, 16);
            this.label13.TabIndex = 15;
            this.label13.Text = "智鼎会员";
            // 
            // btnZDVIP
            // 
            this.btnZDVIP.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnZDVIP.BackgroundImage")));
            this.btnZDVIP.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnZDVIP.Checked = false;
            this.btnZDVIP.Location = new System.Drawing.Point(86, 10);
            this.btnZDVIP.Name = "btnZDVIP";
            this.btnZDVIP.sGotText = "是";
            this.btnZDVIP.Size = new System.Drawing.Size(87, 35);
            this.btnZDVIP.sLostText = "否";
            this.btnZDVIP.TabIndex = 14;
            this.btnZDVIP.TabStop = false;
            this.btnZDVIP.CheckedChanged += new System.EventHandler<MILELOR.Food.ControlEx.CheckedEventArgs>(this.btnZDVIP_CheckedChanged);
            // 
            // pnlVip
            // 
            this.pnlVip.Controls.Add(this.lblBackVip);
            this.pnlVip.Controls.Add(this.label5);
            this.pnlVip.Controls.Add(this.lblVipAmt);
            this.pnlVip.Controls.Add(this.label7);
            this.pnlVip.Controls.Add(this.label8);
            this.pnlVip.Controls.Add(this.btnVip);
            this.pnlVip.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlVip.Location = new System.Drawing.Point(0, 108);
            this.pnlVip.Name = "pnlVip";
            this.pnlVip.Size = new System.Drawing.Size(493, 54);
            this.pnlVip.TabIndex = 1;
            // 
            // lblBackVip
            // 
            this.lblBackVip.AutoSize = true;
            this.lblBackVip.Font = new System.Drawing.Font("宋体", 12F);
            this.lblBackVip.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.lblBackVip.Location = new System.Drawing.Point(384, 19);
            this.lblBackVip.Name = "lblBackVip";
            this.lblBackVip.Size = new System.Drawing.Size(72, 16);
            this.lblBackVip.TabIndex = 19;
            this.lblBackVip.Text = "10000.00";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 12F);
            this.label5.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.label5.Location = new System.Drawing.Point(331, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 16);
            this.label5.TabIndex = 18;
            this.label5.Text = "预退：";
            // 
            // lblVipAmt
            // 
            this.lblVipAmt.AutoSize = true;
            this.lblVipAmt.Font = new System.Drawing.Font("宋体", 12F);
            this.lblVipAmt.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.lblVipAmt.Location = new System.Drawing.Point(231, 19);
            this.lblVipAmt.Name = "lblVipAmt";
            this.lblVipAmt.Size = new System.Drawing.Size(72, 16);
            this.lblVipAmt.TabIndex = 17;
            this.lblVipAmt.Text = "10000.00";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 12F);
            this.label7.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.label7.Location = new System.Drawing.Point(182, 19);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 16);
            this.label7.TabIndex = 16;
            this.label7.Text = "已付：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("宋体", 12F);
            this.label8.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.label8.Location = new System.Drawing.Point(15, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(56, 16);
            this.label8.TabIndex = 15;
            this.label8.Text = "会员卡";
            // 
            // btnVip
            // 
            this.btnVip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnVip.BackgroundImage")));
            this.btnVip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnVip.Checked = false;
            this.btnVip.Location = new System.Drawing.Point(86, 10);
            this.btnVip.Name = "btnVip";
            this.btnVip.sGotText = "是";
            this.btnVip.Size = new System.Drawing.Size(87, 35);
            this.btnVip.sLostText = "否";
            this.btnVip.TabIndex = 14;
            this.btnVip.TabStop = false;
            this.btnVip.CheckedChanged += new System.EventHandler<MILELOR.Food.ControlEx.CheckedEventArgs>(this.btnVip_CheckedChanged);
            // 
            // pnlYD
            // 
            this.pnlYD.Controls.Add(this.lblBackYDAmt);
            this.pnlYD.Controls.Add(this.label14);
            this.pnlYD.Controls.Add(this.lblYDAmt);
            this.pnlYD.Controls.Add(this.label18);
            this.pnlYD.Controls.Add(this.label19);
            this.pnlYD.Controls.Add(this.btnYD);
            this.pnlYD.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlYD.Location = new System.Drawing.Point(0, 54);
            this.pnlYD.Name = "pnlYD";
            this.pnlYD.Size = new System.Drawing.Size(493, 54);
            this.pnlYD.TabIndex = 5;
            // 
            // lblBackYDAmt
            // 
            this.lblBackYDAmt.AutoSize = true;
            this.lblBackYDAmt.Font = new System.Drawing.Font("宋体", 12F);
            this.lblBackYDAmt.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.lblBackYDAmt.Location = new System.Drawing.Point(384, 19);
            this.lblBackYDAmt.Name = "lblBackYDAmt";
            this.lblBackYDAmt.Size = new System.Drawing.Size(72, 16);
            this.lblBackYDAmt.TabIndex = 19;
            this.lblBackYDAmt.Text = "10000.00";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("宋体", 12F);
            this.label14.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.label14.Location = new System.Drawing.Point(331, 19);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(56, 16);
            this.label14.TabIndex = 18;
            this.label14.Text = "预退：";
            // 
            // lblYDAmt
            // 
            this.lblYDAmt.AutoSize = true;
            this.lblYDAmt.Font = new System.Drawing.Font("宋体", 12F);
            this.lblYDAmt.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.lblYDAmt.Location = new System.Drawing.Point(231, 19);
            this.lblYDAmt.Name = "lblYDAmt";
            this.lblYDAmt.Size = new System.Drawing.Size(72, 16);
            this.lblYDAmt.TabIndex = 17;
            this.lblYDAmt.Text = "10000.00";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("宋体", 12F);
            this.label18.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.label18.Location = new System.Drawing.Point(182, 19);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(56, 16);
            this.label18.TabIndex = 16;
            this.label18.Text = "已付：";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("宋体", 12F);
            this.label19.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.label19.Location = new System.Drawing.Point(15, 19);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(72, 16);
            this.label19.TabIndex = 15;
            this.label19.Text = "移动支付";
            // 
            // btnYD
            // 
            this.btnYD.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnYD.BackgroundImage")));
            this.btnYD.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnYD.Checked = false;
            this.btnYD.Location = new System.Drawing.Point(86, 10);
            this.btnYD.Name = "btnYD";
            this.btnYD.sGotText = "是";
            this.btnYD.Size = new System.Drawing.Size(87, 35);
            this.btnYD.sLostText = "否";
            this.btnYD.TabIndex = 14;
            this.btnYD.TabStop = false;
            this.btnYD.CheckedChanged += new System.EventHandler<MILELOR.Food.ControlEx.CheckedEventArgs>(this.btnYD_CheckedChanged);
            // 
            // pnlVpay
            // 
            this.pnlVpay.Controls.Add(this.lblBackVpayAmt);
            this.pnlVpay.Controls.Add(this.label3);
            this.pnlVpay.Controls.Add(this.lblVpayAmt);
            this.pnlVpay.Controls.Add(this.label2);
            this.pnlVpay.Controls.Add(this.label1);
            this.pnlVpay.Controls.Add(this.btnVpay);
            this.pnlVpay.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlVpay.Location = new System.Drawing.Point(0, 0);
            this.pnlVpay.Name = "pnlVpay";
            this.pnlVpay.Size = new System.Drawing.Size(493, 54);
            this.pnlVpay.TabIndex = 0;
            // 
            // lblBackVpayAmt
            // 
            this.lblBackVpayAmt.AutoSize = true;
            this.lblBackVpayAmt.Font = new System.Drawing.Font("宋体", 12F);
            this.lblBackVpayAmt.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.lblBackVpayAmt.Location = new System.Drawing.Point(384, 19);
            this.lblBackVpayAmt.Name = "lblBackVpayAmt";
            this.lblBackVpayAmt.Size = new System.Drawing.Size(72, 16);
            this.lblBackVpayAmt.TabIndex = 19;
            this.lblBackVpayAmt.Text = "10000.00";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 12F);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.label3.Location = new System.Drawing.Point(331, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 16);
            this.label3.TabIndex = 18;
            this.label3.Text = "预退：";
            // 
            // lblVpayAmt
            // 
            this.lblVpayAmt.AutoSize = true;
            this.lblVpayAmt.Font = new System.Drawing.Font("宋体", 12F);
            this.lblVpayAmt.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.lblVpayAmt.Location = new System.Drawing.Point(231, 19);
            this.lblVpayAmt.Name = "lblVpayAmt";
            this.lblVpayAmt.Size = new System.Drawing.Size(72, 16);
            this.lblVpayAmt.TabIndex = 17;
            this.lblVpayAmt.Text = "10000.00";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 12F);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.label2.Location = new System.Drawing.Point(182, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 16);
            this.label2.TabIndex = 16;
            this.label2.Text = "已付：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.label1.Location = new System.Drawing.Point(15, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 15;
            this.label1.Text = "威支付";
            // 
            // btnVpay
            // 
            this.btnVpay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnVpay.BackgroundImage")));
            this.btnVpay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnVpay.Checked = false;
            this.btnVpay.Location = new System.Drawing.Point(86, 10);
            this.btnVpay.Name = "btnVpay";
            this.btnVpay.sGotText = "是";
            this.btnVpay.Size = new System.Drawing.Size(87, 35);
            this.btnVpay.sLostText = "否";
            this.btnVpay.TabIndex = 14;
            this.btnVpay.TabStop = false;
            this.btnVpay.CheckedChanged += new System.EventHandler<MILELOR.Food.ControlEx.CheckedEventArgs>(this.btnVpay_CheckedChanged);
            // 
            // FrmBackMorePay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(497, 554);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "FrmBackMorePay";
            this.Text = "混合支付退款";
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.panel3, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butCancel)).EndInit();
            this.panel3.ResumeLayout(false);
            this.pnlCash.ResumeLayout(false);
            this.pnlCash.PerformLayout();
            this.pnlWY.ResumeLayout(false);
            this.pnlWY.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnWY)).EndInit();
            this.pnlZD.ResumeLayout(false);
            this.pnlZD.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnZDVIP)).EndInit();
            this.pnlVip.ResumeLayout(false);
            this.pnlVip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnVip)).EndInit();
            this.pnlYD.ResumeLayout(false);
            this.pnlYD.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnYD)).EndInit();
            this.pnlVpay.ResumeLayout(false);
            this.pnlVpay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnVpay)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private MILELOR.Food.ControlEx.ButtonEx butCancel;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel pnlVpay;
        private System.Windows.Forms.Label label1;
        private MILELOR.Food.ControlEx.BtnOnOff btnVpay;
        private System.Windows.Forms.Label lblBackVpayAmt;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblVpayAmt;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlVip;
        private System.Windows.Forms.Label lblBackVip;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblVipAmt;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private MILELOR.Food.ControlEx.BtnOnOff btnVip;
        private System.Windows.Forms.Label lblBackAmt;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel pnlCash;
        private System.Windows.Forms.Label lblCashAmt;
        private System.Windows.Forms.Label label9;
        private MILELOR.Food.ControlEx.ButtonEx btnOK;
        private System.Windows.Forms.Panel pnlZD;
        private System.Windows.Forms.Label lblBackZDVip;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblZDVipAmt;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private MILELOR.Food.ControlEx.BtnOnOff btnZDVIP;
        private System.Windows.Forms.Panel pnlWY;
        private System.Windows.Forms.Label lblBackWYVip;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblWYVipAmt;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private MILELOR.Food.ControlEx.BtnOnOff btnWY;
        private System.Windows.Forms.Panel pnlYD;
        private System.Windows.Forms.Label lblBackYDAmt;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblYDAmt;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private MILELOR.Food.ControlEx.BtnOnOff btnYD;
    }
}
