namespace MILELOR.Food.POS
{
    partial class FrmConfig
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConfig));
            this.txtIP = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtPort = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnTest = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnOK = new MILELOR.Food.ControlEx.ButtonEx(this.components);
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
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.labelEx4 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.txtSJPort = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnTest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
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
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(672, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(636, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "服务配置";
            // 
            // txtIP
            // 
            this.txtIP.EnterToTab = false;
            this.txtIP.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtIP.Location = new System.Drawing.Point(166, 86);
            this.txtIP.Name = "txtIP";
            this.txtIP.Size = new System.Drawing.Size(196, 29);
            this.txtIP.StrDescription = "请输入门店餐饮服务地址";
            this.txtIP.TabIndex = 180;
            // 
            // txtPort
            // 
            this.txtPort.EnterToTab = false;
            this.txtPort.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPort.Location = new System.Drawing.Point(166, 135);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(196, 29);
            this.txtPort.StrDescription = "请输入餐饮服务端口";
            this.txtPort.TabIndex = 182;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Location = new System.Drawing.Point(6, 89);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(154, 21);
            this.labelEx1.TabIndex = 184;
            this.labelEx1.Text = "门店餐饮服务地址：";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx2.Location = new System.Drawing.Point(38, 138);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(122, 21);
            this.labelEx2.TabIndex = 185;
            this.labelEx2.Text = "餐饮服务端口：";
            // 
            // btnTest
            // 
            this.btnTest.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnTest.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnTest.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnTest.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.btnTest.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.btnTest.ButtonText = "测试连接";
            this.btnTest.buttonValue = null;
            this.btnTest.CornerRadius = 8;
            this.btnTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnTest.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTest.Grp = 2;
            this.btnTest.Location = new System.Drawing.Point(166, 271);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(100, 50);
            this.btnTest.TabIndex = 187;
            this.btnTest.TabStop = false;
            this.btnTest.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTest.UseVisualStyleBackColor = false;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnOK
            // 
            this.btnOK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnOK.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOK.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnOK.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnOK.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnOK.ButtonText = "保存";
            this.btnOK.buttonValue = null;
            this.btnOK.CornerRadius = 8;
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOK.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Grp = 2;
            this.btnOK.Location = new System.Drawing.Point(46, 271);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 50);
            this.btnOK.TabIndex = 186;
            this.btnOK.TabStop = false;
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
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
            this.pnlNum.Location = new System.Drawing.Point(372, 49);
            this.pnlNum.Name = "pnlNum";
            this.pnlNum.Size = new System.Drawing.Size(302, 302);
            this.pnlNum.TabIndex = 188;
            // 
            // buttonEx14
            // 
            this.buttonEx14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx14.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx14.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx14.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx14.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx14.ButtonText = ".";
            this.buttonEx14.buttonValue = null;
            this.buttonEx14.CornerRadius = 8;
            this.buttonEx14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx14.ForeFont = new System.Drawing.Font("微软雅黑", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx14.Grp = 2;
            this.buttonEx14.Location = new System.Drawing.Point(109, 222);
            this.buttonEx14.Name = "buttonEx14";
            this.buttonEx14.Size = new System.Drawing.Size(84, 62);
            this.buttonEx14.TabIndex = 3;
            this.buttonEx14.TabStop = false;
            this.buttonEx14.Tag = ".";
            this.buttonEx14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx14.UseVisualStyleBackColor = false;
            // 
            // buttonEx13
            // 
            this.buttonEx13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx13.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx13.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx13.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx13.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx13.ButtonText = "0";
            this.buttonEx13.buttonValue = null;
            this.buttonEx13.CornerRadius = 8;
            this.buttonEx13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx13.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx13.Grp = 2;
            this.buttonEx13.Location = new System.Drawing.Point(11, 222);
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
            this.buttonEx11.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx11.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx11.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx11.ButtonText = "2";
            this.buttonEx11.buttonValue = null;
            this.buttonEx11.CornerRadius = 8;
            this.buttonEx11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx11.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx11.Grp = 2;
            this.buttonEx11.Location = new System.Drawing.Point(109, 154);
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
            this.buttonEx10.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx10.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx10.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx10.ButtonText = "1";
            this.buttonEx10.buttonValue = null;
            this.buttonEx10.CornerRadius = 8;
            this.buttonEx10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx10.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx10.Grp = 2;
            this.buttonEx10.Location = new System.Drawing.Point(11, 154);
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
            this.buttonEx8.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx8.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx8.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx8.ButtonText = "5";
            this.buttonEx8.buttonValue = null;
            this.buttonEx8.CornerRadius = 8;
            this.buttonEx8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx8.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx8.Grp = 2;
            this.buttonEx8.Location = new System.Drawing.Point(109, 86);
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
            this.buttonEx12.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.buttonEx12.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.buttonEx12.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.buttonEx12.ButtonText = "退 格";
            this.buttonEx12.buttonValue = null;
            this.buttonEx12.CornerRadius = 8;
            this.buttonEx12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx12.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx12.Grp = 2;
            this.buttonEx12.Location = new System.Drawing.Point(207, 222);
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
            this.buttonEx7.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx7.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx7.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx7.ButtonText = "4";
            this.buttonEx7.buttonValue = null;
            this.buttonEx7.CornerRadius = 8;
            this.buttonEx7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx7.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx7.Grp = 2;
            this.buttonEx7.Location = new System.Drawing.Point(11, 86);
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
            this.buttonEx9.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx9.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx9.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx9.ButtonText = "3";
            this.buttonEx9.buttonValue = null;
            this.buttonEx9.CornerRadius = 8;
            this.buttonEx9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx9.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx9.Grp = 2;
            this.buttonEx9.Location = new System.Drawing.Point(207, 154);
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
            this.buttonEx5.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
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
            this.buttonEx6.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx6.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx6.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx6.ButtonText = "6";
            this.buttonEx6.buttonValue = null;
            this.buttonEx6.CornerRadius = 8;
            this.buttonEx6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx6.ForeFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx6.Grp = 2;
            this.buttonEx6.Location = new System.Drawing.Point(207, 86);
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
            this.buttonEx4.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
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
            this.buttonEx3.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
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
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(24, 222);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(173, 12);
            this.linkLabel1.TabIndex = 189;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "http://127.0.0.1:8077/PosSrv";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx4.Location = new System.Drawing.Point(38, 183);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(122, 21);
            this.labelEx4.TabIndex = 203;
            this.labelEx4.Text = "升级服务端口：";
            // 
            // txtSJPort
            // 
            this.txtSJPort.EnterToTab = false;
            this.txtSJPort.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSJPort.Location = new System.Drawing.Point(166, 180);
            this.txtSJPort.Name = "txtSJPort";
            this.txtSJPort.Size = new System.Drawing.Size(196, 29);
            this.txtSJPort.StrDescription = "请输入升级端口";
            this.txtSJPort.TabIndex = 202;
            this.txtSJPort.Text = "8374";
            // 
            // FrmConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(676, 353);
            this.Controls.Add(this.labelEx4);
            this.Controls.Add(this.txtSJPort);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.pnlNum);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labelEx2);
            this.Controls.Add(this.labelEx1);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.txtIP);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmConfig";
            this.Text = "服务配置";
            this.Load += new System.EventHandler(this.FrmConfig_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.txtIP, 0);
            this.Controls.SetChildIndex(this.txtPort, 0);
            this.Controls.SetChildIndex(this.labelEx1, 0);
            this.Controls.SetChildIndex(this.labelEx2, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnTest, 0);
            this.Controls.SetChildIndex(this.pnlNum, 0);
            this.Controls.SetChildIndex(this.linkLabel1, 0);
            this.Controls.SetChildIndex(this.txtSJPort, 0);
            this.Controls.SetChildIndex(this.labelEx4, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnTest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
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
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private MILELOR.Food.ControlEx.TextBoxEx txtIP;
        private MILELOR.Food.ControlEx.TextBoxEx txtPort;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.LabelEx labelEx2;
        private MILELOR.Food.ControlEx.ButtonEx btnTest;
        private MILELOR.Food.ControlEx.ButtonEx btnOK;
        private MILELOR.Food.ControlEx.PanelEx pnlNum;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx14;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx13;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx11;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx10;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx8;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx12;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx7;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx9;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx5;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx6;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx4;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx3;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private MILELOR.Food.ControlEx.LabelEx labelEx4;
        private MILELOR.Food.ControlEx.TextBoxEx txtSJPort;
    }
}
