/*
 * Loads the sync interval and SQL Server login from MILELOR.Food.ini next to the executable, lets
 * the user edit and test them, and writes them back only after a test connection opens. The
 * password goes through DEncrypt both ways, so the INI holds the output of Encrypt and the text
 * box holds the result of Decrypt. After a save, isFrmMain decides what happens next: the dialog
 * closes with OK, or the application runs its exit handler and restarts. Pressing Enter moves
 * focus down the address, port, name, user and password boxes in turn. The borderless form is
 * dragged by its title panel through two user32 calls.
 */
using MILELOR.Food.ControlEx;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Food.Transfer
{
    /// <summary>
    /// Settings dialog for the sync interval and SQL Server login. Values are read from and written
    /// to MILELOR.Food.ini, and they take effect only after a restart.
    /// </summary>
    public class FrmSetup : FrmBase
    {
        private Panel pnlTitle;
        private PanelEx panelEx1;
        private ButtonForImage btnClose;
        private Label label11;
        private GroupBox groupBox2;
        private PanelEx panelEx2;
        private TextBoxEx txtPort;
        private PanelEx panelEx3;
        private TextBoxEx txtServerAddr;
        private PanelEx panelEx4;
        private TextBoxEx txtDBName;
        private Label lblServerAddr;
        private Label lblPort;
        private Label lblDBName;
        private PanelEx panelEx6;
        private TextBoxEx txtDBPwd;
        private Label lblDBPwd;
        private PanelEx panelEx5;
        private TextBoxEx txtDBUser;
        private Label lblDBUser;
        private Panel panel1;
        private PanelEx pnlButtom;
        private ButtonEx btnSave;
        private ButtonEx btnCancle;
        /// <summary>
        /// Chooses how btnSave_Click ends: true closes the dialog with DialogResult.OK, false
        /// restarts the whole application.
        /// </summary>
        bool isFrmMain = false;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Used with SendMessage in pnlTitle_MouseDown so the form, which has no system border, can
        /// still be moved.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, Int32 wMsg, Int32 wParam, Int32 lParam);
        public FrmSetup()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 若是主窗口调用参数设置窗体的，把isFrmMain置为true
        /// </summary>
        public FrmSetup(bool isFrmMain)
        {
            InitializeComponent();
            this.isFrmMain = isFrmMain;
        }
        private void FrmSetup_Load(object sender, EventArgs e)
        {
            try
            {
                IniFile myFile = new IniFile(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "MILELOR.Food.ini"));
                // A missing or zero TransTime gives 5. A stored value outside the 1–10 range of
                // upTime makes the NumericUpDown setter throw. The catch below then logs it, and
                // the boxes after this line keep their designer text.
                this.upTime.Value = Utils.ToIntEx(myFile.IniReadValue("SETTIME", "TransTime", "")) == 0 ? 5 : Utils.ToIntEx(myFile.IniReadValue("SETTIME", "TransTime", ""));
                // Each key is read twice, and an empty read falls back to a default. For example,
                // with no Port entry the box shows "1433".
                txtServerAddr.Text = myFile.IniReadValue("DBINFO", "ServerAddr", "") == "" ? "127.0.0.1" : myFile.IniReadValue("DBINFO", "ServerAddr", "");
                txtPort.Text = myFile.IniReadValue("DBINFO", "Port", "") == "" ? "1433" : myFile.IniReadValue("DBINFO", "Port", "");
                txtDBName.Text = myFile.IniReadValue("DBINFO", "DBName", "") == "" ? "bwfood" : myFile.IniReadValue("DBINFO", "DBName", "");
                txtDBUser.Text = myFile.IniReadValue("DBINFO", "DBUser", "") == "" ? "sa" : myFile.IniReadValue("DBINFO", "DBUser", "");
                // The password has no default. Whatever is stored is passed through Decrypt, the
                // counterpart of the Encrypt call in btnSave_Click.
                txtDBPwd.Text = DEncrypt.Decrypt(myFile.IniReadValue("DBINFO", "DBPwd", ""));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The login is tested before anything is written, so a failed test leaves the INI
                // file exactly as it was.
                if (testConn() == false)
                {
                    MessageBoxEx.Show("数据库连接失败！请检查设置");
                    return;
                }
                IniFile myFile = new IniFile(System.IO.Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "MILELOR.Food.ini"));
                // The spinner value is stored as a string and read back by FrmSetup_Load through
                // Utils.ToIntEx.
                myFile.IniWriteValue("SETTIME", "TransTime", Utils.ToStringEx(this.upTime.Value));
                myFile.IniWriteValue("DBINFO", "ServerAddr", txtServerAddr.Text.Trim());
                myFile.IniWriteValue("DBINFO", "Port", txtPort.Text.Trim());
                myFile.IniWriteValue("DBINFO", "DBName", txtDBName.Text.Trim());
                myFile.IniWriteValue("DBINFO", "DBUser", txtDBUser.Text.Trim());
                // Only the password is transformed before writing; the other fields are stored as
                // trimmed plain text.
                myFile.IniWriteValue("DBINFO", "DBPwd", DEncrypt.Encrypt(txtDBPwd.Text.Trim()));
                MessageBoxEx.ShowConfirm("文件保存成功，需要重启之后配置才生效！");
                if (isFrmMain == true)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    // Runs the program's exit handler first, so its shutdown work happens before
                    // Application.Restart launches the new instance.
                    Program.Application_ApplicationExit(sender, e);
                    Application.Restart();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }
        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #region//鼠标单击标题栏时可以拖动窗口
        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Releasing capture first lets the system's move handling take the mouse from the
                // panel.
                ReleaseCapture();
                SendMessage(this.Handle,0x112,0xF012,0   );
            }
            catch
            {
            }
        }
        #endregion
        private void btnConn_Click(object sender, EventArgs e)
        {
            bool issusess = testConn();
            if (issusess == true)
            {
                MessageBoxEx.Show("连接成功！");
            }
            else
            {
                MessageBoxEx.Show("连接失败！请检查设置");
            }
        }
        private bool testConn()
        {
            string connStr = string.Format("server={0},{1};database={2};uid={3};pwd={4} ;Application Name=bwfood;Workstation ID=bwfood;Connection Timeout=5",
            this.txtServerAddr.Text.Trim(), this.txtPort.Text.Trim(), this.txtDBName.Text.Trim(), this.txtDBUser.Text.Trim(), this.txtDBPwd.Text.Trim());
            SqlConnection myConn = new SqlConnection(connStr);
            try
            {
                if (myConn.State != ConnectionState.Open) myConn.Open();
            }
            catch (Exception ex)
            {
                // Any failure to open is logged by message only and reported as false, which the
                // callers show as a failure box.
                Log.WriteLog(this.GetType(), ex.Message);
                return false;
            }
            // Success means the connection reached Open. It is closed right away, because the test
            // only checks reachability and credentials.
            if (myConn.State != ConnectionState.Open)
            {
                return false;
            }
            myConn.Close();
            return true;
        }
        /// <summary>
        /// SelectAll before Focus means typing into the next box replaces its text instead of
        /// appending to it.
        /// </summary>
        private void txtServerAddr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtPort.SelectAll();
                this.txtPort.Focus();
            }
        }
        private void txtPort_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtDBName.SelectAll();
                this.txtDBName.Focus();
            }
        }
        private void txtDBName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtDBUser.SelectAll();
                this.txtDBUser.Focus();
            }
        }
        private void txtDBUser_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtDBPwd.SelectAll();
                this.txtDBPwd.Focus();
            }
        }
        GroupBox groupBox1;
        private Label label3;
        private Label lblMsg;
        /// <summary>
        /// Limited to 1–10 minutes in InitializeComponent. Its designer default of 5 matches the
        /// fallback used in FrmSetup_Load.
        /// </summary>
        private System.Windows.Forms.NumericUpDown upTime;
        private ButtonEx btnConn;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSetup));
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnClose = new MILELOR.Food.ControlEx.ButtonForImage();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panelEx6 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtDBPwd = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.lblDBPwd = new System.Windows.Forms.Label();
            this.panelEx5 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtDBUser = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.lblDBUser = new System.Windows.Forms.Label();
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtPort = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtServerAddr = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtDBName = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.lblServerAddr = new System.Windows.Forms.Label();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblDBName = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblMsg = new System.Windows.Forms.Label();
            this.upTime = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlButtom = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnConn = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnSave = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnCancle = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panelEx6.SuspendLayout();
            this.panelEx5.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upTime)).BeginInit();
            this.pnlButtom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnConn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancle)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(65, 73, 86);
            this.pnlTitle.Controls.Add(this.panelEx1);
            this.pnlTitle.Controls.Add(this.label11);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.ForeColor = System.Drawing.Color.White;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(540, 50);
            this.pnlTitle.TabIndex = 7;
            this.pnlTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseDown);
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.btnClose);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEx1.Location = new System.Drawing.Point(496, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(44, 50);
            this.panelEx1.TabIndex = 17;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = Properties.Resources.关闭;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.ButtonText = "";
            this.btnClose.CornerRadius = 8;
            this.btnClose.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnClose.GotColor = System.Drawing.Color.Transparent;
            this.btnClose.Grp = 1;
            this.btnClose.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnClose.Location = new System.Drawing.Point(6, 9);
            this.btnClose.LostColor = System.Drawing.Color.Transparent;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(34, 31);
            this.btnClose.TabIndex = 15;
            this.btnClose.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnClose.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 15.75F);
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(12, 9);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(132, 30);
            this.label11.TabIndex = 16;
            this.label11.Text = "参数设置";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.panelEx6);
            this.groupBox2.Controls.Add(this.lblDBPwd);
            this.groupBox2.Controls.Add(this.panelEx5);
            this.groupBox2.Controls.Add(this.lblDBUser);
            this.groupBox2.Controls.Add(this.panelEx2);
            this.groupBox2.Controls.Add(this.panelEx3);
            this.groupBox2.Controls.Add(this.panelEx4);
            this.groupBox2.Controls.Add(this.lblServerAddr);
            this.groupBox2.Controls.Add(this.lblPort);
            this.groupBox2.Controls.Add(this.lblDBName);
            this.groupBox2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox2.ForeColor = System.Drawing.Color.Blue;
            this.groupBox2.Location = new System.Drawing.Point(3, 134);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Size = new System.Drawing.Size(529, 140);
            this.groupBox2.TabIndex = 33;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "数据库设置";
            // 
            // panelEx6
            // 
            this.panelEx6.BackColor = System.Drawing.Color.White;
            this.panelEx6.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx6.Controls.Add(this.txtDBPwd);
            this.panelEx6.Location = new System.Drawing.Point(82, 101);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(179, 29);
            this.panelEx6.TabIndex = 4;
            // 
            // txtDBPwd
            // 
            this.txtDBPwd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDBPwd.EnterToTab = false;
            this.txtDBPwd.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDBPwd.ForeColor = System.Drawing.Color.Black;
            this.txtDBPwd.Location = new System.Drawing.Point(3, 4);
            this.txtDBPwd.Name = "txtDBPwd";
            this.txtDBPwd.Size = new System.Drawing.Size(171, 19);
            this.txtDBPwd.StrDescription = "数据库密码";
            this.txtDBPwd.TabIndex = 0;
            this.txtDBPwd.UseSystemPasswordChar = true;
            // 
            // lblDBPwd
            // 
            this.lblDBPwd.AutoSize = true;
            this.lblDBPwd.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDBPwd.ForeColor = System.Drawing.Color.Black;
            this.lblDBPwd.Location = new System.Drawing.Point(38, 105);
            this.lblDBPwd.Name = "lblDBPwd";
            this.lblDBPwd.Size = new System.Drawing.Size(37, 20);
            this.lblDBPwd.TabIndex = 39;
            this.lblDBPwd.Text = "密码";
            // 
            // panelEx5
            // 
            this.panelEx5.BackColor = System.Drawing.Color.White;
            this.panelEx5.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx5.Controls.Add(this.txtDBUser);
            this.panelEx5.Location = new System.Drawing.Point(340, 62);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(179, 29);
            this.panelEx5.TabIndex = 3;
            // 
            // txtDBUser
            // 
            this.txtDBUser.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDBUser.EnterToTab = false;
            this.txtDBUser.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDBUser.ForeColor = System.Drawing.Color.Black;
            this.txtDBUser.Location = new System.Drawing.Point(3, 4);
            this.txtDBUser.Name = "txtDBUser";
            this.txtDBUser.Size = new System.Drawing.Size(171, 19);
            this.txtDBUser.StrDescription = "数据库用户名";
            this.txtDBUser.TabIndex = 0;
            this.txtDBUser.Text = "sa";
            this.txtDBUser.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDBUser_KeyDown);
            // 
            // lblDBUser
            // 
            this.lblDBUser.AutoSize = true;
            this.lblDBUser.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDBUser.ForeColor = System.Drawing.Color.Black;
            this.lblDBUser.Location = new System.Drawing.Point(282, 66);
            this.lblDBUser.Name = "lblDBUser";
            this.lblDBUser.Size = new System.Drawing.Size(51, 20);
            this.lblDBUser.TabIndex = 37;
            this.lblDBUser.Text = "用户名";
            // 
            // panelEx2
            // 
            this.panelEx2.BackColor = System.Drawing.Color.White;
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.txtPort);
            this.panelEx2.Location = new System.Drawing.Point(340, 23);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(179, 29);
            this.panelEx2.TabIndex = 1;
            // 
            // txtPort
            // 
            this.txtPort.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPort.EnterToTab = true;
            this.txtPort.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPort.ForeColor = System.Drawing.Color.Black;
            this.txtPort.Location = new System.Drawing.Point(3, 4);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(171, 19);
            this.txtPort.StrDescription = "数据库端口号";
            this.txtPort.TabIndex = 0;
            this.txtPort.Text = "1433";
            this.txtPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPort_KeyDown);
            // 
            // panelEx3
            // 
            this.panelEx3.BackColor = System.Drawing.Color.White;
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.txtServerAddr);
            this.panelEx3.Location = new System.Drawing.Point(82, 23);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(179, 29);
            this.panelEx3.TabIndex = 0;
            // 
            // txtServerAddr
            // 
            this.txtServerAddr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtServerAddr.EnterToTab = true;
            this.txtServerAddr.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtServerAddr.ForeColor = System.Drawing.Color.Black;
            this.txtServerAddr.Location = new System.Drawing.Point(3, 4);
            this.txtServerAddr.Name = "txtServerAddr";
            this.txtServerAddr.Size = new System.Drawing.Size(171, 19);
            this.txtServerAddr.StrDescription = "数据库地址";
            this.txtServerAddr.TabIndex = 0;
            this.txtServerAddr.Text = "127.0.0.1";
            this.txtServerAddr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtServerAddr_KeyDown);
            // 
            // panelEx4
            // 
            this.panelEx4.BackColor = System.Drawing.Color.White;
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx4.Controls.Add(this.txtDBName);
            this.panelEx4.Location = new System.Drawing.Point(82, 62);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(179, 29);
            this.panelEx4.TabIndex = 2;
            // 
            // txtDBName
            // 
            this.txtDBName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDBName.EnterToTab = false;
            this.txtDBName.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDBName.ForeColor = System.Drawing.Color.Black;
            this.txtDBName.Location = new System.Drawing.Point(3, 4);
            this.txtDBName.Name = "txtDBName";
            this.txtDBName.Size = new System.Drawing.Size(171, 19);
            this.txtDBName.StrDescription = "数据库名称";
            this.txtDBName.TabIndex = 0;
            this.txtDBName.Text = "bwfood";
            this.txtDBName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDBName_KeyDown);
            // 
            // lblServerAddr
            // 
            this.lblServerAddr.AutoSize = true;
            this.lblServerAddr.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblServerAddr.ForeColor = System.Drawing.Color.Black;
            this.lblServerAddr.Location = new System.Drawing.Point(38, 27);
            this.lblServerAddr.Name = "lblServerAddr";
            this.lblServerAddr.Size = new System.Drawing.Size(37, 20);
            this.lblServerAddr.TabIndex = 33;
            this.lblServerAddr.Text = "地址";
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPort.ForeColor = System.Drawing.Color.Black;
            this.lblPort.Location = new System.Drawing.Point(282, 27);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(51, 20);
            this.lblPort.TabIndex = 32;
            this.lblPort.Text = "端口号";
            // 
            // lblDBName
            // 
            this.lblDBName.AutoSize = true;
            this.lblDBName.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDBName.ForeColor = System.Drawing.Color.Black;
            this.lblDBName.Location = new System.Drawing.Point(38, 66);
            this.lblDBName.Name = "lblDBName";
            this.lblDBName.Size = new System.Drawing.Size(37, 20);
            this.lblDBName.TabIndex = 31;
            this.lblDBName.Text = "名称";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.pnlButtom);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(540, 346);
            this.panel1.TabIndex = 34;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.lblMsg);
            this.groupBox1.Controls.Add(this.upTime);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox1.ForeColor = System.Drawing.Color.Blue;
            this.groupBox1.Location = new System.Drawing.Point(3, 57);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(529, 66);
            this.groupBox1.TabIndex = 38;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "同步设置";
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.ForeColor = System.Drawing.Color.Black;
            this.lblMsg.Location = new System.Drawing.Point(240, 27);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(189, 20);
            this.lblMsg.TabIndex = 35;
            this.lblMsg.Text = "(时间间隔1-10，单位：分钟)";
            // 
            // upTime
            // 
            this.upTime.Location = new System.Drawing.Point(137, 24);
            this.upTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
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
            this.upTime.Size = new System.Drawing.Size(95, 26);
            this.upTime.TabIndex = 34;
            this.upTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.upTime.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(38, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 20);
            this.label3.TabIndex = 33;
            this.label3.Text = "同步时间间隔";
            // 
            // pnlButtom
            // 
            this.pnlButtom.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlButtom.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlButtom.Controls.Add(this.btnConn);
            this.pnlButtom.Controls.Add(this.btnSave);
            this.pnlButtom.Controls.Add(this.btnCancle);
            this.pnlButtom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtom.Location = new System.Drawing.Point(0, 281);
            this.pnlButtom.Name = "pnlButtom";
            this.pnlButtom.Size = new System.Drawing.Size(538, 63);
            this.pnlButtom.TabIndex = 37;
            // 
            // btnConn
            // 
            this.btnConn.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnConn.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnConn.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnConn.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnConn.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnConn.ButtonText = "测试连接";
            this.btnConn.buttonValue = null;
            this.btnConn.CornerRadius = 8;
            this.btnConn.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnConn.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnConn.Grp = 2;
            this.btnConn.Location = new System.Drawing.Point(177, 6);
            this.btnConn.Name = "btnConn";
            this.btnConn.Size = new System.Drawing.Size(135, 50);
            this.btnConn.TabIndex = 37;
            this.btnConn.TabStop = false;
            this.btnConn.Text = "保  存";
            this.btnConn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnConn.UseVisualStyleBackColor = true;
            this.btnConn.Click += new System.EventHandler(this.btnConn_Click);
            // 
            // btnSave
            // 
            this.btnSave.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnSave.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSave.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnSave.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnSave.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnSave.ButtonText = "保 存";
            this.btnSave.buttonValue = null;
            this.btnSave.CornerRadius = 8;
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSave.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnSave.Grp = 2;
            this.btnSave.Location = new System.Drawing.Point(332, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(85, 50);
            this.btnSave.TabIndex = 35;
            this.btnSave.TabStop = false;
            this.btnSave.Text = "保  存";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnCancle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancle.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnCancle.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnCancle.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnCancle.ButtonText = "取 消";
            this.btnCancle.buttonValue = null;
            this.btnCancle.CornerRadius = 8;
            this.btnCancle.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancle.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnCancle.Grp = 2;
            this.btnCancle.Location = new System.Drawing.Point(439, 6);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(85, 50);
            this.btnCancle.TabIndex = 36;
            this.btnCancle.TabStop = false;
            this.btnCancle.Text = "取  消";
            this.btnCancle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // FrmSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(540, 346);
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmSetup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmSetup_Load);
            this.pnlTitle.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panelEx6.ResumeLayout(false);
            this.panelEx6.PerformLayout();
            this.panelEx5.ResumeLayout(false);
            this.panelEx5.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upTime)).EndInit();
            this.pnlButtom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnConn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancle)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
