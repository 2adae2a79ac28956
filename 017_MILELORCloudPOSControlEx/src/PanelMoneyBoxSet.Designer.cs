namespace MILELOR.Cloud.POS.ControlEx
{
    partial class PanelMoneyBoxSet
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

        /// <summary>
        /// Plain layout: every control the settings screen drives, stacked from the top.
        /// Its check boxes are plain CheckBoxes that show their captions (a CheckBoxEx stretched
        /// over a row draws no text).
        /// </summary>
        private void InitializeComponent()
        {
            this.bntTestMoneyBox = new System.Windows.Forms.Button();
            this.bntex7 = new System.Windows.Forms.Button();
            this.chkGusetClear = new System.Windows.Forms.CheckBox();
            this.chkIsConPrinter = new System.Windows.Forms.CheckBox();
            this.chkIsOpenMoneyBox = new System.Windows.Forms.CheckBox();
            this.cmbGuestBaudRate = new System.Windows.Forms.ComboBox();
            this.cmbMoneyBox_GuestDev = new System.Windows.Forms.ComboBox();
            this.cmbMoneyBox_Port = new System.Windows.Forms.ComboBox();
            this.lblGuestShow_ZH = new System.Windows.Forms.Label();
            this.lblGuestShow_none = new System.Windows.Forms.Label();
            this.lblGuestShow_num = new System.Windows.Forms.Label();
            this.lblGusetShow_EN = new System.Windows.Forms.Label();
            this.pnlGuestShow_ZH = new PanelLine();
            this.pnlGusetShow_EN = new PanelLine();
            this.pnlGusetShow_none = new PanelLine();
            this.pnlGusetShow_num = new PanelLine();
            this.txtbMoneyBox_Cmd = new System.Windows.Forms.TextBox();
            // 
            // bntTestMoneyBox
            // 
            this.bntTestMoneyBox.Name = "bntTestMoneyBox";
            this.bntTestMoneyBox.Text = "测试钱箱";
            this.bntTestMoneyBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.bntTestMoneyBox.TabIndex = 0;
            // 
            // bntex7
            // 
            this.bntex7.Name = "bntex7";
            this.bntex7.Text = "键盘";
            this.bntex7.Dock = System.Windows.Forms.DockStyle.Top;
            this.bntex7.TabIndex = 1;
            // 
            // chkGusetClear
            // 
            this.chkGusetClear.Name = "chkGusetClear";
            this.chkGusetClear.Text = "结算清除客显";
            this.chkGusetClear.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkGusetClear.TabIndex = 2;
            // 
            // chkIsConPrinter
            // 
            this.chkIsConPrinter.Name = "chkIsConPrinter";
            this.chkIsConPrinter.Text = "连接打印机";
            this.chkIsConPrinter.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkIsConPrinter.TabIndex = 3;
            // 
            // chkIsOpenMoneyBox
            // 
            this.chkIsOpenMoneyBox.Name = "chkIsOpenMoneyBox";
            this.chkIsOpenMoneyBox.Text = "启用钱箱";
            this.chkIsOpenMoneyBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkIsOpenMoneyBox.TabIndex = 4;
            // 
            // cmbGuestBaudRate
            // 
            this.cmbGuestBaudRate.Name = "cmbGuestBaudRate";
            this.cmbGuestBaudRate.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbGuestBaudRate.TabIndex = 5;
            // 
            // cmbMoneyBox_GuestDev
            // 
            this.cmbMoneyBox_GuestDev.Name = "cmbMoneyBox_GuestDev";
            this.cmbMoneyBox_GuestDev.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbMoneyBox_GuestDev.TabIndex = 6;
            // 
            // cmbMoneyBox_Port
            // 
            this.cmbMoneyBox_Port.Name = "cmbMoneyBox_Port";
            this.cmbMoneyBox_Port.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbMoneyBox_Port.TabIndex = 7;
            // 
            // lblGuestShow_ZH
            // 
            this.lblGuestShow_ZH.Name = "lblGuestShow_ZH";
            this.lblGuestShow_ZH.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.lblGuestShow_ZH.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblGuestShow_ZH.TabIndex = 8;
            // 
            // lblGuestShow_none
            // 
            this.lblGuestShow_none.Name = "lblGuestShow_none";
            this.lblGuestShow_none.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.lblGuestShow_none.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblGuestShow_none.TabIndex = 9;
            // 
            // lblGuestShow_num
            // 
            this.lblGuestShow_num.Name = "lblGuestShow_num";
            this.lblGuestShow_num.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.lblGuestShow_num.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblGuestShow_num.TabIndex = 10;
            // 
            // lblGusetShow_EN
            // 
            this.lblGusetShow_EN.Name = "lblGusetShow_EN";
            this.lblGusetShow_EN.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.lblGusetShow_EN.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblGusetShow_EN.TabIndex = 11;
            // 
            // pnlGuestShow_ZH
            // 
            this.pnlGuestShow_ZH.Name = "pnlGuestShow_ZH";
            this.pnlGuestShow_ZH.Size = new System.Drawing.Size(620, 46);
            this.pnlGuestShow_ZH.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGuestShow_ZH.TabIndex = 12;
            // 
            // pnlGusetShow_EN
            // 
            this.pnlGusetShow_EN.Name = "pnlGusetShow_EN";
            this.pnlGusetShow_EN.Size = new System.Drawing.Size(620, 46);
            this.pnlGusetShow_EN.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGusetShow_EN.TabIndex = 13;
            // 
            // pnlGusetShow_none
            // 
            this.pnlGusetShow_none.Name = "pnlGusetShow_none";
            this.pnlGusetShow_none.Size = new System.Drawing.Size(620, 46);
            this.pnlGusetShow_none.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGusetShow_none.TabIndex = 14;
            // 
            // pnlGusetShow_num
            // 
            this.pnlGusetShow_num.Name = "pnlGusetShow_num";
            this.pnlGusetShow_num.Size = new System.Drawing.Size(620, 46);
            this.pnlGusetShow_num.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGusetShow_num.TabIndex = 15;
            // 
            // txtbMoneyBox_Cmd
            // 
            this.txtbMoneyBox_Cmd.Name = "txtbMoneyBox_Cmd";
            this.txtbMoneyBox_Cmd.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtbMoneyBox_Cmd.TabIndex = 16;
            // 
            // PanelMoneyBoxSet
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.txtbMoneyBox_Cmd);
            this.Controls.Add(this.pnlGusetShow_num);
            this.Controls.Add(this.pnlGusetShow_none);
            this.Controls.Add(this.pnlGusetShow_EN);
            this.Controls.Add(this.pnlGuestShow_ZH);
            this.Controls.Add(this.lblGusetShow_EN);
            this.Controls.Add(this.lblGuestShow_num);
            this.Controls.Add(this.lblGuestShow_none);
            this.Controls.Add(this.lblGuestShow_ZH);
            this.Controls.Add(this.cmbMoneyBox_Port);
            this.Controls.Add(this.cmbMoneyBox_GuestDev);
            this.Controls.Add(this.cmbGuestBaudRate);
            this.Controls.Add(this.chkIsOpenMoneyBox);
            this.Controls.Add(this.chkIsConPrinter);
            this.Controls.Add(this.chkGusetClear);
            this.Controls.Add(this.bntex7);
            this.Controls.Add(this.bntTestMoneyBox);
            this.Name = "PanelMoneyBoxSet";
            this.Size = new System.Drawing.Size(640, 600);
        }

        public System.Windows.Forms.Button bntTestMoneyBox;
        public System.Windows.Forms.Button bntex7;
        public System.Windows.Forms.CheckBox chkGusetClear;
        public System.Windows.Forms.CheckBox chkIsConPrinter;
        public System.Windows.Forms.CheckBox chkIsOpenMoneyBox;
        public System.Windows.Forms.ComboBox cmbGuestBaudRate;
        public System.Windows.Forms.ComboBox cmbMoneyBox_GuestDev;
        public System.Windows.Forms.ComboBox cmbMoneyBox_Port;
        public System.Windows.Forms.Label lblGuestShow_ZH;
        public System.Windows.Forms.Label lblGuestShow_none;
        public System.Windows.Forms.Label lblGuestShow_num;
        public System.Windows.Forms.Label lblGusetShow_EN;
        public PanelLine pnlGuestShow_ZH;
        public PanelLine pnlGusetShow_EN;
        public PanelLine pnlGusetShow_none;
        public PanelLine pnlGusetShow_num;
        public System.Windows.Forms.TextBox txtbMoneyBox_Cmd;
    }
}
