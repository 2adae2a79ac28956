namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmVipStoreNewNew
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmVipStoreNewNew));
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine4 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine7 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlExchangeDetail = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine11 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.txtRemark = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.bntex1 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSaleMan = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblSaleMan = new System.Windows.Forms.Label();
            this.txtSaleMan = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.pnlBarcode = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.labelEx9 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnBarcode = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtBarcode = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.panelLine9 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.cboStore = new System.Windows.Forms.ComboBox();
            this.labelEx7 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.bntex4 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtGiveIntegral = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.panelLine8 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnQueryGiveVip = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.pnlGiveVipInfo = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.labelEx3 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnGiveKb = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtGive = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.labelEx5 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.btnKeyBrod = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtStore = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.pnlPayType = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnPay4 = new MILELOR.Cloud.POS.ControlEx.BtnEx();
            this.btnOther = new MILELOR.Cloud.POS.ControlEx.BtnEx();
            this.btnPayMore = new MILELOR.Cloud.POS.ControlEx.BtnEx();
            this.btnPay3 = new MILELOR.Cloud.POS.ControlEx.BtnEx();
            this.btnPay2 = new MILELOR.Cloud.POS.ControlEx.BtnEx();
            this.btnPay1 = new MILELOR.Cloud.POS.ControlEx.BtnEx();
            this.panelLine5 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.rbtSub = new System.Windows.Forms.RadioButton();
            this.rbtAdd = new System.Windows.Forms.RadioButton();
            this.panelLine6 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblLeastAmt = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx8 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lbloldStore = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx6 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblName = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx4 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblVipNo = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx1 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.pnlExchangeProject = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlExchangeInfo = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.labelEx2 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.ndExprintset_pagenum = new MILELOR.Cloud.POS.ControlEx.NumerDownEx();
            this.label9 = new System.Windows.Forms.Label();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnOper = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine1.SuspendLayout();
            this.panelLine4.SuspendLayout();
            this.panelLine7.SuspendLayout();
            this.pnlExchangeDetail.SuspendLayout();
            this.panelLine11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleMan)).BeginInit();
            this.pnlBarcode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBarcode)).BeginInit();
            this.panelLine9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntex4)).BeginInit();
            this.panelLine8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQueryGiveVip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGiveKb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnKeyBrod)).BeginInit();
            this.pnlPayType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPay4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOther)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPayMore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPay3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPay2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPay1)).BeginInit();
            this.panelLine5.SuspendLayout();
            this.panelLine6.SuspendLayout();
            this.pnlExchangeProject.SuspendLayout();
            this.panelLine2.SuspendLayout();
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
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.panelLine4);
            this.panelLine1.Controls.Add(this.panelLine3);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine1.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(2, 52);
            this.panelLine1.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(796, 564);
            this.panelLine1.TabIndex = 2;
            // 
            // panelLine4
            // 
            this.panelLine4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine4.Controls.Add(this.panelLine7);
            this.panelLine4.CornerRadius = 8;
            this.panelLine4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine4.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine4.Grp = 1;
            this.panelLine4.Location = new System.Drawing.Point(0, 0);
            this.panelLine4.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new System.Drawing.Size(796, 487);
            this.panelLine4.TabIndex = 4;
            // 
            // panelLine7
            // 
            this.panelLine7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine7.BorderColor = System.Drawing.Color.Black;
            this.panelLine7.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine7.Controls.Add(this.pnlExchangeDetail);
            this.panelLine7.Controls.Add(this.pnlExchangeProject);
            this.panelLine7.CornerRadius = 0;
            this.panelLine7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine7.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine7.Grp = 1;
            this.panelLine7.Location = new System.Drawing.Point(0, 0);
            this.panelLine7.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine7.Name = "panelLine7";
            this.panelLine7.Size = new System.Drawing.Size(796, 487);
            this.panelLine7.TabIndex = 5;
            // 
            // pnlExchangeDetail
            // 
            this.pnlExchangeDetail.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlExchangeDetail.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlExchangeDetail.Controls.Add(this.panelLine11);
            this.pnlExchangeDetail.Controls.Add(this.pnlBarcode);
            this.pnlExchangeDetail.Controls.Add(this.panelLine9);
            this.pnlExchangeDetail.Controls.Add(this.pnlPayType);
            this.pnlExchangeDetail.Controls.Add(this.panelLine5);
            this.pnlExchangeDetail.Controls.Add(this.panelLine6);
            this.pnlExchangeDetail.CornerRadius = 8;
            this.pnlExchangeDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlExchangeDetail.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.pnlExchangeDetail.Grp = 1;
            this.pnlExchangeDetail.Location = new System.Drawing.Point(0, 0);
            this.pnlExchangeDetail.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.pnlExchangeDetail.Name = "pnlExchangeDetail";
            this.pnlExchangeDetail.Size = new System.Drawing.Size(616, 487);
            this.pnlExchangeDetail.TabIndex = 6;
            // 
            // panelLine11
            // 
            this.panelLine11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine11.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine11.Controls.Add(this.label5);
            this.panelLine11.Controls.Add(this.txtRemark);
            this.panelLine11.Controls.Add(this.bntex1);
            this.panelLine11.Controls.Add(this.btnSaleMan);
            this.panelLine11.Controls.Add(this.lblSaleMan);
            this.panelLine11.Controls.Add(this.txtSaleMan);
            this.panelLine11.CornerRadius = 8;
            this.panelLine11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine11.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine11.Grp = 1;
            this.panelLine11.Location = new System.Drawing.Point(0, 381);
            this.panelLine11.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine11.Name = "panelLine11";
            this.panelLine11.Size = new System.Drawing.Size(616, 108);
            this.panelLine11.TabIndex = 68;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(59, 61);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(51, 20);
            this.label5.TabIndex = 79;
            this.label5.Text = "备注：";
            // 
            // txtRemark
            // 
            this.txtRemark.EnterToTab = false;
            this.txtRemark.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRemark.HintText = null;
            this.txtRemark.Location = new System.Drawing.Point(110, 50);
            this.txtRemark.MaxLength = 100;
            this.txtRemark.Multiline = true;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(290, 49);
            this.txtRemark.TabIndex = 78;
            this.txtRemark.TextHeight = 0;
            // 
            // bntex1
            // 
            this.bntex1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bntex1.BackgroundImage")));
            this.bntex1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.bntex1.BorderColor = System.Drawing.Color.Transparent;
            this.bntex1.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex1.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.bntex1.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.bntex1.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.bntex1.ButtonText = null;
            this.bntex1.CornerRadius = 8;
            this.bntex1.EnterColor = System.Drawing.Color.Green;
            this.bntex1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntex1.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bntex1.Grp = 2;
            this.bntex1.HotKey = "";
            this.bntex1.IsPay = "0";
            this.bntex1.Location = new System.Drawing.Point(408, 61);
            this.bntex1.Name = "bntex1";
            this.bntex1.Size = new System.Drawing.Size(48, 32);
            this.bntex1.TabIndex = 80;
            this.bntex1.TabStop = false;
            this.bntex1.Text = "键盘";
            this.bntex1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntex1.Click += new System.EventHandler(this.bntex1_Click);
            // 
            // btnSaleMan
            // 
            this.btnSaleMan.BorderColor = System.Drawing.Color.Transparent;
            this.btnSaleMan.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSaleMan.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnSaleMan.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(138)))), ((int)(((byte)(255)))));
            this.btnSaleMan.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.btnSaleMan.ButtonText = "选择营业员(F8)";
            this.btnSaleMan.CornerRadius = 8;
            this.btnSaleMan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaleMan.EnterColor = System.Drawing.Color.Green;
            this.btnSaleMan.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSaleMan.ForeFont = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnSaleMan.Grp = 2;
            this.btnSaleMan.HotKey = "";
            this.btnSaleMan.IsPay = "0";
            this.btnSaleMan.Location = new System.Drawing.Point(492, 7);
            this.btnSaleMan.Margin = new System.Windows.Forms.Padding(2);
            this.btnSaleMan.Name = "btnSaleMan";
            this.btnSaleMan.Size = new System.Drawing.Size(119, 35);
            this.btnSaleMan.TabIndex = 69;
            this.btnSaleMan.TabStop = false;
            this.btnSaleMan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaleMan.Click += new System.EventHandler(this.btnSaleMan_Click);
            // 
            // lblSaleMan
            // 
            this.lblSaleMan.AutoSize = true;
            this.lblSaleMan.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblSaleMan.ForeColor = System.Drawing.Color.Black;
            this.lblSaleMan.Location = new System.Drawing.Point(45, 14);
            this.lblSaleMan.Name = "lblSaleMan";
            this.lblSaleMan.Size = new System.Drawing.Size(65, 20);
            this.lblSaleMan.TabIndex = 77;
            this.lblSaleMan.Text = "营业员：";
            // 
            // txtSaleMan
            // 
            this.txtSaleMan.Enabled = false;
            this.txtSaleMan.EnterToTab = false;
            this.txtSaleMan.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSaleMan.HintText = "";
            this.txtSaleMan.Location = new System.Drawing.Point(110, 10);
            this.txtSaleMan.MaxLength = 15;
            this.txtSaleMan.Name = "txtSaleMan";
            this.txtSaleMan.Size = new System.Drawing.Size(220, 26);
            this.txtSaleMan.TabIndex = 76;
            this.txtSaleMan.Tag = "";
            this.txtSaleMan.TextHeight = 0;
            // 
            // pnlBarcode
            // 
            this.pnlBarcode.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlBarcode.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBarcode.Controls.Add(this.labelEx9);
            this.pnlBarcode.Controls.Add(this.btnBarcode);
            this.pnlBarcode.Controls.Add(this.txtBarcode);
            this.pnlBarcode.CornerRadius = 8;
            this.pnlBarcode.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBarcode.GotColor = System.Drawing.Color.Transparent;
            this.pnlBarcode.Grp = 1;
            this.pnlBarcode.Location = new System.Drawing.Point(0, 339);
            this.pnlBarcode.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(246)))));
            this.pnlBarcode.Name = "pnlBarcode";
            this.pnlBarcode.Size = new System.Drawing.Size(616, 42);
            this.pnlBarcode.TabIndex = 67;
            this.pnlBarcode.Visible = false;
            // 
            // labelEx9
            // 
            this.labelEx9.AutoSize = true;
            this.labelEx9.BackColor = System.Drawing.Color.Transparent;
            this.labelEx9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx9.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx9.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx9.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx9.BorderWidth = 1;
            this.labelEx9.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelEx9.FunckeyHeight = 15;
            this.labelEx9.FuncKeyText = "";
            this.labelEx9.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx9.Location = new System.Drawing.Point(49, 12);
            this.labelEx9.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(61, 19);
            this.labelEx9.TabIndex = 68;
            this.labelEx9.Text = "支付码：";
            // 
            // btnBarcode
            // 
            this.btnBarcode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBarcode.BackgroundImage")));
            this.btnBarcode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnBarcode.BorderColor = System.Drawing.Color.Transparent;
            this.btnBarcode.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBarcode.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnBarcode.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnBarcode.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnBarcode.ButtonText = null;
            this.btnBarcode.CornerRadius = 8;
            this.btnBarcode.EnterColor = System.Drawing.Color.Green;
            this.btnBarcode.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBarcode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnBarcode.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnBarcode.Grp = 2;
            this.btnBarcode.HotKey = "";
            this.btnBarcode.IsPay = "0";
            this.btnBarcode.Location = new System.Drawing.Point(337, 7);
            this.btnBarcode.Name = "btnBarcode";
            this.btnBarcode.Size = new System.Drawing.Size(48, 32);
            this.btnBarcode.TabIndex = 66;
            this.btnBarcode.TabStop = false;
            this.btnBarcode.Text = "键盘";
            this.btnBarcode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBarcode.Click += new System.EventHandler(this.btnBarcode_Click);
            // 
            // txtBarcode
            // 
            this.txtBarcode.EnterToTab = false;
            this.txtBarcode.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBarcode.HintText = null;
            this.txtBarcode.Location = new System.Drawing.Point(110, 10);
            this.txtBarcode.MaxLength = 30;
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(220, 26);
            this.txtBarcode.TabIndex = 64;
            this.txtBarcode.TextHeight = 0;
            this.txtBarcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBarcode_KeyDown);
            this.txtBarcode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBarcode_KeyPress);
            // 
            // panelLine9
            // 
            this.panelLine9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine9.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine9.Controls.Add(this.cboStore);
            this.panelLine9.Controls.Add(this.labelEx7);
            this.panelLine9.Controls.Add(this.bntex4);
            this.panelLine9.Controls.Add(this.txtGiveIntegral);
            this.panelLine9.Controls.Add(this.panelLine8);
            this.panelLine9.Controls.Add(this.labelEx5);
            this.panelLine9.Controls.Add(this.btnKeyBrod);
            this.panelLine9.Controls.Add(this.txtStore);
            this.panelLine9.CornerRadius = 8;
            this.panelLine9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine9.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine9.Grp = 1;
            this.panelLine9.Location = new System.Drawing.Point(0, 175);
            this.panelLine9.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine9.Name = "panelLine9";
            this.panelLine9.Size = new System.Drawing.Size(616, 164);
            this.panelLine9.TabIndex = 65;
            // 
            // cboStore
            // 
            this.cboStore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStore.FormattingEnabled = true;
            this.cboStore.Location = new System.Drawing.Point(110, 14);
            this.cboStore.Name = "cboStore";
            this.cboStore.Size = new System.Drawing.Size(220, 25);
            this.cboStore.TabIndex = 70;
            this.cboStore.SelectedIndexChanged += new System.EventHandler(this.cboStore_SelectedIndexChanged);
            this.cboStore.SelectionChangeCommitted += new System.EventHandler(this.cboStore_SelectionChangeCommitted);
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx7.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx7.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx7.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx7.BorderWidth = 1;
            this.labelEx7.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelEx7.FunckeyHeight = 15;
            this.labelEx7.FuncKeyText = "";
            this.labelEx7.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx7.Location = new System.Drawing.Point(36, 134);
            this.labelEx7.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(74, 19);
            this.labelEx7.TabIndex = 67;
            this.labelEx7.Text = "赠送积分：";
            // 
            // bntex4
            // 
            this.bntex4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bntex4.BackgroundImage")));
            this.bntex4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.bntex4.BorderColor = System.Drawing.Color.Transparent;
            this.bntex4.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex4.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.bntex4.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.bntex4.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.bntex4.ButtonText = null;
            this.bntex4.CornerRadius = 8;
            this.bntex4.EnterColor = System.Drawing.Color.Green;
            this.bntex4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntex4.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bntex4.Grp = 2;
            this.bntex4.HotKey = "";
            this.bntex4.IsPay = "0";
            this.bntex4.Location = new System.Drawing.Point(336, 128);
            this.bntex4.Name = "bntex4";
            this.bntex4.Size = new System.Drawing.Size(48, 32);
            this.bntex4.TabIndex = 69;
            this.bntex4.TabStop = false;
            this.bntex4.Text = "键盘";
            this.bntex4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntex4.Click += new System.EventHandler(this.bntex4_Click);
            // 
            // txtGiveIntegral
            // 
            this.txtGiveIntegral.EnterToTab = false;
            this.txtGiveIntegral.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtGiveIntegral.HintText = null;
            this.txtGiveIntegral.Location = new System.Drawing.Point(110, 132);
            this.txtGiveIntegral.MaxLength = 6;
            this.txtGiveIntegral.Name = "txtGiveIntegral";
            this.txtGiveIntegral.Size = new System.Drawing.Size(220, 26);
            this.txtGiveIntegral.TabIndex = 68;
            this.txtGiveIntegral.Text = "0";
            this.txtGiveIntegral.TextHeight = 0;
            this.txtGiveIntegral.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGiveIntegral_KeyPress);
            // 
            // panelLine8
            // 
            this.panelLine8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine8.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine8.Controls.Add(this.btnQueryGiveVip);
            this.panelLine8.Controls.Add(this.pnlGiveVipInfo);
            this.panelLine8.Controls.Add(this.labelEx3);
            this.panelLine8.Controls.Add(this.btnGiveKb);
            this.panelLine8.Controls.Add(this.txtGive);
            this.panelLine8.CornerRadius = 8;
            this.panelLine8.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine8.Grp = 1;
            this.panelLine8.Location = new System.Drawing.Point(7, 44);
            this.panelLine8.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine8.Name = "panelLine8";
            this.panelLine8.Size = new System.Drawing.Size(609, 85);
            this.panelLine8.TabIndex = 5;
            // 
            // btnQueryGiveVip
            // 
            this.btnQueryGiveVip.BorderColor = System.Drawing.Color.Transparent;
            this.btnQueryGiveVip.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQueryGiveVip.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnQueryGiveVip.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(138)))), ((int)(((byte)(255)))));
            this.btnQueryGiveVip.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.btnQueryGiveVip.ButtonText = "查询会员[F7]";
            this.btnQueryGiveVip.CornerRadius = 8;
            this.btnQueryGiveVip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnQueryGiveVip.EnterColor = System.Drawing.Color.Green;
            this.btnQueryGiveVip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnQueryGiveVip.ForeFont = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnQueryGiveVip.Grp = 2;
            this.btnQueryGiveVip.HotKey = "";
            this.btnQueryGiveVip.IsPay = "0";
            this.btnQueryGiveVip.Location = new System.Drawing.Point(485, 44);
            this.btnQueryGiveVip.Margin = new System.Windows.Forms.Padding(2);
            this.btnQueryGiveVip.Name = "btnQueryGiveVip";
            this.btnQueryGiveVip.Size = new System.Drawing.Size(119, 35);
            this.btnQueryGiveVip.TabIndex = 70;
            this.btnQueryGiveVip.TabStop = false;
            this.btnQueryGiveVip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQueryGiveVip.Click += new System.EventHandler(this.btnQueryGiveVip_Click);
            // 
            // pnlGiveVipInfo
            // 
            this.pnlGiveVipInfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlGiveVipInfo.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlGiveVipInfo.CornerRadius = 8;
            this.pnlGiveVipInfo.GotColor = System.Drawing.Color.Transparent;
            this.pnlGiveVipInfo.Grp = 1;
            this.pnlGiveVipInfo.Location = new System.Drawing.Point(0, 40);
            this.pnlGiveVipInfo.LostColor = System.Drawing.Color.Transparent;
            this.pnlGiveVipInfo.Name = "pnlGiveVipInfo";
            this.pnlGiveVipInfo.Size = new System.Drawing.Size(475, 45);
            this.pnlGiveVipInfo.TabIndex = 68;
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx3.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.BorderWidth = 1;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelEx3.FunckeyHeight = 15;
            this.labelEx3.FuncKeyText = "";
            this.labelEx3.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx3.Location = new System.Drawing.Point(29, 10);
            this.labelEx3.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(74, 19);
            this.labelEx3.TabIndex = 64;
            this.labelEx3.Text = "赠送金额：";
            // 
            // btnGiveKb
            // 
            this.btnGiveKb.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnGiveKb.BackgroundImage")));
            this.btnGiveKb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnGiveKb.BorderColor = System.Drawing.Color.Transparent;
            this.btnGiveKb.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnGiveKb.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnGiveKb.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnGiveKb.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnGiveKb.ButtonText = null;
            this.btnGiveKb.CornerRadius = 8;
            this.btnGiveKb.EnterColor = System.Drawing.Color.Green;
            this.btnGiveKb.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGiveKb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnGiveKb.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnGiveKb.Grp = 2;
            this.btnGiveKb.HotKey = "";
            this.btnGiveKb.IsPay = "0";
            this.btnGiveKb.Location = new System.Drawing.Point(329, 4);
            this.btnGiveKb.Name = "btnGiveKb";
            this.btnGiveKb.Size = new System.Drawing.Size(48, 32);
            this.btnGiveKb.TabIndex = 66;
            this.btnGiveKb.TabStop = false;
            this.btnGiveKb.Text = "键盘";
            this.btnGiveKb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnGiveKb.Click += new System.EventHandler(this.btnGiveKb_Click);
            // 
            // txtGive
            // 
            this.txtGive.EnterToTab = false;
            this.txtGive.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtGive.HintText = null;
            this.txtGive.Location = new System.Drawing.Point(103, 8);
            this.txtGive.MaxLength = 6;
            this.txtGive.Name = "txtGive";
            this.txtGive.Size = new System.Drawing.Size(220, 26);
            this.txtGive.TabIndex = 65;
            this.txtGive.TextHeight = 0;
            this.txtGive.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtGive_KeyDown);
            this.txtGive.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGive_KeyPress);
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx5.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx5.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx5.BorderWidth = 1;
            this.labelEx5.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelEx5.FunckeyHeight = 15;
            this.labelEx5.FuncKeyText = "";
            this.labelEx5.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx5.Location = new System.Drawing.Point(36, 15);
            this.labelEx5.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(74, 19);
            this.labelEx5.TabIndex = 6;
            this.labelEx5.Text = "充值金额：";
            // 
            // btnKeyBrod
            // 
            this.btnKeyBrod.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnKeyBrod.BackgroundImage")));
            this.btnKeyBrod.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnKeyBrod.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyBrod.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyBrod.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnKeyBrod.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnKeyBrod.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnKeyBrod.ButtonText = null;
            this.btnKeyBrod.CornerRadius = 8;
            this.btnKeyBrod.EnterColor = System.Drawing.Color.Green;
            this.btnKeyBrod.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnKeyBrod.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnKeyBrod.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnKeyBrod.Grp = 2;
            this.btnKeyBrod.HotKey = "";
            this.btnKeyBrod.IsPay = "0";
            this.btnKeyBrod.Location = new System.Drawing.Point(336, 9);
            this.btnKeyBrod.Name = "btnKeyBrod";
            this.btnKeyBrod.Size = new System.Drawing.Size(48, 32);
            this.btnKeyBrod.TabIndex = 62;
            this.btnKeyBrod.TabStop = false;
            this.btnKeyBrod.Text = "键盘";
            this.btnKeyBrod.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnKeyBrod.Click += new System.EventHandler(this.btnVipName_Click);
            // 
            // txtStore
            // 
            this.txtStore.EnterToTab = false;
            this.txtStore.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtStore.HintText = null;
            this.txtStore.Location = new System.Drawing.Point(110, 13);
            this.txtStore.MaxLength = 6;
            this.txtStore.Name = "txtStore";
            this.txtStore.Size = new System.Drawing.Size(220, 26);
            this.txtStore.TabIndex = 61;
            this.txtStore.TextHeight = 0;
            this.txtStore.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtStore_KeyDown);
            this.txtStore.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtStore_KeyPress);
            this.txtStore.Leave += new System.EventHandler(this.txtStore_Leave);
            // 
            // pnlPayType
            // 
            this.pnlPayType.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlPayType.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlPayType.Controls.Add(this.btnPay4);
            this.pnlPayType.Controls.Add(this.btnOther);
            this.pnlPayType.Controls.Add(this.btnPayMore);
            this.pnlPayType.Controls.Add(this.btnPay3);
            this.pnlPayType.Controls.Add(this.btnPay2);
            this.pnlPayType.Controls.Add(this.btnPay1);
            this.pnlPayType.CornerRadius = 8;
            this.pnlPayType.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPayType.GotColor = System.Drawing.Color.Transparent;
            this.pnlPayType.Grp = 1;
            this.pnlPayType.Location = new System.Drawing.Point(0, 94);
            this.pnlPayType.LostColor = System.Drawing.Color.Transparent;
            this.pnlPayType.Name = "pnlPayType";
            this.pnlPayType.Size = new System.Drawing.Size(616, 81);
            this.pnlPayType.TabIndex = 5;
            // 
            // btnPay4
            // 
            this.btnPay4.BackImage = ((System.Drawing.Image)(resources.GetObject("btnPay4.BackImage")));
            this.btnPay4.BorderColor = System.Drawing.Color.Transparent;
            this.btnPay4.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPay4.BtnStyle = MILELOR.Cloud.POS.ControlEx.BtnEx.ButtonStyle.Custom;
            this.btnPay4.ButtonGotColor = System.Drawing.Color.Transparent;
            this.btnPay4.ButtonLostColor = System.Drawing.Color.Transparent;
            this.btnPay4.ButtonText = "微信支付";
            this.btnPay4.Checked = false;
            this.btnPay4.CheckRectColor = System.Drawing.Color.Red;
            this.btnPay4.ConerRadius = 8;
            this.btnPay4.EnterColor = System.Drawing.Color.Green;
            this.btnPay4.ForeColor = System.Drawing.Color.Black;
            this.btnPay4.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPay4.Grp = 2;
            this.btnPay4.HotKey = "";
            this.btnPay4.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnPay4.IsPay = "0";
            this.btnPay4.IsRadius = true;
            this.btnPay4.IsShowRect = true;
            this.btnPay4.Location = new System.Drawing.Point(314, 3);
            this.btnPay4.Name = "btnPay4";
            this.btnPay4.NoChecked = false;
            this.btnPay4.RectColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.btnPay4.RectWidth = 1;
            this.btnPay4.Size = new System.Drawing.Size(90, 75);
            this.btnPay4.TabIndex = 5;
            this.btnPay4.TabStop = false;
            this.btnPay4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPay4.Visible = false;
            // 
            // btnOther
            // 
            this.btnOther.BackImage = ((System.Drawing.Image)(resources.GetObject("btnOther.BackImage")));
            this.btnOther.BorderColor = System.Drawing.Color.Transparent;
            this.btnOther.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOther.BtnStyle = MILELOR.Cloud.POS.ControlEx.BtnEx.ButtonStyle.Custom;
            this.btnOther.ButtonGotColor = System.Drawing.Color.Transparent;
            this.btnOther.ButtonLostColor = System.Drawing.Color.Transparent;
            this.btnOther.ButtonText = "第三方支付";
            this.btnOther.Checked = false;
            this.btnOther.CheckRectColor = System.Drawing.Color.Red;
            this.btnOther.ConerRadius = 8;
            this.btnOther.EnterColor = System.Drawing.Color.Green;
            this.btnOther.ForeColor = System.Drawing.Color.Black;
            this.btnOther.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOther.Grp = 2;
            this.btnOther.HotKey = "";
            this.btnOther.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnOther.IsPay = "0";
            this.btnOther.IsRadius = true;
            this.btnOther.IsShowRect = true;
            this.btnOther.Location = new System.Drawing.Point(515, 3);
            this.btnOther.Name = "btnOther";
            this.btnOther.NoChecked = false;
            this.btnOther.RectColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.btnOther.RectWidth = 1;
            this.btnOther.Size = new System.Drawing.Size(90, 75);
            this.btnOther.TabIndex = 4;
            this.btnOther.TabStop = false;
            this.btnOther.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOther.Visible = false;
            // 
            // btnPayMore
            // 
            this.btnPayMore.BackImage = ((System.Drawing.Image)(resources.GetObject("btnPayMore.BackImage")));
            this.btnPayMore.BorderColor = System.Drawing.Color.Transparent;
            this.btnPayMore.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPayMore.BtnStyle = MILELOR.Cloud.POS.ControlEx.BtnEx.ButtonStyle.Custom;
            this.btnPayMore.ButtonGotColor = System.Drawing.Color.Transparent;
            this.btnPayMore.ButtonLostColor = System.Drawing.Color.Transparent;
            this.btnPayMore.ButtonText = "更多";
            this.btnPayMore.Checked = false;
            this.btnPayMore.CheckRectColor = System.Drawing.Color.Red;
            this.btnPayMore.ConerRadius = 8;
            this.btnPayMore.EnterColor = System.Drawing.Color.Green;
            this.btnPayMore.ForeColor = System.Drawing.Color.Black;
            this.btnPayMore.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPayMore.Grp = 2;
            this.btnPayMore.HotKey = "";
            this.btnPayMore.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnPayMore.IsPay = "0";
            this.btnPayMore.IsRadius = true;
            this.btnPayMore.IsShowRect = true;
            this.btnPayMore.Location = new System.Drawing.Point(414, 3);
            this.btnPayMore.Name = "btnPayMore";
            this.btnPayMore.NoChecked = false;
            this.btnPayMore.RectColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.btnPayMore.RectWidth = 1;
            this.btnPayMore.Size = new System.Drawing.Size(90, 75);
            this.btnPayMore.TabIndex = 3;
            this.btnPayMore.TabStop = false;
            this.btnPayMore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPayMore.Visible = false;
            // 
            // btnPay3
            // 
            this.btnPay3.BackImage = ((System.Drawing.Image)(resources.GetObject("btnPay3.BackImage")));
            this.btnPay3.BorderColor = System.Drawing.Color.Transparent;
            this.btnPay3.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPay3.BtnStyle = MILELOR.Cloud.POS.ControlEx.BtnEx.ButtonStyle.Custom;
            this.btnPay3.ButtonGotColor = System.Drawing.Color.Transparent;
            this.btnPay3.ButtonLostColor = System.Drawing.Color.Transparent;
            this.btnPay3.ButtonText = "银行卡";
            this.btnPay3.Checked = false;
            this.btnPay3.CheckRectColor = System.Drawing.Color.Red;
            this.btnPay3.ConerRadius = 8;
            this.btnPay3.EnterColor = System.Drawing.Color.Green;
            this.btnPay3.ForeColor = System.Drawing.Color.Black;
            this.btnPay3.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPay3.Grp = 2;
            this.btnPay3.HotKey = "";
            this.btnPay3.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnPay3.IsPay = "0";
            this.btnPay3.IsRadius = true;
            this.btnPay3.IsShowRect = true;
            this.btnPay3.Location = new System.Drawing.Point(213, 3);
            this.btnPay3.Name = "btnPay3";
            this.btnPay3.NoChecked = false;
            this.btnPay3.RectColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.btnPay3.RectWidth = 1;
            this.btnPay3.Size = new System.Drawing.Size(90, 75);
            this.btnPay3.TabIndex = 2;
            this.btnPay3.TabStop = false;
            this.btnPay3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPay3.Visible = false;
            // 
            // btnPay2
            // 
            this.btnPay2.BackImage = ((System.Drawing.Image)(resources.GetObject("btnPay2.BackImage")));
            this.btnPay2.BorderColor = System.Drawing.Color.Transparent;
            this.btnPay2.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPay2.BtnStyle = MILELOR.Cloud.POS.ControlEx.BtnEx.ButtonStyle.Custom;
            this.btnPay2.ButtonGotColor = System.Drawing.Color.Transparent;
            this.btnPay2.ButtonLostColor = System.Drawing.Color.Transparent;
            this.btnPay2.ButtonText = "威支付";
            this.btnPay2.Checked = false;
            this.btnPay2.CheckRectColor = System.Drawing.Color.Red;
            this.btnPay2.ConerRadius = 8;
            this.btnPay2.EnterColor = System.Drawing.Color.Green;
            this.btnPay2.ForeColor = System.Drawing.Color.Black;
            this.btnPay2.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPay2.Grp = 2;
            this.btnPay2.HotKey = "";
            this.btnPay2.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnPay2.IsPay = "0";
            this.btnPay2.IsRadius = true;
            this.btnPay2.IsShowRect = true;
            this.btnPay2.Location = new System.Drawing.Point(113, 3);
            this.btnPay2.Name = "btnPay2";
            this.btnPay2.NoChecked = false;
            this.btnPay2.RectColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.btnPay2.RectWidth = 1;
            this.btnPay2.Size = new System.Drawing.Size(90, 75);
            this.btnPay2.TabIndex = 1;
            this.btnPay2.TabStop = false;
            this.btnPay2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPay2.Visible = false;
            // 
            // btnPay1
            // 
            this.btnPay1.BackImage = ((System.Drawing.Image)(resources.GetObject("btnPay1.BackImage")));
            this.btnPay1.BorderColor = System.Drawing.Color.Transparent;
            this.btnPay1.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPay1.BtnStyle = MILELOR.Cloud.POS.ControlEx.BtnEx.ButtonStyle.Custom;
            this.btnPay1.ButtonGotColor = System.Drawing.Color.Transparent;
            this.btnPay1.ButtonLostColor = System.Drawing.Color.Transparent;
            this.btnPay1.ButtonText = "现金";
            this.btnPay1.Checked = false;
            this.btnPay1.CheckRectColor = System.Drawing.Color.Red;
            this.btnPay1.ConerRadius = 8;
            this.btnPay1.EnterColor = System.Drawing.Color.Green;
            this.btnPay1.ForeColor = System.Drawing.Color.Black;
            this.btnPay1.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPay1.Grp = 2;
            this.btnPay1.HotKey = "";
            this.btnPay1.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnPay1.IsPay = "0";
            this.btnPay1.IsRadius = true;
            this.btnPay1.IsShowRect = true;
            this.btnPay1.Location = new System.Drawing.Point(13, 3);
            this.btnPay1.Name = "btnPay1";
            this.btnPay1.NoChecked = false;
            this.btnPay1.RectColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.btnPay1.RectWidth = 1;
            this.btnPay1.Size = new System.Drawing.Size(90, 75);
            this.btnPay1.TabIndex = 0;
            this.btnPay1.TabStop = false;
            this.btnPay1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPay1.Visible = false;
            // 
            // panelLine5
            // 
            this.panelLine5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine5.Controls.Add(this.rbtSub);
            this.panelLine5.Controls.Add(this.rbtAdd);
            this.panelLine5.CornerRadius = 8;
            this.panelLine5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine5.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine5.Grp = 1;
            this.panelLine5.Location = new System.Drawing.Point(0, 50);
            this.panelLine5.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine5.Name = "panelLine5";
            this.panelLine5.Size = new System.Drawing.Size(616, 44);
            this.panelLine5.TabIndex = 3;
            // 
            // rbtSub
            // 
            this.rbtSub.AutoSize = true;
            this.rbtSub.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbtSub.ForeColor = System.Drawing.Color.Black;
            this.rbtSub.Location = new System.Drawing.Point(198, 12);
            this.rbtSub.Name = "rbtSub";
            this.rbtSub.Size = new System.Drawing.Size(133, 26);
            this.rbtSub.TabIndex = 71;
            this.rbtSub.Text = "减少储值(F12)";
            this.rbtSub.UseVisualStyleBackColor = true;
            this.rbtSub.CheckedChanged += new System.EventHandler(this.rbtSub_CheckedChanged);
            // 
            // rbtAdd
            // 
            this.rbtAdd.AutoSize = true;
            this.rbtAdd.Checked = true;
            this.rbtAdd.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbtAdd.ForeColor = System.Drawing.Color.Black;
            this.rbtAdd.Location = new System.Drawing.Point(51, 12);
            this.rbtAdd.Name = "rbtAdd";
            this.rbtAdd.Size = new System.Drawing.Size(133, 26);
            this.rbtAdd.TabIndex = 70;
            this.rbtAdd.TabStop = true;
            this.rbtAdd.Text = "增加储值(F11)";
            this.rbtAdd.UseVisualStyleBackColor = true;
            this.rbtAdd.CheckedChanged += new System.EventHandler(this.rbtAdd_CheckedChanged);
            // 
            // panelLine6
            // 
            this.panelLine6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine6.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine6.Controls.Add(this.lblLeastAmt);
            this.panelLine6.Controls.Add(this.labelEx8);
            this.panelLine6.Controls.Add(this.lbloldStore);
            this.panelLine6.Controls.Add(this.labelEx6);
            this.panelLine6.Controls.Add(this.lblName);
            this.panelLine6.Controls.Add(this.labelEx4);
            this.panelLine6.Controls.Add(this.lblVipNo);
            this.panelLine6.Controls.Add(this.labelEx1);
            this.panelLine6.CornerRadius = 8;
            this.panelLine6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine6.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine6.Grp = 1;
            this.panelLine6.Location = new System.Drawing.Point(0, 0);
            this.panelLine6.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine6.Name = "panelLine6";
            this.panelLine6.Size = new System.Drawing.Size(616, 50);
            this.panelLine6.TabIndex = 2;
            // 
            // lblLeastAmt
            // 
            this.lblLeastAmt.AutoSize = true;
            this.lblLeastAmt.BackColor = System.Drawing.Color.Transparent;
            this.lblLeastAmt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblLeastAmt.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblLeastAmt.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblLeastAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblLeastAmt.BorderWidth = 1;
            this.lblLeastAmt.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.lblLeastAmt.FunckeyHeight = 15;
            this.lblLeastAmt.FuncKeyText = "";
            this.lblLeastAmt.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLeastAmt.Location = new System.Drawing.Point(528, 17);
            this.lblLeastAmt.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblLeastAmt.Name = "lblLeastAmt";
            this.lblLeastAmt.Size = new System.Drawing.Size(59, 19);
            this.lblLeastAmt.TabIndex = 7;
            this.lblLeastAmt.Text = "labelEx7";
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx8.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx8.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx8.BorderWidth = 1;
            this.labelEx8.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelEx8.FunckeyHeight = 15;
            this.labelEx8.FuncKeyText = "";
            this.labelEx8.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx8.Location = new System.Drawing.Point(468, 17);
            this.labelEx8.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(74, 19);
            this.labelEx8.TabIndex = 6;
            this.labelEx8.Text = "保底余额：";
            // 
            // lbloldStore
            // 
            this.lbloldStore.AutoSize = true;
            this.lbloldStore.BackColor = System.Drawing.Color.Transparent;
            this.lbloldStore.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbloldStore.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lbloldStore.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbloldStore.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbloldStore.BorderWidth = 1;
            this.lbloldStore.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.lbloldStore.FunckeyHeight = 15;
            this.lbloldStore.FuncKeyText = "";
            this.lbloldStore.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbloldStore.Location = new System.Drawing.Point(369, 17);
            this.lbloldStore.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lbloldStore.Name = "lbloldStore";
            this.lbloldStore.Size = new System.Drawing.Size(59, 19);
            this.lbloldStore.TabIndex = 5;
            this.lbloldStore.Text = "labelEx5";
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx6.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx6.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx6.BorderWidth = 1;
            this.labelEx6.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelEx6.FunckeyHeight = 15;
            this.labelEx6.FuncKeyText = "";
            this.labelEx6.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx6.Location = new System.Drawing.Point(333, 17);
            this.labelEx6.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(48, 19);
            this.labelEx6.TabIndex = 4;
            this.labelEx6.Text = "余额：";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblName.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblName.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblName.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblName.BorderWidth = 1;
            this.lblName.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.lblName.FunckeyHeight = 15;
            this.lblName.FuncKeyText = "";
            this.lblName.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblName.Location = new System.Drawing.Point(229, 17);
            this.lblName.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(59, 19);
            this.lblName.TabIndex = 3;
            this.lblName.Text = "labelEx3";
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx4.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx4.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.BorderWidth = 1;
            this.labelEx4.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelEx4.FunckeyHeight = 15;
            this.labelEx4.FuncKeyText = "";
            this.labelEx4.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx4.Location = new System.Drawing.Point(193, 17);
            this.labelEx4.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(48, 19);
            this.labelEx4.TabIndex = 2;
            this.labelEx4.Text = "姓名：";
            // 
            // lblVipNo
            // 
            this.lblVipNo.AutoSize = true;
            this.lblVipNo.BackColor = System.Drawing.Color.Transparent;
            this.lblVipNo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipNo.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblVipNo.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVipNo.BorderWidth = 1;
            this.lblVipNo.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.lblVipNo.FunckeyHeight = 15;
            this.lblVipNo.FuncKeyText = "";
            this.lblVipNo.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVipNo.Location = new System.Drawing.Point(87, 17);
            this.lblVipNo.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVipNo.Name = "lblVipNo";
            this.lblVipNo.Size = new System.Drawing.Size(59, 19);
            this.lblVipNo.TabIndex = 1;
            this.lblVipNo.Text = "labelEx2";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx1.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.BorderWidth = 1;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelEx1.FunckeyHeight = 15;
            this.labelEx1.FuncKeyText = "";
            this.labelEx1.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx1.Location = new System.Drawing.Point(39, 17);
            this.labelEx1.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(61, 19);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "会员号：";
            // 
            // pnlExchangeProject
            // 
            this.pnlExchangeProject.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlExchangeProject.BorderType = System.Windows.Forms.DockStyle.Left;
            this.pnlExchangeProject.Controls.Add(this.pnlExchangeInfo);
            this.pnlExchangeProject.Controls.Add(this.panelLine2);
            this.pnlExchangeProject.CornerRadius = 8;
            this.pnlExchangeProject.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlExchangeProject.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.pnlExchangeProject.Grp = 1;
            this.pnlExchangeProject.Location = new System.Drawing.Point(616, 0);
            this.pnlExchangeProject.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.pnlExchangeProject.Name = "pnlExchangeProject";
            this.pnlExchangeProject.Size = new System.Drawing.Size(180, 487);
            this.pnlExchangeProject.TabIndex = 0;
            // 
            // pnlExchangeInfo
            // 
            this.pnlExchangeInfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlExchangeInfo.BorderType = System.Windows.Forms.DockStyle.Left;
            this.pnlExchangeInfo.CornerRadius = 8;
            this.pnlExchangeInfo.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.pnlExchangeInfo.Grp = 1;
            this.pnlExchangeInfo.Location = new System.Drawing.Point(0, 50);
            this.pnlExchangeInfo.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.pnlExchangeInfo.Name = "pnlExchangeInfo";
            this.pnlExchangeInfo.Size = new System.Drawing.Size(177, 436);
            this.pnlExchangeInfo.TabIndex = 1;
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.Left;
            this.panelLine2.Controls.Add(this.labelEx2);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(0, 0);
            this.panelLine2.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(180, 50);
            this.panelLine2.TabIndex = 0;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx2.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.BorderWidth = 1;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx2.FunckeyHeight = 15;
            this.labelEx2.FuncKeyText = "";
            this.labelEx2.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx2.Location = new System.Drawing.Point(34, 14);
            this.labelEx2.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(125, 26);
            this.labelEx2.TabIndex = 1;
            this.labelEx2.Text = "充值方案(F6)";
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine3.Controls.Add(this.ndExprintset_pagenum);
            this.panelLine3.Controls.Add(this.label9);
            this.panelLine3.Controls.Add(this.btnCancel);
            this.panelLine3.Controls.Add(this.btnOper);
            this.panelLine3.CornerRadius = 8;
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine3.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new System.Drawing.Point(0, 487);
            this.panelLine3.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(796, 77);
            this.panelLine3.TabIndex = 3;
            // 
            // ndExprintset_pagenum
            // 
            this.ndExprintset_pagenum.ImeMode = System.Windows.Forms.ImeMode.On;
            this.ndExprintset_pagenum.Location = new System.Drawing.Point(113, 19);
            this.ndExprintset_pagenum.Name = "ndExprintset_pagenum";
            this.ndExprintset_pagenum.OldValue = 0;
            this.ndExprintset_pagenum.Size = new System.Drawing.Size(112, 44);
            this.ndExprintset_pagenum.TabIndex = 77;
            this.ndExprintset_pagenum.Value = 0;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(9, 30);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(107, 20);
            this.label9.TabIndex = 76;
            this.label9.Text = "小票打印份数：";
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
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
            this.btnCancel.Location = new System.Drawing.Point(646, 19);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(119, 35);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.TabStop = false;
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOper
            // 
            this.btnOper.BorderColor = System.Drawing.Color.Transparent;
            this.btnOper.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOper.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnOper.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(138)))), ((int)(((byte)(255)))));
            this.btnOper.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.btnOper.ButtonText = "储值加减（F10）";
            this.btnOper.CornerRadius = 8;
            this.btnOper.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOper.EnterColor = System.Drawing.Color.Green;
            this.btnOper.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOper.ForeFont = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnOper.Grp = 2;
            this.btnOper.HotKey = "";
            this.btnOper.IsPay = "0";
            this.btnOper.Location = new System.Drawing.Point(492, 20);
            this.btnOper.Margin = new System.Windows.Forms.Padding(2);
            this.btnOper.Name = "btnOper";
            this.btnOper.Size = new System.Drawing.Size(119, 35);
            this.btnOper.TabIndex = 18;
            this.btnOper.TabStop = false;
            this.btnOper.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOper.Click += new System.EventHandler(this.btnOper_Click);
            // 
            // FrmVipStoreNewNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 618);
            this.Controls.Add(this.panelLine1);
            this.Name = "FrmVipStoreNewNew";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmVipStoreNewNew";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmVipStoreNewNew_FormClosing);
            this.Load += new System.EventHandler(this.FrmVipStoreNewNew_Load);
            this.Shown += new System.EventHandler(this.FrmVipStoreNewNew_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipStoreNewNew_KeyDown);
            this.Controls.SetChildIndex(this.panelLine1, 0);
            this.panelLine1.ResumeLayout(false);
            this.panelLine4.ResumeLayout(false);
            this.panelLine7.ResumeLayout(false);
            this.pnlExchangeDetail.ResumeLayout(false);
            this.panelLine11.ResumeLayout(false);
            this.panelLine11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleMan)).EndInit();
            this.pnlBarcode.ResumeLayout(false);
            this.pnlBarcode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBarcode)).EndInit();
            this.panelLine9.ResumeLayout(false);
            this.panelLine9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntex4)).EndInit();
            this.panelLine8.ResumeLayout(false);
            this.panelLine8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQueryGiveVip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGiveKb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnKeyBrod)).EndInit();
            this.pnlPayType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnPay4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOther)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPayMore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPay3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPay2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPay1)).EndInit();
            this.panelLine5.ResumeLayout(false);
            this.panelLine5.PerformLayout();
            this.panelLine6.ResumeLayout(false);
            this.panelLine6.PerformLayout();
            this.pnlExchangeProject.ResumeLayout(false);
            this.panelLine2.ResumeLayout(false);
            this.panelLine2.PerformLayout();
            this.panelLine3.ResumeLayout(false);
            this.panelLine3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOper)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine4;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine7;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine5;
        public System.Windows.Forms.RadioButton rbtSub;
        public System.Windows.Forms.RadioButton rbtAdd;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine3;
        private System.Windows.Forms.Label label9;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnOper;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine6;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblLeastAmt;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx8;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lbloldStore;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx6;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblName;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx4;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblVipNo;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx1;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlExchangeProject;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlExchangeDetail;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlPayType;
        private MILELOR.Cloud.POS.ControlEx.BtnEx btnPay4;
        private MILELOR.Cloud.POS.ControlEx.BtnEx btnOther;
        private MILELOR.Cloud.POS.ControlEx.BtnEx btnPayMore;
        private MILELOR.Cloud.POS.ControlEx.BtnEx btnPay3;
        private MILELOR.Cloud.POS.ControlEx.BtnEx btnPay2;
        private MILELOR.Cloud.POS.ControlEx.BtnEx btnPay1;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine2;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx2;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine9;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx7;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex4;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtGiveIntegral;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine8;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnQueryGiveVip;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlGiveVipInfo;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx3;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnGiveKb;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtGive;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx5;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnKeyBrod;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtStore;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine11;
        private System.Windows.Forms.Label label5;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtRemark;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex1;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSaleMan;
        private System.Windows.Forms.Label lblSaleMan;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtSaleMan;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlBarcode;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx9;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnBarcode;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtBarcode;
        private MILELOR.Cloud.POS.ControlEx.NumerDownEx ndExprintset_pagenum;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlExchangeInfo;
        private System.Windows.Forms.ComboBox cboStore;
    }
}
