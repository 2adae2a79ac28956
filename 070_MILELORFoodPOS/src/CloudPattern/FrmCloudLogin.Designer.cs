namespace MILELOR.Food.POS.CloudPattern
{
    partial class FrmCloudLogin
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCloudLogin));
            this.panelEx5 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.btnClose = new MILELOR.Food.ControlEx.ButtonForImage();
            this.pnlLogin = new MILELOR.Food.ControlEx.PanelFrameEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.picWait = new System.Windows.Forms.PictureBox();
            this.labmsg = new System.Windows.Forms.Label();
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtsoftId = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtUser = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtPwd = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.pnlNum = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.buttonEx14 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx13 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx11 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx10 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx8 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx12 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx7 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx9 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx5 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx6 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx4 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx3 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnClose2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnLogin = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.pnlLogin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWait)).BeginInit();
            this.panelEx4.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.pnlNum.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogin)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx5
            // 
            this.panelEx5.AutoSize = true;
            this.panelEx5.BackColor = System.Drawing.Color.Transparent;
            this.panelEx5.BackgroundImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.bg;
            this.panelEx5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx5.Controls.Add(this.picLogo);
            this.panelEx5.Controls.Add(this.btnClose);
            this.panelEx5.Controls.Add(this.pnlLogin);
            this.panelEx5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx5.Location = new System.Drawing.Point(0, 0);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(1024, 768);
            this.panelEx5.TabIndex = 0;
            // 
            // picLogo
            // 
            this.picLogo.BackColor = System.Drawing.Color.Transparent;
            this.picLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picLogo.Image = ((System.Drawing.Image)(resources.GetObject("picLogo.Image")));
            this.picLogo.Location = new System.Drawing.Point(26, 23);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(435, 46);
            this.picLogo.TabIndex = 2;
            this.picLogo.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.Close;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.ButtonText = "";
            this.btnClose.CornerRadius = 8;
            this.btnClose.FontColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClose.GotColor = System.Drawing.Color.Transparent;
            this.btnClose.Grp = 1;
            this.btnClose.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnClose.Location = new System.Drawing.Point(978, 12);
            this.btnClose.LostColor = System.Drawing.Color.Transparent;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(30, 31);
            this.btnClose.TabIndex = 0;
            this.btnClose.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlLogin
            // 
            this.pnlLogin.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlLogin.BackColor = System.Drawing.Color.Transparent;
            this.pnlLogin.BackgroundImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.login;
            this.pnlLogin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlLogin.BorderColor = System.Drawing.Color.Transparent;
            this.pnlLogin.BorderColorAss = System.Drawing.Color.White;
            this.pnlLogin.Controls.Add(this.label3);
            this.pnlLogin.Controls.Add(this.label2);
            this.pnlLogin.Controls.Add(this.label1);
            this.pnlLogin.Controls.Add(this.picWait);
            this.pnlLogin.Controls.Add(this.labmsg);
            this.pnlLogin.Controls.Add(this.panelEx4);
            this.pnlLogin.Controls.Add(this.panelEx3);
            this.pnlLogin.Controls.Add(this.panelEx2);
            this.pnlLogin.Controls.Add(this.pnlNum);
            this.pnlLogin.Controls.Add(this.btnClose2);
            this.pnlLogin.Controls.Add(this.btnLogin);
            this.pnlLogin.Location = new System.Drawing.Point(210, 232);
            this.pnlLogin.Margin = new System.Windows.Forms.Padding(1);
            this.pnlLogin.Name = "pnlLogin";
            this.pnlLogin.Padding = new System.Windows.Forms.Padding(1);
            this.pnlLogin.ShowBorder = true;
            this.pnlLogin.Size = new System.Drawing.Size(604, 337);
            this.pnlLogin.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(34, 159);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 21);
            this.label3.TabIndex = 4;
            this.label3.Text = "密码";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(18, 105);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 21);
            this.label2.TabIndex = 3;
            this.label2.Text = "操作员";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(19, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 21);
            this.label1.TabIndex = 2;
            this.label1.Text = "企业Id";
            // 
            // picWait
            // 
            this.picWait.BackColor = System.Drawing.Color.Transparent;
            this.picWait.Image = ((System.Drawing.Image)(resources.GetObject("picWait.Image")));
            this.picWait.Location = new System.Drawing.Point(81, 271);
            this.picWait.Name = "picWait";
            this.picWait.Size = new System.Drawing.Size(36, 33);
            this.picWait.TabIndex = 20;
            this.picWait.TabStop = false;
            this.picWait.Visible = false;
            // 
            // labmsg
            // 
            this.labmsg.AutoSize = true;
            this.labmsg.BackColor = System.Drawing.Color.Transparent;
            this.labmsg.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labmsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(104)))), ((int)(((byte)(4)))));
            this.labmsg.Location = new System.Drawing.Point(122, 274);
            this.labmsg.Name = "labmsg";
            this.labmsg.Size = new System.Drawing.Size(58, 20);
            this.labmsg.TabIndex = 0;
            this.labmsg.Text = "labmsg";
            // 
            // panelEx4
            // 
            this.panelEx4.BackColor = System.Drawing.Color.White;
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx4.Controls.Add(this.txtsoftId);
            this.panelEx4.Location = new System.Drawing.Point(82, 43);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(200, 36);
            this.panelEx4.TabIndex = 7;
            // 
            // txtsoftId
            // 
            this.txtsoftId.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtsoftId.EnterToTab = true;
            this.txtsoftId.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtsoftId.ForeColor = System.Drawing.Color.Black;
            this.txtsoftId.Location = new System.Drawing.Point(4, 9);
            this.txtsoftId.Name = "txtsoftId";
            this.txtsoftId.Size = new System.Drawing.Size(192, 19);
            this.txtsoftId.StrDescription = "企业id";
            this.txtsoftId.TabIndex = 29;
            this.txtsoftId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtsoftId_KeyDown);
            // 
            // panelEx3
            // 
            this.panelEx3.BackColor = System.Drawing.Color.White;
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.txtUser);
            this.panelEx3.Location = new System.Drawing.Point(82, 97);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(200, 36);
            this.panelEx3.TabIndex = 5;
            // 
            // txtUser
            // 
            this.txtUser.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUser.EnterToTab = false;
            this.txtUser.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtUser.ForeColor = System.Drawing.Color.Black;
            this.txtUser.Location = new System.Drawing.Point(4, 9);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(192, 19);
            this.txtUser.StrDescription = "请输入操作员编号";
            this.txtUser.TabIndex = 0;
            this.txtUser.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUser_KeyDown);
            // 
            // panelEx2
            // 
            this.panelEx2.BackColor = System.Drawing.Color.White;
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.txtPwd);
            this.panelEx2.Location = new System.Drawing.Point(82, 151);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(200, 36);
            this.panelEx2.TabIndex = 6;
            // 
            // txtPwd
            // 
            this.txtPwd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPwd.EnterToTab = false;
            this.txtPwd.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPwd.ForeColor = System.Drawing.Color.Black;
            this.txtPwd.Location = new System.Drawing.Point(3, 9);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(194, 19);
            this.txtPwd.StrDescription = "密码";
            this.txtPwd.TabIndex = 0;
            this.txtPwd.UseSystemPasswordChar = true;
            this.txtPwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPwd_KeyDown);
            // 
            // pnlNum
            // 
            this.pnlNum.BorderColor = System.Drawing.Color.White;
            this.pnlNum.BorderType = System.Windows.Forms.DockStyle.Left;
            this.pnlNum.Controls.Add(this.buttonEx14);
            this.pnlNum.Controls.Add(this.buttonEx13);
            this.pnlNum.Controls.Add(this.buttonEx11);
            this.pnlNum.Controls.Add(this.buttonEx10);
            this.pnlNum.Controls.Add(this.buttonEx8);
            this.pnlNum.Controls.Add(this.buttonEx12);
            this.pnlNum.Controls.Add(this.buttonEx7);
            this.pnlNum.Controls.Add(this.buttonEx9);
            this.pnlNum.Controls.Add(this.buttonEx5);
            this.pnlNum.Controls.Add(this.buttonEx6);
            this.pnlNum.Controls.Add(this.buttonEx4);
            this.pnlNum.Controls.Add(this.buttonEx3);
            this.pnlNum.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlNum.Location = new System.Drawing.Point(301, 1);
            this.pnlNum.Name = "pnlNum";
            this.pnlNum.Size = new System.Drawing.Size(302, 335);
            this.pnlNum.TabIndex = 1;
            // 
            // buttonEx14
            // 
            this.buttonEx14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx14.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx14.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(4));
            this.buttonEx14.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx14.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx14.ButtonText = "00";
            this.buttonEx14.buttonValue = null;
            this.buttonEx14.CornerRadius = 8;
            this.buttonEx14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx14.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx14.Grp = 2;
            this.buttonEx14.Location = new System.Drawing.Point(109, 261);
            this.buttonEx14.Name = "buttonEx14";
            this.buttonEx14.Size = new System.Drawing.Size(84, 62);
            this.buttonEx14.TabIndex = 3;
            this.buttonEx14.TabStop = false;
            this.buttonEx14.Tag = "00";
            this.buttonEx14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx14.UseVisualStyleBackColor = false;
            // 
            // buttonEx13
            // 
            this.buttonEx13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx13.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx13.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(4));
            this.buttonEx13.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx13.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx13.ButtonText = "0";
            this.buttonEx13.buttonValue = null;
            this.buttonEx13.CornerRadius = 8;
            this.buttonEx13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx13.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx13.Grp = 2;
            this.buttonEx13.Location = new System.Drawing.Point(11, 261);
            this.buttonEx13.Name = "buttonEx13";
            this.buttonEx13.Size = new System.Drawing.Size(84, 62);
            this.buttonEx13.TabIndex = 3;
            this.buttonEx13.TabStop = false;
            this.buttonEx13.Tag = "0";
            this.buttonEx13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx13.UseVisualStyleBackColor = false;
            // 
            // buttonEx11
            // 
            this.buttonEx11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx11.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx11.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(4));
            this.buttonEx11.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx11.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx11.ButtonText = "2";
            this.buttonEx11.buttonValue = null;
            this.buttonEx11.CornerRadius = 8;
            this.buttonEx11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx11.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx11.Grp = 2;
            this.buttonEx11.Location = new System.Drawing.Point(109, 180);
            this.buttonEx11.Name = "buttonEx11";
            this.buttonEx11.Size = new System.Drawing.Size(84, 62);
            this.buttonEx11.TabIndex = 3;
            this.buttonEx11.TabStop = false;
            this.buttonEx11.Tag = "2";
            this.buttonEx11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx11.UseVisualStyleBackColor = false;
            // 
            // buttonEx10
            // 
            this.buttonEx10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx10.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx10.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(4));
            this.buttonEx10.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx10.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx10.ButtonText = "1";
            this.buttonEx10.buttonValue = null;
            this.buttonEx10.CornerRadius = 8;
            this.buttonEx10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx10.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx10.Grp = 2;
            this.buttonEx10.Location = new System.Drawing.Point(11, 180);
            this.buttonEx10.Name = "buttonEx10";
            this.buttonEx10.Size = new System.Drawing.Size(84, 62);
            this.buttonEx10.TabIndex = 3;
            this.buttonEx10.TabStop = false;
            this.buttonEx10.Tag = "1";
            this.buttonEx10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx10.UseVisualStyleBackColor = false;
            // 
            // buttonEx8
            // 
            this.buttonEx8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx8.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(4));
            this.buttonEx8.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx8.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx8.ButtonText = "5";
            this.buttonEx8.buttonValue = null;
            this.buttonEx8.CornerRadius = 8;
            this.buttonEx8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx8.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx8.Grp = 2;
            this.buttonEx8.Location = new System.Drawing.Point(109, 99);
            this.buttonEx8.Name = "buttonEx8";
            this.buttonEx8.Size = new System.Drawing.Size(84, 62);
            this.buttonEx8.TabIndex = 3;
            this.buttonEx8.TabStop = false;
            this.buttonEx8.Tag = "5";
            this.buttonEx8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx8.UseVisualStyleBackColor = false;
            // 
            // buttonEx12
            // 
            this.buttonEx12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx12.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx12.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(2));
            this.buttonEx12.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.buttonEx12.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.buttonEx12.ButtonText = "退 格";
            this.buttonEx12.buttonValue = null;
            this.buttonEx12.CornerRadius = 8;
            this.buttonEx12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx12.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx12.Grp = 2;
            this.buttonEx12.Location = new System.Drawing.Point(207, 261);
            this.buttonEx12.Name = "buttonEx12";
            this.buttonEx12.Size = new System.Drawing.Size(84, 62);
            this.buttonEx12.TabIndex = 3;
            this.buttonEx12.TabStop = false;
            this.buttonEx12.Tag = "del";
            this.buttonEx12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx12.UseVisualStyleBackColor = false;
            // 
            // buttonEx7
            // 
            this.buttonEx7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx7.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx7.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(4));
            this.buttonEx7.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx7.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx7.ButtonText = "4";
            this.buttonEx7.buttonValue = null;
            this.buttonEx7.CornerRadius = 8;
            this.buttonEx7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx7.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx7.Grp = 2;
            this.buttonEx7.Location = new System.Drawing.Point(11, 99);
            this.buttonEx7.Name = "buttonEx7";
            this.buttonEx7.Size = new System.Drawing.Size(84, 62);
            this.buttonEx7.TabIndex = 3;
            this.buttonEx7.TabStop = false;
            this.buttonEx7.Tag = "4";
            this.buttonEx7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx7.UseVisualStyleBackColor = false;
            // 
            // buttonEx9
            // 
            this.buttonEx9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx9.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx9.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(4));
            this.buttonEx9.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx9.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx9.ButtonText = "3";
            this.buttonEx9.buttonValue = null;
            this.buttonEx9.CornerRadius = 8;
            this.buttonEx9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx9.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx9.Grp = 2;
            this.buttonEx9.Location = new System.Drawing.Point(207, 180);
            this.buttonEx9.Name = "buttonEx9";
            this.buttonEx9.Size = new System.Drawing.Size(84, 62);
            this.buttonEx9.TabIndex = 3;
            this.buttonEx9.TabStop = false;
            this.buttonEx9.Tag = "3";
            this.buttonEx9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx9.UseVisualStyleBackColor = false;
            // 
            // buttonEx5
            // 
            this.buttonEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx5.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(4));
            this.buttonEx5.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx5.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx5.ButtonText = "8";
            this.buttonEx5.buttonValue = null;
            this.buttonEx5.CornerRadius = 8;
            this.buttonEx5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx5.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx5.Grp = 2;
            this.buttonEx5.Location = new System.Drawing.Point(109, 18);
            this.buttonEx5.Name = "buttonEx5";
            this.buttonEx5.Size = new System.Drawing.Size(84, 62);
            this.buttonEx5.TabIndex = 3;
            this.buttonEx5.TabStop = false;
            this.buttonEx5.Tag = "8";
            this.buttonEx5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx5.UseVisualStyleBackColor = false;
            // 
            // buttonEx6
            // 
            this.buttonEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx6.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(4));
            this.buttonEx6.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx6.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx6.ButtonText = "6";
            this.buttonEx6.buttonValue = null;
            this.buttonEx6.CornerRadius = 8;
            this.buttonEx6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx6.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx6.Grp = 2;
            this.buttonEx6.Location = new System.Drawing.Point(207, 99);
            this.buttonEx6.Name = "buttonEx6";
            this.buttonEx6.Size = new System.Drawing.Size(84, 62);
            this.buttonEx6.TabIndex = 3;
            this.buttonEx6.TabStop = false;
            this.buttonEx6.Tag = "6";
            this.buttonEx6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx6.UseVisualStyleBackColor = false;
            // 
            // buttonEx4
            // 
            this.buttonEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx4.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(4));
            this.buttonEx4.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx4.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx4.ButtonText = "7";
            this.buttonEx4.buttonValue = null;
            this.buttonEx4.CornerRadius = 8;
            this.buttonEx4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx4.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx4.Grp = 2;
            this.buttonEx4.Location = new System.Drawing.Point(11, 18);
            this.buttonEx4.Name = "buttonEx4";
            this.buttonEx4.Size = new System.Drawing.Size(84, 62);
            this.buttonEx4.TabIndex = 3;
            this.buttonEx4.TabStop = false;
            this.buttonEx4.Tag = "7";
            this.buttonEx4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx4.UseVisualStyleBackColor = false;
            // 
            // buttonEx3
            // 
            this.buttonEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx3.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(4));
            this.buttonEx3.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx3.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx3.ButtonText = "9";
            this.buttonEx3.buttonValue = null;
            this.buttonEx3.CornerRadius = 8;
            this.buttonEx3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx3.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx3.Grp = 2;
            this.buttonEx3.Location = new System.Drawing.Point(207, 18);
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Size = new System.Drawing.Size(84, 62);
            this.buttonEx3.TabIndex = 3;
            this.buttonEx3.TabStop = false;
            this.buttonEx3.Tag = "9";
            this.buttonEx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx3.UseVisualStyleBackColor = false;
            // 
            // btnClose2
            // 
            this.btnClose2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnClose2.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose2.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(0));
            this.btnClose2.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnClose2.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnClose2.ButtonText = "取 消";
            this.btnClose2.buttonValue = null;
            this.btnClose2.CornerRadius = 8;
            this.btnClose2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClose2.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose2.Grp = 2;
            this.btnClose2.Location = new System.Drawing.Point(188, 209);
            this.btnClose2.Name = "btnClose2";
            this.btnClose2.Size = new System.Drawing.Size(94, 50);
            this.btnClose2.TabIndex = 3;
            this.btnClose2.TabStop = false;
            this.btnClose2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose2.UseVisualStyleBackColor = false;
            this.btnClose2.Click += new System.EventHandler(this.btnClose2_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnLogin.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLogin.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(2));
            this.btnLogin.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnLogin.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnLogin.ButtonText = "登 录";
            this.btnLogin.buttonValue = null;
            this.btnLogin.CornerRadius = 8;
            this.btnLogin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnLogin.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLogin.Grp = 2;
            this.btnLogin.Location = new System.Drawing.Point(82, 209);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(94, 50);
            this.btnLogin.TabIndex = 3;
            this.btnLogin.TabStop = false;
            this.btnLogin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLogin.UseVisualStyleBackColor = false;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // FrmCloudLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.panelEx5);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FrmCloudLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户登录";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmCloudLogin_FormClosing);
            this.Load += new System.EventHandler(this.FrmLogin_Load);
            this.Shown += new System.EventHandler(this.FrmCloudLogin_Shown);
            this.panelEx5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.pnlLogin.ResumeLayout(false);
            this.pnlLogin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWait)).EndInit();
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.pnlNum.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogin)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelFrameEx pnlLogin;
        private MILELOR.Food.ControlEx.TextBoxEx txtPwd;
        private MILELOR.Food.ControlEx.TextBoxEx txtUser;
        private MILELOR.Food.ControlEx.ButtonEx btnLogin;
        private MILELOR.Food.ControlEx.ButtonEx btnClose2;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx3;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx5;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx4;
        private MILELOR.Food.ControlEx.PanelEx pnlNum;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx14;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx13;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx11;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx10;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx8;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx12;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx7;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx9;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx6;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.TextBoxEx txtsoftId;
        private System.Windows.Forms.PictureBox picLogo;
        private MILELOR.Food.ControlEx.ButtonForImage btnClose;
        private System.Windows.Forms.PictureBox picWait;
        private System.Windows.Forms.Label labmsg;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private MILELOR.Food.ControlEx.PanelEx panelEx5;
    }
}
