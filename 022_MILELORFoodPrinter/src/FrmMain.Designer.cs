namespace MILELOR.Food.Printer
{
    partial class FrmMain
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblsoftid = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblModel = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblVer = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.picClose = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picChangeWin = new System.Windows.Forms.PictureBox();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.ntfMenu = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmopenMin = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmShow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmExit = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlMain = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlButtom = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnStart = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnStop = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlMenu = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlPrint = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblPrint = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.picPrint = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.pnlCb = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblCb = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.picCb = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.pnlSetup = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblSetup = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.picSetup = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picChangeWin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.pnlButtom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStop)).BeginInit();
            this.pnlMenu.SuspendLayout();
            this.pnlPrint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPrint)).BeginInit();
            this.pnlCb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCb)).BeginInit();
            this.pnlSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSetup)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(65, 73, 86);
            this.pnlTitle.Controls.Add(this.lblsoftid);
            this.pnlTitle.Controls.Add(this.lblModel);
            this.pnlTitle.Controls.Add(this.lblVer);
            this.pnlTitle.Controls.Add(this.picClose);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Controls.Add(this.picChangeWin);
            this.pnlTitle.Controls.Add(this.picLogo);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(690, 82);
            this.pnlTitle.TabIndex = 3;
            this.pnlTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseDown);
            // 
            // lblsoftid
            // 
            this.lblsoftid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblsoftid.AutoSize = true;
            this.lblsoftid.BackColor = System.Drawing.Color.Transparent;
            this.lblsoftid.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblsoftid.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblsoftid.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblsoftid.ForeColor = System.Drawing.Color.White;
            this.lblsoftid.Location = new System.Drawing.Point(239, 53);
            this.lblsoftid.Name = "lblsoftid";
            this.lblsoftid.Size = new System.Drawing.Size(0, 20);
            this.lblsoftid.TabIndex = 30;
            // 
            // lblModel
            // 
            this.lblModel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblModel.AutoSize = true;
            this.lblModel.BackColor = System.Drawing.Color.Transparent;
            this.lblModel.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblModel.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblModel.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblModel.ForeColor = System.Drawing.Color.White;
            this.lblModel.Location = new System.Drawing.Point(433, 32);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(79, 20);
            this.lblModel.TabIndex = 29;
            this.lblModel.Text = "模式：本地";
            this.lblModel.Visible = false;
            // 
            // lblVer
            // 
            this.lblVer.AutoSize = true;
            this.lblVer.BackColor = System.Drawing.Color.Transparent;
            this.lblVer.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblVer.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVer.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVer.ForeColor = System.Drawing.Color.Silver;
            this.lblVer.Location = new System.Drawing.Point(246, 28);
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new System.Drawing.Size(75, 20);
            this.lblVer.TabIndex = 19;
            this.lblVer.Text = "Ver:1.0.0.1";
            // 
            // picClose
            // 
            this.picClose.AccessibleDescription = "关闭窗口";
            this.picClose.AccessibleName = "关闭窗口";
            this.picClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.picClose.BackColor = System.Drawing.Color.Transparent;
            this.picClose.BackgroundImage = global::MILELOR.Food.Printer.Properties.Resources.关闭;
            this.picClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picClose.Location = new System.Drawing.Point(639, 20);
            this.picClose.Margin = new System.Windows.Forms.Padding(100, 3, 100, 3);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(38, 33);
            this.picClose.TabIndex = 18;
            this.picClose.TabStop = false;
            this.picClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(78, 23);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(160, 30);
            this.lblTitle.TabIndex = 17;
            this.lblTitle.Text = "门店厨打服务";
            // 
            // picChangeWin
            // 
            this.picChangeWin.AccessibleDescription = "最小化窗口";
            this.picChangeWin.AccessibleName = "最小化窗口";
            this.picChangeWin.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.picChangeWin.BackColor = System.Drawing.Color.Transparent;
            this.picChangeWin.BackgroundImage = global::MILELOR.Food.Printer.Properties.Resources.最小化;
            this.picChangeWin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picChangeWin.Location = new System.Drawing.Point(577, 20);
            this.picChangeWin.Margin = new System.Windows.Forms.Padding(100, 3, 100, 3);
            this.picChangeWin.Name = "picChangeWin";
            this.picChangeWin.Size = new System.Drawing.Size(38, 33);
            this.picChangeWin.TabIndex = 13;
            this.picChangeWin.TabStop = false;
            this.picChangeWin.Click += new System.EventHandler(this.picChangeWin_Click);
            // 
            // picLogo
            // 
            this.picLogo.BackColor = System.Drawing.Color.Transparent;
            this.picLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picLogo.BackgroundImage")));
            this.picLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picLogo.Location = new System.Drawing.Point(12, 12);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(60, 55);
            this.picLogo.TabIndex = 2;
            this.picLogo.TabStop = false;
            // 
            // ntfMenu
            // 
            this.ntfMenu.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ntfMenu.ContextMenuStrip = this.contextMenu;
            this.ntfMenu.Icon = ((System.Drawing.Icon)(resources.GetObject("ntfMenu.Icon")));
            this.ntfMenu.Text = "厨打服务";
            this.ntfMenu.Visible = true;
            this.ntfMenu.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ntfMenu_MouseDoubleClick);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmopenMin,
            this.tsmShow,
            this.tsmExit});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(181, 92);
            // 
            // tsmopenMin
            // 
            this.tsmopenMin.Name = "tsmopenMin";
            this.tsmopenMin.Size = new System.Drawing.Size(180, 22);
            this.tsmopenMin.Text = "启动后隐藏";
            this.tsmopenMin.Click += new System.EventHandler(this.tsmopenMin_Click);
            // 
            // tsmShow
            // 
            this.tsmShow.Name = "tsmShow";
            this.tsmShow.Size = new System.Drawing.Size(136, 22);
            this.tsmShow.Text = "显示窗口";
            this.tsmShow.Click += new System.EventHandler(this.tsmShow_Click);
            // 
            // tsmExit
            // 
            this.tsmExit.Name = "tsmExit";
            this.tsmExit.Size = new System.Drawing.Size(136, 22);
            this.tsmExit.Text = "退出软件";
            this.tsmExit.Click += new System.EventHandler(this.tsmExit_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.FromArgb(253, 253, 253);
            this.pnlMain.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlMain.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlMain.Location = new System.Drawing.Point(3, 3);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(665, 297);
            this.pnlMain.TabIndex = 5;
            // 
            // pnlButtom
            // 
            this.pnlButtom.BackColor = System.Drawing.Color.FromArgb(253, 253, 253);
            this.pnlButtom.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlButtom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlButtom.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtom.Controls.Add(this.btnStart);
            this.pnlButtom.Controls.Add(this.btnStop);
            this.pnlButtom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtom.Location = new System.Drawing.Point(0, 488);
            this.pnlButtom.Name = "pnlButtom";
            this.pnlButtom.Size = new System.Drawing.Size(690, 62);
            this.pnlButtom.TabIndex = 6;
            // 
            // btnStart
            // 
            this.btnStart.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnStart.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnStart.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Grp2Up;
            this.btnStart.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnStart.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnStart.ButtonText = "开 始";
            this.btnStart.buttonValue = null;
            this.btnStart.CornerRadius = 8;
            this.btnStart.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnStart.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnStart.Grp = 2;
            this.btnStart.Location = new System.Drawing.Point(390, 6);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(85, 50);
            this.btnStart.TabIndex = 2;
            this.btnStart.TabStop = false;
            this.btnStart.Text = "重  置";
            this.btnStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnStop
            // 
            this.btnStop.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnStop.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnStop.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Grp2Down;
            this.btnStop.ButtonGotColor = System.Drawing.Color.FromArgb(213, 213, 213);
            this.btnStop.ButtonLostColor = System.Drawing.Color.FromArgb(213, 213, 213);
            this.btnStop.ButtonText = "停 止";
            this.btnStop.buttonValue = null;
            this.btnStop.CornerRadius = 8;
            this.btnStop.Enabled = false;
            this.btnStop.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnStop.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnStop.Grp = 2;
            this.btnStop.Location = new System.Drawing.Point(542, 6);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(85, 50);
            this.btnStop.TabIndex = 3;
            this.btnStop.TabStop = false;
            this.btnStop.Text = "保  存";
            this.btnStop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // pnlMenu
            // 
            this.pnlMenu.BackColor = System.Drawing.Color.FromArgb(253, 253, 253);
            this.pnlMenu.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlMenu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMenu.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMenu.Controls.Add(this.pnlPrint);
            this.pnlMenu.Controls.Add(this.pnlCb);
            this.pnlMenu.Controls.Add(this.pnlSetup);
            this.pnlMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMenu.Location = new System.Drawing.Point(0, 82);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(690, 102);
            this.pnlMenu.TabIndex = 4;
            // 
            // pnlPrint
            // 
            this.pnlPrint.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlPrint.Controls.Add(this.lblPrint);
            this.pnlPrint.Controls.Add(this.picPrint);
            this.pnlPrint.Location = new System.Drawing.Point(249, 11);
            this.pnlPrint.Name = "pnlPrint";
            this.pnlPrint.Size = new System.Drawing.Size(90, 80);
            this.pnlPrint.TabIndex = 1;
            this.pnlPrint.Click += new System.EventHandler(this.btnShowPrint_Click);
            this.pnlPrint.MouseEnter += new System.EventHandler(this.pnlPrint_MouseEnter);
            this.pnlPrint.MouseLeave += new System.EventHandler(this.pnlPrint_MouseLeave);
            // 
            // lblPrint
            // 
            this.lblPrint.AutoSize = true;
            this.lblPrint.BackColor = System.Drawing.Color.Transparent;
            this.lblPrint.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblPrint.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPrint.ForeColor = System.Drawing.Color.FromArgb(63, 63, 63);
            this.lblPrint.Location = new System.Drawing.Point(8, 54);
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Size = new System.Drawing.Size(74, 21);
            this.lblPrint.TabIndex = 2;
            this.lblPrint.Text = "查看打印";
            this.lblPrint.Click += new System.EventHandler(this.btnShowPrint_Click);
            this.lblPrint.MouseEnter += new System.EventHandler(this.pnlPrint_MouseEnter);
            this.lblPrint.MouseLeave += new System.EventHandler(this.pnlPrint_MouseLeave);
            // 
            // picPrint
            // 
            this.picPrint.BackgroundImage = global::MILELOR.Food.Printer.Properties.Resources.查看打印;
            this.picPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picPrint.Location = new System.Drawing.Point(25, 5);
            this.picPrint.Name = "picPrint";
            this.picPrint.Size = new System.Drawing.Size(43, 43);
            this.picPrint.TabIndex = 1;
            this.picPrint.TabStop = false;
            this.picPrint.Click += new System.EventHandler(this.btnShowPrint_Click);
            this.picPrint.MouseEnter += new System.EventHandler(this.pnlPrint_MouseEnter);
            this.picPrint.MouseLeave += new System.EventHandler(this.pnlPrint_MouseLeave);
            // 
            // pnlCb
            // 
            this.pnlCb.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlCb.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlCb.Controls.Add(this.lblCb);
            this.pnlCb.Controls.Add(this.picCb);
            this.pnlCb.Location = new System.Drawing.Point(134, 11);
            this.pnlCb.Name = "pnlCb";
            this.pnlCb.Size = new System.Drawing.Size(90, 80);
            this.pnlCb.TabIndex = 1;
            this.pnlCb.Click += new System.EventHandler(this.btnPrintProject_Click);
            this.pnlCb.MouseEnter += new System.EventHandler(this.pnlCb_MouseEnter);
            this.pnlCb.MouseLeave += new System.EventHandler(this.pnlCb_MouseLeave);
            // 
            // lblCb
            // 
            this.lblCb.AutoSize = true;
            this.lblCb.BackColor = System.Drawing.Color.Transparent;
            this.lblCb.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblCb.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblCb.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCb.ForeColor = System.Drawing.Color.FromArgb(63, 63, 63);
            this.lblCb.Location = new System.Drawing.Point(8, 54);
            this.lblCb.Name = "lblCb";
            this.lblCb.Size = new System.Drawing.Size(74, 21);
            this.lblCb.TabIndex = 2;
            this.lblCb.Text = "厨打方案";
            this.lblCb.Click += new System.EventHandler(this.btnPrintProject_Click);
            this.lblCb.MouseEnter += new System.EventHandler(this.pnlCb_MouseEnter);
            this.lblCb.MouseLeave += new System.EventHandler(this.pnlCb_MouseLeave);
            // 
            // picCb
            // 
            this.picCb.BackgroundImage = global::MILELOR.Food.Printer.Properties.Resources.厨打方案;
            this.picCb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picCb.Location = new System.Drawing.Point(25, 5);
            this.picCb.Name = "picCb";
            this.picCb.Size = new System.Drawing.Size(43, 43);
            this.picCb.TabIndex = 1;
            this.picCb.TabStop = false;
            this.picCb.Click += new System.EventHandler(this.btnPrintProject_Click);
            this.picCb.MouseEnter += new System.EventHandler(this.pnlCb_MouseEnter);
            this.picCb.MouseLeave += new System.EventHandler(this.pnlCb_MouseLeave);
            // 
            // pnlSetup
            // 
            this.pnlSetup.BorderColor = System.Drawing.Color.FromArgb(224, 223, 223);
            this.pnlSetup.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlSetup.Controls.Add(this.lblSetup);
            this.pnlSetup.Controls.Add(this.picSetup);
            this.pnlSetup.Location = new System.Drawing.Point(19, 11);
            this.pnlSetup.Name = "pnlSetup";
            this.pnlSetup.Size = new System.Drawing.Size(90, 80);
            this.pnlSetup.TabIndex = 0;
            this.pnlSetup.Click += new System.EventHandler(this.btnPrintSet_Click);
            this.pnlSetup.MouseEnter += new System.EventHandler(this.pnlSetup_MouseEnter);
            this.pnlSetup.MouseLeave += new System.EventHandler(this.pnlSetup_MouseLeave);
            // 
            // lblSetup
            // 
            this.lblSetup.AutoSize = true;
            this.lblSetup.BackColor = System.Drawing.Color.Transparent;
            this.lblSetup.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblSetup.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblSetup.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSetup.ForeColor = System.Drawing.Color.FromArgb(63, 63, 63);
            this.lblSetup.Location = new System.Drawing.Point(8, 54);
            this.lblSetup.Name = "lblSetup";
            this.lblSetup.Size = new System.Drawing.Size(74, 21);
            this.lblSetup.TabIndex = 1;
            this.lblSetup.Text = "参数设置";
            this.lblSetup.Click += new System.EventHandler(this.btnPrintSet_Click);
            this.lblSetup.MouseEnter += new System.EventHandler(this.pnlSetup_MouseEnter);
            this.lblSetup.MouseLeave += new System.EventHandler(this.pnlSetup_MouseLeave);
            // 
            // picSetup
            // 
            this.picSetup.BackgroundImage = global::MILELOR.Food.Printer.Properties.Resources.参数设置;
            this.picSetup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picSetup.Location = new System.Drawing.Point(25, 5);
            this.picSetup.Name = "picSetup";
            this.picSetup.Size = new System.Drawing.Size(43, 43);
            this.picSetup.TabIndex = 0;
            this.picSetup.TabStop = false;
            this.picSetup.Click += new System.EventHandler(this.btnPrintSet_Click);
            this.picSetup.MouseEnter += new System.EventHandler(this.pnlSetup_MouseEnter);
            this.picSetup.MouseLeave += new System.EventHandler(this.pnlSetup_MouseLeave);
            // 
            // panelEx1
            // 
            this.panelEx1.AutoScroll = true;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.pnlMain);
            this.panelEx1.Location = new System.Drawing.Point(0, 184);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(690, 305);
            this.panelEx1.TabIndex = 7;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(690, 550);
            this.ContextMenuStrip = this.contextMenu;
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.pnlButtom);
            this.Controls.Add(this.pnlMenu);
            this.Controls.Add(this.pnlTitle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMain";
            this.ShowIcon = true;
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "门店厨打服务";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picChangeWin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.pnlButtom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStop)).EndInit();
            this.pnlMenu.ResumeLayout(false);
            this.pnlPrint.ResumeLayout(false);
            this.pnlPrint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPrint)).EndInit();
            this.pnlCb.ResumeLayout(false);
            this.pnlCb.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCb)).EndInit();
            this.pnlSetup.ResumeLayout(false);
            this.pnlSetup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSetup)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.PictureBox picChangeWin;
        private System.Windows.Forms.PictureBox picLogo;
        private MILELOR.Food.ControlEx.ButtonForImage btnClose;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.NotifyIcon ntfMenu;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmShow;
        private System.Windows.Forms.ToolStripMenuItem tsmExit;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox picClose;
        private MILELOR.Food.ControlEx.PanelEx pnlMenu;
        private MILELOR.Food.ControlEx.PanelEx pnlPrint;
        private MILELOR.Food.ControlEx.PictureBoxEx picPrint;
        private MILELOR.Food.ControlEx.PanelEx pnlCb;
        private MILELOR.Food.ControlEx.PictureBoxEx picCb;
        private MILELOR.Food.ControlEx.PanelEx pnlSetup;
        private MILELOR.Food.ControlEx.LabelEx lblSetup;
        private MILELOR.Food.ControlEx.PictureBoxEx picSetup;
        private MILELOR.Food.ControlEx.LabelEx lblPrint;
        private MILELOR.Food.ControlEx.LabelEx lblCb;
        private MILELOR.Food.ControlEx.PanelEx pnlMain;
        private MILELOR.Food.ControlEx.PanelEx pnlButtom;
        private MILELOR.Food.ControlEx.ButtonEx btnStart;
        private MILELOR.Food.ControlEx.ButtonEx btnStop;
        private MILELOR.Food.ControlEx.LabelEx lblVer;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.LabelEx lblModel;
        private MILELOR.Food.ControlEx.LabelEx lblsoftid;
        private System.Windows.Forms.ToolStripMenuItem tsmopenMin;
    }
}
