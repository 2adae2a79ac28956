namespace MILELOR.Cloud.POS.SelfCash
{
    partial class FrmNumInputVIP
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNumInputVIP));
            this.pnlTop = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlClose = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlKeys = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLineEx3 = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.panelLineEx2 = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.txtVipNo = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.pnlBody = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLineEx5 = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.panelLineEx4 = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.panelLineEx1 = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.btnExt = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnOK = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnBack = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnClear = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btndot = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt0 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt3 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt2 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt1 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt6 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt5 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt4 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt9 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt8 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt7 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.pnlTop.SuspendLayout();
            this.pnlKeys.SuspendLayout();
            this.pnlBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnExt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btndot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt7)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(162)))), ((int)(((byte)(207)))));
            this.pnlTop.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTop.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTop.Controls.Add(this.pnlClose);
            this.pnlTop.Controls.Add(this.lblTitle);
            this.pnlTop.CornerRadius = 8;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(162)))), ((int)(((byte)(207)))));
            this.pnlTop.Grp = 1;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(162)))), ((int)(((byte)(207)))));
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(420, 31);
            this.pnlTop.TabIndex = 0;
            // 
            // pnlClose
            // 
            this.pnlClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlClose.BackgroundImage")));
            this.pnlClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlClose.CornerRadius = 8;
            this.pnlClose.GotColor = System.Drawing.Color.Transparent;
            this.pnlClose.Grp = 1;
            this.pnlClose.Location = new System.Drawing.Point(384, 2);
            this.pnlClose.LostColor = System.Drawing.Color.Transparent;
            this.pnlClose.Name = "pnlClose";
            this.pnlClose.Size = new System.Drawing.Size(27, 27);
            this.pnlClose.TabIndex = 12;
            this.pnlClose.Click += new System.EventHandler(this.pnlClose_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(11, 3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(61, 24);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.Text = "刷会员";
            // 
            // pnlKeys
            // 
            this.pnlKeys.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlKeys.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlKeys.Controls.Add(this.panelLineEx3);
            this.pnlKeys.Controls.Add(this.panelLineEx2);
            this.pnlKeys.Controls.Add(this.txtVipNo);
            this.pnlKeys.Controls.Add(this.label1);
            this.pnlKeys.CornerRadius = 8;
            this.pnlKeys.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlKeys.GotColor = System.Drawing.Color.White;
            this.pnlKeys.Grp = 1;
            this.pnlKeys.Location = new System.Drawing.Point(0, 31);
            this.pnlKeys.LostColor = System.Drawing.Color.White;
            this.pnlKeys.Name = "pnlKeys";
            this.pnlKeys.Size = new System.Drawing.Size(420, 54);
            this.pnlKeys.TabIndex = 1;
            // 
            // panelLineEx3
            // 
            this.panelLineEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLineEx3.BorderType = System.Windows.Forms.DockStyle.Right;
            this.panelLineEx3.CornerRadius = 8;
            this.panelLineEx3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelLineEx3.DockStyleBottom = false;
            this.panelLineEx3.DockStyleLeft = false;
            this.panelLineEx3.DockStyleRight = false;
            this.panelLineEx3.DockStyleTop = false;
            this.panelLineEx3.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.panelLineEx3.Grp = 1;
            this.panelLineEx3.Location = new System.Drawing.Point(419, 0);
            this.panelLineEx3.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLineEx3.Name = "panelLineEx3";
            this.panelLineEx3.Size = new System.Drawing.Size(1, 54);
            this.panelLineEx3.TabIndex = 52;
            // 
            // panelLineEx2
            // 
            this.panelLineEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLineEx2.BorderType = System.Windows.Forms.DockStyle.Left;
            this.panelLineEx2.CornerRadius = 8;
            this.panelLineEx2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLineEx2.DockStyleBottom = false;
            this.panelLineEx2.DockStyleLeft = false;
            this.panelLineEx2.DockStyleRight = false;
            this.panelLineEx2.DockStyleTop = false;
            this.panelLineEx2.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.panelLineEx2.Grp = 1;
            this.panelLineEx2.Location = new System.Drawing.Point(0, 0);
            this.panelLineEx2.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLineEx2.Name = "panelLineEx2";
            this.panelLineEx2.Size = new System.Drawing.Size(1, 54);
            this.panelLineEx2.TabIndex = 51;
            // 
            // txtVipNo
            // 
            this.txtVipNo.EnterToTab = false;
            this.txtVipNo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipNo.HintText = "";
            this.txtVipNo.Location = new System.Drawing.Point(75, 12);
            this.txtVipNo.Name = "txtVipNo";
            this.txtVipNo.Size = new System.Drawing.Size(321, 35);
            this.txtVipNo.TabIndex = 6;
            this.txtVipNo.TextHeight = 35;
            this.txtVipNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCardNo_KeyDown);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(11, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 21);
            this.label1.TabIndex = 5;
            this.label1.Text = "会员号";
            // 
            // pnlBody
            // 
            this.pnlBody.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlBody.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBody.Controls.Add(this.btnExt);
            this.pnlBody.Controls.Add(this.btnOK);
            this.pnlBody.Controls.Add(this.btnBack);
            this.pnlBody.Controls.Add(this.btnClear);
            this.pnlBody.Controls.Add(this.btndot);
            this.pnlBody.Controls.Add(this.bnt0);
            this.pnlBody.Controls.Add(this.bnt3);
            this.pnlBody.Controls.Add(this.bnt2);
            this.pnlBody.Controls.Add(this.bnt1);
            this.pnlBody.Controls.Add(this.bnt6);
            this.pnlBody.Controls.Add(this.bnt5);
            this.pnlBody.Controls.Add(this.bnt4);
            this.pnlBody.Controls.Add(this.bnt9);
            this.pnlBody.Controls.Add(this.bnt8);
            this.pnlBody.Controls.Add(this.bnt7);
            this.pnlBody.Controls.Add(this.panelLineEx5);
            this.pnlBody.Controls.Add(this.panelLineEx4);
            this.pnlBody.Controls.Add(this.panelLineEx1);
            this.pnlBody.CornerRadius = 8;
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.GotColor = System.Drawing.Color.White;
            this.pnlBody.Grp = 1;
            this.pnlBody.Location = new System.Drawing.Point(0, 85);
            this.pnlBody.LostColor = System.Drawing.Color.White;
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(420, 288);
            this.pnlBody.TabIndex = 2;
            // 
            // panelLineEx5
            // 
            this.panelLineEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLineEx5.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLineEx5.CornerRadius = 8;
            this.panelLineEx5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLineEx5.DockStyleBottom = false;
            this.panelLineEx5.DockStyleLeft = false;
            this.panelLineEx5.DockStyleRight = false;
            this.panelLineEx5.DockStyleTop = false;
            this.panelLineEx5.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.panelLineEx5.Grp = 1;
            this.panelLineEx5.Location = new System.Drawing.Point(1, 287);
            this.panelLineEx5.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLineEx5.Name = "panelLineEx5";
            this.panelLineEx5.Size = new System.Drawing.Size(418, 1);
            this.panelLineEx5.TabIndex = 54;
            // 
            // panelLineEx4
            // 
            this.panelLineEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLineEx4.BorderType = System.Windows.Forms.DockStyle.Right;
            this.panelLineEx4.CornerRadius = 8;
            this.panelLineEx4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelLineEx4.DockStyleBottom = false;
            this.panelLineEx4.DockStyleLeft = false;
            this.panelLineEx4.DockStyleRight = false;
            this.panelLineEx4.DockStyleTop = false;
            this.panelLineEx4.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.panelLineEx4.Grp = 1;
            this.panelLineEx4.Location = new System.Drawing.Point(419, 0);
            this.panelLineEx4.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLineEx4.Name = "panelLineEx4";
            this.panelLineEx4.Size = new System.Drawing.Size(1, 288);
            this.panelLineEx4.TabIndex = 53;
            // 
            // panelLineEx1
            // 
            this.panelLineEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLineEx1.BorderType = System.Windows.Forms.DockStyle.Left;
            this.panelLineEx1.CornerRadius = 8;
            this.panelLineEx1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLineEx1.DockStyleBottom = false;
            this.panelLineEx1.DockStyleLeft = false;
            this.panelLineEx1.DockStyleRight = false;
            this.panelLineEx1.DockStyleTop = false;
            this.panelLineEx1.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.panelLineEx1.Grp = 1;
            this.panelLineEx1.Location = new System.Drawing.Point(0, 0);
            this.panelLineEx1.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLineEx1.Name = "panelLineEx1";
            this.panelLineEx1.Size = new System.Drawing.Size(1, 288);
            this.panelLineEx1.TabIndex = 50;
            // 
            // btnExt
            // 
            this.btnExt.BorderColor = System.Drawing.Color.Transparent;
            this.btnExt.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnExt.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnExt.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(60)))), ((int)(((byte)(80)))));
            this.btnExt.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(77)))), ((int)(((byte)(93)))));
            this.btnExt.ButtonText = "退出";
            this.btnExt.CornerRadius = 8;
            this.btnExt.EnterColor = System.Drawing.Color.Green;
            this.btnExt.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnExt.ForeFont = new System.Drawing.Font("微软雅黑", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExt.Grp = 2;
            this.btnExt.HotKey = "";
            this.btnExt.IsPay = "0";
            this.btnExt.Location = new System.Drawing.Point(285, 80);
            this.btnExt.Name = "btnExt";
            this.btnExt.Size = new System.Drawing.Size(125, 58);
            this.btnExt.TabIndex = 69;
            this.btnExt.TabStop = false;
            this.btnExt.Text = "Enter";
            this.btnExt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnOK
            // 
            this.btnOK.BorderColor = System.Drawing.Color.Transparent;
            this.btnOK.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOK.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnOK.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(160)))), ((int)(((byte)(110)))));
            this.btnOK.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(198)))), ((int)(((byte)(135)))));
            this.btnOK.ButtonText = "确定";
            this.btnOK.CornerRadius = 8;
            this.btnOK.EnterColor = System.Drawing.Color.Green;
            this.btnOK.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOK.ForeFont = new System.Drawing.Font("微软雅黑", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Grp = 2;
            this.btnOK.HotKey = "";
            this.btnOK.IsPay = "0";
            this.btnOK.Location = new System.Drawing.Point(285, 144);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(125, 127);
            this.btnOK.TabIndex = 68;
            this.btnOK.TabStop = false;
            this.btnOK.Text = "Enter";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnBack
            // 
            this.btnBack.BorderColor = System.Drawing.Color.Transparent;
            this.btnBack.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBack.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnBack.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(130)))), ((int)(((byte)(50)))));
            this.btnBack.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(155)))), ((int)(((byte)(63)))));
            this.btnBack.ButtonText = "退格";
            this.btnBack.CornerRadius = 8;
            this.btnBack.EnterColor = System.Drawing.Color.Green;
            this.btnBack.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBack.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnBack.ForeFont = new System.Drawing.Font("微软雅黑", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBack.Grp = 2;
            this.btnBack.HotKey = "";
            this.btnBack.IsPay = "0";
            this.btnBack.Location = new System.Drawing.Point(285, 12);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(125, 60);
            this.btnBack.TabIndex = 67;
            this.btnBack.TabStop = false;
            this.btnBack.Text = "+";
            this.btnBack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnClear
            // 
            this.btnClear.BorderColor = System.Drawing.Color.Transparent;
            this.btnClear.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClear.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnClear.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(160)))), ((int)(((byte)(250)))));
            this.btnClear.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(197)))), ((int)(((byte)(234)))));
            this.btnClear.ButtonText = "清除";
            this.btnClear.CornerRadius = 8;
            this.btnClear.EnterColor = System.Drawing.Color.Green;
            this.btnClear.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClear.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClear.ForeFont = new System.Drawing.Font("微软雅黑", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClear.Grp = 2;
            this.btnClear.HotKey = "";
            this.btnClear.IsPay = "0";
            this.btnClear.Location = new System.Drawing.Point(10, 212);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(80, 60);
            this.btnClear.TabIndex = 66;
            this.btnClear.TabStop = false;
            this.btnClear.Text = "Del";
            this.btnClear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btndot
            // 
            this.btndot.BorderColor = System.Drawing.Color.Transparent;
            this.btndot.BorderType = System.Windows.Forms.DockStyle.None;
            this.btndot.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btndot.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(160)))), ((int)(((byte)(250)))));
            this.btndot.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(197)))), ((int)(((byte)(234)))));
            this.btndot.ButtonText = ".";
            this.btndot.CornerRadius = 8;
            this.btndot.EnterColor = System.Drawing.Color.Green;
            this.btndot.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btndot.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btndot.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btndot.Grp = 2;
            this.btndot.HotKey = "";
            this.btndot.IsPay = "0";
            this.btndot.Location = new System.Drawing.Point(195, 212);
            this.btndot.Name = "btndot";
            this.btndot.Size = new System.Drawing.Size(80, 60);
            this.btndot.TabIndex = 65;
            this.btndot.TabStop = false;
            this.btndot.Text = ".";
            this.btndot.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt0
            // 
            this.bnt0.BorderColor = System.Drawing.Color.Transparent;
            this.bnt0.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt0.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.bnt0.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(160)))), ((int)(((byte)(250)))));
            this.bnt0.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(197)))), ((int)(((byte)(234)))));
            this.bnt0.ButtonText = "0";
            this.bnt0.CornerRadius = 8;
            this.bnt0.EnterColor = System.Drawing.Color.Green;
            this.bnt0.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bnt0.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt0.Grp = 2;
            this.bnt0.HotKey = "";
            this.bnt0.IsPay = "0";
            this.bnt0.Location = new System.Drawing.Point(102, 212);
            this.bnt0.Name = "bnt0";
            this.bnt0.Size = new System.Drawing.Size(80, 60);
            this.bnt0.TabIndex = 64;
            this.bnt0.TabStop = false;
            this.bnt0.Text = "0";
            this.bnt0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt3
            // 
            this.bnt3.BorderColor = System.Drawing.Color.Transparent;
            this.bnt3.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt3.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.bnt3.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(160)))), ((int)(((byte)(250)))));
            this.bnt3.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(197)))), ((int)(((byte)(234)))));
            this.bnt3.ButtonText = "3";
            this.bnt3.CornerRadius = 8;
            this.bnt3.EnterColor = System.Drawing.Color.Green;
            this.bnt3.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bnt3.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt3.Grp = 2;
            this.bnt3.HotKey = "";
            this.bnt3.IsPay = "0";
            this.bnt3.Location = new System.Drawing.Point(195, 146);
            this.bnt3.Name = "bnt3";
            this.bnt3.Size = new System.Drawing.Size(80, 60);
            this.bnt3.TabIndex = 63;
            this.bnt3.TabStop = false;
            this.bnt3.Text = "9";
            this.bnt3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt2
            // 
            this.bnt2.BorderColor = System.Drawing.Color.Transparent;
            this.bnt2.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt2.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.bnt2.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(160)))), ((int)(((byte)(250)))));
            this.bnt2.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(197)))), ((int)(((byte)(234)))));
            this.bnt2.ButtonText = "2";
            this.bnt2.CornerRadius = 8;
            this.bnt2.EnterColor = System.Drawing.Color.Green;
            this.bnt2.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bnt2.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt2.Grp = 2;
            this.bnt2.HotKey = "";
            this.bnt2.IsPay = "0";
            this.bnt2.Location = new System.Drawing.Point(102, 146);
            this.bnt2.Name = "bnt2";
            this.bnt2.Size = new System.Drawing.Size(80, 60);
            this.bnt2.TabIndex = 62;
            this.bnt2.TabStop = false;
            this.bnt2.Text = "8";
            this.bnt2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt1
            // 
            this.bnt1.BorderColor = System.Drawing.Color.Transparent;
            this.bnt1.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt1.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.bnt1.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(160)))), ((int)(((byte)(250)))));
            this.bnt1.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(197)))), ((int)(((byte)(234)))));
            this.bnt1.ButtonText = "1";
            this.bnt1.CornerRadius = 8;
            this.bnt1.EnterColor = System.Drawing.Color.Green;
            this.bnt1.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bnt1.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt1.Grp = 2;
            this.bnt1.HotKey = "";
            this.bnt1.IsPay = "0";
            this.bnt1.Location = new System.Drawing.Point(10, 146);
            this.bnt1.Name = "bnt1";
            this.bnt1.Size = new System.Drawing.Size(80, 60);
            this.bnt1.TabIndex = 61;
            this.bnt1.TabStop = false;
            this.bnt1.Text = "7";
            this.bnt1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt6
            // 
            this.bnt6.BorderColor = System.Drawing.Color.Transparent;
            this.bnt6.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt6.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.bnt6.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(160)))), ((int)(((byte)(250)))));
            this.bnt6.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(197)))), ((int)(((byte)(234)))));
            this.bnt6.ButtonText = "6";
            this.bnt6.CornerRadius = 8;
            this.bnt6.EnterColor = System.Drawing.Color.Green;
            this.bnt6.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bnt6.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt6.Grp = 2;
            this.bnt6.HotKey = "";
            this.bnt6.IsPay = "0";
            this.bnt6.Location = new System.Drawing.Point(195, 78);
            this.bnt6.Name = "bnt6";
            this.bnt6.Size = new System.Drawing.Size(80, 60);
            this.bnt6.TabIndex = 60;
            this.bnt6.TabStop = false;
            this.bnt6.Text = "6";
            this.bnt6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt5
            // 
            this.bnt5.BorderColor = System.Drawing.Color.Transparent;
            this.bnt5.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt5.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.bnt5.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(160)))), ((int)(((byte)(250)))));
            this.bnt5.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(197)))), ((int)(((byte)(234)))));
            this.bnt5.ButtonText = "5";
            this.bnt5.CornerRadius = 8;
            this.bnt5.EnterColor = System.Drawing.Color.Green;
            this.bnt5.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bnt5.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt5.Grp = 2;
            this.bnt5.HotKey = "";
            this.bnt5.IsPay = "0";
            this.bnt5.Location = new System.Drawing.Point(102, 78);
            this.bnt5.Name = "bnt5";
            this.bnt5.Size = new System.Drawing.Size(80, 60);
            this.bnt5.TabIndex = 59;
            this.bnt5.TabStop = false;
            this.bnt5.Text = "5";
            this.bnt5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt4
            // 
            this.bnt4.BorderColor = System.Drawing.Color.Transparent;
            this.bnt4.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt4.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.bnt4.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(160)))), ((int)(((byte)(250)))));
            this.bnt4.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(197)))), ((int)(((byte)(234)))));
            this.bnt4.ButtonText = "4";
            this.bnt4.CornerRadius = 8;
            this.bnt4.EnterColor = System.Drawing.Color.Green;
            this.bnt4.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bnt4.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt4.Grp = 2;
            this.bnt4.HotKey = "";
            this.bnt4.IsPay = "0";
            this.bnt4.Location = new System.Drawing.Point(10, 78);
            this.bnt4.Name = "bnt4";
            this.bnt4.Size = new System.Drawing.Size(80, 60);
            this.bnt4.TabIndex = 58;
            this.bnt4.TabStop = false;
            this.bnt4.Text = "4";
            this.bnt4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt9
            // 
            this.bnt9.BorderColor = System.Drawing.Color.Transparent;
            this.bnt9.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt9.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.bnt9.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(160)))), ((int)(((byte)(250)))));
            this.bnt9.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(197)))), ((int)(((byte)(234)))));
            this.bnt9.ButtonText = "9";
            this.bnt9.CornerRadius = 8;
            this.bnt9.EnterColor = System.Drawing.Color.Green;
            this.bnt9.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bnt9.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt9.Grp = 2;
            this.bnt9.HotKey = "";
            this.bnt9.IsPay = "0";
            this.bnt9.Location = new System.Drawing.Point(195, 12);
            this.bnt9.Name = "bnt9";
            this.bnt9.Size = new System.Drawing.Size(80, 60);
            this.bnt9.TabIndex = 57;
            this.bnt9.TabStop = false;
            this.bnt9.Text = "3";
            this.bnt9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt8
            // 
            this.bnt8.BorderColor = System.Drawing.Color.Transparent;
            this.bnt8.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt8.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.bnt8.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(160)))), ((int)(((byte)(250)))));
            this.bnt8.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(197)))), ((int)(((byte)(234)))));
            this.bnt8.ButtonText = "8";
            this.bnt8.CornerRadius = 8;
            this.bnt8.EnterColor = System.Drawing.Color.Green;
            this.bnt8.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bnt8.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt8.Grp = 2;
            this.bnt8.HotKey = "";
            this.bnt8.IsPay = "0";
            this.bnt8.Location = new System.Drawing.Point(102, 12);
            this.bnt8.Name = "bnt8";
            this.bnt8.Size = new System.Drawing.Size(80, 60);
            this.bnt8.TabIndex = 56;
            this.bnt8.TabStop = false;
            this.bnt8.Text = "2";
            this.bnt8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bnt7
            // 
            this.bnt7.BorderColor = System.Drawing.Color.Transparent;
            this.bnt7.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt7.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.bnt7.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(160)))), ((int)(((byte)(250)))));
            this.bnt7.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(197)))), ((int)(((byte)(234)))));
            this.bnt7.ButtonText = "7";
            this.bnt7.CornerRadius = 8;
            this.bnt7.EnterColor = System.Drawing.Color.Green;
            this.bnt7.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bnt7.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt7.Grp = 2;
            this.bnt7.HotKey = "";
            this.bnt7.IsPay = "0";
            this.bnt7.Location = new System.Drawing.Point(10, 12);
            this.bnt7.Name = "bnt7";
            this.bnt7.Size = new System.Drawing.Size(80, 60);
            this.bnt7.TabIndex = 55;
            this.bnt7.TabStop = false;
            this.bnt7.Text = "1";
            this.bnt7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmNumInputVIP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(420, 373);
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.pnlKeys);
            this.Controls.Add(this.pnlTop);
            this.Name = "FrmNumInputVIP";
            this.Text = "FrmNumInputSelfCash";
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlKeys.ResumeLayout(false);
            this.pnlKeys.PerformLayout();
            this.pnlBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnExt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btndot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt7)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlTop;
        private System.Windows.Forms.Label lblTitle;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlClose;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlKeys;
        private System.Windows.Forms.Label label1;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtVipNo;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlBody;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx panelLineEx3;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx panelLineEx2;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx panelLineEx4;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx panelLineEx1;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx panelLineEx5;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnExt;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnOK;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnBack;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnClear;
        private MILELOR.Cloud.POS.ControlEx.Bntex btndot;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt0;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt3;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt2;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt1;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt6;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt5;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt4;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt9;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt8;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt7;
    }
}
