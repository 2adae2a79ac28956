using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IniFile = MILELOR.Utility.IniFile;
using System.Runtime.InteropServices;
using MILELOR.Food.ControlEx;
namespace MILELOR.Food.Transfer
{
    public partial class TransFrmMain
    {
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransFrmMain));
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblVer = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.picClose = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.ntyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.conMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tscExit = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlMain = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.rtxtLog = new System.Windows.Forms.RichTextBox();
            this.contextMenuStripEx1 = new MILELOR.Food.ControlEx.ContextMenuStripEx(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlMenu = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlManualOper = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblManualOper = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.picManualOper = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.pnlSet = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblSet = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.picSet = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.pnlStop = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblStop = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.picStop = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.pnlStart = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblStart = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.picStart = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.conMenu.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.contextMenuStripEx1.SuspendLayout();
            this.pnlMenu.SuspendLayout();
            this.pnlManualOper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picManualOper)).BeginInit();
            this.pnlSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSet)).BeginInit();
            this.pnlStop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStop)).BeginInit();
            this.pnlStart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStart)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(65, 73, 86);
            this.pnlTitle.Controls.Add(this.lblVer);
            this.pnlTitle.Controls.Add(this.picClose);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Controls.Add(this.picLogo);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Padding = new System.Windows.Forms.Padding(2);
            this.pnlTitle.Size = new System.Drawing.Size(690, 82);
            this.pnlTitle.TabIndex = 4;
            this.pnlTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseDown);
            // 
            // lblVer
            // 
            this.lblVer.AutoSize = true;
            this.lblVer.BackColor = System.Drawing.Color.Transparent;
            this.lblVer.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVer.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVer.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVer.ForeColor = System.Drawing.Color.Silver;
            this.lblVer.Location = new System.Drawing.Point(295, 31);
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new System.Drawing.Size(75, 20);
            this.lblVer.TabIndex = 23;
            this.lblVer.Text = "Ver:1.0.0.1";
            // 
            // picClose
            // 
            this.picClose.AccessibleDescription = "关闭窗口";
            this.picClose.AccessibleName = "关闭窗口";
            this.picClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picClose.BackColor = System.Drawing.Color.Transparent;
            this.picClose.BackgroundImage = global::MILELOR.Food.Transfer.Properties.Resources.关闭;
            this.picClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picClose.Location = new System.Drawing.Point(641, 18);
            this.picClose.Margin = new System.Windows.Forms.Padding(100, 3, 100, 3);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(38, 33);
            this.picClose.TabIndex = 22;
            this.picClose.TabStop = false;
            this.picClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(79, 24);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(239, 30);
            this.lblTitle.TabIndex = 21;
            this.lblTitle.Text = "门店同步云端工具";
            // 
            // picLogo
            // 
            this.picLogo.BackColor = System.Drawing.Color.Transparent;
            this.picLogo.BackgroundImage = global::MILELOR.Food.Transfer.Properties.Resources.云端同步;
            this.picLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picLogo.Location = new System.Drawing.Point(12, 10);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(60, 55);
            this.picLogo.TabIndex = 19;
            this.picLogo.TabStop = false;
            // 
            // ntyIcon
            // 
            this.ntyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ntyIcon.ContextMenuStrip = this.conMenu;
            this.ntyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("ntyIcon.Icon")));
            this.ntyIcon.Text = "数据传输工具";
            this.ntyIcon.Visible = true;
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
            // pnlMain
            // 
            this.pnlMain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMain.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMain.Controls.Add(this.rtxtLog);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 182);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(690, 368);
            this.pnlMain.TabIndex = 6;
            // 
            // rtxtLog
            // 
            this.rtxtLog.BackColor = System.Drawing.Color.White;
            this.rtxtLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtxtLog.ContextMenuStrip = this.contextMenuStripEx1;
            this.rtxtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtxtLog.Location = new System.Drawing.Point(0, 0);
            this.rtxtLog.Name = "rtxtLog";
            this.rtxtLog.ReadOnly = true;
            this.rtxtLog.Size = new System.Drawing.Size(688, 366);
            this.rtxtLog.TabIndex = 1;
            this.rtxtLog.Text = "";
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
            // pnlMenu
            // 
            this.pnlMenu.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlMenu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMenu.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMenu.Controls.Add(this.pnlManualOper);
            this.pnlMenu.Controls.Add(this.pnlSet);
            this.pnlMenu.Controls.Add(this.pnlStop);
            this.pnlMenu.Controls.Add(this.pnlStart);
            this.pnlMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMenu.Location = new System.Drawing.Point(0, 82);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(690, 100);
            this.pnlMenu.TabIndex = 5;
            // 
            // pnlManualOper
            // 
            this.pnlManualOper.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlManualOper.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlManualOper.Controls.Add(this.lblManualOper);
            this.pnlManualOper.Controls.Add(this.picManualOper);
            this.pnlManualOper.Location = new System.Drawing.Point(393, 9);
            this.pnlManualOper.Name = "pnlManualOper";
            this.pnlManualOper.Size = new System.Drawing.Size(90, 80);
            this.pnlManualOper.TabIndex = 7;
            this.pnlManualOper.Click += new System.EventHandler(this.btnManual_click);
            this.pnlManualOper.MouseEnter += new System.EventHandler(this.pnlManualOper_MouseEnter);
            this.pnlManualOper.MouseLeave += new System.EventHandler(this.pnlManualOper_MouseLeave);
            // 
            // lblManualOper
            // 
            this.lblManualOper.AutoSize = true;
            this.lblManualOper.BackColor = System.Drawing.Color.Transparent;
            this.lblManualOper.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblManualOper.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblManualOper.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblManualOper.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(63)))), ((int)(((byte)(63)))));
            this.lblManualOper.Location = new System.Drawing.Point(8, 54);
            this.lblManualOper.Name = "lblManualOper";
            this.lblManualOper.Size = new System.Drawing.Size(74, 21);
            this.lblManualOper.TabIndex = 2;
            this.lblManualOper.Text = "手动同步";
            this.lblManualOper.Click += new System.EventHandler(this.btnManual_click);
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
            this.picManualOper.TabIndex = 1;
            this.picManualOper.TabStop = false;
            this.picManualOper.Click += new System.EventHandler(this.btnManual_click);
            this.picManualOper.MouseEnter += new System.EventHandler(this.pnlManualOper_MouseEnter);
            this.picManualOper.MouseLeave += new System.EventHandler(this.pnlManualOper_MouseLeave);
            // 
            // pnlSet
            // 
            this.pnlSet.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlSet.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlSet.Controls.Add(this.lblSet);
            this.pnlSet.Controls.Add(this.picSet);
            this.pnlSet.Location = new System.Drawing.Point(30, 9);
            this.pnlSet.Name = "pnlSet";
            this.pnlSet.Size = new System.Drawing.Size(90, 80);
            this.pnlSet.TabIndex = 6;
            this.pnlSet.Click += new System.EventHandler(this.pnlSet_Click);
            this.pnlSet.MouseEnter += new System.EventHandler(this.pnlSet_MouseEnter);
            this.pnlSet.MouseLeave += new System.EventHandler(this.pnlSet_MouseLeave);
            // 
            // lblSet
            // 
            this.lblSet.AutoSize = true;
            this.lblSet.BackColor = System.Drawing.Color.Transparent;
            this.lblSet.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblSet.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblSet.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSet.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(63)))), ((int)(((byte)(63)))));
            this.lblSet.Location = new System.Drawing.Point(8, 54);
            this.lblSet.Name = "lblSet";
            this.lblSet.Size = new System.Drawing.Size(74, 21);
            this.lblSet.TabIndex = 2;
            this.lblSet.Text = "参数设置";
            this.lblSet.Click += new System.EventHandler(this.pnlSet_Click);
            this.lblSet.MouseEnter += new System.EventHandler(this.pnlSet_MouseEnter);
            this.lblSet.MouseLeave += new System.EventHandler(this.pnlSet_MouseLeave);
            // 
            // picSet
            // 
            this.picSet.BackgroundImage = global::MILELOR.Food.Transfer.Properties.Resources.参数设置;
            this.picSet.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picSet.Location = new System.Drawing.Point(24, 5);
            this.picSet.Name = "picSet";
            this.picSet.Size = new System.Drawing.Size(43, 43);
            this.picSet.TabIndex = 1;
            this.picSet.TabStop = false;
            this.picSet.Click += new System.EventHandler(this.pnlSet_Click);
            this.picSet.MouseEnter += new System.EventHandler(this.pnlSet_MouseEnter);
            this.picSet.MouseLeave += new System.EventHandler(this.pnlSet_MouseLeave);
            // 
            // pnlStop
            // 
            this.pnlStop.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlStop.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlStop.Controls.Add(this.lblStop);
            this.pnlStop.Controls.Add(this.picStop);
            this.pnlStop.Enabled = false;
            this.pnlStop.Location = new System.Drawing.Point(272, 9);
            this.pnlStop.Name = "pnlStop";
            this.pnlStop.Size = new System.Drawing.Size(90, 80);
            this.pnlStop.TabIndex = 5;
            this.pnlStop.Click += new System.EventHandler(this.btnEnd_Click);
            this.pnlStop.MouseEnter += new System.EventHandler(this.pnlStop_MouseEnter);
            this.pnlStop.MouseLeave += new System.EventHandler(this.pnlStop_MouseLeave);
            // 
            // lblStop
            // 
            this.lblStop.AutoSize = true;
            this.lblStop.BackColor = System.Drawing.Color.Transparent;
            this.lblStop.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblStop.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblStop.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(63)))), ((int)(((byte)(63)))));
            this.lblStop.Location = new System.Drawing.Point(22, 54);
            this.lblStop.Name = "lblStop";
            this.lblStop.Size = new System.Drawing.Size(47, 21);
            this.lblStop.TabIndex = 2;
            this.lblStop.Text = "停 止";
            this.lblStop.Click += new System.EventHandler(this.btnEnd_Click);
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
            this.picStop.TabIndex = 1;
            this.picStop.TabStop = false;
            this.picStop.Click += new System.EventHandler(this.btnEnd_Click);
            this.picStop.MouseEnter += new System.EventHandler(this.pnlStop_MouseEnter);
            this.picStop.MouseLeave += new System.EventHandler(this.pnlStop_MouseLeave);
            // 
            // pnlStart
            // 
            this.pnlStart.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlStart.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlStart.Controls.Add(this.lblStart);
            this.pnlStart.Controls.Add(this.picStart);
            this.pnlStart.Location = new System.Drawing.Point(151, 9);
            this.pnlStart.Name = "pnlStart";
            this.pnlStart.Size = new System.Drawing.Size(90, 80);
            this.pnlStart.TabIndex = 4;
            this.pnlStart.Click += new System.EventHandler(this.btnbegin_Click);
            this.pnlStart.MouseEnter += new System.EventHandler(this.pnlStart_MouseEnter);
            this.pnlStart.MouseLeave += new System.EventHandler(this.pnlStart_MouseLeave);
            // 
            // lblStart
            // 
            this.lblStart.AutoSize = true;
            this.lblStart.BackColor = System.Drawing.Color.Transparent;
            this.lblStart.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblStart.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblStart.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStart.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(63)))), ((int)(((byte)(63)))));
            this.lblStart.Location = new System.Drawing.Point(22, 54);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(47, 21);
            this.lblStart.TabIndex = 2;
            this.lblStart.Text = "启 动";
            this.lblStart.Click += new System.EventHandler(this.btnbegin_Click);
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
            this.picStart.TabIndex = 1;
            this.picStart.TabStop = false;
            this.picStart.Click += new System.EventHandler(this.btnbegin_Click);
            this.picStart.MouseEnter += new System.EventHandler(this.pnlStart_MouseEnter);
            this.picStart.MouseLeave += new System.EventHandler(this.pnlStart_MouseLeave);
            // 
            // TransFrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(690, 550);
            this.ContextMenuStrip = this.conMenu;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlMenu);
            this.Controls.Add(this.pnlTitle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TransFrmMain";
            this.ShowIcon = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "门店同步云端工具";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TransFrmMain_FormClosing);
            this.Load += new System.EventHandler(this.TransFrmMain_Load);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.conMenu.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.contextMenuStripEx1.ResumeLayout(false);
            this.pnlMenu.ResumeLayout(false);
            this.pnlManualOper.ResumeLayout(false);
            this.pnlManualOper.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picManualOper)).EndInit();
            this.pnlSet.ResumeLayout(false);
            this.pnlSet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSet)).EndInit();
            this.pnlStop.ResumeLayout(false);
            this.pnlStop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStop)).EndInit();
            this.pnlStart.ResumeLayout(false);
            this.pnlStart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStart)).EndInit();
            this.ResumeLayout(false);

        }



        #endregion

        private System.Windows.Forms.Panel pnlTitle;
        private NotifyIcon ntyIcon;
        private ContextMenuStrip conMenu;
        private ToolStripMenuItem showMenuItem;
        private System.Windows.Forms.RichTextBox rtxtLog;
        private ToolStripMenuItem tscExit;
        private PictureBox picClose;
        private Label lblTitle;
        private PictureBox picLogo;
        private PanelEx pnlMenu;
        private PanelEx pnlStop;
        private LabelEx lblStop;
        private PictureBoxEx picStop;
        private PanelEx pnlStart;
        private LabelEx lblStart;
        private PictureBoxEx picStart;
        private PanelEx pnlMain;
        private PanelEx pnlSet;
        private LabelEx lblSet;
        private PictureBoxEx picSet;
        private LabelEx lblVer;
        private ContextMenuStripEx contextMenuStripEx1;
        private ToolStripMenuItem toolStripMenuItem1;
        private PanelEx pnlManualOper;
        private LabelEx lblManualOper;
        private PictureBoxEx picManualOper;
    }
}
