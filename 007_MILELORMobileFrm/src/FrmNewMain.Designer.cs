namespace MILELOR.Mobile.Frm
{
    partial class FrmNewMain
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNewMain));
            this.cmbSerTable = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.label11 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtSvrPwd = new System.Windows.Forms.TextBox();
            this.linkTest = new System.Windows.Forms.LinkLabel();
            this.utbPublishPort = new System.Windows.Forms.NumericUpDown();
            this.lbAddress = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSvrUser = new System.Windows.Forms.TextBox();
            this.txtPublishIp = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtLgPwd = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtSoftId = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.rLog = new System.Windows.Forms.RichTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnClose = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnSave = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.txtSvrDatabase = new System.Windows.Forms.TextBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.aPP下载ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.v6V10Z7系列下载ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.专卖下载ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.软件注册ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.显示ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.关于ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.退出程序ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.隐藏ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.显示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSvrIp = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabZhanDian = new System.Windows.Forms.TabPage();
            this.pnZhanDian = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.tabZhangTao = new System.Windows.Forms.TabPage();
            this.pnZhangTao = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.tabShouQuan = new System.Windows.Forms.TabPage();
            this.pnShouQuan = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnReg = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnTou = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pictureBoxEx1 = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.btnShouQuan = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnZhangTao = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnZhanDian = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxEx2 = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utbPublishPort)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabZhanDian.SuspendLayout();
            this.pnZhanDian.SuspendLayout();
            this.tabZhangTao.SuspendLayout();
            this.pnZhangTao.SuspendLayout();
            this.tabShouQuan.SuspendLayout();
            this.pnShouQuan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnReg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShouQuan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZhangTao)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZhanDian)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx2)).BeginInit();
            this.SuspendLayout();
            // cmbSerTable
            this.cmbSerTable.FormattingEnabled = true;
            this.cmbSerTable.Location = new System.Drawing.Point(135, 63);
            this.cmbSerTable.Name = "cmbSerTable";
            this.cmbSerTable.Size = new System.Drawing.Size(171, 20);
            this.cmbSerTable.TabIndex = 14;
            this.cmbSerTable.Text = "bw9kbzpro_01";
            this.cmbSerTable.SelectedIndexChanged += new System.EventHandler(this.cmbSerTable_SelectedIndexChanged);
            this.cmbSerTable.Leave += new System.EventHandler(this.cmbSerTable_Leave);
            // label9
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label9.Location = new System.Drawing.Point(19, 180);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(347, 12);
            this.label9.TabIndex = 6;
            this.label9.Text = "数据库IP地址，如果是数据库端口是默认1433，则填：127.0.0.1";
            // label10
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label10.Location = new System.Drawing.Point(19, 199);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(257, 12);
            this.label10.TabIndex = 7;
            this.label10.Text = "如改了其它端口如1578，请填：127.0.0.1,1578";
            // error
            this.error.ContainerControl = this;
            // label11
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(22, 62);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(107, 20);
            this.label11.TabIndex = 3;
            this.label11.Text = "对外发布端口：";
            // label8
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label8.Location = new System.Drawing.Point(18, 218);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(281, 12);
            this.label8.TabIndex = 5;
            this.label8.Text = "支持版本: V6商业,Z7系列，V10商业、连锁专卖系列";
            // txtSvrPwd
            this.txtSvrPwd.Location = new System.Drawing.Point(136, 138);
            this.txtSvrPwd.Name = "txtSvrPwd";
            this.txtSvrPwd.Size = new System.Drawing.Size(171, 21);
            this.txtSvrPwd.TabIndex = 4;
            this.txtSvrPwd.Text = "1";
            this.txtSvrPwd.UseSystemPasswordChar = true;
            this.txtSvrPwd.Leave += new System.EventHandler(this.txtSvrPwd_Leave);
            // linkTest
            this.linkTest.AutoSize = true;
            this.linkTest.Location = new System.Drawing.Point(263, 14);
            this.linkTest.Name = "linkTest";
            this.linkTest.Size = new System.Drawing.Size(0, 12);
            this.linkTest.TabIndex = 11;
            this.linkTest.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkTest_LinkClicked);
            // utbPublishPort
            this.utbPublishPort.Location = new System.Drawing.Point(135, 63);
            this.utbPublishPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.utbPublishPort.Name = "utbPublishPort";
            this.utbPublishPort.Size = new System.Drawing.Size(171, 21);
            this.utbPublishPort.TabIndex = 9;
            this.utbPublishPort.Value = new decimal(new int[] { 9089, 0, 0, 0 });
            // lbAddress
            this.lbAddress.AutoSize = true;
            this.lbAddress.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAddress.ForeColor = System.Drawing.Color.Black;
            this.lbAddress.Location = new System.Drawing.Point(123, 10);
            this.lbAddress.Name = "lbAddress";
            this.lbAddress.Size = new System.Drawing.Size(107, 20);
            this.lbAddress.TabIndex = 10;
            this.lbAddress.Text = "对外发布地址：";
            this.lbAddress.Visible = false;
            // label4
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(51, 138);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 20);
            this.label4.TabIndex = 3;
            this.label4.Text = "登录密码：";
            // txtSvrUser
            this.txtSvrUser.Location = new System.Drawing.Point(136, 101);
            this.txtSvrUser.Name = "txtSvrUser";
            this.txtSvrUser.Size = new System.Drawing.Size(171, 21);
            this.txtSvrUser.TabIndex = 3;
            this.txtSvrUser.Text = "sa";
            this.txtSvrUser.Leave += new System.EventHandler(this.txtSvrUser_Leave);
            // txtPublishIp
            this.txtPublishIp.Location = new System.Drawing.Point(135, 25);
            this.txtPublishIp.Name = "txtPublishIp";
            this.txtPublishIp.Size = new System.Drawing.Size(171, 21);
            this.txtPublishIp.TabIndex = 6;
            this.txtPublishIp.Text = "192.168.1.1";
            // label12
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(37, 24);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(92, 20);
            this.label12.TabIndex = 3;
            this.label12.Text = "对外发布Ip：";
            // txtLgPwd
            this.txtLgPwd.Location = new System.Drawing.Point(138, 64);
            this.txtLgPwd.Name = "txtLgPwd";
            this.txtLgPwd.Size = new System.Drawing.Size(171, 21);
            this.txtLgPwd.TabIndex = 4;
            this.txtLgPwd.UseSystemPasswordChar = true;
            // label5
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(53, 64);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(79, 20);
            this.label5.TabIndex = 3;
            this.label5.Text = "注册密码：";
            // txtSoftId
            this.txtSoftId.Location = new System.Drawing.Point(138, 28);
            this.txtSoftId.Name = "txtSoftId";
            this.txtSoftId.Size = new System.Drawing.Size(171, 21);
            this.txtSoftId.TabIndex = 1;
            // label7
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(53, 27);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(79, 20);
            this.label7.TabIndex = 1;
            this.label7.Text = "企业账号：";
            // rLog
            this.rLog.BackColor = System.Drawing.SystemColors.Control;
            this.rLog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rLog.Dock = System.Windows.Forms.DockStyle.Right;
            this.rLog.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rLog.Location = new System.Drawing.Point(280, 0);
            this.rLog.Name = "rLog";
            this.rLog.ReadOnly = true;
            this.rLog.ShortcutsEnabled = false;
            this.rLog.Size = new System.Drawing.Size(242, 424);
            this.rLog.TabIndex = 20;
            this.rLog.TabStop = false;
            this.rLog.Text = "";
            this.rLog.Visible = false;
            this.rLog.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rLog_LinkClicked);
            // panel2
            this.panel2.Controls.Add(this.btnClose);
            this.panel2.Controls.Add(this.linkTest);
            this.panel2.Controls.Add(this.lbAddress);
            this.panel2.Controls.Add(this.btnSave);
            this.panel2.Location = new System.Drawing.Point(0, 311);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(522, 90);
            this.panel2.TabIndex = 19;
            // btnClose
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Style1;
            this.btnClose.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnClose.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnClose.ButtonText = "关闭";
            this.btnClose.buttonValue = null;
            this.btnClose.CornerRadius = 8;
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClose.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnClose.Grp = 2;
            this.btnClose.Location = new System.Drawing.Point(404, 39);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 39);
            this.btnClose.TabIndex = 30;
            this.btnClose.TabStop = false;
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // btnSave
            this.btnSave.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnSave.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSave.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Style1;
            this.btnSave.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnSave.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnSave.ButtonText = "保存";
            this.btnSave.buttonValue = null;
            this.btnSave.CornerRadius = 8;
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSave.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnSave.Grp = 2;
            this.btnSave.Location = new System.Drawing.Point(280, 39);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 39);
            this.btnSave.TabIndex = 29;
            this.btnSave.TabStop = false;
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // txtSvrDatabase
            this.txtSvrDatabase.Enabled = false;
            this.txtSvrDatabase.Location = new System.Drawing.Point(235, 402);
            this.txtSvrDatabase.Name = "txtSvrDatabase";
            this.txtSvrDatabase.ReadOnly = true;
            this.txtSvrDatabase.Size = new System.Drawing.Size(81, 21);
            this.txtSvrDatabase.TabIndex = 2;
            this.txtSvrDatabase.Visible = false;
            // menuStrip1
            this.menuStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aPP下载ToolStripMenuItem1,
            this.软件注册ToolStripMenuItem,
            this.显示ToolStripMenuItem1,
            this.帮助ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(280, 25);
            this.menuStrip1.TabIndex = 16;
            this.menuStrip1.Text = "menuStrip1";
            // aPP下载ToolStripMenuItem1
            this.aPP下载ToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.v6V10Z7系列下载ToolStripMenuItem,
            this.专卖下载ToolStripMenuItem});
            this.aPP下载ToolStripMenuItem1.Name = "aPP下载ToolStripMenuItem1";
            this.aPP下载ToolStripMenuItem1.Size = new System.Drawing.Size(78, 21);
            this.aPP下载ToolStripMenuItem1.Text = "APP端下载";
            // v6V10Z7系列下载ToolStripMenuItem
            this.v6V10Z7系列下载ToolStripMenuItem.Name = "v6V10Z7系列下载ToolStripMenuItem";
            this.v6V10Z7系列下载ToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E;
            this.v6V10Z7系列下载ToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.v6V10Z7系列下载ToolStripMenuItem.Text = "V6-V10-Z7系列下载";
            // 专卖下载ToolStripMenuItem
            this.专卖下载ToolStripMenuItem.Name = "专卖下载ToolStripMenuItem";
            this.专卖下载ToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G;
            this.专卖下载ToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.专卖下载ToolStripMenuItem.Text = "专卖系列下载";
            // 软件注册ToolStripMenuItem
            this.软件注册ToolStripMenuItem.Name = "软件注册ToolStripMenuItem";
            this.软件注册ToolStripMenuItem.Size = new System.Drawing.Size(68, 21);
            this.软件注册ToolStripMenuItem.Text = "在线注册";
            // 显示ToolStripMenuItem1
            this.显示ToolStripMenuItem1.Name = "显示ToolStripMenuItem1";
            this.显示ToolStripMenuItem1.Size = new System.Drawing.Size(92, 21);
            this.显示ToolStripMenuItem1.Text = "显示提示日志";
            // 帮助ToolStripMenuItem
            this.帮助ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.关于ToolStripMenuItem});
            this.帮助ToolStripMenuItem.Name = "帮助ToolStripMenuItem";
            this.帮助ToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B;
            this.帮助ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.帮助ToolStripMenuItem.Text = "帮助";
            // 关于ToolStripMenuItem
            this.关于ToolStripMenuItem.Name = "关于ToolStripMenuItem";
            this.关于ToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A;
            this.关于ToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.关于ToolStripMenuItem.Text = "关于";
            // label1
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(36, 62);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "数据库名称：";
            // 退出程序ToolStripMenuItem
            this.退出程序ToolStripMenuItem.Name = "退出程序ToolStripMenuItem";
            this.退出程序ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.退出程序ToolStripMenuItem.Text = "退出程序";
            // 隐藏ToolStripMenuItem
            this.隐藏ToolStripMenuItem.Name = "隐藏ToolStripMenuItem";
            this.隐藏ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.隐藏ToolStripMenuItem.Text = "隐藏主界面";
            // notifyIcon1
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon1.BalloonTipTitle = "星云服务";
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "星云服务";
            this.notifyIcon1.Visible = true;
            // contextMenuStrip1
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.显示ToolStripMenuItem,
            this.隐藏ToolStripMenuItem,
            this.退出程序ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(137, 70);
            // 显示ToolStripMenuItem
            this.显示ToolStripMenuItem.Name = "显示ToolStripMenuItem";
            this.显示ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.显示ToolStripMenuItem.Text = "显示主界面";
            // label2
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(9, 100);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(121, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = "数据库登录名称：";
            // txtSvrIp
            this.txtSvrIp.Location = new System.Drawing.Point(135, 25);
            this.txtSvrIp.Name = "txtSvrIp";
            this.txtSvrIp.Size = new System.Drawing.Size(171, 21);
            this.txtSvrIp.TabIndex = 1;
            this.txtSvrIp.Text = "127.0.0.1";
            // label3
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(23, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(106, 20);
            this.label3.TabIndex = 1;
            this.label3.Text = "数据库IP地址：";
            // label14
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label14.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label14.Location = new System.Drawing.Point(402, 405);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(113, 12);
            this.label14.TabIndex = 24;
            this.label14.Text = "版本号：1205180817";
            // tabMain
            this.tabMain.Controls.Add(this.tabZhanDian);
            this.tabMain.Controls.Add(this.tabZhangTao);
            this.tabMain.Controls.Add(this.tabShouQuan);
            this.tabMain.Location = new System.Drawing.Point(124, 26);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(389, 286);
            this.tabMain.TabIndex = 25;
            this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
            // tabZhanDian
            this.tabZhanDian.Controls.Add(this.pnZhanDian);
            this.tabZhanDian.Location = new System.Drawing.Point(4, 22);
            this.tabZhanDian.Name = "tabZhanDian";
            this.tabZhanDian.Padding = new System.Windows.Forms.Padding(3);
            this.tabZhanDian.Size = new System.Drawing.Size(381, 260);
            this.tabZhanDian.TabIndex = 0;
            this.tabZhanDian.Text = "站点设置";
            this.tabZhanDian.UseVisualStyleBackColor = true;
            // pnZhanDian
            this.pnZhanDian.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnZhanDian.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnZhanDian.Controls.Add(this.utbPublishPort);
            this.pnZhanDian.Controls.Add(this.label12);
            this.pnZhanDian.Controls.Add(this.label11);
            this.pnZhanDian.Controls.Add(this.txtPublishIp);
            this.pnZhanDian.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnZhanDian.Location = new System.Drawing.Point(3, 3);
            this.pnZhanDian.Name = "pnZhanDian";
            this.pnZhanDian.Size = new System.Drawing.Size(375, 254);
            this.pnZhanDian.TabIndex = 10;
            // tabZhangTao
            this.tabZhangTao.Controls.Add(this.pnZhangTao);
            this.tabZhangTao.Location = new System.Drawing.Point(4, 22);
            this.tabZhangTao.Name = "tabZhangTao";
            this.tabZhangTao.Padding = new System.Windows.Forms.Padding(3);
            this.tabZhangTao.Size = new System.Drawing.Size(381, 260);
            this.tabZhangTao.TabIndex = 1;
            this.tabZhangTao.Text = "账套设置";
            this.tabZhangTao.UseVisualStyleBackColor = true;
            // pnZhangTao
            this.pnZhangTao.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnZhangTao.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnZhangTao.Controls.Add(this.label9);
            this.pnZhangTao.Controls.Add(this.txtSvrPwd);
            this.pnZhangTao.Controls.Add(this.cmbSerTable);
            this.pnZhangTao.Controls.Add(this.label4);
            this.pnZhangTao.Controls.Add(this.label8);
            this.pnZhangTao.Controls.Add(this.txtSvrUser);
            this.pnZhangTao.Controls.Add(this.label10);
            this.pnZhangTao.Controls.Add(this.label2);
            this.pnZhangTao.Controls.Add(this.label3);
            this.pnZhangTao.Controls.Add(this.label1);
            this.pnZhangTao.Controls.Add(this.txtSvrIp);
            this.pnZhangTao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnZhangTao.Location = new System.Drawing.Point(3, 3);
            this.pnZhangTao.Name = "pnZhangTao";
            this.pnZhangTao.Size = new System.Drawing.Size(375, 254);
            this.pnZhangTao.TabIndex = 11;
            // tabShouQuan
            this.tabShouQuan.Controls.Add(this.pnShouQuan);
            this.tabShouQuan.Location = new System.Drawing.Point(4, 22);
            this.tabShouQuan.Name = "tabShouQuan";
            this.tabShouQuan.Size = new System.Drawing.Size(381, 260);
            this.tabShouQuan.TabIndex = 2;
            this.tabShouQuan.Text = "授权账户信息";
            this.tabShouQuan.UseVisualStyleBackColor = true;
            // pnShouQuan
            this.pnShouQuan.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnShouQuan.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnShouQuan.Controls.Add(this.btnReg);
            this.pnShouQuan.Controls.Add(this.txtLgPwd);
            this.pnShouQuan.Controls.Add(this.label5);
            this.pnShouQuan.Controls.Add(this.txtSoftId);
            this.pnShouQuan.Controls.Add(this.label7);
            this.pnShouQuan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnShouQuan.Location = new System.Drawing.Point(0, 0);
            this.pnShouQuan.Name = "pnShouQuan";
            this.pnShouQuan.Size = new System.Drawing.Size(381, 260);
            this.pnShouQuan.TabIndex = 12;
            // btnReg
            this.btnReg.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnReg.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnReg.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Style1;
            this.btnReg.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnReg.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnReg.ButtonText = "在线注册";
            this.btnReg.buttonValue = null;
            this.btnReg.CornerRadius = 8;
            this.btnReg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnReg.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnReg.Grp = 2;
            this.btnReg.Location = new System.Drawing.Point(137, 122);
            this.btnReg.Name = "btnReg";
            this.btnReg.Size = new System.Drawing.Size(100, 39);
            this.btnReg.TabIndex = 31;
            this.btnReg.TabStop = false;
            this.btnReg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReg.UseVisualStyleBackColor = false;
            // pnTou
            this.pnTou.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnTou.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnTou.Location = new System.Drawing.Point(124, 9);
            this.pnTou.Name = "pnTou";
            this.pnTou.Size = new System.Drawing.Size(386, 22);
            this.pnTou.TabIndex = 29;
            // pictureBoxEx1
            this.pictureBoxEx1.Image = global::MILELOR.Mobile.Frm.Properties.Resources.jiantou1;
            this.pictureBoxEx1.Location = new System.Drawing.Point(12, 89);
            this.pictureBoxEx1.Name = "pictureBoxEx1";
            this.pictureBoxEx1.Size = new System.Drawing.Size(100, 51);
            this.pictureBoxEx1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxEx1.TabIndex = 30;
            this.pictureBoxEx1.TabStop = false;
            // btnShouQuan
            this.btnShouQuan.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnShouQuan.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnShouQuan.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Style2;
            this.btnShouQuan.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnShouQuan.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnShouQuan.ButtonText = "授权配置";
            this.btnShouQuan.buttonValue = null;
            this.btnShouQuan.CornerRadius = 8;
            this.btnShouQuan.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnShouQuan.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnShouQuan.Grp = 2;
            this.btnShouQuan.Location = new System.Drawing.Point(12, 238);
            this.btnShouQuan.Name = "btnShouQuan";
            this.btnShouQuan.Size = new System.Drawing.Size(100, 39);
            this.btnShouQuan.TabIndex = 28;
            this.btnShouQuan.TabStop = false;
            this.btnShouQuan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnShouQuan.UseVisualStyleBackColor = false;
            this.btnShouQuan.Click += new System.EventHandler(this.btnShouQuan_Click);
            // btnZhangTao
            this.btnZhangTao.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnZhangTao.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnZhangTao.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Style2;
            this.btnZhangTao.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnZhangTao.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnZhangTao.ButtonText = "账套配置";
            this.btnZhangTao.buttonValue = null;
            this.btnZhangTao.CornerRadius = 8;
            this.btnZhangTao.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnZhangTao.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnZhangTao.Grp = 2;
            this.btnZhangTao.Location = new System.Drawing.Point(12, 143);
            this.btnZhangTao.Name = "btnZhangTao";
            this.btnZhangTao.Size = new System.Drawing.Size(100, 39);
            this.btnZhangTao.TabIndex = 27;
            this.btnZhangTao.TabStop = false;
            this.btnZhangTao.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnZhangTao.UseVisualStyleBackColor = false;
            this.btnZhangTao.Click += new System.EventHandler(this.btnZhangTao_Click);
            // btnZhanDian
            this.btnZhanDian.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnZhanDian.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnZhanDian.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Style2;
            this.btnZhanDian.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnZhanDian.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnZhanDian.ButtonText = "站点配置";
            this.btnZhanDian.buttonValue = null;
            this.btnZhanDian.CornerRadius = 8;
            this.btnZhanDian.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnZhanDian.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnZhanDian.Grp = 2;
            this.btnZhanDian.Location = new System.Drawing.Point(12, 48);
            this.btnZhanDian.Name = "btnZhanDian";
            this.btnZhanDian.Size = new System.Drawing.Size(100, 39);
            this.btnZhanDian.TabIndex = 26;
            this.btnZhanDian.TabStop = false;
            this.btnZhanDian.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnZhanDian.UseVisualStyleBackColor = false;
            this.btnZhanDian.Click += new System.EventHandler(this.btnZhanDian_Click);
            // pictureBox1
            this.pictureBox1.Image = global::MILELOR.Mobile.Frm.Properties.Resources.dt;
            this.pictureBox1.Location = new System.Drawing.Point(0, 402);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(522, 22);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 21;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Tag = "";
            // pictureBoxEx2
            this.pictureBoxEx2.Image = global::MILELOR.Mobile.Frm.Properties.Resources.jiantou1;
            this.pictureBoxEx2.Location = new System.Drawing.Point(12, 185);
            this.pictureBoxEx2.Name = "pictureBoxEx2";
            this.pictureBoxEx2.Size = new System.Drawing.Size(100, 51);
            this.pictureBoxEx2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxEx2.TabIndex = 31;
            this.pictureBoxEx2.TabStop = false;
            // FrmNewMain
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(522, 424);
            this.Controls.Add(this.pictureBoxEx2);
            this.Controls.Add(this.pictureBoxEx1);
            this.Controls.Add(this.txtSvrDatabase);
            this.Controls.Add(this.pnTou);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.btnShouQuan);
            this.Controls.Add(this.btnZhangTao);
            this.Controls.Add(this.btnZhanDian);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.rLog);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "FrmNewMain";
            this.Text = "星云移动开单助手服务端 1.2.0.1-V6V10商业,Z7版";
            this.Load += new System.EventHandler(this.FrmNewMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utbPublishPort)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tabZhanDian.ResumeLayout(false);
            this.pnZhanDian.ResumeLayout(false);
            this.pnZhanDian.PerformLayout();
            this.tabZhangTao.ResumeLayout(false);
            this.pnZhangTao.ResumeLayout(false);
            this.pnZhangTao.PerformLayout();
            this.tabShouQuan.ResumeLayout(false);
            this.pnShouQuan.ResumeLayout(false);
            this.pnShouQuan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnReg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShouQuan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZhangTao)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZhanDian)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox cmbSerTable;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ErrorProvider error;
        private System.Windows.Forms.TextBox txtLgPwd;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtSoftId;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox txtSvrDatabase;
        private System.Windows.Forms.LinkLabel linkTest;
        private System.Windows.Forms.Label lbAddress;
        private System.Windows.Forms.NumericUpDown utbPublishPort;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtPublishIp;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem aPP下载ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem v6V10Z7系列下载ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 专卖下载ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 软件注册ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 显示ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 帮助ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 关于ToolStripMenuItem;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtSvrPwd;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtSvrUser;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSvrIp;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RichTextBox rLog;
        private System.Windows.Forms.ToolStripMenuItem 退出程序ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 隐藏ToolStripMenuItem;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 显示ToolStripMenuItem;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabZhanDian;
        private System.Windows.Forms.TabPage tabZhangTao;
        private System.Windows.Forms.TabPage tabShouQuan;
        private MILELOR.Food.ControlEx.ButtonEx btnZhanDian;
        private MILELOR.Food.ControlEx.ButtonEx btnShouQuan;
        private MILELOR.Food.ControlEx.ButtonEx btnZhangTao;
        private MILELOR.Food.ControlEx.ButtonEx btnSave;
        private MILELOR.Food.ControlEx.ButtonEx btnClose;
        private MILELOR.Food.ControlEx.PanelEx pnZhanDian;
        private MILELOR.Food.ControlEx.PanelEx pnZhangTao;
        private MILELOR.Food.ControlEx.PanelEx pnShouQuan;
        private MILELOR.Food.ControlEx.PanelEx pnTou;
        private MILELOR.Food.ControlEx.PictureBoxEx pictureBoxEx1;
        private MILELOR.Food.ControlEx.PictureBoxEx pictureBoxEx2;
        private MILELOR.Food.ControlEx.ButtonEx btnReg;
    }
}
