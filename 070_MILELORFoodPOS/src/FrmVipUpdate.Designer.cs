namespace MILELOR.Food.POS
{
    partial class FrmVipUpdate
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmVipUpdate));
            this.lblmoeny = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblVipintegral = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtVipNo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtVipName = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cmbVipType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.rdoMan = new MILELOR.Food.ControlEx.RadioButtonEx(this.components);
            this.rdoWoman = new MILELOR.Food.ControlEx.RadioButtonEx(this.components);
            this.dtpBirthday = new MILELOR.Food.ControlEx.DateTimePickerEx();
            this.txtVipMobile = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtVipTel = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtVipInId = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtVipWx = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtVipMail = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtVipAddr = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtVipMemo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.btnCloseFrm = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnOk = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.lblLeastAmt = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtVip_QQ = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtVipFax = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.label17 = new System.Windows.Forms.Label();
            this.txtConfirmPwd = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.lblPwd1 = new System.Windows.Forms.Label();
            this.txtPwd = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.lblPwd = new System.Windows.Forms.Label();
            this.btnMakeCard = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.txtBirthday = new System.Windows.Forms.TextBox();
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pnlLine1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnKeyVipNo = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnKeyVipName = new MILELOR.Food.ControlEx.ButtonForImage();
            this.pnlLine2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnKeyVipMobile = new MILELOR.Food.ControlEx.ButtonForImage();
            this.pnlLine3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnKeyVipTel = new MILELOR.Food.ControlEx.ButtonForImage();
            this.pnlLine4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlLine5 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnKeyVip_QQ = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnKeyVipWx = new MILELOR.Food.ControlEx.ButtonForImage();
            this.pnlLine10 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlLine9 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnKeyVipMemo = new MILELOR.Food.ControlEx.ButtonForImage();
            this.pnlLine8 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnKeyVipAddr = new MILELOR.Food.ControlEx.ButtonForImage();
            this.pnlLine7 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnKeyConfirmPwd = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnKeyPwd = new MILELOR.Food.ControlEx.ButtonForImage();
            this.pnlLine6 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnKeyVipFax = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnKeyVipMail = new MILELOR.Food.ControlEx.ButtonForImage();
            this.pnlLine11 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.ChkIsSpare = new MILELOR.Food.ControlEx.BtnOnOff();
            this.ChkIsIntegral = new MILELOR.Food.ControlEx.BtnOnOff();
            this.pnlLine12 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnPwdEdit = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseFrm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMakeCard)).BeginInit();
            this.pnlLine1.SuspendLayout();
            this.pnlLine2.SuspendLayout();
            this.pnlLine3.SuspendLayout();
            this.pnlLine4.SuspendLayout();
            this.pnlLine5.SuspendLayout();
            this.pnlLine10.SuspendLayout();
            this.pnlLine9.SuspendLayout();
            this.pnlLine8.SuspendLayout();
            this.pnlLine7.SuspendLayout();
            this.pnlLine6.SuspendLayout();
            this.pnlLine11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChkIsSpare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkIsIntegral)).BeginInit();
            this.pnlLine12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPwdEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(525, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(489, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "会员信息";
            // 
            // lblmoeny
            // 
            this.lblmoeny.AutoSize = true;
            this.lblmoeny.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblmoeny.ForeColor = System.Drawing.Color.Black;
            this.lblmoeny.Location = new System.Drawing.Point(250, 12);
            this.lblmoeny.Name = "lblmoeny";
            this.lblmoeny.Size = new System.Drawing.Size(36, 20);
            this.lblmoeny.TabIndex = 183;
            this.lblmoeny.Text = "0.00";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(174, 12);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(79, 20);
            this.label12.TabIndex = 181;
            this.label12.Text = "会员余额：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(4, 12);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(79, 20);
            this.label11.TabIndex = 182;
            this.label11.Text = "会员性别：";
            // 
            // lblVipintegral
            // 
            this.lblVipintegral.AutoSize = true;
            this.lblVipintegral.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipintegral.ForeColor = System.Drawing.Color.Black;
            this.lblVipintegral.Location = new System.Drawing.Point(84, 12);
            this.lblVipintegral.Name = "lblVipintegral";
            this.lblVipintegral.Size = new System.Drawing.Size(36, 20);
            this.lblVipintegral.TabIndex = 180;
            this.lblVipintegral.Text = "0.00";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(9, 12);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(73, 20);
            this.label6.TabIndex = 172;
            this.label6.Text = "微 信 号：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(3, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 20);
            this.label3.TabIndex = 173;
            this.label3.Text = "会员类型：";
            this.label3.DoubleClick += new System.EventHandler(this.label3_DoubleClick);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(3, 12);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(79, 20);
            this.label8.TabIndex = 169;
            this.label8.Text = "会员积分：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(3, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(79, 20);
            this.label5.TabIndex = 170;
            this.label5.Text = "会员邮箱：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(258, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 20);
            this.label4.TabIndex = 167;
            this.label4.Text = "手机号码：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(258, 12);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(79, 20);
            this.label7.TabIndex = 171;
            this.label7.Text = "会员名称：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(4, 12);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(79, 20);
            this.label9.TabIndex = 168;
            this.label9.Text = "会员编号：";
            // 
            // txtVipNo
            // 
            this.txtVipNo.EnterToTab = false;
            this.txtVipNo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipNo.Location = new System.Drawing.Point(84, 9);
            this.txtVipNo.MaxLength = 20;
            this.txtVipNo.Name = "txtVipNo";
            this.txtVipNo.ReadOnly = true;
            this.txtVipNo.Size = new System.Drawing.Size(123, 26);
            this.txtVipNo.TabIndex = 189;
            // 
            // txtVipName
            // 
            this.txtVipName.EnterToTab = false;
            this.txtVipName.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipName.Location = new System.Drawing.Point(341, 9);
            this.txtVipName.Name = "txtVipName";
            this.txtVipName.Size = new System.Drawing.Size(123, 26);
            this.txtVipName.TabIndex = 190;
            // 
            // cmbVipType
            // 
            this.cmbVipType.Enabled = false;
            this.cmbVipType.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbVipType.FormattingEnabled = true;
            this.cmbVipType.ItemHeight = 17;
            this.cmbVipType.Location = new System.Drawing.Point(83, 10);
            this.cmbVipType.Name = "cmbVipType";
            this.cmbVipType.Size = new System.Drawing.Size(121, 25);
            this.cmbVipType.TabIndex = 191;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(257, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 20);
            this.label2.TabIndex = 192;
            this.label2.Text = "电话号码：";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(3, 12);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(79, 20);
            this.label14.TabIndex = 194;
            this.label14.Text = "会员卡号：";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(257, 12);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(79, 20);
            this.label15.TabIndex = 195;
            this.label15.Text = "会员生日：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(3, 12);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(79, 20);
            this.label10.TabIndex = 196;
            this.label10.Text = "会员地址：";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(31, 24);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(51, 20);
            this.label13.TabIndex = 197;
            this.label13.Text = "备注：";
            // 
            // rdoMan
            // 
            this.rdoMan.AutoSize = true;
            this.rdoMan.Location = new System.Drawing.Point(91, 14);
            this.rdoMan.Name = "rdoMan";
            this.rdoMan.Size = new System.Drawing.Size(35, 16);
            this.rdoMan.TabIndex = 198;
            this.rdoMan.TabStop = true;
            this.rdoMan.Text = "男";
            this.rdoMan.UseVisualStyleBackColor = true;
            // 
            // rdoWoman
            // 
            this.rdoWoman.AutoSize = true;
            this.rdoWoman.Location = new System.Drawing.Point(172, 14);
            this.rdoWoman.Name = "rdoWoman";
            this.rdoWoman.Size = new System.Drawing.Size(35, 16);
            this.rdoWoman.TabIndex = 199;
            this.rdoWoman.TabStop = true;
            this.rdoWoman.Text = "女";
            this.rdoWoman.UseVisualStyleBackColor = true;
            // 
            // dtpBirthday
            // 
            this.dtpBirthday.CustomFormat = "";
            this.dtpBirthday.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtpBirthday.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpBirthday.Location = new System.Drawing.Point(340, 11);
            this.dtpBirthday.Name = "dtpBirthday";
            this.dtpBirthday.Size = new System.Drawing.Size(123, 23);
            this.dtpBirthday.TabIndex = 200;
            this.dtpBirthday.ValueChanged += new System.EventHandler(this.dtpBirthday_ValueChanged);
            // 
            // txtVipMobile
            // 
            this.txtVipMobile.EnterToTab = false;
            this.txtVipMobile.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipMobile.Location = new System.Drawing.Point(341, 9);
            this.txtVipMobile.Name = "txtVipMobile";
            this.txtVipMobile.Size = new System.Drawing.Size(123, 26);
            this.txtVipMobile.TabIndex = 201;
            // 
            // txtVipTel
            // 
            this.txtVipTel.EnterToTab = false;
            this.txtVipTel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipTel.Location = new System.Drawing.Point(340, 9);
            this.txtVipTel.Name = "txtVipTel";
            this.txtVipTel.Size = new System.Drawing.Size(123, 26);
            this.txtVipTel.TabIndex = 202;
            // 
            // txtVipInId
            // 
            this.txtVipInId.EnterToTab = false;
            this.txtVipInId.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipInId.Location = new System.Drawing.Point(83, 9);
            this.txtVipInId.Name = "txtVipInId";
            this.txtVipInId.ReadOnly = true;
            this.txtVipInId.Size = new System.Drawing.Size(123, 26);
            this.txtVipInId.TabIndex = 203;
            // 
            // txtVipWx
            // 
            this.txtVipWx.EnterToTab = false;
            this.txtVipWx.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipWx.Location = new System.Drawing.Point(84, 9);
            this.txtVipWx.Name = "txtVipWx";
            this.txtVipWx.Size = new System.Drawing.Size(123, 26);
            this.txtVipWx.TabIndex = 204;
            // 
            // txtVipMail
            // 
            this.txtVipMail.EnterToTab = false;
            this.txtVipMail.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipMail.Location = new System.Drawing.Point(84, 9);
            this.txtVipMail.Name = "txtVipMail";
            this.txtVipMail.Size = new System.Drawing.Size(123, 26);
            this.txtVipMail.TabIndex = 205;
            // 
            // txtVipAddr
            // 
            this.txtVipAddr.EnterToTab = false;
            this.txtVipAddr.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipAddr.Location = new System.Drawing.Point(84, 9);
            this.txtVipAddr.Name = "txtVipAddr";
            this.txtVipAddr.Size = new System.Drawing.Size(380, 26);
            this.txtVipAddr.TabIndex = 206;
            // 
            // txtVipMemo
            // 
            this.txtVipMemo.EnterToTab = false;
            this.txtVipMemo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipMemo.Location = new System.Drawing.Point(84, 8);
            this.txtVipMemo.Multiline = true;
            this.txtVipMemo.Name = "txtVipMemo";
            this.txtVipMemo.Size = new System.Drawing.Size(380, 52);
            this.txtVipMemo.TabIndex = 207;
            // 
            // btnCloseFrm
            // 
            this.btnCloseFrm.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnCloseFrm.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCloseFrm.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Yellow;
            this.btnCloseFrm.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnCloseFrm.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnCloseFrm.ButtonText = "取消[Esc]";
            this.btnCloseFrm.buttonValue = null;
            this.btnCloseFrm.CornerRadius = 8;
            this.btnCloseFrm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCloseFrm.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnCloseFrm.Grp = 2;
            this.btnCloseFrm.Location = new System.Drawing.Point(381, 16);
            this.btnCloseFrm.Name = "btnCloseFrm";
            this.btnCloseFrm.Size = new System.Drawing.Size(97, 50);
            this.btnCloseFrm.TabIndex = 209;
            this.btnCloseFrm.TabStop = false;
            this.btnCloseFrm.Tag = "";
            this.btnCloseFrm.Text = "00";
            this.btnCloseFrm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCloseFrm.UseVisualStyleBackColor = true;
            this.btnCloseFrm.Click += new System.EventHandler(this.btnCloseFrm_Click);
            // 
            // btnOk
            // 
            this.btnOk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnOk.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnOk.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnOk.ButtonText = "确定[F10]";
            this.btnOk.buttonValue = null;
            this.btnOk.CornerRadius = 8;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOk.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnOk.Grp = 2;
            this.btnOk.Location = new System.Drawing.Point(257, 16);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(97, 50);
            this.btnOk.TabIndex = 208;
            this.btnOk.TabStop = false;
            this.btnOk.Tag = "";
            this.btnOk.Text = "00";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblLeastAmt
            // 
            this.lblLeastAmt.AutoSize = true;
            this.lblLeastAmt.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLeastAmt.ForeColor = System.Drawing.Color.Black;
            this.lblLeastAmt.Location = new System.Drawing.Point(427, 12);
            this.lblLeastAmt.Name = "lblLeastAmt";
            this.lblLeastAmt.Size = new System.Drawing.Size(36, 20);
            this.lblLeastAmt.TabIndex = 211;
            this.lblLeastAmt.Text = "0.00";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(351, 12);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(79, 20);
            this.label16.TabIndex = 210;
            this.label16.Text = "保底余额：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(277, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 20);
            this.label1.TabIndex = 212;
            this.label1.Text = "QQ号：";
            // 
            // txtVip_QQ
            // 
            this.txtVip_QQ.EnterToTab = false;
            this.txtVip_QQ.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVip_QQ.Location = new System.Drawing.Point(340, 9);
            this.txtVip_QQ.Name = "txtVip_QQ";
            this.txtVip_QQ.Size = new System.Drawing.Size(123, 26);
            this.txtVip_QQ.TabIndex = 213;
            // 
            // txtVipFax
            // 
            this.txtVipFax.EnterToTab = false;
            this.txtVipFax.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipFax.Location = new System.Drawing.Point(340, 9);
            this.txtVipFax.Name = "txtVipFax";
            this.txtVipFax.Size = new System.Drawing.Size(123, 26);
            this.txtVipFax.TabIndex = 215;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(285, 12);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(51, 20);
            this.label17.TabIndex = 214;
            this.label17.Text = "传真：";
            // 
            // txtConfirmPwd
            // 
            this.txtConfirmPwd.EnterToTab = false;
            this.txtConfirmPwd.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtConfirmPwd.Location = new System.Drawing.Point(341, 9);
            this.txtConfirmPwd.Name = "txtConfirmPwd";
            this.txtConfirmPwd.PasswordChar = '*';
            this.txtConfirmPwd.Size = new System.Drawing.Size(123, 26);
            this.txtConfirmPwd.TabIndex = 219;
            // 
            // lblPwd1
            // 
            this.lblPwd1.AutoSize = true;
            this.lblPwd1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPwd1.ForeColor = System.Drawing.Color.Black;
            this.lblPwd1.Location = new System.Drawing.Point(258, 12);
            this.lblPwd1.Name = "lblPwd1";
            this.lblPwd1.Size = new System.Drawing.Size(79, 20);
            this.lblPwd1.TabIndex = 218;
            this.lblPwd1.Text = "确认密码：";
            // 
            // txtPwd
            // 
            this.txtPwd.EnterToTab = false;
            this.txtPwd.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPwd.Location = new System.Drawing.Point(84, 9);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(123, 26);
            this.txtPwd.TabIndex = 217;
            // 
            // lblPwd
            // 
            this.lblPwd.AutoSize = true;
            this.lblPwd.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPwd.ForeColor = System.Drawing.Color.Black;
            this.lblPwd.Location = new System.Drawing.Point(3, 12);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Size = new System.Drawing.Size(79, 20);
            this.lblPwd.TabIndex = 216;
            this.lblPwd.Text = "会员密码：";
            // 
            // btnMakeCard
            // 
            this.btnMakeCard.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnMakeCard.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnMakeCard.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnMakeCard.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnMakeCard.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnMakeCard.ButtonText = "卡片操作[F9]";
            this.btnMakeCard.buttonValue = null;
            this.btnMakeCard.CornerRadius = 8;
            this.btnMakeCard.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMakeCard.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnMakeCard.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnMakeCard.Grp = 2;
            this.btnMakeCard.Location = new System.Drawing.Point(7, 16);
            this.btnMakeCard.Name = "btnMakeCard";
            this.btnMakeCard.Size = new System.Drawing.Size(55, 50);
            this.btnMakeCard.TabIndex = 220;
            this.btnMakeCard.TabStop = false;
            this.btnMakeCard.Text = "落单";
            this.btnMakeCard.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMakeCard.UseVisualStyleBackColor = false;
            this.btnMakeCard.Visible = false;
            // 
            // txtBirthday
            // 
            this.txtBirthday.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBirthday.Location = new System.Drawing.Point(345, 12);
            this.txtBirthday.Multiline = true;
            this.txtBirthday.Name = "txtBirthday";
            this.txtBirthday.ReadOnly = true;
            this.txtBirthday.Size = new System.Drawing.Size(90, 21);
            this.txtBirthday.TabIndex = 221;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Location = new System.Drawing.Point(5, 4);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(515, 12);
            this.labelEx2.TabIndex = 222;
            this.labelEx2.Text = "-------------------------------------------------------------------------------------";
            // 
            // pnlLine1
            // 
            this.pnlLine1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLine1.Controls.Add(this.btnKeyVipNo);
            this.pnlLine1.Controls.Add(this.btnKeyVipName);
            this.pnlLine1.Controls.Add(this.label9);
            this.pnlLine1.Controls.Add(this.label7);
            this.pnlLine1.Controls.Add(this.txtVipNo);
            this.pnlLine1.Controls.Add(this.txtVipName);
            this.pnlLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLine1.Location = new System.Drawing.Point(2, 49);
            this.pnlLine1.Name = "pnlLine1";
            this.pnlLine1.Size = new System.Drawing.Size(525, 45);
            this.pnlLine1.TabIndex = 223;
            // 
            // btnKeyVipNo
            // 
            this.btnKeyVipNo.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKeyVipNo.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyVipNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyVipNo.ButtonText = "";
            this.btnKeyVipNo.CornerRadius = 8;
            this.btnKeyVipNo.FontColor = System.Drawing.Color.Transparent;
            this.btnKeyVipNo.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyVipNo.GotColor = System.Drawing.Color.Transparent;
            this.btnKeyVipNo.Grp = 1;
            this.btnKeyVipNo.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKeyVipNo.Location = new System.Drawing.Point(208, 6);
            this.btnKeyVipNo.LostColor = System.Drawing.Color.Transparent;
            this.btnKeyVipNo.Name = "btnKeyVipNo";
            this.btnKeyVipNo.Size = new System.Drawing.Size(45, 35);
            this.btnKeyVipNo.TabIndex = 192;
            this.btnKeyVipNo.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeyVipNo.Click += new System.EventHandler(this.btnKeyVipNo_Click);
            // 
            // btnKeyVipName
            // 
            this.btnKeyVipName.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKeyVipName.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyVipName.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyVipName.ButtonText = "";
            this.btnKeyVipName.CornerRadius = 8;
            this.btnKeyVipName.FontColor = System.Drawing.Color.Transparent;
            this.btnKeyVipName.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyVipName.GotColor = System.Drawing.Color.Transparent;
            this.btnKeyVipName.Grp = 1;
            this.btnKeyVipName.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKeyVipName.Location = new System.Drawing.Point(468, 5);
            this.btnKeyVipName.LostColor = System.Drawing.Color.Transparent;
            this.btnKeyVipName.Name = "btnKeyVipName";
            this.btnKeyVipName.Size = new System.Drawing.Size(45, 35);
            this.btnKeyVipName.TabIndex = 191;
            this.btnKeyVipName.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeyVipName.Click += new System.EventHandler(this.btnKeyVipName_Click);
            // 
            // pnlLine2
            // 
            this.pnlLine2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlLine2.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLine2.Controls.Add(this.btnKeyVipMobile);
            this.pnlLine2.Controls.Add(this.label11);
            this.pnlLine2.Controls.Add(this.label4);
            this.pnlLine2.Controls.Add(this.rdoMan);
            this.pnlLine2.Controls.Add(this.rdoWoman);
            this.pnlLine2.Controls.Add(this.txtVipMobile);
            this.pnlLine2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLine2.Location = new System.Drawing.Point(2, 94);
            this.pnlLine2.Name = "pnlLine2";
            this.pnlLine2.Size = new System.Drawing.Size(525, 45);
            this.pnlLine2.TabIndex = 224;
            // 
            // btnKeyVipMobile
            // 
            this.btnKeyVipMobile.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKeyVipMobile.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyVipMobile.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyVipMobile.ButtonText = "";
            this.btnKeyVipMobile.CornerRadius = 8;
            this.btnKeyVipMobile.FontColor = System.Drawing.Color.Transparent;
            this.btnKeyVipMobile.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyVipMobile.GotColor = System.Drawing.Color.Transparent;
            this.btnKeyVipMobile.Grp = 1;
            this.btnKeyVipMobile.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKeyVipMobile.Location = new System.Drawing.Point(468, 5);
            this.btnKeyVipMobile.LostColor = System.Drawing.Color.Transparent;
            this.btnKeyVipMobile.Name = "btnKeyVipMobile";
            this.btnKeyVipMobile.Size = new System.Drawing.Size(45, 35);
            this.btnKeyVipMobile.TabIndex = 202;
            this.btnKeyVipMobile.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeyVipMobile.Click += new System.EventHandler(this.btnKeyVipMobile_Click);
            // 
            // pnlLine3
            // 
            this.pnlLine3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlLine3.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLine3.Controls.Add(this.btnKeyVipTel);
            this.pnlLine3.Controls.Add(this.label3);
            this.pnlLine3.Controls.Add(this.cmbVipType);
            this.pnlLine3.Controls.Add(this.label2);
            this.pnlLine3.Controls.Add(this.txtVipTel);
            this.pnlLine3.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLine3.Location = new System.Drawing.Point(2, 139);
            this.pnlLine3.Name = "pnlLine3";
            this.pnlLine3.Size = new System.Drawing.Size(525, 45);
            this.pnlLine3.TabIndex = 225;
            // 
            // btnKeyVipTel
            // 
            this.btnKeyVipTel.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKeyVipTel.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyVipTel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyVipTel.ButtonText = "";
            this.btnKeyVipTel.CornerRadius = 8;
            this.btnKeyVipTel.FontColor = System.Drawing.Color.Transparent;
            this.btnKeyVipTel.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyVipTel.GotColor = System.Drawing.Color.Transparent;
            this.btnKeyVipTel.Grp = 1;
            this.btnKeyVipTel.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKeyVipTel.Location = new System.Drawing.Point(468, 5);
            this.btnKeyVipTel.LostColor = System.Drawing.Color.Transparent;
            this.btnKeyVipTel.Name = "btnKeyVipTel";
            this.btnKeyVipTel.Size = new System.Drawing.Size(45, 35);
            this.btnKeyVipTel.TabIndex = 203;
            this.btnKeyVipTel.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeyVipTel.Click += new System.EventHandler(this.btnKeyVipTel_Click);
            // 
            // pnlLine4
            // 
            this.pnlLine4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlLine4.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLine4.Controls.Add(this.label15);
            this.pnlLine4.Controls.Add(this.label14);
            this.pnlLine4.Controls.Add(this.dtpBirthday);
            this.pnlLine4.Controls.Add(this.txtVipInId);
            this.pnlLine4.Controls.Add(this.txtBirthday);
            this.pnlLine4.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLine4.Location = new System.Drawing.Point(2, 184);
            this.pnlLine4.Name = "pnlLine4";
            this.pnlLine4.Size = new System.Drawing.Size(525, 45);
            this.pnlLine4.TabIndex = 226;
            // 
            // pnlLine5
            // 
            this.pnlLine5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlLine5.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLine5.Controls.Add(this.btnKeyVip_QQ);
            this.pnlLine5.Controls.Add(this.btnKeyVipWx);
            this.pnlLine5.Controls.Add(this.label6);
            this.pnlLine5.Controls.Add(this.txtVipWx);
            this.pnlLine5.Controls.Add(this.label1);
            this.pnlLine5.Controls.Add(this.txtVip_QQ);
            this.pnlLine5.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLine5.Location = new System.Drawing.Point(2, 229);
            this.pnlLine5.Name = "pnlLine5";
            this.pnlLine5.Size = new System.Drawing.Size(525, 45);
            this.pnlLine5.TabIndex = 227;
            // 
            // btnKeyVip_QQ
            // 
            this.btnKeyVip_QQ.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKeyVip_QQ.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyVip_QQ.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyVip_QQ.ButtonText = "";
            this.btnKeyVip_QQ.CornerRadius = 8;
            this.btnKeyVip_QQ.FontColor = System.Drawing.Color.Transparent;
            this.btnKeyVip_QQ.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyVip_QQ.GotColor = System.Drawing.Color.Transparent;
            this.btnKeyVip_QQ.Grp = 1;
            this.btnKeyVip_QQ.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKeyVip_QQ.Location = new System.Drawing.Point(468, 5);
            this.btnKeyVip_QQ.LostColor = System.Drawing.Color.Transparent;
            this.btnKeyVip_QQ.Name = "btnKeyVip_QQ";
            this.btnKeyVip_QQ.Size = new System.Drawing.Size(45, 35);
            this.btnKeyVip_QQ.TabIndex = 215;
            this.btnKeyVip_QQ.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeyVip_QQ.Click += new System.EventHandler(this.btnKeyVip_QQ_Click);
            // 
            // btnKeyVipWx
            // 
            this.btnKeyVipWx.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKeyVipWx.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyVipWx.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyVipWx.ButtonText = "";
            this.btnKeyVipWx.CornerRadius = 8;
            this.btnKeyVipWx.FontColor = System.Drawing.Color.Transparent;
            this.btnKeyVipWx.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyVipWx.GotColor = System.Drawing.Color.Transparent;
            this.btnKeyVipWx.Grp = 1;
            this.btnKeyVipWx.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKeyVipWx.Location = new System.Drawing.Point(211, 5);
            this.btnKeyVipWx.LostColor = System.Drawing.Color.Transparent;
            this.btnKeyVipWx.Name = "btnKeyVipWx";
            this.btnKeyVipWx.Size = new System.Drawing.Size(45, 35);
            this.btnKeyVipWx.TabIndex = 214;
            this.btnKeyVipWx.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeyVipWx.Click += new System.EventHandler(this.btnKeyVipWx_Click);
            // 
            // pnlLine10
            // 
            this.pnlLine10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlLine10.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLine10.Controls.Add(this.label8);
            this.pnlLine10.Controls.Add(this.lblVipintegral);
            this.pnlLine10.Controls.Add(this.label12);
            this.pnlLine10.Controls.Add(this.lblmoeny);
            this.pnlLine10.Controls.Add(this.label16);
            this.pnlLine10.Controls.Add(this.lblLeastAmt);
            this.pnlLine10.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLine10.Location = new System.Drawing.Point(2, 477);
            this.pnlLine10.Name = "pnlLine10";
            this.pnlLine10.Size = new System.Drawing.Size(525, 45);
            this.pnlLine10.TabIndex = 232;
            // 
            // pnlLine9
            // 
            this.pnlLine9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlLine9.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLine9.Controls.Add(this.btnKeyVipMemo);
            this.pnlLine9.Controls.Add(this.label13);
            this.pnlLine9.Controls.Add(this.txtVipMemo);
            this.pnlLine9.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLine9.Location = new System.Drawing.Point(2, 409);
            this.pnlLine9.Name = "pnlLine9";
            this.pnlLine9.Size = new System.Drawing.Size(525, 68);
            this.pnlLine9.TabIndex = 231;
            // 
            // btnKeyVipMemo
            // 
            this.btnKeyVipMemo.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKeyVipMemo.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyVipMemo.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyVipMemo.ButtonText = "";
            this.btnKeyVipMemo.CornerRadius = 8;
            this.btnKeyVipMemo.FontColor = System.Drawing.Color.Transparent;
            this.btnKeyVipMemo.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyVipMemo.GotColor = System.Drawing.Color.Transparent;
            this.btnKeyVipMemo.Grp = 1;
            this.btnKeyVipMemo.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKeyVipMemo.Location = new System.Drawing.Point(468, 17);
            this.btnKeyVipMemo.LostColor = System.Drawing.Color.Transparent;
            this.btnKeyVipMemo.Name = "btnKeyVipMemo";
            this.btnKeyVipMemo.Size = new System.Drawing.Size(45, 35);
            this.btnKeyVipMemo.TabIndex = 208;
            this.btnKeyVipMemo.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeyVipMemo.Click += new System.EventHandler(this.btnKeyVipMemo_Click);
            // 
            // pnlLine8
            // 
            this.pnlLine8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlLine8.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLine8.Controls.Add(this.btnKeyVipAddr);
            this.pnlLine8.Controls.Add(this.label10);
            this.pnlLine8.Controls.Add(this.txtVipAddr);
            this.pnlLine8.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLine8.Location = new System.Drawing.Point(2, 364);
            this.pnlLine8.Name = "pnlLine8";
            this.pnlLine8.Size = new System.Drawing.Size(525, 45);
            this.pnlLine8.TabIndex = 230;
            // 
            // btnKeyVipAddr
            // 
            this.btnKeyVipAddr.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKeyVipAddr.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyVipAddr.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyVipAddr.ButtonText = "";
            this.btnKeyVipAddr.CornerRadius = 8;
            this.btnKeyVipAddr.FontColor = System.Drawing.Color.Transparent;
            this.btnKeyVipAddr.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyVipAddr.GotColor = System.Drawing.Color.Transparent;
            this.btnKeyVipAddr.Grp = 1;
            this.btnKeyVipAddr.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKeyVipAddr.Location = new System.Drawing.Point(468, 5);
            this.btnKeyVipAddr.LostColor = System.Drawing.Color.Transparent;
            this.btnKeyVipAddr.Name = "btnKeyVipAddr";
            this.btnKeyVipAddr.Size = new System.Drawing.Size(45, 35);
            this.btnKeyVipAddr.TabIndex = 207;
            this.btnKeyVipAddr.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeyVipAddr.Click += new System.EventHandler(this.btnKeyVipAddr_Click);
            // 
            // pnlLine7
            // 
            this.pnlLine7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlLine7.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLine7.Controls.Add(this.btnKeyConfirmPwd);
            this.pnlLine7.Controls.Add(this.btnKeyPwd);
            this.pnlLine7.Controls.Add(this.lblPwd);
            this.pnlLine7.Controls.Add(this.txtPwd);
            this.pnlLine7.Controls.Add(this.lblPwd1);
            this.pnlLine7.Controls.Add(this.txtConfirmPwd);
            this.pnlLine7.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLine7.Location = new System.Drawing.Point(2, 319);
            this.pnlLine7.Name = "pnlLine7";
            this.pnlLine7.Size = new System.Drawing.Size(525, 45);
            this.pnlLine7.TabIndex = 229;
            // 
            // btnKeyConfirmPwd
            // 
            this.btnKeyConfirmPwd.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKeyConfirmPwd.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyConfirmPwd.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyConfirmPwd.ButtonText = "";
            this.btnKeyConfirmPwd.CornerRadius = 8;
            this.btnKeyConfirmPwd.FontColor = System.Drawing.Color.Transparent;
            this.btnKeyConfirmPwd.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyConfirmPwd.GotColor = System.Drawing.Color.Transparent;
            this.btnKeyConfirmPwd.Grp = 1;
            this.btnKeyConfirmPwd.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKeyConfirmPwd.Location = new System.Drawing.Point(468, 5);
            this.btnKeyConfirmPwd.LostColor = System.Drawing.Color.Transparent;
            this.btnKeyConfirmPwd.Name = "btnKeyConfirmPwd";
            this.btnKeyConfirmPwd.Size = new System.Drawing.Size(45, 35);
            this.btnKeyConfirmPwd.TabIndex = 221;
            this.btnKeyConfirmPwd.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeyConfirmPwd.Click += new System.EventHandler(this.btnKeyConfirmPwd_Click);
            // 
            // btnKeyPwd
            // 
            this.btnKeyPwd.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKeyPwd.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyPwd.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyPwd.ButtonText = "";
            this.btnKeyPwd.CornerRadius = 8;
            this.btnKeyPwd.FontColor = System.Drawing.Color.Transparent;
            this.btnKeyPwd.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyPwd.GotColor = System.Drawing.Color.Transparent;
            this.btnKeyPwd.Grp = 1;
            this.btnKeyPwd.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKeyPwd.Location = new System.Drawing.Point(211, 5);
            this.btnKeyPwd.LostColor = System.Drawing.Color.Transparent;
            this.btnKeyPwd.Name = "btnKeyPwd";
            this.btnKeyPwd.Size = new System.Drawing.Size(45, 35);
            this.btnKeyPwd.TabIndex = 220;
            this.btnKeyPwd.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeyPwd.Click += new System.EventHandler(this.btnKeyPwd_Click);
            // 
            // pnlLine6
            // 
            this.pnlLine6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlLine6.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLine6.Controls.Add(this.btnKeyVipFax);
            this.pnlLine6.Controls.Add(this.btnKeyVipMail);
            this.pnlLine6.Controls.Add(this.label5);
            this.pnlLine6.Controls.Add(this.txtVipMail);
            this.pnlLine6.Controls.Add(this.label17);
            this.pnlLine6.Controls.Add(this.txtVipFax);
            this.pnlLine6.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLine6.Location = new System.Drawing.Point(2, 274);
            this.pnlLine6.Name = "pnlLine6";
            this.pnlLine6.Size = new System.Drawing.Size(525, 45);
            this.pnlLine6.TabIndex = 228;
            // 
            // btnKeyVipFax
            // 
            this.btnKeyVipFax.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKeyVipFax.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyVipFax.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyVipFax.ButtonText = "";
            this.btnKeyVipFax.CornerRadius = 8;
            this.btnKeyVipFax.FontColor = System.Drawing.Color.Transparent;
            this.btnKeyVipFax.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyVipFax.GotColor = System.Drawing.Color.Transparent;
            this.btnKeyVipFax.Grp = 1;
            this.btnKeyVipFax.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKeyVipFax.Location = new System.Drawing.Point(468, 5);
            this.btnKeyVipFax.LostColor = System.Drawing.Color.Transparent;
            this.btnKeyVipFax.Name = "btnKeyVipFax";
            this.btnKeyVipFax.Size = new System.Drawing.Size(45, 35);
            this.btnKeyVipFax.TabIndex = 217;
            this.btnKeyVipFax.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeyVipFax.Click += new System.EventHandler(this.btnKeyVipFax_Click);
            // 
            // btnKeyVipMail
            // 
            this.btnKeyVipMail.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKeyVipMail.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyVipMail.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyVipMail.ButtonText = "";
            this.btnKeyVipMail.CornerRadius = 8;
            this.btnKeyVipMail.FontColor = System.Drawing.Color.Transparent;
            this.btnKeyVipMail.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyVipMail.GotColor = System.Drawing.Color.Transparent;
            this.btnKeyVipMail.Grp = 1;
            this.btnKeyVipMail.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKeyVipMail.Location = new System.Drawing.Point(211, 5);
            this.btnKeyVipMail.LostColor = System.Drawing.Color.Transparent;
            this.btnKeyVipMail.Name = "btnKeyVipMail";
            this.btnKeyVipMail.Size = new System.Drawing.Size(45, 35);
            this.btnKeyVipMail.TabIndex = 216;
            this.btnKeyVipMail.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeyVipMail.Click += new System.EventHandler(this.btnKeyVipMail_Click);
            // 
            // pnlLine11
            // 
            this.pnlLine11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlLine11.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLine11.Controls.Add(this.label19);
            this.pnlLine11.Controls.Add(this.label18);
            this.pnlLine11.Controls.Add(this.ChkIsSpare);
            this.pnlLine11.Controls.Add(this.ChkIsIntegral);
            this.pnlLine11.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLine11.Location = new System.Drawing.Point(2, 522);
            this.pnlLine11.Name = "pnlLine11";
            this.pnlLine11.Size = new System.Drawing.Size(525, 45);
            this.pnlLine11.TabIndex = 233;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label19.ForeColor = System.Drawing.Color.Black;
            this.label19.Location = new System.Drawing.Point(289, 12);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(79, 20);
            this.label19.TabIndex = 171;
            this.label19.Text = "是否储值：";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(3, 12);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(79, 20);
            this.label18.TabIndex = 170;
            this.label18.Text = "是否积分：";
            // 
            // ChkIsSpare
            // 
            this.ChkIsSpare.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ChkIsSpare.BackgroundImage")));
            this.ChkIsSpare.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ChkIsSpare.Checked = true;
            this.ChkIsSpare.Enabled = false;
            this.ChkIsSpare.Location = new System.Drawing.Point(377, 5);
            this.ChkIsSpare.Name = "ChkIsSpare";
            this.ChkIsSpare.sGotText = "是";
            this.ChkIsSpare.Size = new System.Drawing.Size(87, 35);
            this.ChkIsSpare.sLostText = "否";
            this.ChkIsSpare.TabIndex = 4;
            this.ChkIsSpare.TabStop = false;
            // 
            // ChkIsIntegral
            // 
            this.ChkIsIntegral.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ChkIsIntegral.BackgroundImage")));
            this.ChkIsIntegral.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ChkIsIntegral.Checked = true;
            this.ChkIsIntegral.Location = new System.Drawing.Point(91, 5);
            this.ChkIsIntegral.Name = "ChkIsIntegral";
            this.ChkIsIntegral.sGotText = "是";
            this.ChkIsIntegral.Size = new System.Drawing.Size(87, 35);
            this.ChkIsIntegral.sLostText = "否";
            this.ChkIsIntegral.TabIndex = 3;
            this.ChkIsIntegral.TabStop = false;
            // 
            // pnlLine12
            // 
            this.pnlLine12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlLine12.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLine12.Controls.Add(this.btnPwdEdit);
            this.pnlLine12.Controls.Add(this.btnMakeCard);
            this.pnlLine12.Controls.Add(this.btnOk);
            this.pnlLine12.Controls.Add(this.btnCloseFrm);
            this.pnlLine12.Controls.Add(this.labelEx2);
            this.pnlLine12.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlLine12.Location = new System.Drawing.Point(2, 568);
            this.pnlLine12.Name = "pnlLine12";
            this.pnlLine12.Size = new System.Drawing.Size(525, 73);
            this.pnlLine12.TabIndex = 234;
            // 
            // btnPwdEdit
            // 
            this.btnPwdEdit.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnPwdEdit.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPwdEdit.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnPwdEdit.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnPwdEdit.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnPwdEdit.ButtonText = "修改密码";
            this.btnPwdEdit.buttonValue = null;
            this.btnPwdEdit.CornerRadius = 8;
            this.btnPwdEdit.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPwdEdit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPwdEdit.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnPwdEdit.Grp = 2;
            this.btnPwdEdit.Location = new System.Drawing.Point(84, 17);
            this.btnPwdEdit.Name = "btnPwdEdit";
            this.btnPwdEdit.Size = new System.Drawing.Size(101, 49);
            this.btnPwdEdit.TabIndex = 223;
            this.btnPwdEdit.TabStop = false;
            this.btnPwdEdit.Text = "落单";
            this.btnPwdEdit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPwdEdit.UseVisualStyleBackColor = false;
            this.btnPwdEdit.Click += new System.EventHandler(this.btnPwdEdit_Click);
            // 
            // FrmVipUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(529, 643);
            this.Controls.Add(this.pnlLine12);
            this.Controls.Add(this.pnlLine11);
            this.Controls.Add(this.pnlLine10);
            this.Controls.Add(this.pnlLine9);
            this.Controls.Add(this.pnlLine8);
            this.Controls.Add(this.pnlLine7);
            this.Controls.Add(this.pnlLine6);
            this.Controls.Add(this.pnlLine5);
            this.Controls.Add(this.pnlLine4);
            this.Controls.Add(this.pnlLine3);
            this.Controls.Add(this.pnlLine2);
            this.Controls.Add(this.pnlLine1);
            this.Name = "FrmVipUpdate";
            this.Text = "会员信息";
            this.Load += new System.EventHandler(this.FrmVipUpdate_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipUpdate_KeyDown);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlLine1, 0);
            this.Controls.SetChildIndex(this.pnlLine2, 0);
            this.Controls.SetChildIndex(this.pnlLine3, 0);
            this.Controls.SetChildIndex(this.pnlLine4, 0);
            this.Controls.SetChildIndex(this.pnlLine5, 0);
            this.Controls.SetChildIndex(this.pnlLine6, 0);
            this.Controls.SetChildIndex(this.pnlLine7, 0);
            this.Controls.SetChildIndex(this.pnlLine8, 0);
            this.Controls.SetChildIndex(this.pnlLine9, 0);
            this.Controls.SetChildIndex(this.pnlLine10, 0);
            this.Controls.SetChildIndex(this.pnlLine11, 0);
            this.Controls.SetChildIndex(this.pnlLine12, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseFrm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMakeCard)).EndInit();
            this.pnlLine1.ResumeLayout(false);
            this.pnlLine1.PerformLayout();
            this.pnlLine2.ResumeLayout(false);
            this.pnlLine2.PerformLayout();
            this.pnlLine3.ResumeLayout(false);
            this.pnlLine3.PerformLayout();
            this.pnlLine4.ResumeLayout(false);
            this.pnlLine4.PerformLayout();
            this.pnlLine5.ResumeLayout(false);
            this.pnlLine5.PerformLayout();
            this.pnlLine10.ResumeLayout(false);
            this.pnlLine10.PerformLayout();
            this.pnlLine9.ResumeLayout(false);
            this.pnlLine9.PerformLayout();
            this.pnlLine8.ResumeLayout(false);
            this.pnlLine8.PerformLayout();
            this.pnlLine7.ResumeLayout(false);
            this.pnlLine7.PerformLayout();
            this.pnlLine6.ResumeLayout(false);
            this.pnlLine6.PerformLayout();
            this.pnlLine11.ResumeLayout(false);
            this.pnlLine11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChkIsSpare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkIsIntegral)).EndInit();
            this.pnlLine12.ResumeLayout(false);
            this.pnlLine12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPwdEdit)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblmoeny;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblVipintegral;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipNo;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipName;
        private System.Windows.Forms.ComboBox cmbVipType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label13;
        private MILELOR.Food.ControlEx.RadioButtonEx rdoMan;
        private MILELOR.Food.ControlEx.RadioButtonEx rdoWoman;
        private MILELOR.Food.ControlEx.DateTimePickerEx dtpBirthday;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipMobile;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipTel;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipInId;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipWx;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipMail;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipAddr;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipMemo;
        private MILELOR.Food.ControlEx.ButtonEx btnCloseFrm;
        private MILELOR.Food.ControlEx.ButtonEx btnOk;
        private System.Windows.Forms.Label lblLeastAmt;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label1;
        private MILELOR.Food.ControlEx.TextBoxEx txtVip_QQ;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipFax;
        private System.Windows.Forms.Label label17;
        private MILELOR.Food.ControlEx.TextBoxEx txtConfirmPwd;
        private System.Windows.Forms.Label lblPwd1;
        private MILELOR.Food.ControlEx.TextBoxEx txtPwd;
        private System.Windows.Forms.Label lblPwd;
        private MILELOR.Food.ControlEx.ButtonEx btnMakeCard;
        private System.Windows.Forms.TextBox txtBirthday;
        private MILELOR.Food.ControlEx.LabelEx labelEx2;
        private MILELOR.Food.ControlEx.PanelEx pnlLine1;
        private MILELOR.Food.ControlEx.PanelEx pnlLine2;
        private MILELOR.Food.ControlEx.PanelEx pnlLine3;
        private MILELOR.Food.ControlEx.PanelEx pnlLine4;
        private MILELOR.Food.ControlEx.PanelEx pnlLine5;
        private MILELOR.Food.ControlEx.PanelEx pnlLine10;
        private MILELOR.Food.ControlEx.PanelEx pnlLine9;
        private MILELOR.Food.ControlEx.PanelEx pnlLine8;
        private MILELOR.Food.ControlEx.PanelEx pnlLine7;
        private MILELOR.Food.ControlEx.PanelEx pnlLine6;
        private MILELOR.Food.ControlEx.PanelEx pnlLine11;
        private MILELOR.Food.ControlEx.PanelEx pnlLine12;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private MILELOR.Food.ControlEx.BtnOnOff ChkIsSpare;
        private MILELOR.Food.ControlEx.BtnOnOff ChkIsIntegral;
        private MILELOR.Food.ControlEx.ButtonForImage btnKeyVipName;
        private MILELOR.Food.ControlEx.ButtonForImage btnKeyVipMobile;
        private MILELOR.Food.ControlEx.ButtonForImage btnKeyVipTel;
        private MILELOR.Food.ControlEx.ButtonForImage btnKeyVip_QQ;
        private MILELOR.Food.ControlEx.ButtonForImage btnKeyVipWx;
        private MILELOR.Food.ControlEx.ButtonForImage btnKeyVipMemo;
        private MILELOR.Food.ControlEx.ButtonForImage btnKeyVipAddr;
        private MILELOR.Food.ControlEx.ButtonForImage btnKeyConfirmPwd;
        private MILELOR.Food.ControlEx.ButtonForImage btnKeyPwd;
        private MILELOR.Food.ControlEx.ButtonForImage btnKeyVipFax;
        private MILELOR.Food.ControlEx.ButtonForImage btnKeyVipMail;
        private MILELOR.Food.ControlEx.ButtonForImage btnKeyVipNo;
        private MILELOR.Food.ControlEx.ButtonEx btnPwdEdit;
    }
}
