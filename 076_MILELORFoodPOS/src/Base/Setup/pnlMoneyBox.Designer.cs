namespace MILELOR.Food.POS.Base.Setup
{
    partial class pnlMoneyBox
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlMoneyBox));
            this.groupBoxEx21 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.chkIsOpenMoneyBox = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx49 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.buttonForImage6 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.txtMoneyBoxCmd = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.btnMoneyBoxTest = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.labelEx25 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnIsOnlinePrint = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx23 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx24 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.cmbMoneyCom = new System.Windows.Forms.ComboBox();
            this.groupBoxEx20 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.labelEx30 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.cmbGuestBaudRate = new System.Windows.Forms.ComboBox();
            this.labelEx22 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx21 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.cbxDisplayCom = new System.Windows.Forms.ComboBox();
            this.cbxDisplayModel = new System.Windows.Forms.ComboBox();
            this.buttonForImage1 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.groupBoxEx21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsOpenMoneyBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMoneyBoxTest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsOnlinePrint)).BeginInit();
            this.groupBoxEx20.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxEx21
            // 
            this.groupBoxEx21.Controls.Add(this.buttonForImage1);
            this.groupBoxEx21.Controls.Add(this.chkIsOpenMoneyBox);
            this.groupBoxEx21.Controls.Add(this.labelEx49);
            this.groupBoxEx21.Controls.Add(this.buttonForImage6);
            this.groupBoxEx21.Controls.Add(this.txtMoneyBoxCmd);
            this.groupBoxEx21.Controls.Add(this.btnMoneyBoxTest);
            this.groupBoxEx21.Controls.Add(this.labelEx25);
            this.groupBoxEx21.Controls.Add(this.btnIsOnlinePrint);
            this.groupBoxEx21.Controls.Add(this.labelEx23);
            this.groupBoxEx21.Controls.Add(this.labelEx24);
            this.groupBoxEx21.Controls.Add(this.cmbMoneyCom);
            this.groupBoxEx21.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx21.Location = new System.Drawing.Point(0, 130);
            this.groupBoxEx21.Name = "groupBoxEx21";
            this.groupBoxEx21.Padding = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.groupBoxEx21.Size = new System.Drawing.Size(651, 200);
            this.groupBoxEx21.TabIndex = 28;
            this.groupBoxEx21.TabStop = false;
            this.groupBoxEx21.Text = "钱箱参数";
            // 
            // chkIsOpenMoneyBox
            // 
            this.chkIsOpenMoneyBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsOpenMoneyBox.BackgroundImage")));
            this.chkIsOpenMoneyBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsOpenMoneyBox.Checked = false;
            this.chkIsOpenMoneyBox.Location = new System.Drawing.Point(219, 141);
            this.chkIsOpenMoneyBox.Name = "chkIsOpenMoneyBox";
            this.chkIsOpenMoneyBox.sGotText = "是";
            this.chkIsOpenMoneyBox.Size = new System.Drawing.Size(87, 35);
            this.chkIsOpenMoneyBox.sLostText = "否";
            this.chkIsOpenMoneyBox.TabIndex = 178;
            this.chkIsOpenMoneyBox.TabStop = false;
            // 
            // labelEx49
            // 
            this.labelEx49.AutoSize = true;
            this.labelEx49.BackColor = System.Drawing.Color.Transparent;
            this.labelEx49.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx49.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx49.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx49.Location = new System.Drawing.Point(39, 150);
            this.labelEx49.Name = "labelEx49";
            this.labelEx49.Size = new System.Drawing.Size(170, 21);
            this.labelEx49.TabIndex = 177;
            this.labelEx49.Text = "非现金支付打开钱箱：";
            // 
            // buttonForImage6
            // 
            this.buttonForImage6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonForImage6.BackImage = ((System.Drawing.Image)(resources.GetObject("buttonForImage6.BackImage")));
            this.buttonForImage6.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage6.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage6.ButtonText = "";
            this.buttonForImage6.CornerRadius = 8;
            this.buttonForImage6.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage6.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage6.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage6.Grp = 1;
            this.buttonForImage6.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage6.Location = new System.Drawing.Point(-153, 101);
            this.buttonForImage6.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage6.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.buttonForImage6.Name = "buttonForImage6";
            this.buttonForImage6.Size = new System.Drawing.Size(44, 30);
            this.buttonForImage6.TabIndex = 176;
            this.buttonForImage6.TextFont = new System.Drawing.Font("黑体", 11F);
            // 
            // txtMoneyBoxCmd
            // 
            this.txtMoneyBoxCmd.EnterToTab = false;
            this.txtMoneyBoxCmd.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMoneyBoxCmd.Location = new System.Drawing.Point(141, 33);
            this.txtMoneyBoxCmd.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtMoneyBoxCmd.Name = "txtMoneyBoxCmd";
            this.txtMoneyBoxCmd.Size = new System.Drawing.Size(165, 29);
            this.txtMoneyBoxCmd.TabIndex = 48;
            this.txtMoneyBoxCmd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMoneyBoxCmd.TextType = 1;
            // 
            // btnMoneyBoxTest
            // 
            this.btnMoneyBoxTest.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnMoneyBoxTest.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnMoneyBoxTest.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnMoneyBoxTest.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnMoneyBoxTest.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnMoneyBoxTest.ButtonText = "测试";
            this.btnMoneyBoxTest.buttonValue = null;
            this.btnMoneyBoxTest.CornerRadius = 8;
            this.btnMoneyBoxTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnMoneyBoxTest.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnMoneyBoxTest.Grp = 2;
            this.btnMoneyBoxTest.Location = new System.Drawing.Point(336, 80);
            this.btnMoneyBoxTest.Name = "btnMoneyBoxTest";
            this.btnMoneyBoxTest.Size = new System.Drawing.Size(74, 40);
            this.btnMoneyBoxTest.TabIndex = 47;
            this.btnMoneyBoxTest.TabStop = false;
            this.btnMoneyBoxTest.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMoneyBoxTest.UseVisualStyleBackColor = false;
            // 
            // labelEx25
            // 
            this.labelEx25.AutoSize = true;
            this.labelEx25.BackColor = System.Drawing.Color.Transparent;
            this.labelEx25.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx25.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx25.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx25.Location = new System.Drawing.Point(376, 37);
            this.labelEx25.Name = "labelEx25";
            this.labelEx25.Size = new System.Drawing.Size(90, 21);
            this.labelEx25.TabIndex = 46;
            this.labelEx25.Text = "连接打印机";
            // 
            // btnIsOnlinePrint
            // 
            this.btnIsOnlinePrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnIsOnlinePrint.BackgroundImage")));
            this.btnIsOnlinePrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnIsOnlinePrint.Checked = false;
            this.btnIsOnlinePrint.Location = new System.Drawing.Point(481, 33);
            this.btnIsOnlinePrint.Name = "btnIsOnlinePrint";
            this.btnIsOnlinePrint.sGotText = "是";
            this.btnIsOnlinePrint.Size = new System.Drawing.Size(87, 35);
            this.btnIsOnlinePrint.sLostText = "否";
            this.btnIsOnlinePrint.TabIndex = 45;
            this.btnIsOnlinePrint.TabStop = false;
            // 
            // labelEx23
            // 
            this.labelEx23.AutoSize = true;
            this.labelEx23.BackColor = System.Drawing.Color.Transparent;
            this.labelEx23.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx23.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx23.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx23.Location = new System.Drawing.Point(36, 90);
            this.labelEx23.Name = "labelEx23";
            this.labelEx23.Size = new System.Drawing.Size(74, 21);
            this.labelEx23.TabIndex = 37;
            this.labelEx23.Text = "钱箱端口";
            // 
            // labelEx24
            // 
            this.labelEx24.AutoSize = true;
            this.labelEx24.BackColor = System.Drawing.Color.Transparent;
            this.labelEx24.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx24.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx24.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx24.Location = new System.Drawing.Point(36, 37);
            this.labelEx24.Name = "labelEx24";
            this.labelEx24.Size = new System.Drawing.Size(74, 21);
            this.labelEx24.TabIndex = 37;
            this.labelEx24.Text = "钱箱指令";
            // 
            // cmbMoneyCom
            // 
            this.cmbMoneyCom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMoneyCom.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbMoneyCom.FormattingEnabled = true;
            this.cmbMoneyCom.Location = new System.Drawing.Point(141, 87);
            this.cmbMoneyCom.Name = "cmbMoneyCom";
            this.cmbMoneyCom.Size = new System.Drawing.Size(165, 27);
            this.cmbMoneyCom.TabIndex = 36;
            // 
            // groupBoxEx20
            // 
            this.groupBoxEx20.Controls.Add(this.labelEx30);
            this.groupBoxEx20.Controls.Add(this.cmbGuestBaudRate);
            this.groupBoxEx20.Controls.Add(this.labelEx22);
            this.groupBoxEx20.Controls.Add(this.labelEx21);
            this.groupBoxEx20.Controls.Add(this.cbxDisplayCom);
            this.groupBoxEx20.Controls.Add(this.cbxDisplayModel);
            this.groupBoxEx20.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx20.Location = new System.Drawing.Point(0, 0);
            this.groupBoxEx20.Name = "groupBoxEx20";
            this.groupBoxEx20.Padding = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.groupBoxEx20.Size = new System.Drawing.Size(651, 130);
            this.groupBoxEx20.TabIndex = 27;
            this.groupBoxEx20.TabStop = false;
            this.groupBoxEx20.Text = "顾显参数";
            // 
            // labelEx30
            // 
            this.labelEx30.AutoSize = true;
            this.labelEx30.BackColor = System.Drawing.Color.Transparent;
            this.labelEx30.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx30.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx30.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx30.Location = new System.Drawing.Point(332, 35);
            this.labelEx30.Name = "labelEx30";
            this.labelEx30.Size = new System.Drawing.Size(58, 21);
            this.labelEx30.TabIndex = 39;
            this.labelEx30.Text = "波特率";
            // 
            // cmbGuestBaudRate
            // 
            this.cmbGuestBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGuestBaudRate.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmbGuestBaudRate.FormattingEnabled = true;
            this.cmbGuestBaudRate.Items.AddRange(new object[] {
            "600",
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "43000"});
            this.cmbGuestBaudRate.Location = new System.Drawing.Point(413, 32);
            this.cmbGuestBaudRate.Name = "cmbGuestBaudRate";
            this.cmbGuestBaudRate.Size = new System.Drawing.Size(165, 27);
            this.cmbGuestBaudRate.TabIndex = 38;
            // 
            // labelEx22
            // 
            this.labelEx22.AutoSize = true;
            this.labelEx22.BackColor = System.Drawing.Color.Transparent;
            this.labelEx22.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx22.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx22.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx22.Location = new System.Drawing.Point(36, 84);
            this.labelEx22.Name = "labelEx22";
            this.labelEx22.Size = new System.Drawing.Size(74, 21);
            this.labelEx22.TabIndex = 37;
            this.labelEx22.Text = "顾显端口";
            // 
            // labelEx21
            // 
            this.labelEx21.AutoSize = true;
            this.labelEx21.BackColor = System.Drawing.Color.Transparent;
            this.labelEx21.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx21.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx21.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx21.Location = new System.Drawing.Point(36, 35);
            this.labelEx21.Name = "labelEx21";
            this.labelEx21.Size = new System.Drawing.Size(74, 21);
            this.labelEx21.TabIndex = 37;
            this.labelEx21.Text = "顾显型号";
            // 
            // cbxDisplayCom
            // 
            this.cbxDisplayCom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDisplayCom.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cbxDisplayCom.FormattingEnabled = true;
            this.cbxDisplayCom.Location = new System.Drawing.Point(141, 81);
            this.cbxDisplayCom.Name = "cbxDisplayCom";
            this.cbxDisplayCom.Size = new System.Drawing.Size(165, 27);
            this.cbxDisplayCom.TabIndex = 36;
            // 
            // cbxDisplayModel
            // 
            this.cbxDisplayModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDisplayModel.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cbxDisplayModel.FormattingEnabled = true;
            this.cbxDisplayModel.Items.AddRange(new object[] {
            "none",
            "DIY-POS-LED8",
            "桑达-PD1800A"});
            this.cbxDisplayModel.Location = new System.Drawing.Point(141, 32);
            this.cbxDisplayModel.Name = "cbxDisplayModel";
            this.cbxDisplayModel.Size = new System.Drawing.Size(165, 27);
            this.cbxDisplayModel.TabIndex = 36;
            // 
            // buttonForImage1
            // 
            this.buttonForImage1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonForImage1.BackImage = ((System.Drawing.Image)(resources.GetObject("buttonForImage1.BackImage")));
            this.buttonForImage1.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.ButtonText = "";
            this.buttonForImage1.CornerRadius = 8;
            this.buttonForImage1.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Grp = 1;
            this.buttonForImage1.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.Location = new System.Drawing.Point(315, 33);
            this.buttonForImage1.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.buttonForImage1.Name = "buttonForImage1";
            this.buttonForImage1.Size = new System.Drawing.Size(44, 30);
            this.buttonForImage1.TabIndex = 179;
            this.buttonForImage1.TextFont = new System.Drawing.Font("黑体", 11F);
            // 
            // pnlMoneyBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBoxEx21);
            this.Controls.Add(this.groupBoxEx20);
            this.Name = "pnlMoneyBox";
            this.Size = new System.Drawing.Size(651, 613);
            this.groupBoxEx21.ResumeLayout(false);
            this.groupBoxEx21.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsOpenMoneyBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMoneyBoxTest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsOnlinePrint)).EndInit();
            this.groupBoxEx20.ResumeLayout(false);
            this.groupBoxEx20.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.GroupBoxEx groupBoxEx21;
        private MILELOR.Food.ControlEx.LabelEx labelEx49;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage6;
        private MILELOR.Food.ControlEx.LabelEx labelEx25;
        private MILELOR.Food.ControlEx.LabelEx labelEx23;
        private MILELOR.Food.ControlEx.LabelEx labelEx24;
        public System.Windows.Forms.ComboBox cmbMoneyCom;
        private MILELOR.Food.ControlEx.GroupBoxEx groupBoxEx20;
        private MILELOR.Food.ControlEx.LabelEx labelEx30;
        public System.Windows.Forms.ComboBox cmbGuestBaudRate;
        private MILELOR.Food.ControlEx.LabelEx labelEx22;
        private MILELOR.Food.ControlEx.LabelEx labelEx21;
        public System.Windows.Forms.ComboBox cbxDisplayCom;
        public MILELOR.Food.ControlEx.BtnOnOff chkIsOpenMoneyBox;
        public MILELOR.Food.ControlEx.TextBoxEx txtMoneyBoxCmd;
        public MILELOR.Food.ControlEx.BtnOnOff btnIsOnlinePrint;
        public System.Windows.Forms.ComboBox cbxDisplayModel;
        public MILELOR.Food.ControlEx.ButtonEx btnMoneyBoxTest;
        public MILELOR.Food.ControlEx.ButtonForImage buttonForImage1;
    }
}
