namespace MILELOR.Food.POS
{
    partial class FrmOptionalMode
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

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOptionalMode));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblVPay = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblWxPay = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblVipPay = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.buttonEx4 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx3 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx5 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx6 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx7 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx8 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx9 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx10 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx11 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx12 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butAddition = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butSubtraction = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butAccount = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butClear = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx17 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.txtOperation = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtNumValue = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.lblPayAmt = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnPrint = new MILELOR.Food.ControlEx.BtnOnOff();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.dataGridViewEx = new System.Windows.Forms.DataGridView();
            this.sheet_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settle_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butAddition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butSubtraction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butClear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(1020, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(984, 0);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "自选模式";
            // 
            // lblVPay
            // 
            this.lblVPay.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblVPay.BackColor = System.Drawing.Color.Transparent;
            this.lblVPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVPay.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.lblVPay.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.支付按钮;
            this.lblVPay.Location = new System.Drawing.Point(702, 58);
            this.lblVPay.Name = "lblVPay";
            this.lblVPay.Size = new System.Drawing.Size(122, 74);
            this.lblVPay.TabIndex = 5;
            this.lblVPay.Tag = "Account";
            this.lblVPay.Text = "威支付";
            this.lblVPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVPay.Click += new System.EventHandler(this.lblVPay_Click);
            // 
            // lblWxPay
            // 
            this.lblWxPay.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblWxPay.BackColor = System.Drawing.Color.Transparent;
            this.lblWxPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblWxPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblWxPay.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.lblWxPay.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.支付按钮;
            this.lblWxPay.Location = new System.Drawing.Point(551, 58);
            this.lblWxPay.Name = "lblWxPay";
            this.lblWxPay.Size = new System.Drawing.Size(122, 74);
            this.lblWxPay.TabIndex = 6;
            this.lblWxPay.Tag = "Account";
            this.lblWxPay.Text = "腾讯云";
            this.lblWxPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWxPay.Click += new System.EventHandler(this.lblWxPay_Click);
            // 
            // lblVipPay
            // 
            this.lblVipPay.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblVipPay.BackColor = System.Drawing.Color.Transparent;
            this.lblVipPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVipPay.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.lblVipPay.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.支付按钮;
            this.lblVipPay.Location = new System.Drawing.Point(852, 58);
            this.lblVipPay.Name = "lblVipPay";
            this.lblVipPay.Size = new System.Drawing.Size(122, 74);
            this.lblVipPay.TabIndex = 7;
            this.lblVipPay.Text = "储值卡";
            this.lblVipPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVipPay.Click += new System.EventHandler(this.lblVipPay_Click);
            // 
            // buttonEx4
            // 
            this.buttonEx4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx4.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx4.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx4.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx4.ButtonText = "7";
            this.buttonEx4.buttonValue = null;
            this.buttonEx4.CornerRadius = 8;
            this.buttonEx4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx4.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx4.Grp = 2;
            this.buttonEx4.Location = new System.Drawing.Point(577, 252);
            this.buttonEx4.Name = "buttonEx4";
            this.buttonEx4.Size = new System.Drawing.Size(84, 84);
            this.buttonEx4.TabIndex = 8;
            this.buttonEx4.TabStop = false;
            this.buttonEx4.Tag = "7";
            this.buttonEx4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx4.UseVisualStyleBackColor = false;
            this.buttonEx4.Click += new System.EventHandler(this.buttonEx13_Click);
            // 
            // buttonEx1
            // 
            this.buttonEx1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx1.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx1.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx1.ButtonText = "8";
            this.buttonEx1.buttonValue = null;
            this.buttonEx1.CornerRadius = 8;
            this.buttonEx1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx1.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx1.Grp = 2;
            this.buttonEx1.Location = new System.Drawing.Point(674, 252);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(84, 84);
            this.buttonEx1.TabIndex = 9;
            this.buttonEx1.TabStop = false;
            this.buttonEx1.Tag = "7";
            this.buttonEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx1.UseVisualStyleBackColor = false;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx13_Click);
            // 
            // buttonEx2
            // 
            this.buttonEx2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx2.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx2.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx2.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx2.ButtonText = "9";
            this.buttonEx2.buttonValue = null;
            this.buttonEx2.CornerRadius = 8;
            this.buttonEx2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx2.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx2.Grp = 2;
            this.buttonEx2.Location = new System.Drawing.Point(773, 252);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(84, 84);
            this.buttonEx2.TabIndex = 10;
            this.buttonEx2.TabStop = false;
            this.buttonEx2.Tag = "7";
            this.buttonEx2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx2.UseVisualStyleBackColor = false;
            this.buttonEx2.Click += new System.EventHandler(this.buttonEx13_Click);
            // 
            // buttonEx3
            // 
            this.buttonEx3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx3.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx3.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx3.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx3.ButtonText = "4";
            this.buttonEx3.buttonValue = null;
            this.buttonEx3.CornerRadius = 8;
            this.buttonEx3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx3.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx3.Grp = 2;
            this.buttonEx3.Location = new System.Drawing.Point(577, 345);
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Size = new System.Drawing.Size(84, 84);
            this.buttonEx3.TabIndex = 11;
            this.buttonEx3.TabStop = false;
            this.buttonEx3.Tag = "7";
            this.buttonEx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx3.UseVisualStyleBackColor = false;
            this.buttonEx3.Click += new System.EventHandler(this.buttonEx13_Click);
            // 
            // buttonEx5
            // 
            this.buttonEx5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx5.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx5.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx5.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx5.ButtonText = "1";
            this.buttonEx5.buttonValue = null;
            this.buttonEx5.CornerRadius = 8;
            this.buttonEx5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx5.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx5.Grp = 2;
            this.buttonEx5.Location = new System.Drawing.Point(577, 440);
            this.buttonEx5.Name = "buttonEx5";
            this.buttonEx5.Size = new System.Drawing.Size(84, 84);
            this.buttonEx5.TabIndex = 12;
            this.buttonEx5.TabStop = false;
            this.buttonEx5.Tag = "7";
            this.buttonEx5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx5.UseVisualStyleBackColor = false;
            this.buttonEx5.Click += new System.EventHandler(this.buttonEx13_Click);
            // 
            // buttonEx6
            // 
            this.buttonEx6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx6.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx6.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx6.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx6.ButtonText = "0";
            this.buttonEx6.buttonValue = null;
            this.buttonEx6.CornerRadius = 8;
            this.buttonEx6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx6.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx6.Grp = 2;
            this.buttonEx6.Location = new System.Drawing.Point(577, 533);
            this.buttonEx6.Name = "buttonEx6";
            this.buttonEx6.Size = new System.Drawing.Size(84, 84);
            this.buttonEx6.TabIndex = 13;
            this.buttonEx6.TabStop = false;
            this.buttonEx6.Tag = "7";
            this.buttonEx6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx6.UseVisualStyleBackColor = false;
            this.buttonEx6.Click += new System.EventHandler(this.buttonEx13_Click);
            // 
            // buttonEx7
            // 
            this.buttonEx7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonEx7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx7.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx7.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx7.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx7.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx7.ButtonText = "5";
            this.buttonEx7.buttonValue = null;
            this.buttonEx7.CornerRadius = 8;
            this.buttonEx7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx7.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx7.Grp = 2;
            this.buttonEx7.Location = new System.Drawing.Point(674, 345);
            this.buttonEx7.Name = "buttonEx7";
            this.buttonEx7.Size = new System.Drawing.Size(84, 84);
            this.buttonEx7.TabIndex = 14;
            this.buttonEx7.TabStop = false;
            this.buttonEx7.Tag = "7";
            this.buttonEx7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx7.UseVisualStyleBackColor = false;
            this.buttonEx7.Click += new System.EventHandler(this.buttonEx13_Click);
            // 
            // buttonEx8
            // 
            this.buttonEx8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonEx8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx8.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx8.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx8.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx8.ButtonText = "2";
            this.buttonEx8.buttonValue = null;
            this.buttonEx8.CornerRadius = 8;
            this.buttonEx8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx8.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx8.Grp = 2;
            this.buttonEx8.Location = new System.Drawing.Point(674, 440);
            this.buttonEx8.Name = "buttonEx8";
            this.buttonEx8.Size = new System.Drawing.Size(84, 84);
            this.buttonEx8.TabIndex = 15;
            this.buttonEx8.TabStop = false;
            this.buttonEx8.Tag = "7";
            this.buttonEx8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx8.UseVisualStyleBackColor = false;
            this.buttonEx8.Click += new System.EventHandler(this.buttonEx13_Click);
            // 
            // buttonEx9
            // 
            this.buttonEx9.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonEx9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx9.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx9.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx9.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx9.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx9.ButtonText = "3";
            this.buttonEx9.buttonValue = null;
            this.buttonEx9.CornerRadius = 8;
            this.buttonEx9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx9.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx9.Grp = 2;
            this.buttonEx9.Location = new System.Drawing.Point(773, 440);
            this.buttonEx9.Name = "buttonEx9";
            this.buttonEx9.Size = new System.Drawing.Size(84, 84);
            this.buttonEx9.TabIndex = 16;
            this.buttonEx9.TabStop = false;
            this.buttonEx9.Tag = "7";
            this.buttonEx9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx9.UseVisualStyleBackColor = false;
            this.buttonEx9.Click += new System.EventHandler(this.buttonEx13_Click);
            // 
            // buttonEx10
            // 
            this.buttonEx10.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonEx10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx10.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx10.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx10.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx10.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx10.ButtonText = "6";
            this.buttonEx10.buttonValue = null;
            this.buttonEx10.CornerRadius = 8;
            this.buttonEx10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx10.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx10.Grp = 2;
            this.buttonEx10.Location = new System.Drawing.Point(773, 345);
            this.buttonEx10.Name = "buttonEx10";
            this.buttonEx10.Size = new System.Drawing.Size(84, 84);
            this.buttonEx10.TabIndex = 17;
            this.buttonEx10.TabStop = false;
            this.buttonEx10.Tag = "7";
            this.buttonEx10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx10.UseVisualStyleBackColor = false;
            this.buttonEx10.Click += new System.EventHandler(this.buttonEx13_Click);
            // 
            // buttonEx11
            // 
            this.buttonEx11.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonEx11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx11.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx11.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx11.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx11.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx11.ButtonText = ".";
            this.buttonEx11.buttonValue = null;
            this.buttonEx11.CornerRadius = 8;
            this.buttonEx11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx11.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx11.Grp = 2;
            this.buttonEx11.Location = new System.Drawing.Point(674, 533);
            this.buttonEx11.Name = "buttonEx11";
            this.buttonEx11.Size = new System.Drawing.Size(84, 84);
            this.buttonEx11.TabIndex = 18;
            this.buttonEx11.TabStop = false;
            this.buttonEx11.Tag = "7";
            this.buttonEx11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx11.UseVisualStyleBackColor = false;
            this.buttonEx11.Click += new System.EventHandler(this.buttonEx13_Click);
            // 
            // buttonEx12
            // 
            this.buttonEx12.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonEx12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx12.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx12.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx12.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx12.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx12.ButtonText = "0.5";
            this.buttonEx12.buttonValue = null;
            this.buttonEx12.CornerRadius = 8;
            this.buttonEx12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx12.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx12.Grp = 2;
            this.buttonEx12.Location = new System.Drawing.Point(773, 533);
            this.buttonEx12.Name = "buttonEx12";
            this.buttonEx12.Size = new System.Drawing.Size(84, 84);
            this.buttonEx12.TabIndex = 19;
            this.buttonEx12.TabStop = false;
            this.buttonEx12.Tag = "7";
            this.buttonEx12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx12.UseVisualStyleBackColor = false;
            this.buttonEx12.Click += new System.EventHandler(this.buttonEx12_Click);
            // 
            // butAddition
            // 
            this.butAddition.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.butAddition.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.butAddition.BorderType = System.Windows.Forms.DockStyle.None;
            this.butAddition.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.butAddition.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.butAddition.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.butAddition.ButtonText = "+";
            this.butAddition.buttonValue = null;
            this.butAddition.CornerRadius = 8;
            this.butAddition.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butAddition.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butAddition.Grp = 2;
            this.butAddition.Location = new System.Drawing.Point(873, 252);
            this.butAddition.Name = "butAddition";
            this.butAddition.Size = new System.Drawing.Size(84, 84);
            this.butAddition.TabIndex = 20;
            this.butAddition.TabStop = false;
            this.butAddition.Tag = "7";
            this.butAddition.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butAddition.UseVisualStyleBackColor = false;
            this.butAddition.Click += new System.EventHandler(this.butAddition_Click);
            // 
            // butSubtraction
            // 
            this.butSubtraction.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.butSubtraction.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.butSubtraction.BorderType = System.Windows.Forms.DockStyle.None;
            this.butSubtraction.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.butSubtraction.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.butSubtraction.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.butSubtraction.ButtonText = "-";
            this.butSubtraction.buttonValue = null;
            this.butSubtraction.CornerRadius = 8;
            this.butSubtraction.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butSubtraction.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butSubtraction.Grp = 2;
            this.butSubtraction.Location = new System.Drawing.Point(873, 345);
            this.butSubtraction.Name = "butSubtraction";
            this.butSubtraction.Size = new System.Drawing.Size(84, 84);
            this.butSubtraction.TabIndex = 21;
            this.butSubtraction.TabStop = false;
            this.butSubtraction.Tag = "7";
            this.butSubtraction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butSubtraction.UseVisualStyleBackColor = false;
            this.butSubtraction.Click += new System.EventHandler(this.butSubtraction_Click);
            // 
            // butAccount
            // 
            this.butAccount.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.butAccount.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.butAccount.BorderType = System.Windows.Forms.DockStyle.None;
            this.butAccount.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.butAccount.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.butAccount.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.butAccount.ButtonText = "结算";
            this.butAccount.buttonValue = null;
            this.butAccount.CornerRadius = 8;
            this.butAccount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butAccount.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butAccount.Grp = 2;
            this.butAccount.Location = new System.Drawing.Point(873, 440);
            this.butAccount.Name = "butAccount";
            this.butAccount.Size = new System.Drawing.Size(84, 177);
            this.butAccount.TabIndex = 22;
            this.butAccount.TabStop = false;
            this.butAccount.Tag = "7";
            this.butAccount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butAccount.UseVisualStyleBackColor = false;
            this.butAccount.Click += new System.EventHandler(this.butAccount_Click);
            // 
            // butClear
            // 
            this.butClear.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.butClear.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.butClear.BorderType = System.Windows.Forms.DockStyle.None;
            this.butClear.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.butClear.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.butClear.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.butClear.ButtonText = "清空";
            this.butClear.buttonValue = null;
            this.butClear.CornerRadius = 8;
            this.butClear.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butClear.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butClear.Grp = 2;
            this.butClear.Location = new System.Drawing.Point(577, 632);
            this.butClear.Name = "butClear";
            this.butClear.Size = new System.Drawing.Size(180, 62);
            this.butClear.TabIndex = 23;
            this.butClear.TabStop = false;
            this.butClear.Tag = "7";
            this.butClear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butClear.UseVisualStyleBackColor = false;
            this.butClear.Click += new System.EventHandler(this.butClear_Click);
            // 
            // buttonEx17
            // 
            this.buttonEx17.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonEx17.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx17.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx17.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx17.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx17.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx17.ButtonText = "退格";
            this.buttonEx17.buttonValue = null;
            this.buttonEx17.CornerRadius = 8;
            this.buttonEx17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx17.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx17.Grp = 2;
            this.buttonEx17.Location = new System.Drawing.Point(780, 632);
            this.buttonEx17.Name = "buttonEx17";
            this.buttonEx17.Size = new System.Drawing.Size(177, 62);
            this.buttonEx17.TabIndex = 24;
            this.buttonEx17.TabStop = false;
            this.buttonEx17.Tag = "7";
            this.buttonEx17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx17.UseVisualStyleBackColor = false;
            this.buttonEx17.Click += new System.EventHandler(this.buttonEx13_Click);
            // 
            // txtOperation
            // 
            this.txtOperation.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtOperation.Enabled = false;
            this.txtOperation.EnterToTab = false;
            this.txtOperation.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.txtOperation.Location = new System.Drawing.Point(674, 150);
            this.txtOperation.Name = "txtOperation";
            this.txtOperation.Size = new System.Drawing.Size(283, 34);
            this.txtOperation.TabIndex = 25;
            this.txtOperation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtNumValue
            // 
            this.txtNumValue.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtNumValue.EnterToTab = false;
            this.txtNumValue.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.txtNumValue.Location = new System.Drawing.Point(674, 198);
            this.txtNumValue.Name = "txtNumValue";
            this.txtNumValue.Size = new System.Drawing.Size(283, 34);
            this.txtNumValue.TabIndex = 26;
            this.txtNumValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNumValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumValue_KeyPress);
            this.txtNumValue.Leave += new System.EventHandler(this.txtNumValue_Leave);
            // 
            // lblPayAmt
            // 
            this.lblPayAmt.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblPayAmt.BackColor = System.Drawing.Color.Transparent;
            this.lblPayAmt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(151)))), ((int)(((byte)(151)))));
            this.lblPayAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblPayAmt.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.lblPayAmt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(14)))), ((int)(((byte)(47)))));
            this.lblPayAmt.Location = new System.Drawing.Point(551, 150);
            this.lblPayAmt.Name = "lblPayAmt";
            this.lblPayAmt.Size = new System.Drawing.Size(117, 82);
            this.lblPayAmt.TabIndex = 27;
            this.lblPayAmt.Text = "0.00";
            this.lblPayAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelEx1
            // 
            this.labelEx1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Location = new System.Drawing.Point(552, 14);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(90, 22);
            this.labelEx1.TabIndex = 28;
            this.labelEx1.Text = "是否打印：";
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPrint.BackgroundImage")));
            this.btnPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPrint.Checked = true;
            this.btnPrint.Location = new System.Drawing.Point(642, 7);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.sGotText = "是";
            this.btnPrint.Size = new System.Drawing.Size(87, 35);
            this.btnPrint.sLostText = "否";
            this.btnPrint.TabIndex = 29;
            this.btnPrint.TabStop = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.Left;
            this.panelEx1.Controls.Add(this.lblWxPay);
            this.panelEx1.Controls.Add(this.btnPrint);
            this.panelEx1.Controls.Add(this.lblVPay);
            this.panelEx1.Controls.Add(this.labelEx1);
            this.panelEx1.Controls.Add(this.lblVipPay);
            this.panelEx1.Controls.Add(this.lblPayAmt);
            this.panelEx1.Controls.Add(this.buttonEx4);
            this.panelEx1.Controls.Add(this.buttonEx1);
            this.panelEx1.Controls.Add(this.txtNumValue);
            this.panelEx1.Controls.Add(this.buttonEx2);
            this.panelEx1.Controls.Add(this.txtOperation);
            this.panelEx1.Controls.Add(this.buttonEx3);
            this.panelEx1.Controls.Add(this.buttonEx17);
            this.panelEx1.Controls.Add(this.buttonEx5);
            this.panelEx1.Controls.Add(this.butClear);
            this.panelEx1.Controls.Add(this.buttonEx6);
            this.panelEx1.Controls.Add(this.butAccount);
            this.panelEx1.Controls.Add(this.buttonEx7);
            this.panelEx1.Controls.Add(this.butSubtraction);
            this.panelEx1.Controls.Add(this.buttonEx8);
            this.panelEx1.Controls.Add(this.butAddition);
            this.panelEx1.Controls.Add(this.buttonEx9);
            this.panelEx1.Controls.Add(this.buttonEx12);
            this.panelEx1.Controls.Add(this.buttonEx10);
            this.panelEx1.Controls.Add(this.buttonEx11);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(2, 49);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1020, 717);
            this.panelEx1.TabIndex = 30;
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.Right;
            this.panelEx2.Controls.Add(this.dataGridViewEx);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx2.Location = new System.Drawing.Point(2, 49);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(503, 717);
            this.panelEx2.TabIndex = 31;
            // 
            // dataGridViewEx
            // 
            this.dataGridViewEx.AllowUserToAddRows = false;
            this.dataGridViewEx.AllowUserToDeleteRows = false;
            this.dataGridViewEx.AllowUserToResizeColumns = false;
            this.dataGridViewEx.AllowUserToResizeRows = false;
            this.dataGridViewEx.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewEx.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewEx.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewEx.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(216)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewEx.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewEx.ColumnHeadersHeight = 36;
            this.dataGridViewEx.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewEx.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sheet_no,
            this.pay_amt,
            this.settle_time});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewEx.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewEx.EnableHeadersVisualStyles = false;
            this.dataGridViewEx.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dataGridViewEx.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewEx.MultiSelect = false;
            this.dataGridViewEx.Name = "dataGridViewEx";
            this.dataGridViewEx.ReadOnly = true;
            this.dataGridViewEx.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridViewEx.RowHeadersVisible = false;
            this.dataGridViewEx.RowTemplate.Height = 52;
            this.dataGridViewEx.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewEx.Size = new System.Drawing.Size(501, 717);
            this.dataGridViewEx.TabIndex = 4;
            // 
            // sheet_no
            // 
            this.sheet_no.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.sheet_no.HeaderText = "单号";
            this.sheet_no.Name = "sheet_no";
            this.sheet_no.ReadOnly = true;
            this.sheet_no.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.sheet_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pay_amt
            // 
            this.pay_amt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.pay_amt.HeaderText = "付款总金额";
            this.pay_amt.Name = "pay_amt";
            this.pay_amt.ReadOnly = true;
            this.pay_amt.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.pay_amt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // settle_time
            // 
            this.settle_time.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.settle_time.HeaderText = "结账时间";
            this.settle_time.Name = "settle_time";
            this.settle_time.ReadOnly = true;
            this.settle_time.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.settle_time.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // FrmOptionalMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelEx1);
            this.Name = "FrmOptionalMode";
            this.Text = "自选模式";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOptionalMode_FormClosing);
            this.Load += new System.EventHandler(this.FrmOptionalMode_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.Controls.SetChildIndex(this.panelEx2, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butAddition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butSubtraction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butClear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.LabelEx lblVPay;
        private MILELOR.Food.ControlEx.LabelEx lblWxPay;
        private MILELOR.Food.ControlEx.LabelEx lblVipPay;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx4;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx1;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx2;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx3;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx5;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx6;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx7;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx8;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx9;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx10;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx11;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx12;
        private MILELOR.Food.ControlEx.ButtonEx butAddition;
        private MILELOR.Food.ControlEx.ButtonEx butSubtraction;
        private MILELOR.Food.ControlEx.ButtonEx butAccount;
        private MILELOR.Food.ControlEx.ButtonEx butClear;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx17;
        private MILELOR.Food.ControlEx.TextBoxEx txtOperation;
        private MILELOR.Food.ControlEx.TextBoxEx txtNumValue;
        private MILELOR.Food.ControlEx.LabelEx lblPayAmt;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.BtnOnOff btnPrint;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private System.Windows.Forms.DataGridView dataGridViewEx;
        private System.Windows.Forms.DataGridViewTextBoxColumn sheet_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn settle_time;
    }
}
