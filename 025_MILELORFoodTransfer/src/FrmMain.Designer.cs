using System.Runtime.InteropServices;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.Transfer
{
    /// <summary>
    /// FrmMain's designer half, in no part of the first commit, written from its code in the style of
    /// TransFrmMain.Designer.cs: the controls that FrmMain.cs, FrmMain.Events.cs and FrmMain.ServiceInstall.cs use (login
    /// panel with its number keys, and the sync, database, web site and store service pages) and the
    /// wiring of their handlers. Dispose stands in FrmMain.Events.cs.
    /// </summary>
    partial class FrmMain
    {
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(System.IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picChangeWin = new System.Windows.Forms.PictureBox();
            this.pnlMain = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlLogin = new System.Windows.Forms.Panel();
            this.lblsoftId = new System.Windows.Forms.Label();
            this.txtsoftId = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.lblBranchNo = new System.Windows.Forms.Label();
            this.txtBranchNo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.lblUser = new System.Windows.Forms.Label();
            this.txtUser = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.lblPwd = new System.Windows.Forms.Label();
            this.txtPwd = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labmsg = new System.Windows.Forms.Label();
            this.picWait = new System.Windows.Forms.PictureBox();
            this.btnLogining = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnCancleLogin = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.startMin = new System.Windows.Forms.CheckBox();
            this.pnlNum = new System.Windows.Forms.Panel();
            this.btnNum1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnNum2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnNum3 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnNum4 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnNum5 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnNum6 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnNum7 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnNum8 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnNum9 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnNum0 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnNumDel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnNumCancel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabTransfer = new System.Windows.Forms.TabPage();
            this.tabDB = new System.Windows.Forms.TabPage();
            this.tabWeb = new System.Windows.Forms.TabPage();
            this.tabWin = new System.Windows.Forms.TabPage();
            this.pnlStart = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblStart = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.picStart = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.pnlStop = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblStop = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.picStop = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.pnlManualOper = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblManualOper = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.picManualOper = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.lblTime = new System.Windows.Forms.Label();
            this.upTime = new System.Windows.Forms.NumericUpDown();
            this.lbxSoftid = new System.Windows.Forms.Label();
            this.lbxBranchNo = new System.Windows.Forms.Label();
            this.lbxBranchName = new System.Windows.Forms.Label();
            this.rtxtLog = new System.Windows.Forms.RichTextBox();
            this.lblDBIP = new System.Windows.Forms.Label();
            this.cmbDBIP = new System.Windows.Forms.ComboBox();
            this.lblDBPort = new System.Windows.Forms.Label();
            this.upDBPort = new System.Windows.Forms.NumericUpDown();
            this.lblDBName = new System.Windows.Forms.Label();
            this.txtDBName = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.lblDBUser = new System.Windows.Forms.Label();
            this.txtDBUser = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.lblDBPwd = new System.Windows.Forms.Label();
            this.txtDBPwd = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblDBVersion = new System.Windows.Forms.Label();
            this.labelDBPath = new System.Windows.Forms.Label();
            this.labDBPath = new System.Windows.Forms.Label();
            this.picDBWait = new System.Windows.Forms.PictureBox();
            this.lblDBInfo = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pwatch = new System.Windows.Forms.Panel();
            this.btnWatchSQl = new System.Windows.Forms.CheckBox();
            this.btnBackupDB = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnRecoverDB = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnSwitchDB = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnClear = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnUpdate = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.lblServer = new System.Windows.Forms.Label();
            this.cmbServer = new System.Windows.Forms.ComboBox();
            this.btnStart = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnStop = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.lblWebIP = new System.Windows.Forms.Label();
            this.txtWebIP = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.btnTest = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.lblStateWin = new System.Windows.Forms.Label();
            this.btnStartWin = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnStopWin = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.lblWinIP = new System.Windows.Forms.Label();
            this.cmbWinIP = new System.Windows.Forms.ComboBox();
            this.lblWinPort = new System.Windows.Forms.Label();
            this.upWinPort = new System.Windows.Forms.NumericUpDown();
            this.lblIOSPort = new System.Windows.Forms.Label();
            this.upIOSPort = new System.Windows.Forms.NumericUpDown();
            this.btnSave = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.lblWebIPWin = new System.Windows.Forms.Label();
            this.txtWebIPWin = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.btnTestWin = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnViewWebWin = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.lblWebIPIOS = new System.Windows.Forms.Label();
            this.txtWebIPIOS = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.btnTestIOS = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx4 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.rtxShowMsg = new System.Windows.Forms.RichTextBox();
            this.ntyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.conMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tscExit = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripEx1 = new MILELOR.Food.ControlEx.ContextMenuStripEx(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.TimerSync = new System.Windows.Forms.Timer(this.components);
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picChangeWin)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlLogin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWait)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogining)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancleLogin)).BeginInit();
            this.pnlNum.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNumDel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNumCancel)).BeginInit();
            this.tabMain.SuspendLayout();
            this.tabTransfer.SuspendLayout();
            this.tabDB.SuspendLayout();
            this.tabWeb.SuspendLayout();
            this.tabWin.SuspendLayout();
            this.pnlStart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStart)).BeginInit();
            this.pnlStop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStop)).BeginInit();
            this.pnlManualOper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picManualOper)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upDBPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDBWait)).BeginInit();
            this.pwatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBackupDB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRecoverDB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSwitchDB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStartWin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStopWin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upWinPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upIOSPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTestWin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnViewWebWin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTestIOS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx4)).BeginInit();
            this.conMenu.SuspendLayout();
            this.contextMenuStripEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(65, 73, 86);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Controls.Add(this.picChangeWin);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(800, 60);
            this.pnlTitle.TabIndex = 1;
            this.pnlTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseDown);
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(20, 14);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(300, 32);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "门店同步云端工具";
            // 
            // picChangeWin
            // 
            this.picChangeWin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picChangeWin.BackColor = System.Drawing.Color.Transparent;
            this.picChangeWin.BackgroundImage = global::MILELOR.Food.Transfer.Properties.Resources.关闭;
            this.picChangeWin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picChangeWin.Location = new System.Drawing.Point(750, 14);
            this.picChangeWin.Name = "picChangeWin";
            this.picChangeWin.Size = new System.Drawing.Size(38, 33);
            this.picChangeWin.TabIndex = 3;
            this.picChangeWin.TabStop = false;
            this.picChangeWin.Click += new System.EventHandler(this.picChangeWin_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlMain.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlMain.Controls.Add(this.pnlLogin);
            this.pnlMain.Controls.Add(this.tabMain);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 60);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(800, 540);
            this.pnlMain.TabIndex = 4;
            // 
            // pnlLogin
            // 
            this.pnlLogin.BackColor = System.Drawing.Color.White;
            this.pnlLogin.Controls.Add(this.lblsoftId);
            this.pnlLogin.Controls.Add(this.txtsoftId);
            this.pnlLogin.Controls.Add(this.lblBranchNo);
            this.pnlLogin.Controls.Add(this.txtBranchNo);
            this.pnlLogin.Controls.Add(this.lblUser);
            this.pnlLogin.Controls.Add(this.txtUser);
            this.pnlLogin.Controls.Add(this.lblPwd);
            this.pnlLogin.Controls.Add(this.txtPwd);
            this.pnlLogin.Controls.Add(this.labmsg);
            this.pnlLogin.Controls.Add(this.picWait);
            this.pnlLogin.Controls.Add(this.btnLogining);
            this.pnlLogin.Controls.Add(this.btnCancleLogin);
            this.pnlLogin.Controls.Add(this.startMin);
            this.pnlLogin.Controls.Add(this.pnlNum);
            this.pnlLogin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLogin.Location = new System.Drawing.Point(0, 0);
            this.pnlLogin.Name = "pnlLogin";
            this.pnlLogin.Size = new System.Drawing.Size(800, 540);
            this.pnlLogin.TabIndex = 5;
            // 
            // lblsoftId
            // 
            this.lblsoftId.AutoSize = true;
            this.lblsoftId.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblsoftId.ForeColor = System.Drawing.Color.Black;
            this.lblsoftId.Location = new System.Drawing.Point(160, 64);
            this.lblsoftId.Name = "lblsoftId";
            this.lblsoftId.Size = new System.Drawing.Size(90, 20);
            this.lblsoftId.TabIndex = 6;
            this.lblsoftId.Text = "企业ID";
            // 
            // txtsoftId
            // 
            this.txtsoftId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtsoftId.EnterToTab = false;
            this.txtsoftId.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtsoftId.ForeColor = System.Drawing.Color.Black;
            this.txtsoftId.Location = new System.Drawing.Point(260, 60);
            this.txtsoftId.Name = "txtsoftId";
            this.txtsoftId.Size = new System.Drawing.Size(220, 26);
            this.txtsoftId.StrDescription = "企业ID";
            this.txtsoftId.TabIndex = 7;
            this.txtsoftId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtsoftId_KeyDown);
            // 
            // lblBranchNo
            // 
            this.lblBranchNo.AutoSize = true;
            this.lblBranchNo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBranchNo.ForeColor = System.Drawing.Color.Black;
            this.lblBranchNo.Location = new System.Drawing.Point(160, 104);
            this.lblBranchNo.Name = "lblBranchNo";
            this.lblBranchNo.Size = new System.Drawing.Size(90, 20);
            this.lblBranchNo.TabIndex = 8;
            this.lblBranchNo.Text = "机构编号";
            // 
            // txtBranchNo
            // 
            this.txtBranchNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBranchNo.EnterToTab = false;
            this.txtBranchNo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBranchNo.ForeColor = System.Drawing.Color.Black;
            this.txtBranchNo.Location = new System.Drawing.Point(260, 100);
            this.txtBranchNo.Name = "txtBranchNo";
            this.txtBranchNo.Size = new System.Drawing.Size(220, 26);
            this.txtBranchNo.StrDescription = "机构编号";
            this.txtBranchNo.TabIndex = 9;
            this.txtBranchNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBranchNo_KeyDown);
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUser.ForeColor = System.Drawing.Color.Black;
            this.lblUser.Location = new System.Drawing.Point(160, 144);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(90, 20);
            this.lblUser.TabIndex = 10;
            this.lblUser.Text = "用户名";
            // 
            // txtUser
            // 
            this.txtUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUser.EnterToTab = false;
            this.txtUser.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtUser.ForeColor = System.Drawing.Color.Black;
            this.txtUser.Location = new System.Drawing.Point(260, 140);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(220, 26);
            this.txtUser.StrDescription = "用户名";
            this.txtUser.TabIndex = 11;
            this.txtUser.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUser_KeyDown);
            // 
            // lblPwd
            // 
            this.lblPwd.AutoSize = true;
            this.lblPwd.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPwd.ForeColor = System.Drawing.Color.Black;
            this.lblPwd.Location = new System.Drawing.Point(160, 184);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Size = new System.Drawing.Size(90, 20);
            this.lblPwd.TabIndex = 12;
            this.lblPwd.Text = "密码";
            // 
            // txtPwd
            // 
            this.txtPwd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPwd.EnterToTab = false;
            this.txtPwd.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPwd.ForeColor = System.Drawing.Color.Black;
            this.txtPwd.Location = new System.Drawing.Point(260, 180);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Size = new System.Drawing.Size(220, 26);
            this.txtPwd.StrDescription = "密码";
            this.txtPwd.TabIndex = 13;
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPwd_KeyDown);
            // 
            // labmsg
            // 
            this.labmsg.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labmsg.ForeColor = System.Drawing.Color.Red;
            this.labmsg.Location = new System.Drawing.Point(260, 215);
            this.labmsg.Name = "labmsg";
            this.labmsg.Size = new System.Drawing.Size(260, 22);
            this.labmsg.TabIndex = 14;
            // 
            // picWait
            // 
            this.picWait.Location = new System.Drawing.Point(490, 180);
            this.picWait.Name = "picWait";
            this.picWait.Size = new System.Drawing.Size(26, 26);
            this.picWait.TabIndex = 15;
            this.picWait.TabStop = false;
            this.picWait.Visible = false;
            // 
            // btnLogining
            // 
            this.btnLogining.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnLogining.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLogining.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnLogining.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnLogining.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnLogining.ButtonText = "登 录";
            this.btnLogining.buttonValue = null;
            this.btnLogining.CornerRadius = 8;
            this.btnLogining.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnLogining.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnLogining.Grp = 2;
            this.btnLogining.Location = new System.Drawing.Point(260, 245);
            this.btnLogining.Name = "btnLogining";
            this.btnLogining.Size = new System.Drawing.Size(100, 40);
            this.btnLogining.TabIndex = 16;
            this.btnLogining.TabStop = false;
            this.btnLogining.Text = "登 录";
            this.btnLogining.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLogining.UseVisualStyleBackColor = true;
            this.btnLogining.Click += new System.EventHandler(this.btnLogining_Click);
            // 
            // btnCancleLogin
            // 
            this.btnCancleLogin.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnCancleLogin.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancleLogin.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnCancleLogin.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnCancleLogin.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnCancleLogin.ButtonText = "取 消";
            this.btnCancleLogin.buttonValue = null;
            this.btnCancleLogin.CornerRadius = 8;
            this.btnCancleLogin.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancleLogin.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnCancleLogin.Grp = 2;
            this.btnCancleLogin.Location = new System.Drawing.Point(380, 245);
            this.btnCancleLogin.Name = "btnCancleLogin";
            this.btnCancleLogin.Size = new System.Drawing.Size(100, 40);
            this.btnCancleLogin.TabIndex = 17;
            this.btnCancleLogin.TabStop = false;
            this.btnCancleLogin.Text = "取 消";
            this.btnCancleLogin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancleLogin.UseVisualStyleBackColor = true;
            this.btnCancleLogin.Click += new System.EventHandler(this.btnCancleLogin_Click);
            // 
            // startMin
            // 
            this.startMin.AutoSize = true;
            this.startMin.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.startMin.Location = new System.Drawing.Point(260, 300);
            this.startMin.Name = "startMin";
            this.startMin.Size = new System.Drawing.Size(120, 24);
            this.startMin.TabIndex = 18;
            this.startMin.Text = "启动时最小化";
            this.startMin.UseVisualStyleBackColor = true;
            this.startMin.Click += new System.EventHandler(this.startMin_Click);
            // 
            // pnlNum
            // 
            this.pnlNum.Controls.Add(this.btnNum1);
            this.pnlNum.Controls.Add(this.btnNum2);
            this.pnlNum.Controls.Add(this.btnNum3);
            this.pnlNum.Controls.Add(this.btnNum4);
            this.pnlNum.Controls.Add(this.btnNum5);
            this.pnlNum.Controls.Add(this.btnNum6);
            this.pnlNum.Controls.Add(this.btnNum7);
            this.pnlNum.Controls.Add(this.btnNum8);
            this.pnlNum.Controls.Add(this.btnNum9);
            this.pnlNum.Controls.Add(this.btnNum0);
            this.pnlNum.Controls.Add(this.btnNumDel);
            this.pnlNum.Controls.Add(this.btnNumCancel);
            this.pnlNum.Location = new System.Drawing.Point(540, 60);
            this.pnlNum.Name = "pnlNum";
            this.pnlNum.Size = new System.Drawing.Size(180, 240);
            this.pnlNum.TabIndex = 19;
            // 
            // btnNum1
            // 
            this.btnNum1.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnNum1.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNum1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnNum1.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnNum1.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnNum1.ButtonText = "1";
            this.btnNum1.buttonValue = null;
            this.btnNum1.CornerRadius = 8;
            this.btnNum1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNum1.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnNum1.Grp = 2;
            this.btnNum1.Location = new System.Drawing.Point(0, 0);
            this.btnNum1.Name = "btnNum1";
            this.btnNum1.Size = new System.Drawing.Size(55, 55);
            this.btnNum1.Tag = "1";
            this.btnNum1.TabIndex = 20;
            this.btnNum1.TabStop = false;
            this.btnNum1.Text = "1";
            this.btnNum1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNum1.UseVisualStyleBackColor = true;
            // 
            // btnNum2
            // 
            this.btnNum2.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnNum2.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNum2.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnNum2.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnNum2.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnNum2.ButtonText = "2";
            this.btnNum2.buttonValue = null;
            this.btnNum2.CornerRadius = 8;
            this.btnNum2.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNum2.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnNum2.Grp = 2;
            this.btnNum2.Location = new System.Drawing.Point(60, 0);
            this.btnNum2.Name = "btnNum2";
            this.btnNum2.Size = new System.Drawing.Size(55, 55);
            this.btnNum2.Tag = "2";
            this.btnNum2.TabIndex = 21;
            this.btnNum2.TabStop = false;
            this.btnNum2.Text = "2";
            this.btnNum2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNum2.UseVisualStyleBackColor = true;
            // 
            // btnNum3
            // 
            this.btnNum3.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnNum3.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNum3.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnNum3.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnNum3.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnNum3.ButtonText = "3";
            this.btnNum3.buttonValue = null;
            this.btnNum3.CornerRadius = 8;
            this.btnNum3.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNum3.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnNum3.Grp = 2;
            this.btnNum3.Location = new System.Drawing.Point(120, 0);
            this.btnNum3.Name = "btnNum3";
            this.btnNum3.Size = new System.Drawing.Size(55, 55);
            this.btnNum3.Tag = "3";
            this.btnNum3.TabIndex = 22;
            this.btnNum3.TabStop = false;
            this.btnNum3.Text = "3";
            this.btnNum3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNum3.UseVisualStyleBackColor = true;
            // 
            // btnNum4
            // 
            this.btnNum4.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnNum4.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNum4.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnNum4.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnNum4.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnNum4.ButtonText = "4";
            this.btnNum4.buttonValue = null;
            this.btnNum4.CornerRadius = 8;
            this.btnNum4.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNum4.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnNum4.Grp = 2;
            this.btnNum4.Location = new System.Drawing.Point(0, 60);
            this.btnNum4.Name = "btnNum4";
            this.btnNum4.Size = new System.Drawing.Size(55, 55);
            this.btnNum4.Tag = "4";
            this.btnNum4.TabIndex = 23;
            this.btnNum4.TabStop = false;
            this.btnNum4.Text = "4";
            this.btnNum4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNum4.UseVisualStyleBackColor = true;
            // 
            // btnNum5
            // 
            this.btnNum5.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnNum5.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNum5.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnNum5.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnNum5.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnNum5.ButtonText = "5";
            this.btnNum5.buttonValue = null;
            this.btnNum5.CornerRadius = 8;
            this.btnNum5.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNum5.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnNum5.Grp = 2;
            this.btnNum5.Location = new System.Drawing.Point(60, 60);
            this.btnNum5.Name = "btnNum5";
            this.btnNum5.Size = new System.Drawing.Size(55, 55);
            this.btnNum5.Tag = "5";
            this.btnNum5.TabIndex = 24;
            this.btnNum5.TabStop = false;
            this.btnNum5.Text = "5";
            this.btnNum5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNum5.UseVisualStyleBackColor = true;
            // 
            // btnNum6
            // 
            this.btnNum6.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnNum6.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNum6.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnNum6.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnNum6.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnNum6.ButtonText = "6";
            this.btnNum6.buttonValue = null;
            this.btnNum6.CornerRadius = 8;
            this.btnNum6.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNum6.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnNum6.Grp = 2;
            this.btnNum6.Location = new System.Drawing.Point(120, 60);
            this.btnNum6.Name = "btnNum6";
            this.btnNum6.Size = new System.Drawing.Size(55, 55);
            this.btnNum6.Tag = "6";
            this.btnNum6.TabIndex = 25;
            this.btnNum6.TabStop = false;
            this.btnNum6.Text = "6";
            this.btnNum6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNum6.UseVisualStyleBackColor = true;
            // 
            // btnNum7
            // 
            this.btnNum7.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnNum7.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNum7.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnNum7.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnNum7.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnNum7.ButtonText = "7";
            this.btnNum7.buttonValue = null;
            this.btnNum7.CornerRadius = 8;
            this.btnNum7.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNum7.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnNum7.Grp = 2;
            this.btnNum7.Location = new System.Drawing.Point(0, 120);
            this.btnNum7.Name = "btnNum7";
            this.btnNum7.Size = new System.Drawing.Size(55, 55);
            this.btnNum7.Tag = "7";
            this.btnNum7.TabIndex = 26;
            this.btnNum7.TabStop = false;
            this.btnNum7.Text = "7";
            this.btnNum7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNum7.UseVisualStyleBackColor = true;
            // 
            // btnNum8
            // 
            this.btnNum8.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnNum8.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNum8.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnNum8.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnNum8.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnNum8.ButtonText = "8";
            this.btnNum8.buttonValue = null;
            this.btnNum8.CornerRadius = 8;
            this.btnNum8.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNum8.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnNum8.Grp = 2;
            this.btnNum8.Location = new System.Drawing.Point(60, 120);
            this.btnNum8.Name = "btnNum8";
            this.btnNum8.Size = new System.Drawing.Size(55, 55);
            this.btnNum8.Tag = "8";
            this.btnNum8.TabIndex = 27;
            this.btnNum8.TabStop = false;
            this.btnNum8.Text = "8";
            this.btnNum8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNum8.UseVisualStyleBackColor = true;
            // 
            // btnNum9
            // 
            this.btnNum9.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnNum9.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNum9.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnNum9.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnNum9.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnNum9.ButtonText = "9";
            this.btnNum9.buttonValue = null;
            this.btnNum9.CornerRadius = 8;
            this.btnNum9.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNum9.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnNum9.Grp = 2;
            this.btnNum9.Location = new System.Drawing.Point(120, 120);
            this.btnNum9.Name = "btnNum9";
            this.btnNum9.Size = new System.Drawing.Size(55, 55);
            this.btnNum9.Tag = "9";
            this.btnNum9.TabIndex = 28;
            this.btnNum9.TabStop = false;
            this.btnNum9.Text = "9";
            this.btnNum9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNum9.UseVisualStyleBackColor = true;
            // 
            // btnNum0
            // 
            this.btnNum0.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnNum0.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNum0.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnNum0.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnNum0.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnNum0.ButtonText = "0";
            this.btnNum0.buttonValue = null;
            this.btnNum0.CornerRadius = 8;
            this.btnNum0.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNum0.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnNum0.Grp = 2;
            this.btnNum0.Location = new System.Drawing.Point(0, 180);
            this.btnNum0.Name = "btnNum0";
            this.btnNum0.Size = new System.Drawing.Size(55, 55);
            this.btnNum0.Tag = "0";
            this.btnNum0.TabIndex = 29;
            this.btnNum0.TabStop = false;
            this.btnNum0.Text = "0";
            this.btnNum0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNum0.UseVisualStyleBackColor = true;
            // 
            // btnNumDel
            // 
            this.btnNumDel.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnNumDel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNumDel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnNumDel.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnNumDel.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnNumDel.ButtonText = "删除";
            this.btnNumDel.buttonValue = null;
            this.btnNumDel.CornerRadius = 8;
            this.btnNumDel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNumDel.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnNumDel.Grp = 2;
            this.btnNumDel.Location = new System.Drawing.Point(60, 180);
            this.btnNumDel.Name = "btnNumDel";
            this.btnNumDel.Size = new System.Drawing.Size(55, 55);
            this.btnNumDel.Tag = "del";
            this.btnNumDel.TabIndex = 30;
            this.btnNumDel.TabStop = false;
            this.btnNumDel.Text = "删除";
            this.btnNumDel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNumDel.UseVisualStyleBackColor = true;
            // 
            // btnNumCancel
            // 
            this.btnNumCancel.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnNumCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNumCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnNumCancel.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnNumCancel.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnNumCancel.ButtonText = "取消";
            this.btnNumCancel.buttonValue = null;
            this.btnNumCancel.CornerRadius = 8;
            this.btnNumCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNumCancel.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnNumCancel.Grp = 2;
            this.btnNumCancel.Location = new System.Drawing.Point(120, 180);
            this.btnNumCancel.Name = "btnNumCancel";
            this.btnNumCancel.Size = new System.Drawing.Size(55, 55);
            this.btnNumCancel.Tag = "cancel";
            this.btnNumCancel.TabIndex = 31;
            this.btnNumCancel.TabStop = false;
            this.btnNumCancel.Text = "取消";
            this.btnNumCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNumCancel.UseVisualStyleBackColor = true;
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabTransfer);
            this.tabMain.Controls.Add(this.tabDB);
            this.tabMain.Controls.Add(this.tabWeb);
            this.tabMain.Controls.Add(this.tabWin);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(800, 540);
            this.tabMain.TabIndex = 32;
            // 
            // tabTransfer
            // 
            this.tabTransfer.BackColor = System.Drawing.Color.White;
            this.tabTransfer.Controls.Add(this.pnlStart);
            this.tabTransfer.Controls.Add(this.pnlStop);
            this.tabTransfer.Controls.Add(this.pnlManualOper);
            this.tabTransfer.Controls.Add(this.lblTime);
            this.tabTransfer.Controls.Add(this.upTime);
            this.tabTransfer.Controls.Add(this.lbxSoftid);
            this.tabTransfer.Controls.Add(this.lbxBranchNo);
            this.tabTransfer.Controls.Add(this.lbxBranchName);
            this.tabTransfer.Controls.Add(this.rtxtLog);
            this.tabTransfer.Location = new System.Drawing.Point(4, 29);
            this.tabTransfer.Name = "tabTransfer";
            this.tabTransfer.Padding = new System.Windows.Forms.Padding(3);
            this.tabTransfer.Size = new System.Drawing.Size(792, 507);
            this.tabTransfer.TabIndex = 33;
            this.tabTransfer.Text = "数据同步";
            // 
            // tabDB
            // 
            this.tabDB.BackColor = System.Drawing.Color.White;
            this.tabDB.Controls.Add(this.lblDBIP);
            this.tabDB.Controls.Add(this.cmbDBIP);
            this.tabDB.Controls.Add(this.lblDBPort);
            this.tabDB.Controls.Add(this.upDBPort);
            this.tabDB.Controls.Add(this.lblDBName);
            this.tabDB.Controls.Add(this.txtDBName);
            this.tabDB.Controls.Add(this.lblDBUser);
            this.tabDB.Controls.Add(this.txtDBUser);
            this.tabDB.Controls.Add(this.lblDBPwd);
            this.tabDB.Controls.Add(this.txtDBPwd);
            this.tabDB.Controls.Add(this.lblVersion);
            this.tabDB.Controls.Add(this.lblDBVersion);
            this.tabDB.Controls.Add(this.labelDBPath);
            this.tabDB.Controls.Add(this.labDBPath);
            this.tabDB.Controls.Add(this.picDBWait);
            this.tabDB.Controls.Add(this.lblDBInfo);
            this.tabDB.Controls.Add(this.label3);
            this.tabDB.Controls.Add(this.pwatch);
            this.tabDB.Controls.Add(this.btnBackupDB);
            this.tabDB.Controls.Add(this.btnRecoverDB);
            this.tabDB.Controls.Add(this.btnSwitchDB);
            this.tabDB.Controls.Add(this.btnClear);
            this.tabDB.Controls.Add(this.btnUpdate);
            this.tabDB.Location = new System.Drawing.Point(4, 29);
            this.tabDB.Name = "tabDB";
            this.tabDB.Padding = new System.Windows.Forms.Padding(3);
            this.tabDB.Size = new System.Drawing.Size(792, 507);
            this.tabDB.TabIndex = 34;
            this.tabDB.Text = "数据库";
            // 
            // tabWeb
            // 
            this.tabWeb.BackColor = System.Drawing.Color.White;
            this.tabWeb.Controls.Add(this.lblServer);
            this.tabWeb.Controls.Add(this.cmbServer);
            this.tabWeb.Controls.Add(this.btnStart);
            this.tabWeb.Controls.Add(this.btnStop);
            this.tabWeb.Controls.Add(this.lblWebIP);
            this.tabWeb.Controls.Add(this.txtWebIP);
            this.tabWeb.Controls.Add(this.btnTest);
            this.tabWeb.Location = new System.Drawing.Point(4, 29);
            this.tabWeb.Name = "tabWeb";
            this.tabWeb.Padding = new System.Windows.Forms.Padding(3);
            this.tabWeb.Size = new System.Drawing.Size(792, 507);
            this.tabWeb.TabIndex = 35;
            this.tabWeb.Text = "网站服务";
            // 
            // tabWin
            // 
            this.tabWin.BackColor = System.Drawing.Color.White;
            this.tabWin.Controls.Add(this.lblStateWin);
            this.tabWin.Controls.Add(this.btnStartWin);
            this.tabWin.Controls.Add(this.btnStopWin);
            this.tabWin.Controls.Add(this.lblWinIP);
            this.tabWin.Controls.Add(this.cmbWinIP);
            this.tabWin.Controls.Add(this.lblWinPort);
            this.tabWin.Controls.Add(this.upWinPort);
            this.tabWin.Controls.Add(this.lblIOSPort);
            this.tabWin.Controls.Add(this.upIOSPort);
            this.tabWin.Controls.Add(this.btnSave);
            this.tabWin.Controls.Add(this.lblWebIPWin);
            this.tabWin.Controls.Add(this.txtWebIPWin);
            this.tabWin.Controls.Add(this.btnTestWin);
            this.tabWin.Controls.Add(this.btnViewWebWin);
            this.tabWin.Controls.Add(this.lblWebIPIOS);
            this.tabWin.Controls.Add(this.txtWebIPIOS);
            this.tabWin.Controls.Add(this.btnTestIOS);
            this.tabWin.Controls.Add(this.buttonEx4);
            this.tabWin.Controls.Add(this.rtxShowMsg);
            this.tabWin.Location = new System.Drawing.Point(4, 29);
            this.tabWin.Name = "tabWin";
            this.tabWin.Padding = new System.Windows.Forms.Padding(3);
            this.tabWin.Size = new System.Drawing.Size(792, 507);
            this.tabWin.TabIndex = 36;
            this.tabWin.Text = "门店餐饮服务";
            // 
            // pnlStart
            // 
            this.pnlStart.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlStart.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlStart.Controls.Add(this.lblStart);
            this.pnlStart.Controls.Add(this.picStart);
            this.pnlStart.Location = new System.Drawing.Point(20, 10);
            this.pnlStart.Name = "pnlStart";
            this.pnlStart.Size = new System.Drawing.Size(90, 80);
            this.pnlStart.TabIndex = 37;
            this.pnlStart.Click += new System.EventHandler(this.pnlStart_Click);
            this.pnlStart.MouseEnter += new System.EventHandler(this.pnlStart_MouseEnter);
            this.pnlStart.MouseLeave += new System.EventHandler(this.pnlStart_MouseLeave);
            // 
            // lblStart
            // 
            this.lblStart.AutoSize = true;
            this.lblStart.BackColor = System.Drawing.Color.Transparent;
            this.lblStart.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblStart.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblStart.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStart.ForeColor = System.Drawing.Color.FromArgb(63, 63, 63);
            this.lblStart.Location = new System.Drawing.Point(8, 54);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(74, 21);
            this.lblStart.TabIndex = 38;
            this.lblStart.Text = "开始同步";
            this.lblStart.Click += new System.EventHandler(this.pnlStart_Click);
            this.lblStart.MouseEnter += new System.EventHandler(this.pnlStart_MouseEnter);
            this.lblStart.MouseLeave += new System.EventHandler(this.pnlStart_MouseLeave);
            // 
            // picStart
            // 
            this.picStart.BackgroundImage = global::MILELOR.Food.Transfer.Properties.Resources.开始;
            this.picStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picStart.Location = new System.Drawing.Point(24, 5);
            this.picStart.Name = "picStart";
            this.picStart.Size = new System.Drawing.Size(43, 43);
            this.picStart.TabIndex = 39;
            this.picStart.TabStop = false;
            this.picStart.Click += new System.EventHandler(this.pnlStart_Click);
            this.picStart.MouseEnter += new System.EventHandler(this.pnlStart_MouseEnter);
            this.picStart.MouseLeave += new System.EventHandler(this.pnlStart_MouseLeave);
            // 
            // pnlStop
            // 
            this.pnlStop.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlStop.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlStop.Controls.Add(this.lblStop);
            this.pnlStop.Controls.Add(this.picStop);
            this.pnlStop.Location = new System.Drawing.Point(130, 10);
            this.pnlStop.Name = "pnlStop";
            this.pnlStop.Size = new System.Drawing.Size(90, 80);
            this.pnlStop.TabIndex = 40;
            this.pnlStop.Click += new System.EventHandler(this.pnlStop_Click);
            this.pnlStop.MouseEnter += new System.EventHandler(this.pnlStop_MouseEnter);
            this.pnlStop.MouseLeave += new System.EventHandler(this.pnlStop_MouseLeave);
            // 
            // lblStop
            // 
            this.lblStop.AutoSize = true;
            this.lblStop.BackColor = System.Drawing.Color.Transparent;
            this.lblStop.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblStop.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblStop.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStop.ForeColor = System.Drawing.Color.FromArgb(63, 63, 63);
            this.lblStop.Location = new System.Drawing.Point(8, 54);
            this.lblStop.Name = "lblStop";
            this.lblStop.Size = new System.Drawing.Size(74, 21);
            this.lblStop.TabIndex = 41;
            this.lblStop.Text = "停止同步";
            this.lblStop.Click += new System.EventHandler(this.pnlStop_Click);
            this.lblStop.MouseEnter += new System.EventHandler(this.pnlStop_MouseEnter);
            this.lblStop.MouseLeave += new System.EventHandler(this.pnlStop_MouseLeave);
            // 
            // picStop
            // 
            this.picStop.BackgroundImage = global::MILELOR.Food.Transfer.Properties.Resources.停止灰色;
            this.picStop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picStop.Location = new System.Drawing.Point(24, 5);
            this.picStop.Name = "picStop";
            this.picStop.Size = new System.Drawing.Size(43, 43);
            this.picStop.TabIndex = 42;
            this.picStop.TabStop = false;
            this.picStop.Click += new System.EventHandler(this.pnlStop_Click);
            this.picStop.MouseEnter += new System.EventHandler(this.pnlStop_MouseEnter);
            this.picStop.MouseLeave += new System.EventHandler(this.pnlStop_MouseLeave);
            // 
            // pnlManualOper
            // 
            this.pnlManualOper.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlManualOper.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlManualOper.Controls.Add(this.lblManualOper);
            this.pnlManualOper.Controls.Add(this.picManualOper);
            this.pnlManualOper.Location = new System.Drawing.Point(240, 10);
            this.pnlManualOper.Name = "pnlManualOper";
            this.pnlManualOper.Size = new System.Drawing.Size(90, 80);
            this.pnlManualOper.TabIndex = 43;
            this.pnlManualOper.Click += new System.EventHandler(this.btnManual_Click);
            this.pnlManualOper.MouseEnter += new System.EventHandler(this.pnlManualOper_MouseEnter);
            this.pnlManualOper.MouseLeave += new System.EventHandler(this.pnlManualOper_MouseLeave);
            // 
            // lblManualOper
            // 
            this.lblManualOper.AutoSize = true;
            this.lblManualOper.BackColor = System.Drawing.Color.Transparent;
            this.lblManualOper.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblManualOper.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblManualOper.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblManualOper.ForeColor = System.Drawing.Color.FromArgb(63, 63, 63);
            this.lblManualOper.Location = new System.Drawing.Point(8, 54);
            this.lblManualOper.Name = "lblManualOper";
            this.lblManualOper.Size = new System.Drawing.Size(74, 21);
            this.lblManualOper.TabIndex = 44;
            this.lblManualOper.Text = "手动同步";
            this.lblManualOper.Click += new System.EventHandler(this.btnManual_Click);
            this.lblManualOper.MouseEnter += new System.EventHandler(this.pnlManualOper_MouseEnter);
            this.lblManualOper.MouseLeave += new System.EventHandler(this.pnlManualOper_MouseLeave);
            // 
            // picManualOper
            // 
            this.picManualOper.BackgroundImage = global::MILELOR.Food.Transfer.Properties.Resources.手动同步;
            this.picManualOper.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picManualOper.Location = new System.Drawing.Point(24, 5);
            this.picManualOper.Name = "picManualOper";
            this.picManualOper.Size = new System.Drawing.Size(43, 43);
            this.picManualOper.TabIndex = 45;
            this.picManualOper.TabStop = false;
            this.picManualOper.Click += new System.EventHandler(this.btnManual_Click);
            this.picManualOper.MouseEnter += new System.EventHandler(this.pnlManualOper_MouseEnter);
            this.picManualOper.MouseLeave += new System.EventHandler(this.pnlManualOper_MouseLeave);
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTime.ForeColor = System.Drawing.Color.Black;
            this.lblTime.Location = new System.Drawing.Point(360, 40);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(150, 20);
            this.lblTime.TabIndex = 46;
            this.lblTime.Text = "同步时间间隔(分钟)";
            // 
            // upTime
            // 
            this.upTime.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.upTime.Location = new System.Drawing.Point(520, 37);
            this.upTime.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.upTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upTime.Name = "upTime";
            this.upTime.Size = new System.Drawing.Size(80, 26);
            this.upTime.TabIndex = 47;
            this.upTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.upTime.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // lbxSoftid
            // 
            this.lbxSoftid.AutoSize = true;
            this.lbxSoftid.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbxSoftid.ForeColor = System.Drawing.Color.Black;
            this.lbxSoftid.Location = new System.Drawing.Point(20, 100);
            this.lbxSoftid.Name = "lbxSoftid";
            this.lbxSoftid.Size = new System.Drawing.Size(200, 20);
            this.lbxSoftid.TabIndex = 48;
            this.lbxSoftid.Text = "企业ID   ：";
            // 
            // lbxBranchNo
            // 
            this.lbxBranchNo.AutoSize = true;
            this.lbxBranchNo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbxBranchNo.ForeColor = System.Drawing.Color.Black;
            this.lbxBranchNo.Location = new System.Drawing.Point(240, 100);
            this.lbxBranchNo.Name = "lbxBranchNo";
            this.lbxBranchNo.Size = new System.Drawing.Size(200, 20);
            this.lbxBranchNo.TabIndex = 49;
            this.lbxBranchNo.Text = "机构编号：";
            // 
            // lbxBranchName
            // 
            this.lbxBranchName.AutoSize = true;
            this.lbxBranchName.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbxBranchName.ForeColor = System.Drawing.Color.Black;
            this.lbxBranchName.Location = new System.Drawing.Point(460, 100);
            this.lbxBranchName.Name = "lbxBranchName";
            this.lbxBranchName.Size = new System.Drawing.Size(300, 20);
            this.lbxBranchName.TabIndex = 50;
            this.lbxBranchName.Text = "机构名称：";
            // 
            // rtxtLog
            // 
            this.rtxtLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtxtLog.BackColor = System.Drawing.Color.White;
            this.rtxtLog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtxtLog.ContextMenuStrip = this.contextMenuStripEx1;
            this.rtxtLog.Location = new System.Drawing.Point(6, 130);
            this.rtxtLog.Name = "rtxtLog";
            this.rtxtLog.ReadOnly = true;
            this.rtxtLog.Size = new System.Drawing.Size(780, 370);
            this.rtxtLog.TabIndex = 51;
            this.rtxtLog.Text = "";
            // 
            // lblDBIP
            // 
            this.lblDBIP.AutoSize = true;
            this.lblDBIP.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDBIP.ForeColor = System.Drawing.Color.Black;
            this.lblDBIP.Location = new System.Drawing.Point(20, 24);
            this.lblDBIP.Name = "lblDBIP";
            this.lblDBIP.Size = new System.Drawing.Size(90, 20);
            this.lblDBIP.TabIndex = 52;
            this.lblDBIP.Text = "数据库地址";
            // 
            // cmbDBIP
            // 
            this.cmbDBIP.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbDBIP.FormattingEnabled = true;
            this.cmbDBIP.Items.AddRange(new object[] {
            "127.0.0.1"});
            this.cmbDBIP.Location = new System.Drawing.Point(120, 20);
            this.cmbDBIP.Name = "cmbDBIP";
            this.cmbDBIP.Size = new System.Drawing.Size(220, 27);
            this.cmbDBIP.TabIndex = 53;
            this.cmbDBIP.Text = "127.0.0.1";
            // 
            // lblDBPort
            // 
            this.lblDBPort.AutoSize = true;
            this.lblDBPort.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDBPort.ForeColor = System.Drawing.Color.Black;
            this.lblDBPort.Location = new System.Drawing.Point(20, 64);
            this.lblDBPort.Name = "lblDBPort";
            this.lblDBPort.Size = new System.Drawing.Size(90, 20);
            this.lblDBPort.TabIndex = 54;
            this.lblDBPort.Text = "端口";
            // 
            // upDBPort
            // 
            this.upDBPort.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.upDBPort.Location = new System.Drawing.Point(120, 60);
            this.upDBPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.upDBPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upDBPort.Name = "upDBPort";
            this.upDBPort.Size = new System.Drawing.Size(100, 26);
            this.upDBPort.TabIndex = 55;
            this.upDBPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.upDBPort.Value = new decimal(new int[] {
            3326,
            0,
            0,
            0});
            // 
            // lblDBName
            // 
            this.lblDBName.AutoSize = true;
            this.lblDBName.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDBName.ForeColor = System.Drawing.Color.Black;
            this.lblDBName.Location = new System.Drawing.Point(20, 104);
            this.lblDBName.Name = "lblDBName";
            this.lblDBName.Size = new System.Drawing.Size(90, 20);
            this.lblDBName.TabIndex = 56;
            this.lblDBName.Text = "帐套名称";
            // 
            // txtDBName
            // 
            this.txtDBName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDBName.EnterToTab = false;
            this.txtDBName.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDBName.ForeColor = System.Drawing.Color.Black;
            this.txtDBName.Location = new System.Drawing.Point(120, 100);
            this.txtDBName.Name = "txtDBName";
            this.txtDBName.Size = new System.Drawing.Size(220, 26);
            this.txtDBName.StrDescription = "帐套名称";
            this.txtDBName.TabIndex = 57;
            // 
            // lblDBUser
            // 
            this.lblDBUser.AutoSize = true;
            this.lblDBUser.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDBUser.ForeColor = System.Drawing.Color.Black;
            this.lblDBUser.Location = new System.Drawing.Point(20, 144);
            this.lblDBUser.Name = "lblDBUser";
            this.lblDBUser.Size = new System.Drawing.Size(90, 20);
            this.lblDBUser.TabIndex = 58;
            this.lblDBUser.Text = "用户名";
            // 
            // txtDBUser
            // 
            this.txtDBUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDBUser.EnterToTab = false;
            this.txtDBUser.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDBUser.ForeColor = System.Drawing.Color.Black;
            this.txtDBUser.Location = new System.Drawing.Point(120, 140);
            this.txtDBUser.Name = "txtDBUser";
            this.txtDBUser.Size = new System.Drawing.Size(220, 26);
            this.txtDBUser.StrDescription = "用户名";
            this.txtDBUser.TabIndex = 59;
            // 
            // lblDBPwd
            // 
            this.lblDBPwd.AutoSize = true;
            this.lblDBPwd.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDBPwd.ForeColor = System.Drawing.Color.Black;
            this.lblDBPwd.Location = new System.Drawing.Point(20, 184);
            this.lblDBPwd.Name = "lblDBPwd";
            this.lblDBPwd.Size = new System.Drawing.Size(90, 20);
            this.lblDBPwd.TabIndex = 60;
            this.lblDBPwd.Text = "密码";
            // 
            // txtDBPwd
            // 
            this.txtDBPwd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDBPwd.EnterToTab = false;
            this.txtDBPwd.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDBPwd.ForeColor = System.Drawing.Color.Black;
            this.txtDBPwd.Location = new System.Drawing.Point(120, 180);
            this.txtDBPwd.Name = "txtDBPwd";
            this.txtDBPwd.Size = new System.Drawing.Size(220, 26);
            this.txtDBPwd.StrDescription = "密码";
            this.txtDBPwd.TabIndex = 61;
            this.txtDBPwd.PasswordChar = '*';
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVersion.ForeColor = System.Drawing.Color.Black;
            this.lblVersion.Location = new System.Drawing.Point(20, 224);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(90, 20);
            this.lblVersion.TabIndex = 62;
            this.lblVersion.Text = "数据库版本";
            // 
            // lblDBVersion
            // 
            this.lblDBVersion.AutoSize = true;
            this.lblDBVersion.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDBVersion.ForeColor = System.Drawing.Color.Black;
            this.lblDBVersion.Location = new System.Drawing.Point(120, 224);
            this.lblDBVersion.Name = "lblDBVersion";
            this.lblDBVersion.Size = new System.Drawing.Size(200, 20);
            this.lblDBVersion.TabIndex = 63;
            this.lblDBVersion.Text = "";
            // 
            // labelDBPath
            // 
            this.labelDBPath.AutoSize = true;
            this.labelDBPath.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelDBPath.ForeColor = System.Drawing.Color.Black;
            this.labelDBPath.Location = new System.Drawing.Point(20, 264);
            this.labelDBPath.Name = "labelDBPath";
            this.labelDBPath.Size = new System.Drawing.Size(90, 20);
            this.labelDBPath.TabIndex = 64;
            this.labelDBPath.Text = "数据路径";
            this.labelDBPath.Visible = false;
            // 
            // labDBPath
            // 
            this.labDBPath.AutoSize = true;
            this.labDBPath.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labDBPath.ForeColor = System.Drawing.Color.Black;
            this.labDBPath.Location = new System.Drawing.Point(120, 264);
            this.labDBPath.Name = "labDBPath";
            this.labDBPath.Size = new System.Drawing.Size(400, 20);
            this.labDBPath.TabIndex = 65;
            this.labDBPath.Text = "";
            this.labDBPath.DoubleClick += new System.EventHandler(this.labDBPath_DoubleClick);
            // 
            // picDBWait
            // 
            this.picDBWait.Location = new System.Drawing.Point(20, 300);
            this.picDBWait.Name = "picDBWait";
            this.picDBWait.Size = new System.Drawing.Size(26, 26);
            this.picDBWait.TabIndex = 66;
            this.picDBWait.TabStop = false;
            this.picDBWait.Visible = false;
            // 
            // lblDBInfo
            // 
            this.lblDBInfo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDBInfo.ForeColor = System.Drawing.Color.Blue;
            this.lblDBInfo.Location = new System.Drawing.Point(56, 303);
            this.lblDBInfo.Name = "lblDBInfo";
            this.lblDBInfo.Size = new System.Drawing.Size(700, 22);
            this.lblDBInfo.TabIndex = 67;
            this.lblDBInfo.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(20, 344);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 20);
            this.label3.TabIndex = 68;
            this.label3.Text = "SQL监控";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // pwatch
            // 
            this.pwatch.Controls.Add(this.btnWatchSQl);
            this.pwatch.Location = new System.Drawing.Point(120, 338);
            this.pwatch.Name = "pwatch";
            this.pwatch.Size = new System.Drawing.Size(220, 32);
            this.pwatch.TabIndex = 69;
            this.pwatch.Visible = false;
            // 
            // btnWatchSQl
            // 
            this.btnWatchSQl.AutoSize = true;
            this.btnWatchSQl.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnWatchSQl.Location = new System.Drawing.Point(3, 4);
            this.btnWatchSQl.Name = "btnWatchSQl";
            this.btnWatchSQl.Size = new System.Drawing.Size(120, 24);
            this.btnWatchSQl.TabIndex = 70;
            this.btnWatchSQl.Text = "监控SQL语句";
            this.btnWatchSQl.UseVisualStyleBackColor = true;
            this.btnWatchSQl.MouseLeave += new System.EventHandler(this.btnWatchSQl_MouseLeave);
            // 
            // btnBackupDB
            // 
            this.btnBackupDB.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnBackupDB.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBackupDB.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnBackupDB.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnBackupDB.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnBackupDB.ButtonText = "备份帐套";
            this.btnBackupDB.buttonValue = null;
            this.btnBackupDB.CornerRadius = 8;
            this.btnBackupDB.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnBackupDB.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnBackupDB.Grp = 2;
            this.btnBackupDB.Location = new System.Drawing.Point(400, 20);
            this.btnBackupDB.Name = "btnBackupDB";
            this.btnBackupDB.Size = new System.Drawing.Size(120, 40);
            this.btnBackupDB.TabIndex = 71;
            this.btnBackupDB.TabStop = false;
            this.btnBackupDB.Text = "备份帐套";
            this.btnBackupDB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBackupDB.UseVisualStyleBackColor = true;
            this.btnBackupDB.Click += new System.EventHandler(this.btnBackupDB_Click);
            // 
            // btnRecoverDB
            // 
            this.btnRecoverDB.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnRecoverDB.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnRecoverDB.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnRecoverDB.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnRecoverDB.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnRecoverDB.ButtonText = "还原帐套";
            this.btnRecoverDB.buttonValue = null;
            this.btnRecoverDB.CornerRadius = 8;
            this.btnRecoverDB.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnRecoverDB.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnRecoverDB.Grp = 2;
            this.btnRecoverDB.Location = new System.Drawing.Point(540, 20);
            this.btnRecoverDB.Name = "btnRecoverDB";
            this.btnRecoverDB.Size = new System.Drawing.Size(120, 40);
            this.btnRecoverDB.TabIndex = 72;
            this.btnRecoverDB.TabStop = false;
            this.btnRecoverDB.Text = "还原帐套";
            this.btnRecoverDB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRecoverDB.UseVisualStyleBackColor = true;
            this.btnRecoverDB.Click += new System.EventHandler(this.btnRecoverDB_Click);
            // 
            // btnSwitchDB
            // 
            this.btnSwitchDB.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnSwitchDB.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSwitchDB.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnSwitchDB.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnSwitchDB.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnSwitchDB.ButtonText = "切换帐套";
            this.btnSwitchDB.buttonValue = null;
            this.btnSwitchDB.CornerRadius = 8;
            this.btnSwitchDB.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSwitchDB.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnSwitchDB.Grp = 2;
            this.btnSwitchDB.Location = new System.Drawing.Point(400, 80);
            this.btnSwitchDB.Name = "btnSwitchDB";
            this.btnSwitchDB.Size = new System.Drawing.Size(120, 40);
            this.btnSwitchDB.TabIndex = 73;
            this.btnSwitchDB.TabStop = false;
            this.btnSwitchDB.Text = "切换帐套";
            this.btnSwitchDB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSwitchDB.UseVisualStyleBackColor = true;
            this.btnSwitchDB.Click += new System.EventHandler(this.btnSwitchDB_Click);
            // 
            // btnClear
            // 
            this.btnClear.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnClear.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClear.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnClear.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnClear.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnClear.ButtonText = "清除日志";
            this.btnClear.buttonValue = null;
            this.btnClear.CornerRadius = 8;
            this.btnClear.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnClear.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnClear.Grp = 2;
            this.btnClear.Location = new System.Drawing.Point(540, 80);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(120, 40);
            this.btnClear.TabIndex = 74;
            this.btnClear.TabStop = false;
            this.btnClear.Text = "清除日志";
            this.btnClear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnUpdate.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUpdate.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnUpdate.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnUpdate.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnUpdate.ButtonText = "检查升级";
            this.btnUpdate.buttonValue = null;
            this.btnUpdate.CornerRadius = 8;
            this.btnUpdate.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnUpdate.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnUpdate.Grp = 2;
            this.btnUpdate.Location = new System.Drawing.Point(400, 140);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(120, 40);
            this.btnUpdate.TabIndex = 75;
            this.btnUpdate.TabStop = false;
            this.btnUpdate.Text = "检查升级";
            this.btnUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblServer.ForeColor = System.Drawing.Color.Black;
            this.lblServer.Location = new System.Drawing.Point(20, 24);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(90, 20);
            this.lblServer.TabIndex = 76;
            this.lblServer.Text = "网站";
            // 
            // cmbServer
            // 
            this.cmbServer.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbServer.FormattingEnabled = true;
            this.cmbServer.Location = new System.Drawing.Point(120, 20);
            this.cmbServer.Name = "cmbServer";
            this.cmbServer.Size = new System.Drawing.Size(260, 27);
            this.cmbServer.TabIndex = 77;
            this.cmbServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // btnStart
            // 
            this.btnStart.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnStart.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnStart.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnStart.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnStart.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnStart.ButtonText = "启 动";
            this.btnStart.buttonValue = null;
            this.btnStart.CornerRadius = 8;
            this.btnStart.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnStart.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnStart.Grp = 2;
            this.btnStart.Location = new System.Drawing.Point(400, 14);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(100, 40);
            this.btnStart.TabIndex = 78;
            this.btnStart.TabStop = false;
            this.btnStart.Text = "启 动";
            this.btnStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click_1);
            // 
            // btnStop
            // 
            this.btnStop.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnStop.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnStop.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnStop.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnStop.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnStop.ButtonText = "停 止";
            this.btnStop.buttonValue = null;
            this.btnStop.CornerRadius = 8;
            this.btnStop.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnStop.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnStop.Grp = 2;
            this.btnStop.Location = new System.Drawing.Point(520, 14);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(100, 40);
            this.btnStop.TabIndex = 79;
            this.btnStop.TabStop = false;
            this.btnStop.Text = "停 止";
            this.btnStop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click_1);
            // 
            // lblWebIP
            // 
            this.lblWebIP.AutoSize = true;
            this.lblWebIP.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWebIP.ForeColor = System.Drawing.Color.Black;
            this.lblWebIP.Location = new System.Drawing.Point(20, 74);
            this.lblWebIP.Name = "lblWebIP";
            this.lblWebIP.Size = new System.Drawing.Size(90, 20);
            this.lblWebIP.TabIndex = 80;
            this.lblWebIP.Text = "服务地址";
            // 
            // txtWebIP
            // 
            this.txtWebIP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtWebIP.EnterToTab = false;
            this.txtWebIP.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtWebIP.ForeColor = System.Drawing.Color.Black;
            this.txtWebIP.Location = new System.Drawing.Point(120, 70);
            this.txtWebIP.Name = "txtWebIP";
            this.txtWebIP.Size = new System.Drawing.Size(260, 26);
            this.txtWebIP.StrDescription = "服务地址";
            this.txtWebIP.TabIndex = 81;
            this.txtWebIP.Text = "http://127.0.0.1:8077/PosSrv";
            // 
            // btnTest
            // 
            this.btnTest.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnTest.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnTest.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnTest.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnTest.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnTest.ButtonText = "测 试";
            this.btnTest.buttonValue = null;
            this.btnTest.CornerRadius = 8;
            this.btnTest.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnTest.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTest.Grp = 2;
            this.btnTest.Location = new System.Drawing.Point(400, 64);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(100, 40);
            this.btnTest.TabIndex = 82;
            this.btnTest.TabStop = false;
            this.btnTest.Text = "测 试";
            this.btnTest.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // lblStateWin
            // 
            this.lblStateWin.AutoSize = true;
            this.lblStateWin.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStateWin.ForeColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.lblStateWin.Location = new System.Drawing.Point(20, 16);
            this.lblStateWin.Name = "lblStateWin";
            this.lblStateWin.Size = new System.Drawing.Size(120, 21);
            this.lblStateWin.TabIndex = 83;
            this.lblStateWin.Text = "服务状态：无";
            // 
            // btnStartWin
            // 
            this.btnStartWin.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnStartWin.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnStartWin.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnStartWin.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnStartWin.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnStartWin.ButtonText = "启动服务";
            this.btnStartWin.buttonValue = null;
            this.btnStartWin.CornerRadius = 8;
            this.btnStartWin.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnStartWin.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnStartWin.Grp = 2;
            this.btnStartWin.Location = new System.Drawing.Point(400, 8);
            this.btnStartWin.Name = "btnStartWin";
            this.btnStartWin.Size = new System.Drawing.Size(120, 40);
            this.btnStartWin.TabIndex = 84;
            this.btnStartWin.TabStop = false;
            this.btnStartWin.Text = "启动服务";
            this.btnStartWin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStartWin.UseVisualStyleBackColor = true;
            this.btnStartWin.Click += new System.EventHandler(this.btnStartWin_Click);
            // 
            // btnStopWin
            // 
            this.btnStopWin.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnStopWin.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnStopWin.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnStopWin.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnStopWin.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnStopWin.ButtonText = "停止服务";
            this.btnStopWin.buttonValue = null;
            this.btnStopWin.CornerRadius = 8;
            this.btnStopWin.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnStopWin.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnStopWin.Grp = 2;
            this.btnStopWin.Location = new System.Drawing.Point(540, 8);
            this.btnStopWin.Name = "btnStopWin";
            this.btnStopWin.Size = new System.Drawing.Size(120, 40);
            this.btnStopWin.TabIndex = 85;
            this.btnStopWin.TabStop = false;
            this.btnStopWin.Text = "停止服务";
            this.btnStopWin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStopWin.UseVisualStyleBackColor = true;
            this.btnStopWin.Click += new System.EventHandler(this.btnStopWin_Click);
            // 
            // lblWinIP
            // 
            this.lblWinIP.AutoSize = true;
            this.lblWinIP.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWinIP.ForeColor = System.Drawing.Color.Black;
            this.lblWinIP.Location = new System.Drawing.Point(20, 64);
            this.lblWinIP.Name = "lblWinIP";
            this.lblWinIP.Size = new System.Drawing.Size(90, 20);
            this.lblWinIP.TabIndex = 86;
            this.lblWinIP.Text = "服务地址";
            // 
            // cmbWinIP
            // 
            this.cmbWinIP.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbWinIP.FormattingEnabled = true;
            this.cmbWinIP.Items.AddRange(new object[] {
            "127.0.0.1"});
            this.cmbWinIP.Location = new System.Drawing.Point(120, 60);
            this.cmbWinIP.Name = "cmbWinIP";
            this.cmbWinIP.Size = new System.Drawing.Size(220, 27);
            this.cmbWinIP.TabIndex = 87;
            this.cmbWinIP.Text = "127.0.0.1";
            // 
            // lblWinPort
            // 
            this.lblWinPort.AutoSize = true;
            this.lblWinPort.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWinPort.ForeColor = System.Drawing.Color.Black;
            this.lblWinPort.Location = new System.Drawing.Point(20, 104);
            this.lblWinPort.Name = "lblWinPort";
            this.lblWinPort.Size = new System.Drawing.Size(90, 20);
            this.lblWinPort.TabIndex = 88;
            this.lblWinPort.Text = "服务端口";
            // 
            // upWinPort
            // 
            this.upWinPort.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.upWinPort.Location = new System.Drawing.Point(120, 100);
            this.upWinPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.upWinPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upWinPort.Name = "upWinPort";
            this.upWinPort.Size = new System.Drawing.Size(100, 26);
            this.upWinPort.TabIndex = 89;
            this.upWinPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.upWinPort.Value = new decimal(new int[] {
            8077,
            0,
            0,
            0});
            // 
            // lblIOSPort
            // 
            this.lblIOSPort.AutoSize = true;
            this.lblIOSPort.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblIOSPort.ForeColor = System.Drawing.Color.Black;
            this.lblIOSPort.Location = new System.Drawing.Point(20, 144);
            this.lblIOSPort.Name = "lblIOSPort";
            this.lblIOSPort.Size = new System.Drawing.Size(90, 20);
            this.lblIOSPort.TabIndex = 90;
            this.lblIOSPort.Text = "移动端口";
            // 
            // upIOSPort
            // 
            this.upIOSPort.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.upIOSPort.Location = new System.Drawing.Point(120, 140);
            this.upIOSPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.upIOSPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upIOSPort.Name = "upIOSPort";
            this.upIOSPort.Size = new System.Drawing.Size(100, 26);
            this.upIOSPort.TabIndex = 91;
            this.upIOSPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.upIOSPort.Value = new decimal(new int[] {
            8079,
            0,
            0,
            0});
            // 
            // btnSave
            // 
            this.btnSave.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnSave.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSave.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnSave.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnSave.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnSave.ButtonText = "保存配置";
            this.btnSave.buttonValue = null;
            this.btnSave.CornerRadius = 8;
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSave.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnSave.Grp = 2;
            this.btnSave.Location = new System.Drawing.Point(400, 134);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(120, 40);
            this.btnSave.TabIndex = 92;
            this.btnSave.TabStop = false;
            this.btnSave.Text = "保存配置";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblWebIPWin
            // 
            this.lblWebIPWin.AutoSize = true;
            this.lblWebIPWin.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWebIPWin.ForeColor = System.Drawing.Color.Black;
            this.lblWebIPWin.Location = new System.Drawing.Point(20, 189);
            this.lblWebIPWin.Name = "lblWebIPWin";
            this.lblWebIPWin.Size = new System.Drawing.Size(90, 20);
            this.lblWebIPWin.TabIndex = 93;
            this.lblWebIPWin.Text = "餐饮服务";
            // 
            // txtWebIPWin
            // 
            this.txtWebIPWin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtWebIPWin.EnterToTab = false;
            this.txtWebIPWin.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtWebIPWin.ForeColor = System.Drawing.Color.Black;
            this.txtWebIPWin.Location = new System.Drawing.Point(120, 185);
            this.txtWebIPWin.Name = "txtWebIPWin";
            this.txtWebIPWin.Size = new System.Drawing.Size(260, 26);
            this.txtWebIPWin.StrDescription = "餐饮服务地址";
            this.txtWebIPWin.TabIndex = 94;
            // 
            // btnTestWin
            // 
            this.btnTestWin.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnTestWin.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnTestWin.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnTestWin.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnTestWin.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnTestWin.ButtonText = "测 试";
            this.btnTestWin.buttonValue = null;
            this.btnTestWin.CornerRadius = 8;
            this.btnTestWin.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnTestWin.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTestWin.Grp = 2;
            this.btnTestWin.Location = new System.Drawing.Point(400, 180);
            this.btnTestWin.Name = "btnTestWin";
            this.btnTestWin.Size = new System.Drawing.Size(100, 40);
            this.btnTestWin.TabIndex = 95;
            this.btnTestWin.TabStop = false;
            this.btnTestWin.Text = "测 试";
            this.btnTestWin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTestWin.UseVisualStyleBackColor = true;
            this.btnTestWin.Click += new System.EventHandler(this.btnTestWin_Click);
            // 
            // btnViewWebWin
            // 
            this.btnViewWebWin.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnViewWebWin.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnViewWebWin.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnViewWebWin.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnViewWebWin.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnViewWebWin.ButtonText = "浏 览";
            this.btnViewWebWin.buttonValue = null;
            this.btnViewWebWin.CornerRadius = 8;
            this.btnViewWebWin.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnViewWebWin.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnViewWebWin.Grp = 2;
            this.btnViewWebWin.Location = new System.Drawing.Point(520, 180);
            this.btnViewWebWin.Name = "btnViewWebWin";
            this.btnViewWebWin.Size = new System.Drawing.Size(100, 40);
            this.btnViewWebWin.TabIndex = 96;
            this.btnViewWebWin.TabStop = false;
            this.btnViewWebWin.Text = "浏 览";
            this.btnViewWebWin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnViewWebWin.UseVisualStyleBackColor = true;
            this.btnViewWebWin.Click += new System.EventHandler(this.btnViewWebWin_Click);
            // 
            // lblWebIPIOS
            // 
            this.lblWebIPIOS.AutoSize = true;
            this.lblWebIPIOS.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWebIPIOS.ForeColor = System.Drawing.Color.Black;
            this.lblWebIPIOS.Location = new System.Drawing.Point(20, 234);
            this.lblWebIPIOS.Name = "lblWebIPIOS";
            this.lblWebIPIOS.Size = new System.Drawing.Size(90, 20);
            this.lblWebIPIOS.TabIndex = 97;
            this.lblWebIPIOS.Text = "移动服务";
            // 
            // txtWebIPIOS
            // 
            this.txtWebIPIOS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtWebIPIOS.EnterToTab = false;
            this.txtWebIPIOS.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtWebIPIOS.ForeColor = System.Drawing.Color.Black;
            this.txtWebIPIOS.Location = new System.Drawing.Point(120, 230);
            this.txtWebIPIOS.Name = "txtWebIPIOS";
            this.txtWebIPIOS.Size = new System.Drawing.Size(260, 26);
            this.txtWebIPIOS.StrDescription = "移动服务地址";
            this.txtWebIPIOS.TabIndex = 98;
            // 
            // btnTestIOS
            // 
            this.btnTestIOS.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnTestIOS.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnTestIOS.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnTestIOS.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnTestIOS.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnTestIOS.ButtonText = "测 试";
            this.btnTestIOS.buttonValue = null;
            this.btnTestIOS.CornerRadius = 8;
            this.btnTestIOS.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnTestIOS.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTestIOS.Grp = 2;
            this.btnTestIOS.Location = new System.Drawing.Point(400, 225);
            this.btnTestIOS.Name = "btnTestIOS";
            this.btnTestIOS.Size = new System.Drawing.Size(100, 40);
            this.btnTestIOS.TabIndex = 99;
            this.btnTestIOS.TabStop = false;
            this.btnTestIOS.Text = "测 试";
            this.btnTestIOS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTestIOS.UseVisualStyleBackColor = true;
            this.btnTestIOS.Click += new System.EventHandler(this.btnTestIOS_Click);
            // 
            // buttonEx4
            // 
            this.buttonEx4.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.buttonEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx4.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.buttonEx4.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.buttonEx4.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.buttonEx4.ButtonText = "浏 览";
            this.buttonEx4.buttonValue = null;
            this.buttonEx4.CornerRadius = 8;
            this.buttonEx4.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonEx4.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.buttonEx4.Grp = 2;
            this.buttonEx4.Location = new System.Drawing.Point(520, 225);
            this.buttonEx4.Name = "buttonEx4";
            this.buttonEx4.Size = new System.Drawing.Size(100, 40);
            this.buttonEx4.TabIndex = 100;
            this.buttonEx4.TabStop = false;
            this.buttonEx4.Text = "浏 览";
            this.buttonEx4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx4.UseVisualStyleBackColor = true;
            this.buttonEx4.Click += new System.EventHandler(this.buttonEx4_Click);
            // 
            // rtxShowMsg
            // 
            this.rtxShowMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtxShowMsg.BackColor = System.Drawing.Color.White;
            this.rtxShowMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtxShowMsg.Location = new System.Drawing.Point(6, 275);
            this.rtxShowMsg.Name = "rtxShowMsg";
            this.rtxShowMsg.ReadOnly = true;
            this.rtxShowMsg.Size = new System.Drawing.Size(780, 225);
            this.rtxShowMsg.TabIndex = 101;
            this.rtxShowMsg.Text = "";
            // 
            // ntyIcon
            // 
            this.ntyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ntyIcon.ContextMenuStrip = this.conMenu;
            this.ntyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("ntyIcon.Icon")));
            this.ntyIcon.Text = "门店同步云端工具";
            this.ntyIcon.DoubleClick += new System.EventHandler(this.ntyIcon_DoubleClick);
            // 
            // conMenu
            // 
            this.conMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showMenuItem,
            this.tscExit});
            this.conMenu.Name = "conMenu";
            this.conMenu.Size = new System.Drawing.Size(101, 48);
            // 
            // showMenuItem
            // 
            this.showMenuItem.Name = "showMenuItem";
            this.showMenuItem.Size = new System.Drawing.Size(100, 22);
            this.showMenuItem.Text = "显示";
            this.showMenuItem.Click += new System.EventHandler(this.showMenuItem_Click);
            // 
            // tscExit
            // 
            this.tscExit.Name = "tscExit";
            this.tscExit.Size = new System.Drawing.Size(100, 22);
            this.tscExit.Text = "退出";
            this.tscExit.Click += new System.EventHandler(this.tscExit_Click);
            // 
            // contextMenuStripEx1
            // 
            this.contextMenuStripEx1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.contextMenuStripEx1.Name = "contextMenuStripEx1";
            this.contextMenuStripEx1.Size = new System.Drawing.Size(125, 26);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItem1.Text = "清空日志";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // TimerSync
            // 
            this.TimerSync.Interval = 60000;
            this.TimerSync.Tick += new System.EventHandler(this.TimerSync_Tick);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "门店同步云端工具";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTestIOS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnViewWebWin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTestWin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upIOSPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upWinPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStopWin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStartWin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSwitchDB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRecoverDB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBackupDB)).EndInit();
            this.pwatch.ResumeLayout(false);
            this.pwatch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDBWait)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upDBPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picManualOper)).EndInit();
            this.pnlManualOper.ResumeLayout(false);
            this.pnlManualOper.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStop)).EndInit();
            this.pnlStop.ResumeLayout(false);
            this.pnlStop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStart)).EndInit();
            this.pnlStart.ResumeLayout(false);
            this.pnlStart.PerformLayout();
            this.tabWin.ResumeLayout(false);
            this.tabWin.PerformLayout();
            this.tabWeb.ResumeLayout(false);
            this.tabWeb.PerformLayout();
            this.tabDB.ResumeLayout(false);
            this.tabDB.PerformLayout();
            this.tabTransfer.ResumeLayout(false);
            this.tabTransfer.PerformLayout();
            this.tabMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnNumCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNumDel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNum1)).EndInit();
            this.pnlNum.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancleLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogining)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWait)).EndInit();
            this.pnlLogin.ResumeLayout(false);
            this.pnlLogin.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picChangeWin)).EndInit();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.conMenu.ResumeLayout(false);
            this.contextMenuStripEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox picChangeWin;
        private MILELOR.Food.ControlEx.PanelEx pnlMain;
        private System.Windows.Forms.Panel pnlLogin;
        private System.Windows.Forms.Label lblsoftId;
        private MILELOR.Food.ControlEx.TextBoxEx txtsoftId;
        private System.Windows.Forms.Label lblBranchNo;
        private MILELOR.Food.ControlEx.TextBoxEx txtBranchNo;
        private System.Windows.Forms.Label lblUser;
        private MILELOR.Food.ControlEx.TextBoxEx txtUser;
        private System.Windows.Forms.Label lblPwd;
        private MILELOR.Food.ControlEx.TextBoxEx txtPwd;
        private System.Windows.Forms.Label labmsg;
        private System.Windows.Forms.PictureBox picWait;
        private MILELOR.Food.ControlEx.ButtonEx btnLogining;
        private MILELOR.Food.ControlEx.ButtonEx btnCancleLogin;
        private System.Windows.Forms.CheckBox startMin;
        private System.Windows.Forms.Panel pnlNum;
        private MILELOR.Food.ControlEx.ButtonEx btnNum1;
        private MILELOR.Food.ControlEx.ButtonEx btnNum2;
        private MILELOR.Food.ControlEx.ButtonEx btnNum3;
        private MILELOR.Food.ControlEx.ButtonEx btnNum4;
        private MILELOR.Food.ControlEx.ButtonEx btnNum5;
        private MILELOR.Food.ControlEx.ButtonEx btnNum6;
        private MILELOR.Food.ControlEx.ButtonEx btnNum7;
        private MILELOR.Food.ControlEx.ButtonEx btnNum8;
        private MILELOR.Food.ControlEx.ButtonEx btnNum9;
        private MILELOR.Food.ControlEx.ButtonEx btnNum0;
        private MILELOR.Food.ControlEx.ButtonEx btnNumDel;
        private MILELOR.Food.ControlEx.ButtonEx btnNumCancel;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabTransfer;
        private System.Windows.Forms.TabPage tabDB;
        private System.Windows.Forms.TabPage tabWeb;
        private System.Windows.Forms.TabPage tabWin;
        private MILELOR.Food.ControlEx.PanelEx pnlStart;
        private MILELOR.Food.ControlEx.LabelEx lblStart;
        private MILELOR.Food.ControlEx.PictureBoxEx picStart;
        private MILELOR.Food.ControlEx.PanelEx pnlStop;
        private MILELOR.Food.ControlEx.LabelEx lblStop;
        private MILELOR.Food.ControlEx.PictureBoxEx picStop;
        private MILELOR.Food.ControlEx.PanelEx pnlManualOper;
        private MILELOR.Food.ControlEx.LabelEx lblManualOper;
        private MILELOR.Food.ControlEx.PictureBoxEx picManualOper;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.NumericUpDown upTime;
        private System.Windows.Forms.Label lbxSoftid;
        private System.Windows.Forms.Label lbxBranchNo;
        private System.Windows.Forms.Label lbxBranchName;
        private System.Windows.Forms.RichTextBox rtxtLog;
        private System.Windows.Forms.Label lblDBIP;
        private System.Windows.Forms.ComboBox cmbDBIP;
        private System.Windows.Forms.Label lblDBPort;
        private System.Windows.Forms.NumericUpDown upDBPort;
        private System.Windows.Forms.Label lblDBName;
        private MILELOR.Food.ControlEx.TextBoxEx txtDBName;
        private System.Windows.Forms.Label lblDBUser;
        private MILELOR.Food.ControlEx.TextBoxEx txtDBUser;
        private System.Windows.Forms.Label lblDBPwd;
        private MILELOR.Food.ControlEx.TextBoxEx txtDBPwd;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblDBVersion;
        private System.Windows.Forms.Label labelDBPath;
        private System.Windows.Forms.Label labDBPath;
        private System.Windows.Forms.PictureBox picDBWait;
        private System.Windows.Forms.Label lblDBInfo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel pwatch;
        private System.Windows.Forms.CheckBox btnWatchSQl;
        private MILELOR.Food.ControlEx.ButtonEx btnBackupDB;
        private MILELOR.Food.ControlEx.ButtonEx btnRecoverDB;
        private MILELOR.Food.ControlEx.ButtonEx btnSwitchDB;
        private MILELOR.Food.ControlEx.ButtonEx btnClear;
        private MILELOR.Food.ControlEx.ButtonEx btnUpdate;
        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.ComboBox cmbServer;
        private MILELOR.Food.ControlEx.ButtonEx btnStart;
        private MILELOR.Food.ControlEx.ButtonEx btnStop;
        private System.Windows.Forms.Label lblWebIP;
        private MILELOR.Food.ControlEx.TextBoxEx txtWebIP;
        private MILELOR.Food.ControlEx.ButtonEx btnTest;
        private System.Windows.Forms.Label lblStateWin;
        private MILELOR.Food.ControlEx.ButtonEx btnStartWin;
        private MILELOR.Food.ControlEx.ButtonEx btnStopWin;
        private System.Windows.Forms.Label lblWinIP;
        private System.Windows.Forms.ComboBox cmbWinIP;
        private System.Windows.Forms.Label lblWinPort;
        private System.Windows.Forms.NumericUpDown upWinPort;
        private System.Windows.Forms.Label lblIOSPort;
        private System.Windows.Forms.NumericUpDown upIOSPort;
        private MILELOR.Food.ControlEx.ButtonEx btnSave;
        private System.Windows.Forms.Label lblWebIPWin;
        private MILELOR.Food.ControlEx.TextBoxEx txtWebIPWin;
        private MILELOR.Food.ControlEx.ButtonEx btnTestWin;
        private MILELOR.Food.ControlEx.ButtonEx btnViewWebWin;
        private System.Windows.Forms.Label lblWebIPIOS;
        private MILELOR.Food.ControlEx.TextBoxEx txtWebIPIOS;
        private MILELOR.Food.ControlEx.ButtonEx btnTestIOS;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx4;
        private System.Windows.Forms.RichTextBox rtxShowMsg;
        private System.Windows.Forms.NotifyIcon ntyIcon;
        private System.Windows.Forms.ContextMenuStrip conMenu;
        private System.Windows.Forms.ToolStripMenuItem showMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tscExit;
        private MILELOR.Food.ControlEx.ContextMenuStripEx contextMenuStripEx1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.Timer TimerSync;
    }
}
