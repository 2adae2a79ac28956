namespace MILELOR.Food.RowNumber.CloudPattern
{
    partial class FrmCloudLogin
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCloudLogin));
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtBranchNo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx4 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pictureBoxEx2 = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.label13 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonEx1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnLogin = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.checkIsFind = new MILELOR.Food.ControlEx.CheckBoxEx(this.components);
            this.txtPwd = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtName = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtSoftid = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pictureBoxEx1 = new MILELOR.Food.ControlEx.PictureBoxEx(this.components);
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogin)).BeginInit();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx2
            // 
            this.panelEx2.BackColor = System.Drawing.Color.White;
            this.panelEx2.BorderColor = System.Drawing.Color.White;
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.txtBranchNo);
            this.panelEx2.Controls.Add(this.labelEx4);
            this.panelEx2.Controls.Add(this.pictureBoxEx2);
            this.panelEx2.Controls.Add(this.label13);
            this.panelEx2.Controls.Add(this.linkLabel1);
            this.panelEx2.Controls.Add(this.label10);
            this.panelEx2.Controls.Add(this.label11);
            this.panelEx2.Controls.Add(this.label12);
            this.panelEx2.Controls.Add(this.label7);
            this.panelEx2.Controls.Add(this.label8);
            this.panelEx2.Controls.Add(this.label9);
            this.panelEx2.Controls.Add(this.label4);
            this.panelEx2.Controls.Add(this.label5);
            this.panelEx2.Controls.Add(this.label6);
            this.panelEx2.Controls.Add(this.label3);
            this.panelEx2.Controls.Add(this.label2);
            this.panelEx2.Controls.Add(this.label1);
            this.panelEx2.Controls.Add(this.buttonEx1);
            this.panelEx2.Controls.Add(this.btnLogin);
            this.panelEx2.Controls.Add(this.checkIsFind);
            this.panelEx2.Controls.Add(this.txtPwd);
            this.panelEx2.Controls.Add(this.txtName);
            this.panelEx2.Controls.Add(this.txtSoftid);
            this.panelEx2.Controls.Add(this.labelEx3);
            this.panelEx2.Controls.Add(this.labelEx2);
            this.panelEx2.Controls.Add(this.labelEx1);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(0, 210);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(600, 362);
            this.panelEx2.TabIndex = 1;
            // 
            // txtBranchNo
            // 
            this.txtBranchNo.EnterToTab = false;
            this.txtBranchNo.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtBranchNo.Location = new System.Drawing.Point(103, 75);
            this.txtBranchNo.Name = "txtBranchNo";
            this.txtBranchNo.ShortcutsEnabled = false;
            this.txtBranchNo.Size = new System.Drawing.Size(190, 29);
            this.txtBranchNo.TabIndex = 2;
            this.txtBranchNo.Tag = "txtBranchNo";
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx4.Location = new System.Drawing.Point(35, 75);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(61, 21);
            this.labelEx4.TabIndex = 24;
            this.labelEx4.Text = "机   构:";
            // 
            // pictureBoxEx2
            // 
            this.pictureBoxEx2.Image = global::MILELOR.Food.RowNumber.Properties.Resources.loading;
            this.pictureBoxEx2.Location = new System.Drawing.Point(37, 320);
            this.pictureBoxEx2.Name = "pictureBoxEx2";
            this.pictureBoxEx2.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxEx2.TabIndex = 23;
            this.pictureBoxEx2.TabStop = false;
            this.pictureBoxEx2.Visible = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label13.ForeColor = System.Drawing.Color.Red;
            this.label13.Location = new System.Drawing.Point(73, 327);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(70, 21);
            this.label13.TabIndex = 22;
            this.label13.Text = "登录中...";
            this.label13.Visible = false;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.linkLabel1.Location = new System.Drawing.Point(219, 226);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(74, 21);
            this.linkLabel1.TabIndex = 21;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "参数设置";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label10.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘;
            this.label10.Location = new System.Drawing.Point(510, 209);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(80, 53);
            this.label10.TabIndex = 20;
            this.label10.Text = "X";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label10.Click += new System.EventHandler(this.label8_Click);
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label11.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘;
            this.label11.Location = new System.Drawing.Point(420, 209);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(80, 53);
            this.label11.TabIndex = 19;
            this.label11.Text = "0";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label11.Click += new System.EventHandler(this.label8_Click);
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label12.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘;
            this.label12.Location = new System.Drawing.Point(330, 209);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(80, 53);
            this.label12.TabIndex = 18;
            this.label12.Text = "清空";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label12.Click += new System.EventHandler(this.label8_Click);
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label7.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘;
            this.label7.Location = new System.Drawing.Point(510, 146);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 53);
            this.label7.TabIndex = 17;
            this.label7.Text = "3";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label7.Click += new System.EventHandler(this.label8_Click);
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label8.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘;
            this.label8.Location = new System.Drawing.Point(420, 146);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 53);
            this.label8.TabIndex = 16;
            this.label8.Text = "2";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label8.Click += new System.EventHandler(this.label8_Click);
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label9.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘;
            this.label9.Location = new System.Drawing.Point(330, 146);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 53);
            this.label9.TabIndex = 15;
            this.label9.Text = "1";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label9.Click += new System.EventHandler(this.label8_Click);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label4.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘;
            this.label4.Location = new System.Drawing.Point(510, 83);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 53);
            this.label4.TabIndex = 14;
            this.label4.Text = "6";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label4.Click += new System.EventHandler(this.label8_Click);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label5.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘;
            this.label5.Location = new System.Drawing.Point(420, 83);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 53);
            this.label5.TabIndex = 13;
            this.label5.Text = "5";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label5.Click += new System.EventHandler(this.label8_Click);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label6.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘;
            this.label6.Location = new System.Drawing.Point(330, 83);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 53);
            this.label6.TabIndex = 12;
            this.label6.Text = "4";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label6.Click += new System.EventHandler(this.label8_Click);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label3.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘;
            this.label3.Location = new System.Drawing.Point(510, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 53);
            this.label3.TabIndex = 11;
            this.label3.Text = "9";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label3.Click += new System.EventHandler(this.label8_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label2.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘;
            this.label2.Location = new System.Drawing.Point(420, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 53);
            this.label2.TabIndex = 10;
            this.label2.Text = "8";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label2.Click += new System.EventHandler(this.label8_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label1.Image = global::MILELOR.Food.RowNumber.Properties.Resources.键盘;
            this.label1.Location = new System.Drawing.Point(330, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 53);
            this.label1.TabIndex = 9;
            this.label1.Text = "7";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Click += new System.EventHandler(this.label8_Click);
            // 
            // buttonEx1
            // 
            this.buttonEx1.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.buttonEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.buttonEx1.ButtonGotColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.buttonEx1.ButtonLostColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.buttonEx1.ButtonText = "取   消";
            this.buttonEx1.buttonValue = null;
            this.buttonEx1.CornerRadius = 8;
            this.buttonEx1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonEx1.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx1.Grp = 2;
            this.buttonEx1.Location = new System.Drawing.Point(199, 269);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(94, 50);
            this.buttonEx1.TabIndex = 8;
            this.buttonEx1.TabStop = false;
            this.buttonEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx1.UseVisualStyleBackColor = false;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnLogin.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLogin.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnLogin.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnLogin.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnLogin.ButtonText = "登   录";
            this.btnLogin.buttonValue = null;
            this.btnLogin.CornerRadius = 8;
            this.btnLogin.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnLogin.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLogin.Grp = 2;
            this.btnLogin.Location = new System.Drawing.Point(37, 269);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(94, 50);
            this.btnLogin.TabIndex = 7;
            this.btnLogin.TabStop = false;
            this.btnLogin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLogin.UseVisualStyleBackColor = false;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // checkIsFind
            // 
            this.checkIsFind.AutoSize = true;
            this.checkIsFind.BackColor = System.Drawing.Color.Transparent;
            this.checkIsFind.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.checkIsFind.Location = new System.Drawing.Point(39, 226);
            this.checkIsFind.Name = "checkIsFind";
            this.checkIsFind.Size = new System.Drawing.Size(125, 25);
            this.checkIsFind.TabIndex = 6;
            this.checkIsFind.Tag = "checkIsFind";
            this.checkIsFind.Text = "顾客自助模式";
            this.checkIsFind.UseVisualStyleBackColor = false;
            this.checkIsFind.CheckedChanged += new System.EventHandler(this.checkIsFind_CheckedChanged);
            // 
            // txtPwd
            // 
            this.txtPwd.EnterToTab = false;
            this.txtPwd.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtPwd.Location = new System.Drawing.Point(103, 181);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.ShortcutsEnabled = false;
            this.txtPwd.Size = new System.Drawing.Size(190, 29);
            this.txtPwd.TabIndex = 4;
            // 
            // txtName
            // 
            this.txtName.EnterToTab = false;
            this.txtName.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtName.Location = new System.Drawing.Point(103, 128);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(190, 29);
            this.txtName.TabIndex = 3;
            this.txtName.Tag = "txtName";
            // 
            // txtSoftid
            // 
            this.txtSoftid.EnterToTab = false;
            this.txtSoftid.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtSoftid.Location = new System.Drawing.Point(103, 22);
            this.txtSoftid.Name = "txtSoftid";
            this.txtSoftid.Size = new System.Drawing.Size(190, 29);
            this.txtSoftid.TabIndex = 1;
            this.txtSoftid.Tag = "txtSoftid";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx3.Location = new System.Drawing.Point(35, 179);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(61, 21);
            this.labelEx3.TabIndex = 2;
            this.labelEx3.Text = "密   码:";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx2.Location = new System.Drawing.Point(34, 127);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(62, 21);
            this.labelEx2.TabIndex = 1;
            this.labelEx2.Text = "用户名:";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx1.Location = new System.Drawing.Point(33, 23);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(63, 21);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "企业ID:";
            // 
            // panelEx1
            // 
            this.panelEx1.BackgroundImage = global::MILELOR.Food.RowNumber.Properties.Resources.bg;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.pictureBoxEx1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(600, 210);
            this.panelEx1.TabIndex = 0;
            // 
            // pictureBoxEx1
            // 
            this.pictureBoxEx1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxEx1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxEx1.Image")));
            this.pictureBoxEx1.Location = new System.Drawing.Point(49, 80);
            this.pictureBoxEx1.Name = "pictureBoxEx1";
            this.pictureBoxEx1.Size = new System.Drawing.Size(502, 51);
            this.pictureBoxEx1.TabIndex = 1;
            this.pictureBoxEx1.TabStop = false;
            // 
            // FrmCloudLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 572);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmCloudLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登陆";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmLogin_KeyDown);
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogin)).EndInit();
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx1)).EndInit();
            this.ResumeLayout(false);
        }

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.LabelEx labelEx2;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private MILELOR.Food.ControlEx.TextBoxEx txtSoftid;
        private MILELOR.Food.ControlEx.TextBoxEx txtPwd;
        private MILELOR.Food.ControlEx.TextBoxEx txtName;
        private MILELOR.Food.ControlEx.CheckBoxEx checkIsFind;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx1;
        private MILELOR.Food.ControlEx.ButtonEx btnLogin;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label label13;
        private MILELOR.Food.ControlEx.PictureBoxEx pictureBoxEx2;
        private MILELOR.Food.ControlEx.PictureBoxEx pictureBoxEx1;
        private MILELOR.Food.ControlEx.TextBoxEx txtBranchNo;
        private MILELOR.Food.ControlEx.LabelEx labelEx4;
    }
}
