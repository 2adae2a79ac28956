namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmVIpIntegralAmtBL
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.panel2 = new System.Windows.Forms.Panel();
            this.bntCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntenter = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntback = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex2 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex1 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt0 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt9 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt8 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt7 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt6 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt5 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt4 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt3 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt2 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bnt1 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.btnEnter = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panel6 = new System.Windows.Forms.Panel();
            this.txtKCAmt = new MILELOR.Cloud.POS.ControlEx.TxtChanged();
            this.label4 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.txtKCIntegral = new MILELOR.Cloud.POS.ControlEx.TxtChanged();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtYSAmt = new MILELOR.Cloud.POS.ControlEx.UserAmt();
            this.label2 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txtCurIntegeral = new MILELOR.Cloud.POS.ControlEx.UserAmt();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntenter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntback)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt1)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnter)).BeginInit();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(134, 25);
            this.lblTitle.Text = "积分抵现-比例";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.bntCancel);
            this.panel2.Controls.Add(this.bntenter);
            this.panel2.Controls.Add(this.bntback);
            this.panel2.Controls.Add(this.bntex2);
            this.panel2.Controls.Add(this.bntex1);
            this.panel2.Controls.Add(this.bnt0);
            this.panel2.Controls.Add(this.bnt9);
            this.panel2.Controls.Add(this.bnt8);
            this.panel2.Controls.Add(this.bnt7);
            this.panel2.Controls.Add(this.bnt6);
            this.panel2.Controls.Add(this.bnt5);
            this.panel2.Controls.Add(this.bnt4);
            this.panel2.Controls.Add(this.bnt3);
            this.panel2.Controls.Add(this.bnt2);
            this.panel2.Controls.Add(this.bnt1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(343, 53);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(364, 462);
            this.panel2.TabIndex = 2;
            // 
            // bntCancel
            // 
            this.bntCancel.BorderColor = System.Drawing.Color.Transparent;
            this.bntCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundCorner;
            this.bntCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.bntCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.bntCancel.ButtonText = " 清除";
            this.bntCancel.CornerRadius = 8;
            this.bntCancel.EnterColor = System.Drawing.Color.Green;
            this.bntCancel.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntCancel.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntCancel.Grp = 2;
            this.bntCancel.HotKey = "";
            this.bntCancel.IsPay = "0";
            this.bntCancel.Location = new System.Drawing.Point(274, 129);
            this.bntCancel.Name = "bntCancel";
            this.bntCancel.Size = new System.Drawing.Size(80, 96);
            this.bntCancel.TabIndex = 54;
            this.bntCancel.TabStop = false;
            this.bntCancel.Text = "+";
            this.bntCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntCancel.Click += new System.EventHandler(this.bntCancel_Click);
            // 
            // bntenter
            // 
            this.bntenter.BorderColor = System.Drawing.Color.Transparent;
            this.bntenter.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntenter.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundCorner;
            this.bntenter.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(245)))), ((int)(((byte)(2)))));
            this.bntenter.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.bntenter.ButtonText = "确定";
            this.bntenter.CornerRadius = 8;
            this.bntenter.EnterColor = System.Drawing.Color.Green;
            this.bntenter.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntenter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntenter.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntenter.Grp = 2;
            this.bntenter.HotKey = "";
            this.bntenter.IsPay = "0";
            this.bntenter.Location = new System.Drawing.Point(274, 235);
            this.bntenter.Name = "bntenter";
            this.bntenter.Size = new System.Drawing.Size(80, 202);
            this.bntenter.TabIndex = 53;
            this.bntenter.TabStop = false;
            this.bntenter.Text = "Enter";
            this.bntenter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntenter.Click += new System.EventHandler(this.bntenter_Click);
            // 
            // bntback
            // 
            this.bntback.BorderColor = System.Drawing.Color.Transparent;
            this.bntback.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntback.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundCorner;
            this.bntback.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.bntback.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.bntback.ButtonText = "退格";
            this.bntback.CornerRadius = 8;
            this.bntback.EnterColor = System.Drawing.Color.Green;
            this.bntback.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntback.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntback.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntback.Grp = 2;
            this.bntback.HotKey = "";
            this.bntback.IsPay = "0";
            this.bntback.Location = new System.Drawing.Point(274, 23);
            this.bntback.Name = "bntback";
            this.bntback.Size = new System.Drawing.Size(80, 96);
            this.bntback.TabIndex = 52;
            this.bntback.TabStop = false;
            this.bntback.Text = "+";
            this.bntback.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntback.Click += new System.EventHandler(this.bntback_Click);
            // 
            // bntex2
            // 
            this.bntex2.BorderColor = System.Drawing.Color.Transparent;
            this.bntex2.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex2.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundCorner;
            this.bntex2.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bntex2.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bntex2.ButtonText = "00";
            this.bntex2.CornerRadius = 8;
            this.bntex2.EnterColor = System.Drawing.Color.Green;
            this.bntex2.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex2.ForeColor = System.Drawing.Color.Black;
            this.bntex2.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex2.Grp = 2;
            this.bntex2.HotKey = "";
            this.bntex2.IsPay = "0";
            this.bntex2.Location = new System.Drawing.Point(187, 341);
            this.bntex2.Name = "bntex2";
            this.bntex2.Size = new System.Drawing.Size(80, 96);
            this.bntex2.TabIndex = 51;
            this.bntex2.TabStop = false;
            this.bntex2.Text = "Del";
            this.bntex2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntex2.Click += new System.EventHandler(this.bnt_Click);
            // 
            // bntex1
            // 
            this.bntex1.BorderColor = System.Drawing.Color.Transparent;
            this.bntex1.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex1.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundCorner;
            this.bntex1.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bntex1.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bntex1.ButtonText = ".";
            this.bntex1.CornerRadius = 8;
            this.bntex1.EnterColor = System.Drawing.Color.Green;
            this.bntex1.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex1.ForeColor = System.Drawing.Color.Black;
            this.bntex1.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex1.Grp = 2;
            this.bntex1.HotKey = "";
            this.bntex1.IsPay = "0";
            this.bntex1.Location = new System.Drawing.Point(101, 341);
            this.bntex1.Name = "bntex1";
            this.bntex1.Size = new System.Drawing.Size(80, 96);
            this.bntex1.TabIndex = 50;
            this.bntex1.TabStop = false;
            this.bntex1.Text = ".";
            this.bntex1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntex1.Click += new System.EventHandler(this.bnt_Click);
            // 
            // bnt0
            // 
            this.bnt0.BorderColor = System.Drawing.Color.Transparent;
            this.bnt0.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt0.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundCorner;
            this.bnt0.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt0.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt0.ButtonText = "0";
            this.bnt0.CornerRadius = 8;
            this.bnt0.EnterColor = System.Drawing.Color.Green;
            this.bnt0.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt0.ForeColor = System.Drawing.Color.Black;
            this.bnt0.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt0.Grp = 2;
            this.bnt0.HotKey = "";
            this.bnt0.IsPay = "0";
            this.bnt0.Location = new System.Drawing.Point(15, 341);
            this.bnt0.Name = "bnt0";
            this.bnt0.Size = new System.Drawing.Size(80, 96);
            this.bnt0.TabIndex = 49;
            this.bnt0.TabStop = false;
            this.bnt0.Text = "0";
            this.bnt0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt0.Click += new System.EventHandler(this.bnt_Click);
            // 
            // bnt9
            // 
            this.bnt9.BorderColor = System.Drawing.Color.Transparent;
            this.bnt9.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt9.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundCorner;
            this.bnt9.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt9.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt9.ButtonText = "3";
            this.bnt9.CornerRadius = 8;
            this.bnt9.EnterColor = System.Drawing.Color.Green;
            this.bnt9.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt9.ForeColor = System.Drawing.Color.Black;
            this.bnt9.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt9.Grp = 2;
            this.bnt9.HotKey = "";
            this.bnt9.IsPay = "0";
            this.bnt9.Location = new System.Drawing.Point(187, 235);
            this.bnt9.Name = "bnt9";
            this.bnt9.Size = new System.Drawing.Size(80, 96);
            this.bnt9.TabIndex = 48;
            this.bnt9.TabStop = false;
            this.bnt9.Text = "9";
            this.bnt9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt9.Click += new System.EventHandler(this.bnt_Click);
            // 
            // bnt8
            // 
            this.bnt8.BorderColor = System.Drawing.Color.Transparent;
            this.bnt8.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt8.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundCorner;
            this.bnt8.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt8.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt8.ButtonText = "2";
            this.bnt8.CornerRadius = 8;
            this.bnt8.EnterColor = System.Drawing.Color.Green;
            this.bnt8.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt8.ForeColor = System.Drawing.Color.Black;
            this.bnt8.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt8.Grp = 2;
            this.bnt8.HotKey = "";
            this.bnt8.IsPay = "0";
            this.bnt8.Location = new System.Drawing.Point(101, 235);
            this.bnt8.Name = "bnt8";
            this.bnt8.Size = new System.Drawing.Size(80, 96);
            this.bnt8.TabIndex = 47;
            this.bnt8.TabStop = false;
            this.bnt8.Text = "8";
            this.bnt8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt8.Click += new System.EventHandler(this.bnt_Click);
            // 
            // bnt7
            // 
            this.bnt7.BorderColor = System.Drawing.Color.Transparent;
            this.bnt7.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt7.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundCorner;
            this.bnt7.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt7.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt7.ButtonText = "1";
            this.bnt7.CornerRadius = 8;
            this.bnt7.EnterColor = System.Drawing.Color.Green;
            this.bnt7.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt7.ForeColor = System.Drawing.Color.Black;
            this.bnt7.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt7.Grp = 2;
            this.bnt7.HotKey = "";
            this.bnt7.IsPay = "0";
            this.bnt7.Location = new System.Drawing.Point(15, 235);
            this.bnt7.Name = "bnt7";
            this.bnt7.Size = new System.Drawing.Size(80, 96);
            this.bnt7.TabIndex = 46;
            this.bnt7.TabStop = false;
            this.bnt7.Text = "7";
            this.bnt7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt7.Click += new System.EventHandler(this.bnt_Click);
            // 
            // bnt6
            // 
            this.bnt6.BorderColor = System.Drawing.Color.Transparent;
            this.bnt6.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt6.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundCorner;
            this.bnt6.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt6.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt6.ButtonText = "6";
            this.bnt6.CornerRadius = 8;
            this.bnt6.EnterColor = System.Drawing.Color.Green;
            this.bnt6.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt6.ForeColor = System.Drawing.Color.Black;
            this.bnt6.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt6.Grp = 2;
            this.bnt6.HotKey = "";
            this.bnt6.IsPay = "0";
            this.bnt6.Location = new System.Drawing.Point(187, 129);
            this.bnt6.Name = "bnt6";
            this.bnt6.Size = new System.Drawing.Size(80, 96);
            this.bnt6.TabIndex = 45;
            this.bnt6.TabStop = false;
            this.bnt6.Text = "6";
            this.bnt6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt6.Click += new System.EventHandler(this.bnt_Click);
            // 
            // bnt5
            // 
            this.bnt5.BorderColor = System.Drawing.Color.Transparent;
            this.bnt5.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt5.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundCorner;
            this.bnt5.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt5.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt5.ButtonText = "5";
            this.bnt5.CornerRadius = 8;
            this.bnt5.EnterColor = System.Drawing.Color.Green;
            this.bnt5.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt5.ForeColor = System.Drawing.Color.Black;
            this.bnt5.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt5.Grp = 2;
            this.bnt5.HotKey = "";
            this.bnt5.IsPay = "0";
            this.bnt5.Location = new System.Drawing.Point(101, 129);
            this.bnt5.Name = "bnt5";
            this.bnt5.Size = new System.Drawing.Size(80, 96);
            this.bnt5.TabIndex = 44;
            this.bnt5.TabStop = false;
            this.bnt5.Text = "5";
            this.bnt5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt5.Click += new System.EventHandler(this.bnt_Click);
            // 
            // bnt4
            // 
            this.bnt4.BorderColor = System.Drawing.Color.Transparent;
            this.bnt4.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt4.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundCorner;
            this.bnt4.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt4.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt4.ButtonText = "4";
            this.bnt4.CornerRadius = 8;
            this.bnt4.EnterColor = System.Drawing.Color.Green;
            this.bnt4.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt4.ForeColor = System.Drawing.Color.Black;
            this.bnt4.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt4.Grp = 2;
            this.bnt4.HotKey = "";
            this.bnt4.IsPay = "0";
            this.bnt4.Location = new System.Drawing.Point(15, 129);
            this.bnt4.Name = "bnt4";
            this.bnt4.Size = new System.Drawing.Size(80, 96);
            this.bnt4.TabIndex = 43;
            this.bnt4.TabStop = false;
            this.bnt4.Text = "4";
            this.bnt4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt4.Click += new System.EventHandler(this.bnt_Click);
            // 
            // bnt3
            // 
            this.bnt3.BorderColor = System.Drawing.Color.Transparent;
            this.bnt3.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt3.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundCorner;
            this.bnt3.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt3.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt3.ButtonText = "9";
            this.bnt3.CornerRadius = 8;
            this.bnt3.EnterColor = System.Drawing.Color.Green;
            this.bnt3.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt3.ForeColor = System.Drawing.Color.Black;
            this.bnt3.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt3.Grp = 2;
            this.bnt3.HotKey = "";
            this.bnt3.IsPay = "0";
            this.bnt3.Location = new System.Drawing.Point(187, 23);
            this.bnt3.Name = "bnt3";
            this.bnt3.Size = new System.Drawing.Size(80, 96);
            this.bnt3.TabIndex = 42;
            this.bnt3.TabStop = false;
            this.bnt3.Text = "3";
            this.bnt3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt3.Click += new System.EventHandler(this.bnt_Click);
            // 
            // bnt2
            // 
            this.bnt2.BorderColor = System.Drawing.Color.Transparent;
            this.bnt2.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt2.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundCorner;
            this.bnt2.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt2.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt2.ButtonText = "8";
            this.bnt2.CornerRadius = 8;
            this.bnt2.EnterColor = System.Drawing.Color.Green;
            this.bnt2.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt2.ForeColor = System.Drawing.Color.Black;
            this.bnt2.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt2.Grp = 2;
            this.bnt2.HotKey = "";
            this.bnt2.IsPay = "0";
            this.bnt2.Location = new System.Drawing.Point(101, 23);
            this.bnt2.Name = "bnt2";
            this.bnt2.Size = new System.Drawing.Size(80, 96);
            this.bnt2.TabIndex = 41;
            this.bnt2.TabStop = false;
            this.bnt2.Text = "2";
            this.bnt2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt2.Click += new System.EventHandler(this.bnt_Click);
            // 
            // bnt1
            // 
            this.bnt1.BorderColor = System.Drawing.Color.Transparent;
            this.bnt1.BorderType = System.Windows.Forms.DockStyle.None;
            this.bnt1.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundCorner;
            this.bnt1.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(204)))), ((int)(((byte)(201)))));
            this.bnt1.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(230)))), ((int)(((byte)(227)))));
            this.bnt1.ButtonText = "7";
            this.bnt1.CornerRadius = 8;
            this.bnt1.EnterColor = System.Drawing.Color.Green;
            this.bnt1.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt1.ForeColor = System.Drawing.Color.Black;
            this.bnt1.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bnt1.Grp = 2;
            this.bnt1.HotKey = "";
            this.bnt1.IsPay = "0";
            this.bnt1.Location = new System.Drawing.Point(15, 23);
            this.bnt1.Name = "bnt1";
            this.bnt1.Size = new System.Drawing.Size(80, 96);
            this.bnt1.TabIndex = 26;
            this.bnt1.TabStop = false;
            this.bnt1.Text = "1";
            this.bnt1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bnt1.Click += new System.EventHandler(this.bnt_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.btnEnter);
            this.panel3.Controls.Add(this.panel6);
            this.panel3.Controls.Add(this.panel5);
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(2, 53);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(341, 462);
            this.panel3.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.ForestGreen;
            this.label5.Location = new System.Drawing.Point(19, 430);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0, 17);
            this.label5.TabIndex = 19;
            // 
            // btnEnter
            // 
            this.btnEnter.BorderColor = System.Drawing.Color.Transparent;
            this.btnEnter.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnEnter.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundCorner;
            this.btnEnter.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(254)))));
            this.btnEnter.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(254)))));
            this.btnEnter.ButtonText = "抵扣支付(F1)";
            this.btnEnter.CornerRadius = 8;
            this.btnEnter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnter.EnterColor = System.Drawing.Color.Green;
            this.btnEnter.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEnter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnEnter.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnEnter.Grp = 2;
            this.btnEnter.HotKey = "";
            this.btnEnter.IsPay = "0";
            this.btnEnter.Location = new System.Drawing.Point(70, 357);
            this.btnEnter.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(233, 50);
            this.btnEnter.TabIndex = 18;
            this.btnEnter.TabStop = false;
            this.btnEnter.Text = "查询(F5)";
            this.btnEnter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.txtKCAmt);
            this.panel6.Controls.Add(this.label4);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(0, 240);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(341, 80);
            this.panel6.TabIndex = 3;
            // 
            // txtKCAmt
            // 
            this.txtKCAmt.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtKCAmt.IsChangedHandler = true;
            this.txtKCAmt.Location = new System.Drawing.Point(121, 21);
            this.txtKCAmt.MaxLength = 10;
            this.txtKCAmt.Name = "txtKCAmt";
            this.txtKCAmt.Size = new System.Drawing.Size(200, 23);
            this.txtKCAmt.TabIndex = 1;
            this.txtKCAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtKCAmt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKCAmt_KeyDown);
            this.txtKCAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtKCAmt_KeyPress);
            this.txtKCAmt.Enabled = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label4.Location = new System.Drawing.Point(15, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(102, 21);
            this.label4.TabIndex = 0;
            this.label4.Text = "抵扣金额(F4)";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.txtKCIntegral);
            this.panel5.Controls.Add(this.label3);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 160);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(341, 80);
            this.panel5.TabIndex = 2;
            // 
            // txtKCIntegral
            // 
            this.txtKCIntegral.IsChangedHandler = true;
            this.txtKCIntegral.Location = new System.Drawing.Point(121, 21);
            this.txtKCIntegral.MaxLength = 10;
            this.txtKCIntegral.Name = "txtKCIntegral";
            this.txtKCIntegral.Size = new System.Drawing.Size(200, 23);
            this.txtKCIntegral.TabIndex = 1;
            this.txtKCIntegral.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtKCIntegral.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKCIntegral_KeyDown);
            this.txtKCIntegral.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtKCIntegral_KeyPress);
            this.txtKCIntegral.Leave += new System.EventHandler(this.txtKCIntegral_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label3.Location = new System.Drawing.Point(15, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(102, 21);
            this.label3.TabIndex = 0;
            this.label3.Text = "扣除积分(F3)";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtYSAmt);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 80);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(341, 80);
            this.panel1.TabIndex = 1;
            // 
            // txtYSAmt
            // 
            this.txtYSAmt.AmtFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.txtYSAmt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(241)))), ((int)(((byte)(238)))));
            this.txtYSAmt.BakAmt = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(95)))), ((int)(((byte)(25)))));
            this.txtYSAmt.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(241)))), ((int)(((byte)(238)))));
            this.txtYSAmt.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.txtYSAmt.LineQty = 3;
            this.txtYSAmt.LineStyle = MILELOR.Cloud.POS.ControlEx.UserAmt.LineStyles.Bottom;
            this.txtYSAmt.LineWidth = 4;
            this.txtYSAmt.Location = new System.Drawing.Point(121, 14);
            this.txtYSAmt.Name = "txtYSAmt";
            this.txtYSAmt.NumHeight = 50;
            this.txtYSAmt.NumWidth = 25;
            this.txtYSAmt.sale_amt = "0.00";
            this.txtYSAmt.Size = new System.Drawing.Size(200, 40);
            this.txtYSAmt.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label2.Location = new System.Drawing.Point(43, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 21);
            this.label2.TabIndex = 0;
            this.label2.Text = "未收金额";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.txtCurIntegeral);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(341, 80);
            this.panel4.TabIndex = 0;
            // 
            // txtCurIntegeral
            // 
            this.txtCurIntegeral.AmtFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.txtCurIntegeral.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(241)))), ((int)(((byte)(238)))));
            this.txtCurIntegeral.BakAmt = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(95)))), ((int)(((byte)(25)))));
            this.txtCurIntegeral.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(241)))), ((int)(((byte)(238)))));
            this.txtCurIntegeral.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.txtCurIntegeral.LineQty = 3;
            this.txtCurIntegeral.LineStyle = MILELOR.Cloud.POS.ControlEx.UserAmt.LineStyles.Bottom;
            this.txtCurIntegeral.LineWidth = 4;
            this.txtCurIntegeral.Location = new System.Drawing.Point(121, 17);
            this.txtCurIntegeral.Name = "txtCurIntegeral";
            this.txtCurIntegeral.NumHeight = 50;
            this.txtCurIntegeral.NumWidth = 25;
            this.txtCurIntegeral.sale_amt = "0.00";
            this.txtCurIntegeral.Size = new System.Drawing.Size(200, 40);
            this.txtCurIntegeral.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label1.Location = new System.Drawing.Point(43, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "当前积分";
            // 
            // FrmVIpIntegralAmtBL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(709, 518);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FrmVIpIntegralAmtBL";
            this.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "积分抵现-比例";
            this.Load += new System.EventHandler(this.FrmVIpIntegralAmtBL_Load);
            this.Shown += new System.EventHandler(this.FrmVIpIntegralAmtBL_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVIpIntegralAmtBL_KeyDown);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.panel3, 0);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bntCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntenter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntback)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnt1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnter)).EndInit();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label1;
        private MILELOR.Cloud.POS.ControlEx.UserAmt txtCurIntegeral;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private MILELOR.Cloud.POS.ControlEx.UserAmt txtYSAmt;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label4;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnEnter;
        private MILELOR.Cloud.POS.ControlEx.TxtChanged txtKCIntegral;
        private MILELOR.Cloud.POS.ControlEx.TxtChanged txtKCAmt;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt1;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntCancel;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntenter;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntback;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex2;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex1;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt0;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt9;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt8;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt7;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt6;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt5;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt4;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt3;
        private MILELOR.Cloud.POS.ControlEx.Bntex bnt2;
        private System.Windows.Forms.Label label5;
    }
}
