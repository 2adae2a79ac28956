namespace MILELOR.Food.POS
{
    partial class FrmReservedDesk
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
            this.pnlLine1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtUserMobile = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtVipName = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.btnKeyUserName = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnKeyUserMobile = new MILELOR.Food.ControlEx.ButtonForImage();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblUserMobile = new System.Windows.Forms.Label();
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtPeopleNums = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtReservedPrc = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.buttonForImage1 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.buttonForImage3 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.lblReservedPrc = new System.Windows.Forms.Label();
            this.lblPeopleNums = new System.Windows.Forms.Label();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtArriveDateTime = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.dtpArriveDate = new MILELOR.Food.ControlEx.DateTimePickerEx();
            this.buttonForImage2 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.lblArriveDate = new System.Windows.Forms.Label();
            this.lblArriveDateTime = new System.Windows.Forms.Label();
            this.pnlLine8 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnSelDr = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.txtDrName = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.lblDrName = new System.Windows.Forms.Label();
            this.pnlLine9 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnKeyVipMemo = new MILELOR.Food.ControlEx.ButtonForImage();
            this.label13 = new System.Windows.Forms.Label();
            this.txtVipMemo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.pnlLine12 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnOk = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnCloseFrm = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.pnlLine1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.pnlLine8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelDr)).BeginInit();
            this.pnlLine9.SuspendLayout();
            this.pnlLine12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseFrm)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(532, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(496, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "预定桌台";
            // 
            // pnlLine1
            // 
            this.pnlLine1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLine1.Controls.Add(this.txtUserMobile);
            this.pnlLine1.Controls.Add(this.txtVipName);
            this.pnlLine1.Controls.Add(this.btnKeyUserName);
            this.pnlLine1.Controls.Add(this.btnKeyUserMobile);
            this.pnlLine1.Controls.Add(this.lblUserName);
            this.pnlLine1.Controls.Add(this.lblUserMobile);
            this.pnlLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLine1.Location = new System.Drawing.Point(2, 49);
            this.pnlLine1.Name = "pnlLine1";
            this.pnlLine1.Size = new System.Drawing.Size(532, 66);
            this.pnlLine1.TabIndex = 224;
            // 
            // txtUserMobile
            // 
            this.txtUserMobile.EnterToTab = false;
            this.txtUserMobile.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtUserMobile.Location = new System.Drawing.Point(343, 22);
            this.txtUserMobile.Name = "txtUserMobile";
            this.txtUserMobile.Size = new System.Drawing.Size(123, 26);
            this.txtUserMobile.TabIndex = 202;
            this.txtUserMobile.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber_KeyPress);
            // 
            // txtVipName
            // 
            this.txtVipName.EnterToTab = false;
            this.txtVipName.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipName.Location = new System.Drawing.Point(84, 22);
            this.txtVipName.Name = "txtVipName";
            this.txtVipName.Size = new System.Drawing.Size(123, 26);
            this.txtVipName.TabIndex = 193;
            // 
            // btnKeyUserName
            // 
            this.btnKeyUserName.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKeyUserName.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyUserName.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyUserName.ButtonText = "";
            this.btnKeyUserName.CornerRadius = 8;
            this.btnKeyUserName.FontColor = System.Drawing.Color.Transparent;
            this.btnKeyUserName.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyUserName.GotColor = System.Drawing.Color.Transparent;
            this.btnKeyUserName.Grp = 1;
            this.btnKeyUserName.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKeyUserName.Location = new System.Drawing.Point(207, 18);
            this.btnKeyUserName.LostColor = System.Drawing.Color.Transparent;
            this.btnKeyUserName.Name = "btnKeyUserName";
            this.btnKeyUserName.Size = new System.Drawing.Size(45, 35);
            this.btnKeyUserName.TabIndex = 192;
            this.btnKeyUserName.Tag = "txtVipName";
            this.btnKeyUserName.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeyUserName.Click += new System.EventHandler(this.btnKeyVipNo_Click);
            // 
            // btnKeyUserMobile
            // 
            this.btnKeyUserMobile.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKeyUserMobile.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyUserMobile.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyUserMobile.ButtonText = "";
            this.btnKeyUserMobile.CornerRadius = 8;
            this.btnKeyUserMobile.FontColor = System.Drawing.Color.Transparent;
            this.btnKeyUserMobile.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyUserMobile.GotColor = System.Drawing.Color.Transparent;
            this.btnKeyUserMobile.Grp = 1;
            this.btnKeyUserMobile.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKeyUserMobile.Location = new System.Drawing.Point(468, 18);
            this.btnKeyUserMobile.LostColor = System.Drawing.Color.Transparent;
            this.btnKeyUserMobile.Name = "btnKeyUserMobile";
            this.btnKeyUserMobile.Size = new System.Drawing.Size(45, 35);
            this.btnKeyUserMobile.TabIndex = 191;
            this.btnKeyUserMobile.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeyUserMobile.Click += new System.EventHandler(this.btnKeyVipName_Click);
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUserName.ForeColor = System.Drawing.Color.Black;
            this.lblUserName.Location = new System.Drawing.Point(27, 25);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(51, 20);
            this.lblUserName.TabIndex = 168;
            this.lblUserName.Text = "姓名：";
            // 
            // lblUserMobile
            // 
            this.lblUserMobile.AutoSize = true;
            this.lblUserMobile.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUserMobile.ForeColor = System.Drawing.Color.Black;
            this.lblUserMobile.Location = new System.Drawing.Point(258, 25);
            this.lblUserMobile.Name = "lblUserMobile";
            this.lblUserMobile.Size = new System.Drawing.Size(79, 20);
            this.lblUserMobile.TabIndex = 171;
            this.lblUserMobile.Text = "联系电话：";
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.txtPeopleNums);
            this.panelEx2.Controls.Add(this.txtReservedPrc);
            this.panelEx2.Controls.Add(this.buttonForImage1);
            this.panelEx2.Controls.Add(this.buttonForImage3);
            this.panelEx2.Controls.Add(this.lblReservedPrc);
            this.panelEx2.Controls.Add(this.lblPeopleNums);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx2.Location = new System.Drawing.Point(2, 115);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(532, 66);
            this.panelEx2.TabIndex = 226;
            // 
            // txtPeopleNums
            // 
            this.txtPeopleNums.EnterToTab = false;
            this.txtPeopleNums.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPeopleNums.Location = new System.Drawing.Point(343, 22);
            this.txtPeopleNums.Name = "txtPeopleNums";
            this.txtPeopleNums.Size = new System.Drawing.Size(123, 26);
            this.txtPeopleNums.TabIndex = 202;
            this.txtPeopleNums.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber_KeyPress);
            // 
            // txtReservedPrc
            // 
            this.txtReservedPrc.EnterToTab = false;
            this.txtReservedPrc.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtReservedPrc.Location = new System.Drawing.Point(84, 22);
            this.txtReservedPrc.Name = "txtReservedPrc";
            this.txtReservedPrc.Size = new System.Drawing.Size(123, 26);
            this.txtReservedPrc.TabIndex = 193;
            this.txtReservedPrc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber_KeyPress);
            // 
            // buttonForImage1
            // 
            this.buttonForImage1.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.buttonForImage1.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.ButtonText = "";
            this.buttonForImage1.CornerRadius = 8;
            this.buttonForImage1.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Grp = 1;
            this.buttonForImage1.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.Location = new System.Drawing.Point(207, 18);
            this.buttonForImage1.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Name = "buttonForImage1";
            this.buttonForImage1.Size = new System.Drawing.Size(45, 35);
            this.buttonForImage1.TabIndex = 192;
            this.buttonForImage1.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage1.Click += new System.EventHandler(this.buttonForImage1_Click);
            // 
            // buttonForImage3
            // 
            this.buttonForImage3.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.buttonForImage3.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage3.ButtonText = "";
            this.buttonForImage3.CornerRadius = 8;
            this.buttonForImage3.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.Grp = 1;
            this.buttonForImage3.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage3.Location = new System.Drawing.Point(468, 18);
            this.buttonForImage3.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.Name = "buttonForImage3";
            this.buttonForImage3.Size = new System.Drawing.Size(45, 35);
            this.buttonForImage3.TabIndex = 191;
            this.buttonForImage3.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage3.Click += new System.EventHandler(this.buttonForImage3_Click);
            // 
            // lblReservedPrc
            // 
            this.lblReservedPrc.AutoSize = true;
            this.lblReservedPrc.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblReservedPrc.ForeColor = System.Drawing.Color.Black;
            this.lblReservedPrc.Location = new System.Drawing.Point(27, 25);
            this.lblReservedPrc.Name = "lblReservedPrc";
            this.lblReservedPrc.Size = new System.Drawing.Size(51, 20);
            this.lblReservedPrc.TabIndex = 168;
            this.lblReservedPrc.Text = "定金：";
            // 
            // lblPeopleNums
            // 
            this.lblPeopleNums.AutoSize = true;
            this.lblPeopleNums.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPeopleNums.ForeColor = System.Drawing.Color.Black;
            this.lblPeopleNums.Location = new System.Drawing.Point(286, 25);
            this.lblPeopleNums.Name = "lblPeopleNums";
            this.lblPeopleNums.Size = new System.Drawing.Size(51, 20);
            this.lblPeopleNums.TabIndex = 171;
            this.lblPeopleNums.Text = "人数：";
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.txtArriveDateTime);
            this.panelEx1.Controls.Add(this.dtpArriveDate);
            this.panelEx1.Controls.Add(this.buttonForImage2);
            this.panelEx1.Controls.Add(this.lblArriveDate);
            this.panelEx1.Controls.Add(this.lblArriveDateTime);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(2, 181);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(532, 66);
            this.panelEx1.TabIndex = 227;
            // 
            // txtArriveDateTime
            // 
            this.txtArriveDateTime.EnterToTab = false;
            this.txtArriveDateTime.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtArriveDateTime.Location = new System.Drawing.Point(343, 22);
            this.txtArriveDateTime.Name = "txtArriveDateTime";
            this.txtArriveDateTime.Size = new System.Drawing.Size(123, 26);
            this.txtArriveDateTime.TabIndex = 205;
            // 
            // dtpArriveDate
            // 
            this.dtpArriveDate.CustomFormat = "";
            this.dtpArriveDate.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtpArriveDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpArriveDate.Location = new System.Drawing.Point(84, 22);
            this.dtpArriveDate.Name = "dtpArriveDate";
            this.dtpArriveDate.Size = new System.Drawing.Size(123, 23);
            this.dtpArriveDate.TabIndex = 201;
            this.dtpArriveDate.Value = new System.DateTime(2019, 3, 1, 0, 0, 0, 0);
            // 
            // buttonForImage2
            // 
            this.buttonForImage2.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.buttonForImage2.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.ButtonText = "";
            this.buttonForImage2.CornerRadius = 8;
            this.buttonForImage2.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Grp = 1;
            this.buttonForImage2.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.Location = new System.Drawing.Point(468, 18);
            this.buttonForImage2.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Name = "buttonForImage2";
            this.buttonForImage2.Size = new System.Drawing.Size(45, 35);
            this.buttonForImage2.TabIndex = 191;
            this.buttonForImage2.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage2.Click += new System.EventHandler(this.buttonForImage2_Click);
            // 
            // lblArriveDate
            // 
            this.lblArriveDate.AutoSize = true;
            this.lblArriveDate.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblArriveDate.ForeColor = System.Drawing.Color.Black;
            this.lblArriveDate.Location = new System.Drawing.Point(4, 25);
            this.lblArriveDate.Name = "lblArriveDate";
            this.lblArriveDate.Size = new System.Drawing.Size(79, 20);
            this.lblArriveDate.TabIndex = 168;
            this.lblArriveDate.Text = "预抵日期：";
            // 
            // lblArriveDateTime
            // 
            this.lblArriveDateTime.AutoSize = true;
            this.lblArriveDateTime.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblArriveDateTime.ForeColor = System.Drawing.Color.Black;
            this.lblArriveDateTime.Location = new System.Drawing.Point(234, 25);
            this.lblArriveDateTime.Name = "lblArriveDateTime";
            this.lblArriveDateTime.Size = new System.Drawing.Size(103, 20);
            this.lblArriveDateTime.TabIndex = 171;
            this.lblArriveDateTime.Text = "预留时长(分)：";
            // 
            // pnlLine8
            // 
            this.pnlLine8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlLine8.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLine8.Controls.Add(this.btnSelDr);
            this.pnlLine8.Controls.Add(this.txtDrName);
            this.pnlLine8.Controls.Add(this.lblDrName);
            this.pnlLine8.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLine8.Location = new System.Drawing.Point(2, 247);
            this.pnlLine8.Name = "pnlLine8";
            this.pnlLine8.Size = new System.Drawing.Size(532, 66);
            this.pnlLine8.TabIndex = 231;
            // 
            // btnSelDr
            // 
            this.btnSelDr.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnSelDr.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSelDr.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.WithImage;
            this.btnSelDr.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnSelDr.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnSelDr.ButtonText = "桌台";
            this.btnSelDr.buttonValue = null;
            this.btnSelDr.CornerRadius = 8;
            this.btnSelDr.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelDr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSelDr.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnSelDr.Grp = 2;
            this.btnSelDr.Location = new System.Drawing.Point(432, 6);
            this.btnSelDr.Name = "btnSelDr";
            this.btnSelDr.Size = new System.Drawing.Size(77, 50);
            this.btnSelDr.TabIndex = 221;
            this.btnSelDr.TabStop = false;
            this.btnSelDr.Text = "落单";
            this.btnSelDr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSelDr.UseVisualStyleBackColor = false;
            this.btnSelDr.Click += new System.EventHandler(this.btnSelDr_Click);
            // 
            // txtDrName
            // 
            this.txtDrName.EnterToTab = false;
            this.txtDrName.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDrName.Location = new System.Drawing.Point(84, 21);
            this.txtDrName.MaxLength = 20;
            this.txtDrName.Name = "txtDrName";
            this.txtDrName.ReadOnly = true;
            this.txtDrName.Size = new System.Drawing.Size(333, 26);
            this.txtDrName.TabIndex = 208;
            // 
            // lblDrName
            // 
            this.lblDrName.AutoSize = true;
            this.lblDrName.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDrName.ForeColor = System.Drawing.Color.Black;
            this.lblDrName.Location = new System.Drawing.Point(3, 24);
            this.lblDrName.Name = "lblDrName";
            this.lblDrName.Size = new System.Drawing.Size(79, 20);
            this.lblDrName.TabIndex = 196;
            this.lblDrName.Text = "预定桌台：";
            // 
            // pnlLine9
            // 
            this.pnlLine9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlLine9.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLine9.Controls.Add(this.btnKeyVipMemo);
            this.pnlLine9.Controls.Add(this.label13);
            this.pnlLine9.Controls.Add(this.txtVipMemo);
            this.pnlLine9.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLine9.Location = new System.Drawing.Point(2, 313);
            this.pnlLine9.Name = "pnlLine9";
            this.pnlLine9.Size = new System.Drawing.Size(532, 101);
            this.pnlLine9.TabIndex = 232;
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
            this.btnKeyVipMemo.Location = new System.Drawing.Point(464, 30);
            this.btnKeyVipMemo.LostColor = System.Drawing.Color.Transparent;
            this.btnKeyVipMemo.Name = "btnKeyVipMemo";
            this.btnKeyVipMemo.Size = new System.Drawing.Size(45, 35);
            this.btnKeyVipMemo.TabIndex = 208;
            this.btnKeyVipMemo.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeyVipMemo.Click += new System.EventHandler(this.btnKeyVipMemo_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(27, 37);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(51, 20);
            this.label13.TabIndex = 197;
            this.label13.Text = "备注：";
            // 
            // txtVipMemo
            // 
            this.txtVipMemo.EnterToTab = false;
            this.txtVipMemo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVipMemo.Location = new System.Drawing.Point(80, 21);
            this.txtVipMemo.Multiline = true;
            this.txtVipMemo.Name = "txtVipMemo";
            this.txtVipMemo.Size = new System.Drawing.Size(378, 66);
            this.txtVipMemo.TabIndex = 207;
            // 
            // pnlLine12
            // 
            this.pnlLine12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlLine12.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLine12.Controls.Add(this.btnOk);
            this.pnlLine12.Controls.Add(this.btnCloseFrm);
            this.pnlLine12.Controls.Add(this.labelEx2);
            this.pnlLine12.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlLine12.Location = new System.Drawing.Point(2, 414);
            this.pnlLine12.Name = "pnlLine12";
            this.pnlLine12.Size = new System.Drawing.Size(532, 73);
            this.pnlLine12.TabIndex = 235;
            // 
            // btnOk
            // 
            this.btnOk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Any;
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
            // btnCloseFrm
            // 
            this.btnCloseFrm.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnCloseFrm.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCloseFrm.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.WithoutImage;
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
            this.labelEx2.Text = "-------------------------------------------------------------------------------" +
    "------";
            // 
            // FrmReservedDesk
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(536, 489);
            this.Controls.Add(this.pnlLine12);
            this.Controls.Add(this.pnlLine9);
            this.Controls.Add(this.pnlLine8);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.pnlLine1);
            this.Name = "FrmReservedDesk";
            this.Text = "预定桌台";
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlLine1, 0);
            this.Controls.SetChildIndex(this.panelEx2, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.Controls.SetChildIndex(this.pnlLine8, 0);
            this.Controls.SetChildIndex(this.pnlLine9, 0);
            this.Controls.SetChildIndex(this.pnlLine12, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlLine1.ResumeLayout(false);
            this.pnlLine1.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.pnlLine8.ResumeLayout(false);
            this.pnlLine8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelDr)).EndInit();
            this.pnlLine9.ResumeLayout(false);
            this.pnlLine9.PerformLayout();
            this.pnlLine12.ResumeLayout(false);
            this.pnlLine12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseFrm)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx pnlLine1;
        private MILELOR.Food.ControlEx.ButtonForImage btnKeyUserName;
        private MILELOR.Food.ControlEx.ButtonForImage btnKeyUserMobile;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblUserMobile;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipName;
        private MILELOR.Food.ControlEx.TextBoxEx txtUserMobile;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.TextBoxEx txtPeopleNums;
        private MILELOR.Food.ControlEx.TextBoxEx txtReservedPrc;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage1;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage3;
        private System.Windows.Forms.Label lblReservedPrc;
        private System.Windows.Forms.Label lblPeopleNums;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.TextBoxEx txtArriveDateTime;
        private MILELOR.Food.ControlEx.DateTimePickerEx dtpArriveDate;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage2;
        private System.Windows.Forms.Label lblArriveDate;
        private System.Windows.Forms.Label lblArriveDateTime;
        private MILELOR.Food.ControlEx.PanelEx pnlLine8;
        private System.Windows.Forms.Label lblDrName;
        private MILELOR.Food.ControlEx.TextBoxEx txtDrName;
        private MILELOR.Food.ControlEx.PanelEx pnlLine9;
        private MILELOR.Food.ControlEx.ButtonForImage btnKeyVipMemo;
        private System.Windows.Forms.Label label13;
        private MILELOR.Food.ControlEx.TextBoxEx txtVipMemo;
        private MILELOR.Food.ControlEx.ButtonEx btnSelDr;
        private MILELOR.Food.ControlEx.PanelEx pnlLine12;
        private MILELOR.Food.ControlEx.ButtonEx btnOk;
        private MILELOR.Food.ControlEx.ButtonEx btnCloseFrm;
        private MILELOR.Food.ControlEx.LabelEx labelEx2;
    }
}
