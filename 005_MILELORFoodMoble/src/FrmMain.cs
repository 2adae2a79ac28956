/*
 * Main window of the service: a borderless form with its own title bar, a left column of four
 * images that switch between tab pages, and a tray icon that keeps the program running while the
 * window is hidden. On load it fills the settings page from the posSrv app setting, an INI file
 * near the program folder and two encrypted database values. It also copies these values into
 * SysParam for use elsewhere. The close image only hides the window to the tray, and the tray
 * menu's exit item ends the program after a confirmation.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MILELOR.Food.Moble
{
    public class FrmMain : Form
    {
        private Panel pnlTitle;
        private LabelEx lblVer;
        private PictureBox picLogo;
        private PictureBox picClose;
        private PictureBox picChangeWin;
        private Label lblTitle;
        private PanelEx panFill;
        private PanelEx pnlLeft;
        private TabControlEx tabControlEx1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private PictureBoxEx pictureBoxEx1;
        private PictureBoxEx pictureBoxEx2;
        private PictureBoxEx pictureBoxEx3;
        private PictureBoxEx pictureBoxEx4;
        private GroupBoxEx groupBoxEx1;
        private LabelEx labelEx1;
        private TextBoxEx txtPosIP;
        private TextBoxEx txtPosPort;
        private LabelEx labelEx2;
        private GroupBoxEx groupBoxEx2;
        private TextBoxEx txtJH;
        private LabelEx labelEx5;
        private TextBoxEx txtInc;
        private LabelEx labelEx6;
        private Label label1;
        private LabelEx labelEx7;
        private ComboBoxEx comboBoxEx1;
        private GroupBoxEx groupBoxEx3;
        private RichTextBox rtb_js;
        private GroupBoxEx groupBoxEx4;
        private RichTextBox richTextBox1;
        private ButtonEx btnSave;
        private ButtonEx btnCloseWX;
        private ButtonEx btnStartWX;
        private ButtonEx btnShowWX;
        private ButtonEx btnInvert1;
        private ButtonEx btnExport1;
        private ButtonEx btnAll1;
        private RichTextBox rtbExport;
        private PanelEx panelEx1;
        private LinkLabel linkLabel1;
        private LinkLabel linkLabel2;
        private NotifyIcon ntfMenu;
        private TextBoxEx txtBranchNo;
        private LabelEx labelEx3;
        private TextBoxEx txtSoftId;
        private LabelEx labelEx4;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem tsmShow;
        private ToolStripMenuItem tsmExit;

        private IContainer components = null;

        /// <summary>
        /// Program base directory with any DataMobles\ segment removed, set in FrmMain_Load.
        /// </summary>
        private string file = string.Empty;
        /// <summary>
        /// Resolved path of MILELOR.Food.ini, either in the base directory or in its DataTrans
        /// subfolder.
        /// </summary>
        private string filePath = string.Empty;

        /// <summary>
        /// Win32 imports used together by pnlTitle_MouseDown, because the form has no system border
        /// of its own.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam); 

        public FrmMain() => this.InitializeComponent();

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. FormBorderStyle is None, so pnlTitle carries the minimize and close
        /// images and the mouse-down handler. The tray icon is visible from the start and uses
        /// contextMenu. The four tab pages sit to the right of the 125-pixel pnlLeft.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmMain));
            this.pnlTitle = new Panel();
            this.lblVer = new LabelEx(this.components);
            this.picLogo = new PictureBox();
            this.picClose = new PictureBox();
            this.picChangeWin = new PictureBox();
            this.lblTitle = new Label();
            this.panFill = new PanelEx(this.components);
            this.tabControlEx1 = new TabControlEx();
            this.tabPage1 = new TabPage();
            this.label1 = new Label();
            this.groupBoxEx2 = new GroupBoxEx(this.components);
            this.comboBoxEx1 = new ComboBoxEx(this.components);
            this.labelEx7 = new LabelEx(this.components);
            this.txtJH = new TextBoxEx(this.components);
            this.labelEx5 = new LabelEx(this.components);
            this.txtInc = new TextBoxEx(this.components);
            this.labelEx6 = new LabelEx(this.components);
            this.groupBoxEx1 = new GroupBoxEx(this.components);
            this.txtPosPort = new TextBoxEx(this.components);
            this.labelEx2 = new LabelEx(this.components);
            this.txtPosIP = new TextBoxEx(this.components);
            this.labelEx1 = new LabelEx(this.components);
            this.tabPage2 = new TabPage();
            this.tabPage3 = new TabPage();
            this.tabPage4 = new TabPage();
            this.groupBoxEx3 = new GroupBoxEx(this.components);
            this.pnlLeft = new PanelEx(this.components);
            this.pictureBoxEx4 = new PictureBoxEx(this.components);
            this.pictureBoxEx3 = new PictureBoxEx(this.components);
            this.pictureBoxEx2 = new PictureBoxEx(this.components);
            this.pictureBoxEx1 = new PictureBoxEx(this.components);
            this.rtb_js = new RichTextBox();
            this.groupBoxEx4 = new GroupBoxEx(this.components);
            this.richTextBox1 = new RichTextBox();
            this.btnSave = new ButtonEx(this.components);
            this.btnCloseWX = new ButtonEx(this.components);
            this.btnStartWX = new ButtonEx(this.components);
            this.btnShowWX = new ButtonEx(this.components);
            this.btnInvert1 = new ButtonEx(this.components);
            this.btnExport1 = new ButtonEx(this.components);
            this.btnAll1 = new ButtonEx(this.components);
            this.rtbExport = new RichTextBox();
            this.panelEx1 = new PanelEx(this.components);
            this.linkLabel1 = new LinkLabel();
            this.linkLabel2 = new LinkLabel();
            this.ntfMenu = new NotifyIcon(this.components);
            this.txtBranchNo = new TextBoxEx(this.components);
            this.labelEx3 = new LabelEx(this.components);
            this.txtSoftId = new TextBoxEx(this.components);
            this.labelEx4 = new LabelEx(this.components);
            this.contextMenu = new ContextMenuStrip(this.components);
            this.tsmShow = new ToolStripMenuItem();
            this.tsmExit = new ToolStripMenuItem();
            this.pnlTitle.SuspendLayout();
            ((ISupportInitialize)this.picLogo).BeginInit();
            ((ISupportInitialize)this.picClose).BeginInit();
            ((ISupportInitialize)this.picChangeWin).BeginInit();
            this.panFill.SuspendLayout();
            this.tabControlEx1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBoxEx2.SuspendLayout();
            this.groupBoxEx1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBoxEx3.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            ((ISupportInitialize)this.pictureBoxEx4).BeginInit();
            ((ISupportInitialize)this.pictureBoxEx3).BeginInit();
            ((ISupportInitialize)this.pictureBoxEx2).BeginInit();
            ((ISupportInitialize)this.pictureBoxEx1).BeginInit();
            this.groupBoxEx4.SuspendLayout();
            ((ISupportInitialize)this.btnSave).BeginInit();
            ((ISupportInitialize)this.btnCloseWX).BeginInit();
            ((ISupportInitialize)this.btnStartWX).BeginInit();
            ((ISupportInitialize)this.btnShowWX).BeginInit();
            ((ISupportInitialize)this.btnInvert1).BeginInit();
            ((ISupportInitialize)this.btnExport1).BeginInit();
            ((ISupportInitialize)this.btnAll1).BeginInit();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // pnlTitle
            this.pnlTitle.BackColor = Color.FromArgb(65, 73, 86);
            this.pnlTitle.Controls.Add(this.lblVer);
            this.pnlTitle.Controls.Add(this.picLogo);
            this.pnlTitle.Controls.Add(this.picClose);
            this.pnlTitle.Controls.Add(this.picChangeWin);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = DockStyle.Top;
            this.pnlTitle.Location = new Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Padding = new Padding(2);
            this.pnlTitle.Size = new Size(780, 82);
            this.pnlTitle.TabIndex = 24;
            this.pnlTitle.MouseDown += new MouseEventHandler(this.pnlTitle_MouseDown);
            // lblVer
            this.lblVer.AutoSize = true;
            this.lblVer.BackColor = Color.Transparent;
            this.lblVer.BorderColor = Color.FromArgb(165, 172, 181);
            this.lblVer.BorderType = DockStyle.None;
            this.lblVer.Font = new Font("微软雅黑", 10f);
            this.lblVer.ForeColor = Color.Silver;
            this.lblVer.Location = new Point(256, 31);
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new Size(75, 20);
            this.lblVer.TabIndex = 25;
            this.lblVer.Text = "Ver:1.0.0.1";
            // picLogo
            this.picLogo.BackColor = Color.Transparent;
            this.picLogo.BackgroundImage = (Image)resources.GetObject("picLogo.BackgroundImage");
            this.picLogo.BackgroundImageLayout = ImageLayout.Zoom;
            this.picLogo.Location = new Point(13, 12);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new Size(60, 55);
            this.picLogo.TabIndex = 24;
            this.picLogo.TabStop = false;
            // picClose
            this.picClose.AccessibleDescription = "关闭窗口";
            this.picClose.AccessibleName = "关闭窗口";
            this.picClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.picClose.BackColor = Color.Transparent;
            this.picClose.BackgroundImage = Properties.Resources.关闭;
            this.picClose.BackgroundImageLayout = ImageLayout.Zoom;
            this.picClose.Location = new Point(720, 24);
            this.picClose.Margin = new Padding(100, 3, 100, 3);
            this.picClose.Name = "picClose";
            this.picClose.Size = new Size(38, 33);
            this.picClose.TabIndex = 23;
            this.picClose.TabStop = false;
            this.picClose.Click += new EventHandler(this.picClose_Click);
            // picChangeWin
            this.picChangeWin.AccessibleDescription = "最小化窗口";
            this.picChangeWin.AccessibleName = "最小化窗口";
            this.picChangeWin.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.picChangeWin.BackColor = Color.Transparent;
            this.picChangeWin.BackgroundImage = Properties.Resources.最小化;
            this.picChangeWin.BackgroundImageLayout = ImageLayout.Zoom;
            this.picChangeWin.Location = new Point(658, 24);
            this.picChangeWin.Margin = new Padding(100, 3, 100, 3);
            this.picChangeWin.Name = "picChangeWin";
            this.picChangeWin.Size = new Size(38, 33);
            this.picChangeWin.TabIndex = 22;
            this.picChangeWin.TabStop = false;
            this.picChangeWin.Click += new EventHandler(this.picChangeWin_Click);
            // lblTitle
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Font = new Font("微软雅黑", 18f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new Point(79, 24);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(191, 30);
            this.lblTitle.TabIndex = 21;
            this.lblTitle.Text = "门店点菜宝服务";
            // panFill
            this.panFill.BorderColor = Color.FromArgb(165, 172, 181);
            this.panFill.BorderType = DockStyle.None;
            this.panFill.Controls.Add(this.tabControlEx1);
            this.panFill.Controls.Add(this.pnlLeft);
            this.panFill.Dock = DockStyle.Fill;
            this.panFill.Location = new Point(0, 82);
            this.panFill.Name = "panFill";
            this.panFill.Size = new Size(780, 645);
            this.panFill.TabIndex = 25;
            // tabControlEx1
            this.tabControlEx1.Controls.Add(this.tabPage1);
            this.tabControlEx1.Controls.Add(this.tabPage2);
            this.tabControlEx1.Controls.Add(this.tabPage3);
            this.tabControlEx1.Controls.Add(this.tabPage4);
            this.tabControlEx1.Dock = DockStyle.Fill;
            this.tabControlEx1.Location = new Point(125, 0);
            this.tabControlEx1.Name = "tabControlEx1";
            this.tabControlEx1.SelectedIndex = 0;
            this.tabControlEx1.Size = new Size(655, 645);
            this.tabControlEx1.TabIndex = 1;
            // tabPage1
            this.tabPage1.Controls.Add(this.btnSave);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.groupBoxEx2);
            this.tabPage1.Controls.Add(this.groupBoxEx1);
            this.tabPage1.Location = new Point(4, 30);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(647, 611);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "参数设置";
            this.tabPage1.UseVisualStyleBackColor = true;
            // label1
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("微软雅黑", 18f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.label1.ForeColor = Color.Red;
            this.label1.Location = new Point(15, 524);
            this.label1.Name = "label1";
            this.label1.Size = new Size(391, 30);
            this.label1.TabIndex = 27;
            this.label1.Text = "注：目前只支持智云厨V2点菜宝";
            // groupBoxEx2
            this.groupBoxEx2.Controls.Add(this.txtBranchNo);
            this.groupBoxEx2.Controls.Add(this.labelEx3);
            this.groupBoxEx2.Controls.Add(this.txtSoftId);
            this.groupBoxEx2.Controls.Add(this.labelEx4);
            this.groupBoxEx2.Controls.Add(this.comboBoxEx1);
            this.groupBoxEx2.Controls.Add(this.labelEx7);
            this.groupBoxEx2.Controls.Add(this.txtJH);
            this.groupBoxEx2.Controls.Add(this.labelEx5);
            this.groupBoxEx2.Controls.Add(this.txtInc);
            this.groupBoxEx2.Controls.Add(this.labelEx6);
            this.groupBoxEx2.ForeColor = Color.Blue;
            this.groupBoxEx2.Location = new Point(8, 157);
            this.groupBoxEx2.Name = "groupBoxEx2";
            this.groupBoxEx2.Size = new Size(631, 343);
            this.groupBoxEx2.TabIndex = 1;
            this.groupBoxEx2.TabStop = false;
            this.groupBoxEx2.Text = "账号设置";
            // comboBoxEx1
            this.comboBoxEx1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxEx1.Font = new Font("微软雅黑", 14f);
            this.comboBoxEx1.FormattingEnabled = true;
            this.comboBoxEx1.Items.AddRange(new object[] { "智云厨V2" });
            this.comboBoxEx1.Location = new Point(125, 252);
            this.comboBoxEx1.Name = "comboBoxEx1";
            this.comboBoxEx1.Size = new Size(180, 33);
            this.comboBoxEx1.TabIndex = 9;
            // labelEx7
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = Color.Transparent;
            this.labelEx7.BorderColor = Color.FromArgb(165, 172, 181);
            this.labelEx7.BorderType = DockStyle.None;
            this.labelEx7.Font = new Font("微软雅黑", 14f);
            this.labelEx7.ForeColor = SystemColors.ControlText;
            this.labelEx7.Location = new Point(27, 256);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new Size(88, 25);
            this.labelEx7.TabIndex = 8;
            this.labelEx7.Text = "点菜宝：";
            // txtJH
            this.txtJH.EnterToTab = false;
            this.txtJH.Font = new Font("微软雅黑", 14f);
            this.txtJH.Location = new Point(428, 160);
            this.txtJH.Name = "txtJH";
            this.txtJH.Size = new Size(180, 32);
            this.txtJH.TabIndex = 7;
            // labelEx5
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = Color.Transparent;
            this.labelEx5.BorderColor = Color.FromArgb(165, 172, 181);
            this.labelEx5.BorderType = DockStyle.None;
            this.labelEx5.Font = new Font("微软雅黑", 14f);
            this.labelEx5.ForeColor = SystemColors.ControlText;
            this.labelEx5.Location = new Point(357, 163);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new Size(69, 25);
            this.labelEx5.TabIndex = 6;
            this.labelEx5.Text = "机号：";
            // txtInc
            this.txtInc.EnterToTab = false;
            this.txtInc.Font = new Font("微软雅黑", 14f);
            this.txtInc.Location = new Point(125, 160);
            this.txtInc.Name = "txtInc";
            this.txtInc.Size = new Size(180, 32);
            this.txtInc.TabIndex = 5;
            // labelEx6
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = Color.Transparent;
            this.labelEx6.BorderColor = Color.FromArgb(165, 172, 181);
            this.labelEx6.BorderType = DockStyle.None;
            this.labelEx6.Font = new Font("微软雅黑", 14f);
            this.labelEx6.ForeColor = SystemColors.ControlText;
            this.labelEx6.Location = new Point(8, 163);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new Size(107, 25);
            this.labelEx6.TabIndex = 4;
            this.labelEx6.Text = "门店名称：";
            // groupBoxEx1
            this.groupBoxEx1.Controls.Add(this.txtPosPort);
            this.groupBoxEx1.Controls.Add(this.labelEx2);
            this.groupBoxEx1.Controls.Add(this.txtPosIP);
            this.groupBoxEx1.Controls.Add(this.labelEx1);
            this.groupBoxEx1.ForeColor = Color.Blue;
            this.groupBoxEx1.Location = new Point(8, 8);
            this.groupBoxEx1.Name = "groupBoxEx1";
            this.groupBoxEx1.Size = new Size(631, 141);
            this.groupBoxEx1.TabIndex = 0;
            this.groupBoxEx1.TabStop = false;
            this.groupBoxEx1.Text = "服务设置";
            // txtPosPort
            this.txtPosPort.EnterToTab = false;
            this.txtPosPort.Font = new Font("微软雅黑", 14f);
            this.txtPosPort.Location = new Point(428, 59);
            this.txtPosPort.Name = "txtPosPort";
            this.txtPosPort.Size = new Size(180, 32);
            this.txtPosPort.TabIndex = 3;
            // labelEx2
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = Color.Transparent;
            this.labelEx2.BorderColor = Color.FromArgb(165, 172, 181);
            this.labelEx2.BorderType = DockStyle.None;
            this.labelEx2.Font = new Font("微软雅黑", 14f);
            this.labelEx2.ForeColor = SystemColors.ControlText;
            this.labelEx2.Location = new Point(338, 62);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new Size(88, 25);
            this.labelEx2.TabIndex = 2;
            this.labelEx2.Text = "端口号：";
            // txtPosIP
            this.txtPosIP.EnterToTab = false;
            this.txtPosIP.Font = new Font("微软雅黑", 14f);
            this.txtPosIP.Location = new Point(125, 59);
            this.txtPosIP.Name = "txtPosIP";
            this.txtPosIP.Size = new Size(180, 32);
            this.txtPosIP.TabIndex = 1;
            // labelEx1
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = Color.Transparent;
            this.labelEx1.BorderColor = Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = DockStyle.None;
            this.labelEx1.Font = new Font("微软雅黑", 14f);
            this.labelEx1.ForeColor = SystemColors.ControlText;
            this.labelEx1.Location = new Point(8, 62);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new Size(107, 25);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "服务地址：";
            // tabPage2
            this.tabPage2.Controls.Add(this.linkLabel2);
            this.tabPage2.Controls.Add(this.linkLabel1);
            this.tabPage2.Location = new Point(4, 30);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(647, 611);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "帮助说明";
            this.tabPage2.UseVisualStyleBackColor = true;
            // tabPage3
            this.tabPage3.Controls.Add(this.panelEx1);
            this.tabPage3.Controls.Add(this.rtbExport);
            this.tabPage3.Controls.Add(this.btnAll1);
            this.tabPage3.Controls.Add(this.btnExport1);
            this.tabPage3.Controls.Add(this.btnInvert1);
            this.tabPage3.Location = new Point(4, 30);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new Padding(3);
            this.tabPage3.Size = new Size(647, 611);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "数据导出";
            this.tabPage3.UseVisualStyleBackColor = true;
            // tabPage4
            this.tabPage4.Controls.Add(this.btnShowWX);
            this.tabPage4.Controls.Add(this.btnStartWX);
            this.tabPage4.Controls.Add(this.btnCloseWX);
            this.tabPage4.Controls.Add(this.groupBoxEx4);
            this.tabPage4.Controls.Add(this.groupBoxEx3);
            this.tabPage4.Location = new Point(4, 30);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new Size(647, 611);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "数据记录";
            this.tabPage4.UseVisualStyleBackColor = true;
            // groupBoxEx3
            this.groupBoxEx3.Controls.Add(this.rtb_js);
            this.groupBoxEx3.ForeColor = Color.Blue;
            this.groupBoxEx3.Location = new Point(8, 8);
            this.groupBoxEx3.Name = "groupBoxEx3";
            this.groupBoxEx3.Size = new Size(631, 240);
            this.groupBoxEx3.TabIndex = 1;
            this.groupBoxEx3.TabStop = false;
            this.groupBoxEx3.Text = "接收消息";
            // pnlLeft
            this.pnlLeft.BorderColor = Color.FromArgb(165, 172, 181);
            this.pnlLeft.BorderType = DockStyle.None;
            this.pnlLeft.Controls.Add(this.pictureBoxEx4);
            this.pnlLeft.Controls.Add(this.pictureBoxEx3);
            this.pnlLeft.Controls.Add(this.pictureBoxEx2);
            this.pnlLeft.Controls.Add(this.pictureBoxEx1);
            this.pnlLeft.Dock = DockStyle.Left;
            this.pnlLeft.Location = new Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new Size(125, 645);
            this.pnlLeft.TabIndex = 0;
            // pictureBoxEx4
            this.pictureBoxEx4.Image = Properties.Resources.数据记录;
            this.pictureBoxEx4.Location = new Point(7, 330);
            this.pictureBoxEx4.Name = "pictureBoxEx4";
            this.pictureBoxEx4.Size = new Size(112, 49);
            this.pictureBoxEx4.TabIndex = 3;
            this.pictureBoxEx4.TabStop = false;
            this.pictureBoxEx4.Click += new EventHandler(this.pictureBoxEx4_Click);
            // pictureBoxEx3
            this.pictureBoxEx3.Image = Properties.Resources.数据导出;
            this.pictureBoxEx3.Location = new Point(7, 230);
            this.pictureBoxEx3.Name = "pictureBoxEx3";
            this.pictureBoxEx3.Size = new Size(112, 49);
            this.pictureBoxEx3.TabIndex = 2;
            this.pictureBoxEx3.TabStop = false;
            this.pictureBoxEx3.Click += new EventHandler(this.pictureBoxEx3_Click);
            // pictureBoxEx2
            this.pictureBoxEx2.Image = Properties.Resources.帮助说明;
            this.pictureBoxEx2.Location = new Point(7, 130);
            this.pictureBoxEx2.Name = "pictureBoxEx2";
            this.pictureBoxEx2.Size = new Size(112, 49);
            this.pictureBoxEx2.TabIndex = 1;
            this.pictureBoxEx2.TabStop = false;
            this.pictureBoxEx2.Click += new EventHandler(this.pictureBoxEx2_Click);
            // pictureBoxEx1
            this.pictureBoxEx1.Image = Properties.Resources.参数设置;
            this.pictureBoxEx1.Location = new Point(7, 30);
            this.pictureBoxEx1.Name = "pictureBoxEx1";
            this.pictureBoxEx1.Size = new Size(112, 49);
            this.pictureBoxEx1.TabIndex = 0;
            this.pictureBoxEx1.TabStop = false;
            this.pictureBoxEx1.Click += new EventHandler(this.pictureBoxEx1_Click);
            // rtb_js
            this.rtb_js.BorderStyle = BorderStyle.None;
            this.rtb_js.Dock = DockStyle.Fill;
            this.rtb_js.Location = new Point(3, 25);
            this.rtb_js.Name = "rtb_js";
            this.rtb_js.Size = new Size(625, 212);
            this.rtb_js.TabIndex = 5;
            this.rtb_js.Text = "";
            // groupBoxEx4
            this.groupBoxEx4.Controls.Add(this.richTextBox1);
            this.groupBoxEx4.ForeColor = Color.Blue;
            this.groupBoxEx4.Location = new Point(8, 260);
            this.groupBoxEx4.Name = "groupBoxEx4";
            this.groupBoxEx4.Size = new Size(631, 240);
            this.groupBoxEx4.TabIndex = 2;
            this.groupBoxEx4.TabStop = false;
            this.groupBoxEx4.Text = "返回消息";
            // richTextBox1
            this.richTextBox1.BorderStyle = BorderStyle.None;
            this.richTextBox1.Dock = DockStyle.Fill;
            this.richTextBox1.Location = new Point(3, 25);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new Size(625, 212);
            this.richTextBox1.TabIndex = 5;
            this.richTextBox1.Text = "";
            // btnSave
            this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnSave.BorderColor = Color.FromArgb(220, 218, 218);
            this.btnSave.BorderType = DockStyle.None;
            this.btnSave.BtnStyle = ButtonEx.ButtonStyle.Blue;
            this.btnSave.ButtonGotColor = Color.FromArgb(104, 164, 245);
            this.btnSave.ButtonLostColor = Color.FromArgb(60, 125, 214);
            this.btnSave.ButtonText = "保存";
            this.btnSave.buttonValue = null;
            this.btnSave.CornerRadius = 8;
            this.btnSave.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnSave.ForeFont = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnSave.Grp = 2;
            this.btnSave.Location = new Point(549, 533);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(80, 50);
            this.btnSave.TabIndex = 28;
            this.btnSave.TabStop = false;
            this.btnSave.TextAlign = ContentAlignment.MiddleCenter;
            this.btnSave.UseVisualStyleBackColor = false;
            // btnCloseWX
            this.btnCloseWX.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnCloseWX.BorderColor = Color.FromArgb(254, 178, 69);
            this.btnCloseWX.BorderType = DockStyle.None;
            this.btnCloseWX.BtnStyle = ButtonEx.ButtonStyle.Orange;
            this.btnCloseWX.ButtonGotColor = Color.FromArgb(238, 117, 31);
            this.btnCloseWX.ButtonLostColor = Color.FromArgb(243, 136, 61);
            this.btnCloseWX.ButtonText = "关闭无线终端";
            this.btnCloseWX.buttonValue = null;
            this.btnCloseWX.CornerRadius = 8;
            this.btnCloseWX.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnCloseWX.ForeFont = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnCloseWX.Grp = 2;
            this.btnCloseWX.Location = new Point(499, 533);
            this.btnCloseWX.Name = "btnCloseWX";
            this.btnCloseWX.Size = new Size(130, 50);
            this.btnCloseWX.TabIndex = 22;
            this.btnCloseWX.TabStop = false;
            this.btnCloseWX.TextAlign = ContentAlignment.MiddleCenter;
            this.btnCloseWX.UseVisualStyleBackColor = false;
            // btnStartWX
            this.btnStartWX.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnStartWX.BorderColor = Color.FromArgb(220, 218, 218);
            this.btnStartWX.BorderType = DockStyle.None;
            this.btnStartWX.BtnStyle = ButtonEx.ButtonStyle.Blue;
            this.btnStartWX.ButtonGotColor = Color.FromArgb(104, 164, 245);
            this.btnStartWX.ButtonLostColor = Color.FromArgb(60, 125, 214);
            this.btnStartWX.ButtonText = "启动无线终端";
            this.btnStartWX.buttonValue = null;
            this.btnStartWX.CornerRadius = 8;
            this.btnStartWX.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnStartWX.ForeFont = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnStartWX.Grp = 2;
            this.btnStartWX.Location = new Point(337, 533);
            this.btnStartWX.Name = "btnStartWX";
            this.btnStartWX.Size = new Size(130, 50);
            this.btnStartWX.TabIndex = 31;
            this.btnStartWX.TabStop = false;
            this.btnStartWX.TextAlign = ContentAlignment.MiddleCenter;
            this.btnStartWX.UseVisualStyleBackColor = false;
            // btnShowWX
            this.btnShowWX.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnShowWX.BorderColor = Color.FromArgb(254, 178, 69);
            this.btnShowWX.BorderType = DockStyle.None;
            this.btnShowWX.BtnStyle = ButtonEx.ButtonStyle.Blue;
            this.btnShowWX.ButtonGotColor = Color.FromArgb(104, 164, 245);
            this.btnShowWX.ButtonLostColor = Color.FromArgb(60, 125, 214);
            this.btnShowWX.ButtonText = "显示无线终端";
            this.btnShowWX.buttonValue = null;
            this.btnShowWX.CornerRadius = 8;
            this.btnShowWX.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnShowWX.ForeFont = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnShowWX.Grp = 2;
            this.btnShowWX.Location = new Point(178, 533);
            this.btnShowWX.Name = "btnShowWX";
            this.btnShowWX.Size = new Size(130, 50);
            this.btnShowWX.TabIndex = 32;
            this.btnShowWX.TabStop = false;
            this.btnShowWX.TextAlign = ContentAlignment.MiddleCenter;
            this.btnShowWX.UseVisualStyleBackColor = false;
            // btnInvert1
            this.btnInvert1.BorderColor = Color.FromArgb(254, 178, 69);
            this.btnInvert1.BorderType = DockStyle.None;
            this.btnInvert1.BtnStyle = ButtonEx.ButtonStyle.Blue;
            this.btnInvert1.ButtonGotColor = Color.FromArgb(104, 164, 245);
            this.btnInvert1.ButtonLostColor = Color.FromArgb(60, 125, 214);
            this.btnInvert1.ButtonText = "反选";
            this.btnInvert1.buttonValue = null;
            this.btnInvert1.CornerRadius = 8;
            this.btnInvert1.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnInvert1.ForeFont = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnInvert1.Grp = 2;
            this.btnInvert1.Location = new Point(396, 533);
            this.btnInvert1.Name = "btnInvert1";
            this.btnInvert1.Size = new Size(100, 50);
            this.btnInvert1.TabIndex = 25;
            this.btnInvert1.TabStop = false;
            this.btnInvert1.TextAlign = ContentAlignment.MiddleCenter;
            this.btnInvert1.UseVisualStyleBackColor = false;
            // btnExport1
            this.btnExport1.BorderColor = Color.FromArgb(254, 178, 69);
            this.btnExport1.BorderType = DockStyle.None;
            this.btnExport1.BtnStyle = ButtonEx.ButtonStyle.Blue;
            this.btnExport1.ButtonGotColor = Color.FromArgb(104, 164, 245);
            this.btnExport1.ButtonLostColor = Color.FromArgb(60, 125, 214);
            this.btnExport1.ButtonText = "导出数据";
            this.btnExport1.buttonValue = null;
            this.btnExport1.CornerRadius = 8;
            this.btnExport1.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnExport1.ForeFont = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnExport1.Grp = 2;
            this.btnExport1.Location = new Point(529, 533);
            this.btnExport1.Name = "btnExport1";
            this.btnExport1.Size = new Size(100, 50);
            this.btnExport1.TabIndex = 26;
            this.btnExport1.TabStop = false;
            this.btnExport1.TextAlign = ContentAlignment.MiddleCenter;
            this.btnExport1.UseVisualStyleBackColor = false;
            // btnAll1
            this.btnAll1.BorderColor = Color.FromArgb(254, 178, 69);
            this.btnAll1.BorderType = DockStyle.None;
            this.btnAll1.BtnStyle = ButtonEx.ButtonStyle.Blue;
            this.btnAll1.ButtonGotColor = Color.FromArgb(104, 164, 245);
            this.btnAll1.ButtonLostColor = Color.FromArgb(60, 125, 214);
            this.btnAll1.ButtonText = "全选";
            this.btnAll1.buttonValue = null;
            this.btnAll1.CornerRadius = 8;
            this.btnAll1.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnAll1.ForeFont = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.btnAll1.Grp = 2;
            this.btnAll1.Location = new Point(261, 533);
            this.btnAll1.Name = "btnAll1";
            this.btnAll1.Size = new Size(100, 50);
            this.btnAll1.TabIndex = 27;
            this.btnAll1.TabStop = false;
            this.btnAll1.TextAlign = ContentAlignment.MiddleCenter;
            this.btnAll1.UseVisualStyleBackColor = false;
            // rtbExport
            this.rtbExport.BorderStyle = BorderStyle.FixedSingle;
            this.rtbExport.Location = new Point(5, 205);
            this.rtbExport.Name = "rtbExport";
            this.rtbExport.Size = new Size(637, 300);
            this.rtbExport.TabIndex = 28;
            this.rtbExport.Text = "";
            // panelEx1
            this.panelEx1.AutoScroll = true;
            this.panelEx1.BorderColor = Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = DockStyle.None;
            this.panelEx1.Dock = DockStyle.Top;
            this.panelEx1.Location = new Point(3, 3);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new Size(641, 200);
            this.panelEx1.TabIndex = 29;
            // linkLabel1
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new Point(19, 43);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(122, 21);
            this.linkLabel1.TabIndex = 0;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "基站说明书下载";
            this.linkLabel1.TextAlign = ContentAlignment.MiddleCenter;
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // linkLabel2
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new Point(194, 43);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new Size(138, 21);
            this.linkLabel2.TabIndex = 1;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "点菜宝说明书下载";
            this.linkLabel2.TextAlign = ContentAlignment.MiddleCenter;
            this.linkLabel2.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // ntfMenu
            this.ntfMenu.BalloonTipIcon = ToolTipIcon.Info;
            this.ntfMenu.ContextMenuStrip = this.contextMenu;
            this.ntfMenu.Icon = (Icon)resources.GetObject("ntfMenu.Icon");
            this.ntfMenu.Text = "门店点菜宝服务";
            this.ntfMenu.Visible = true;
            this.ntfMenu.MouseDoubleClick += new MouseEventHandler(this.ntfMenu_MouseDoubleClick);
            // txtBranchNo
            this.txtBranchNo.EnterToTab = false;
            this.txtBranchNo.Font = new Font("微软雅黑", 14f);
            this.txtBranchNo.Location = new Point(428, 76);
            this.txtBranchNo.Name = "txtBranchNo";
            this.txtBranchNo.ReadOnly = true;
            this.txtBranchNo.Size = new Size(180, 32);
            this.txtBranchNo.TabIndex = 13;
            // labelEx3
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = Color.Transparent;
            this.labelEx3.BorderColor = Color.FromArgb(165, 172, 181);
            this.labelEx3.BorderType = DockStyle.None;
            this.labelEx3.Font = new Font("微软雅黑", 14f);
            this.labelEx3.ForeColor = SystemColors.ControlText;
            this.labelEx3.Location = new Point(357, 79);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new Size(69, 25);
            this.labelEx3.TabIndex = 12;
            this.labelEx3.Text = "机构：";
            // txtSoftId
            this.txtSoftId.EnterToTab = false;
            this.txtSoftId.Font = new Font("微软雅黑", 14f);
            this.txtSoftId.Location = new Point(125, 76);
            this.txtSoftId.Name = "txtSoftId";
            this.txtSoftId.ReadOnly = true;
            this.txtSoftId.Size = new Size(180, 32);
            this.txtSoftId.TabIndex = 11;
            // labelEx4
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = Color.Transparent;
            this.labelEx4.BorderColor = Color.FromArgb(165, 172, 181);
            this.labelEx4.BorderType = DockStyle.None;
            this.labelEx4.Font = new Font("微软雅黑", 14f);
            this.labelEx4.ForeColor = SystemColors.ControlText;
            this.labelEx4.Location = new Point(8, 79);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new Size(89, 25);
            this.labelEx4.TabIndex = 10;
            this.labelEx4.Text = "企业ID：";
            // contextMenu
            this.contextMenu.Items.AddRange(new ToolStripItem[] { this.tsmShow, this.tsmExit });
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new Size(125, 48);
            // tsmShow
            this.tsmShow.Name = "tsmShow";
            this.tsmShow.Size = new Size(152, 22);
            this.tsmShow.Text = "显示窗口";
            this.tsmShow.Click += new EventHandler(this.tsmShow_Click);
            // tsmExit
            this.tsmExit.Name = "tsmExit";
            this.tsmExit.Size = new Size(152, 22);
            this.tsmExit.Text = "退出软件";
            this.tsmExit.Click += new EventHandler(this.tsmExit_Click);
            // FrmMain
            this.AutoScaleDimensions = new SizeF(10f, 21f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(780, 727);
            this.Controls.Add(this.panFill);
            this.Controls.Add(this.pnlTitle);
            this.Font = new Font("微软雅黑", 12f);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(4, 5, 4, 5);
            this.Name = "FrmMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "门店点菜宝服务";
            this.Load += new EventHandler(this.FrmMain_Load);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((ISupportInitialize)this.picLogo).EndInit();
            ((ISupportInitialize)this.picClose).EndInit();
            ((ISupportInitialize)this.picChangeWin).EndInit();
            this.panFill.ResumeLayout(false);
            this.tabControlEx1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBoxEx2.ResumeLayout(false);
            this.groupBoxEx2.PerformLayout();
            this.groupBoxEx1.ResumeLayout(false);
            this.groupBoxEx1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.groupBoxEx3.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBoxEx4).EndInit();
            ((ISupportInitialize)this.pictureBoxEx3).EndInit();
            ((ISupportInitialize)this.pictureBoxEx2).EndInit();
            ((ISupportInitialize)this.pictureBoxEx1).EndInit();
            this.groupBoxEx4.ResumeLayout(false);
            ((ISupportInitialize)this.btnSave).EndInit();
            ((ISupportInitialize)this.btnCloseWX).EndInit();
            ((ISupportInitialize)this.btnStartWX).EndInit();
            ((ISupportInitialize)this.btnShowWX).EndInit();
            ((ISupportInitialize)this.btnInvert1).EndInit();
            ((ISupportInitialize)this.btnExport1).EndInit();
            ((ISupportInitialize)this.btnAll1).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Releases mouse capture, then sends a system message to the form's own handle. Any
        /// exception is swallowed so a press on the title panel never surfaces an error.
        /// </summary>
        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                FrmMain.ReleaseCapture();
                FrmMain.SendMessage(this.Handle, 274, 61458, 0);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Becomes true only when exit is confirmed from the tray menu, and is reset to false when
        /// the close image hides the window.
        /// </summary>
        private bool isClose = false;

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // Painted first, so the cover labels exist even if reading the configuration below
            // throws.
            this.pnlMainPaint();
            try
            {
                string[] strArray1 = ConfigurationManager.AppSettings["posSrv"]?.Split('/');
                if (strArray1 != null && strArray1.Length > 3)
                {
                    string[] strArray2 = strArray1[2].Split(':');
                    if (strArray2 != null && strArray2.Length == 2)
                    {
                        this.txtPosIP.Text = strArray2[0];
                        this.txtPosPort.Text = strArray2[1];
                    }
                }
                //获取客户端程序所在的文件目录的绝对路径
                file = AppDomain.CurrentDomain.BaseDirectory.Replace("DataMobles\\", "");
                // Looks for the INI file in the base directory first and falls back to DataTrans.
                // If neither exists, the fallback path is still passed to IniFile.
                filePath = Path.Combine(file, "MILELOR.Food.ini");
                if (!File.Exists(filePath))
                    filePath = Path.Combine(file, "DataTrans", "MILELOR.Food.ini");

                IniFile iniFile = new IniFile(filePath);
                Log.WriteDebug(typeof(FrmMoble), filePath);
                // Each value is written to both the text box and SysParam. A missing key yields
                // the empty default.
                txtInc.Text = SysParam.Company.Inc = iniFile.IniReadValue("UserInfo", "Inc", "");
                txtJH.Text = SysParam.Jh = iniFile.IniReadValue("UserInfo", "Jh", "");

                this.lblVer.Text = "Ver:" + BizCommon.GetLocalVer();

                // The stored value is encrypted. An empty stored value skips decryption and the
                // check, leaving softid empty. A non-empty value that decrypts to blank is treated
                // as tampered, so the user is told and the application exit is requested.
                string softid = BizSystem.GetValue(0, Utils.ToStringEx((int)DicDataStoreCls.配置项.SoftId));
                Log.WriteDebug(typeof(FrmMoble), "加密softid:" + softid);
                if (!string.IsNullOrWhiteSpace(softid))
                {
                    softid = IOEDString.Out(softid, "SOFTID_KEY_PLACEHOLDER");

                    Log.WriteDebug(typeof(FrmMoble), "解密softid:" + softid);
                    if (string.IsNullOrWhiteSpace(softid))
                    {
                        MILELOR.Food.ControlEx.MessageBoxEx.Show("数据库企业ID被篡改，软件无法正常使用");
                        Log.WriteDebug(typeof(FrmMoble), "数据库企业ID被篡改，软件无法正常使用");
                        Application.Exit();
                    }
                }

                // Same read, decrypt and tamper check as softid, but for the branch number with
                // its own key.
                string branchno = BizSystem.GetValue(0, Utils.ToStringEx((int)DicDataStoreCls.配置项.BranchNo));
                Log.WriteDebug(typeof(FrmMoble), "加密branchno:" + branchno);
                if (!string.IsNullOrWhiteSpace(branchno))
                {
                    branchno = IOEDString.Out(branchno, "BRANCHNO_KEY_PLACEHOLDER");

                    Log.WriteDebug(typeof(FrmMoble), "解密branchno:" + branchno);
                    if (string.IsNullOrWhiteSpace(branchno))
                    {
                        MILELOR.Food.ControlEx.MessageBoxEx.Show("数据库机构编号被篡改，软件无法正常使用");
                        Log.WriteDebug(typeof(FrmMoble), "数据库机构编号被篡改，软件无法正常使用");
                        Application.Exit();
                    }
                }

                this.txtBranchNo.Text = SysParam.BranchNo = branchno;
                SysParam.softId = Utils.ToIntEx(softid);
                this.txtSoftId.Text = softid;
                // Any exception anywhere in loading is only logged, so the form stays open with
                // whatever fields were filled before the failure.
                SysParam.PosMenu = new BizCls().GetISMenu();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }


        /// <summary>
        /// Adds two labels to panFill at x 125, just right of pnlLeft. The first is a 30-pixel
        /// WhiteSmoke strip over the top of the tab control, where its headers sit, since pages
        /// start at y 30. The second is a 1-pixel black line under it. BringToFront keeps both
        /// above the tab control, so pages are switched through the left-hand images.
        /// </summary>
        private void pnlMainPaint()
        {
            Label label1 = new Label();
            this.panFill.Controls.Add(label1);
            label1.Location = new Point(125, 0);
            label1.Name = "lblzd";
            label1.ForeColor = Color.WhiteSmoke;
            label1.BackColor = Color.WhiteSmoke;
            label1.Size = new Size(655, 30);
            label1.Text = string.Empty;
            label1.BringToFront();
            Label label2 = new Label();
            this.panFill.Controls.Add(label2);
            label2.Location = new Point(125, 30);
            label2.Name = "lblBlack";
            label2.ForeColor = Color.Black;
            label2.BackColor = Color.Black;
            label2.Size = new Size(653, 1);
            label2.Text = string.Empty;
            label2.BringToFront();
        }

        private void pictureBoxEx1_Click(object sender, EventArgs e) => this.tabControlEx1.SelectedTab = this.tabPage1;

        private void pictureBoxEx2_Click(object sender, EventArgs e) => this.tabControlEx1.SelectedTab = this.tabPage2;

        private void pictureBoxEx3_Click(object sender, EventArgs e) => this.tabControlEx1.SelectedTab = this.tabPage3;

        private void pictureBoxEx4_Click(object sender, EventArgs e) => this.tabControlEx1.SelectedTab = this.tabPage4;

        /// <summary>
        /// Toggles between minimized and normal. Any other state, such as maximized, is treated as
        /// not normal and returns to normal.
        /// </summary>
        private void picChangeWin_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.WindowState == FormWindowState.Normal)
                {
                    this.WindowState = FormWindowState.Minimized;
                }
                else
                {
                    this.WindowState = FormWindowState.Normal;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMoble), ex);
            }
        }

        /// <summary>
        /// Does not close the form. It minimizes it, removes it from the taskbar and keeps the tray
        /// icon showing, so the service keeps running.
        /// </summary>
        private void picClose_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
            this.ShowInTaskbar = false;
            this.ntfMenu.Visible = true;
            this.isClose = false;
        }

        /// <summary>
        /// Restores only from the minimized state, re-adding the taskbar entry 200 ms before
        /// changing the window state. Activate runs in every case to bring the window forward.
        /// </summary>
        private void ntfMenu_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                try
                {
                    this.ShowInTaskbar = true;
                    System.Threading.Thread.Sleep(200);
                    this.WindowState = FormWindowState.Normal;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), ex);
                }
            }
            this.Activate();
        }

        /// <summary>
        /// Same restore sequence as the tray double-click, but applied unconditionally whatever the
        /// current window state.
        /// </summary>
        private void tsmShow_Click(object sender, EventArgs e)
        {
            this.ShowInTaskbar = true;
            System.Threading.Thread.Sleep(200);
            this.WindowState = FormWindowState.Normal;
            this.Activate();
        }

        /// <summary>
        /// Runs only when the confirmation returns OK. The tray icon is disposed before exiting so
        /// it is removed from the notification area. Program.Application_ApplicationExit is then
        /// called directly, before Application.Exit.
        /// </summary>
        private void tsmExit_Click(object sender, EventArgs e)
        {
            if (MILELOR.Food.ControlEx.MessageBoxEx.ShowQuestion("是否确定退出门店点菜宝服务？", "云厨软件") == DialogResult.OK)
            {
                this.isClose = true;
                this.ntfMenu.Dispose();
                Program.Application_ApplicationExit(sender, e);
                Application.Exit();
            }
        }



        /// <summary>
        /// Starts iexplore.exe directly rather than the default browser. linkLabel2 passes the same
        /// argument.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) => System.Diagnostics.Process.Start("iexplore.exe", "www.baidu.com");

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) => System.Diagnostics.Process.Start("iexplore.exe", "www.baidu.com");
    }
}
