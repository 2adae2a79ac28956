namespace MILELOR.Cloud.POS.SelfCash {
    partial class FrmMain {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.tmrNow = new System.Windows.Forms.Timer(this.components);
            this.pnlButtom = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine7 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.txtBarcode = new System.Windows.Forms.TextBox();
            this.lblMsg = new System.Windows.Forms.Label();
            this.panelLine6 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlBack = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine5 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlLeft = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlRight = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlMain = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlBody = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlVip = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnVip = new MILELOR.Cloud.POS.ControlEx.BntexNew();
            this.panelLine4 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlOper = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnUse = new MILELOR.Cloud.POS.ControlEx.BntexNew();
            this.pnlNotVip = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnNotVip = new MILELOR.Cloud.POS.ControlEx.BntexNew();
            this.pnlWhite2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlBodyPic = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine8 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlpic_mid = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlWhite = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlSplit = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlTitle = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblVer = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.pnlPic = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlButtom.SuspendLayout();
            this.panelLine7.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.panelLine2.SuspendLayout();
            this.pnlVip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnVip)).BeginInit();
            this.pnlOper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnUse)).BeginInit();
            this.pnlNotVip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNotVip)).BeginInit();
            this.pnlBodyPic.SuspendLayout();
            this.panelLine8.SuspendLayout();
            this.pnlpic_mid.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // tmrNow
            // 
            this.tmrNow.Enabled = true;
            this.tmrNow.Interval = 500;
            this.tmrNow.Tick += new System.EventHandler(this.tmrNow_Tick);
            // 
            // pnlButtom
            // 
            this.pnlButtom.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtom.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlButtom.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlButtom.Controls.Add(this.panelLine7);
            this.pnlButtom.Controls.Add(this.panelLine6);
            this.pnlButtom.Controls.Add(this.pnlBack);
            this.pnlButtom.Controls.Add(this.panelLine5);
            this.pnlButtom.CornerRadius = 8;
            this.pnlButtom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtom.GotColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.pnlButtom.Grp = 1;
            this.pnlButtom.Location = new System.Drawing.Point(0, 724);
            this.pnlButtom.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.pnlButtom.Name = "pnlButtom";
            this.pnlButtom.Size = new System.Drawing.Size(1024, 44);
            this.pnlButtom.TabIndex = 9;
            // 
            // panelLine7
            // 
            this.panelLine7.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine7.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine7.Controls.Add(this.txtBarcode);
            this.panelLine7.Controls.Add(this.lblMsg);
            this.panelLine7.CornerRadius = 8;
            this.panelLine7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine7.GotColor = System.Drawing.Color.Transparent;
            this.panelLine7.Grp = 1;
            this.panelLine7.Location = new System.Drawing.Point(28, 0);
            this.panelLine7.LostColor = System.Drawing.Color.Transparent;
            this.panelLine7.Name = "panelLine7";
            this.panelLine7.Size = new System.Drawing.Size(888, 44);
            this.panelLine7.TabIndex = 8;
            // 
            // txtBarcode
            // 
            this.txtBarcode.Location = new System.Drawing.Point(331, 18);
            this.txtBarcode.Multiline = true;
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(152, 0);
            this.txtBarcode.TabIndex = 6;
            this.txtBarcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBarcode_KeyDown);
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Font = new System.Drawing.Font("微软雅黑", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.ForeColor = System.Drawing.Color.Black;
            this.lblMsg.Location = new System.Drawing.Point(-5, 11);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(95, 23);
            this.lblMsg.TabIndex = 5;
            this.lblMsg.Text = "POS消息：";
            this.lblMsg.Visible = false;
            // 
            // panelLine6
            // 
            this.panelLine6.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine6.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine6.CornerRadius = 8;
            this.panelLine6.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLine6.GotColor = System.Drawing.Color.Transparent;
            this.panelLine6.Grp = 1;
            this.panelLine6.Location = new System.Drawing.Point(0, 0);
            this.panelLine6.LostColor = System.Drawing.Color.Transparent;
            this.panelLine6.Name = "panelLine6";
            this.panelLine6.Size = new System.Drawing.Size(28, 44);
            this.panelLine6.TabIndex = 7;
            // 
            // pnlBack
            // 
            this.pnlBack.BackgroundImage = global::MILELOR.Cloud.POS.SelfCash.Properties.Resources.返回;
            this.pnlBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlBack.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlBack.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBack.CornerRadius = 8;
            this.pnlBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlBack.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBack.GotColor = System.Drawing.Color.Transparent;
            this.pnlBack.Grp = 1;
            this.pnlBack.Location = new System.Drawing.Point(916, 0);
            this.pnlBack.LostColor = System.Drawing.Color.Transparent;
            this.pnlBack.Name = "pnlBack";
            this.pnlBack.Size = new System.Drawing.Size(80, 44);
            this.pnlBack.TabIndex = 5;
            this.pnlBack.Click += new System.EventHandler(this.pnlBack_Click);
            // 
            // panelLine5
            // 
            this.panelLine5.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine5.CornerRadius = 8;
            this.panelLine5.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelLine5.GotColor = System.Drawing.Color.Transparent;
            this.panelLine5.Grp = 1;
            this.panelLine5.Location = new System.Drawing.Point(996, 0);
            this.panelLine5.LostColor = System.Drawing.Color.Transparent;
            this.panelLine5.Name = "panelLine5";
            this.panelLine5.Size = new System.Drawing.Size(28, 44);
            this.panelLine5.TabIndex = 6;
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeft.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlLeft.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLeft.CornerRadius = 8;
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.GotColor = System.Drawing.Color.Transparent;
            this.pnlLeft.Grp = 1;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.LostColor = System.Drawing.Color.Transparent;
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(28, 724);
            this.pnlLeft.TabIndex = 10;
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlRight.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlRight.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlRight.CornerRadius = 8;
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.GotColor = System.Drawing.Color.Transparent;
            this.pnlRight.Grp = 1;
            this.pnlRight.Location = new System.Drawing.Point(996, 0);
            this.pnlRight.LostColor = System.Drawing.Color.Transparent;
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(28, 724);
            this.pnlRight.TabIndex = 11;
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlMain.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlMain.Controls.Add(this.pnlBody);
            this.pnlMain.Controls.Add(this.pnlSplit);
            this.pnlMain.Controls.Add(this.pnlTitle);
            this.pnlMain.CornerRadius = 8;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.GotColor = System.Drawing.Color.Transparent;
            this.pnlMain.Grp = 1;
            this.pnlMain.Location = new System.Drawing.Point(28, 0);
            this.pnlMain.LostColor = System.Drawing.Color.Transparent;
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(968, 724);
            this.pnlMain.TabIndex = 12;
            // 
            // pnlBody
            // 
            this.pnlBody.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlBody.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBody.Controls.Add(this.panelLine2);
            this.pnlBody.Controls.Add(this.pnlWhite2);
            this.pnlBody.Controls.Add(this.pnlBodyPic);
            this.pnlBody.Controls.Add(this.pnlWhite);
            this.pnlBody.CornerRadius = 8;
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.GotColor = System.Drawing.Color.Transparent;
            this.pnlBody.Grp = 1;
            this.pnlBody.Location = new System.Drawing.Point(0, 48);
            this.pnlBody.LostColor = System.Drawing.Color.Transparent;
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(968, 676);
            this.pnlBody.TabIndex = 2;
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine2.Controls.Add(this.pnlVip);
            this.panelLine2.Controls.Add(this.panelLine4);
            this.panelLine2.Controls.Add(this.panelLine3);
            this.panelLine2.Controls.Add(this.pnlOper);
            this.panelLine2.Controls.Add(this.pnlNotVip);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine2.GotColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(0, 430);
            this.panelLine2.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(968, 234);
            this.panelLine2.TabIndex = 11;
            // 
            // pnlVip
            // 
            this.pnlVip.BackColor = System.Drawing.Color.Transparent;
            this.pnlVip.BorderColor = System.Drawing.Color.Transparent;
            this.pnlVip.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlVip.Controls.Add(this.btnVip);
            this.pnlVip.CornerRadius = 8;
            this.pnlVip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlVip.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlVip.GotColor = System.Drawing.Color.Transparent;
            this.pnlVip.Grp = 1;
            this.pnlVip.Location = new System.Drawing.Point(331, 0);
            this.pnlVip.LostColor = System.Drawing.Color.Transparent;
            this.pnlVip.Name = "pnlVip";
            this.pnlVip.Size = new System.Drawing.Size(306, 234);
            this.pnlVip.TabIndex = 9;
            // 
            // btnVip
            // 
            this.btnVip.BorderColor = System.Drawing.Color.Transparent;
            this.btnVip.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVip.BtnStyle = MILELOR.Cloud.POS.ControlEx.BntexNew.ButtonStyle.Custom;
            this.btnVip.ButtonGotColor = System.Drawing.Color.FromArgb(46, 219, 251);
            this.btnVip.ButtonLostColor = System.Drawing.Color.FromArgb(46, 219, 251);
            this.btnVip.ButtonText = "会员登录";
            this.btnVip.ConerRadius = 24;
            this.btnVip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnVip.EnterColor = System.Drawing.Color.Transparent;
            this.btnVip.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnVip.ForeFont = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnVip.Grp = 2;
            this.btnVip.HotKey = "";
            this.btnVip.IsPay = "0";
            this.btnVip.IsRadius = true;
            this.btnVip.IsShowRect = false;
            this.btnVip.Location = new System.Drawing.Point(0, 0);
            this.btnVip.Name = "btnVip";
            this.btnVip.RectColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.btnVip.RectWidth = 1;
            this.btnVip.Size = new System.Drawing.Size(306, 234);
            this.btnVip.TabIndex = 0;
            this.btnVip.TabStop = false;
            this.btnVip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnVip.Click += new System.EventHandler(this.pnlVip_Click);
            // 
            // panelLine4
            // 
            this.panelLine4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine4.CornerRadius = 8;
            this.panelLine4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelLine4.GotColor = System.Drawing.Color.Transparent;
            this.panelLine4.Grp = 1;
            this.panelLine4.Location = new System.Drawing.Point(637, 0);
            this.panelLine4.LostColor = System.Drawing.Color.Transparent;
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new System.Drawing.Size(26, 234);
            this.panelLine4.TabIndex = 12;
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine3.CornerRadius = 8;
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLine3.GotColor = System.Drawing.Color.Transparent;
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new System.Drawing.Point(305, 0);
            this.panelLine3.LostColor = System.Drawing.Color.Transparent;
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(26, 234);
            this.panelLine3.TabIndex = 11;
            // 
            // pnlOper
            // 
            this.pnlOper.BackColor = System.Drawing.Color.Transparent;
            this.pnlOper.BorderColor = System.Drawing.Color.Transparent;
            this.pnlOper.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlOper.Controls.Add(this.panelLine1);
            this.pnlOper.Controls.Add(this.btnUse);
            this.pnlOper.CornerRadius = 2;
            this.pnlOper.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlOper.GotColor = System.Drawing.Color.Transparent;
            this.pnlOper.Grp = 1;
            this.pnlOper.Location = new System.Drawing.Point(0, 0);
            this.pnlOper.LostColor = System.Drawing.Color.FromArgb(23, 210, 139);
            this.pnlOper.Name = "pnlOper";
            this.pnlOper.Size = new System.Drawing.Size(305, 234);
            this.pnlOper.TabIndex = 4;
            // 
            // panelLine1
            // 
            this.panelLine1.BackColor = System.Drawing.Color.FromArgb(23, 210, 139);
            this.panelLine1.BackgroundImage = global::MILELOR.Cloud.POS.SelfCash.Properties.Resources.流程;
            this.panelLine1.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.GotColor = System.Drawing.Color.FromArgb(23, 210, 139);
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(24, 55);
            this.panelLine1.LostColor = System.Drawing.Color.FromArgb(23, 210, 139);
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(260, 112);
            this.panelLine1.TabIndex = 4;
            // 
            // btnUse
            // 
            this.btnUse.BorderColor = System.Drawing.Color.Transparent;
            this.btnUse.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUse.BtnStyle = MILELOR.Cloud.POS.ControlEx.BntexNew.ButtonStyle.Custom;
            this.btnUse.ButtonGotColor = System.Drawing.Color.FromArgb(23, 210, 139);
            this.btnUse.ButtonLostColor = System.Drawing.Color.FromArgb(23, 210, 139);
            this.btnUse.ButtonText = "";
            this.btnUse.ConerRadius = 24;
            this.btnUse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnUse.EnterColor = System.Drawing.Color.Transparent;
            this.btnUse.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnUse.ForeFont = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUse.Grp = 2;
            this.btnUse.HotKey = "";
            this.btnUse.IsPay = "0";
            this.btnUse.IsRadius = true;
            this.btnUse.IsShowRect = false;
            this.btnUse.Location = new System.Drawing.Point(0, 0);
            this.btnUse.Name = "btnUse";
            this.btnUse.RectColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.btnUse.RectWidth = 1;
            this.btnUse.Size = new System.Drawing.Size(305, 234);
            this.btnUse.TabIndex = 1;
            this.btnUse.TabStop = false;
            this.btnUse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlNotVip
            // 
            this.pnlNotVip.BackColor = System.Drawing.Color.Transparent;
            this.pnlNotVip.BorderColor = System.Drawing.Color.Transparent;
            this.pnlNotVip.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlNotVip.Controls.Add(this.btnNotVip);
            this.pnlNotVip.CornerRadius = 8;
            this.pnlNotVip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlNotVip.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlNotVip.GotColor = System.Drawing.Color.Transparent;
            this.pnlNotVip.Grp = 1;
            this.pnlNotVip.Location = new System.Drawing.Point(663, 0);
            this.pnlNotVip.LostColor = System.Drawing.Color.Transparent;
            this.pnlNotVip.Name = "pnlNotVip";
            this.pnlNotVip.Size = new System.Drawing.Size(305, 234);
            this.pnlNotVip.TabIndex = 10;
            // 
            // btnNotVip
            // 
            this.btnNotVip.BorderColor = System.Drawing.Color.Transparent;
            this.btnNotVip.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNotVip.BtnStyle = MILELOR.Cloud.POS.ControlEx.BntexNew.ButtonStyle.Custom;
            this.btnNotVip.ButtonGotColor = System.Drawing.Color.FromArgb(250, 169, 88);
            this.btnNotVip.ButtonLostColor = System.Drawing.Color.FromArgb(250, 169, 88);
            this.btnNotVip.ButtonText = "非会员";
            this.btnNotVip.ConerRadius = 24;
            this.btnNotVip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNotVip.EnterColor = System.Drawing.Color.Transparent;
            this.btnNotVip.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNotVip.ForeFont = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNotVip.Grp = 2;
            this.btnNotVip.HotKey = "";
            this.btnNotVip.IsPay = "0";
            this.btnNotVip.IsRadius = true;
            this.btnNotVip.IsShowRect = false;
            this.btnNotVip.Location = new System.Drawing.Point(0, 0);
            this.btnNotVip.Name = "btnNotVip";
            this.btnNotVip.RectColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.btnNotVip.RectWidth = 1;
            this.btnNotVip.Size = new System.Drawing.Size(305, 234);
            this.btnNotVip.TabIndex = 1;
            this.btnNotVip.TabStop = false;
            this.btnNotVip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNotVip.Click += new System.EventHandler(this.pnlNotVip_Click);
            // 
            // pnlWhite2
            // 
            this.pnlWhite2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlWhite2.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlWhite2.CornerRadius = 8;
            this.pnlWhite2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlWhite2.GotColor = System.Drawing.Color.Transparent;
            this.pnlWhite2.Grp = 1;
            this.pnlWhite2.Location = new System.Drawing.Point(0, 393);
            this.pnlWhite2.LostColor = System.Drawing.Color.Transparent;
            this.pnlWhite2.Name = "pnlWhite2";
            this.pnlWhite2.Size = new System.Drawing.Size(968, 37);
            this.pnlWhite2.TabIndex = 2;
            // 
            // pnlBodyPic
            // 
            this.pnlBodyPic.BackgroundImage = global::MILELOR.Cloud.POS.SelfCash.Properties.Resources.welcome;
            this.pnlBodyPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlBodyPic.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlBodyPic.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBodyPic.Controls.Add(this.panelLine8);
            this.pnlBodyPic.CornerRadius = 8;
            this.pnlBodyPic.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBodyPic.GotColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.pnlBodyPic.Grp = 1;
            this.pnlBodyPic.Location = new System.Drawing.Point(0, 26);
            this.pnlBodyPic.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.pnlBodyPic.Name = "pnlBodyPic";
            this.pnlBodyPic.Size = new System.Drawing.Size(968, 367);
            this.pnlBodyPic.TabIndex = 1;
            // 
            // panelLine8
            // 
            this.panelLine8.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine8.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine8.Controls.Add(this.pnlpic_mid);
            this.panelLine8.CornerRadius = 8;
            this.panelLine8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine8.GotColor = System.Drawing.Color.Transparent;
            this.panelLine8.Grp = 1;
            this.panelLine8.Location = new System.Drawing.Point(0, 0);
            this.panelLine8.LostColor = System.Drawing.Color.Transparent;
            this.panelLine8.Name = "panelLine8";
            this.panelLine8.Size = new System.Drawing.Size(968, 367);
            this.panelLine8.TabIndex = 6;
            // 
            // pnlpic_mid
            // 
            this.pnlpic_mid.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlpic_mid.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlpic_mid.Controls.Add(this.label2);
            this.pnlpic_mid.Controls.Add(this.label1);
            this.pnlpic_mid.CornerRadius = 8;
            this.pnlpic_mid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlpic_mid.GotColor = System.Drawing.Color.Transparent;
            this.pnlpic_mid.Grp = 1;
            this.pnlpic_mid.Location = new System.Drawing.Point(0, 0);
            this.pnlpic_mid.LostColor = System.Drawing.Color.Transparent;
            this.pnlpic_mid.Name = "pnlpic_mid";
            this.pnlpic_mid.Size = new System.Drawing.Size(968, 367);
            this.pnlpic_mid.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label2.AutoEllipsis = true;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 36.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(302, 116);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(371, 64);
            this.label2.TabIndex = 9;
            this.label2.Text = "星辰自助收银";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(399, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(168, 48);
            this.label1.TabIndex = 8;
            this.label1.Text = "欢迎使用";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlWhite
            // 
            this.pnlWhite.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlWhite.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlWhite.CornerRadius = 8;
            this.pnlWhite.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlWhite.GotColor = System.Drawing.Color.Transparent;
            this.pnlWhite.Grp = 1;
            this.pnlWhite.Location = new System.Drawing.Point(0, 0);
            this.pnlWhite.LostColor = System.Drawing.Color.Transparent;
            this.pnlWhite.Name = "pnlWhite";
            this.pnlWhite.Size = new System.Drawing.Size(968, 26);
            this.pnlWhite.TabIndex = 0;
            // 
            // pnlSplit
            // 
            this.pnlSplit.BackgroundImage = global::MILELOR.Cloud.POS.SelfCash.Properties.Resources.分割线;
            this.pnlSplit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSplit.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlSplit.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlSplit.CornerRadius = 8;
            this.pnlSplit.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSplit.GotColor = System.Drawing.Color.Transparent;
            this.pnlSplit.Grp = 1;
            this.pnlSplit.Location = new System.Drawing.Point(0, 46);
            this.pnlSplit.LostColor = System.Drawing.Color.Transparent;
            this.pnlSplit.Name = "pnlSplit";
            this.pnlSplit.Size = new System.Drawing.Size(968, 2);
            this.pnlSplit.TabIndex = 1;
            // 
            // pnlTitle
            // 
            this.pnlTitle.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlTitle.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTitle.Controls.Add(this.lblVer);
            this.pnlTitle.Controls.Add(this.lblTime);
            this.pnlTitle.Controls.Add(this.pnlPic);
            this.pnlTitle.CornerRadius = 8;
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.GotColor = System.Drawing.Color.Transparent;
            this.pnlTitle.Grp = 1;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.LostColor = System.Drawing.Color.Transparent;
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(968, 46);
            this.pnlTitle.TabIndex = 0;
            // 
            // lblVer
            // 
            this.lblVer.AutoSize = true;
            this.lblVer.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVer.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblVer.Location = new System.Drawing.Point(267, 27);
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new System.Drawing.Size(41, 16);
            this.lblVer.TabIndex = 13;
            this.lblVer.Text = "1.0.0.1";
            // 
            // lblTime
            // 
            this.lblTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTime.AutoSize = true;
            this.lblTime.Font = new System.Drawing.Font("微软雅黑", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTime.ForeColor = System.Drawing.Color.White;
            this.lblTime.Location = new System.Drawing.Point(787, 4);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(177, 23);
            this.lblTime.TabIndex = 3;
            this.lblTime.Text = "2014-12-09 12:18:56";
            // 
            // pnlPic
            // 
            this.pnlPic.BackgroundImage = global::MILELOR.Cloud.POS.SelfCash.Properties.Resources.标题;
            this.pnlPic.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlPic.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlPic.CornerRadius = 8;
            this.pnlPic.GotColor = System.Drawing.Color.Transparent;
            this.pnlPic.Grp = 1;
            this.pnlPic.Location = new System.Drawing.Point(0, 9);
            this.pnlPic.LostColor = System.Drawing.Color.Transparent;
            this.pnlPic.Name = "pnlPic";
            this.pnlPic.Size = new System.Drawing.Size(260, 35);
            this.pnlPic.TabIndex = 0;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.BackgroundImage = global::MILELOR.Cloud.POS.SelfCash.Properties.Resources.background;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlButtom);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.Name = "FrmMain";
            this.ShowIcon = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "星辰云POS零售-自助收银";
            this.TopMost = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMain_KeyDown);
            this.pnlButtom.ResumeLayout(false);
            this.panelLine7.ResumeLayout(false);
            this.panelLine7.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlBody.ResumeLayout(false);
            this.panelLine2.ResumeLayout(false);
            this.pnlVip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnVip)).EndInit();
            this.pnlOper.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnUse)).EndInit();
            this.pnlNotVip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnNotVip)).EndInit();
            this.pnlBodyPic.ResumeLayout(false);
            this.panelLine8.ResumeLayout(false);
            this.pnlpic_mid.ResumeLayout(false);
            this.pnlpic_mid.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer tmrNow;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlButtom;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlLeft;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlRight;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlMain;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlTitle;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlPic;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlBody;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlBodyPic;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlWhite;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlSplit;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlWhite2;
        private System.Windows.Forms.Label lblTime;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlBack;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlNotVip;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlVip;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine2;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine4;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine3;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine7;
        private System.Windows.Forms.Label lblMsg;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine6;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine5;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine8;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlpic_mid;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblVer;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlOper;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private MILELOR.Cloud.POS.ControlEx.BntexNew btnVip;
        private MILELOR.Cloud.POS.ControlEx.BntexNew btnUse;
        private MILELOR.Cloud.POS.ControlEx.BntexNew btnNotVip;
        private System.Windows.Forms.TextBox txtBarcode;
    }
}
