namespace MILELOR.Food.POS.Base.Setup
{
    public class pnlSystemSet : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public pnlSystemSet()
        {
            InitializeComponent();
        }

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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlSystemSet));
            this.grpBuffet = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.btnmoredeskpay = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx85 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnDKALLDEPOSIT = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx75 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnOpenDeskBuffet = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx74 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnPayDeposit = new MILELOR.Food.ControlEx.BtnOnOff();
            this.lblBuffet = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.groupBoxEx37 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.btnShowDeskTime = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx79 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnUnionRetaindesk = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx63 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.groupBoxEx36 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.labelEx62 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnNormalQnty = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx64 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnGiveAutomaticOrder = new MILELOR.Food.ControlEx.BtnOnOff();
            this.groupBoxEx35 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.labelEx58 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btncookprinttip = new MILELOR.Food.ControlEx.BtnOnOff();
            this.groupBoxEx32 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.btnSaveOrderAlterTip = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx84 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnShowLDWin = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx60 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx47 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnIsRestartAfterSave = new MILELOR.Food.ControlEx.BtnOnOff();
            this.groupBoxEx13 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.btnIsRfidMac = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx38 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnInitMachine = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.label26 = new System.Windows.Forms.Label();
            this.cmbComPort = new System.Windows.Forms.ComboBox();
            this.groupBoxEx24 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.pnlscan = new System.Windows.Forms.Panel();
            this.btnVoicePlay = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx33 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnAutomaticOrder = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx32 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.groupBoxEx23 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.butNUM = new MILELOR.Food.ControlEx.ButtonForImage();
            this.txtLockTime = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx29 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.label37 = new System.Windows.Forms.Label();
            this.groupBoxEx22 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.cmbCardMold = new System.Windows.Forms.ComboBox();
            this.label71 = new System.Windows.Forms.Label();
            this.groupBoxEx14 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.btnIsPosMenu = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx19 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx17 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.cmbSelMenu = new MILELOR.Food.ControlEx.ComboBoxEx(this.components);
            this.groupBoxEx6 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.labelEx4 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.cmbSelStock = new MILELOR.Food.ControlEx.ComboBoxEx(this.components);
            this.groupBoxEx4 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.cbxBar = new MILELOR.Food.ControlEx.CheckBoxEx(this.components);
            this.cbxTaste = new MILELOR.Food.ControlEx.CheckBoxEx(this.components);
            this.cbxSize = new MILELOR.Food.ControlEx.CheckBoxEx(this.components);
            this.groupBoxEx8 = new MILELOR.Food.ControlEx.GroupBoxEx(this.components);
            this.rdoMilkTea = new MILELOR.Food.ControlEx.RadioButtonEx(this.components);
            this.rdoSnack = new MILELOR.Food.ControlEx.RadioButtonEx(this.components);
            this.rdoDinner = new MILELOR.Food.ControlEx.RadioButtonEx(this.components);
            this.grpBuffet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnmoredeskpay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDKALLDEPOSIT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenDeskBuffet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPayDeposit)).BeginInit();
            this.groupBoxEx37.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowDeskTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUnionRetaindesk)).BeginInit();
            this.groupBoxEx36.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNormalQnty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGiveAutomaticOrder)).BeginInit();
            this.groupBoxEx35.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btncookprinttip)).BeginInit();
            this.groupBoxEx32.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveOrderAlterTip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowLDWin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsRestartAfterSave)).BeginInit();
            this.groupBoxEx13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsRfidMac)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInitMachine)).BeginInit();
            this.groupBoxEx24.SuspendLayout();
            this.pnlscan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnVoicePlay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAutomaticOrder)).BeginInit();
            this.groupBoxEx23.SuspendLayout();
            this.groupBoxEx22.SuspendLayout();
            this.groupBoxEx14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsPosMenu)).BeginInit();
            this.groupBoxEx6.SuspendLayout();
            this.groupBoxEx4.SuspendLayout();
            this.groupBoxEx8.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBuffet
            // 
            this.grpBuffet.Controls.Add(this.btnmoredeskpay);
            this.grpBuffet.Controls.Add(this.labelEx85);
            this.grpBuffet.Controls.Add(this.btnDKALLDEPOSIT);
            this.grpBuffet.Controls.Add(this.labelEx75);
            this.grpBuffet.Controls.Add(this.btnOpenDeskBuffet);
            this.grpBuffet.Controls.Add(this.labelEx74);
            this.grpBuffet.Controls.Add(this.btnPayDeposit);
            this.grpBuffet.Controls.Add(this.lblBuffet);
            this.grpBuffet.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpBuffet.Location = new System.Drawing.Point(0, 748);
            this.grpBuffet.Name = "grpBuffet";
            this.grpBuffet.Size = new System.Drawing.Size(583, 100);
            this.grpBuffet.TabIndex = 69;
            this.grpBuffet.TabStop = false;
            this.grpBuffet.Text = "模式";
            // 
            // btnmoredeskpay
            // 
            this.btnmoredeskpay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnmoredeskpay.BackgroundImage")));
            this.btnmoredeskpay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnmoredeskpay.Checked = false;
            this.btnmoredeskpay.Location = new System.Drawing.Point(396, 56);
            this.btnmoredeskpay.Name = "btnmoredeskpay";
            this.btnmoredeskpay.sGotText = "是";
            this.btnmoredeskpay.Size = new System.Drawing.Size(81, 35);
            this.btnmoredeskpay.sLostText = "否";
            this.btnmoredeskpay.TabIndex = 18;
            this.btnmoredeskpay.TabStop = false;
            // 
            // labelEx85
            // 
            this.labelEx85.AutoSize = true;
            this.labelEx85.BackColor = System.Drawing.Color.Transparent;
            this.labelEx85.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx85.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx85.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx85.Location = new System.Drawing.Point(302, 63);
            this.labelEx85.Name = "labelEx85";
            this.labelEx85.Size = new System.Drawing.Size(90, 21);
            this.labelEx85.TabIndex = 17;
            this.labelEx85.Text = "多桌台结账";
            // 
            // btnDKALLDEPOSIT
            // 
            this.btnDKALLDEPOSIT.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDKALLDEPOSIT.BackgroundImage")));
            this.btnDKALLDEPOSIT.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDKALLDEPOSIT.Checked = false;
            this.btnDKALLDEPOSIT.Location = new System.Drawing.Point(178, 56);
            this.btnDKALLDEPOSIT.Name = "btnDKALLDEPOSIT";
            this.btnDKALLDEPOSIT.sGotText = "是";
            this.btnDKALLDEPOSIT.Size = new System.Drawing.Size(81, 35);
            this.btnDKALLDEPOSIT.sLostText = "否";
            this.btnDKALLDEPOSIT.TabIndex = 16;
            this.btnDKALLDEPOSIT.TabStop = false;
            // 
            // labelEx75
            // 
            this.labelEx75.AutoSize = true;
            this.labelEx75.BackColor = System.Drawing.Color.Transparent;
            this.labelEx75.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx75.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx75.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx75.Location = new System.Drawing.Point(17, 63);
            this.labelEx75.Name = "labelEx75";
            this.labelEx75.Size = new System.Drawing.Size(106, 21);
            this.labelEx75.TabIndex = 15;
            this.labelEx75.Text = "全额抵扣押金";
            // 
            // btnOpenDeskBuffet
            // 
            this.btnOpenDeskBuffet.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOpenDeskBuffet.BackgroundImage")));
            this.btnOpenDeskBuffet.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnOpenDeskBuffet.Checked = false;
            this.btnOpenDeskBuffet.Location = new System.Drawing.Point(398, 16);
            this.btnOpenDeskBuffet.Name = "btnOpenDeskBuffet";
            this.btnOpenDeskBuffet.sGotText = "是";
            this.btnOpenDeskBuffet.Size = new System.Drawing.Size(81, 35);
            this.btnOpenDeskBuffet.sLostText = "否";
            this.btnOpenDeskBuffet.TabIndex = 13;
            this.btnOpenDeskBuffet.TabStop = false;
            // 
            // labelEx74
            // 
            this.labelEx74.AutoSize = true;
            this.labelEx74.BackColor = System.Drawing.Color.Transparent;
            this.labelEx74.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx74.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx74.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx74.Location = new System.Drawing.Point(286, 23);
            this.labelEx74.Name = "labelEx74";
            this.labelEx74.Size = new System.Drawing.Size(106, 21);
            this.labelEx74.TabIndex = 12;
            this.labelEx74.Text = "开台收取押金";
            // 
            // btnPayDeposit
            // 
            this.btnPayDeposit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPayDeposit.BackgroundImage")));
            this.btnPayDeposit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPayDeposit.Checked = false;
            this.btnPayDeposit.Location = new System.Drawing.Point(177, 16);
            this.btnPayDeposit.Name = "btnPayDeposit";
            this.btnPayDeposit.sGotText = "是";
            this.btnPayDeposit.Size = new System.Drawing.Size(81, 35);
            this.btnPayDeposit.sLostText = "否";
            this.btnPayDeposit.TabIndex = 11;
            this.btnPayDeposit.TabStop = false;
            // 
            // lblBuffet
            // 
            this.lblBuffet.AutoSize = true;
            this.lblBuffet.BackColor = System.Drawing.Color.Transparent;
            this.lblBuffet.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblBuffet.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblBuffet.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblBuffet.Location = new System.Drawing.Point(16, 23);
            this.lblBuffet.Name = "lblBuffet";
            this.lblBuffet.Size = new System.Drawing.Size(106, 21);
            this.lblBuffet.TabIndex = 10;
            this.lblBuffet.Text = "结账收取押金";
            // 
            // groupBoxEx37
            // 
            this.groupBoxEx37.Controls.Add(this.btnShowDeskTime);
            this.groupBoxEx37.Controls.Add(this.labelEx79);
            this.groupBoxEx37.Controls.Add(this.btnUnionRetaindesk);
            this.groupBoxEx37.Controls.Add(this.labelEx63);
            this.groupBoxEx37.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx37.Location = new System.Drawing.Point(0, 692);
            this.groupBoxEx37.Name = "groupBoxEx37";
            this.groupBoxEx37.Size = new System.Drawing.Size(583, 56);
            this.groupBoxEx37.TabIndex = 68;
            this.groupBoxEx37.TabStop = false;
            this.groupBoxEx37.Text = "桌台";
            // 
            // btnShowDeskTime
            // 
            this.btnShowDeskTime.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnShowDeskTime.BackgroundImage")));
            this.btnShowDeskTime.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnShowDeskTime.Checked = false;
            this.btnShowDeskTime.Location = new System.Drawing.Point(442, 17);
            this.btnShowDeskTime.Name = "btnShowDeskTime";
            this.btnShowDeskTime.sGotText = "是";
            this.btnShowDeskTime.Size = new System.Drawing.Size(81, 35);
            this.btnShowDeskTime.sLostText = "否";
            this.btnShowDeskTime.TabIndex = 13;
            this.btnShowDeskTime.TabStop = false;
            // 
            // labelEx79
            // 
            this.labelEx79.AutoSize = true;
            this.labelEx79.BackColor = System.Drawing.Color.Transparent;
            this.labelEx79.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx79.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx79.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx79.Location = new System.Drawing.Point(322, 23);
            this.labelEx79.Name = "labelEx79";
            this.labelEx79.Size = new System.Drawing.Size(106, 21);
            this.labelEx79.TabIndex = 12;
            this.labelEx79.Text = "桌台显示计时";
            // 
            // btnUnionRetaindesk
            // 
            this.btnUnionRetaindesk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnUnionRetaindesk.BackgroundImage")));
            this.btnUnionRetaindesk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnUnionRetaindesk.Checked = false;
            this.btnUnionRetaindesk.Location = new System.Drawing.Point(177, 17);
            this.btnUnionRetaindesk.Name = "btnUnionRetaindesk";
            this.btnUnionRetaindesk.sGotText = "是";
            this.btnUnionRetaindesk.Size = new System.Drawing.Size(81, 35);
            this.btnUnionRetaindesk.sLostText = "否";
            this.btnUnionRetaindesk.TabIndex = 11;
            this.btnUnionRetaindesk.TabStop = false;
            // 
            // labelEx63
            // 
            this.labelEx63.AutoSize = true;
            this.labelEx63.BackColor = System.Drawing.Color.Transparent;
            this.labelEx63.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx63.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx63.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx63.Location = new System.Drawing.Point(16, 23);
            this.labelEx63.Name = "labelEx63";
            this.labelEx63.Size = new System.Drawing.Size(138, 21);
            this.labelEx63.TabIndex = 10;
            this.labelEx63.Text = "并桌后保留原桌台";
            // 
            // groupBoxEx36
            // 
            this.groupBoxEx36.Controls.Add(this.labelEx62);
            this.groupBoxEx36.Controls.Add(this.btnNormalQnty);
            this.groupBoxEx36.Controls.Add(this.labelEx64);
            this.groupBoxEx36.Controls.Add(this.btnGiveAutomaticOrder);
            this.groupBoxEx36.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx36.Location = new System.Drawing.Point(0, 639);
            this.groupBoxEx36.Name = "groupBoxEx36";
            this.groupBoxEx36.Size = new System.Drawing.Size(583, 53);
            this.groupBoxEx36.TabIndex = 67;
            this.groupBoxEx36.TabStop = false;
            this.groupBoxEx36.Text = "点菜";
            // 
            // labelEx62
            // 
            this.labelEx62.AutoSize = true;
            this.labelEx62.BackColor = System.Drawing.Color.Transparent;
            this.labelEx62.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx62.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx62.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx62.Location = new System.Drawing.Point(16, 21);
            this.labelEx62.Name = "labelEx62";
            this.labelEx62.Size = new System.Drawing.Size(138, 21);
            this.labelEx62.TabIndex = 9;
            this.labelEx62.Text = "是否手动输入数量";
            // 
            // btnNormalQnty
            // 
            this.btnNormalQnty.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnNormalQnty.BackgroundImage")));
            this.btnNormalQnty.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNormalQnty.Checked = false;
            this.btnNormalQnty.Location = new System.Drawing.Point(177, 12);
            this.btnNormalQnty.Name = "btnNormalQnty";
            this.btnNormalQnty.sGotText = "是";
            this.btnNormalQnty.Size = new System.Drawing.Size(81, 35);
            this.btnNormalQnty.sLostText = "否";
            this.btnNormalQnty.TabIndex = 8;
            this.btnNormalQnty.TabStop = false;
            // 
            // labelEx64
            // 
            this.labelEx64.AutoSize = true;
            this.labelEx64.BackColor = System.Drawing.Color.Transparent;
            this.labelEx64.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx64.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx64.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx64.Location = new System.Drawing.Point(290, 21);
            this.labelEx64.Name = "labelEx64";
            this.labelEx64.Size = new System.Drawing.Size(138, 21);
            this.labelEx64.TabIndex = 10;
            this.labelEx64.Text = "赠送商品自动落单";
            // 
            // btnGiveAutomaticOrder
            // 
            this.btnGiveAutomaticOrder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnGiveAutomaticOrder.BackgroundImage")));
            this.btnGiveAutomaticOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnGiveAutomaticOrder.Checked = false;
            this.btnGiveAutomaticOrder.Location = new System.Drawing.Point(442, 12);
            this.btnGiveAutomaticOrder.Name = "btnGiveAutomaticOrder";
            this.btnGiveAutomaticOrder.sGotText = "是";
            this.btnGiveAutomaticOrder.Size = new System.Drawing.Size(81, 35);
            this.btnGiveAutomaticOrder.sLostText = "否";
            this.btnGiveAutomaticOrder.TabIndex = 11;
            this.btnGiveAutomaticOrder.TabStop = false;
            // 
            // groupBoxEx35
            // 
            this.groupBoxEx35.Controls.Add(this.labelEx58);
            this.groupBoxEx35.Controls.Add(this.btncookprinttip);
            this.groupBoxEx35.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx35.Location = new System.Drawing.Point(0, 580);
            this.groupBoxEx35.Name = "groupBoxEx35";
            this.groupBoxEx35.Size = new System.Drawing.Size(583, 59);
            this.groupBoxEx35.TabIndex = 23;
            this.groupBoxEx35.TabStop = false;
            this.groupBoxEx35.Text = "厨打监控";
            // 
            // labelEx58
            // 
            this.labelEx58.AutoSize = true;
            this.labelEx58.BackColor = System.Drawing.Color.Transparent;
            this.labelEx58.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx58.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx58.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx58.Location = new System.Drawing.Point(16, 23);
            this.labelEx58.Name = "labelEx58";
            this.labelEx58.Size = new System.Drawing.Size(154, 21);
            this.labelEx58.TabIndex = 9;
            this.labelEx58.Text = "是否提示厨打未打印";
            // 
            // btncookprinttip
            // 
            this.btncookprinttip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btncookprinttip.BackgroundImage")));
            this.btncookprinttip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btncookprinttip.Checked = false;
            this.btncookprinttip.Location = new System.Drawing.Point(177, 14);
            this.btncookprinttip.Name = "btncookprinttip";
            this.btncookprinttip.sGotText = "是";
            this.btncookprinttip.Size = new System.Drawing.Size(81, 35);
            this.btncookprinttip.sLostText = "否";
            this.btncookprinttip.TabIndex = 8;
            this.btncookprinttip.TabStop = false;
            // 
            // groupBoxEx32
            // 
            this.groupBoxEx32.Controls.Add(this.btnSaveOrderAlterTip);
            this.groupBoxEx32.Controls.Add(this.labelEx84);
            this.groupBoxEx32.Controls.Add(this.btnShowLDWin);
            this.groupBoxEx32.Controls.Add(this.labelEx60);
            this.groupBoxEx32.Controls.Add(this.labelEx47);
            this.groupBoxEx32.Controls.Add(this.btnIsRestartAfterSave);
            this.groupBoxEx32.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx32.Location = new System.Drawing.Point(0, 480);
            this.groupBoxEx32.Name = "groupBoxEx32";
            this.groupBoxEx32.Size = new System.Drawing.Size(583, 100);
            this.groupBoxEx32.TabIndex = 22;
            this.groupBoxEx32.TabStop = false;
            this.groupBoxEx32.Text = "落单控制";
            // 
            // btnSaveOrderAlterTip
            // 
            this.btnSaveOrderAlterTip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSaveOrderAlterTip.BackgroundImage")));
            this.btnSaveOrderAlterTip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSaveOrderAlterTip.Checked = false;
            this.btnSaveOrderAlterTip.Location = new System.Drawing.Point(178, 57);
            this.btnSaveOrderAlterTip.Name = "btnSaveOrderAlterTip";
            this.btnSaveOrderAlterTip.sGotText = "是";
            this.btnSaveOrderAlterTip.Size = new System.Drawing.Size(81, 35);
            this.btnSaveOrderAlterTip.sLostText = "否";
            this.btnSaveOrderAlterTip.TabIndex = 13;
            this.btnSaveOrderAlterTip.TabStop = false;
            // 
            // labelEx84
            // 
            this.labelEx84.AutoSize = true;
            this.labelEx84.BackColor = System.Drawing.Color.Transparent;
            this.labelEx84.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx84.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx84.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx84.Location = new System.Drawing.Point(34, 66);
            this.labelEx84.Name = "labelEx84";
            this.labelEx84.Size = new System.Drawing.Size(122, 21);
            this.labelEx84.TabIndex = 12;
            this.labelEx84.Text = "开启落单前确认";
            // 
            // btnShowLDWin
            // 
            this.btnShowLDWin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnShowLDWin.BackgroundImage")));
            this.btnShowLDWin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnShowLDWin.Checked = false;
            this.btnShowLDWin.Location = new System.Drawing.Point(442, 16);
            this.btnShowLDWin.Name = "btnShowLDWin";
            this.btnShowLDWin.sGotText = "是";
            this.btnShowLDWin.Size = new System.Drawing.Size(81, 35);
            this.btnShowLDWin.sLostText = "否";
            this.btnShowLDWin.TabIndex = 11;
            this.btnShowLDWin.TabStop = false;
            // 
            // labelEx60
            // 
            this.labelEx60.AutoSize = true;
            this.labelEx60.BackColor = System.Drawing.Color.Transparent;
            this.labelEx60.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx60.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx60.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx60.Location = new System.Drawing.Point(298, 25);
            this.labelEx60.Name = "labelEx60";
            this.labelEx60.Size = new System.Drawing.Size(138, 21);
            this.labelEx60.TabIndex = 10;
            this.labelEx60.Text = "弹出落单成功窗口";
            // 
            // labelEx47
            // 
            this.labelEx47.AutoSize = true;
            this.labelEx47.BackColor = System.Drawing.Color.Transparent;
            this.labelEx47.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx47.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx47.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx47.Location = new System.Drawing.Point(16, 25);
            this.labelEx47.Name = "labelEx47";
            this.labelEx47.Size = new System.Drawing.Size(154, 21);
            this.labelEx47.TabIndex = 9;
            this.labelEx47.Text = "落单后返回登录界面";
            // 
            // btnIsRestartAfterSave
            // 
            this.btnIsRestartAfterSave.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnIsRestartAfterSave.BackgroundImage")));
            this.btnIsRestartAfterSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnIsRestartAfterSave.Checked = false;
            this.btnIsRestartAfterSave.Location = new System.Drawing.Point(177, 16);
            this.btnIsRestartAfterSave.Name = "btnIsRestartAfterSave";
            this.btnIsRestartAfterSave.sGotText = "是";
            this.btnIsRestartAfterSave.Size = new System.Drawing.Size(81, 35);
            this.btnIsRestartAfterSave.sLostText = "否";
            this.btnIsRestartAfterSave.TabIndex = 8;
            this.btnIsRestartAfterSave.TabStop = false;
            // 
            // groupBoxEx13
            // 
            this.groupBoxEx13.Controls.Add(this.btnIsRfidMac);
            this.groupBoxEx13.Controls.Add(this.labelEx38);
            this.groupBoxEx13.Controls.Add(this.btnInitMachine);
            this.groupBoxEx13.Controls.Add(this.label26);
            this.groupBoxEx13.Controls.Add(this.cmbComPort);
            this.groupBoxEx13.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx13.Location = new System.Drawing.Point(0, 424);
            this.groupBoxEx13.Name = "groupBoxEx13";
            this.groupBoxEx13.Size = new System.Drawing.Size(583, 56);
            this.groupBoxEx13.TabIndex = 21;
            this.groupBoxEx13.TabStop = false;
            this.groupBoxEx13.Text = "易盘连接设置";
            // 
            // btnIsRfidMac
            // 
            this.btnIsRfidMac.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnIsRfidMac.BackgroundImage")));
            this.btnIsRfidMac.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnIsRfidMac.Checked = false;
            this.btnIsRfidMac.Location = new System.Drawing.Point(436, 15);
            this.btnIsRfidMac.Name = "btnIsRfidMac";
            this.btnIsRfidMac.sGotText = "是";
            this.btnIsRfidMac.Size = new System.Drawing.Size(87, 35);
            this.btnIsRfidMac.sLostText = "否";
            this.btnIsRfidMac.TabIndex = 200;
            this.btnIsRfidMac.TabStop = false;
            // 
            // labelEx38
            // 
            this.labelEx38.AutoSize = true;
            this.labelEx38.BackColor = System.Drawing.Color.Transparent;
            this.labelEx38.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx38.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx38.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx38.Location = new System.Drawing.Point(340, 25);
            this.labelEx38.Name = "labelEx38";
            this.labelEx38.Size = new System.Drawing.Size(90, 21);
            this.labelEx38.TabIndex = 199;
            this.labelEx38.Text = "默认初始化";
            // 
            // btnInitMachine
            // 
            this.btnInitMachine.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnInitMachine.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnInitMachine.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Attention1;
            this.btnInitMachine.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnInitMachine.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnInitMachine.ButtonText = "测试";
            this.btnInitMachine.buttonValue = null;
            this.btnInitMachine.CornerRadius = 8;
            this.btnInitMachine.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnInitMachine.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnInitMachine.Grp = 2;
            this.btnInitMachine.Location = new System.Drawing.Point(529, 15);
            this.btnInitMachine.Name = "btnInitMachine";
            this.btnInitMachine.Size = new System.Drawing.Size(87, 37);
            this.btnInitMachine.TabIndex = 198;
            this.btnInitMachine.TabStop = false;
            this.btnInitMachine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnInitMachine.UseVisualStyleBackColor = false;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label26.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label26.Location = new System.Drawing.Point(17, 24);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(74, 21);
            this.label26.TabIndex = 196;
            this.label26.Text = "串口选择";
            // 
            // cmbComPort
            // 
            this.cmbComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbComPort.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.cmbComPort.ForeColor = System.Drawing.Color.Black;
            this.cmbComPort.FormattingEnabled = true;
            this.cmbComPort.Location = new System.Drawing.Point(131, 21);
            this.cmbComPort.Name = "cmbComPort";
            this.cmbComPort.Size = new System.Drawing.Size(127, 29);
            this.cmbComPort.TabIndex = 197;
            // 
            // groupBoxEx24
            // 
            this.groupBoxEx24.Controls.Add(this.pnlscan);
            this.groupBoxEx24.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx24.Location = new System.Drawing.Point(0, 358);
            this.groupBoxEx24.Name = "groupBoxEx24";
            this.groupBoxEx24.Size = new System.Drawing.Size(583, 66);
            this.groupBoxEx24.TabIndex = 20;
            this.groupBoxEx24.TabStop = false;
            this.groupBoxEx24.Text = "扫码点餐设置";
            // 
            // pnlscan
            // 
            this.pnlscan.Controls.Add(this.btnVoicePlay);
            this.pnlscan.Controls.Add(this.labelEx33);
            this.pnlscan.Controls.Add(this.btnAutomaticOrder);
            this.pnlscan.Controls.Add(this.labelEx32);
            this.pnlscan.Location = new System.Drawing.Point(0, 19);
            this.pnlscan.Name = "pnlscan";
            this.pnlscan.Size = new System.Drawing.Size(630, 41);
            this.pnlscan.TabIndex = 12;
            // 
            // btnVoicePlay
            // 
            this.btnVoicePlay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnVoicePlay.BackgroundImage")));
            this.btnVoicePlay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnVoicePlay.Checked = false;
            this.btnVoicePlay.Location = new System.Drawing.Point(436, 3);
            this.btnVoicePlay.Name = "btnVoicePlay";
            this.btnVoicePlay.sGotText = "是";
            this.btnVoicePlay.Size = new System.Drawing.Size(87, 35);
            this.btnVoicePlay.sLostText = "否";
            this.btnVoicePlay.TabIndex = 13;
            this.btnVoicePlay.TabStop = false;
            // 
            // labelEx33
            // 
            this.labelEx33.AutoSize = true;
            this.labelEx33.BackColor = System.Drawing.Color.Transparent;
            this.labelEx33.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx33.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx33.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx33.Location = new System.Drawing.Point(322, 10);
            this.labelEx33.Name = "labelEx33";
            this.labelEx33.Size = new System.Drawing.Size(106, 21);
            this.labelEx33.TabIndex = 12;
            this.labelEx33.Text = "是否语音播报";
            // 
            // btnAutomaticOrder
            // 
            this.btnAutomaticOrder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAutomaticOrder.BackgroundImage")));
            this.btnAutomaticOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAutomaticOrder.Checked = false;
            this.btnAutomaticOrder.Location = new System.Drawing.Point(171, 6);
            this.btnAutomaticOrder.Name = "btnAutomaticOrder";
            this.btnAutomaticOrder.sGotText = "是";
            this.btnAutomaticOrder.Size = new System.Drawing.Size(87, 35);
            this.btnAutomaticOrder.sLostText = "否";
            this.btnAutomaticOrder.TabIndex = 11;
            this.btnAutomaticOrder.TabStop = false;
            // 
            // labelEx32
            // 
            this.labelEx32.AutoSize = true;
            this.labelEx32.BackColor = System.Drawing.Color.Transparent;
            this.labelEx32.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx32.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx32.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx32.Location = new System.Drawing.Point(26, 10);
            this.labelEx32.Name = "labelEx32";
            this.labelEx32.Size = new System.Drawing.Size(106, 21);
            this.labelEx32.TabIndex = 10;
            this.labelEx32.Text = "是否自动落单";
            // 
            // groupBoxEx23
            // 
            this.groupBoxEx23.Controls.Add(this.butNUM);
            this.groupBoxEx23.Controls.Add(this.txtLockTime);
            this.groupBoxEx23.Controls.Add(this.labelEx29);
            this.groupBoxEx23.Controls.Add(this.label37);
            this.groupBoxEx23.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx23.Location = new System.Drawing.Point(0, 296);
            this.groupBoxEx23.Name = "groupBoxEx23";
            this.groupBoxEx23.Size = new System.Drawing.Size(583, 62);
            this.groupBoxEx23.TabIndex = 19;
            this.groupBoxEx23.TabStop = false;
            this.groupBoxEx23.Text = "锁屏设置";
            // 
            // butNUM
            // 
            this.butNUM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butNUM.BackImage = ((System.Drawing.Image)(resources.GetObject("butNUM.BackImage")));
            this.butNUM.BorderColor = System.Drawing.Color.Transparent;
            this.butNUM.BorderType = System.Windows.Forms.DockStyle.None;
            this.butNUM.ButtonText = "";
            this.butNUM.CornerRadius = 8;
            this.butNUM.FontColor = System.Drawing.Color.Transparent;
            this.butNUM.ForeColor = System.Drawing.Color.Transparent;
            this.butNUM.GotColor = System.Drawing.Color.Transparent;
            this.butNUM.Grp = 1;
            this.butNUM.ImageDock = System.Windows.Forms.DockStyle.None;
            this.butNUM.Location = new System.Drawing.Point(204, 19);
            this.butNUM.LostColor = System.Drawing.Color.Transparent;
            this.butNUM.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.butNUM.Name = "butNUM";
            this.butNUM.Size = new System.Drawing.Size(41, 30);
            this.butNUM.TabIndex = 176;
            this.butNUM.TextFont = new System.Drawing.Font("黑体", 11F);
            // 
            // txtLockTime
            // 
            this.txtLockTime.EnterToTab = false;
            this.txtLockTime.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtLockTime.Location = new System.Drawing.Point(145, 19);
            this.txtLockTime.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtLockTime.Name = "txtLockTime";
            this.txtLockTime.Size = new System.Drawing.Size(127, 29);
            this.txtLockTime.TabIndex = 7;
            this.txtLockTime.Text = "0";
            this.txtLockTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLockTime.TextType = MILELOR.Food.ControlEx.EnumTextType.Num;
            // 
            // labelEx29
            // 
            this.labelEx29.AutoSize = true;
            this.labelEx29.BackColor = System.Drawing.Color.Transparent;
            this.labelEx29.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx29.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx29.Location = new System.Drawing.Point(319, 30);
            this.labelEx29.Name = "labelEx29";
            this.labelEx29.Size = new System.Drawing.Size(149, 12);
            this.labelEx29.TabIndex = 6;
            this.labelEx29.Text = "(单位:分)   等于0:不锁屏";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label37.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label37.Location = new System.Drawing.Point(31, 21);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(78, 21);
            this.label37.TabIndex = 4;
            this.label37.Text = "锁屏时间:";
            // 
            // groupBoxEx22
            // 
            this.groupBoxEx22.Controls.Add(this.cmbCardMold);
            this.groupBoxEx22.Controls.Add(this.label71);
            this.groupBoxEx22.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx22.Location = new System.Drawing.Point(0, 234);
            this.groupBoxEx22.Name = "groupBoxEx22";
            this.groupBoxEx22.Size = new System.Drawing.Size(583, 62);
            this.groupBoxEx22.TabIndex = 18;
            this.groupBoxEx22.TabStop = false;
            this.groupBoxEx22.Text = "读卡器设置";
            // 
            // cmbCardMold
            // 
            this.cmbCardMold.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCardMold.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.cmbCardMold.FormattingEnabled = true;
            this.cmbCardMold.Items.AddRange(new object[] {
            "无",
            "明华澳汉 M1-U010",
            "明华澳汉 SRD-U100",
            "MILELOR-230Y",
            "GH-230NZ"});
            this.cmbCardMold.Location = new System.Drawing.Point(145, 17);
            this.cmbCardMold.Name = "cmbCardMold";
            this.cmbCardMold.Size = new System.Drawing.Size(211, 29);
            this.cmbCardMold.TabIndex = 5;
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label71.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label71.Location = new System.Drawing.Point(31, 21);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(90, 21);
            this.label71.TabIndex = 4;
            this.label71.Text = "读卡器型号";
            // 
            // groupBoxEx14
            // 
            this.groupBoxEx14.Controls.Add(this.btnIsPosMenu);
            this.groupBoxEx14.Controls.Add(this.labelEx19);
            this.groupBoxEx14.Controls.Add(this.labelEx17);
            this.groupBoxEx14.Controls.Add(this.cmbSelMenu);
            this.groupBoxEx14.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx14.Location = new System.Drawing.Point(0, 178);
            this.groupBoxEx14.Name = "groupBoxEx14";
            this.groupBoxEx14.Size = new System.Drawing.Size(583, 56);
            this.groupBoxEx14.TabIndex = 17;
            this.groupBoxEx14.TabStop = false;
            this.groupBoxEx14.Text = "销售方案";
            this.groupBoxEx14.Visible = false;
            // 
            // btnIsPosMenu
            // 
            this.btnIsPosMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnIsPosMenu.BackgroundImage")));
            this.btnIsPosMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnIsPosMenu.Checked = false;
            this.btnIsPosMenu.Location = new System.Drawing.Point(145, 14);
            this.btnIsPosMenu.Name = "btnIsPosMenu";
            this.btnIsPosMenu.sGotText = "是";
            this.btnIsPosMenu.Size = new System.Drawing.Size(87, 35);
            this.btnIsPosMenu.sLostText = "否";
            this.btnIsPosMenu.TabIndex = 5;
            this.btnIsPosMenu.TabStop = false;
            // 
            // labelEx19
            // 
            this.labelEx19.AutoSize = true;
            this.labelEx19.BackColor = System.Drawing.Color.Transparent;
            this.labelEx19.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx19.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx19.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx19.Location = new System.Drawing.Point(31, 21);
            this.labelEx19.Name = "labelEx19";
            this.labelEx19.Size = new System.Drawing.Size(106, 21);
            this.labelEx19.TabIndex = 4;
            this.labelEx19.Text = "绑定销售方案";
            // 
            // labelEx17
            // 
            this.labelEx17.AutoSize = true;
            this.labelEx17.BackColor = System.Drawing.Color.Transparent;
            this.labelEx17.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx17.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx17.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx17.Location = new System.Drawing.Point(299, 21);
            this.labelEx17.Name = "labelEx17";
            this.labelEx17.Size = new System.Drawing.Size(74, 21);
            this.labelEx17.TabIndex = 1;
            this.labelEx17.Text = "选择方案";
            // 
            // cmbSelMenu
            // 
            this.cmbSelMenu.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbSelMenu.FormattingEnabled = true;
            this.cmbSelMenu.Location = new System.Drawing.Point(396, 17);
            this.cmbSelMenu.Name = "cmbSelMenu";
            this.cmbSelMenu.Size = new System.Drawing.Size(211, 28);
            this.cmbSelMenu.TabIndex = 0;
            // 
            // groupBoxEx6
            // 
            this.groupBoxEx6.Controls.Add(this.labelEx4);
            this.groupBoxEx6.Controls.Add(this.cmbSelStock);
            this.groupBoxEx6.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx6.Location = new System.Drawing.Point(0, 122);
            this.groupBoxEx6.Name = "groupBoxEx6";
            this.groupBoxEx6.Size = new System.Drawing.Size(583, 56);
            this.groupBoxEx6.TabIndex = 16;
            this.groupBoxEx6.TabStop = false;
            this.groupBoxEx6.Text = "机构仓库选择";
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx4.Location = new System.Drawing.Point(31, 21);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(74, 21);
            this.labelEx4.TabIndex = 1;
            this.labelEx4.Text = "选择仓库";
            // 
            // cmbSelStock
            // 
            this.cmbSelStock.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbSelStock.FormattingEnabled = true;
            this.cmbSelStock.Location = new System.Drawing.Point(145, 17);
            this.cmbSelStock.Name = "cmbSelStock";
            this.cmbSelStock.Size = new System.Drawing.Size(211, 28);
            this.cmbSelStock.TabIndex = 0;
            // 
            // groupBoxEx4
            // 
            this.groupBoxEx4.Controls.Add(this.cbxBar);
            this.groupBoxEx4.Controls.Add(this.cbxTaste);
            this.groupBoxEx4.Controls.Add(this.cbxSize);
            this.groupBoxEx4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx4.Location = new System.Drawing.Point(0, 68);
            this.groupBoxEx4.Name = "groupBoxEx4";
            this.groupBoxEx4.Size = new System.Drawing.Size(583, 54);
            this.groupBoxEx4.TabIndex = 14;
            this.groupBoxEx4.TabStop = false;
            this.groupBoxEx4.Text = "界面布局";
            // 
            // cbxBar
            // 
            this.cbxBar.AutoSize = true;
            this.cbxBar.BackColor = System.Drawing.Color.Transparent;
            this.cbxBar.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbxBar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbxBar.Location = new System.Drawing.Point(402, 20);
            this.cbxBar.Name = "cbxBar";
            this.cbxBar.Size = new System.Drawing.Size(141, 25);
            this.cbxBar.TabIndex = 1;
            this.cbxBar.Text = "酒吧即付款模式";
            this.cbxBar.UseVisualStyleBackColor = false;
            // 
            // cbxTaste
            // 
            this.cbxTaste.AutoSize = true;
            this.cbxTaste.BackColor = System.Drawing.Color.Transparent;
            this.cbxTaste.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbxTaste.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbxTaste.Location = new System.Drawing.Point(267, 20);
            this.cbxTaste.Name = "cbxTaste";
            this.cbxTaste.Size = new System.Drawing.Size(93, 25);
            this.cbxTaste.TabIndex = 0;
            this.cbxTaste.Text = "口味做法";
            this.cbxTaste.UseVisualStyleBackColor = false;
            // 
            // cbxSize
            // 
            this.cbxSize.AutoSize = true;
            this.cbxSize.BackColor = System.Drawing.Color.Transparent;
            this.cbxSize.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbxSize.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbxSize.Location = new System.Drawing.Point(135, 20);
            this.cbxSize.Name = "cbxSize";
            this.cbxSize.Size = new System.Drawing.Size(61, 25);
            this.cbxSize.TabIndex = 0;
            this.cbxSize.Text = "规格";
            this.cbxSize.UseVisualStyleBackColor = false;
            // 
            // groupBoxEx8
            // 
            this.groupBoxEx8.Controls.Add(this.rdoMilkTea);
            this.groupBoxEx8.Controls.Add(this.rdoSnack);
            this.groupBoxEx8.Controls.Add(this.rdoDinner);
            this.groupBoxEx8.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxEx8.Location = new System.Drawing.Point(0, 0);
            this.groupBoxEx8.Name = "groupBoxEx8";
            this.groupBoxEx8.Size = new System.Drawing.Size(583, 68);
            this.groupBoxEx8.TabIndex = 13;
            this.groupBoxEx8.TabStop = false;
            this.groupBoxEx8.Text = "前台版本";
            // 
            // rdoMilkTea
            // 
            this.rdoMilkTea.AutoSize = true;
            this.rdoMilkTea.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.rdoMilkTea.Location = new System.Drawing.Point(456, 20);
            this.rdoMilkTea.Name = "rdoMilkTea";
            this.rdoMilkTea.Size = new System.Drawing.Size(92, 25);
            this.rdoMilkTea.TabIndex = 0;
            this.rdoMilkTea.Text = "奶茶版本";
            this.rdoMilkTea.UseVisualStyleBackColor = true;
            this.rdoMilkTea.Visible = false;
            // 
            // rdoSnack
            // 
            this.rdoSnack.AutoSize = true;
            this.rdoSnack.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.rdoSnack.Location = new System.Drawing.Point(268, 20);
            this.rdoSnack.Name = "rdoSnack";
            this.rdoSnack.Size = new System.Drawing.Size(92, 25);
            this.rdoSnack.TabIndex = 0;
            this.rdoSnack.Text = "快餐版本";
            this.rdoSnack.UseVisualStyleBackColor = true;
            // 
            // rdoDinner
            // 
            this.rdoDinner.AutoSize = true;
            this.rdoDinner.Checked = true;
            this.rdoDinner.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.rdoDinner.Location = new System.Drawing.Point(80, 20);
            this.rdoDinner.Name = "rdoDinner";
            this.rdoDinner.Size = new System.Drawing.Size(92, 25);
            this.rdoDinner.TabIndex = 0;
            this.rdoDinner.TabStop = true;
            this.rdoDinner.Text = "酒楼版本";
            this.rdoDinner.UseVisualStyleBackColor = true;
            // 
            // pnlSystemSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.grpBuffet);
            this.Controls.Add(this.groupBoxEx37);
            this.Controls.Add(this.groupBoxEx36);
            this.Controls.Add(this.groupBoxEx35);
            this.Controls.Add(this.groupBoxEx32);
            this.Controls.Add(this.groupBoxEx13);
            this.Controls.Add(this.groupBoxEx24);
            this.Controls.Add(this.groupBoxEx23);
            this.Controls.Add(this.groupBoxEx22);
            this.Controls.Add(this.groupBoxEx14);
            this.Controls.Add(this.groupBoxEx6);
            this.Controls.Add(this.groupBoxEx4);
            this.Controls.Add(this.groupBoxEx8);
            this.Name = "pnlSystemSet";
            this.Size = new System.Drawing.Size(583, 613);
            this.grpBuffet.ResumeLayout(false);
            this.grpBuffet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnmoredeskpay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDKALLDEPOSIT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenDeskBuffet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPayDeposit)).EndInit();
            this.groupBoxEx37.ResumeLayout(false);
            this.groupBoxEx37.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowDeskTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUnionRetaindesk)).EndInit();
            this.groupBoxEx36.ResumeLayout(false);
            this.groupBoxEx36.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNormalQnty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGiveAutomaticOrder)).EndInit();
            this.groupBoxEx35.ResumeLayout(false);
            this.groupBoxEx35.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btncookprinttip)).EndInit();
            this.groupBoxEx32.ResumeLayout(false);
            this.groupBoxEx32.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveOrderAlterTip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowLDWin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsRestartAfterSave)).EndInit();
            this.groupBoxEx13.ResumeLayout(false);
            this.groupBoxEx13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsRfidMac)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInitMachine)).EndInit();
            this.groupBoxEx24.ResumeLayout(false);
            this.pnlscan.ResumeLayout(false);
            this.pnlscan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnVoicePlay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAutomaticOrder)).EndInit();
            this.groupBoxEx23.ResumeLayout(false);
            this.groupBoxEx23.PerformLayout();
            this.groupBoxEx22.ResumeLayout(false);
            this.groupBoxEx22.PerformLayout();
            this.groupBoxEx14.ResumeLayout(false);
            this.groupBoxEx14.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnIsPosMenu)).EndInit();
            this.groupBoxEx6.ResumeLayout(false);
            this.groupBoxEx6.PerformLayout();
            this.groupBoxEx4.ResumeLayout(false);
            this.groupBoxEx4.PerformLayout();
            this.groupBoxEx8.ResumeLayout(false);
            this.groupBoxEx8.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        public MILELOR.Food.ControlEx.RadioButtonEx rdoMilkTea;
        public MILELOR.Food.ControlEx.RadioButtonEx rdoSnack;
        public MILELOR.Food.ControlEx.RadioButtonEx rdoDinner;
        public MILELOR.Food.ControlEx.CheckBoxEx cbxBar;
        public MILELOR.Food.ControlEx.CheckBoxEx cbxTaste;
        public MILELOR.Food.ControlEx.CheckBoxEx cbxSize;
        public System.Windows.Forms.Label label37;
        public System.Windows.Forms.Label label71;
        public MILELOR.Food.ControlEx.BtnOnOff btncookprinttip;
        public MILELOR.Food.ControlEx.BtnOnOff btnSaveOrderAlterTip;
        public MILELOR.Food.ControlEx.BtnOnOff btnShowLDWin;
        public MILELOR.Food.ControlEx.BtnOnOff btnIsRestartAfterSave;
        public MILELOR.Food.ControlEx.BtnOnOff btnIsRfidMac;
        public MILELOR.Food.ControlEx.ButtonEx btnInitMachine;
        public System.Windows.Forms.ComboBox cmbComPort;
        public MILELOR.Food.ControlEx.BtnOnOff btnVoicePlay;
        public MILELOR.Food.ControlEx.BtnOnOff btnAutomaticOrder;
        public MILELOR.Food.ControlEx.BtnOnOff btnmoredeskpay;
        public MILELOR.Food.ControlEx.BtnOnOff btnDKALLDEPOSIT;
        public MILELOR.Food.ControlEx.BtnOnOff btnOpenDeskBuffet;
        public MILELOR.Food.ControlEx.BtnOnOff btnPayDeposit;
        public MILELOR.Food.ControlEx.BtnOnOff btnShowDeskTime;
        public MILELOR.Food.ControlEx.BtnOnOff btnUnionRetaindesk;
        public MILELOR.Food.ControlEx.BtnOnOff btnNormalQnty;
        public MILELOR.Food.ControlEx.BtnOnOff btnGiveAutomaticOrder;
        public MILELOR.Food.ControlEx.TextBoxEx txtLockTime;
        public System.Windows.Forms.ComboBox cmbCardMold;
        public MILELOR.Food.ControlEx.BtnOnOff btnIsPosMenu;
        public MILELOR.Food.ControlEx.ComboBoxEx cmbSelMenu;
        public MILELOR.Food.ControlEx.ComboBoxEx cmbSelStock;
        public MILELOR.Food.ControlEx.GroupBoxEx grpBuffet;
        public MILELOR.Food.ControlEx.GroupBoxEx groupBoxEx8;
        public MILELOR.Food.ControlEx.GroupBoxEx groupBoxEx4;
        public MILELOR.Food.ControlEx.GroupBoxEx groupBoxEx23;
        public MILELOR.Food.ControlEx.ButtonForImage butNUM;
        public MILELOR.Food.ControlEx.LabelEx labelEx29;
        public MILELOR.Food.ControlEx.GroupBoxEx groupBoxEx22;
        public MILELOR.Food.ControlEx.GroupBoxEx groupBoxEx14;
        public MILELOR.Food.ControlEx.LabelEx labelEx19;
        public MILELOR.Food.ControlEx.LabelEx labelEx17;
        public MILELOR.Food.ControlEx.GroupBoxEx groupBoxEx6;
        public MILELOR.Food.ControlEx.LabelEx labelEx4;
        public MILELOR.Food.ControlEx.GroupBoxEx groupBoxEx35;
        public MILELOR.Food.ControlEx.LabelEx labelEx58;
        public MILELOR.Food.ControlEx.GroupBoxEx groupBoxEx32;
        public MILELOR.Food.ControlEx.LabelEx labelEx84;
        public MILELOR.Food.ControlEx.LabelEx labelEx60;
        public MILELOR.Food.ControlEx.LabelEx labelEx47;
        public MILELOR.Food.ControlEx.GroupBoxEx groupBoxEx13;
        public MILELOR.Food.ControlEx.LabelEx labelEx38;
        public System.Windows.Forms.Label label26;
        public MILELOR.Food.ControlEx.GroupBoxEx groupBoxEx24;
        public System.Windows.Forms.Panel pnlscan;
        public MILELOR.Food.ControlEx.LabelEx labelEx33;
        public MILELOR.Food.ControlEx.LabelEx labelEx32;
        public MILELOR.Food.ControlEx.LabelEx labelEx85;
        public MILELOR.Food.ControlEx.LabelEx labelEx75;
        public MILELOR.Food.ControlEx.LabelEx labelEx74;
        public MILELOR.Food.ControlEx.LabelEx lblBuffet;
        public MILELOR.Food.ControlEx.GroupBoxEx groupBoxEx37;
        public MILELOR.Food.ControlEx.LabelEx labelEx79;
        public MILELOR.Food.ControlEx.LabelEx labelEx63;
        public MILELOR.Food.ControlEx.GroupBoxEx groupBoxEx36;
        public MILELOR.Food.ControlEx.LabelEx labelEx62;
        public MILELOR.Food.ControlEx.LabelEx labelEx64;
    }
}
