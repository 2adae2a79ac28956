namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmDesignZKM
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtLabPrintport = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.btnAddLabModel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine19 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.panelLine7 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.cmbLabPrint = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.btnDeleteStyle = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.openFileDia = new System.Windows.Forms.OpenFileDialog();
            this.label20 = new System.Windows.Forms.Label();
            this.panelLine12 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label21 = new System.Windows.Forms.Label();
            this.pnlAddLabModel = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.cmbNewLabPrintModel = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.btnSaveLabPrint = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtLabModelName = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.panelLine5 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnDesignLabModel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.cmbLabPrintModel = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.btnIn = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnExprot = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.saveFileDia = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddLabModel)).BeginInit();
            this.panelLine19.SuspendLayout();
            this.panelLine7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteStyle)).BeginInit();
            this.panelLine12.SuspendLayout();
            this.pnlAddLabModel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveLabPrint)).BeginInit();
            this.panelLine5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDesignLabModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExprot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.panelLine1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtLabPrintport
            // 
            this.txtLabPrintport.EnterToTab = false;
            this.txtLabPrintport.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtLabPrintport.HintText = "";
            this.txtLabPrintport.Location = new System.Drawing.Point(317, 17);
            this.txtLabPrintport.Name = "txtLabPrintport";
            this.txtLabPrintport.Size = new System.Drawing.Size(81, 26);
            this.txtLabPrintport.TabIndex = 6;
            this.txtLabPrintport.Text = "7097";
            this.txtLabPrintport.TextHeight = 0;
            // 
            // btnAddLabModel
            // 
            this.btnAddLabModel.BorderColor = System.Drawing.Color.Transparent;
            this.btnAddLabModel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAddLabModel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnAddLabModel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnAddLabModel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnAddLabModel.ButtonText = "新建样式";
            this.btnAddLabModel.CardNo = null;
            this.btnAddLabModel.CornerRadius = 8;
            this.btnAddLabModel.EnterColor = System.Drawing.Color.Green;
            this.btnAddLabModel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnAddLabModel.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddLabModel.Grp = 2;
            this.btnAddLabModel.HotKey = "";
            this.btnAddLabModel.IsPay = "0";
            this.btnAddLabModel.Location = new System.Drawing.Point(416, 10);
            this.btnAddLabModel.Name = "btnAddLabModel";
            this.btnAddLabModel.Size = new System.Drawing.Size(80, 36);
            this.btnAddLabModel.TabIndex = 33;
            this.btnAddLabModel.TabStop = false;
            this.btnAddLabModel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddLabModel.Click += new System.EventHandler(this.btnAddLabModel_Click);
            // 
            // panelLine19
            // 
            this.panelLine19.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine19.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine19.Controls.Add(this.txtLabPrintport);
            this.panelLine19.Controls.Add(this.label33);
            this.panelLine19.Controls.Add(this.label34);
            this.panelLine19.CornerRadius = 8;
            this.panelLine19.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine19.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine19.Grp = 5;
            this.panelLine19.Location = new System.Drawing.Point(0, 345);
            this.panelLine19.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine19.Name = "panelLine19";
            this.panelLine19.Size = new System.Drawing.Size(674, 63);
            this.panelLine19.TabIndex = 77;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label33.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label33.Location = new System.Drawing.Point(213, 17);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(94, 21);
            this.label33.TabIndex = 5;
            this.label33.Text = "服务器端口:";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label34.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.label34.Location = new System.Drawing.Point(6, 14);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(88, 26);
            this.label34.TabIndex = 0;
            this.label34.Text = "样式设置";
            // 
            // panelLine7
            // 
            this.panelLine7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine7.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine7.Controls.Add(this.cmbLabPrint);
            this.panelLine7.Controls.Add(this.label18);
            this.panelLine7.CornerRadius = 8;
            this.panelLine7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine7.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine7.Grp = 5;
            this.panelLine7.Location = new System.Drawing.Point(0, 279);
            this.panelLine7.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine7.Name = "panelLine7";
            this.panelLine7.Size = new System.Drawing.Size(674, 66);
            this.panelLine7.TabIndex = 74;
            // 
            // cmbLabPrint
            // 
            this.cmbLabPrint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLabPrint.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbLabPrint.FormattingEnabled = true;
            this.cmbLabPrint.Location = new System.Drawing.Point(130, 19);
            this.cmbLabPrint.Name = "cmbLabPrint";
            this.cmbLabPrint.Size = new System.Drawing.Size(165, 27);
            this.cmbLabPrint.TabIndex = 31;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label18.Location = new System.Drawing.Point(14, 22);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(90, 21);
            this.label18.TabIndex = 30;
            this.label18.Text = "打印机名称";
            // 
            // btnDeleteStyle
            // 
            this.btnDeleteStyle.BorderColor = System.Drawing.Color.Transparent;
            this.btnDeleteStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDeleteStyle.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnDeleteStyle.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnDeleteStyle.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnDeleteStyle.ButtonText = "删除样式";
            this.btnDeleteStyle.CardNo = null;
            this.btnDeleteStyle.CornerRadius = 8;
            this.btnDeleteStyle.EnterColor = System.Drawing.Color.Green;
            this.btnDeleteStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDeleteStyle.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDeleteStyle.Grp = 2;
            this.btnDeleteStyle.HotKey = "";
            this.btnDeleteStyle.IsPay = "0";
            this.btnDeleteStyle.Location = new System.Drawing.Point(510, 10);
            this.btnDeleteStyle.Name = "btnDeleteStyle";
            this.btnDeleteStyle.Size = new System.Drawing.Size(80, 36);
            this.btnDeleteStyle.TabIndex = 35;
            this.btnDeleteStyle.TabStop = false;
            this.btnDeleteStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDeleteStyle.Click += new System.EventHandler(this.btnDeleteStyle_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.label20.Location = new System.Drawing.Point(6, 9);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(107, 26);
            this.label20.TabIndex = 0;
            this.label20.Text = "选择打印机";
            // 
            // panelLine12
            // 
            this.panelLine12.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine12.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine12.Controls.Add(this.label20);
            this.panelLine12.CornerRadius = 8;
            this.panelLine12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine12.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine12.Grp = 5;
            this.panelLine12.Location = new System.Drawing.Point(0, 237);
            this.panelLine12.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine12.Name = "panelLine12";
            this.panelLine12.Size = new System.Drawing.Size(674, 42);
            this.panelLine12.TabIndex = 73;
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label21.Dock = System.Windows.Forms.DockStyle.Top;
            this.label21.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label21.ForeColor = System.Drawing.Color.White;
            this.label21.Location = new System.Drawing.Point(0, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(674, 46);
            this.label21.TabIndex = 72;
            this.label21.Text = "折扣码打印设置";
            // 
            // pnlAddLabModel
            // 
            this.pnlAddLabModel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.pnlAddLabModel.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlAddLabModel.Controls.Add(this.cmbNewLabPrintModel);
            this.pnlAddLabModel.Controls.Add(this.label11);
            this.pnlAddLabModel.Controls.Add(this.label14);
            this.pnlAddLabModel.Controls.Add(this.btnSaveLabPrint);
            this.pnlAddLabModel.Controls.Add(this.txtLabModelName);
            this.pnlAddLabModel.CornerRadius = 8;
            this.pnlAddLabModel.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAddLabModel.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.pnlAddLabModel.Grp = 5;
            this.pnlAddLabModel.Location = new System.Drawing.Point(0, 118);
            this.pnlAddLabModel.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlAddLabModel.Name = "pnlAddLabModel";
            this.pnlAddLabModel.Size = new System.Drawing.Size(674, 119);
            this.pnlAddLabModel.TabIndex = 76;
            this.pnlAddLabModel.Visible = false;
            // 
            // cmbNewLabPrintModel
            // 
            this.cmbNewLabPrintModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNewLabPrintModel.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbNewLabPrintModel.FormattingEnabled = true;
            this.cmbNewLabPrintModel.Location = new System.Drawing.Point(130, 77);
            this.cmbNewLabPrintModel.Name = "cmbNewLabPrintModel";
            this.cmbNewLabPrintModel.Size = new System.Drawing.Size(165, 27);
            this.cmbNewLabPrintModel.TabIndex = 33;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label11.Location = new System.Drawing.Point(40, 77);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(78, 21);
            this.label11.TabIndex = 32;
            this.label11.Text = "模板名称:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label14.Location = new System.Drawing.Point(40, 23);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(78, 21);
            this.label14.TabIndex = 31;
            this.label14.Text = "样式名称:";
            // 
            // btnSaveLabPrint
            // 
            this.btnSaveLabPrint.BorderColor = System.Drawing.Color.Transparent;
            this.btnSaveLabPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSaveLabPrint.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnSaveLabPrint.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnSaveLabPrint.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnSaveLabPrint.ButtonText = "保存";
            this.btnSaveLabPrint.CardNo = null;
            this.btnSaveLabPrint.CornerRadius = 8;
            this.btnSaveLabPrint.EnterColor = System.Drawing.Color.Green;
            this.btnSaveLabPrint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSaveLabPrint.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaveLabPrint.Grp = 2;
            this.btnSaveLabPrint.HotKey = "";
            this.btnSaveLabPrint.IsPay = "0";
            this.btnSaveLabPrint.Location = new System.Drawing.Point(322, 68);
            this.btnSaveLabPrint.Name = "btnSaveLabPrint";
            this.btnSaveLabPrint.Size = new System.Drawing.Size(80, 36);
            this.btnSaveLabPrint.TabIndex = 4;
            this.btnSaveLabPrint.TabStop = false;
            this.btnSaveLabPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaveLabPrint.Click += new System.EventHandler(this.btnSaveLabPrint_Click);
            // 
            // txtLabModelName
            // 
            this.txtLabModelName.EnterToTab = false;
            this.txtLabModelName.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtLabModelName.HintText = "请输入新样式名称";
            this.txtLabModelName.Location = new System.Drawing.Point(130, 21);
            this.txtLabModelName.Name = "txtLabModelName";
            this.txtLabModelName.Size = new System.Drawing.Size(165, 26);
            this.txtLabModelName.TabIndex = 3;
            this.txtLabModelName.TextHeight = 0;
            // 
            // panelLine5
            // 
            this.panelLine5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.panelLine5.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine5.Controls.Add(this.btnDeleteStyle);
            this.panelLine5.Controls.Add(this.btnAddLabModel);
            this.panelLine5.Controls.Add(this.btnDesignLabModel);
            this.panelLine5.Controls.Add(this.cmbLabPrintModel);
            this.panelLine5.Controls.Add(this.label15);
            this.panelLine5.CornerRadius = 8;
            this.panelLine5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine5.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine5.Grp = 5;
            this.panelLine5.Location = new System.Drawing.Point(0, 46);
            this.panelLine5.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine5.Name = "panelLine5";
            this.panelLine5.Size = new System.Drawing.Size(674, 72);
            this.panelLine5.TabIndex = 75;
            // 
            // btnDesignLabModel
            // 
            this.btnDesignLabModel.BorderColor = System.Drawing.Color.Transparent;
            this.btnDesignLabModel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDesignLabModel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnDesignLabModel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnDesignLabModel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnDesignLabModel.ButtonText = "设计样式";
            this.btnDesignLabModel.CardNo = null;
            this.btnDesignLabModel.CornerRadius = 8;
            this.btnDesignLabModel.EnterColor = System.Drawing.Color.Green;
            this.btnDesignLabModel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDesignLabModel.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDesignLabModel.Grp = 2;
            this.btnDesignLabModel.HotKey = "";
            this.btnDesignLabModel.IsPay = "0";
            this.btnDesignLabModel.Location = new System.Drawing.Point(322, 10);
            this.btnDesignLabModel.Name = "btnDesignLabModel";
            this.btnDesignLabModel.Size = new System.Drawing.Size(80, 36);
            this.btnDesignLabModel.TabIndex = 32;
            this.btnDesignLabModel.TabStop = false;
            this.btnDesignLabModel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDesignLabModel.Click += new System.EventHandler(this.btnDesignLabModel_Click);
            // 
            // cmbLabPrintModel
            // 
            this.cmbLabPrintModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLabPrintModel.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbLabPrintModel.FormattingEnabled = true;
            this.cmbLabPrintModel.Location = new System.Drawing.Point(130, 19);
            this.cmbLabPrintModel.Name = "cmbLabPrintModel";
            this.cmbLabPrintModel.Size = new System.Drawing.Size(165, 27);
            this.cmbLabPrintModel.TabIndex = 31;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.label15.Location = new System.Drawing.Point(14, 18);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(74, 21);
            this.label15.TabIndex = 30;
            this.label15.Text = "样式名称";
            // 
            // btnIn
            // 
            this.btnIn.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnIn.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnIn.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnIn.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnIn.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.btnIn.ButtonText = "导入(F1)";
            this.btnIn.CardNo = null;
            this.btnIn.CornerRadius = 8;
            this.btnIn.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnIn.EnterColor = System.Drawing.Color.Green;
            this.btnIn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnIn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnIn.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnIn.Grp = 2;
            this.btnIn.HotKey = "";
            this.btnIn.IsPay = "0";
            this.btnIn.Location = new System.Drawing.Point(326, 0);
            this.btnIn.Margin = new System.Windows.Forms.Padding(50);
            this.btnIn.Name = "btnIn";
            this.btnIn.Size = new System.Drawing.Size(116, 62);
            this.btnIn.TabIndex = 5;
            this.btnIn.TabStop = false;
            this.btnIn.Text = "返回(Esc)";
            this.btnIn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnIn.Click += new System.EventHandler(this.btnIn_Click);
            // 
            // btnExprot
            // 
            this.btnExprot.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnExprot.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnExprot.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnExprot.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnExprot.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.btnExprot.ButtonText = "导出(F2)";
            this.btnExprot.CardNo = null;
            this.btnExprot.CornerRadius = 8;
            this.btnExprot.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnExprot.EnterColor = System.Drawing.Color.Green;
            this.btnExprot.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExprot.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnExprot.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnExprot.Grp = 2;
            this.btnExprot.HotKey = "";
            this.btnExprot.IsPay = "0";
            this.btnExprot.Location = new System.Drawing.Point(442, 0);
            this.btnExprot.Margin = new System.Windows.Forms.Padding(50);
            this.btnExprot.Name = "btnExprot";
            this.btnExprot.Size = new System.Drawing.Size(116, 62);
            this.btnExprot.TabIndex = 4;
            this.btnExprot.TabStop = false;
            this.btnExprot.Text = "返回(Esc)";
            this.btnExprot.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExprot.Click += new System.EventHandler(this.btnExprot_Click);
            // 
            // btnClose
            // 
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnClose.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Custom;
            this.btnClose.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnClose.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.btnClose.ButtonText = "返回(Esc)";
            this.btnClose.CardNo = null;
            this.btnClose.CornerRadius = 8;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.EnterColor = System.Drawing.Color.Green;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClose.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnClose.Grp = 2;
            this.btnClose.HotKey = "";
            this.btnClose.IsPay = "0";
            this.btnClose.Location = new System.Drawing.Point(558, 0);
            this.btnClose.Margin = new System.Windows.Forms.Padding(50);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(116, 62);
            this.btnClose.TabIndex = 1;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "返回(Esc)";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine1.Controls.Add(this.btnIn);
            this.panelLine1.Controls.Add(this.btnExprot);
            this.panelLine1.Controls.Add(this.btnClose);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine1.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelLine1.Grp = 5;
            this.panelLine1.Location = new System.Drawing.Point(0, 409);
            this.panelLine1.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(674, 62);
            this.panelLine1.TabIndex = 78;
            // 
            // FrmDesignZKM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.ClientSize = new System.Drawing.Size(674, 471);
            this.Controls.Add(this.panelLine19);
            this.Controls.Add(this.panelLine7);
            this.Controls.Add(this.panelLine12);
            this.Controls.Add(this.pnlAddLabModel);
            this.Controls.Add(this.panelLine5);
            this.Controls.Add(this.panelLine1);
            this.Controls.Add(this.label21);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmDesignZKM";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "折扣码设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDesignZKM_FormClosing);
            this.Load += new System.EventHandler(this.FrmDesignZKM_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDesignZKM_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.btnAddLabModel)).EndInit();
            this.panelLine19.ResumeLayout(false);
            this.panelLine19.PerformLayout();
            this.panelLine7.ResumeLayout(false);
            this.panelLine7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteStyle)).EndInit();
            this.panelLine12.ResumeLayout(false);
            this.panelLine12.PerformLayout();
            this.pnlAddLabModel.ResumeLayout(false);
            this.pnlAddLabModel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveLabPrint)).EndInit();
            this.panelLine5.ResumeLayout(false);
            this.panelLine5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDesignLabModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExprot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.panelLine1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public MILELOR.Cloud.POS.ControlEx.TextBoxEx txtLabPrintport;
        public MILELOR.Cloud.POS.ControlEx.Bntex btnAddLabModel;
        public MILELOR.Cloud.POS.ControlEx.PanelLine panelLine19;
        public System.Windows.Forms.Label label33;
        public System.Windows.Forms.Label label34;
        public MILELOR.Cloud.POS.ControlEx.PanelLine panelLine7;
        public System.Windows.Forms.ComboBox cmbLabPrint;
        public System.Windows.Forms.Label label18;
        public MILELOR.Cloud.POS.ControlEx.Bntex btnDeleteStyle;
        private System.Windows.Forms.OpenFileDialog openFileDia;
        public System.Windows.Forms.Label label20;
        public MILELOR.Cloud.POS.ControlEx.PanelLine panelLine12;
        public System.Windows.Forms.Label label21;
        public MILELOR.Cloud.POS.ControlEx.PanelLine pnlAddLabModel;
        public System.Windows.Forms.ComboBox cmbNewLabPrintModel;
        public System.Windows.Forms.Label label11;
        public System.Windows.Forms.Label label14;
        public MILELOR.Cloud.POS.ControlEx.Bntex btnSaveLabPrint;
        public MILELOR.Cloud.POS.ControlEx.TextBoxEx txtLabModelName;
        public MILELOR.Cloud.POS.ControlEx.PanelLine panelLine5;
        public MILELOR.Cloud.POS.ControlEx.Bntex btnDesignLabModel;
        public System.Windows.Forms.ComboBox cmbLabPrintModel;
        public System.Windows.Forms.Label label15;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnIn;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnExprot;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnClose;
        public MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private System.Windows.Forms.SaveFileDialog saveFileDia;
    }
}
