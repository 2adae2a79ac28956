namespace MILELOR.Food.Printer
{
    public partial class FrmPosStyleSet : FrmBase
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnClose = new MILELOR.Food.ControlEx.ButtonForImage();
            this.lblTitle = new System.Windows.Forms.Label();
            this.openFileDia = new System.Windows.Forms.OpenFileDialog();
            this.pnlMain = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panel4 = new System.Windows.Forms.Panel();
            this.tabStyle = new System.Windows.Forms.TabControl();
            this.tpagDetailPrint = new System.Windows.Forms.TabPage();
            this.pnlDetailPrint = new System.Windows.Forms.Panel();
            this.grpPrintControl = new System.Windows.Forms.GroupBox();
            this.chkKCOrderPrintRealdrName = new System.Windows.Forms.CheckBox();
            this.grpbottom = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.txtTotalConsumption = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cbxPaymentMethod = new System.Windows.Forms.CheckBox();
            this.cbxTotalConsumption = new System.Windows.Forms.CheckBox();
            this.txtPaymentMethod = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtTotalIntegral = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtWholeDiscount = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cbxTotalIntegral = new System.Windows.Forms.CheckBox();
            this.cbxWholeDis = new System.Windows.Forms.CheckBox();
            this.txtAddIntegral = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtReduceIntegral = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cbxAddIntegral = new System.Windows.Forms.CheckBox();
            this.txtOverMoneyAmt = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cbx6 = new System.Windows.Forms.CheckBox();
            this.cbxOverMoneyAmt = new System.Windows.Forms.CheckBox();
            this.cbx4 = new System.Windows.Forms.CheckBox();
            this.cbx1 = new System.Windows.Forms.CheckBox();
            this.cbx2 = new System.Windows.Forms.CheckBox();
            this.txtReceivable = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtCheckoutPerson = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cbxReceivable = new System.Windows.Forms.CheckBox();
            this.cbxCheckoutPerson = new System.Windows.Forms.CheckBox();
            this.cbxReduceIntegral = new System.Windows.Forms.CheckBox();
            this.txtNetReceipts = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtDiscount = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cbxNetReceipts = new System.Windows.Forms.CheckBox();
            this.cbxDiscount = new System.Windows.Forms.CheckBox();
            this.cbx3 = new System.Windows.Forms.CheckBox();
            this.txtOriginalPrice = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cbxOriginalPrice = new System.Windows.Forms.CheckBox();
            this.txtBalance = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtMinimumConsumption = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cbxMinimumConsumption = new System.Windows.Forms.CheckBox();
            this.cbx5 = new System.Windows.Forms.CheckBox();
            this.txtTeaPositionFee = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cbxTeaPositionFee = new System.Windows.Forms.CheckBox();
            this.cbxBalance = new System.Windows.Forms.CheckBox();
            this.txtServiceCharge = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cbxServiceCharge = new System.Windows.Forms.CheckBox();
            this.cbxPhone = new System.Windows.Forms.CheckBox();
            this.txtNumber = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.txtPhone = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cmbBottom = new System.Windows.Forms.ComboBox();
            this.cbxNumber = new System.Windows.Forms.CheckBox();
            this.cbxMemberCard = new System.Windows.Forms.CheckBox();
            this.cbxGiveChange = new System.Windows.Forms.CheckBox();
            this.txtGiveChange = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtMemberCard = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtMemberAddress = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cbxMemberAddress = new System.Windows.Forms.CheckBox();
            this.grpDetail = new System.Windows.Forms.GroupBox();
            this.chkSomeColNameQty = new System.Windows.Forms.CheckBox();
            this.chkitemNameNoLinefeed = new System.Windows.Forms.CheckBox();
            this.cbxItemcsPrice = new System.Windows.Forms.CheckBox();
            this.txtRealPrice = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cbxRealPrice = new System.Windows.Forms.CheckBox();
            this.txtFoodNumber = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cbxFoodNumber = new System.Windows.Forms.CheckBox();
            this.txtSmallPlan = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cbxSmallPlan = new System.Windows.Forms.CheckBox();
            this.txtMXOriginalPrice = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cbxMXOriginalPrice = new System.Windows.Forms.CheckBox();
            this.txtFoodName = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cbxFoodName = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbxTaste = new System.Windows.Forms.CheckBox();
            this.cmbDetail = new System.Windows.Forms.ComboBox();
            this.comboBox11 = new System.Windows.Forms.ComboBox();
            this.grpTitle = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtOrderMark = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cmbRemark = new System.Windows.Forms.ComboBox();
            this.cbxOrderMark = new System.Windows.Forms.CheckBox();
            this.txtEndTime = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cmbEndTime = new System.Windows.Forms.ComboBox();
            this.cbxEndTime = new System.Windows.Forms.CheckBox();
            this.txtSheet_no = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cmbSheet_no = new System.Windows.Forms.ComboBox();
            this.cbxSheet_no = new System.Windows.Forms.CheckBox();
            this.textBoxEx2 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.textBoxEx1 = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.txtSect = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cmbSect = new System.Windows.Forms.ComboBox();
            this.cbxSect = new System.Windows.Forms.CheckBox();
            this.txtWorkNumber = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtMachineNumber = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtOrderTime = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cmbOrderTime = new System.Windows.Forms.ComboBox();
            this.txtDesk = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtTitleName = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.cmbMachineNumber = new System.Windows.Forms.ComboBox();
            this.cmbTitleName = new System.Windows.Forms.ComboBox();
            this.cmbDesk = new System.Windows.Forms.ComboBox();
            this.cbxDesk = new System.Windows.Forms.CheckBox();
            this.cmbWorkNumber = new System.Windows.Forms.ComboBox();
            this.cbxOrderTime = new System.Windows.Forms.CheckBox();
            this.cbxTitle = new System.Windows.Forms.CheckBox();
            this.cbxWorkNumber = new System.Windows.Forms.CheckBox();
            this.cbxMachineNumber = new System.Windows.Forms.CheckBox();
            this.grpHead = new System.Windows.Forms.GroupBox();
            this.chkItemGroup = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbAmt = new System.Windows.Forms.ComboBox();
            this.cmbQntyAmt = new System.Windows.Forms.ComboBox();
            this.cbxIsUse = new System.Windows.Forms.CheckBox();
            this.cmbSheetType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPrintName = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.txtPrintNo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.upLineCount = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbPaperSize = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tpagTotalPrint = new System.Windows.Forms.TabPage();
            this.tpagReturnPrint = new System.Windows.Forms.TabPage();
            this.tpagUnionPrint = new System.Windows.Forms.TabPage();
            this.tpagTurnPrint = new System.Windows.Forms.TabPage();
            this.tpagChagPrint = new System.Windows.Forms.TabPage();
            this.tpagMsgPrint = new System.Windows.Forms.TabPage();
            this.tpagDeskPrint = new System.Windows.Forms.TabPage();
            this.grpShow = new System.Windows.Forms.GroupBox();
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnDle = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnNew = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnInport = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnSave = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnReset = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.label12 = new System.Windows.Forms.Label();
            this.pnlShow = new System.Windows.Forms.Panel();
            this.pnlLeft = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.butDownload = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butUpload = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.ColPrintID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrintName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrintStyle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrintStyleNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrintContent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrintType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPrintLen = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbxMemberName = new System.Windows.Forms.CheckBox();
            this.txtMemberName = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabStyle.SuspendLayout();
            this.tpagDetailPrint.SuspendLayout();
            this.pnlDetailPrint.SuspendLayout();
            this.grpPrintControl.SuspendLayout();
            this.grpbottom.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.grpDetail.SuspendLayout();
            this.grpTitle.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.grpHead.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upLineCount)).BeginInit();
            this.grpShow.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReset)).BeginInit();
            this.pnlLeft.SuspendLayout();
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butDownload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butUpload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(65, 73,86);
            this.pnlTitle.Controls.Add(this.panelEx1);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.ForeColor = System.Drawing.Color.White;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(1024, 50);
            this.pnlTitle.TabIndex = 5;
            this.pnlTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseDown);
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.btnClose);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEx1.Location = new System.Drawing.Point(980, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(44, 50);
            this.panelEx1.TabIndex = 17;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = global::MILELOR.Food.Printer.Properties.Resources.关闭;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.ButtonText = "";
            this.btnClose.CornerRadius = 8;
            this.btnClose.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnClose.GotColor = System.Drawing.Color.Transparent;
            this.btnClose.Grp = 1;
            this.btnClose.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnClose.Location = new System.Drawing.Point(6, 9);
            this.btnClose.LostColor = System.Drawing.Color.Transparent;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(34, 31);
            this.btnClose.TabIndex = 15;
            this.btnClose.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(157, 30);
            this.lblTitle.TabIndex = 16;
            this.lblTitle.Text = "账单格式设置";
            // 
            // pnlMain
            // 
            this.pnlMain.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlMain.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlMain.Controls.Add(this.panel4);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(303, 50);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(721, 846);
            this.pnlMain.TabIndex = 8;
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.tabStyle);
            this.panel4.Controls.Add(this.grpShow);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(721, 846);
            this.panel4.TabIndex = 7;
            // 
            // tabStyle
            // 
            this.tabStyle.Controls.Add(this.tpagDetailPrint);
            this.tabStyle.Controls.Add(this.tpagTotalPrint);
            this.tabStyle.Controls.Add(this.tpagReturnPrint);
            this.tabStyle.Controls.Add(this.tpagUnionPrint);
            this.tabStyle.Controls.Add(this.tpagTurnPrint);
            this.tabStyle.Controls.Add(this.tpagChagPrint);
            this.tabStyle.Controls.Add(this.tpagMsgPrint);
            this.tabStyle.Controls.Add(this.tpagDeskPrint);
            this.tabStyle.Location = new System.Drawing.Point(5, -21);
            this.tabStyle.Name = "tabStyle";
            this.tabStyle.SelectedIndex = 0;
            this.tabStyle.Size = new System.Drawing.Size(427, 858);
            this.tabStyle.TabIndex = 18;
            // 
            // tpagDetailPrint
            // 
            this.tpagDetailPrint.Controls.Add(this.pnlDetailPrint);
            this.tpagDetailPrint.Location = new System.Drawing.Point(4, 22);
            this.tpagDetailPrint.Name = "tpagDetailPrint";
            this.tpagDetailPrint.Padding = new System.Windows.Forms.Padding(3);
            this.tpagDetailPrint.Size = new System.Drawing.Size(419, 832);
            this.tpagDetailPrint.TabIndex = 0;
            this.tpagDetailPrint.Text = "厨打单";
            this.tpagDetailPrint.UseVisualStyleBackColor = true;
            // 
            // pnlDetailPrint
            // 
            this.pnlDetailPrint.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlDetailPrint.Controls.Add(this.grpPrintControl);
            this.pnlDetailPrint.Controls.Add(this.grpbottom);
            this.pnlDetailPrint.Controls.Add(this.grpDetail);
            this.pnlDetailPrint.Controls.Add(this.grpTitle);
            this.pnlDetailPrint.Controls.Add(this.grpHead);
            this.pnlDetailPrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetailPrint.Location = new System.Drawing.Point(3, 3);
            this.pnlDetailPrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlDetailPrint.Name = "pnlDetailPrint";
            this.pnlDetailPrint.Size = new System.Drawing.Size(413, 826);
            this.pnlDetailPrint.TabIndex = 0;
            // 
            // grpPrintControl
            // 
            this.grpPrintControl.Controls.Add(this.chkKCOrderPrintRealdrName);
            this.grpPrintControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpPrintControl.ForeColor = System.Drawing.Color.Blue;
            this.grpPrintControl.Location = new System.Drawing.Point(0, 709);
            this.grpPrintControl.Name = "grpPrintControl";
            this.grpPrintControl.Size = new System.Drawing.Size(413, 54);
            this.grpPrintControl.TabIndex = 161;
            this.grpPrintControl.TabStop = false;
            this.grpPrintControl.Text = " 打印控制";
            // 
            // chkKCOrderPrintRealdrName
            // 
            this.chkKCOrderPrintRealdrName.AutoSize = true;
            this.chkKCOrderPrintRealdrName.ForeColor = System.Drawing.Color.Black;
            this.chkKCOrderPrintRealdrName.Location = new System.Drawing.Point(29, 24);
            this.chkKCOrderPrintRealdrName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkKCOrderPrintRealdrName.Name = "chkKCOrderPrintRealdrName";
            this.chkKCOrderPrintRealdrName.Size = new System.Drawing.Size(192, 16);
            this.chkKCOrderPrintRealdrName.TabIndex = 8;
            this.chkKCOrderPrintRealdrName.Tag = "date";
            this.chkKCOrderPrintRealdrName.Text = "快餐版扫码点餐打印真实桌台号";
            this.chkKCOrderPrintRealdrName.UseVisualStyleBackColor = true;
            // 
            // grpbottom
            // 
            this.grpbottom.BackColor = System.Drawing.Color.White;
            this.grpbottom.Controls.Add(this.panel3);
            this.grpbottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbottom.ForeColor = System.Drawing.Color.Blue;
            this.grpbottom.Location = new System.Drawing.Point(0, 434);
            this.grpbottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpbottom.Name = "grpbottom";
            this.grpbottom.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpbottom.Size = new System.Drawing.Size(413, 275);
            this.grpbottom.TabIndex = 1;
            this.grpbottom.TabStop = false;
            this.grpbottom.Text = "尾行设置";
            // 
            // panel3
            // 
            this.panel3.AutoScroll = true;
            this.panel3.Controls.Add(this.panel5);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 18);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(407, 253);
            this.panel3.TabIndex = 5;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.cbxMemberName);
            this.panel5.Controls.Add(this.txtMemberName);
            this.panel5.Controls.Add(this.txtTotalConsumption);
            this.panel5.Controls.Add(this.cbxPaymentMethod);
            this.panel5.Controls.Add(this.cbxTotalConsumption);
            this.panel5.Controls.Add(this.txtPaymentMethod);
            this.panel5.Controls.Add(this.txtTotalIntegral);
            this.panel5.Controls.Add(this.txtWholeDiscount);
            this.panel5.Controls.Add(this.cbxTotalIntegral);
            this.panel5.Controls.Add(this.cbxWholeDis);
            this.panel5.Controls.Add(this.txtAddIntegral);
            this.panel5.Controls.Add(this.txtReduceIntegral);
            this.panel5.Controls.Add(this.cbxAddIntegral);
            this.panel5.Controls.Add(this.txtOverMoneyAmt);
            this.panel5.Controls.Add(this.cbx6);
            this.panel5.Controls.Add(this.cbxOverMoneyAmt);
            this.panel5.Controls.Add(this.cbx4);
            this.panel5.Controls.Add(this.cbx1);
            this.panel5.Controls.Add(this.cbx2);
            this.panel5.Controls.Add(this.txtReceivable);
            this.panel5.Controls.Add(this.txtCheckoutPerson);
            this.panel5.Controls.Add(this.cbxReceivable);
            this.panel5.Controls.Add(this.cbxCheckoutPerson);
            this.panel5.Controls.Add(this.cbxReduceIntegral);
            this.panel5.Controls.Add(this.txtNetReceipts);
            this.panel5.Controls.Add(this.txtDiscount);
            this.panel5.Controls.Add(this.cbxNetReceipts);
            this.panel5.Controls.Add(this.cbxDiscount);
            this.panel5.Controls.Add(this.cbx3);
            this.panel5.Controls.Add(this.txtOriginalPrice);
            this.panel5.Controls.Add(this.cbxOriginalPrice);
            this.panel5.Controls.Add(this.txtBalance);
            this.panel5.Controls.Add(this.txtMinimumConsumption);
            this.panel5.Controls.Add(this.cbxMinimumConsumption);
            this.panel5.Controls.Add(this.cbx5);
            this.panel5.Controls.Add(this.txtTeaPositionFee);
            this.panel5.Controls.Add(this.cbxTeaPositionFee);
            this.panel5.Controls.Add(this.cbxBalance);
            this.panel5.Controls.Add(this.txtServiceCharge);
            this.panel5.Controls.Add(this.cbxServiceCharge);
            this.panel5.Controls.Add(this.cbxPhone);
            this.panel5.Controls.Add(this.txtNumber);
            this.panel5.Controls.Add(this.label7);
            this.panel5.Controls.Add(this.txtPhone);
            this.panel5.Controls.Add(this.cmbBottom);
            this.panel5.Controls.Add(this.cbxNumber);
            this.panel5.Controls.Add(this.cbxMemberCard);
            this.panel5.Controls.Add(this.cbxGiveChange);
            this.panel5.Controls.Add(this.txtGiveChange);
            this.panel5.Controls.Add(this.txtMemberCard);
            this.panel5.Controls.Add(this.txtMemberAddress);
            this.panel5.Controls.Add(this.cbxMemberAddress);
            this.panel5.Location = new System.Drawing.Point(3, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(384, 431);
            this.panel5.TabIndex = 8;
            // 
            // txtTotalConsumption
            // 
            this.txtTotalConsumption.EnterToTab = false;
            this.txtTotalConsumption.Location = new System.Drawing.Point(277, 232);
            this.txtTotalConsumption.Name = "txtTotalConsumption";
            this.txtTotalConsumption.Size = new System.Drawing.Size(102, 21);
            this.txtTotalConsumption.TabIndex = 154;
            this.txtTotalConsumption.Tag = "累计消费";
            this.txtTotalConsumption.Text = "累计消费";
            // 
            // cbxPaymentMethod
            // 
            this.cbxPaymentMethod.AutoSize = true;
            this.cbxPaymentMethod.Checked = true;
            this.cbxPaymentMethod.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxPaymentMethod.ForeColor = System.Drawing.Color.Black;
            this.cbxPaymentMethod.Location = new System.Drawing.Point(13, 180);
            this.cbxPaymentMethod.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxPaymentMethod.Name = "cbxPaymentMethod";
            this.cbxPaymentMethod.Size = new System.Drawing.Size(72, 16);
            this.cbxPaymentMethod.TabIndex = 133;
            this.cbxPaymentMethod.Tag = "date";
            this.cbxPaymentMethod.Text = "支付明细";
            this.cbxPaymentMethod.UseVisualStyleBackColor = true;
            // 
            // cbxTotalConsumption
            // 
            this.cbxTotalConsumption.AutoSize = true;
            this.cbxTotalConsumption.Checked = true;
            this.cbxTotalConsumption.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxTotalConsumption.ForeColor = System.Drawing.Color.Black;
            this.cbxTotalConsumption.Location = new System.Drawing.Point(202, 234);
            this.cbxTotalConsumption.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxTotalConsumption.Name = "cbxTotalConsumption";
            this.cbxTotalConsumption.Size = new System.Drawing.Size(72, 16);
            this.cbxTotalConsumption.TabIndex = 153;
            this.cbxTotalConsumption.Tag = "date";
            this.cbxTotalConsumption.Text = "累计消费";
            this.cbxTotalConsumption.UseVisualStyleBackColor = true;
            // 
            // txtPaymentMethod
            // 
            this.txtPaymentMethod.EnterToTab = false;
            this.txtPaymentMethod.Location = new System.Drawing.Point(85, 178);
            this.txtPaymentMethod.Name = "txtPaymentMethod";
            this.txtPaymentMethod.Size = new System.Drawing.Size(100, 21);
            this.txtPaymentMethod.TabIndex = 134;
            this.txtPaymentMethod.Tag = "支付明细";
            this.txtPaymentMethod.Text = "支付明细";
            // 
            // txtTotalIntegral
            // 
            this.txtTotalIntegral.EnterToTab = false;
            this.txtTotalIntegral.Location = new System.Drawing.Point(277, 259);
            this.txtTotalIntegral.Name = "txtTotalIntegral";
            this.txtTotalIntegral.Size = new System.Drawing.Size(102, 21);
            this.txtTotalIntegral.TabIndex = 152;
            this.txtTotalIntegral.Tag = "累计积分";
            this.txtTotalIntegral.Text = "累计积分";
            // 
            // txtWholeDiscount
            // 
            this.txtWholeDiscount.EnterToTab = false;
            this.txtWholeDiscount.Location = new System.Drawing.Point(87, 151);
            this.txtWholeDiscount.Name = "txtWholeDiscount";
            this.txtWholeDiscount.Size = new System.Drawing.Size(98, 21);
            this.txtWholeDiscount.TabIndex = 128;
            this.txtWholeDiscount.Tag = "整单折扣";
            this.txtWholeDiscount.Text = "整单折扣";
            // 
            // cbxTotalIntegral
            // 
            this.cbxTotalIntegral.AutoSize = true;
            this.cbxTotalIntegral.Checked = true;
            this.cbxTotalIntegral.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxTotalIntegral.ForeColor = System.Drawing.Color.Black;
            this.cbxTotalIntegral.Location = new System.Drawing.Point(202, 261);
            this.cbxTotalIntegral.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxTotalIntegral.Name = "cbxTotalIntegral";
            this.cbxTotalIntegral.Size = new System.Drawing.Size(72, 16);
            this.cbxTotalIntegral.TabIndex = 151;
            this.cbxTotalIntegral.Tag = "date";
            this.cbxTotalIntegral.Text = "累计积分";
            this.cbxTotalIntegral.UseVisualStyleBackColor = true;
            // 
            // cbxWholeDis
            // 
            this.cbxWholeDis.AutoSize = true;
            this.cbxWholeDis.Checked = true;
            this.cbxWholeDis.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxWholeDis.ForeColor = System.Drawing.Color.Black;
            this.cbxWholeDis.Location = new System.Drawing.Point(13, 153);
            this.cbxWholeDis.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxWholeDis.Name = "cbxWholeDis";
            this.cbxWholeDis.Size = new System.Drawing.Size(72, 16);
            this.cbxWholeDis.TabIndex = 128;
            this.cbxWholeDis.Tag = "date";
            this.cbxWholeDis.Text = "整单折扣";
            this.cbxWholeDis.UseVisualStyleBackColor = true;
            // 
            // txtAddIntegral
            // 
            this.txtAddIntegral.EnterToTab = false;
            this.txtAddIntegral.Location = new System.Drawing.Point(277, 205);
            this.txtAddIntegral.Name = "txtAddIntegral";
            this.txtAddIntegral.Size = new System.Drawing.Size(102, 21);
            this.txtAddIntegral.TabIndex = 150;
            this.txtAddIntegral.Tag = "增加积分";
            this.txtAddIntegral.Text = "增加积分";
            // 
            // txtReduceIntegral
            // 
            this.txtReduceIntegral.EnterToTab = false;
            this.txtReduceIntegral.Location = new System.Drawing.Point(85, 286);
            this.txtReduceIntegral.Name = "txtReduceIntegral";
            this.txtReduceIntegral.Size = new System.Drawing.Size(100, 21);
            this.txtReduceIntegral.TabIndex = 158;
            this.txtReduceIntegral.Tag = "消费积分";
            this.txtReduceIntegral.Text = "消费积分";
            // 
            // cbxAddIntegral
            // 
            this.cbxAddIntegral.AutoSize = true;
            this.cbxAddIntegral.Checked = true;
            this.cbxAddIntegral.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxAddIntegral.ForeColor = System.Drawing.Color.Black;
            this.cbxAddIntegral.Location = new System.Drawing.Point(202, 207);
            this.cbxAddIntegral.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxAddIntegral.Name = "cbxAddIntegral";
            this.cbxAddIntegral.Size = new System.Drawing.Size(72, 16);
            this.cbxAddIntegral.TabIndex = 149;
            this.cbxAddIntegral.Tag = "date";
            this.cbxAddIntegral.Text = "增加积分";
            this.cbxAddIntegral.UseVisualStyleBackColor = true;
            // 
            // txtOverMoneyAmt
            // 
            this.txtOverMoneyAmt.EnterToTab = false;
            this.txtOverMoneyAmt.Location = new System.Drawing.Point(85, 97);
            this.txtOverMoneyAmt.Name = "txtOverMoneyAmt";
            this.txtOverMoneyAmt.Size = new System.Drawing.Size(100, 21);
            this.txtOverMoneyAmt.TabIndex = 128;
            this.txtOverMoneyAmt.Tag = "超时费";
            this.txtOverMoneyAmt.Text = "超时费";
            // 
            // cbx6
            // 
            this.cbx6.AutoSize = true;
            this.cbx6.Checked = true;
            this.cbx6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx6.ForeColor = System.Drawing.Color.Black;
            this.cbx6.Location = new System.Drawing.Point(199, 394);
            this.cbx6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbx6.Name = "cbx6";
            this.cbx6.Size = new System.Drawing.Size(102, 16);
            this.cbx6.TabIndex = 142;
            this.cbx6.Tag = "date";
            this.cbx6.Text = "小票打印备注6";
            this.cbx6.UseVisualStyleBackColor = true;
            // 
            // cbxOverMoneyAmt
            // 
            this.cbxOverMoneyAmt.AutoSize = true;
            this.cbxOverMoneyAmt.Checked = true;
            this.cbxOverMoneyAmt.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxOverMoneyAmt.ForeColor = System.Drawing.Color.Black;
            this.cbxOverMoneyAmt.Location = new System.Drawing.Point(13, 99);
            this.cbxOverMoneyAmt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxOverMoneyAmt.Name = "cbxOverMoneyAmt";
            this.cbxOverMoneyAmt.Size = new System.Drawing.Size(60, 16);
            this.cbxOverMoneyAmt.TabIndex = 128;
            this.cbxOverMoneyAmt.Tag = "date";
            this.cbxOverMoneyAmt.Text = "超时费";
            this.cbxOverMoneyAmt.UseVisualStyleBackColor = true;
            // 
            // cbx4
            // 
            this.cbx4.AutoSize = true;
            this.cbx4.Checked = true;
            this.cbx4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx4.ForeColor = System.Drawing.Color.Black;
            this.cbx4.Location = new System.Drawing.Point(199, 367);
            this.cbx4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbx4.Name = "cbx4";
            this.cbx4.Size = new System.Drawing.Size(114, 16);
            this.cbx4.TabIndex = 140;
            this.cbx4.Tag = "date";
            this.cbx4.Text = "小票打印尾信息4";
            this.cbx4.UseVisualStyleBackColor = true;
            // 
            // cbx1
            // 
            this.cbx1.AutoSize = true;
            this.cbx1.Checked = true;
            this.cbx1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx1.ForeColor = System.Drawing.Color.Black;
            this.cbx1.Location = new System.Drawing.Point(13, 340);
            this.cbx1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbx1.Name = "cbx1";
            this.cbx1.Size = new System.Drawing.Size(114, 16);
            this.cbx1.TabIndex = 137;
            this.cbx1.Tag = "date";
            this.cbx1.Text = "小票打印尾信息1";
            this.cbx1.UseVisualStyleBackColor = true;
            // 
            // cbx2
            // 
            this.cbx2.AutoSize = true;
            this.cbx2.Checked = true;
            this.cbx2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx2.ForeColor = System.Drawing.Color.Black;
            this.cbx2.Location = new System.Drawing.Point(199, 340);
            this.cbx2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbx2.Name = "cbx2";
            this.cbx2.Size = new System.Drawing.Size(114, 16);
            this.cbx2.TabIndex = 138;
            this.cbx2.Tag = "date";
            this.cbx2.Text = "小票打印尾信息2";
            this.cbx2.UseVisualStyleBackColor = true;
            // 
            // txtReceivable
            // 
            this.txtReceivable.EnterToTab = false;
            this.txtReceivable.Location = new System.Drawing.Point(85, 124);
            this.txtReceivable.Name = "txtReceivable";
            this.txtReceivable.Size = new System.Drawing.Size(100, 21);
            this.txtReceivable.TabIndex = 128;
            this.txtReceivable.Tag = "应收总金额";
            this.txtReceivable.Text = "应收总金额";
            // 
            // txtCheckoutPerson
            // 
            this.txtCheckoutPerson.EnterToTab = false;
            this.txtCheckoutPerson.Location = new System.Drawing.Point(277, 286);
            this.txtCheckoutPerson.Name = "txtCheckoutPerson";
            this.txtCheckoutPerson.Size = new System.Drawing.Size(102, 21);
            this.txtCheckoutPerson.TabIndex = 136;
            this.txtCheckoutPerson.Tag = "结账人";
            this.txtCheckoutPerson.Text = "结账人";
            // 
            // cbxReceivable
            // 
            this.cbxReceivable.AutoSize = true;
            this.cbxReceivable.Checked = true;
            this.cbxReceivable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxReceivable.ForeColor = System.Drawing.Color.Black;
            this.cbxReceivable.Location = new System.Drawing.Point(13, 126);
            this.cbxReceivable.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxReceivable.Name = "cbxReceivable";
            this.cbxReceivable.Size = new System.Drawing.Size(48, 16);
            this.cbxReceivable.TabIndex = 127;
            this.cbxReceivable.Tag = "date";
            this.cbxReceivable.Text = "应收";
            this.cbxReceivable.UseVisualStyleBackColor = true;
            // 
            // cbxCheckoutPerson
            // 
            this.cbxCheckoutPerson.AutoSize = true;
            this.cbxCheckoutPerson.Checked = true;
            this.cbxCheckoutPerson.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxCheckoutPerson.ForeColor = System.Drawing.Color.Black;
            this.cbxCheckoutPerson.Location = new System.Drawing.Point(202, 288);
            this.cbxCheckoutPerson.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxCheckoutPerson.Name = "cbxCheckoutPerson";
            this.cbxCheckoutPerson.Size = new System.Drawing.Size(60, 16);
            this.cbxCheckoutPerson.TabIndex = 135;
            this.cbxCheckoutPerson.Tag = "date";
            this.cbxCheckoutPerson.Text = "结账人";
            this.cbxCheckoutPerson.UseVisualStyleBackColor = true;
            // 
            // cbxReduceIntegral
            // 
            this.cbxReduceIntegral.AutoSize = true;
            this.cbxReduceIntegral.Checked = true;
            this.cbxReduceIntegral.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxReduceIntegral.ForeColor = System.Drawing.Color.Black;
            this.cbxReduceIntegral.Location = new System.Drawing.Point(13, 288);
            this.cbxReduceIntegral.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxReduceIntegral.Name = "cbxReduceIntegral";
            this.cbxReduceIntegral.Size = new System.Drawing.Size(72, 16);
            this.cbxReduceIntegral.TabIndex = 157;
            this.cbxReduceIntegral.Tag = "date";
            this.cbxReduceIntegral.Text = "消费积分";
            this.cbxReduceIntegral.UseVisualStyleBackColor = true;
            // 
            // txtNetReceipts
            // 
            this.txtNetReceipts.EnterToTab = false;
            this.txtNetReceipts.Location = new System.Drawing.Point(277, 178);
            this.txtNetReceipts.Name = "txtNetReceipts";
            this.txtNetReceipts.Size = new System.Drawing.Size(102, 21);
            this.txtNetReceipts.TabIndex = 130;
            this.txtNetReceipts.Tag = "实收总金额";
            this.txtNetReceipts.Text = "实收总金额";
            // 
            // txtDiscount
            // 
            this.txtDiscount.EnterToTab = false;
            this.txtDiscount.Location = new System.Drawing.Point(277, 124);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.Size = new System.Drawing.Size(102, 21);
            this.txtDiscount.TabIndex = 126;
            this.txtDiscount.Tag = "优惠总金额";
            this.txtDiscount.Text = "优惠总金额";
            // 
            // cbxNetReceipts
            // 
            this.cbxNetReceipts.AutoSize = true;
            this.cbxNetReceipts.Checked = true;
            this.cbxNetReceipts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxNetReceipts.ForeColor = System.Drawing.Color.Black;
            this.cbxNetReceipts.Location = new System.Drawing.Point(202, 180);
            this.cbxNetReceipts.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxNetReceipts.Name = "cbxNetReceipts";
            this.cbxNetReceipts.Size = new System.Drawing.Size(48, 16);
            this.cbxNetReceipts.TabIndex = 129;
            this.cbxNetReceipts.Tag = "date";
            this.cbxNetReceipts.Text = "实收";
            this.cbxNetReceipts.UseVisualStyleBackColor = true;
            // 
            // cbxDiscount
            // 
            this.cbxDiscount.AutoSize = true;
            this.cbxDiscount.Checked = true;
            this.cbxDiscount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxDiscount.ForeColor = System.Drawing.Color.Black;
            this.cbxDiscount.Location = new System.Drawing.Point(202, 126);
            this.cbxDiscount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxDiscount.Name = "cbxDiscount";
            this.cbxDiscount.Size = new System.Drawing.Size(48, 16);
            this.cbxDiscount.TabIndex = 125;
            this.cbxDiscount.Tag = "date";
            this.cbxDiscount.Text = "优惠";
            this.cbxDiscount.UseVisualStyleBackColor = true;
            // 
            // cbx3
            // 
            this.cbx3.AutoSize = true;
            this.cbx3.Checked = true;
            this.cbx3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx3.ForeColor = System.Drawing.Color.Black;
            this.cbx3.Location = new System.Drawing.Point(13, 367);
            this.cbx3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbx3.Name = "cbx3";
            this.cbx3.Size = new System.Drawing.Size(114, 16);
            this.cbx3.TabIndex = 139;
            this.cbx3.Tag = "date";
            this.cbx3.Text = "小票打印尾信息3";
            this.cbx3.UseVisualStyleBackColor = true;
            // 
            // txtOriginalPrice
            // 
            this.txtOriginalPrice.EnterToTab = false;
            this.txtOriginalPrice.Location = new System.Drawing.Point(277, 97);
            this.txtOriginalPrice.Name = "txtOriginalPrice";
            this.txtOriginalPrice.Size = new System.Drawing.Size(103, 21);
            this.txtOriginalPrice.TabIndex = 124;
            this.txtOriginalPrice.Tag = "原价总金额";
            this.txtOriginalPrice.Text = "原价总金额";
            // 
            // cbxOriginalPrice
            // 
            this.cbxOriginalPrice.AutoSize = true;
            this.cbxOriginalPrice.Checked = true;
            this.cbxOriginalPrice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxOriginalPrice.ForeColor = System.Drawing.Color.Black;
            this.cbxOriginalPrice.Location = new System.Drawing.Point(202, 99);
            this.cbxOriginalPrice.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxOriginalPrice.Name = "cbxOriginalPrice";
            this.cbxOriginalPrice.Size = new System.Drawing.Size(48, 16);
            this.cbxOriginalPrice.TabIndex = 123;
            this.cbxOriginalPrice.Tag = "date";
            this.cbxOriginalPrice.Text = "原价";
            this.cbxOriginalPrice.UseVisualStyleBackColor = true;
            // 
            // txtBalance
            // 
            this.txtBalance.EnterToTab = false;
            this.txtBalance.Location = new System.Drawing.Point(85, 313);
            this.txtBalance.Name = "txtBalance";
            this.txtBalance.Size = new System.Drawing.Size(100, 21);
            this.txtBalance.TabIndex = 156;
            this.txtBalance.Tag = "余额";
            this.txtBalance.Text = "余额";
            // 
            // txtMinimumConsumption
            // 
            this.txtMinimumConsumption.EnterToTab = false;
            this.txtMinimumConsumption.Location = new System.Drawing.Point(277, 70);
            this.txtMinimumConsumption.Name = "txtMinimumConsumption";
            this.txtMinimumConsumption.Size = new System.Drawing.Size(102, 21);
            this.txtMinimumConsumption.TabIndex = 122;
            this.txtMinimumConsumption.Tag = "最低消费";
            this.txtMinimumConsumption.Text = "最低消费";
            // 
            // cbxMinimumConsumption
            // 
            this.cbxMinimumConsumption.AutoSize = true;
            this.cbxMinimumConsumption.Checked = true;
            this.cbxMinimumConsumption.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxMinimumConsumption.ForeColor = System.Drawing.Color.Black;
            this.cbxMinimumConsumption.Location = new System.Drawing.Point(202, 72);
            this.cbxMinimumConsumption.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxMinimumConsumption.Name = "cbxMinimumConsumption";
            this.cbxMinimumConsumption.Size = new System.Drawing.Size(72, 16);
            this.cbxMinimumConsumption.TabIndex = 121;
            this.cbxMinimumConsumption.Tag = "date";
            this.cbxMinimumConsumption.Text = "最低消费";
            this.cbxMinimumConsumption.UseVisualStyleBackColor = true;
            // 
            // cbx5
            // 
            this.cbx5.AutoSize = true;
            this.cbx5.Checked = true;
            this.cbx5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx5.ForeColor = System.Drawing.Color.Black;
            this.cbx5.Location = new System.Drawing.Point(13, 394);
            this.cbx5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbx5.Name = "cbx5";
            this.cbx5.Size = new System.Drawing.Size(102, 16);
            this.cbx5.TabIndex = 141;
            this.cbx5.Tag = "date";
            this.cbx5.Text = "小票打印备注5";
            this.cbx5.UseVisualStyleBackColor = true;
            // 
            // txtTeaPositionFee
            // 
            this.txtTeaPositionFee.EnterToTab = false;
            this.txtTeaPositionFee.Location = new System.Drawing.Point(85, 70);
            this.txtTeaPositionFee.Name = "txtTeaPositionFee";
            this.txtTeaPositionFee.Size = new System.Drawing.Size(100, 21);
            this.txtTeaPositionFee.TabIndex = 120;
            this.txtTeaPositionFee.Tag = "茶位费";
            this.txtTeaPositionFee.Text = "茶位费";
            // 
            // cbxTeaPositionFee
            // 
            this.cbxTeaPositionFee.AutoSize = true;
            this.cbxTeaPositionFee.Checked = true;
            this.cbxTeaPositionFee.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxTeaPositionFee.ForeColor = System.Drawing.Color.Black;
            this.cbxTeaPositionFee.Location = new System.Drawing.Point(13, 72);
            this.cbxTeaPositionFee.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxTeaPositionFee.Name = "cbxTeaPositionFee";
            this.cbxTeaPositionFee.Size = new System.Drawing.Size(60, 16);
            this.cbxTeaPositionFee.TabIndex = 119;
            this.cbxTeaPositionFee.Tag = "date";
            this.cbxTeaPositionFee.Text = "茶位费";
            this.cbxTeaPositionFee.UseVisualStyleBackColor = true;
            // 
            // cbxBalance
            // 
            this.cbxBalance.AutoSize = true;
            this.cbxBalance.Checked = true;
            this.cbxBalance.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxBalance.ForeColor = System.Drawing.Color.Black;
            this.cbxBalance.Location = new System.Drawing.Point(13, 315);
            this.cbxBalance.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxBalance.Name = "cbxBalance";
            this.cbxBalance.Size = new System.Drawing.Size(48, 16);
            this.cbxBalance.TabIndex = 155;
            this.cbxBalance.Tag = "date";
            this.cbxBalance.Text = "余额";
            this.cbxBalance.UseVisualStyleBackColor = true;
            // 
            // txtServiceCharge
            // 
            this.txtServiceCharge.EnterToTab = false;
            this.txtServiceCharge.Location = new System.Drawing.Point(277, 43);
            this.txtServiceCharge.Name = "txtServiceCharge";
            this.txtServiceCharge.Size = new System.Drawing.Size(102, 21);
            this.txtServiceCharge.TabIndex = 118;
            this.txtServiceCharge.Tag = "服务费";
            this.txtServiceCharge.Text = "服务费";
            // 
            // cbxServiceCharge
            // 
            this.cbxServiceCharge.AutoSize = true;
            this.cbxServiceCharge.Checked = true;
            this.cbxServiceCharge.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxServiceCharge.ForeColor = System.Drawing.Color.Black;
            this.cbxServiceCharge.Location = new System.Drawing.Point(202, 45);
            this.cbxServiceCharge.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxServiceCharge.Name = "cbxServiceCharge";
            this.cbxServiceCharge.Size = new System.Drawing.Size(60, 16);
            this.cbxServiceCharge.TabIndex = 117;
            this.cbxServiceCharge.Tag = "date";
            this.cbxServiceCharge.Text = "服务费";
            this.cbxServiceCharge.UseVisualStyleBackColor = true;
            // 
            // cbxPhone
            // 
            this.cbxPhone.AutoSize = true;
            this.cbxPhone.Checked = true;
            this.cbxPhone.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxPhone.ForeColor = System.Drawing.Color.Black;
            this.cbxPhone.Location = new System.Drawing.Point(202, 315);
            this.cbxPhone.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxPhone.Name = "cbxPhone";
            this.cbxPhone.Size = new System.Drawing.Size(72, 16);
            this.cbxPhone.TabIndex = 143;
            this.cbxPhone.Tag = "date";
            this.cbxPhone.Text = "联系电话";
            this.cbxPhone.UseVisualStyleBackColor = true;
            // 
            // txtNumber
            // 
            this.txtNumber.EnterToTab = false;
            this.txtNumber.Location = new System.Drawing.Point(85, 43);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(100, 21);
            this.txtNumber.TabIndex = 116;
            this.txtNumber.Tag = "客人数";
            this.txtNumber.Text = "客人数";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(11, 12);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(83, 12);
            this.label7.TabIndex = 11;
            this.label7.Text = "尾行字体设置";
            // 
            // txtPhone
            // 
            this.txtPhone.EnterToTab = false;
            this.txtPhone.Location = new System.Drawing.Point(277, 313);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(101, 21);
            this.txtPhone.TabIndex = 144;
            this.txtPhone.Tag = "联系电话";
            this.txtPhone.Text = "联系电话";
            // 
            // cmbBottom
            // 
            this.cmbBottom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBottom.ForeColor = System.Drawing.Color.Black;
            this.cmbBottom.FormattingEnabled = true;
            this.cmbBottom.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbBottom.Location = new System.Drawing.Point(242, 12);
            this.cmbBottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbBottom.Name = "cmbBottom";
            this.cmbBottom.Size = new System.Drawing.Size(140, 20);
            this.cmbBottom.TabIndex = 9;
            // 
            // cbxNumber
            // 
            this.cbxNumber.AutoSize = true;
            this.cbxNumber.Checked = true;
            this.cbxNumber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxNumber.ForeColor = System.Drawing.Color.Black;
            this.cbxNumber.Location = new System.Drawing.Point(13, 45);
            this.cbxNumber.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxNumber.Name = "cbxNumber";
            this.cbxNumber.Size = new System.Drawing.Size(60, 16);
            this.cbxNumber.TabIndex = 7;
            this.cbxNumber.Tag = "date";
            this.cbxNumber.Text = "客人数";
            this.cbxNumber.UseVisualStyleBackColor = true;
            // 
            // cbxMemberCard
            // 
            this.cbxMemberCard.AutoSize = true;
            this.cbxMemberCard.Checked = true;
            this.cbxMemberCard.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxMemberCard.ForeColor = System.Drawing.Color.Black;
            this.cbxMemberCard.Location = new System.Drawing.Point(13, 207);
            this.cbxMemberCard.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxMemberCard.Name = "cbxMemberCard";
            this.cbxMemberCard.Size = new System.Drawing.Size(60, 16);
            this.cbxMemberCard.TabIndex = 145;
            this.cbxMemberCard.Tag = "date";
            this.cbxMemberCard.Text = "会员卡";
            this.cbxMemberCard.UseVisualStyleBackColor = true;
            // 
            // cbxGiveChange
            // 
            this.cbxGiveChange.AutoSize = true;
            this.cbxGiveChange.Checked = true;
            this.cbxGiveChange.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxGiveChange.ForeColor = System.Drawing.Color.Black;
            this.cbxGiveChange.Location = new System.Drawing.Point(202, 153);
            this.cbxGiveChange.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxGiveChange.Name = "cbxGiveChange";
            this.cbxGiveChange.Size = new System.Drawing.Size(48, 16);
            this.cbxGiveChange.TabIndex = 131;
            this.cbxGiveChange.Tag = "date";
            this.cbxGiveChange.Text = "找零";
            this.cbxGiveChange.UseVisualStyleBackColor = true;
            // 
            // txtGiveChange
            // 
            this.txtGiveChange.EnterToTab = false;
            this.txtGiveChange.Location = new System.Drawing.Point(277, 151);
            this.txtGiveChange.Name = "txtGiveChange";
            this.txtGiveChange.Size = new System.Drawing.Size(100, 21);
            this.txtGiveChange.TabIndex = 132;
            this.txtGiveChange.Tag = "找零";
            this.txtGiveChange.Text = "找零";
            // 
            // txtMemberCard
            // 
            this.txtMemberCard.EnterToTab = false;
            this.txtMemberCard.Location = new System.Drawing.Point(85, 205);
            this.txtMemberCard.Name = "txtMemberCard";
            this.txtMemberCard.Size = new System.Drawing.Size(100, 21);
            this.txtMemberCard.TabIndex = 146;
            this.txtMemberCard.Tag = "会员卡号";
            this.txtMemberCard.Text = "会员卡号";
            // 
            // txtMemberAddress
            // 
            this.txtMemberAddress.EnterToTab = false;
            this.txtMemberAddress.Location = new System.Drawing.Point(85, 259);
            this.txtMemberAddress.Name = "txtMemberAddress";
            this.txtMemberAddress.Size = new System.Drawing.Size(100, 21);
            this.txtMemberAddress.TabIndex = 148;
            this.txtMemberAddress.Tag = "会员地址";
            this.txtMemberAddress.Text = "会员地址";
            // 
            // cbxMemberAddress
            // 
            this.cbxMemberAddress.AutoSize = true;
            this.cbxMemberAddress.Checked = true;
            this.cbxMemberAddress.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxMemberAddress.ForeColor = System.Drawing.Color.Black;
            this.cbxMemberAddress.Location = new System.Drawing.Point(13, 261);
            this.cbxMemberAddress.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxMemberAddress.Name = "cbxMemberAddress";
            this.cbxMemberAddress.Size = new System.Drawing.Size(72, 16);
            this.cbxMemberAddress.TabIndex = 147;
            this.cbxMemberAddress.Tag = "date";
            this.cbxMemberAddress.Text = "会员地址";
            this.cbxMemberAddress.UseVisualStyleBackColor = true;
            // 
            // grpDetail
            // 
            this.grpDetail.BackColor = System.Drawing.Color.White;
            this.grpDetail.Controls.Add(this.chkSomeColNameQty);
            this.grpDetail.Controls.Add(this.chkitemNameNoLinefeed);
            this.grpDetail.Controls.Add(this.cbxItemcsPrice);
            this.grpDetail.Controls.Add(this.txtRealPrice);
            this.grpDetail.Controls.Add(this.cbxRealPrice);
            this.grpDetail.Controls.Add(this.txtFoodNumber);
            this.grpDetail.Controls.Add(this.cbxFoodNumber);
            this.grpDetail.Controls.Add(this.txtSmallPlan);
            this.grpDetail.Controls.Add(this.cbxSmallPlan);
            this.grpDetail.Controls.Add(this.txtMXOriginalPrice);
            this.grpDetail.Controls.Add(this.cbxMXOriginalPrice);
            this.grpDetail.Controls.Add(this.txtFoodName);
            this.grpDetail.Controls.Add(this.cbxFoodName);
            this.grpDetail.Controls.Add(this.label6);
            this.grpDetail.Controls.Add(this.cbxTaste);
            this.grpDetail.Controls.Add(this.cmbDetail);
            this.grpDetail.Controls.Add(this.comboBox11);
            this.grpDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpDetail.ForeColor = System.Drawing.Color.Blue;
            this.grpDetail.Location = new System.Drawing.Point(0, 248);
            this.grpDetail.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpDetail.Name = "grpDetail";
            this.grpDetail.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpDetail.Size = new System.Drawing.Size(413, 186);
            this.grpDetail.TabIndex = 1;
            this.grpDetail.TabStop = false;
            this.grpDetail.Text = "明细设置";
            // 
            // chkSomeColNameQty
            // 
            this.chkSomeColNameQty.AutoSize = true;
            this.chkSomeColNameQty.ForeColor = System.Drawing.Color.Black;
            this.chkSomeColNameQty.Location = new System.Drawing.Point(16, 126);
            this.chkSomeColNameQty.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkSomeColNameQty.Name = "chkSomeColNameQty";
            this.chkSomeColNameQty.Size = new System.Drawing.Size(108, 16);
            this.chkSomeColNameQty.TabIndex = 130;
            this.chkSomeColNameQty.Tag = "itemNameNoLinefeed";
            this.chkSomeColNameQty.Text = "品名和数量同列";
            this.chkSomeColNameQty.UseVisualStyleBackColor = true;
            this.chkSomeColNameQty.CheckedChanged += new System.EventHandler(this.chkSomeColNameQty_CheckedChanged);
            // 
            // chkitemNameNoLinefeed
            // 
            this.chkitemNameNoLinefeed.AutoSize = true;
            this.chkitemNameNoLinefeed.ForeColor = System.Drawing.Color.Black;
            this.chkitemNameNoLinefeed.Location = new System.Drawing.Point(16, 124);
            this.chkitemNameNoLinefeed.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkitemNameNoLinefeed.Name = "chkitemNameNoLinefeed";
            this.chkitemNameNoLinefeed.Size = new System.Drawing.Size(108, 16);
            this.chkitemNameNoLinefeed.TabIndex = 129;
            this.chkitemNameNoLinefeed.Tag = "itemNameNoLinefeed";
            this.chkitemNameNoLinefeed.Text = "品名之后不换行";
            this.chkitemNameNoLinefeed.UseVisualStyleBackColor = true;
            this.chkitemNameNoLinefeed.Visible = false;
            // 
            // cbxItemcsPrice
            // 
            this.cbxItemcsPrice.AutoSize = true;
            this.cbxItemcsPrice.Checked = true;
            this.cbxItemcsPrice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxItemcsPrice.ForeColor = System.Drawing.Color.Black;
            this.cbxItemcsPrice.Location = new System.Drawing.Point(206, 124);
            this.cbxItemcsPrice.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxItemcsPrice.Name = "cbxItemcsPrice";
            this.cbxItemcsPrice.Size = new System.Drawing.Size(96, 16);
            this.cbxItemcsPrice.TabIndex = 128;
            this.cbxItemcsPrice.Tag = "ItemcsPrice";
            this.cbxItemcsPrice.Text = "子菜价格小计";
            this.cbxItemcsPrice.UseVisualStyleBackColor = true;
            // 
            // txtRealPrice
            // 
            this.txtRealPrice.EnterToTab = false;
            this.txtRealPrice.Location = new System.Drawing.Point(283, 72);
            this.txtRealPrice.Name = "txtRealPrice";
            this.txtRealPrice.Size = new System.Drawing.Size(103, 21);
            this.txtRealPrice.TabIndex = 127;
            this.txtRealPrice.Tag = "实价";
            this.txtRealPrice.Text = "实价";
            // 
            // cbxRealPrice
            // 
            this.cbxRealPrice.AutoSize = true;
            this.cbxRealPrice.Checked = true;
            this.cbxRealPrice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxRealPrice.ForeColor = System.Drawing.Color.Black;
            this.cbxRealPrice.Location = new System.Drawing.Point(205, 74);
            this.cbxRealPrice.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxRealPrice.Name = "cbxRealPrice";
            this.cbxRealPrice.Size = new System.Drawing.Size(48, 16);
            this.cbxRealPrice.TabIndex = 125;
            this.cbxRealPrice.Tag = "operid";
            this.cbxRealPrice.Text = "实价";
            this.cbxRealPrice.UseVisualStyleBackColor = true;
            // 
            // txtFoodNumber
            // 
            this.txtFoodNumber.EnterToTab = false;
            this.txtFoodNumber.Location = new System.Drawing.Point(283, 46);
            this.txtFoodNumber.Name = "txtFoodNumber";
            this.txtFoodNumber.Size = new System.Drawing.Size(102, 21);
            this.txtFoodNumber.TabIndex = 124;
            this.txtFoodNumber.Tag = "数量";
            this.txtFoodNumber.Text = "数量";
            // 
            // cbxFoodNumber
            // 
            this.cbxFoodNumber.AutoSize = true;
            this.cbxFoodNumber.Checked = true;
            this.cbxFoodNumber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxFoodNumber.ForeColor = System.Drawing.Color.Black;
            this.cbxFoodNumber.Location = new System.Drawing.Point(205, 48);
            this.cbxFoodNumber.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxFoodNumber.Name = "cbxFoodNumber";
            this.cbxFoodNumber.Size = new System.Drawing.Size(48, 16);
            this.cbxFoodNumber.TabIndex = 122;
            this.cbxFoodNumber.Tag = "operid";
            this.cbxFoodNumber.Text = "数量";
            this.cbxFoodNumber.UseVisualStyleBackColor = true;
            // 
            // txtSmallPlan
            // 
            this.txtSmallPlan.EnterToTab = false;
            this.txtSmallPlan.Location = new System.Drawing.Point(88, 99);
            this.txtSmallPlan.Name = "txtSmallPlan";
            this.txtSmallPlan.Size = new System.Drawing.Size(95, 21);
            this.txtSmallPlan.TabIndex = 121;
            this.txtSmallPlan.Tag = "小计";
            this.txtSmallPlan.Text = "小计";
            // 
            // cbxSmallPlan
            // 
            this.cbxSmallPlan.AutoSize = true;
            this.cbxSmallPlan.Checked = true;
            this.cbxSmallPlan.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxSmallPlan.ForeColor = System.Drawing.Color.Black;
            this.cbxSmallPlan.Location = new System.Drawing.Point(16, 101);
            this.cbxSmallPlan.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxSmallPlan.Name = "cbxSmallPlan";
            this.cbxSmallPlan.Size = new System.Drawing.Size(48, 16);
            this.cbxSmallPlan.TabIndex = 119;
            this.cbxSmallPlan.Tag = "operid";
            this.cbxSmallPlan.Text = "小计";
            this.cbxSmallPlan.UseVisualStyleBackColor = true;
            // 
            // txtMXOriginalPrice
            // 
            this.txtMXOriginalPrice.EnterToTab = false;
            this.txtMXOriginalPrice.Location = new System.Drawing.Point(88, 71);
            this.txtMXOriginalPrice.Name = "txtMXOriginalPrice";
            this.txtMXOriginalPrice.Size = new System.Drawing.Size(95, 21);
            this.txtMXOriginalPrice.TabIndex = 118;
            this.txtMXOriginalPrice.Tag = "原价";
            this.txtMXOriginalPrice.Text = "原价";
            // 
            // cbxMXOriginalPrice
            // 
            this.cbxMXOriginalPrice.AutoSize = true;
            this.cbxMXOriginalPrice.Checked = true;
            this.cbxMXOriginalPrice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxMXOriginalPrice.ForeColor = System.Drawing.Color.Black;
            this.cbxMXOriginalPrice.Location = new System.Drawing.Point(16, 73);
            this.cbxMXOriginalPrice.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxMXOriginalPrice.Name = "cbxMXOriginalPrice";
            this.cbxMXOriginalPrice.Size = new System.Drawing.Size(48, 16);
            this.cbxMXOriginalPrice.TabIndex = 116;
            this.cbxMXOriginalPrice.Tag = "operid";
            this.cbxMXOriginalPrice.Text = "原价";
            this.cbxMXOriginalPrice.UseVisualStyleBackColor = true;
            // 
            // txtFoodName
            // 
            this.txtFoodName.EnterToTab = false;
            this.txtFoodName.Location = new System.Drawing.Point(88, 44);
            this.txtFoodName.Name = "txtFoodName";
            this.txtFoodName.Size = new System.Drawing.Size(95, 21);
            this.txtFoodName.TabIndex = 115;
            this.txtFoodName.Tag = "品名";
            this.txtFoodName.Text = "品名";
            // 
            // cbxFoodName
            // 
            this.cbxFoodName.AutoSize = true;
            this.cbxFoodName.Checked = true;
            this.cbxFoodName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxFoodName.ForeColor = System.Drawing.Color.Black;
            this.cbxFoodName.Location = new System.Drawing.Point(16, 46);
            this.cbxFoodName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxFoodName.Name = "cbxFoodName";
            this.cbxFoodName.Size = new System.Drawing.Size(48, 16);
            this.cbxFoodName.TabIndex = 113;
            this.cbxFoodName.Tag = "operid";
            this.cbxFoodName.Text = "品名";
            this.cbxFoodName.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(14, 21);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(83, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "明细字体设置";
            // 
            // cbxTaste
            // 
            this.cbxTaste.AutoSize = true;
            this.cbxTaste.Checked = true;
            this.cbxTaste.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxTaste.ForeColor = System.Drawing.Color.Black;
            this.cbxTaste.Location = new System.Drawing.Point(205, 99);
            this.cbxTaste.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxTaste.Name = "cbxTaste";
            this.cbxTaste.Size = new System.Drawing.Size(108, 16);
            this.cbxTaste.TabIndex = 2;
            this.cbxTaste.Tag = "taste";
            this.cbxTaste.Text = "口味做法和子菜";
            this.cbxTaste.UseVisualStyleBackColor = true;
            // 
            // cmbDetail
            // 
            this.cmbDetail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDetail.ForeColor = System.Drawing.Color.Black;
            this.cmbDetail.FormattingEnabled = true;
            this.cmbDetail.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbDetail.Location = new System.Drawing.Point(245, 18);
            this.cmbDetail.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbDetail.Name = "cmbDetail";
            this.cmbDetail.Size = new System.Drawing.Size(140, 20);
            this.cmbDetail.TabIndex = 3;
            // 
            // comboBox11
            // 
            this.comboBox11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox11.ForeColor = System.Drawing.Color.Black;
            this.comboBox11.FormattingEnabled = true;
            this.comboBox11.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.comboBox11.Location = new System.Drawing.Point(205, 429);
            this.comboBox11.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBox11.Name = "comboBox11";
            this.comboBox11.Size = new System.Drawing.Size(140, 20);
            this.comboBox11.TabIndex = 3;
            // 
            // grpTitle
            // 
            this.grpTitle.BackColor = System.Drawing.Color.White;
            this.grpTitle.Controls.Add(this.panel1);
            this.grpTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpTitle.ForeColor = System.Drawing.Color.Blue;
            this.grpTitle.Location = new System.Drawing.Point(0, 117);
            this.grpTitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpTitle.Name = "grpTitle";
            this.grpTitle.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpTitle.Size = new System.Drawing.Size(413, 131);
            this.grpTitle.TabIndex = 2;
            this.grpTitle.TabStop = false;
            this.grpTitle.Text = "单头设置";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 18);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(407, 109);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtOrderMark);
            this.panel2.Controls.Add(this.cmbRemark);
            this.panel2.Controls.Add(this.cbxOrderMark);
            this.panel2.Controls.Add(this.txtEndTime);
            this.panel2.Controls.Add(this.cmbEndTime);
            this.panel2.Controls.Add(this.cbxEndTime);
            this.panel2.Controls.Add(this.txtSheet_no);
            this.panel2.Controls.Add(this.cmbSheet_no);
            this.panel2.Controls.Add(this.cbxSheet_no);
            this.panel2.Controls.Add(this.textBoxEx2);
            this.panel2.Controls.Add(this.comboBox2);
            this.panel2.Controls.Add(this.checkBox2);
            this.panel2.Controls.Add(this.textBoxEx1);
            this.panel2.Controls.Add(this.comboBox1);
            this.panel2.Controls.Add(this.checkBox1);
            this.panel2.Controls.Add(this.txtSect);
            this.panel2.Controls.Add(this.cmbSect);
            this.panel2.Controls.Add(this.cbxSect);
            this.panel2.Controls.Add(this.txtWorkNumber);
            this.panel2.Controls.Add(this.txtMachineNumber);
            this.panel2.Controls.Add(this.txtOrderTime);
            this.panel2.Controls.Add(this.cmbOrderTime);
            this.panel2.Controls.Add(this.txtDesk);
            this.panel2.Controls.Add(this.txtTitleName);
            this.panel2.Controls.Add(this.cmbMachineNumber);
            this.panel2.Controls.Add(this.cmbTitleName);
            this.panel2.Controls.Add(this.cmbDesk);
            this.panel2.Controls.Add(this.cbxDesk);
            this.panel2.Controls.Add(this.cmbWorkNumber);
            this.panel2.Controls.Add(this.cbxOrderTime);
            this.panel2.Controls.Add(this.cbxTitle);
            this.panel2.Controls.Add(this.cbxWorkNumber);
            this.panel2.Controls.Add(this.cbxMachineNumber);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(387, 370);
            this.panel2.TabIndex = 0;
            // 
            // txtOrderMark
            // 
            this.txtOrderMark.EnterToTab = false;
            this.txtOrderMark.Location = new System.Drawing.Point(121, 297);
            this.txtOrderMark.Name = "txtOrderMark";
            this.txtOrderMark.Size = new System.Drawing.Size(95, 21);
            this.txtOrderMark.TabIndex = 109;
            this.txtOrderMark.Tag = "单注";
            this.txtOrderMark.Text = "单注";
            // 
            // cmbRemark
            // 
            this.cmbRemark.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRemark.ForeColor = System.Drawing.Color.Black;
            this.cmbRemark.FormattingEnabled = true;
            this.cmbRemark.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbRemark.Location = new System.Drawing.Point(242, 297);
            this.cmbRemark.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbRemark.Name = "cmbRemark";
            this.cmbRemark.Size = new System.Drawing.Size(140, 20);
            this.cmbRemark.TabIndex = 108;
            // 
            // cbxOrderMark
            // 
            this.cbxOrderMark.AutoSize = true;
            this.cbxOrderMark.ForeColor = System.Drawing.Color.Black;
            this.cbxOrderMark.Location = new System.Drawing.Point(13, 298);
            this.cbxOrderMark.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxOrderMark.Name = "cbxOrderMark";
            this.cbxOrderMark.Size = new System.Drawing.Size(48, 16);
            this.cbxOrderMark.TabIndex = 107;
            this.cbxOrderMark.Tag = "remark";
            this.cbxOrderMark.Text = "单注";
            this.cbxOrderMark.UseVisualStyleBackColor = true;
            // 
            // txtEndTime
            // 
            this.txtEndTime.EnterToTab = false;
            this.txtEndTime.Location = new System.Drawing.Point(121, 270);
            this.txtEndTime.Name = "txtEndTime";
            this.txtEndTime.Size = new System.Drawing.Size(95, 21);
            this.txtEndTime.TabIndex = 106;
            this.txtEndTime.Tag = "开台时间";
            this.txtEndTime.Text = "结账时间";
            // 
            // cmbEndTime
            // 
            this.cmbEndTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEndTime.ForeColor = System.Drawing.Color.Black;
            this.cmbEndTime.FormattingEnabled = true;
            this.cmbEndTime.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbEndTime.Location = new System.Drawing.Point(242, 270);
            this.cmbEndTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbEndTime.Name = "cmbEndTime";
            this.cmbEndTime.Size = new System.Drawing.Size(140, 20);
            this.cmbEndTime.TabIndex = 105;
            // 
            // cbxEndTime
            // 
            this.cbxEndTime.AutoSize = true;
            this.cbxEndTime.Checked = true;
            this.cbxEndTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxEndTime.ForeColor = System.Drawing.Color.Black;
            this.cbxEndTime.Location = new System.Drawing.Point(13, 271);
            this.cbxEndTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxEndTime.Name = "cbxEndTime";
            this.cbxEndTime.Size = new System.Drawing.Size(72, 16);
            this.cbxEndTime.TabIndex = 104;
            this.cbxEndTime.Tag = "orderDate";
            this.cbxEndTime.Text = "结账时间";
            this.cbxEndTime.UseVisualStyleBackColor = true;
            // 
            // txtSheet_no
            // 
            this.txtSheet_no.EnterToTab = false;
            this.txtSheet_no.Location = new System.Drawing.Point(121, 215);
            this.txtSheet_no.Name = "txtSheet_no";
            this.txtSheet_no.Size = new System.Drawing.Size(95, 21);
            this.txtSheet_no.TabIndex = 103;
            this.txtSheet_no.Tag = "单号";
            this.txtSheet_no.Text = "单号";
            // 
            // cmbSheet_no
            // 
            this.cmbSheet_no.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSheet_no.ForeColor = System.Drawing.Color.Black;
            this.cmbSheet_no.FormattingEnabled = true;
            this.cmbSheet_no.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbSheet_no.Location = new System.Drawing.Point(242, 215);
            this.cmbSheet_no.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbSheet_no.Name = "cmbSheet_no";
            this.cmbSheet_no.Size = new System.Drawing.Size(140, 20);
            this.cmbSheet_no.TabIndex = 102;
            // 
            // cbxSheet_no
            // 
            this.cbxSheet_no.AutoSize = true;
            this.cbxSheet_no.Checked = true;
            this.cbxSheet_no.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxSheet_no.ForeColor = System.Drawing.Color.Black;
            this.cbxSheet_no.Location = new System.Drawing.Point(13, 216);
            this.cbxSheet_no.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxSheet_no.Name = "cbxSheet_no";
            this.cbxSheet_no.Size = new System.Drawing.Size(48, 16);
            this.cbxSheet_no.TabIndex = 101;
            this.cbxSheet_no.Tag = "orderDate";
            this.cbxSheet_no.Text = "单号";
            this.cbxSheet_no.UseVisualStyleBackColor = true;
            // 
            // textBoxEx2
            // 
            this.textBoxEx2.EnterToTab = false;
            this.textBoxEx2.Location = new System.Drawing.Point(121, 70);
            this.textBoxEx2.Name = "textBoxEx2";
            this.textBoxEx2.ReadOnly = true;
            this.textBoxEx2.Size = new System.Drawing.Size(95, 21);
            this.textBoxEx2.TabIndex = 100;
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.ForeColor = System.Drawing.Color.Black;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.comboBox2.Location = new System.Drawing.Point(242, 70);
            this.comboBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(140, 20);
            this.comboBox2.TabIndex = 99;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.ForeColor = System.Drawing.Color.Black;
            this.checkBox2.Location = new System.Drawing.Point(13, 73);
            this.checkBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(102, 16);
            this.checkBox2.TabIndex = 98;
            this.checkBox2.Tag = "brandNum";
            this.checkBox2.Text = "小票打印标题2";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // textBoxEx1
            // 
            this.textBoxEx1.EnterToTab = false;
            this.textBoxEx1.Location = new System.Drawing.Point(121, 41);
            this.textBoxEx1.Name = "textBoxEx1";
            this.textBoxEx1.ReadOnly = true;
            this.textBoxEx1.Size = new System.Drawing.Size(95, 21);
            this.textBoxEx1.TabIndex = 97;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.ForeColor = System.Drawing.Color.Black;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.comboBox1.Location = new System.Drawing.Point(242, 41);
            this.comboBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(140, 20);
            this.comboBox1.TabIndex = 96;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.ForeColor = System.Drawing.Color.Black;
            this.checkBox1.Location = new System.Drawing.Point(13, 44);
            this.checkBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(102, 16);
            this.checkBox1.TabIndex = 95;
            this.checkBox1.Tag = "brandNum";
            this.checkBox1.Text = "小票打印标题1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // txtSect
            // 
            this.txtSect.EnterToTab = false;
            this.txtSect.Location = new System.Drawing.Point(121, 158);
            this.txtSect.Name = "txtSect";
            this.txtSect.Size = new System.Drawing.Size(95, 21);
            this.txtSect.TabIndex = 91;
            this.txtSect.Tag = "市别";
            this.txtSect.Text = "市别";
            // 
            // cmbSect
            // 
            this.cmbSect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSect.ForeColor = System.Drawing.Color.Black;
            this.cmbSect.FormattingEnabled = true;
            this.cmbSect.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbSect.Location = new System.Drawing.Point(242, 158);
            this.cmbSect.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbSect.Name = "cmbSect";
            this.cmbSect.Size = new System.Drawing.Size(140, 20);
            this.cmbSect.TabIndex = 90;
            // 
            // cbxSect
            // 
            this.cbxSect.AutoSize = true;
            this.cbxSect.Checked = true;
            this.cbxSect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxSect.ForeColor = System.Drawing.Color.Black;
            this.cbxSect.Location = new System.Drawing.Point(13, 160);
            this.cbxSect.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxSect.Name = "cbxSect";
            this.cbxSect.Size = new System.Drawing.Size(48, 16);
            this.cbxSect.TabIndex = 89;
            this.cbxSect.Tag = "sectName";
            this.cbxSect.Text = "市别";
            this.cbxSect.UseVisualStyleBackColor = true;
            // 
            // txtWorkNumber
            // 
            this.txtWorkNumber.EnterToTab = false;
            this.txtWorkNumber.Location = new System.Drawing.Point(121, 99);
            this.txtWorkNumber.Name = "txtWorkNumber";
            this.txtWorkNumber.Size = new System.Drawing.Size(95, 21);
            this.txtWorkNumber.TabIndex = 86;
            this.txtWorkNumber.Tag = "工号";
            this.txtWorkNumber.Text = "工号";
            // 
            // txtMachineNumber
            // 
            this.txtMachineNumber.EnterToTab = false;
            this.txtMachineNumber.Location = new System.Drawing.Point(121, 129);
            this.txtMachineNumber.Name = "txtMachineNumber";
            this.txtMachineNumber.Size = new System.Drawing.Size(95, 21);
            this.txtMachineNumber.TabIndex = 87;
            this.txtMachineNumber.Tag = "机号";
            this.txtMachineNumber.Text = "机号";
            // 
            // txtOrderTime
            // 
            this.txtOrderTime.EnterToTab = false;
            this.txtOrderTime.Location = new System.Drawing.Point(121, 243);
            this.txtOrderTime.Name = "txtOrderTime";
            this.txtOrderTime.Size = new System.Drawing.Size(95, 21);
            this.txtOrderTime.TabIndex = 88;
            this.txtOrderTime.Tag = "开台时间";
            this.txtOrderTime.Text = "开台时间";
            // 
            // cmbOrderTime
            // 
            this.cmbOrderTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrderTime.ForeColor = System.Drawing.Color.Black;
            this.cmbOrderTime.FormattingEnabled = true;
            this.cmbOrderTime.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbOrderTime.Location = new System.Drawing.Point(242, 243);
            this.cmbOrderTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbOrderTime.Name = "cmbOrderTime";
            this.cmbOrderTime.Size = new System.Drawing.Size(140, 20);
            this.cmbOrderTime.TabIndex = 85;
            // 
            // txtDesk
            // 
            this.txtDesk.EnterToTab = false;
            this.txtDesk.Location = new System.Drawing.Point(121, 187);
            this.txtDesk.Name = "txtDesk";
            this.txtDesk.Size = new System.Drawing.Size(95, 21);
            this.txtDesk.TabIndex = 84;
            this.txtDesk.Tag = "桌台";
            this.txtDesk.Text = "桌台";
            // 
            // txtTitleName
            // 
            this.txtTitleName.EnterToTab = false;
            this.txtTitleName.Location = new System.Drawing.Point(121, 12);
            this.txtTitleName.Name = "txtTitleName";
            this.txtTitleName.Size = new System.Drawing.Size(95, 21);
            this.txtTitleName.TabIndex = 83;
            this.txtTitleName.Tag = "结账单";
            this.txtTitleName.Text = "结账单";
            // 
            // cmbMachineNumber
            // 
            this.cmbMachineNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMachineNumber.ForeColor = System.Drawing.Color.Black;
            this.cmbMachineNumber.FormattingEnabled = true;
            this.cmbMachineNumber.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbMachineNumber.Location = new System.Drawing.Point(242, 129);
            this.cmbMachineNumber.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbMachineNumber.Name = "cmbMachineNumber";
            this.cmbMachineNumber.Size = new System.Drawing.Size(140, 20);
            this.cmbMachineNumber.TabIndex = 82;
            // 
            // cmbTitleName
            // 
            this.cmbTitleName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTitleName.ForeColor = System.Drawing.Color.Black;
            this.cmbTitleName.FormattingEnabled = true;
            this.cmbTitleName.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbTitleName.Location = new System.Drawing.Point(242, 12);
            this.cmbTitleName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbTitleName.Name = "cmbTitleName";
            this.cmbTitleName.Size = new System.Drawing.Size(140, 20);
            this.cmbTitleName.TabIndex = 78;
            // 
            // cmbDesk
            // 
            this.cmbDesk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDesk.ForeColor = System.Drawing.Color.Black;
            this.cmbDesk.FormattingEnabled = true;
            this.cmbDesk.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbDesk.Location = new System.Drawing.Point(242, 187);
            this.cmbDesk.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbDesk.Name = "cmbDesk";
            this.cmbDesk.Size = new System.Drawing.Size(140, 20);
            this.cmbDesk.TabIndex = 77;
            // 
            // cbxDesk
            // 
            this.cbxDesk.AutoSize = true;
            this.cbxDesk.Checked = true;
            this.cbxDesk.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxDesk.ForeColor = System.Drawing.Color.Black;
            this.cbxDesk.Location = new System.Drawing.Point(13, 189);
            this.cbxDesk.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxDesk.Name = "cbxDesk";
            this.cbxDesk.Size = new System.Drawing.Size(48, 16);
            this.cbxDesk.TabIndex = 75;
            this.cbxDesk.Tag = "brandNum";
            this.cbxDesk.Text = "桌台";
            this.cbxDesk.UseVisualStyleBackColor = true;
            // 
            // cmbWorkNumber
            // 
            this.cmbWorkNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWorkNumber.ForeColor = System.Drawing.Color.Black;
            this.cmbWorkNumber.FormattingEnabled = true;
            this.cmbWorkNumber.Items.AddRange(new object[] {
            "大号字体",
            "中号字体",
            "小号字体"});
            this.cmbWorkNumber.Location = new System.Drawing.Point(242, 99);
            this.cmbWorkNumber.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbWorkNumber.Name = "cmbWorkNumber";
            this.cmbWorkNumber.Size = new System.Drawing.Size(140, 20);
            this.cmbWorkNumber.TabIndex = 81;
            // 
            // cbxOrderTime
            // 
            this.cbxOrderTime.AutoSize = true;
            this.cbxOrderTime.Checked = true;
            this.cbxOrderTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxOrderTime.ForeColor = System.Drawing.Color.Black;
            this.cbxOrderTime.Location = new System.Drawing.Point(13, 244);
            this.cbxOrderTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxOrderTime.Name = "cbxOrderTime";
            this.cbxOrderTime.Size = new System.Drawing.Size(72, 16);
            this.cbxOrderTime.TabIndex = 80;
            this.cbxOrderTime.Tag = "orderDate";
            this.cbxOrderTime.Text = "开台时间";
            this.cbxOrderTime.UseVisualStyleBackColor = true;
            // 
            // cbxTitle
            // 
            this.cbxTitle.AutoSize = true;
            this.cbxTitle.Checked = true;
            this.cbxTitle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxTitle.ForeColor = System.Drawing.Color.Black;
            this.cbxTitle.Location = new System.Drawing.Point(13, 14);
            this.cbxTitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxTitle.Name = "cbxTitle";
            this.cbxTitle.Size = new System.Drawing.Size(72, 16);
            this.cbxTitle.TabIndex = 74;
            this.cbxTitle.Tag = "title";
            this.cbxTitle.Text = "单头名称";
            this.cbxTitle.UseVisualStyleBackColor = true;
            // 
            // cbxWorkNumber
            // 
            this.cbxWorkNumber.AutoSize = true;
            this.cbxWorkNumber.Checked = true;
            this.cbxWorkNumber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxWorkNumber.ForeColor = System.Drawing.Color.Black;
            this.cbxWorkNumber.Location = new System.Drawing.Point(13, 101);
            this.cbxWorkNumber.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxWorkNumber.Name = "cbxWorkNumber";
            this.cbxWorkNumber.Size = new System.Drawing.Size(48, 16);
            this.cbxWorkNumber.TabIndex = 79;
            this.cbxWorkNumber.Tag = "sheetNo";
            this.cbxWorkNumber.Text = "工号";
            this.cbxWorkNumber.UseVisualStyleBackColor = true;
            // 
            // cbxMachineNumber
            // 
            this.cbxMachineNumber.AutoSize = true;
            this.cbxMachineNumber.Checked = true;
            this.cbxMachineNumber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxMachineNumber.ForeColor = System.Drawing.Color.Black;
            this.cbxMachineNumber.Location = new System.Drawing.Point(13, 130);
            this.cbxMachineNumber.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxMachineNumber.Name = "cbxMachineNumber";
            this.cbxMachineNumber.Size = new System.Drawing.Size(48, 16);
            this.cbxMachineNumber.TabIndex = 76;
            this.cbxMachineNumber.Tag = "flowId";
            this.cbxMachineNumber.Text = "机号";
            this.cbxMachineNumber.UseVisualStyleBackColor = true;
            // 
            // grpHead
            // 
            this.grpHead.BackColor = System.Drawing.Color.White;
            this.grpHead.Controls.Add(this.chkItemGroup);
            this.grpHead.Controls.Add(this.label9);
            this.grpHead.Controls.Add(this.label8);
            this.grpHead.Controls.Add(this.cmbAmt);
            this.grpHead.Controls.Add(this.cmbQntyAmt);
            this.grpHead.Controls.Add(this.cbxIsUse);
            this.grpHead.Controls.Add(this.cmbSheetType);
            this.grpHead.Controls.Add(this.label5);
            this.grpHead.Controls.Add(this.txtPrintName);
            this.grpHead.Controls.Add(this.label4);
            this.grpHead.Controls.Add(this.txtPrintNo);
            this.grpHead.Controls.Add(this.label3);
            this.grpHead.Controls.Add(this.upLineCount);
            this.grpHead.Controls.Add(this.label2);
            this.grpHead.Controls.Add(this.cmbPaperSize);
            this.grpHead.Controls.Add(this.label1);
            this.grpHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpHead.ForeColor = System.Drawing.Color.Blue;
            this.grpHead.Location = new System.Drawing.Point(0, 0);
            this.grpHead.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpHead.Name = "grpHead";
            this.grpHead.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpHead.Size = new System.Drawing.Size(413, 117);
            this.grpHead.TabIndex = 1;
            this.grpHead.TabStop = false;
            this.grpHead.Text = "结账格式";
            // 
            // chkItemGroup
            // 
            this.chkItemGroup.AutoSize = true;
            this.chkItemGroup.ForeColor = System.Drawing.Color.Black;
            this.chkItemGroup.Location = new System.Drawing.Point(300, 22);
            this.chkItemGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkItemGroup.Name = "chkItemGroup";
            this.chkItemGroup.Size = new System.Drawing.Size(96, 16);
            this.chkItemGroup.TabIndex = 130;
            this.chkItemGroup.Tag = "ItemcsPrice";
            this.chkItemGroup.Text = "菜品分类打印";
            this.chkItemGroup.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(222, 123);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 20;
            this.label9.Text = "金额小数位";
            this.label9.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(30, 123);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 19;
            this.label8.Text = "数量小数位";
            this.label8.Visible = false;
            // 
            // cmbAmt
            // 
            this.cmbAmt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAmt.ForeColor = System.Drawing.Color.Black;
            this.cmbAmt.FormattingEnabled = true;
            this.cmbAmt.Items.AddRange(new object[] {
            "0位",
            "1位",
            "2位"});
            this.cmbAmt.Location = new System.Drawing.Point(291, 118);
            this.cmbAmt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbAmt.Name = "cmbAmt";
            this.cmbAmt.Size = new System.Drawing.Size(112, 20);
            this.cmbAmt.TabIndex = 18;
            this.cmbAmt.Visible = false;
            // 
            // cmbQntyAmt
            // 
            this.cmbQntyAmt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQntyAmt.ForeColor = System.Drawing.Color.Black;
            this.cmbQntyAmt.FormattingEnabled = true;
            this.cmbQntyAmt.Items.AddRange(new object[] {
            "0位",
            "1位",
            "2位"});
            this.cmbQntyAmt.Location = new System.Drawing.Point(103, 118);
            this.cmbQntyAmt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbQntyAmt.Name = "cmbQntyAmt";
            this.cmbQntyAmt.Size = new System.Drawing.Size(106, 20);
            this.cmbQntyAmt.TabIndex = 17;
            this.cmbQntyAmt.Visible = false;
            // 
            // cbxIsUse
            // 
            this.cbxIsUse.AutoSize = true;
            this.cbxIsUse.Checked = true;
            this.cbxIsUse.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxIsUse.ForeColor = System.Drawing.Color.Black;
            this.cbxIsUse.Location = new System.Drawing.Point(222, 22);
            this.cbxIsUse.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxIsUse.Name = "cbxIsUse";
            this.cbxIsUse.Size = new System.Drawing.Size(72, 16);
            this.cbxIsUse.TabIndex = 14;
            this.cbxIsUse.Tag = "priceAmt";
            this.cbxIsUse.Text = "是否启用";
            this.cbxIsUse.UseVisualStyleBackColor = true;
            // 
            // cmbSheetType
            // 
            this.cmbSheetType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSheetType.FormattingEnabled = true;
            this.cmbSheetType.Items.AddRange(new object[] {
            "结账单",
            "预打账单"});
            this.cmbSheetType.Location = new System.Drawing.Point(291, 53);
            this.cmbSheetType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbSheetType.Name = "cmbSheetType";
            this.cmbSheetType.Size = new System.Drawing.Size(113, 20);
            this.cmbSheetType.TabIndex = 13;
            this.cmbSheetType.SelectedIndexChanged += new System.EventHandler(this.cmbSheetType_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(222, 57);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 12;
            this.label5.Text = "单据类型";
            // 
            // txtPrintName
            // 
            this.txtPrintName.EnterToTab = false;
            this.txtPrintName.Location = new System.Drawing.Point(103, 53);
            this.txtPrintName.Name = "txtPrintName";
            this.txtPrintName.Size = new System.Drawing.Size(107, 21);
            this.txtPrintName.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(29, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "格式名称";
            // 
            // txtPrintNo
            // 
            this.txtPrintNo.Enabled = false;
            this.txtPrintNo.EnterToTab = false;
            this.txtPrintNo.Location = new System.Drawing.Point(103, 20);
            this.txtPrintNo.Name = "txtPrintNo";
            this.txtPrintNo.Size = new System.Drawing.Size(107, 21);
            this.txtPrintNo.TabIndex = 9;
            this.txtPrintNo.Text = "001";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(29, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "格式编号";
            // 
            // upLineCount
            // 
            this.upLineCount.Location = new System.Drawing.Point(291, 86);
            this.upLineCount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.upLineCount.Name = "upLineCount";
            this.upLineCount.ReadOnly = true;
            this.upLineCount.Size = new System.Drawing.Size(112, 21);
            this.upLineCount.TabIndex = 4;
            this.upLineCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(222, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "字符个数";
            // 
            // cmbPaperSize
            // 
            this.cmbPaperSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaperSize.FormattingEnabled = true;
            this.cmbPaperSize.Items.AddRange(new object[] {
            "58mm",
            "76mm",
            "80mm"});
            this.cmbPaperSize.Location = new System.Drawing.Point(103, 86);
            this.cmbPaperSize.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbPaperSize.Name = "cmbPaperSize";
            this.cmbPaperSize.Size = new System.Drawing.Size(106, 20);
            this.cmbPaperSize.TabIndex = 1;
            this.cmbPaperSize.SelectedIndexChanged += new System.EventHandler(this.cmbPaperSize_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(29, 90);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "纸张大小";
            // 
            // tpagTotalPrint
            // 
            this.tpagTotalPrint.Location = new System.Drawing.Point(4, 22);
            this.tpagTotalPrint.Name = "tpagTotalPrint";
            this.tpagTotalPrint.Padding = new System.Windows.Forms.Padding(3);
            this.tpagTotalPrint.Size = new System.Drawing.Size(419, 832);
            this.tpagTotalPrint.TabIndex = 1;
            this.tpagTotalPrint.Text = "总单";
            this.tpagTotalPrint.UseVisualStyleBackColor = true;
            // 
            // tpagReturnPrint
            // 
            this.tpagReturnPrint.Location = new System.Drawing.Point(4, 22);
            this.tpagReturnPrint.Name = "tpagReturnPrint";
            this.tpagReturnPrint.Size = new System.Drawing.Size(419, 832);
            this.tpagReturnPrint.TabIndex = 2;
            this.tpagReturnPrint.Text = "退品单";
            this.tpagReturnPrint.UseVisualStyleBackColor = true;
            // 
            // tpagUnionPrint
            // 
            this.tpagUnionPrint.Location = new System.Drawing.Point(4, 22);
            this.tpagUnionPrint.Name = "tpagUnionPrint";
            this.tpagUnionPrint.Size = new System.Drawing.Size(419, 832);
            this.tpagUnionPrint.TabIndex = 3;
            this.tpagUnionPrint.Text = "并台单";
            this.tpagUnionPrint.UseVisualStyleBackColor = true;
            // 
            // tpagTurnPrint
            // 
            this.tpagTurnPrint.Location = new System.Drawing.Point(4, 22);
            this.tpagTurnPrint.Name = "tpagTurnPrint";
            this.tpagTurnPrint.Size = new System.Drawing.Size(419, 832);
            this.tpagTurnPrint.TabIndex = 4;
            this.tpagTurnPrint.Text = "移菜单";
            this.tpagTurnPrint.UseVisualStyleBackColor = true;
            // 
            // tpagChagPrint
            // 
            this.tpagChagPrint.Location = new System.Drawing.Point(4, 22);
            this.tpagChagPrint.Name = "tpagChagPrint";
            this.tpagChagPrint.Size = new System.Drawing.Size(419, 832);
            this.tpagChagPrint.TabIndex = 5;
            this.tpagChagPrint.Text = "换台单";
            this.tpagChagPrint.UseVisualStyleBackColor = true;
            // 
            // tpagMsgPrint
            // 
            this.tpagMsgPrint.Location = new System.Drawing.Point(4, 22);
            this.tpagMsgPrint.Name = "tpagMsgPrint";
            this.tpagMsgPrint.Size = new System.Drawing.Size(419, 832);
            this.tpagMsgPrint.TabIndex = 6;
            this.tpagMsgPrint.Text = "知会单";
            this.tpagMsgPrint.UseVisualStyleBackColor = true;
            // 
            // tpagDeskPrint
            // 
            this.tpagDeskPrint.Location = new System.Drawing.Point(4, 22);
            this.tpagDeskPrint.Name = "tpagDeskPrint";
            this.tpagDeskPrint.Size = new System.Drawing.Size(419, 832);
            this.tpagDeskPrint.TabIndex = 7;
            this.tpagDeskPrint.Text = "台单";
            this.tpagDeskPrint.UseVisualStyleBackColor = true;
            // 
            // grpShow
            // 
            this.grpShow.Controls.Add(this.panelEx2);
            this.grpShow.Controls.Add(this.label12);
            this.grpShow.Controls.Add(this.pnlShow);
            this.grpShow.Dock = System.Windows.Forms.DockStyle.Right;
            this.grpShow.ForeColor = System.Drawing.Color.Blue;
            this.grpShow.Location = new System.Drawing.Point(439, 0);
            this.grpShow.Name = "grpShow";
            this.grpShow.Size = new System.Drawing.Size(280, 844);
            this.grpShow.TabIndex = 5;
            this.grpShow.TabStop = false;
            this.grpShow.Text = "打印预览";
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.btnDle);
            this.panelEx2.Controls.Add(this.btnNew);
            this.panelEx2.Controls.Add(this.btnInport);
            this.panelEx2.Controls.Add(this.btnSave);
            this.panelEx2.Controls.Add(this.btnReset);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx2.Location = new System.Drawing.Point(3, 689);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(274, 152);
            this.panelEx2.TabIndex = 33;
            // 
            // btnDle
            // 
            this.btnDle.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnDle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDle.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.ButtonStyle2;
            this.btnDle.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnDle.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnDle.ButtonText = "删 除";
            this.btnDle.buttonValue = null;
            this.btnDle.CornerRadius = 8;
            this.btnDle.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDle.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnDle.Grp = 2;
            this.btnDle.Location = new System.Drawing.Point(188, 75);
            this.btnDle.Name = "btnDle";
            this.btnDle.Size = new System.Drawing.Size(80, 50);
            this.btnDle.TabIndex = 2;
            this.btnDle.TabStop = false;
            this.btnDle.Text = "保  存";
            this.btnDle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDle.UseVisualStyleBackColor = true;
            this.btnDle.Click += new System.EventHandler(this.btnDle_Click);
            // 
            // btnNew
            // 
            this.btnNew.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnNew.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNew.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.ButtonStyle1;
            this.btnNew.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnNew.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnNew.ButtonText = "新建";
            this.btnNew.buttonValue = null;
            this.btnNew.CornerRadius = 8;
            this.btnNew.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNew.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnNew.Grp = 2;
            this.btnNew.Location = new System.Drawing.Point(9, 75);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(80, 50);
            this.btnNew.TabIndex = 3;
            this.btnNew.TabStop = false;
            this.btnNew.Text = "重  置";
            this.btnNew.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnInport
            // 
            this.btnInport.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnInport.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnInport.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.ButtonStyle1;
            this.btnInport.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnInport.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnInport.ButtonText = "引用格式";
            this.btnInport.buttonValue = null;
            this.btnInport.CornerRadius = 8;
            this.btnInport.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnInport.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnInport.Grp = 2;
            this.btnInport.Location = new System.Drawing.Point(9, 14);
            this.btnInport.Name = "btnInport";
            this.btnInport.Size = new System.Drawing.Size(121, 50);
            this.btnInport.TabIndex = 2;
            this.btnInport.TabStop = false;
            this.btnInport.Text = "重  置";
            this.btnInport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnInport.UseVisualStyleBackColor = true;
            this.btnInport.Click += new System.EventHandler(this.btnInport_Click);
            // 
            // btnSave
            // 
            this.btnSave.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnSave.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSave.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.ButtonStyle2;
            this.btnSave.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnSave.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnSave.ButtonText = "保 存";
            this.btnSave.buttonValue = null;
            this.btnSave.CornerRadius = 8;
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSave.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnSave.Grp = 2;
            this.btnSave.Location = new System.Drawing.Point(98, 75);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 50);
            this.btnSave.TabIndex = 1;
            this.btnSave.TabStop = false;
            this.btnSave.Text = "保  存";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnReset
            // 
            this.btnReset.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnReset.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnReset.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.ButtonStyle1;
            this.btnReset.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnReset.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnReset.ButtonText = "重置格式";
            this.btnReset.buttonValue = null;
            this.btnReset.CornerRadius = 8;
            this.btnReset.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnReset.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnReset.Grp = 2;
            this.btnReset.Location = new System.Drawing.Point(147, 14);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(121, 50);
            this.btnReset.TabIndex = 0;
            this.btnReset.TabStop = false;
            this.btnReset.Text = "重  置";
            this.btnReset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label12.ForeColor = System.Drawing.Color.Blue;
            this.label12.Location = new System.Drawing.Point(6, 654);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(275, 34);
            this.label12.TabIndex = 32;
            this.label12.Text = "说明：打印预览字体大小为驱动打印模式字体大\r\n小，其它模式打印字体大小,以实际打印大小为准！";
            // 
            // pnlShow
            // 
            this.pnlShow.AutoScroll = true;
            this.pnlShow.BackColor = System.Drawing.Color.White;
            this.pnlShow.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlShow.ForeColor = System.Drawing.Color.Black;
            this.pnlShow.Location = new System.Drawing.Point(3, 17);
            this.pnlShow.Margin = new System.Windows.Forms.Padding(3, 14, 3, 4);
            this.pnlShow.Name = "pnlShow";
            this.pnlShow.Size = new System.Drawing.Size(274, 633);
            this.pnlShow.TabIndex = 0;
            this.pnlShow.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlShow_Paint);
            // 
            // pnlLeft
            // 
            this.pnlLeft.BorderColor = System.Drawing.Color.FromArgb(208, 217, 208);
            this.pnlLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLeft.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlLeft.Controls.Add(this.panelEx3);
            this.pnlLeft.Controls.Add(this.dgvList);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 50);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(303, 846);
            this.pnlLeft.TabIndex = 7;
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.butDownload);
            this.panelEx3.Controls.Add(this.butUpload);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx3.Location = new System.Drawing.Point(0, 753);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(301, 91);
            this.panelEx3.TabIndex = 3;
            // 
            // butDownload
            // 
            this.butDownload.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.butDownload.BorderType = System.Windows.Forms.DockStyle.None;
            this.butDownload.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.ButtonStyle2;
            this.butDownload.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.butDownload.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.butDownload.ButtonText = "下载小票格式";
            this.butDownload.buttonValue = null;
            this.butDownload.CornerRadius = 8;
            this.butDownload.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.butDownload.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.butDownload.Grp = 2;
            this.butDownload.Location = new System.Drawing.Point(159, 3);
            this.butDownload.Name = "butDownload";
            this.butDownload.Size = new System.Drawing.Size(125, 50);
            this.butDownload.TabIndex = 39;
            this.butDownload.TabStop = false;
            this.butDownload.Text = "取  消";
            this.butDownload.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butDownload.UseVisualStyleBackColor = true;
            this.butDownload.Click += new System.EventHandler(this.butDownload_Click);
            // 
            // butUpload
            // 
            this.butUpload.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.butUpload.BorderType = System.Windows.Forms.DockStyle.None;
            this.butUpload.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.ButtonStyle2;
            this.butUpload.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.butUpload.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.butUpload.ButtonText = "上传小票格式";
            this.butUpload.buttonValue = null;
            this.butUpload.CornerRadius = 8;
            this.butUpload.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.butUpload.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.butUpload.Grp = 2;
            this.butUpload.Location = new System.Drawing.Point(16, 3);
            this.butUpload.Name = "butUpload";
            this.butUpload.Size = new System.Drawing.Size(125, 50);
            this.butUpload.TabIndex = 38;
            this.butUpload.TabStop = false;
            this.butUpload.Text = "保  存";
            this.butUpload.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butUpload.UseVisualStyleBackColor = true;
            this.butUpload.Click += new System.EventHandler(this.butUpload_Click);
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AllowUserToOrderColumns = true;
            this.dgvList.AllowUserToResizeRows = false;
            this.dgvList.BackgroundColor = System.Drawing.Color.White;
            this.dgvList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(42, 58, 86);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(251, 235, 226);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvList.ColumnHeadersHeight = 40;
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColPrintID,
            this.ColPrintName,
            this.ColPrintStyle,
            this.ColPrintStyleNo,
            this.ColPrintContent,
            this.ColPrintType,
            this.ColPrintLen,
            this.ColStatus});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(63, 63, 63);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvList.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvList.EnableHeadersVisualStyles = false;
            this.dgvList.Location = new System.Drawing.Point(0, 0);
            this.dgvList.MultiSelect = false;
            this.dgvList.Name = "dgvList";
            this.dgvList.ReadOnly = true;
            this.dgvList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(208, 217, 208);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowHeadersWidth = 40;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            this.dgvList.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvList.RowTemplate.Height = 30;
            this.dgvList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.Size = new System.Drawing.Size(301, 844);
            this.dgvList.TabIndex = 1;
            this.dgvList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellClick);
            // 
            // ColPrintID
            // 
            this.ColPrintID.DataPropertyName = "print_no";
            this.ColPrintID.HeaderText = "编号";
            this.ColPrintID.Name = "ColPrintID";
            this.ColPrintID.ReadOnly = true;
            this.ColPrintID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColPrintID.Width = 60;
            // 
            // ColPrintName
            // 
            this.ColPrintName.DataPropertyName = "print_name";
            this.ColPrintName.HeaderText = "格式名称";
            this.ColPrintName.Name = "ColPrintName";
            this.ColPrintName.ReadOnly = true;
            this.ColPrintName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColPrintName.Width = 130;
            // 
            // ColPrintStyle
            // 
            this.ColPrintStyle.DataPropertyName = "print_style";
            this.ColPrintStyle.HeaderText = "单据类型";
            this.ColPrintStyle.Name = "ColPrintStyle";
            this.ColPrintStyle.ReadOnly = true;
            this.ColPrintStyle.Width = 110;
            // 
            // ColPrintStyleNo
            // 
            this.ColPrintStyleNo.HeaderText = "单据类型编号";
            this.ColPrintStyleNo.Name = "ColPrintStyleNo";
            this.ColPrintStyleNo.ReadOnly = true;
            this.ColPrintStyleNo.Visible = false;
            // 
            // ColPrintContent
            // 
            this.ColPrintContent.HeaderText = "格式内容";
            this.ColPrintContent.Name = "ColPrintContent";
            this.ColPrintContent.ReadOnly = true;
            this.ColPrintContent.Visible = false;
            // 
            // ColPrintType
            // 
            this.ColPrintType.HeaderText = "纸张大小";
            this.ColPrintType.Name = "ColPrintType";
            this.ColPrintType.ReadOnly = true;
            this.ColPrintType.Visible = false;
            // 
            // ColPrintLen
            // 
            this.ColPrintLen.HeaderText = "字符个数";
            this.ColPrintLen.Name = "ColPrintLen";
            this.ColPrintLen.ReadOnly = true;
            this.ColPrintLen.Visible = false;
            // 
            // ColStatus
            // 
            this.ColStatus.HeaderText = "状态";
            this.ColStatus.Name = "ColStatus";
            this.ColStatus.ReadOnly = true;
            this.ColStatus.Visible = false;
            // 
            // cbxMemberName
            // 
            this.cbxMemberName.AutoSize = true;
            this.cbxMemberName.ForeColor = System.Drawing.Color.Black;
            this.cbxMemberName.Location = new System.Drawing.Point(13, 234);
            this.cbxMemberName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxMemberName.Name = "cbxMemberName";
            this.cbxMemberName.Size = new System.Drawing.Size(72, 16);
            this.cbxMemberName.TabIndex = 159;
            this.cbxMemberName.Tag = "date";
            this.cbxMemberName.Text = "会员名称";
            this.cbxMemberName.UseVisualStyleBackColor = true;
            // 
            // txtMemberName
            // 
            this.txtMemberName.EnterToTab = false;
            this.txtMemberName.Location = new System.Drawing.Point(85, 232);
            this.txtMemberName.Name = "txtMemberName";
            this.txtMemberName.Size = new System.Drawing.Size(100, 21);
            this.txtMemberName.TabIndex = 160;
            this.txtMemberName.Tag = "会员名称";
            this.txtMemberName.Text = "会员名称";
            // 
            // FrmPosStyleSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1024, 896);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlTitle);
            this.Name = "FrmPosStyleSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "账单格式设置";
            this.Load += new System.EventHandler(this.FrmPosStyleSet_Load);
            this.SizeChanged += new System.EventHandler(this.FrmPosStyleSet_SizeChanged);
            this.pnlTitle.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tabStyle.ResumeLayout(false);
            this.tpagDetailPrint.ResumeLayout(false);
            this.pnlDetailPrint.ResumeLayout(false);
            this.grpPrintControl.ResumeLayout(false);
            this.grpPrintControl.PerformLayout();
            this.grpbottom.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.grpDetail.ResumeLayout(false);
            this.grpDetail.PerformLayout();
            this.grpTitle.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.grpHead.ResumeLayout(false);
            this.grpHead.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upLineCount)).EndInit();
            this.grpShow.ResumeLayout(false);
            this.grpShow.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReset)).EndInit();
            this.pnlLeft.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.butDownload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butUpload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
