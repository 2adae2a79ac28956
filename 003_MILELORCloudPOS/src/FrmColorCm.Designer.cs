namespace MILELOR.Cloud.POS
{
    partial class FrmColorCm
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmColorCm));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlCm = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlCmInfo = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine4 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlCmPage = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.bntCmPre = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntCmNext = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlColor = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlColorInfo = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlPage = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.bntColorPre = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntColorNext = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.pnlBottom = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblStockNum = new System.Windows.Forms.Label();
            this.lblCm = new System.Windows.Forms.Label();
            this.lblColor = new System.Windows.Forms.Label();
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.bntSure = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntCancle = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.pnlIsStock = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblIsStock = new System.Windows.Forms.Label();
            this.chkIsStock = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pnlMain.SuspendLayout();
            this.pnlCm.SuspendLayout();
            this.pnlCmPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntCmPre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntCmNext)).BeginInit();
            this.pnlColor.SuspendLayout();
            this.pnlPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntColorPre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntColorNext)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.panelLine1.SuspendLayout();
            this.panelLine3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntSure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntCancle)).BeginInit();
            this.pnlIsStock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsStock)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMain.Controls.Add(this.pnlCm);
            this.pnlMain.Controls.Add(this.pnlColor);
            this.pnlMain.Controls.Add(this.pnlBottom);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(637, 592);
            this.pnlMain.TabIndex = 0;
            // 
            // pnlCm
            // 
            this.pnlCm.BorderColor = System.Drawing.Color.White;
            this.pnlCm.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlCm.Controls.Add(this.pnlCmInfo);
            this.pnlCm.Controls.Add(this.panelLine4);
            this.pnlCm.Controls.Add(this.pnlCmPage);
            this.pnlCm.Controls.Add(this.label1);
            this.pnlCm.Controls.Add(this.label3);
            this.pnlCm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCm.GotColor = System.Drawing.Color.White;
            this.pnlCm.Grp = 1;
            this.pnlCm.Location = new System.Drawing.Point(0, 256);
            this.pnlCm.LostColor = System.Drawing.Color.White;
            this.pnlCm.Name = "pnlCm";
            this.pnlCm.Size = new System.Drawing.Size(635, 256);
            this.pnlCm.TabIndex = 5;
            // 
            // pnlCmInfo
            // 
            this.pnlCmInfo.BorderColor = System.Drawing.Color.White;
            this.pnlCmInfo.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlCmInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCmInfo.GotColor = System.Drawing.Color.White;
            this.pnlCmInfo.Grp = 1;
            this.pnlCmInfo.Location = new System.Drawing.Point(47, 28);
            this.pnlCmInfo.LostColor = System.Drawing.Color.White;
            this.pnlCmInfo.Name = "pnlCmInfo";
            this.pnlCmInfo.Size = new System.Drawing.Size(588, 160);
            this.pnlCmInfo.TabIndex = 5;
            // 
            // panelLine4
            // 
            this.panelLine4.BorderColor = System.Drawing.Color.White;
            this.panelLine4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLine4.GotColor = System.Drawing.Color.White;
            this.panelLine4.Grp = 1;
            this.panelLine4.Location = new System.Drawing.Point(0, 28);
            this.panelLine4.LostColor = System.Drawing.Color.White;
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new System.Drawing.Size(47, 160);
            this.panelLine4.TabIndex = 7;
            // 
            // pnlCmPage
            // 
            this.pnlCmPage.BorderColor = System.Drawing.Color.White;
            this.pnlCmPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlCmPage.Controls.Add(this.bntCmPre);
            this.pnlCmPage.Controls.Add(this.bntCmNext);
            this.pnlCmPage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCmPage.GotColor = System.Drawing.Color.White;
            this.pnlCmPage.Grp = 1;
            this.pnlCmPage.Location = new System.Drawing.Point(0, 188);
            this.pnlCmPage.LostColor = System.Drawing.Color.White;
            this.pnlCmPage.Name = "pnlCmPage";
            this.pnlCmPage.Size = new System.Drawing.Size(635, 52);
            this.pnlCmPage.TabIndex = 6;
            // 
            // bntCmPre
            // 
            this.bntCmPre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bntCmPre.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(107)))), ((int)(((byte)(214)))));
            this.bntCmPre.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntCmPre.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Button2;
            this.bntCmPre.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(219)))), ((int)(((byte)(220)))));
            this.bntCmPre.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.bntCmPre.ButtonText = "上一页";
            this.bntCmPre.CornerRadius = 8;
            this.bntCmPre.EnterColor = System.Drawing.Color.Green;
            this.bntCmPre.ForeColor = System.Drawing.Color.Black;
            this.bntCmPre.ForeFont = new System.Drawing.Font("宋体", 11F);
            this.bntCmPre.Grp = 2;
            this.bntCmPre.HotKey = "";
            this.bntCmPre.IsPay = "0";
            this.bntCmPre.Location = new System.Drawing.Point(389, 9);
            this.bntCmPre.Name = "bntCmPre";
            this.bntCmPre.Size = new System.Drawing.Size(92, 34);
            this.bntCmPre.TabIndex = 1;
            this.bntCmPre.TabStop = false;
            this.bntCmPre.Tag = "cmPre";
            this.bntCmPre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntCmPre.Click += new System.EventHandler(this.bntCmPre_Click);
            // 
            // bntCmNext
            // 
            this.bntCmNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bntCmNext.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(107)))), ((int)(((byte)(214)))));
            this.bntCmNext.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntCmNext.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Button2;
            this.bntCmNext.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(219)))), ((int)(((byte)(220)))));
            this.bntCmNext.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.bntCmNext.ButtonText = "下一页";
            this.bntCmNext.CornerRadius = 8;
            this.bntCmNext.EnterColor = System.Drawing.Color.Green;
            this.bntCmNext.ForeColor = System.Drawing.Color.Black;
            this.bntCmNext.ForeFont = new System.Drawing.Font("宋体", 11F);
            this.bntCmNext.Grp = 2;
            this.bntCmNext.HotKey = "";
            this.bntCmNext.IsPay = "0";
            this.bntCmNext.Location = new System.Drawing.Point(511, 9);
            this.bntCmNext.Name = "bntCmNext";
            this.bntCmNext.Size = new System.Drawing.Size(92, 34);
            this.bntCmNext.TabIndex = 1;
            this.bntCmNext.TabStop = false;
            this.bntCmNext.Tag = "cmNext";
            this.bntCmNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntCmNext.Click += new System.EventHandler(this.bntCmNext_Click);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.label1.Location = new System.Drawing.Point(0, 240);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(635, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "——————————————————————————————————————————————————————————————————————————————————————————————" +
    "——————————————————————————————————————————————————————————————";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(635, 28);
            this.label3.TabIndex = 3;
            this.label3.Text = "尺码";
            // 
            // pnlColor
            // 
            this.pnlColor.BorderColor = System.Drawing.Color.White;
            this.pnlColor.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlColor.Controls.Add(this.pnlColorInfo);
            this.pnlColor.Controls.Add(this.panelLine2);
            this.pnlColor.Controls.Add(this.pnlPage);
            this.pnlColor.Controls.Add(this.label2);
            this.pnlColor.Controls.Add(this.label7);
            this.pnlColor.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlColor.GotColor = System.Drawing.Color.White;
            this.pnlColor.Grp = 1;
            this.pnlColor.Location = new System.Drawing.Point(0, 0);
            this.pnlColor.LostColor = System.Drawing.Color.White;
            this.pnlColor.Name = "pnlColor";
            this.pnlColor.Size = new System.Drawing.Size(635, 256);
            this.pnlColor.TabIndex = 2;
            // 
            // pnlColorInfo
            // 
            this.pnlColorInfo.BorderColor = System.Drawing.Color.White;
            this.pnlColorInfo.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlColorInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlColorInfo.GotColor = System.Drawing.Color.White;
            this.pnlColorInfo.Grp = 1;
            this.pnlColorInfo.Location = new System.Drawing.Point(47, 28);
            this.pnlColorInfo.LostColor = System.Drawing.Color.White;
            this.pnlColorInfo.Name = "pnlColorInfo";
            this.pnlColorInfo.Size = new System.Drawing.Size(588, 160);
            this.pnlColorInfo.TabIndex = 5;
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = System.Drawing.Color.White;
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLine2.GotColor = System.Drawing.Color.White;
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(0, 28);
            this.panelLine2.LostColor = System.Drawing.Color.White;
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(47, 160);
            this.panelLine2.TabIndex = 7;
            // 
            // pnlPage
            // 
            this.pnlPage.BorderColor = System.Drawing.Color.White;
            this.pnlPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlPage.Controls.Add(this.bntColorPre);
            this.pnlPage.Controls.Add(this.bntColorNext);
            this.pnlPage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPage.GotColor = System.Drawing.Color.White;
            this.pnlPage.Grp = 1;
            this.pnlPage.Location = new System.Drawing.Point(0, 188);
            this.pnlPage.LostColor = System.Drawing.Color.White;
            this.pnlPage.Name = "pnlPage";
            this.pnlPage.Size = new System.Drawing.Size(635, 52);
            this.pnlPage.TabIndex = 6;
            // 
            // bntColorPre
            // 
            this.bntColorPre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bntColorPre.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(107)))), ((int)(((byte)(214)))));
            this.bntColorPre.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntColorPre.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Button2;
            this.bntColorPre.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(219)))), ((int)(((byte)(220)))));
            this.bntColorPre.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.bntColorPre.ButtonText = "上一页";
            this.bntColorPre.CornerRadius = 8;
            this.bntColorPre.EnterColor = System.Drawing.Color.Green;
            this.bntColorPre.ForeColor = System.Drawing.Color.Black;
            this.bntColorPre.ForeFont = new System.Drawing.Font("宋体", 11F);
            this.bntColorPre.Grp = 2;
            this.bntColorPre.HotKey = "";
            this.bntColorPre.IsPay = "0";
            this.bntColorPre.Location = new System.Drawing.Point(389, 9);
            this.bntColorPre.Name = "bntColorPre";
            this.bntColorPre.Size = new System.Drawing.Size(92, 34);
            this.bntColorPre.TabIndex = 1;
            this.bntColorPre.TabStop = false;
            this.bntColorPre.Tag = "colorPre";
            this.bntColorPre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntColorPre.Click += new System.EventHandler(this.bntColorPre_Click);
            // 
            // bntColorNext
            // 
            this.bntColorNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bntColorNext.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(107)))), ((int)(((byte)(214)))));
            this.bntColorNext.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.bntColorNext.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Button2;
            this.bntColorNext.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(219)))), ((int)(((byte)(220)))));
            this.bntColorNext.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.bntColorNext.ButtonText = "下一页";
            this.bntColorNext.CornerRadius = 8;
            this.bntColorNext.EnterColor = System.Drawing.Color.Green;
            this.bntColorNext.ForeColor = System.Drawing.Color.Black;
            this.bntColorNext.ForeFont = new System.Drawing.Font("宋体", 11F);
            this.bntColorNext.Grp = 2;
            this.bntColorNext.HotKey = "";
            this.bntColorNext.IsPay = "0";
            this.bntColorNext.Location = new System.Drawing.Point(511, 9);
            this.bntColorNext.Name = "bntColorNext";
            this.bntColorNext.Size = new System.Drawing.Size(92, 34);
            this.bntColorNext.TabIndex = 1;
            this.bntColorNext.TabStop = false;
            this.bntColorNext.Tag = "colorNext";
            this.bntColorNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntColorNext.Click += new System.EventHandler(this.bntColorNext_Click);
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            this.label2.Location = new System.Drawing.Point(0, 240);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(635, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "——————————————————————————————————————————————————————————————————————————————————————————————" +
    "——————————————————————————————————————————————————————————————";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Dock = System.Windows.Forms.DockStyle.Top;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(0, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(635, 28);
            this.label7.TabIndex = 3;
            this.label7.Text = "颜色";
            // 
            // pnlBottom
            // 
            this.pnlBottom.BorderColor = System.Drawing.Color.White;
            this.pnlBottom.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBottom.Controls.Add(this.panelLine1);
            this.pnlBottom.Controls.Add(this.panelLine3);
            this.pnlBottom.Controls.Add(this.pnlIsStock);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.GotColor = System.Drawing.Color.White;
            this.pnlBottom.Grp = 1;
            this.pnlBottom.Location = new System.Drawing.Point(0, 512);
            this.pnlBottom.LostColor = System.Drawing.Color.White;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(635, 78);
            this.pnlBottom.TabIndex = 4;
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.lblStockNum);
            this.panelLine1.Controls.Add(this.lblCm);
            this.panelLine1.Controls.Add(this.lblColor);
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine1.GotColor = System.Drawing.Color.Empty;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(176, 0);
            this.panelLine1.LostColor = System.Drawing.Color.Empty;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(194, 78);
            this.panelLine1.TabIndex = 2;
            // 
            // lblStockNum
            // 
            this.lblStockNum.AutoSize = true;
            this.lblStockNum.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStockNum.Location = new System.Drawing.Point(25, 49);
            this.lblStockNum.Name = "lblStockNum";
            this.lblStockNum.Size = new System.Drawing.Size(0, 21);
            this.lblStockNum.TabIndex = 2;
            // 
            // lblCm
            // 
            this.lblCm.AutoSize = true;
            this.lblCm.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCm.Location = new System.Drawing.Point(25, 28);
            this.lblCm.Name = "lblCm";
            this.lblCm.Size = new System.Drawing.Size(0, 21);
            this.lblCm.TabIndex = 1;
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblColor.Location = new System.Drawing.Point(25, 7);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(0, 21);
            this.lblColor.TabIndex = 0;
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine3.Controls.Add(this.bntSure);
            this.panelLine3.Controls.Add(this.bntCancle);
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelLine3.GotColor = System.Drawing.Color.Empty;
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new System.Drawing.Point(370, 0);
            this.panelLine3.LostColor = System.Drawing.Color.Empty;
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(265, 78);
            this.panelLine3.TabIndex = 3;
            // 
            // bntSure
            // 
            this.bntSure.BorderColor = System.Drawing.Color.Transparent;
            this.bntSure.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntSure.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Button2;
            this.bntSure.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(36)))), ((int)(((byte)(188)))));
            this.bntSure.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(107)))), ((int)(((byte)(214)))));
            this.bntSure.ButtonText = "确定";
            this.bntSure.CornerRadius = 8;
            this.bntSure.EnterColor = System.Drawing.Color.Green;
            this.bntSure.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntSure.ForeFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntSure.Grp = 2;
            this.bntSure.HotKey = "";
            this.bntSure.IsPay = "0";
            this.bntSure.Location = new System.Drawing.Point(19, 9);
            this.bntSure.Name = "bntSure";
            this.bntSure.Size = new System.Drawing.Size(92, 59);
            this.bntSure.TabIndex = 1;
            this.bntSure.TabStop = false;
            this.bntSure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntSure.Click += new System.EventHandler(this.bntSure_Click);
            // 
            // bntCancle
            // 
            this.bntCancle.BorderColor = System.Drawing.Color.Transparent;
            this.bntCancle.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntCancle.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Button2;
            this.bntCancle.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(118)))), ((int)(((byte)(15)))));
            this.bntCancle.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(148)))), ((int)(((byte)(2)))));
            this.bntCancle.ButtonText = "取消";
            this.bntCancle.CornerRadius = 8;
            this.bntCancle.EnterColor = System.Drawing.Color.Green;
            this.bntCancle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntCancle.ForeFont = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntCancle.Grp = 2;
            this.bntCancle.HotKey = "";
            this.bntCancle.IsPay = "0";
            this.bntCancle.Location = new System.Drawing.Point(152, 9);
            this.bntCancle.Name = "bntCancle";
            this.bntCancle.Size = new System.Drawing.Size(92, 59);
            this.bntCancle.TabIndex = 0;
            this.bntCancle.TabStop = false;
            this.bntCancle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntCancle.Click += new System.EventHandler(this.bntCancle_Click);
            // 
            // pnlIsStock
            // 
            this.pnlIsStock.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlIsStock.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlIsStock.Controls.Add(this.lblIsStock);
            this.pnlIsStock.Controls.Add(this.chkIsStock);
            this.pnlIsStock.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlIsStock.GotColor = System.Drawing.Color.White;
            this.pnlIsStock.Grp = 1;
            this.pnlIsStock.Location = new System.Drawing.Point(0, 0);
            this.pnlIsStock.LostColor = System.Drawing.Color.White;
            this.pnlIsStock.Name = "pnlIsStock";
            this.pnlIsStock.Size = new System.Drawing.Size(176, 78);
            this.pnlIsStock.TabIndex = 4;
            // 
            // lblIsStock
            // 
            this.lblIsStock.AutoSize = true;
            this.lblIsStock.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.lblIsStock.ForeColor = System.Drawing.Color.Black;
            this.lblIsStock.Location = new System.Drawing.Point(5, 27);
            this.lblIsStock.Name = "lblIsStock";
            this.lblIsStock.Size = new System.Drawing.Size(93, 20);
            this.lblIsStock.TabIndex = 74;
            this.lblIsStock.Text = "显示正库存：";
            // 
            // chkIsStock
            // 
            this.chkIsStock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsStock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsStock.BackgroundImage")));
            this.chkIsStock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsStock.Checked = false;
            this.chkIsStock.Location = new System.Drawing.Point(99, 22);
            this.chkIsStock.Name = "chkIsStock";
            this.chkIsStock.sGotText = "是";
            this.chkIsStock.Size = new System.Drawing.Size(72, 31);
            this.chkIsStock.sLostText = "     否";
            this.chkIsStock.TabIndex = 73;
            this.chkIsStock.TabStop = false;
            this.chkIsStock.Click += new System.EventHandler(this.chkIsStock_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // FrmColorCm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(637, 592);
            this.Controls.Add(this.pnlMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmColorCm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "颜色尺码选择";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmColorCm_FormClosing);
            this.Load += new System.EventHandler(this.FrmColorCm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmColorCm_KeyDown);
            this.pnlMain.ResumeLayout(false);
            this.pnlCm.ResumeLayout(false);
            this.pnlCmPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bntCmPre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntCmNext)).EndInit();
            this.pnlColor.ResumeLayout(false);
            this.pnlPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bntColorPre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntColorNext)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            this.panelLine3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bntSure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntCancle)).EndInit();
            this.pnlIsStock.ResumeLayout(false);
            this.pnlIsStock.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsStock)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private ControlEx.Bntex bntCancle;
        private ControlEx.Bntex bntSure;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label7;
        private ControlEx.PanelLine pnlColor;
        private System.Windows.Forms.Label label2;
        private ControlEx.PanelLine pnlBottom;
        private ControlEx.PanelLine pnlColorInfo;
        private ControlEx.PanelLine pnlPage;
        private ControlEx.Bntex bntColorPre;
        private ControlEx.Bntex bntColorNext;
        private ControlEx.PanelLine panelLine2;
        private ControlEx.PanelLine pnlCm;
        private ControlEx.PanelLine pnlCmInfo;
        private ControlEx.PanelLine panelLine4;
        private ControlEx.PanelLine pnlCmPage;
        private ControlEx.Bntex bntCmPre;
        private ControlEx.Bntex bntCmNext;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblColor;
        private ControlEx.PanelLine panelLine1;
        private ControlEx.PanelLine panelLine3;
        private System.Windows.Forms.Label lblStockNum;
        private System.Windows.Forms.Label lblCm;
        private ControlEx.PanelLine pnlIsStock;
        private System.Windows.Forms.Label lblIsStock;
        private ControlEx.CheckBoxEx chkIsStock;

    }
}
