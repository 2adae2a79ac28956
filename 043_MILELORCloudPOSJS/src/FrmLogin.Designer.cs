namespace MILELOR.Cloud.POS.JS
{
    partial class FrmLogin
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLogin));
            this.panelMain = new System.Windows.Forms.Panel();
            this.pnlNumb = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.bntex13 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex10 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex9 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex7 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex11 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex6 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex8 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex4 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex5 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex3 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex2 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.label3 = new System.Windows.Forms.Label();
            this.lblOperId = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtpwd = new MILELOR.Cloud.POS.ControlEx.TextBoxEx();
            this.txtstoreId = new MILELOR.Cloud.POS.ControlEx.TextBoxEx();
            this.txtUser = new MILELOR.Cloud.POS.ControlEx.TextBoxEx();
            this.btnLogin = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.lblcomLogin = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.labmsg = new System.Windows.Forms.Label();
            this.picWait = new System.Windows.Forms.PictureBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.lblqtLogin = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panelMain.SuspendLayout();
            this.pnlNumb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntex13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex2)).BeginInit();
            this.panelLine1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblcomLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWait)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblqtLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.Transparent;
            this.panelMain.BackgroundImage = global::MILELOR.Cloud.POS.JS.Properties.Resources.logincenterbak;
            this.panelMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelMain.Controls.Add(this.pnlNumb);
            this.panelMain.Controls.Add(this.panelLine1);
            this.panelMain.Controls.Add(this.linkLabel2);
            this.panelMain.Controls.Add(this.lblcomLogin);
            this.panelMain.Controls.Add(this.labmsg);
            this.panelMain.Controls.Add(this.picWait);
            this.panelMain.Controls.Add(this.linkLabel1);
            this.panelMain.Controls.Add(this.lblqtLogin);
            this.panelMain.Location = new System.Drawing.Point(201, 210);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(628, 340);
            this.panelMain.TabIndex = 15;
            // 
            // pnlNumb
            // 
            this.pnlNumb.BorderColor = System.Drawing.Color.FromArgb(240, 242, 245);
            this.pnlNumb.BorderType = System.Windows.Forms.DockStyle.Left;
            this.pnlNumb.Controls.Add(this.bntex13);
            this.pnlNumb.Controls.Add(this.bntex10);
            this.pnlNumb.Controls.Add(this.bntex9);
            this.pnlNumb.Controls.Add(this.bntex7);
            this.pnlNumb.Controls.Add(this.bntex11);
            this.pnlNumb.Controls.Add(this.bntex6);
            this.pnlNumb.Controls.Add(this.bntex8);
            this.pnlNumb.Controls.Add(this.bntex4);
            this.pnlNumb.Controls.Add(this.bntex5);
            this.pnlNumb.Controls.Add(this.bntex3);
            this.pnlNumb.Controls.Add(this.bntex2);
            this.pnlNumb.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlNumb.GotColor = System.Drawing.Color.Transparent;
            this.pnlNumb.Grp = 1;
            this.pnlNumb.Location = new System.Drawing.Point(315, 0);
            this.pnlNumb.LostColor = System.Drawing.Color.Transparent;
            this.pnlNumb.Name = "pnlNumb";
            this.pnlNumb.Size = new System.Drawing.Size(313, 340);
            this.pnlNumb.TabIndex = 32;
            // 
            // bntex13
            // 
            this.bntex13.BorderColor = System.Drawing.Color.Transparent;
            this.bntex13.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex13.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundedRectangle;
            this.bntex13.ButtonGotColor = System.Drawing.Color.FromArgb(209, 38, 52);
            this.bntex13.ButtonLostColor = System.Drawing.Color.FromArgb(230, 47, 62);
            this.bntex13.ButtonText = "退格";
            this.bntex13.CornerRadius = 8;
            this.bntex13.EnterColor = System.Drawing.Color.Green;
            this.bntex13.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex13.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntex13.ForeFont = new System.Drawing.Font("微软雅黑", 14F);
            this.bntex13.Grp = 2;
            this.bntex13.HotKey = "";
            this.bntex13.IsPay = "0";
            this.bntex13.Location = new System.Drawing.Point(206, 241);
            this.bntex13.Name = "bntex13";
            this.bntex13.Size = new System.Drawing.Size(87, 58);
            this.bntex13.TabIndex = 25;
            this.bntex13.TabStop = false;
            this.bntex13.Tag = "del";
            this.bntex13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntex10
            // 
            this.bntex10.BorderColor = System.Drawing.Color.Transparent;
            this.bntex10.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex10.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundedRectangle;
            this.bntex10.ButtonGotColor = System.Drawing.Color.FromArgb(52, 202, 224);
            this.bntex10.ButtonLostColor = System.Drawing.Color.FromArgb(23, 192, 216);
            this.bntex10.ButtonText = "3";
            this.bntex10.CornerRadius = 8;
            this.bntex10.EnterColor = System.Drawing.Color.Green;
            this.bntex10.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex10.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntex10.ForeFont = new System.Drawing.Font("微软雅黑", 14F);
            this.bntex10.Grp = 2;
            this.bntex10.HotKey = "";
            this.bntex10.IsPay = "0";
            this.bntex10.Location = new System.Drawing.Point(206, 172);
            this.bntex10.Name = "bntex10";
            this.bntex10.Size = new System.Drawing.Size(87, 58);
            this.bntex10.TabIndex = 25;
            this.bntex10.TabStop = false;
            this.bntex10.Tag = "3";
            this.bntex10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntex9
            // 
            this.bntex9.BorderColor = System.Drawing.Color.Transparent;
            this.bntex9.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex9.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundedRectangle;
            this.bntex9.ButtonGotColor = System.Drawing.Color.FromArgb(52, 202, 224);
            this.bntex9.ButtonLostColor = System.Drawing.Color.FromArgb(23, 192, 216);
            this.bntex9.ButtonText = "2";
            this.bntex9.CornerRadius = 8;
            this.bntex9.EnterColor = System.Drawing.Color.Green;
            this.bntex9.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex9.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntex9.ForeFont = new System.Drawing.Font("微软雅黑", 14F);
            this.bntex9.Grp = 2;
            this.bntex9.HotKey = "";
            this.bntex9.IsPay = "0";
            this.bntex9.Location = new System.Drawing.Point(113, 172);
            this.bntex9.Name = "bntex9";
            this.bntex9.Size = new System.Drawing.Size(87, 58);
            this.bntex9.TabIndex = 25;
            this.bntex9.TabStop = false;
            this.bntex9.Tag = "2";
            this.bntex9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntex7
            // 
            this.bntex7.BorderColor = System.Drawing.Color.Transparent;
            this.bntex7.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex7.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundedRectangle;
            this.bntex7.ButtonGotColor = System.Drawing.Color.FromArgb(52, 202, 224);
            this.bntex7.ButtonLostColor = System.Drawing.Color.FromArgb(23, 192, 216);
            this.bntex7.ButtonText = "6";
            this.bntex7.CornerRadius = 8;
            this.bntex7.EnterColor = System.Drawing.Color.Green;
            this.bntex7.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex7.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntex7.ForeFont = new System.Drawing.Font("微软雅黑", 14F);
            this.bntex7.Grp = 2;
            this.bntex7.HotKey = "";
            this.bntex7.IsPay = "0";
            this.bntex7.Location = new System.Drawing.Point(206, 103);
            this.bntex7.Name = "bntex7";
            this.bntex7.Size = new System.Drawing.Size(87, 58);
            this.bntex7.TabIndex = 25;
            this.bntex7.TabStop = false;
            this.bntex7.Tag = "6";
            this.bntex7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntex11
            // 
            this.bntex11.BorderColor = System.Drawing.Color.Transparent;
            this.bntex11.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex11.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundedRectangle;
            this.bntex11.ButtonGotColor = System.Drawing.Color.FromArgb(52, 202, 224);
            this.bntex11.ButtonLostColor = System.Drawing.Color.FromArgb(23, 192, 216);
            this.bntex11.ButtonText = "0";
            this.bntex11.CornerRadius = 8;
            this.bntex11.EnterColor = System.Drawing.Color.Green;
            this.bntex11.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex11.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntex11.ForeFont = new System.Drawing.Font("微软雅黑", 14F);
            this.bntex11.Grp = 2;
            this.bntex11.HotKey = "";
            this.bntex11.IsPay = "0";
            this.bntex11.Location = new System.Drawing.Point(18, 241);
            this.bntex11.Name = "bntex11";
            this.bntex11.Size = new System.Drawing.Size(182, 58);
            this.bntex11.TabIndex = 25;
            this.bntex11.TabStop = false;
            this.bntex11.Tag = "0";
            this.bntex11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntex6
            // 
            this.bntex6.BorderColor = System.Drawing.Color.Transparent;
            this.bntex6.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex6.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundedRectangle;
            this.bntex6.ButtonGotColor = System.Drawing.Color.FromArgb(52, 202, 224);
            this.bntex6.ButtonLostColor = System.Drawing.Color.FromArgb(23, 192, 216);
            this.bntex6.ButtonText = "5";
            this.bntex6.CornerRadius = 8;
            this.bntex6.EnterColor = System.Drawing.Color.Green;
            this.bntex6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex6.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntex6.ForeFont = new System.Drawing.Font("微软雅黑", 14F);
            this.bntex6.Grp = 2;
            this.bntex6.HotKey = "";
            this.bntex6.IsPay = "0";
            this.bntex6.Location = new System.Drawing.Point(113, 103);
            this.bntex6.Name = "bntex6";
            this.bntex6.Size = new System.Drawing.Size(87, 58);
            this.bntex6.TabIndex = 25;
            this.bntex6.TabStop = false;
            this.bntex6.Tag = "5";
            this.bntex6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntex8
            // 
            this.bntex8.BorderColor = System.Drawing.Color.Transparent;
            this.bntex8.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex8.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundedRectangle;
            this.bntex8.ButtonGotColor = System.Drawing.Color.FromArgb(52, 202, 224);
            this.bntex8.ButtonLostColor = System.Drawing.Color.FromArgb(23, 192, 216);
            this.bntex8.ButtonText = "1";
            this.bntex8.CornerRadius = 8;
            this.bntex8.EnterColor = System.Drawing.Color.Green;
            this.bntex8.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex8.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntex8.ForeFont = new System.Drawing.Font("微软雅黑", 14F);
            this.bntex8.Grp = 2;
            this.bntex8.HotKey = "";
            this.bntex8.IsPay = "0";
            this.bntex8.Location = new System.Drawing.Point(18, 172);
            this.bntex8.Name = "bntex8";
            this.bntex8.Size = new System.Drawing.Size(87, 58);
            this.bntex8.TabIndex = 25;
            this.bntex8.TabStop = false;
            this.bntex8.Tag = "1";
            this.bntex8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntex4
            // 
            this.bntex4.BorderColor = System.Drawing.Color.Transparent;
            this.bntex4.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex4.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundedRectangle;
            this.bntex4.ButtonGotColor = System.Drawing.Color.FromArgb(52, 202, 224);
            this.bntex4.ButtonLostColor = System.Drawing.Color.FromArgb(23, 192, 216);
            this.bntex4.ButtonText = "9";
            this.bntex4.CornerRadius = 8;
            this.bntex4.EnterColor = System.Drawing.Color.Green;
            this.bntex4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex4.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntex4.ForeFont = new System.Drawing.Font("微软雅黑", 14F);
            this.bntex4.Grp = 2;
            this.bntex4.HotKey = "";
            this.bntex4.IsPay = "0";
            this.bntex4.Location = new System.Drawing.Point(206, 34);
            this.bntex4.Name = "bntex4";
            this.bntex4.Size = new System.Drawing.Size(87, 58);
            this.bntex4.TabIndex = 25;
            this.bntex4.TabStop = false;
            this.bntex4.Tag = "9";
            this.bntex4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntex5
            // 
            this.bntex5.BorderColor = System.Drawing.Color.Transparent;
            this.bntex5.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex5.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundedRectangle;
            this.bntex5.ButtonGotColor = System.Drawing.Color.FromArgb(52, 202, 224);
            this.bntex5.ButtonLostColor = System.Drawing.Color.FromArgb(23, 192, 216);
            this.bntex5.ButtonText = "4";
            this.bntex5.CornerRadius = 8;
            this.bntex5.EnterColor = System.Drawing.Color.Green;
            this.bntex5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex5.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntex5.ForeFont = new System.Drawing.Font("微软雅黑", 14F);
            this.bntex5.Grp = 2;
            this.bntex5.HotKey = "";
            this.bntex5.IsPay = "0";
            this.bntex5.Location = new System.Drawing.Point(18, 103);
            this.bntex5.Name = "bntex5";
            this.bntex5.Size = new System.Drawing.Size(87, 58);
            this.bntex5.TabIndex = 25;
            this.bntex5.TabStop = false;
            this.bntex5.Tag = "4";
            this.bntex5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntex3
            // 
            this.bntex3.BorderColor = System.Drawing.Color.Transparent;
            this.bntex3.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex3.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundedRectangle;
            this.bntex3.ButtonGotColor = System.Drawing.Color.FromArgb(52, 202, 224);
            this.bntex3.ButtonLostColor = System.Drawing.Color.FromArgb(23, 192, 216);
            this.bntex3.ButtonText = "8";
            this.bntex3.CornerRadius = 8;
            this.bntex3.EnterColor = System.Drawing.Color.Green;
            this.bntex3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex3.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntex3.ForeFont = new System.Drawing.Font("微软雅黑", 14F);
            this.bntex3.Grp = 2;
            this.bntex3.HotKey = "";
            this.bntex3.IsPay = "0";
            this.bntex3.Location = new System.Drawing.Point(113, 34);
            this.bntex3.Name = "bntex3";
            this.bntex3.Size = new System.Drawing.Size(87, 58);
            this.bntex3.TabIndex = 25;
            this.bntex3.TabStop = false;
            this.bntex3.Tag = "8";
            this.bntex3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntex2
            // 
            this.bntex2.BorderColor = System.Drawing.Color.Transparent;
            this.bntex2.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex2.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundedRectangle;
            this.bntex2.ButtonGotColor = System.Drawing.Color.FromArgb(52, 202, 224);
            this.bntex2.ButtonLostColor = System.Drawing.Color.FromArgb(23, 192, 216);
            this.bntex2.ButtonText = "7";
            this.bntex2.CornerRadius = 8;
            this.bntex2.EnterColor = System.Drawing.Color.Green;
            this.bntex2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex2.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntex2.ForeFont = new System.Drawing.Font("微软雅黑", 14F);
            this.bntex2.Grp = 2;
            this.bntex2.HotKey = "";
            this.bntex2.IsPay = "0";
            this.bntex2.Location = new System.Drawing.Point(18, 34);
            this.bntex2.Name = "bntex2";
            this.bntex2.Size = new System.Drawing.Size(87, 58);
            this.bntex2.TabIndex = 25;
            this.bntex2.TabStop = false;
            this.bntex2.Tag = "7";
            this.bntex2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.btnCancel);
            this.panelLine1.Controls.Add(this.label3);
            this.panelLine1.Controls.Add(this.lblOperId);
            this.panelLine1.Controls.Add(this.lblUser);
            this.panelLine1.Controls.Add(this.txtpwd);
            this.panelLine1.Controls.Add(this.txtstoreId);
            this.panelLine1.Controls.Add(this.txtUser);
            this.panelLine1.Controls.Add(this.btnLogin);
            this.panelLine1.GotColor = System.Drawing.Color.Transparent;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(13, 82);
            this.panelLine1.LostColor = System.Drawing.Color.Transparent;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(298, 200);
            this.panelLine1.TabIndex = 19;
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundedRectangle;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(112, 101, 111);
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(112, 111, 111);
            this.btnCancel.ButtonText = "取消";
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(180, 154);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 43);
            this.btnCancel.TabIndex = 25;
            this.btnCancel.TabStop = false;
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label3.ForeColor = System.Drawing.Color.Gray;
            this.label3.Location = new System.Drawing.Point(25, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 21);
            this.label3.TabIndex = 21;
            this.label3.Text = "密码";
            // 
            // lblOperId
            // 
            this.lblOperId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOperId.AutoSize = true;
            this.lblOperId.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblOperId.ForeColor = System.Drawing.Color.Gray;
            this.lblOperId.Location = new System.Drawing.Point(11, 58);
            this.lblOperId.Name = "lblOperId";
            this.lblOperId.Size = new System.Drawing.Size(58, 21);
            this.lblOperId.TabIndex = 20;
            this.lblOperId.Text = "操作员";
            // 
            // lblUser
            // 
            this.lblUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUser.AutoSize = true;
            this.lblUser.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblUser.ForeColor = System.Drawing.Color.Gray;
            this.lblUser.Location = new System.Drawing.Point(11, 12);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(59, 21);
            this.lblUser.TabIndex = 19;
            this.lblUser.Text = "企业ID";
            // 
            // txtpwd
            // 
            this.txtpwd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtpwd.BackColor = System.Drawing.Color.White;
            this.txtpwd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtpwd.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtpwd.ForeColor = System.Drawing.Color.Gray;
            this.txtpwd.HintText = "请输入密码";
            this.txtpwd.Location = new System.Drawing.Point(74, 104);
            this.txtpwd.MaxLength = 32;
            this.txtpwd.Name = "txtpwd";
            this.txtpwd.PasswordChar = '*';
            this.txtpwd.Size = new System.Drawing.Size(196, 22);
            this.txtpwd.TabIndex = 6;
            this.txtpwd.TextHeight = 0;
            this.txtpwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtpwd_KeyDown);
            // 
            // txtstoreId
            // 
            this.txtstoreId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtstoreId.BackColor = System.Drawing.Color.White;
            this.txtstoreId.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtstoreId.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtstoreId.ForeColor = System.Drawing.Color.Gray;
            this.txtstoreId.HintText = "请输入企业ID";
            this.txtstoreId.Location = new System.Drawing.Point(74, 12);
            this.txtstoreId.MaxLength = 6;
            this.txtstoreId.Name = "txtstoreId";
            this.txtstoreId.Size = new System.Drawing.Size(196, 22);
            this.txtstoreId.TabIndex = 4;
            this.txtstoreId.TextHeight = 0;
            this.txtstoreId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtstoreId_KeyDown);
            // 
            // txtUser
            // 
            this.txtUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUser.BackColor = System.Drawing.Color.White;
            this.txtUser.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUser.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtUser.ForeColor = System.Drawing.Color.Gray;
            this.txtUser.HintText = "请输入操作员编号";
            this.txtUser.Location = new System.Drawing.Point(74, 58);
            this.txtUser.MaxLength = 4;
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(196, 22);
            this.txtUser.TabIndex = 5;
            this.txtUser.TextHeight = 0;
            this.txtUser.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUser_KeyDown);
            // 
            // btnLogin
            // 
            this.btnLogin.BorderColor = System.Drawing.Color.Transparent;
            this.btnLogin.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLogin.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundedRectangle;
            this.btnLogin.ButtonGotColor = System.Drawing.Color.FromArgb(40, 177, 141);
            this.btnLogin.ButtonLostColor = System.Drawing.Color.FromArgb(50, 197, 161);
            this.btnLogin.ButtonText = "登录";
            this.btnLogin.CornerRadius = 8;
            this.btnLogin.EnterColor = System.Drawing.Color.Green;
            this.btnLogin.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLogin.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnLogin.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLogin.Grp = 2;
            this.btnLogin.HotKey = "";
            this.btnLogin.IsPay = "0";
            this.btnLogin.Location = new System.Drawing.Point(74, 154);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(95, 43);
            this.btnLogin.TabIndex = 24;
            this.btnLogin.TabStop = false;
            this.btnLogin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // linkLabel2
            // 
            this.linkLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel2.DisabledLinkColor = System.Drawing.Color.Gray;
            this.linkLabel2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkLabel2.ForeColor = System.Drawing.Color.Gray;
            this.linkLabel2.LinkColor = System.Drawing.Color.White;
            this.linkLabel2.Location = new System.Drawing.Point(387, 403);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(161, 12);
            this.linkLabel2.TabIndex = 18;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "创建后台管理快捷方式到桌面";
            this.linkLabel2.VisitedLinkColor = System.Drawing.Color.FromArgb(0, 192, 192);
            // 
            // lblcomLogin
            // 
            this.lblcomLogin.BorderColor = System.Drawing.Color.FromArgb(23, 192, 216);
            this.lblcomLogin.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.lblcomLogin.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundedRectangle;
            this.lblcomLogin.ButtonGotColor = System.Drawing.Color.FromArgb(23, 192, 216);
            this.lblcomLogin.ButtonLostColor = System.Drawing.Color.FromArgb(23, 192, 216);
            this.lblcomLogin.ButtonText = "普通登录";
            this.lblcomLogin.CornerRadius = 8;
            this.lblcomLogin.EnterColor = System.Drawing.Color.Green;
            this.lblcomLogin.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblcomLogin.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lblcomLogin.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblcomLogin.Grp = 2;
            this.lblcomLogin.HotKey = "";
            this.lblcomLogin.IsPay = "0";
            this.lblcomLogin.Location = new System.Drawing.Point(30, 18);
            this.lblcomLogin.Name = "lblcomLogin";
            this.lblcomLogin.Size = new System.Drawing.Size(129, 39);
            this.lblcomLogin.TabIndex = 27;
            this.lblcomLogin.TabStop = false;
            this.lblcomLogin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblcomLogin.Click += new System.EventHandler(this.lblcomLogin_Click);
            // 
            // labmsg
            // 
            this.labmsg.AutoSize = true;
            this.labmsg.BackColor = System.Drawing.Color.Transparent;
            this.labmsg.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labmsg.ForeColor = System.Drawing.Color.FromArgb(255, 104, 4);
            this.labmsg.Location = new System.Drawing.Point(65, 300);
            this.labmsg.Name = "labmsg";
            this.labmsg.Size = new System.Drawing.Size(13, 20);
            this.labmsg.TabIndex = 8;
            this.labmsg.Text = " ";
            // 
            // picWait
            // 
            this.picWait.BackColor = System.Drawing.Color.Transparent;
            this.picWait.Image = ((System.Drawing.Image)(resources.GetObject("picWait.Image")));
            this.picWait.Location = new System.Drawing.Point(25, 293);
            this.picWait.Name = "picWait";
            this.picWait.Size = new System.Drawing.Size(36, 33);
            this.picWait.TabIndex = 18;
            this.picWait.TabStop = false;
            this.picWait.Visible = false;
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel1.DisabledLinkColor = System.Drawing.Color.White;
            this.linkLabel1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkLabel1.ForeColor = System.Drawing.Color.White;
            this.linkLabel1.LinkColor = System.Drawing.Color.White;
            this.linkLabel1.Location = new System.Drawing.Point(293, 403);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(53, 12);
            this.linkLabel1.TabIndex = 17;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "注册账户";
            this.linkLabel1.VisitedLinkColor = System.Drawing.Color.FromArgb(0, 192, 192);
            // 
            // lblqtLogin
            // 
            this.lblqtLogin.BorderColor = System.Drawing.Color.FromArgb(23, 192, 216);
            this.lblqtLogin.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.lblqtLogin.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundedRectangle;
            this.lblqtLogin.ButtonGotColor = System.Drawing.Color.FromArgb(23, 192, 216);
            this.lblqtLogin.ButtonLostColor = System.Drawing.Color.Transparent;
            this.lblqtLogin.ButtonText = "快速登录";
            this.lblqtLogin.CornerRadius = 8;
            this.lblqtLogin.EnterColor = System.Drawing.Color.Green;
            this.lblqtLogin.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblqtLogin.ForeColor = System.Drawing.Color.Black;
            this.lblqtLogin.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblqtLogin.Grp = 2;
            this.lblqtLogin.HotKey = "";
            this.lblqtLogin.IsPay = "0";
            this.lblqtLogin.Location = new System.Drawing.Point(165, 18);
            this.lblqtLogin.Name = "lblqtLogin";
            this.lblqtLogin.Size = new System.Drawing.Size(126, 39);
            this.lblqtLogin.TabIndex = 26;
            this.lblqtLogin.TabStop = false;
            this.lblqtLogin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblqtLogin.Click += new System.EventHandler(this.lblqtLogin_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackgroundImage = global::MILELOR.Cloud.POS.JS.Properties.Resources.关闭;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(78, 78, 78);
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundedRectangle;
            this.btnClose.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnClose.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btnClose.ButtonText = "";
            this.btnClose.CornerRadius = 8;
            this.btnClose.EnterColor = System.Drawing.Color.Green;
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnClose.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnClose.Grp = 2;
            this.btnClose.HotKey = "";
            this.btnClose.IsPay = "0";
            this.btnClose.Location = new System.Drawing.Point(989, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(35, 28);
            this.btnClose.TabIndex = 19;
            this.btnClose.TabStop = false;
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click_1);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(285, 33);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(273, 22);
            this.pictureBox1.TabIndex = 35;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.BackgroundImage = global::MILELOR.Cloud.POS.JS.Properties.Resources.威云logoNew;
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox2.Location = new System.Drawing.Point(7, 10);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(278, 45);
            this.pictureBox2.TabIndex = 36;
            this.pictureBox2.TabStop = false;
            // 
            // FrmLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(255, 225, 204);
            this.BackgroundImage = global::MILELOR.Cloud.POS.JS.Properties.Resources.loginbgNew;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1036, 780);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.panelMain);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "";
            this.TopMost = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmLogin_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmLogin_KeyDown);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.pnlNumb.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bntex13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex2)).EndInit();
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblcomLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWait)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblqtLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelMain;
        private MILELOR.Cloud.POS.ControlEx.Bntex lblcomLogin;
        private MILELOR.Cloud.POS.ControlEx.Bntex lblqtLogin;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnLogin;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtpwd;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtUser;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtstoreId;
        private System.Windows.Forms.Label labmsg;
        private System.Windows.Forms.PictureBox picWait;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnClose;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblOperId;
        private System.Windows.Forms.Label lblUser;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlNumb;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex13;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex10;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex9;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex7;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex11;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex6;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex8;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex4;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex5;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex3;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;
    }
}
