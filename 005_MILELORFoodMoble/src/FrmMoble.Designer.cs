namespace MILELOR.Food.Moble
{
    partial class FrmMoble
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMoble));
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblVer = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.picClose = new System.Windows.Forms.PictureBox();
            this.picChangeWin = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.ntfMenu = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmShow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmExit = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlTop = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlButtonLst = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnSet = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnHelp = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnDataExport = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnDataRecord = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabDataRecord = new System.Windows.Forms.TabPage();
            this.gb_fh = new System.Windows.Forms.GroupBox();
            this.rtb_fh = new System.Windows.Forms.RichTextBox();
            this.gb_js = new System.Windows.Forms.GroupBox();
            this.rtb_js = new System.Windows.Forms.RichTextBox();
            this.tabDataExport = new System.Windows.Forms.TabPage();
            this.pnlExportInfo = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.rtbExport = new System.Windows.Forms.RichTextBox();
            this.grbExport = new System.Windows.Forms.GroupBox();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.tabSet = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panelEx14 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtInc = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.lblInc = new System.Windows.Forms.Label();
            this.pnlJH = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtJH = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.lblJH = new System.Windows.Forms.Label();
            this.panelEx10 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtBranchNo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.panelEx9 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtSoftId = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.panelEx11 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtOperId = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.lblSoftId = new System.Windows.Forms.Label();
            this.lblBranchNo = new System.Windows.Forms.Label();
            this.lblOperId = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panelEx16 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtPosPort = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.panelEx17 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtPosIP = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tabHelp = new System.Windows.Forms.TabPage();
            this.pnlPDF = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlButtom = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlBtnDataRecord = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnShowWX = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnStartWX = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx8 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnCloseWX = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlBtnDataExport = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx7 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnAll1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx6 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnInvert1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx5 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnExport1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlBtnHelp = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnJZPdf = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnDcbPdf = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlBtnSet = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx12 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnSave = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlBtnExit = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnClose = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picChangeWin)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlButtonLst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDataExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDataRecord)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabDataRecord.SuspendLayout();
            this.gb_fh.SuspendLayout();
            this.gb_js.SuspendLayout();
            this.tabDataExport.SuspendLayout();
            this.pnlExportInfo.SuspendLayout();
            this.grbExport.SuspendLayout();
            this.tabSet.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelEx14.SuspendLayout();
            this.pnlJH.SuspendLayout();
            this.panelEx10.SuspendLayout();
            this.panelEx9.SuspendLayout();
            this.panelEx11.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panelEx16.SuspendLayout();
            this.panelEx17.SuspendLayout();
            this.tabHelp.SuspendLayout();
            this.pnlButtom.SuspendLayout();
            this.pnlBtnDataRecord.SuspendLayout();
            this.panelEx4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowWX)).BeginInit();
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnStartWX)).BeginInit();
            this.panelEx8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseWX)).BeginInit();
            this.pnlBtnDataExport.SuspendLayout();
            this.panelEx7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAll1)).BeginInit();
            this.panelEx6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnInvert1)).BeginInit();
            this.panelEx5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnExport1)).BeginInit();
            this.pnlBtnHelp.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnJZPdf)).BeginInit();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDcbPdf)).BeginInit();
            this.pnlBtnSet.SuspendLayout();
            this.panelEx12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            this.pnlBtnExit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(65, 73, 86);
            this.pnlTitle.Controls.Add(this.label1);
            this.pnlTitle.Controls.Add(this.lblVer);
            this.pnlTitle.Controls.Add(this.picLogo);
            this.pnlTitle.Controls.Add(this.picClose);
            this.pnlTitle.Controls.Add(this.picChangeWin);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Padding = new System.Windows.Forms.Padding(2);
            this.pnlTitle.Size = new System.Drawing.Size(780, 82);
            this.pnlTitle.TabIndex = 23;
            this.pnlTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseDown);
            // 
            // lblVer
            // 
            this.lblVer.AutoSize = true;
            this.lblVer.BackColor = System.Drawing.Color.Transparent;
            this.lblVer.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblVer.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVer.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVer.ForeColor = System.Drawing.Color.Silver;
            this.lblVer.Location = new System.Drawing.Point(256, 31);
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new System.Drawing.Size(75, 20);
            this.lblVer.TabIndex = 25;
            this.lblVer.Text = "Ver:1.0.0.1";
            // 
            // picLogo
            // 
            this.picLogo.BackColor = System.Drawing.Color.Transparent;
            this.picLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picLogo.BackgroundImage")));
            this.picLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picLogo.Location = new System.Drawing.Point(13, 12);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(60, 55);
            this.picLogo.TabIndex = 24;
            this.picLogo.TabStop = false;
            // 
            // picClose
            // 
            this.picClose.AccessibleDescription = "关闭窗口";
            this.picClose.AccessibleName = "关闭窗口";
            this.picClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.picClose.BackColor = System.Drawing.Color.Transparent;
            this.picClose.BackgroundImage = Properties.Resources.关闭;
            this.picClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picClose.Location = new System.Drawing.Point(720, 24);
            this.picClose.Margin = new System.Windows.Forms.Padding(100, 3, 100, 3);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(38, 33);
            this.picClose.TabIndex = 23;
            this.picClose.TabStop = false;
            this.picClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // picChangeWin
            // 
            this.picChangeWin.AccessibleDescription = "最小化窗口";
            this.picChangeWin.AccessibleName = "最小化窗口";
            this.picChangeWin.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.picChangeWin.BackColor = System.Drawing.Color.Transparent;
            this.picChangeWin.BackgroundImage = Properties.Resources.最小化;
            this.picChangeWin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picChangeWin.Location = new System.Drawing.Point(658, 24);
            this.picChangeWin.Margin = new System.Windows.Forms.Padding(100, 3, 100, 3);
            this.picChangeWin.Name = "picChangeWin";
            this.picChangeWin.Size = new System.Drawing.Size(38, 33);
            this.picChangeWin.TabIndex = 22;
            this.picChangeWin.TabStop = false;
            this.picChangeWin.Click += new System.EventHandler(this.picChangeWin_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(79, 24);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(191, 30);
            this.lblTitle.TabIndex = 21;
            this.lblTitle.Text = "门店点菜宝服务";
            // 
            // ntfMenu
            // 
            this.ntfMenu.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ntfMenu.ContextMenuStrip = this.contextMenu;
            this.ntfMenu.Icon = ((System.Drawing.Icon)(resources.GetObject("ntfMenu.Icon")));
            this.ntfMenu.Text = "门店点菜宝服务";
            this.ntfMenu.Visible = true;
            this.ntfMenu.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ntfMenu_MouseDoubleClick);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmShow,
            this.tsmExit});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(119, 48);
            // 
            // tsmShow
            // 
            this.tsmShow.Name = "tsmShow";
            this.tsmShow.Size = new System.Drawing.Size(118, 22);
            this.tsmShow.Text = "显示窗口";
            this.tsmShow.Click += new System.EventHandler(this.tsmShow_Click);
            // 
            // tsmExit
            // 
            this.tsmExit.Name = "tsmExit";
            this.tsmExit.Size = new System.Drawing.Size(118, 22);
            this.tsmExit.Text = "退出软件";
            this.tsmExit.Click += new System.EventHandler(this.tsmExit_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTop.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTop.Controls.Add(this.pnlButtonLst);
            this.pnlTop.Controls.Add(this.tabControl1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 82);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(780, 584);
            this.pnlTop.TabIndex = 24;
            // 
            // pnlButtonLst
            // 
            this.pnlButtonLst.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlButtonLst.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlButtonLst.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlButtonLst.Controls.Add(this.btnSet);
            this.pnlButtonLst.Controls.Add(this.btnHelp);
            this.pnlButtonLst.Controls.Add(this.btnDataExport);
            this.pnlButtonLst.Controls.Add(this.btnDataRecord);
            this.pnlButtonLst.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonLst.Location = new System.Drawing.Point(0, 0);
            this.pnlButtonLst.Name = "pnlButtonLst";
            this.pnlButtonLst.Size = new System.Drawing.Size(778, 55);
            this.pnlButtonLst.TabIndex = 16;
            // 
            // btnSet
            // 
            this.btnSet.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnSet.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnSet.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSet.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnSet.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnSet.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnSet.ButtonText = "参数设置";
            this.btnSet.buttonValue = null;
            this.btnSet.CornerRadius = 8;
            this.btnSet.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSet.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSet.Grp = 2;
            this.btnSet.Location = new System.Drawing.Point(429, 5);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(135, 45);
            this.btnSet.TabIndex = 25;
            this.btnSet.TabStop = false;
            this.btnSet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSet.UseVisualStyleBackColor = false;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnHelp.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnHelp.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnHelp.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnHelp.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnHelp.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnHelp.ButtonText = "帮助说明";
            this.btnHelp.buttonValue = null;
            this.btnHelp.CornerRadius = 8;
            this.btnHelp.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnHelp.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHelp.Grp = 2;
            this.btnHelp.Location = new System.Drawing.Point(290, 5);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(135, 45);
            this.btnHelp.TabIndex = 24;
            this.btnHelp.TabStop = false;
            this.btnHelp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnDataExport
            // 
            this.btnDataExport.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnDataExport.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnDataExport.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDataExport.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnDataExport.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnDataExport.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnDataExport.ButtonText = "基础数据导出";
            this.btnDataExport.buttonValue = null;
            this.btnDataExport.CornerRadius = 8;
            this.btnDataExport.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDataExport.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDataExport.Grp = 2;
            this.btnDataExport.Location = new System.Drawing.Point(151, 5);
            this.btnDataExport.Name = "btnDataExport";
            this.btnDataExport.Size = new System.Drawing.Size(135, 45);
            this.btnDataExport.TabIndex = 23;
            this.btnDataExport.TabStop = false;
            this.btnDataExport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDataExport.UseVisualStyleBackColor = false;
            this.btnDataExport.Click += new System.EventHandler(this.btnDataExport_Click);
            // 
            // btnDataRecord
            // 
            this.btnDataRecord.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnDataRecord.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnDataRecord.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDataRecord.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnDataRecord.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnDataRecord.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnDataRecord.ButtonText = "数据记录";
            this.btnDataRecord.buttonValue = null;
            this.btnDataRecord.CornerRadius = 8;
            this.btnDataRecord.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDataRecord.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDataRecord.Grp = 2;
            this.btnDataRecord.Location = new System.Drawing.Point(12, 5);
            this.btnDataRecord.Name = "btnDataRecord";
            this.btnDataRecord.Size = new System.Drawing.Size(135, 45);
            this.btnDataRecord.TabIndex = 22;
            this.btnDataRecord.TabStop = false;
            this.btnDataRecord.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDataRecord.UseVisualStyleBackColor = false;
            this.btnDataRecord.Click += new System.EventHandler(this.btnDataRecord_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabDataRecord);
            this.tabControl1.Controls.Add(this.tabDataExport);
            this.tabControl1.Controls.Add(this.tabSet);
            this.tabControl1.Controls.Add(this.tabHelp);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("微软雅黑", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(778, 582);
            this.tabControl1.TabIndex = 15;
            // 
            // tabDataRecord
            // 
            this.tabDataRecord.Controls.Add(this.gb_fh);
            this.tabDataRecord.Controls.Add(this.gb_js);
            this.tabDataRecord.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabDataRecord.Location = new System.Drawing.Point(4, 55);
            this.tabDataRecord.Name = "tabDataRecord";
            this.tabDataRecord.Padding = new System.Windows.Forms.Padding(3);
            this.tabDataRecord.Size = new System.Drawing.Size(770, 523);
            this.tabDataRecord.TabIndex = 0;
            this.tabDataRecord.Text = "数据记录";
            this.tabDataRecord.UseVisualStyleBackColor = true;
            // 
            // gb_fh
            // 
            this.gb_fh.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gb_fh.Controls.Add(this.rtb_fh);
            this.gb_fh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_fh.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gb_fh.ForeColor = System.Drawing.Color.Black;
            this.gb_fh.Location = new System.Drawing.Point(3, 268);
            this.gb_fh.Name = "gb_fh";
            this.gb_fh.Size = new System.Drawing.Size(764, 252);
            this.gb_fh.TabIndex = 6;
            this.gb_fh.TabStop = false;
            this.gb_fh.Text = "返回信息";
            // 
            // rtb_fh
            // 
            this.rtb_fh.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtb_fh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtb_fh.Location = new System.Drawing.Point(3, 22);
            this.rtb_fh.Name = "rtb_fh";
            this.rtb_fh.Size = new System.Drawing.Size(758, 227);
            this.rtb_fh.TabIndex = 4;
            this.rtb_fh.Text = "";
            // 
            // gb_js
            // 
            this.gb_js.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gb_js.Controls.Add(this.rtb_js);
            this.gb_js.Dock = System.Windows.Forms.DockStyle.Top;
            this.gb_js.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gb_js.ForeColor = System.Drawing.Color.Black;
            this.gb_js.Location = new System.Drawing.Point(3, 3);
            this.gb_js.Name = "gb_js";
            this.gb_js.Size = new System.Drawing.Size(764, 265);
            this.gb_js.TabIndex = 7;
            this.gb_js.TabStop = false;
            this.gb_js.Text = "接收信息";
            // 
            // rtb_js
            // 
            this.rtb_js.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtb_js.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtb_js.Location = new System.Drawing.Point(3, 22);
            this.rtb_js.Name = "rtb_js";
            this.rtb_js.Size = new System.Drawing.Size(758, 240);
            this.rtb_js.TabIndex = 4;
            this.rtb_js.Text = "";
            // 
            // tabDataExport
            // 
            this.tabDataExport.Controls.Add(this.pnlExportInfo);
            this.tabDataExport.Controls.Add(this.grbExport);
            this.tabDataExport.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabDataExport.Location = new System.Drawing.Point(4, 55);
            this.tabDataExport.Name = "tabDataExport";
            this.tabDataExport.Padding = new System.Windows.Forms.Padding(3);
            this.tabDataExport.Size = new System.Drawing.Size(770, 523);
            this.tabDataExport.TabIndex = 1;
            this.tabDataExport.Text = "基础数据导出";
            this.tabDataExport.UseVisualStyleBackColor = true;
            // 
            // pnlExportInfo
            // 
            this.pnlExportInfo.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlExportInfo.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlExportInfo.Controls.Add(this.rtbExport);
            this.pnlExportInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlExportInfo.Location = new System.Drawing.Point(3, 179);
            this.pnlExportInfo.Name = "pnlExportInfo";
            this.pnlExportInfo.Size = new System.Drawing.Size(764, 341);
            this.pnlExportInfo.TabIndex = 1;
            // 
            // rtbExport
            // 
            this.rtbExport.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtbExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbExport.Location = new System.Drawing.Point(0, 0);
            this.rtbExport.Name = "rtbExport";
            this.rtbExport.Size = new System.Drawing.Size(764, 341);
            this.rtbExport.TabIndex = 5;
            this.rtbExport.Text = "";
            // 
            // grbExport
            // 
            this.grbExport.BackColor = System.Drawing.Color.WhiteSmoke;
            this.grbExport.Controls.Add(this.checkBox7);
            this.grbExport.Controls.Add(this.checkBox6);
            this.grbExport.Controls.Add(this.checkBox5);
            this.grbExport.Controls.Add(this.checkBox4);
            this.grbExport.Controls.Add(this.checkBox3);
            this.grbExport.Controls.Add(this.checkBox2);
            this.grbExport.Controls.Add(this.checkBox1);
            this.grbExport.Dock = System.Windows.Forms.DockStyle.Top;
            this.grbExport.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grbExport.Location = new System.Drawing.Point(3, 3);
            this.grbExport.Name = "grbExport";
            this.grbExport.Size = new System.Drawing.Size(764, 176);
            this.grbExport.TabIndex = 0;
            this.grbExport.TabStop = false;
            this.grbExport.Text = "基础数据导出";
            // 
            // checkBox7
            // 
            this.checkBox7.AutoSize = true;
            this.checkBox7.Location = new System.Drawing.Point(249, 31);
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.Size = new System.Drawing.Size(98, 24);
            this.checkBox7.TabIndex = 6;
            this.checkBox7.Text = "客户要求表";
            this.checkBox7.UseVisualStyleBackColor = true;
            // 
            // checkBox6
            // 
            this.checkBox6.AutoSize = true;
            this.checkBox6.Location = new System.Drawing.Point(249, 82);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new System.Drawing.Size(126, 24);
            this.checkBox6.TabIndex = 5;
            this.checkBox6.Text = "菜品套餐内容表";
            this.checkBox6.UseVisualStyleBackColor = true;
            // 
            // checkBox5
            // 
            this.checkBox5.AutoSize = true;
            this.checkBox5.Location = new System.Drawing.Point(33, 133);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(98, 24);
            this.checkBox5.TabIndex = 4;
            this.checkBox5.Text = "菜品套餐表";
            this.checkBox5.UseVisualStyleBackColor = true;
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(141, 82);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(98, 24);
            this.checkBox4.TabIndex = 3;
            this.checkBox4.Text = "菜品类别表";
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(33, 82);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(70, 24);
            this.checkBox3.TabIndex = 2;
            this.checkBox3.Text = "菜品表";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(141, 31);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(84, 24);
            this.checkBox2.TabIndex = 1;
            this.checkBox2.Text = "包房名称";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(33, 31);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(84, 24);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "酒店名称";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // tabSet
            // 
            this.tabSet.Controls.Add(this.groupBox1);
            this.tabSet.Controls.Add(this.groupBox2);
            this.tabSet.Location = new System.Drawing.Point(4, 55);
            this.tabSet.Name = "tabSet";
            this.tabSet.Padding = new System.Windows.Forms.Padding(3);
            this.tabSet.Size = new System.Drawing.Size(770, 523);
            this.tabSet.TabIndex = 3;
            this.tabSet.Text = "参数设置";
            this.tabSet.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.panelEx14);
            this.groupBox1.Controls.Add(this.lblInc);
            this.groupBox1.Controls.Add(this.pnlJH);
            this.groupBox1.Controls.Add(this.lblJH);
            this.groupBox1.Controls.Add(this.panelEx10);
            this.groupBox1.Controls.Add(this.panelEx9);
            this.groupBox1.Controls.Add(this.panelEx11);
            this.groupBox1.Controls.Add(this.lblSoftId);
            this.groupBox1.Controls.Add(this.lblBranchNo);
            this.groupBox1.Controls.Add(this.lblOperId);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox1.ForeColor = System.Drawing.Color.Blue;
            this.groupBox1.Location = new System.Drawing.Point(3, 87);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(764, 184);
            this.groupBox1.TabIndex = 33;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "账号设置";
            // 
            // panelEx14
            // 
            this.panelEx14.BackColor = System.Drawing.Color.White;
            this.panelEx14.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx14.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx14.Controls.Add(this.txtInc);
            this.panelEx14.Location = new System.Drawing.Point(82, 131);
            this.panelEx14.Name = "panelEx14";
            this.panelEx14.Size = new System.Drawing.Size(179, 29);
            this.panelEx14.TabIndex = 40;
            // 
            // txtInc
            // 
            this.txtInc.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInc.EnterToTab = true;
            this.txtInc.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtInc.ForeColor = System.Drawing.Color.Black;
            this.txtInc.Location = new System.Drawing.Point(3, 4);
            this.txtInc.Name = "txtInc";
            this.txtInc.Size = new System.Drawing.Size(171, 19);
            this.txtInc.StrDescription = "门店名称";
            this.txtInc.TabIndex = 1;
            // 
            // lblInc
            // 
            this.lblInc.AutoSize = true;
            this.lblInc.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInc.ForeColor = System.Drawing.Color.Black;
            this.lblInc.Location = new System.Drawing.Point(10, 135);
            this.lblInc.Name = "lblInc";
            this.lblInc.Size = new System.Drawing.Size(65, 20);
            this.lblInc.TabIndex = 39;
            this.lblInc.Text = "门店名称";
            // 
            // pnlJH
            // 
            this.pnlJH.BackColor = System.Drawing.Color.White;
            this.pnlJH.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlJH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlJH.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlJH.Controls.Add(this.txtJH);
            this.pnlJH.Location = new System.Drawing.Point(369, 79);
            this.pnlJH.Name = "pnlJH";
            this.pnlJH.Size = new System.Drawing.Size(179, 29);
            this.pnlJH.TabIndex = 38;
            // 
            // txtJH
            // 
            this.txtJH.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtJH.EnterToTab = true;
            this.txtJH.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtJH.ForeColor = System.Drawing.Color.Black;
            this.txtJH.Location = new System.Drawing.Point(3, 4);
            this.txtJH.Name = "txtJH";
            this.txtJH.Size = new System.Drawing.Size(171, 19);
            this.txtJH.StrDescription = "机号";
            this.txtJH.TabIndex = 1;
            // 
            // lblJH
            // 
            this.lblJH.AutoSize = true;
            this.lblJH.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblJH.ForeColor = System.Drawing.Color.Black;
            this.lblJH.Location = new System.Drawing.Point(325, 83);
            this.lblJH.Name = "lblJH";
            this.lblJH.Size = new System.Drawing.Size(37, 20);
            this.lblJH.TabIndex = 37;
            this.lblJH.Text = "机号";
            // 
            // panelEx10
            // 
            this.panelEx10.BackColor = System.Drawing.Color.White;
            this.panelEx10.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx10.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx10.Controls.Add(this.txtBranchNo);
            this.panelEx10.Location = new System.Drawing.Point(369, 28);
            this.panelEx10.Name = "panelEx10";
            this.panelEx10.Size = new System.Drawing.Size(179, 29);
            this.panelEx10.TabIndex = 36;
            // 
            // txtBranchNo
            // 
            this.txtBranchNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBranchNo.EnterToTab = true;
            this.txtBranchNo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBranchNo.ForeColor = System.Drawing.Color.Black;
            this.txtBranchNo.Location = new System.Drawing.Point(3, 4);
            this.txtBranchNo.Name = "txtBranchNo";
            this.txtBranchNo.Size = new System.Drawing.Size(171, 19);
            this.txtBranchNo.StrDescription = "机构编号";
            this.txtBranchNo.TabIndex = 1;
            // 
            // panelEx9
            // 
            this.panelEx9.BackColor = System.Drawing.Color.White;
            this.panelEx9.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx9.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx9.Controls.Add(this.txtSoftId);
            this.panelEx9.Location = new System.Drawing.Point(82, 28);
            this.panelEx9.Name = "panelEx9";
            this.panelEx9.Size = new System.Drawing.Size(179, 29);
            this.panelEx9.TabIndex = 35;
            // 
            // txtSoftId
            // 
            this.txtSoftId.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSoftId.EnterToTab = true;
            this.txtSoftId.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSoftId.ForeColor = System.Drawing.Color.Black;
            this.txtSoftId.Location = new System.Drawing.Point(3, 4);
            this.txtSoftId.Name = "txtSoftId";
            this.txtSoftId.Size = new System.Drawing.Size(171, 19);
            this.txtSoftId.StrDescription = "企业id";
            this.txtSoftId.TabIndex = 1;
            // 
            // panelEx11
            // 
            this.panelEx11.BackColor = System.Drawing.Color.White;
            this.panelEx11.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx11.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx11.Controls.Add(this.txtOperId);
            this.panelEx11.Location = new System.Drawing.Point(82, 79);
            this.panelEx11.Name = "panelEx11";
            this.panelEx11.Size = new System.Drawing.Size(179, 29);
            this.panelEx11.TabIndex = 34;
            // 
            // txtOperId
            // 
            this.txtOperId.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtOperId.EnterToTab = false;
            this.txtOperId.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtOperId.ForeColor = System.Drawing.Color.Black;
            this.txtOperId.Location = new System.Drawing.Point(3, 4);
            this.txtOperId.Name = "txtOperId";
            this.txtOperId.Size = new System.Drawing.Size(171, 19);
            this.txtOperId.StrDescription = "操作员编号";
            this.txtOperId.TabIndex = 1;
            // 
            // lblSoftId
            // 
            this.lblSoftId.AutoSize = true;
            this.lblSoftId.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSoftId.ForeColor = System.Drawing.Color.Black;
            this.lblSoftId.Location = new System.Drawing.Point(23, 32);
            this.lblSoftId.Name = "lblSoftId";
            this.lblSoftId.Size = new System.Drawing.Size(52, 20);
            this.lblSoftId.TabIndex = 33;
            this.lblSoftId.Text = "企业ID";
            // 
            // lblBranchNo
            // 
            this.lblBranchNo.AutoSize = true;
            this.lblBranchNo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBranchNo.ForeColor = System.Drawing.Color.Black;
            this.lblBranchNo.Location = new System.Drawing.Point(325, 32);
            this.lblBranchNo.Name = "lblBranchNo";
            this.lblBranchNo.Size = new System.Drawing.Size(37, 20);
            this.lblBranchNo.TabIndex = 32;
            this.lblBranchNo.Text = "机构";
            // 
            // lblOperId
            // 
            this.lblOperId.AutoSize = true;
            this.lblOperId.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOperId.ForeColor = System.Drawing.Color.Black;
            this.lblOperId.Location = new System.Drawing.Point(24, 83);
            this.lblOperId.Name = "lblOperId";
            this.lblOperId.Size = new System.Drawing.Size(51, 20);
            this.lblOperId.TabIndex = 31;
            this.lblOperId.Text = "操作员";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.panelEx16);
            this.groupBox2.Controls.Add(this.panelEx17);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox2.ForeColor = System.Drawing.Color.Blue;
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Size = new System.Drawing.Size(764, 84);
            this.groupBox2.TabIndex = 34;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "服务设置";
            // 
            // panelEx16
            // 
            this.panelEx16.BackColor = System.Drawing.Color.White;
            this.panelEx16.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx16.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx16.Controls.Add(this.txtPosPort);
            this.panelEx16.Location = new System.Drawing.Point(369, 28);
            this.panelEx16.Name = "panelEx16";
            this.panelEx16.Size = new System.Drawing.Size(179, 29);
            this.panelEx16.TabIndex = 36;
            // 
            // txtPosPort
            // 
            this.txtPosPort.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPosPort.EnterToTab = true;
            this.txtPosPort.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPosPort.ForeColor = System.Drawing.Color.Black;
            this.txtPosPort.Location = new System.Drawing.Point(3, 4);
            this.txtPosPort.Name = "txtPosPort";
            this.txtPosPort.Size = new System.Drawing.Size(171, 19);
            this.txtPosPort.StrDescription = "端口号";
            this.txtPosPort.TabIndex = 1;
            // 
            // panelEx17
            // 
            this.panelEx17.BackColor = System.Drawing.Color.White;
            this.panelEx17.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx17.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx17.Controls.Add(this.txtPosIP);
            this.panelEx17.Location = new System.Drawing.Point(82, 28);
            this.panelEx17.Name = "panelEx17";
            this.panelEx17.Size = new System.Drawing.Size(179, 29);
            this.panelEx17.TabIndex = 35;
            // 
            // txtPosIP
            // 
            this.txtPosIP.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPosIP.EnterToTab = true;
            this.txtPosIP.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPosIP.ForeColor = System.Drawing.Color.Black;
            this.txtPosIP.Location = new System.Drawing.Point(3, 4);
            this.txtPosIP.Name = "txtPosIP";
            this.txtPosIP.Size = new System.Drawing.Size(171, 19);
            this.txtPosIP.StrDescription = "服务器IP地址";
            this.txtPosIP.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(10, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 20);
            this.label3.TabIndex = 33;
            this.label3.Text = "服务地址";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(311, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(51, 20);
            this.label4.TabIndex = 32;
            this.label4.Text = "端口号";
            // 
            // tabHelp
            // 
            this.tabHelp.Controls.Add(this.pnlPDF);
            this.tabHelp.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabHelp.Location = new System.Drawing.Point(4, 55);
            this.tabHelp.Name = "tabHelp";
            this.tabHelp.Padding = new System.Windows.Forms.Padding(3);
            this.tabHelp.Size = new System.Drawing.Size(770, 523);
            this.tabHelp.TabIndex = 2;
            this.tabHelp.Text = "帮助说明";
            this.tabHelp.UseVisualStyleBackColor = true;
            // 
            // pnlPDF
            // 
            this.pnlPDF.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlPDF.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlPDF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPDF.Location = new System.Drawing.Point(3, 3);
            this.pnlPDF.Name = "pnlPDF";
            this.pnlPDF.Size = new System.Drawing.Size(764, 517);
            this.pnlPDF.TabIndex = 0;
            // 
            // pnlButtom
            // 
            this.pnlButtom.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlButtom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlButtom.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlButtom.Controls.Add(this.pnlBtnDataRecord);
            this.pnlButtom.Controls.Add(this.pnlBtnDataExport);
            this.pnlButtom.Controls.Add(this.pnlBtnHelp);
            this.pnlButtom.Controls.Add(this.pnlBtnSet);
            this.pnlButtom.Controls.Add(this.pnlBtnExit);
            this.pnlButtom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtom.Location = new System.Drawing.Point(0, 666);
            this.pnlButtom.Name = "pnlButtom";
            this.pnlButtom.Size = new System.Drawing.Size(780, 61);
            this.pnlButtom.TabIndex = 25;
            // 
            // pnlBtnDataRecord
            // 
            this.pnlBtnDataRecord.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlBtnDataRecord.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBtnDataRecord.Controls.Add(this.panelEx4);
            this.pnlBtnDataRecord.Controls.Add(this.panelEx3);
            this.pnlBtnDataRecord.Controls.Add(this.panelEx8);
            this.pnlBtnDataRecord.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtnDataRecord.Location = new System.Drawing.Point(-228, 0);
            this.pnlBtnDataRecord.Name = "pnlBtnDataRecord";
            this.pnlBtnDataRecord.Size = new System.Drawing.Size(436, 59);
            this.pnlBtnDataRecord.TabIndex = 22;
            // 
            // panelEx4
            // 
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx4.Controls.Add(this.btnShowWX);
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEx4.Location = new System.Drawing.Point(-2, 0);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(146, 59);
            this.panelEx4.TabIndex = 24;
            // 
            // btnShowWX
            // 
            this.btnShowWX.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnShowWX.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnShowWX.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnShowWX.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnShowWX.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnShowWX.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnShowWX.ButtonText = "显示无线终端";
            this.btnShowWX.buttonValue = null;
            this.btnShowWX.CornerRadius = 8;
            this.btnShowWX.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnShowWX.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnShowWX.Grp = 2;
            this.btnShowWX.Location = new System.Drawing.Point(8, 4);
            this.btnShowWX.Name = "btnShowWX";
            this.btnShowWX.Size = new System.Drawing.Size(130, 50);
            this.btnShowWX.TabIndex = 19;
            this.btnShowWX.TabStop = false;
            this.btnShowWX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnShowWX.UseVisualStyleBackColor = false;
            this.btnShowWX.Click += new System.EventHandler(this.btnShowWX_Click);
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.btnStartWX);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEx3.Location = new System.Drawing.Point(144, 0);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(146, 59);
            this.panelEx3.TabIndex = 23;
            // 
            // btnStartWX
            // 
            this.btnStartWX.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnStartWX.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnStartWX.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnStartWX.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnStartWX.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnStartWX.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnStartWX.ButtonText = "启动无线终端";
            this.btnStartWX.buttonValue = null;
            this.btnStartWX.CornerRadius = 8;
            this.btnStartWX.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnStartWX.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStartWX.Grp = 2;
            this.btnStartWX.Location = new System.Drawing.Point(8, 4);
            this.btnStartWX.Name = "btnStartWX";
            this.btnStartWX.Size = new System.Drawing.Size(130, 50);
            this.btnStartWX.TabIndex = 20;
            this.btnStartWX.TabStop = false;
            this.btnStartWX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStartWX.UseVisualStyleBackColor = false;
            this.btnStartWX.Click += new System.EventHandler(this.btnStartWX_Click);
            // 
            // panelEx8
            // 
            this.panelEx8.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx8.Controls.Add(this.btnCloseWX);
            this.panelEx8.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEx8.Location = new System.Drawing.Point(290, 0);
            this.panelEx8.Name = "panelEx8";
            this.panelEx8.Size = new System.Drawing.Size(146, 59);
            this.panelEx8.TabIndex = 24;
            // 
            // btnCloseWX
            // 
            this.btnCloseWX.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnCloseWX.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnCloseWX.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCloseWX.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Red;
            this.btnCloseWX.ButtonGotColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.btnCloseWX.ButtonLostColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.btnCloseWX.ButtonText = "关闭无线终端";
            this.btnCloseWX.buttonValue = null;
            this.btnCloseWX.CornerRadius = 8;
            this.btnCloseWX.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCloseWX.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCloseWX.Grp = 2;
            this.btnCloseWX.Location = new System.Drawing.Point(8, 4);
            this.btnCloseWX.Name = "btnCloseWX";
            this.btnCloseWX.Size = new System.Drawing.Size(130, 50);
            this.btnCloseWX.TabIndex = 21;
            this.btnCloseWX.TabStop = false;
            this.btnCloseWX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCloseWX.UseVisualStyleBackColor = false;
            this.btnCloseWX.Click += new System.EventHandler(this.btnCloseWX_Click);
            // 
            // pnlBtnDataExport
            // 
            this.pnlBtnDataExport.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlBtnDataExport.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlBtnDataExport.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBtnDataExport.Controls.Add(this.panelEx7);
            this.pnlBtnDataExport.Controls.Add(this.panelEx6);
            this.pnlBtnDataExport.Controls.Add(this.panelEx5);
            this.pnlBtnDataExport.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtnDataExport.Location = new System.Drawing.Point(208, 0);
            this.pnlBtnDataExport.Name = "pnlBtnDataExport";
            this.pnlBtnDataExport.Size = new System.Drawing.Size(222, 59);
            this.pnlBtnDataExport.TabIndex = 1;
            this.pnlBtnDataExport.Visible = false;
            // 
            // panelEx7
            // 
            this.panelEx7.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx7.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx7.Controls.Add(this.btnAll1);
            this.panelEx7.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEx7.Location = new System.Drawing.Point(-108, 0);
            this.panelEx7.Name = "panelEx7";
            this.panelEx7.Size = new System.Drawing.Size(110, 59);
            this.panelEx7.TabIndex = 24;
            // 
            // btnAll1
            // 
            this.btnAll1.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnAll1.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAll1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnAll1.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnAll1.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnAll1.ButtonText = "全选";
            this.btnAll1.buttonValue = null;
            this.btnAll1.CornerRadius = 8;
            this.btnAll1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnAll1.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAll1.Grp = 2;
            this.btnAll1.Location = new System.Drawing.Point(5, 4);
            this.btnAll1.Name = "btnAll1";
            this.btnAll1.Size = new System.Drawing.Size(100, 50);
            this.btnAll1.TabIndex = 23;
            this.btnAll1.TabStop = false;
            this.btnAll1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAll1.UseVisualStyleBackColor = false;
            this.btnAll1.Click += new System.EventHandler(this.btnAll1_Click);
            // 
            // panelEx6
            // 
            this.panelEx6.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx6.Controls.Add(this.btnInvert1);
            this.panelEx6.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEx6.Location = new System.Drawing.Point(2, 0);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(110, 59);
            this.panelEx6.TabIndex = 24;
            // 
            // btnInvert1
            // 
            this.btnInvert1.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnInvert1.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnInvert1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnInvert1.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnInvert1.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnInvert1.ButtonText = "反选";
            this.btnInvert1.buttonValue = null;
            this.btnInvert1.CornerRadius = 8;
            this.btnInvert1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnInvert1.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnInvert1.Grp = 2;
            this.btnInvert1.Location = new System.Drawing.Point(5, 4);
            this.btnInvert1.Name = "btnInvert1";
            this.btnInvert1.Size = new System.Drawing.Size(100, 50);
            this.btnInvert1.TabIndex = 24;
            this.btnInvert1.TabStop = false;
            this.btnInvert1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnInvert1.UseVisualStyleBackColor = false;
            this.btnInvert1.Click += new System.EventHandler(this.btnInvert1_Click);
            // 
            // panelEx5
            // 
            this.panelEx5.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx5.Controls.Add(this.btnExport1);
            this.panelEx5.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEx5.Location = new System.Drawing.Point(112, 0);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(110, 59);
            this.panelEx5.TabIndex = 24;
            // 
            // btnExport1
            // 
            this.btnExport1.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnExport1.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnExport1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnExport1.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnExport1.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnExport1.ButtonText = "导出数据";
            this.btnExport1.buttonValue = null;
            this.btnExport1.CornerRadius = 8;
            this.btnExport1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnExport1.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExport1.Grp = 2;
            this.btnExport1.Location = new System.Drawing.Point(5, 4);
            this.btnExport1.Name = "btnExport1";
            this.btnExport1.Size = new System.Drawing.Size(100, 50);
            this.btnExport1.TabIndex = 25;
            this.btnExport1.TabStop = false;
            this.btnExport1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExport1.UseVisualStyleBackColor = false;
            this.btnExport1.Click += new System.EventHandler(this.btnExport1_Click);
            // 
            // pnlBtnHelp
            // 
            this.pnlBtnHelp.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlBtnHelp.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBtnHelp.Controls.Add(this.panelEx1);
            this.pnlBtnHelp.Controls.Add(this.panelEx2);
            this.pnlBtnHelp.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtnHelp.Location = new System.Drawing.Point(430, 0);
            this.pnlBtnHelp.Name = "pnlBtnHelp";
            this.pnlBtnHelp.Size = new System.Drawing.Size(149, 59);
            this.pnlBtnHelp.TabIndex = 0;
            this.pnlBtnHelp.Visible = false;
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.btnJZPdf);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEx1.Location = new System.Drawing.Point(-143, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(146, 59);
            this.panelEx1.TabIndex = 23;
            // 
            // btnJZPdf
            // 
            this.btnJZPdf.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnJZPdf.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnJZPdf.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnJZPdf.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnJZPdf.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnJZPdf.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnJZPdf.ButtonText = "基站说明书";
            this.btnJZPdf.buttonValue = null;
            this.btnJZPdf.CornerRadius = 8;
            this.btnJZPdf.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnJZPdf.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnJZPdf.Grp = 2;
            this.btnJZPdf.Location = new System.Drawing.Point(8, 4);
            this.btnJZPdf.Name = "btnJZPdf";
            this.btnJZPdf.Size = new System.Drawing.Size(130, 50);
            this.btnJZPdf.TabIndex = 23;
            this.btnJZPdf.TabStop = false;
            this.btnJZPdf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnJZPdf.UseVisualStyleBackColor = false;
            this.btnJZPdf.Click += new System.EventHandler(this.btnJZPdf_Click);
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.btnDcbPdf);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEx2.Location = new System.Drawing.Point(3, 0);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(146, 59);
            this.panelEx2.TabIndex = 24;
            // 
            // btnDcbPdf
            // 
            this.btnDcbPdf.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnDcbPdf.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnDcbPdf.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDcbPdf.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnDcbPdf.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnDcbPdf.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnDcbPdf.ButtonText = "点菜宝说明书";
            this.btnDcbPdf.buttonValue = null;
            this.btnDcbPdf.CornerRadius = 8;
            this.btnDcbPdf.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDcbPdf.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDcbPdf.Grp = 2;
            this.btnDcbPdf.Location = new System.Drawing.Point(8, 4);
            this.btnDcbPdf.Name = "btnDcbPdf";
            this.btnDcbPdf.Size = new System.Drawing.Size(130, 50);
            this.btnDcbPdf.TabIndex = 24;
            this.btnDcbPdf.TabStop = false;
            this.btnDcbPdf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDcbPdf.UseVisualStyleBackColor = false;
            this.btnDcbPdf.Click += new System.EventHandler(this.btnDcqPdf_Click);
            // 
            // pnlBtnSet
            // 
            this.pnlBtnSet.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlBtnSet.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBtnSet.Controls.Add(this.panelEx12);
            this.pnlBtnSet.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtnSet.Location = new System.Drawing.Point(579, 0);
            this.pnlBtnSet.Name = "pnlBtnSet";
            this.pnlBtnSet.Size = new System.Drawing.Size(100, 59);
            this.pnlBtnSet.TabIndex = 35;
            this.pnlBtnSet.Visible = false;
            // 
            // panelEx12
            // 
            this.panelEx12.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx12.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx12.Controls.Add(this.btnSave);
            this.panelEx12.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEx12.Location = new System.Drawing.Point(1, 0);
            this.panelEx12.Name = "panelEx12";
            this.panelEx12.Size = new System.Drawing.Size(99, 59);
            this.panelEx12.TabIndex = 34;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnSave.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnSave.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSave.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnSave.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnSave.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnSave.ButtonText = "保存";
            this.btnSave.buttonValue = null;
            this.btnSave.CornerRadius = 8;
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSave.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.Grp = 2;
            this.btnSave.Location = new System.Drawing.Point(9, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 50);
            this.btnSave.TabIndex = 21;
            this.btnSave.TabStop = false;
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlBtnExit
            // 
            this.pnlBtnExit.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlBtnExit.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBtnExit.Controls.Add(this.btnClose);
            this.pnlBtnExit.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtnExit.Location = new System.Drawing.Point(679, 0);
            this.pnlBtnExit.Name = "pnlBtnExit";
            this.pnlBtnExit.Size = new System.Drawing.Size(99, 59);
            this.pnlBtnExit.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Red;
            this.btnClose.ButtonGotColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.btnClose.ButtonLostColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.btnClose.ButtonText = "退出";
            this.btnClose.buttonValue = null;
            this.btnClose.CornerRadius = 8;
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnClose.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Grp = 2;
            this.btnClose.Location = new System.Drawing.Point(9, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 50);
            this.btnClose.TabIndex = 22;
            this.btnClose.TabStop = false;
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.tsmExit_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(327, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(329, 30);
            this.label1.TabIndex = 26;
            this.label1.Text = "目前只支持星河V2点菜宝";
            // 
            // FrmMoble
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(780, 727);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlButtom);
            this.Controls.Add(this.pnlTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMoble";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "门店点菜宝服务";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Moble_FormClosing);
            this.Load += new System.EventHandler(this.Moble_Load);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picChangeWin)).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlButtonLst.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDataExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDataRecord)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabDataRecord.ResumeLayout(false);
            this.gb_fh.ResumeLayout(false);
            this.gb_js.ResumeLayout(false);
            this.tabDataExport.ResumeLayout(false);
            this.pnlExportInfo.ResumeLayout(false);
            this.grbExport.ResumeLayout(false);
            this.grbExport.PerformLayout();
            this.tabSet.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelEx14.ResumeLayout(false);
            this.panelEx14.PerformLayout();
            this.pnlJH.ResumeLayout(false);
            this.pnlJH.PerformLayout();
            this.panelEx10.ResumeLayout(false);
            this.panelEx10.PerformLayout();
            this.panelEx9.ResumeLayout(false);
            this.panelEx9.PerformLayout();
            this.panelEx11.ResumeLayout(false);
            this.panelEx11.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panelEx16.ResumeLayout(false);
            this.panelEx16.PerformLayout();
            this.panelEx17.ResumeLayout(false);
            this.panelEx17.PerformLayout();
            this.tabHelp.ResumeLayout(false);
            this.pnlButtom.ResumeLayout(false);
            this.pnlBtnDataRecord.ResumeLayout(false);
            this.panelEx4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnShowWX)).EndInit();
            this.panelEx3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnStartWX)).EndInit();
            this.panelEx8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseWX)).EndInit();
            this.pnlBtnDataExport.ResumeLayout(false);
            this.panelEx7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnAll1)).EndInit();
            this.panelEx6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnInvert1)).EndInit();
            this.panelEx5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnExport1)).EndInit();
            this.pnlBtnHelp.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnJZPdf)).EndInit();
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDcbPdf)).EndInit();
            this.pnlBtnSet.ResumeLayout(false);
            this.panelEx12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            this.pnlBtnExit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grbExport;
        private System.Windows.Forms.CheckBox checkBox7;
        private System.Windows.Forms.CheckBox checkBox6;
        private System.Windows.Forms.CheckBox checkBox5;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.GroupBox gb_fh;
        private System.Windows.Forms.RichTextBox rtb_fh;
        private System.Windows.Forms.GroupBox gb_js;
        private System.Windows.Forms.RichTextBox rtb_js;
        private MILELOR.Food.ControlEx.ButtonEx btnShowWX;
        private MILELOR.Food.ControlEx.ButtonEx btnStartWX;
        private MILELOR.Food.ControlEx.ButtonEx btnCloseWX;
        private MILELOR.Food.ControlEx.ButtonEx btnClose;
        private MILELOR.Food.ControlEx.ButtonEx btnAll1;
        private MILELOR.Food.ControlEx.ButtonEx btnInvert1;
        private MILELOR.Food.ControlEx.ButtonEx btnExport1;
        private MILELOR.Food.ControlEx.ButtonEx btnDcbPdf;
        private MILELOR.Food.ControlEx.ButtonEx btnJZPdf;
        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox picClose;
        private System.Windows.Forms.PictureBox picChangeWin;
        private MILELOR.Food.ControlEx.PanelEx pnlTop;
        private MILELOR.Food.ControlEx.PanelEx pnlButtom;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabDataRecord;
        private System.Windows.Forms.TabPage tabDataExport;
        private MILELOR.Food.ControlEx.PanelEx pnlButtonLst;
        private MILELOR.Food.ControlEx.ButtonEx btnHelp;
        private MILELOR.Food.ControlEx.ButtonEx btnDataExport;
        private MILELOR.Food.ControlEx.ButtonEx btnDataRecord;
        private System.Windows.Forms.TabPage tabHelp;
        private MILELOR.Food.ControlEx.PanelEx pnlBtnDataExport;
        private MILELOR.Food.ControlEx.PanelEx pnlBtnHelp;
        private MILELOR.Food.ControlEx.PanelEx pnlBtnDataRecord;
        private MILELOR.Food.ControlEx.PanelEx pnlBtnExit;
        private System.Windows.Forms.PictureBox picLogo;
        private MILELOR.Food.ControlEx.PanelEx pnlExportInfo;
        private System.Windows.Forms.RichTextBox rtbExport;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.PanelEx panelEx8;
        private MILELOR.Food.ControlEx.PanelEx panelEx7;
        private MILELOR.Food.ControlEx.PanelEx panelEx6;
        private MILELOR.Food.ControlEx.PanelEx panelEx5;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private System.Windows.Forms.NotifyIcon ntfMenu;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmShow;
        private System.Windows.Forms.ToolStripMenuItem tsmExit;
        private System.Windows.Forms.TabPage tabSet;
        private MILELOR.Food.ControlEx.ButtonEx btnSet;
        private System.Windows.Forms.GroupBox groupBox1;
        private MILELOR.Food.ControlEx.PanelEx panelEx10;
        private MILELOR.Food.ControlEx.TextBoxEx txtBranchNo;
        private MILELOR.Food.ControlEx.PanelEx panelEx9;
        private MILELOR.Food.ControlEx.TextBoxEx txtSoftId;
        private MILELOR.Food.ControlEx.PanelEx panelEx11;
        private MILELOR.Food.ControlEx.TextBoxEx txtOperId;
        private System.Windows.Forms.Label lblSoftId;
        private System.Windows.Forms.Label lblBranchNo;
        private System.Windows.Forms.Label lblOperId;
        private MILELOR.Food.ControlEx.PanelEx pnlBtnSet;
        private MILELOR.Food.ControlEx.PanelEx panelEx12;
        private MILELOR.Food.ControlEx.ButtonEx btnSave;
        private MILELOR.Food.ControlEx.PanelEx panelEx14;
        private MILELOR.Food.ControlEx.TextBoxEx txtInc;
        private System.Windows.Forms.Label lblInc;
        private MILELOR.Food.ControlEx.PanelEx pnlJH;
        private MILELOR.Food.ControlEx.TextBoxEx txtJH;
        private System.Windows.Forms.Label lblJH;
        private MILELOR.Food.ControlEx.LabelEx lblVer;
        private System.Windows.Forms.GroupBox groupBox2;
        private MILELOR.Food.ControlEx.PanelEx panelEx16;
        private MILELOR.Food.ControlEx.TextBoxEx txtPosPort;
        private MILELOR.Food.ControlEx.PanelEx panelEx17;
        private MILELOR.Food.ControlEx.TextBoxEx txtPosIP;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private MILELOR.Food.ControlEx.PanelEx pnlPDF;
        private System.Windows.Forms.Label label1;
    }
}
