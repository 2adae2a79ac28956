// Designer half of FrmProjectSet, written for this build from the form's own code: the controls its
// fields and handlers name, laid out after FrmPrintProject (the twin screen for the same job).
namespace MILELOR.Food.Printer
{
    partial class FrmProjectSet
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnClose = new MILELOR.Food.ControlEx.ButtonForImage();
            this.label11 = new System.Windows.Forms.Label();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnAddPrintStyle = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnBillOfAccounts = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnHandover = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTop = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.dgvCBList = new System.Windows.Forms.DataGridView();
            this.colSort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCls = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlLeft = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cbxTotalPrint = new System.Windows.Forms.CheckBox();
            this.pnlTotal = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cmbTotalStyle = new System.Windows.Forms.ComboBox();
            this.btnTotalStyle = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTotalStyle = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cbxDetailPrint = new System.Windows.Forms.CheckBox();
            this.pnlDetail = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cmbDetailStyle = new System.Windows.Forms.ComboBox();
            this.btnDetailStyle = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlDetailStyle = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cbxMsgPrint = new System.Windows.Forms.CheckBox();
            this.pnlMsg = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cmbMsgStyle = new System.Windows.Forms.ComboBox();
            this.btnMsgStyle = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlMsgStyle = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cbxReminderPrint = new System.Windows.Forms.CheckBox();
            this.pnlReminder = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cmbReminderStyle = new System.Windows.Forms.ComboBox();
            this.btnReminderStyle = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlReminderStyle = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cbxReturnPrint = new System.Windows.Forms.CheckBox();
            this.pnlReturn = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cmbReturnStyle = new System.Windows.Forms.ComboBox();
            this.btnReturnStyle = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlReturnStyle = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cbxUpCallPrint = new System.Windows.Forms.CheckBox();
            this.pnlUpCall = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cmbUpCallStyle = new System.Windows.Forms.ComboBox();
            this.btnUpCallStyle = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlUpCallStyle = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cbxChagPrint = new System.Windows.Forms.CheckBox();
            this.pnlChag = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cmbChagStyle = new System.Windows.Forms.ComboBox();
            this.btnChagStyle = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlChagStyle = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cbxCallUpPrint = new System.Windows.Forms.CheckBox();
            this.pnlCallUp = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cmbCallUpStyle = new System.Windows.Forms.ComboBox();
            this.btnCallUpStyle = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlCallUpStyle = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cbxDishPrint = new System.Windows.Forms.CheckBox();
            this.pnlDish = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cmbDishStyle = new System.Windows.Forms.ComboBox();
            this.btnDishStyle = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlDishStyle = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cbxPrepareMealPrint = new System.Windows.Forms.CheckBox();
            this.pnlPrepareMeal = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cmbPrepareMealStyle = new System.Windows.Forms.ComboBox();
            this.btnPrepareMealStyle = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlPrepareMealStyle = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cbxtranitemPrint = new System.Windows.Forms.CheckBox();
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cmbTranItemStyle = new System.Windows.Forms.ComboBox();
            this.btnTranItemStyle = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTranItem = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlCBStyleLeft = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlCBStyle = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblSheetType = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pnlSheetType = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlTagLeft = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblPrintStyle = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pnlPrintStyle = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblPrintSet = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pnlPrintSet = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlTagRight = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlRightTitle = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlCB = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblCbno = new System.Windows.Forms.Label();
            this.txtCbno = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtType = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbPrintRule = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbPrintCount = new System.Windows.Forms.ComboBox();
            this.lblLineCount = new System.Windows.Forms.Label();
            this.upLineCount = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.btnMoreDesk = new MILELOR.Food.ControlEx.BtnOnOff();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbPortType = new System.Windows.Forms.ComboBox();
            this.lblPrintModel = new System.Windows.Forms.Label();
            this.cmbPrintModel = new System.Windows.Forms.ComboBox();
            this.lblNames = new System.Windows.Forms.Label();
            this.cmbNames = new System.Windows.Forms.ComboBox();
            this.lblDataBits = new System.Windows.Forms.Label();
            this.cmbDataBits = new System.Windows.Forms.ComboBox();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.cmbBaudRate = new System.Windows.Forms.ComboBox();
            this.lblStopBits = new System.Windows.Forms.Label();
            this.cmbStopBits = new System.Windows.Forms.ComboBox();
            this.pnlCom = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.txtCutPaper = new System.Windows.Forms.TextBox();
            this.pnlLine = new System.Windows.Forms.Panel();
            this.lblNames_bak = new System.Windows.Forms.Label();
            this.cmbNames_bak = new System.Windows.Forms.ComboBox();
            this.lblPrintModel_bak = new System.Windows.Forms.Label();
            this.cmbPrintModel_bak = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCutPaper_bak = new System.Windows.Forms.TextBox();
            this.pnlLine_bak = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAddCmd = new System.Windows.Forms.TextBox();
            this.panelLineadd = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pnlPrint = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.btnPrintTest = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnSave = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnCancle = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlRightButtom = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlRight = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlMain = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx1.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddPrintStyle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBillOfAccounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnHandover)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCBList)).BeginInit();
            this.pnlLeft.SuspendLayout();
            this.pnlTotal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnTotalStyle)).BeginInit();
            this.pnlTotalStyle.SuspendLayout();
            this.pnlDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDetailStyle)).BeginInit();
            this.pnlDetailStyle.SuspendLayout();
            this.pnlMsg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMsgStyle)).BeginInit();
            this.pnlMsgStyle.SuspendLayout();
            this.pnlReminder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnReminderStyle)).BeginInit();
            this.pnlReminderStyle.SuspendLayout();
            this.pnlReturn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnReturnStyle)).BeginInit();
            this.pnlReturnStyle.SuspendLayout();
            this.pnlUpCall.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpCallStyle)).BeginInit();
            this.pnlUpCallStyle.SuspendLayout();
            this.pnlChag.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnChagStyle)).BeginInit();
            this.pnlChagStyle.SuspendLayout();
            this.pnlCallUp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCallUpStyle)).BeginInit();
            this.pnlCallUpStyle.SuspendLayout();
            this.pnlDish.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDishStyle)).BeginInit();
            this.pnlDishStyle.SuspendLayout();
            this.pnlPrepareMeal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrepareMealStyle)).BeginInit();
            this.pnlPrepareMealStyle.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnTranItemStyle)).BeginInit();
            this.pnlTranItem.SuspendLayout();
            this.pnlCBStyleLeft.SuspendLayout();
            this.pnlCBStyle.SuspendLayout();
            this.pnlSheetType.SuspendLayout();
            this.pnlTagLeft.SuspendLayout();
            this.pnlPrintStyle.SuspendLayout();
            this.pnlPrintSet.SuspendLayout();
            this.pnlTagRight.SuspendLayout();
            this.pnlRightTitle.SuspendLayout();
            this.pnlCB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upLineCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMoreDesk)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.pnlCom.SuspendLayout();
            this.pnlLine.SuspendLayout();
            this.pnlLine_bak.SuspendLayout();
            this.panelLineadd.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pnlPrint.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintTest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancle)).BeginInit();
            this.pnlRightButtom.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.btnClose);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEx1.Location = new System.Drawing.Point(956, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(44, 50);
            this.panelEx1.TabIndex = 1;
            this.panelEx1.BackColor = System.Drawing.Color.Transparent;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = global::MILELOR.Food.Printer.Properties.Resources.关闭;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.ButtonText = "";
            this.btnClose.CornerRadius = 8;
            this.btnClose.FontColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClose.GotColor = System.Drawing.Color.Transparent;
            this.btnClose.Grp = ((ushort)(1));
            this.btnClose.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnClose.Location = new System.Drawing.Point(6, 9);
            this.btnClose.LostColor = System.Drawing.Color.Transparent;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(34, 31);
            this.btnClose.TabIndex = 2;
            this.btnClose.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(12, 9);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(132, 30);
            this.label11.TabIndex = 3;
            this.label11.Text = "厨部设置";
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            this.pnlTitle.Controls.Add(this.panelEx1);
            this.pnlTitle.Controls.Add(this.label11);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(1000, 50);
            this.pnlTitle.TabIndex = 4;
            this.pnlTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseDown);
            // 
            // labelEx1
            // 
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Location = new System.Drawing.Point(12, 20);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(80, 23);
            this.labelEx1.TabIndex = 5;
            this.labelEx1.Text = "厨部列表";
            // 
            // btnAddPrintStyle
            // 
            this.btnAddPrintStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnAddPrintStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAddPrintStyle.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Highlighted;
            this.btnAddPrintStyle.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnAddPrintStyle.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnAddPrintStyle.ButtonText = "新增样式";
            this.btnAddPrintStyle.buttonValue = null;
            this.btnAddPrintStyle.CornerRadius = 8;
            this.btnAddPrintStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnAddPrintStyle.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnAddPrintStyle.Grp = ((ushort)(2));
            this.btnAddPrintStyle.Location = new System.Drawing.Point(560, 8);
            this.btnAddPrintStyle.Name = "btnAddPrintStyle";
            this.btnAddPrintStyle.Size = new System.Drawing.Size(130, 50);
            this.btnAddPrintStyle.TabIndex = 6;
            this.btnAddPrintStyle.TabStop = false;
            this.btnAddPrintStyle.Text = "新增样式";
            this.btnAddPrintStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddPrintStyle.UseVisualStyleBackColor = true;
            this.btnAddPrintStyle.Click += new System.EventHandler(this.btnAddPrintStyle_Click);
            // 
            // btnBillOfAccounts
            // 
            this.btnBillOfAccounts.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnBillOfAccounts.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBillOfAccounts.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Highlighted;
            this.btnBillOfAccounts.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnBillOfAccounts.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnBillOfAccounts.ButtonText = "结账单设置";
            this.btnBillOfAccounts.buttonValue = null;
            this.btnBillOfAccounts.CornerRadius = 8;
            this.btnBillOfAccounts.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnBillOfAccounts.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnBillOfAccounts.Grp = ((ushort)(2));
            this.btnBillOfAccounts.Location = new System.Drawing.Point(706, 8);
            this.btnBillOfAccounts.Name = "btnBillOfAccounts";
            this.btnBillOfAccounts.Size = new System.Drawing.Size(130, 50);
            this.btnBillOfAccounts.TabIndex = 7;
            this.btnBillOfAccounts.TabStop = false;
            this.btnBillOfAccounts.Text = "结账单设置";
            this.btnBillOfAccounts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBillOfAccounts.UseVisualStyleBackColor = true;
            this.btnBillOfAccounts.Click += new System.EventHandler(this.btnBillOfAccounts_Click);
            // 
            // btnHandover
            // 
            this.btnHandover.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnHandover.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnHandover.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Highlighted;
            this.btnHandover.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnHandover.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnHandover.ButtonText = "交班单设置";
            this.btnHandover.buttonValue = null;
            this.btnHandover.CornerRadius = 8;
            this.btnHandover.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnHandover.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnHandover.Grp = ((ushort)(2));
            this.btnHandover.Location = new System.Drawing.Point(852, 8);
            this.btnHandover.Name = "btnHandover";
            this.btnHandover.Size = new System.Drawing.Size(130, 50);
            this.btnHandover.TabIndex = 8;
            this.btnHandover.TabStop = false;
            this.btnHandover.Text = "交班单设置";
            this.btnHandover.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnHandover.UseVisualStyleBackColor = true;
            this.btnHandover.Click += new System.EventHandler(this.btnHandover_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTop.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTop.Controls.Add(this.labelEx1);
            this.pnlTop.Controls.Add(this.btnAddPrintStyle);
            this.pnlTop.Controls.Add(this.btnBillOfAccounts);
            this.pnlTop.Controls.Add(this.btnHandover);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(998, 66);
            this.pnlTop.TabIndex = 9;
            this.pnlTop.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTop_Paint);
            // 
            // dgvCBList
            // 
            this.dgvCBList.AllowUserToAddRows = false;
            this.dgvCBList.AllowUserToDeleteRows = false;
            this.dgvCBList.AllowUserToResizeRows = false;
            this.dgvCBList.BackgroundColor = System.Drawing.Color.White;
            this.dgvCBList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvCBList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvCBList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(58)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(235)))), ((int)(((byte)(226)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCBList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCBList.ColumnHeadersHeight = 40;
            this.dgvCBList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.colSort,
                        this.colCode,
                        this.colName,
                        this.colCls,
                        this.colType});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(63)))), ((int)(((byte)(63)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCBList.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCBList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCBList.EnableHeadersVisualStyles = false;
            this.dgvCBList.Location = new System.Drawing.Point(0, 0);
            this.dgvCBList.MultiSelect = false;
            this.dgvCBList.Name = "dgvCBList";
            this.dgvCBList.ReadOnly = true;
            this.dgvCBList.RowHeadersVisible = false;
            this.dgvCBList.RowTemplate.Height = 30;
            this.dgvCBList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvCBList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCBList.Size = new System.Drawing.Size(332, 561);
            this.dgvCBList.TabIndex = 10;
            this.dgvCBList.SelectionChanged += new System.EventHandler(this.dgvCBList_SelectionChanged);
            // 
            // colSort
            // 
            this.colSort.HeaderText = "序";
            this.colSort.Name = "colSort";
            this.colSort.ReadOnly = true;
            this.colSort.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSort.Width = 40;
            // 
            // colCode
            // 
            this.colCode.HeaderText = "厨部编号";
            this.colCode.Name = "colCode";
            this.colCode.ReadOnly = true;
            this.colCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCode.Width = 80;
            // 
            // colName
            // 
            this.colName.HeaderText = "厨部名称";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colName.Width = 130;
            // 
            // colCls
            // 
            this.colCls.HeaderText = "厨部分类";
            this.colCls.Name = "colCls";
            this.colCls.ReadOnly = true;
            this.colCls.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCls.Width = 80;
            // 
            // colType
            // 
            this.colType.HeaderText = "cb_type";
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            this.colType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colType.Visible = false;
            this.colType.Width = 60;
            // 
            // pnlLeft
            // 
            this.pnlLeft.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLeft.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeft.Controls.Add(this.dgvCBList);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 66);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(334, 563);
            this.pnlLeft.TabIndex = 11;
            // 
            // cbxTotalPrint
            // 
            this.cbxTotalPrint.AutoSize = true;
            this.cbxTotalPrint.ForeColor = System.Drawing.Color.Black;
            this.cbxTotalPrint.Location = new System.Drawing.Point(10, 12);
            this.cbxTotalPrint.Name = "cbxTotalPrint";
            this.cbxTotalPrint.Size = new System.Drawing.Size(84, 16);
            this.cbxTotalPrint.TabIndex = 12;
            this.cbxTotalPrint.Tag = ((int)MILELOR.Food.Model.PrintType.Bill).ToString();
            this.cbxTotalPrint.Text = "总单";
            this.cbxTotalPrint.UseVisualStyleBackColor = true;
            this.cbxTotalPrint.CheckedChanged += new System.EventHandler(this.cbxTotalPrint_CheckedChanged);
            // 
            // pnlTotal
            // 
            this.pnlTotal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTotal.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTotal.Controls.Add(this.cbxTotalPrint);
            this.pnlTotal.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTotal.Location = new System.Drawing.Point(0, 0);
            this.pnlTotal.Name = "pnlTotal";
            this.pnlTotal.Size = new System.Drawing.Size(130, 40);
            this.pnlTotal.TabIndex = 13;
            // 
            // cmbTotalStyle
            // 
            this.cmbTotalStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTotalStyle.FormattingEnabled = true;
            this.cmbTotalStyle.Location = new System.Drawing.Point(14, 10);
            this.cmbTotalStyle.Name = "cmbTotalStyle";
            this.cmbTotalStyle.Size = new System.Drawing.Size(200, 20);
            this.cmbTotalStyle.TabIndex = 14;
            // 
            // btnTotalStyle
            // 
            this.btnTotalStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnTotalStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnTotalStyle.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnTotalStyle.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnTotalStyle.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnTotalStyle.ButtonText = "样式设置";
            this.btnTotalStyle.buttonValue = null;
            this.btnTotalStyle.CornerRadius = 8;
            this.btnTotalStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnTotalStyle.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTotalStyle.Grp = ((ushort)(2));
            this.btnTotalStyle.Location = new System.Drawing.Point(230, 4);
            this.btnTotalStyle.Name = "btnTotalStyle";
            this.btnTotalStyle.Size = new System.Drawing.Size(100, 30);
            this.btnTotalStyle.TabIndex = 15;
            this.btnTotalStyle.TabStop = false;
            this.btnTotalStyle.Text = "样式设置";
            this.btnTotalStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTotalStyle.UseVisualStyleBackColor = true;
            this.btnTotalStyle.Click += new System.EventHandler(this.btnTotalStyle_Click);
            // 
            // pnlTotalStyle
            // 
            this.pnlTotalStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTotalStyle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTotalStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTotalStyle.Controls.Add(this.cmbTotalStyle);
            this.pnlTotalStyle.Controls.Add(this.btnTotalStyle);
            this.pnlTotalStyle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTotalStyle.Location = new System.Drawing.Point(0, 0);
            this.pnlTotalStyle.Name = "pnlTotalStyle";
            this.pnlTotalStyle.Size = new System.Drawing.Size(420, 40);
            this.pnlTotalStyle.TabIndex = 16;
            this.pnlTotalStyle.Enabled = false;
            // 
            // cbxDetailPrint
            // 
            this.cbxDetailPrint.AutoSize = true;
            this.cbxDetailPrint.ForeColor = System.Drawing.Color.Black;
            this.cbxDetailPrint.Location = new System.Drawing.Point(10, 12);
            this.cbxDetailPrint.Name = "cbxDetailPrint";
            this.cbxDetailPrint.Size = new System.Drawing.Size(84, 16);
            this.cbxDetailPrint.TabIndex = 17;
            this.cbxDetailPrint.Tag = ((int)MILELOR.Food.Model.PrintType.BillDetail).ToString();
            this.cbxDetailPrint.Text = "明细单";
            this.cbxDetailPrint.UseVisualStyleBackColor = true;
            this.cbxDetailPrint.CheckedChanged += new System.EventHandler(this.cbxDetailPrint_CheckedChanged);
            // 
            // pnlDetail
            // 
            this.pnlDetail.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlDetail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDetail.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlDetail.Controls.Add(this.cbxDetailPrint);
            this.pnlDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDetail.Location = new System.Drawing.Point(0, 40);
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Size = new System.Drawing.Size(130, 40);
            this.pnlDetail.TabIndex = 18;
            // 
            // cmbDetailStyle
            // 
            this.cmbDetailStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDetailStyle.FormattingEnabled = true;
            this.cmbDetailStyle.Location = new System.Drawing.Point(14, 10);
            this.cmbDetailStyle.Name = "cmbDetailStyle";
            this.cmbDetailStyle.Size = new System.Drawing.Size(200, 20);
            this.cmbDetailStyle.TabIndex = 19;
            // 
            // btnDetailStyle
            // 
            this.btnDetailStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnDetailStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDetailStyle.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnDetailStyle.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnDetailStyle.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnDetailStyle.ButtonText = "样式设置";
            this.btnDetailStyle.buttonValue = null;
            this.btnDetailStyle.CornerRadius = 8;
            this.btnDetailStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDetailStyle.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnDetailStyle.Grp = ((ushort)(2));
            this.btnDetailStyle.Location = new System.Drawing.Point(230, 4);
            this.btnDetailStyle.Name = "btnDetailStyle";
            this.btnDetailStyle.Size = new System.Drawing.Size(100, 30);
            this.btnDetailStyle.TabIndex = 20;
            this.btnDetailStyle.TabStop = false;
            this.btnDetailStyle.Text = "样式设置";
            this.btnDetailStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDetailStyle.UseVisualStyleBackColor = true;
            this.btnDetailStyle.Click += new System.EventHandler(this.btnDetailStyle_Click);
            // 
            // pnlDetailStyle
            // 
            this.pnlDetailStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlDetailStyle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDetailStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlDetailStyle.Controls.Add(this.cmbDetailStyle);
            this.pnlDetailStyle.Controls.Add(this.btnDetailStyle);
            this.pnlDetailStyle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDetailStyle.Location = new System.Drawing.Point(0, 40);
            this.pnlDetailStyle.Name = "pnlDetailStyle";
            this.pnlDetailStyle.Size = new System.Drawing.Size(420, 40);
            this.pnlDetailStyle.TabIndex = 21;
            this.pnlDetailStyle.Enabled = false;
            // 
            // cbxMsgPrint
            // 
            this.cbxMsgPrint.AutoSize = true;
            this.cbxMsgPrint.ForeColor = System.Drawing.Color.Black;
            this.cbxMsgPrint.Location = new System.Drawing.Point(10, 12);
            this.cbxMsgPrint.Name = "cbxMsgPrint";
            this.cbxMsgPrint.Size = new System.Drawing.Size(84, 16);
            this.cbxMsgPrint.TabIndex = 22;
            this.cbxMsgPrint.Tag = ((int)MILELOR.Food.Model.PrintType.MsgPrint).ToString();
            this.cbxMsgPrint.Text = "留言单";
            this.cbxMsgPrint.UseVisualStyleBackColor = true;
            this.cbxMsgPrint.CheckedChanged += new System.EventHandler(this.cbxMsgPrint_CheckedChanged);
            // 
            // pnlMsg
            // 
            this.pnlMsg.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMsg.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlMsg.Controls.Add(this.cbxMsgPrint);
            this.pnlMsg.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMsg.Location = new System.Drawing.Point(0, 80);
            this.pnlMsg.Name = "pnlMsg";
            this.pnlMsg.Size = new System.Drawing.Size(130, 40);
            this.pnlMsg.TabIndex = 23;
            // 
            // cmbMsgStyle
            // 
            this.cmbMsgStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMsgStyle.FormattingEnabled = true;
            this.cmbMsgStyle.Location = new System.Drawing.Point(14, 10);
            this.cmbMsgStyle.Name = "cmbMsgStyle";
            this.cmbMsgStyle.Size = new System.Drawing.Size(200, 20);
            this.cmbMsgStyle.TabIndex = 24;
            // 
            // btnMsgStyle
            // 
            this.btnMsgStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnMsgStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnMsgStyle.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnMsgStyle.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnMsgStyle.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnMsgStyle.ButtonText = "样式设置";
            this.btnMsgStyle.buttonValue = null;
            this.btnMsgStyle.CornerRadius = 8;
            this.btnMsgStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnMsgStyle.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnMsgStyle.Grp = ((ushort)(2));
            this.btnMsgStyle.Location = new System.Drawing.Point(230, 4);
            this.btnMsgStyle.Name = "btnMsgStyle";
            this.btnMsgStyle.Size = new System.Drawing.Size(100, 30);
            this.btnMsgStyle.TabIndex = 25;
            this.btnMsgStyle.TabStop = false;
            this.btnMsgStyle.Text = "样式设置";
            this.btnMsgStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMsgStyle.UseVisualStyleBackColor = true;
            this.btnMsgStyle.Click += new System.EventHandler(this.btnMsgStyle_Click);
            // 
            // pnlMsgStyle
            // 
            this.pnlMsgStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlMsgStyle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMsgStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlMsgStyle.Controls.Add(this.cmbMsgStyle);
            this.pnlMsgStyle.Controls.Add(this.btnMsgStyle);
            this.pnlMsgStyle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMsgStyle.Location = new System.Drawing.Point(0, 80);
            this.pnlMsgStyle.Name = "pnlMsgStyle";
            this.pnlMsgStyle.Size = new System.Drawing.Size(420, 40);
            this.pnlMsgStyle.TabIndex = 26;
            this.pnlMsgStyle.Enabled = false;
            // 
            // cbxReminderPrint
            // 
            this.cbxReminderPrint.AutoSize = true;
            this.cbxReminderPrint.ForeColor = System.Drawing.Color.Black;
            this.cbxReminderPrint.Location = new System.Drawing.Point(10, 12);
            this.cbxReminderPrint.Name = "cbxReminderPrint";
            this.cbxReminderPrint.Size = new System.Drawing.Size(84, 16);
            this.cbxReminderPrint.TabIndex = 27;
            this.cbxReminderPrint.Tag = ((int)MILELOR.Food.Model.PrintType.Log).ToString();
            this.cbxReminderPrint.Text = "催菜单";
            this.cbxReminderPrint.UseVisualStyleBackColor = true;
            this.cbxReminderPrint.CheckedChanged += new System.EventHandler(this.cbxReminderPrint_CheckedChanged);
            // 
            // pnlReminder
            // 
            this.pnlReminder.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlReminder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlReminder.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlReminder.Controls.Add(this.cbxReminderPrint);
            this.pnlReminder.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlReminder.Location = new System.Drawing.Point(0, 120);
            this.pnlReminder.Name = "pnlReminder";
            this.pnlReminder.Size = new System.Drawing.Size(130, 40);
            this.pnlReminder.TabIndex = 28;
            // 
            // cmbReminderStyle
            // 
            this.cmbReminderStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReminderStyle.FormattingEnabled = true;
            this.cmbReminderStyle.Location = new System.Drawing.Point(14, 10);
            this.cmbReminderStyle.Name = "cmbReminderStyle";
            this.cmbReminderStyle.Size = new System.Drawing.Size(200, 20);
            this.cmbReminderStyle.TabIndex = 29;
            // 
            // btnReminderStyle
            // 
            this.btnReminderStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnReminderStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnReminderStyle.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnReminderStyle.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnReminderStyle.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnReminderStyle.ButtonText = "样式设置";
            this.btnReminderStyle.buttonValue = null;
            this.btnReminderStyle.CornerRadius = 8;
            this.btnReminderStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnReminderStyle.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnReminderStyle.Grp = ((ushort)(2));
            this.btnReminderStyle.Location = new System.Drawing.Point(230, 4);
            this.btnReminderStyle.Name = "btnReminderStyle";
            this.btnReminderStyle.Size = new System.Drawing.Size(100, 30);
            this.btnReminderStyle.TabIndex = 30;
            this.btnReminderStyle.TabStop = false;
            this.btnReminderStyle.Text = "样式设置";
            this.btnReminderStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReminderStyle.UseVisualStyleBackColor = true;
            this.btnReminderStyle.Click += new System.EventHandler(this.btnReminderStyle_Click);
            // 
            // pnlReminderStyle
            // 
            this.pnlReminderStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlReminderStyle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlReminderStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlReminderStyle.Controls.Add(this.cmbReminderStyle);
            this.pnlReminderStyle.Controls.Add(this.btnReminderStyle);
            this.pnlReminderStyle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlReminderStyle.Location = new System.Drawing.Point(0, 120);
            this.pnlReminderStyle.Name = "pnlReminderStyle";
            this.pnlReminderStyle.Size = new System.Drawing.Size(420, 40);
            this.pnlReminderStyle.TabIndex = 31;
            this.pnlReminderStyle.Enabled = false;
            // 
            // cbxReturnPrint
            // 
            this.cbxReturnPrint.AutoSize = true;
            this.cbxReturnPrint.ForeColor = System.Drawing.Color.Black;
            this.cbxReturnPrint.Location = new System.Drawing.Point(10, 12);
            this.cbxReturnPrint.Name = "cbxReturnPrint";
            this.cbxReturnPrint.Size = new System.Drawing.Size(84, 16);
            this.cbxReturnPrint.TabIndex = 32;
            this.cbxReturnPrint.Tag = ((int)MILELOR.Food.Model.PrintType.Return).ToString();
            this.cbxReturnPrint.Text = "退单";
            this.cbxReturnPrint.UseVisualStyleBackColor = true;
            this.cbxReturnPrint.CheckedChanged += new System.EventHandler(this.cbxReturnPrint_CheckedChanged);
            // 
            // pnlReturn
            // 
            this.pnlReturn.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlReturn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlReturn.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlReturn.Controls.Add(this.cbxReturnPrint);
            this.pnlReturn.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlReturn.Location = new System.Drawing.Point(0, 160);
            this.pnlReturn.Name = "pnlReturn";
            this.pnlReturn.Size = new System.Drawing.Size(130, 40);
            this.pnlReturn.TabIndex = 33;
            // 
            // cmbReturnStyle
            // 
            this.cmbReturnStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReturnStyle.FormattingEnabled = true;
            this.cmbReturnStyle.Location = new System.Drawing.Point(14, 10);
            this.cmbReturnStyle.Name = "cmbReturnStyle";
            this.cmbReturnStyle.Size = new System.Drawing.Size(200, 20);
            this.cmbReturnStyle.TabIndex = 34;
            // 
            // btnReturnStyle
            // 
            this.btnReturnStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnReturnStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnReturnStyle.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnReturnStyle.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnReturnStyle.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnReturnStyle.ButtonText = "样式设置";
            this.btnReturnStyle.buttonValue = null;
            this.btnReturnStyle.CornerRadius = 8;
            this.btnReturnStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnReturnStyle.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnReturnStyle.Grp = ((ushort)(2));
            this.btnReturnStyle.Location = new System.Drawing.Point(230, 4);
            this.btnReturnStyle.Name = "btnReturnStyle";
            this.btnReturnStyle.Size = new System.Drawing.Size(100, 30);
            this.btnReturnStyle.TabIndex = 35;
            this.btnReturnStyle.TabStop = false;
            this.btnReturnStyle.Text = "样式设置";
            this.btnReturnStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReturnStyle.UseVisualStyleBackColor = true;
            this.btnReturnStyle.Click += new System.EventHandler(this.btnReturnStyle_Click);
            // 
            // pnlReturnStyle
            // 
            this.pnlReturnStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlReturnStyle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlReturnStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlReturnStyle.Controls.Add(this.cmbReturnStyle);
            this.pnlReturnStyle.Controls.Add(this.btnReturnStyle);
            this.pnlReturnStyle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlReturnStyle.Location = new System.Drawing.Point(0, 160);
            this.pnlReturnStyle.Name = "pnlReturnStyle";
            this.pnlReturnStyle.Size = new System.Drawing.Size(420, 40);
            this.pnlReturnStyle.TabIndex = 36;
            this.pnlReturnStyle.Enabled = false;
            // 
            // cbxUpCallPrint
            // 
            this.cbxUpCallPrint.AutoSize = true;
            this.cbxUpCallPrint.ForeColor = System.Drawing.Color.Black;
            this.cbxUpCallPrint.Location = new System.Drawing.Point(10, 12);
            this.cbxUpCallPrint.Name = "cbxUpCallPrint";
            this.cbxUpCallPrint.Size = new System.Drawing.Size(84, 16);
            this.cbxUpCallPrint.TabIndex = 37;
            this.cbxUpCallPrint.Tag = ((int)MILELOR.Food.Model.PrintType.UpCall).ToString();
            this.cbxUpCallPrint.Text = "叫起单";
            this.cbxUpCallPrint.UseVisualStyleBackColor = true;
            this.cbxUpCallPrint.CheckedChanged += new System.EventHandler(this.cbxDeskPrint_CheckedChanged);
            // 
            // pnlUpCall
            // 
            this.pnlUpCall.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlUpCall.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlUpCall.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlUpCall.Controls.Add(this.cbxUpCallPrint);
            this.pnlUpCall.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlUpCall.Location = new System.Drawing.Point(0, 200);
            this.pnlUpCall.Name = "pnlUpCall";
            this.pnlUpCall.Size = new System.Drawing.Size(130, 40);
            this.pnlUpCall.TabIndex = 38;
            // 
            // cmbUpCallStyle
            // 
            this.cmbUpCallStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUpCallStyle.FormattingEnabled = true;
            this.cmbUpCallStyle.Location = new System.Drawing.Point(14, 10);
            this.cmbUpCallStyle.Name = "cmbUpCallStyle";
            this.cmbUpCallStyle.Size = new System.Drawing.Size(200, 20);
            this.cmbUpCallStyle.TabIndex = 39;
            // 
            // btnUpCallStyle
            // 
            this.btnUpCallStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnUpCallStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUpCallStyle.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnUpCallStyle.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnUpCallStyle.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnUpCallStyle.ButtonText = "样式设置";
            this.btnUpCallStyle.buttonValue = null;
            this.btnUpCallStyle.CornerRadius = 8;
            this.btnUpCallStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnUpCallStyle.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnUpCallStyle.Grp = ((ushort)(2));
            this.btnUpCallStyle.Location = new System.Drawing.Point(230, 4);
            this.btnUpCallStyle.Name = "btnUpCallStyle";
            this.btnUpCallStyle.Size = new System.Drawing.Size(100, 30);
            this.btnUpCallStyle.TabIndex = 40;
            this.btnUpCallStyle.TabStop = false;
            this.btnUpCallStyle.Text = "样式设置";
            this.btnUpCallStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpCallStyle.UseVisualStyleBackColor = true;
            this.btnUpCallStyle.Click += new System.EventHandler(this.btnDeskStyle_Click);
            // 
            // pnlUpCallStyle
            // 
            this.pnlUpCallStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlUpCallStyle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlUpCallStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlUpCallStyle.Controls.Add(this.cmbUpCallStyle);
            this.pnlUpCallStyle.Controls.Add(this.btnUpCallStyle);
            this.pnlUpCallStyle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlUpCallStyle.Location = new System.Drawing.Point(0, 200);
            this.pnlUpCallStyle.Name = "pnlUpCallStyle";
            this.pnlUpCallStyle.Size = new System.Drawing.Size(420, 40);
            this.pnlUpCallStyle.TabIndex = 41;
            this.pnlUpCallStyle.Enabled = false;
            // 
            // cbxChagPrint
            // 
            this.cbxChagPrint.AutoSize = true;
            this.cbxChagPrint.ForeColor = System.Drawing.Color.Black;
            this.cbxChagPrint.Location = new System.Drawing.Point(10, 12);
            this.cbxChagPrint.Name = "cbxChagPrint";
            this.cbxChagPrint.Size = new System.Drawing.Size(84, 16);
            this.cbxChagPrint.TabIndex = 42;
            this.cbxChagPrint.Tag = ((int)MILELOR.Food.Model.PrintType.Chag).ToString();
            this.cbxChagPrint.Text = "交班单";
            this.cbxChagPrint.UseVisualStyleBackColor = true;
            this.cbxChagPrint.CheckedChanged += new System.EventHandler(this.cbxChagPrint_CheckedChanged);
            // 
            // pnlChag
            // 
            this.pnlChag.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlChag.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlChag.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlChag.Controls.Add(this.cbxChagPrint);
            this.pnlChag.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlChag.Location = new System.Drawing.Point(0, 240);
            this.pnlChag.Name = "pnlChag";
            this.pnlChag.Size = new System.Drawing.Size(130, 40);
            this.pnlChag.TabIndex = 43;
            // 
            // cmbChagStyle
            // 
            this.cmbChagStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChagStyle.FormattingEnabled = true;
            this.cmbChagStyle.Location = new System.Drawing.Point(14, 10);
            this.cmbChagStyle.Name = "cmbChagStyle";
            this.cmbChagStyle.Size = new System.Drawing.Size(200, 20);
            this.cmbChagStyle.TabIndex = 44;
            // 
            // btnChagStyle
            // 
            this.btnChagStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnChagStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnChagStyle.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnChagStyle.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnChagStyle.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnChagStyle.ButtonText = "样式设置";
            this.btnChagStyle.buttonValue = null;
            this.btnChagStyle.CornerRadius = 8;
            this.btnChagStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnChagStyle.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnChagStyle.Grp = ((ushort)(2));
            this.btnChagStyle.Location = new System.Drawing.Point(230, 4);
            this.btnChagStyle.Name = "btnChagStyle";
            this.btnChagStyle.Size = new System.Drawing.Size(100, 30);
            this.btnChagStyle.TabIndex = 45;
            this.btnChagStyle.TabStop = false;
            this.btnChagStyle.Text = "样式设置";
            this.btnChagStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnChagStyle.UseVisualStyleBackColor = true;
            this.btnChagStyle.Click += new System.EventHandler(this.btnChagStyle_Click);
            // 
            // pnlChagStyle
            // 
            this.pnlChagStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlChagStyle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlChagStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlChagStyle.Controls.Add(this.cmbChagStyle);
            this.pnlChagStyle.Controls.Add(this.btnChagStyle);
            this.pnlChagStyle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlChagStyle.Location = new System.Drawing.Point(0, 240);
            this.pnlChagStyle.Name = "pnlChagStyle";
            this.pnlChagStyle.Size = new System.Drawing.Size(420, 40);
            this.pnlChagStyle.TabIndex = 46;
            this.pnlChagStyle.Enabled = false;
            // 
            // cbxCallUpPrint
            // 
            this.cbxCallUpPrint.AutoSize = true;
            this.cbxCallUpPrint.ForeColor = System.Drawing.Color.Black;
            this.cbxCallUpPrint.Location = new System.Drawing.Point(10, 12);
            this.cbxCallUpPrint.Name = "cbxCallUpPrint";
            this.cbxCallUpPrint.Size = new System.Drawing.Size(84, 16);
            this.cbxCallUpPrint.TabIndex = 47;
            this.cbxCallUpPrint.Tag = ((int)MILELOR.Food.Model.PrintType.Callup).ToString();
            this.cbxCallUpPrint.Text = "合起单";
            this.cbxCallUpPrint.UseVisualStyleBackColor = true;
            this.cbxCallUpPrint.CheckedChanged += new System.EventHandler(this.cbxUnionPrint_CheckedChanged);
            // 
            // pnlCallUp
            // 
            this.pnlCallUp.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlCallUp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCallUp.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlCallUp.Controls.Add(this.cbxCallUpPrint);
            this.pnlCallUp.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCallUp.Location = new System.Drawing.Point(0, 280);
            this.pnlCallUp.Name = "pnlCallUp";
            this.pnlCallUp.Size = new System.Drawing.Size(130, 40);
            this.pnlCallUp.TabIndex = 48;
            // 
            // cmbCallUpStyle
            // 
            this.cmbCallUpStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCallUpStyle.FormattingEnabled = true;
            this.cmbCallUpStyle.Location = new System.Drawing.Point(14, 10);
            this.cmbCallUpStyle.Name = "cmbCallUpStyle";
            this.cmbCallUpStyle.Size = new System.Drawing.Size(200, 20);
            this.cmbCallUpStyle.TabIndex = 49;
            // 
            // btnCallUpStyle
            // 
            this.btnCallUpStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnCallUpStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCallUpStyle.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnCallUpStyle.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnCallUpStyle.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnCallUpStyle.ButtonText = "样式设置";
            this.btnCallUpStyle.buttonValue = null;
            this.btnCallUpStyle.CornerRadius = 8;
            this.btnCallUpStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCallUpStyle.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnCallUpStyle.Grp = ((ushort)(2));
            this.btnCallUpStyle.Location = new System.Drawing.Point(230, 4);
            this.btnCallUpStyle.Name = "btnCallUpStyle";
            this.btnCallUpStyle.Size = new System.Drawing.Size(100, 30);
            this.btnCallUpStyle.TabIndex = 50;
            this.btnCallUpStyle.TabStop = false;
            this.btnCallUpStyle.Text = "样式设置";
            this.btnCallUpStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCallUpStyle.UseVisualStyleBackColor = true;
            this.btnCallUpStyle.Click += new System.EventHandler(this.btnUnionStyle_Click);
            // 
            // pnlCallUpStyle
            // 
            this.pnlCallUpStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlCallUpStyle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCallUpStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlCallUpStyle.Controls.Add(this.cmbCallUpStyle);
            this.pnlCallUpStyle.Controls.Add(this.btnCallUpStyle);
            this.pnlCallUpStyle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCallUpStyle.Location = new System.Drawing.Point(0, 280);
            this.pnlCallUpStyle.Name = "pnlCallUpStyle";
            this.pnlCallUpStyle.Size = new System.Drawing.Size(420, 40);
            this.pnlCallUpStyle.TabIndex = 51;
            this.pnlCallUpStyle.Enabled = false;
            // 
            // cbxDishPrint
            // 
            this.cbxDishPrint.AutoSize = true;
            this.cbxDishPrint.ForeColor = System.Drawing.Color.Black;
            this.cbxDishPrint.Location = new System.Drawing.Point(10, 12);
            this.cbxDishPrint.Name = "cbxDishPrint";
            this.cbxDishPrint.Size = new System.Drawing.Size(84, 16);
            this.cbxDishPrint.TabIndex = 52;
            this.cbxDishPrint.Tag = ((int)MILELOR.Food.Model.PrintType.DishJoke).ToString();
            this.cbxDishPrint.Text = "菜肴沽清单";
            this.cbxDishPrint.UseVisualStyleBackColor = true;
            this.cbxDishPrint.CheckedChanged += new System.EventHandler(this.cbxDishPrint_CheckedChanged);
            // 
            // pnlDish
            // 
            this.pnlDish.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlDish.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDish.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlDish.Controls.Add(this.cbxDishPrint);
            this.pnlDish.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDish.Location = new System.Drawing.Point(0, 320);
            this.pnlDish.Name = "pnlDish";
            this.pnlDish.Size = new System.Drawing.Size(130, 40);
            this.pnlDish.TabIndex = 53;
            // 
            // cmbDishStyle
            // 
            this.cmbDishStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDishStyle.FormattingEnabled = true;
            this.cmbDishStyle.Location = new System.Drawing.Point(14, 10);
            this.cmbDishStyle.Name = "cmbDishStyle";
            this.cmbDishStyle.Size = new System.Drawing.Size(200, 20);
            this.cmbDishStyle.TabIndex = 54;
            // 
            // btnDishStyle
            // 
            this.btnDishStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnDishStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDishStyle.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnDishStyle.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnDishStyle.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnDishStyle.ButtonText = "样式设置";
            this.btnDishStyle.buttonValue = null;
            this.btnDishStyle.CornerRadius = 8;
            this.btnDishStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDishStyle.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnDishStyle.Grp = ((ushort)(2));
            this.btnDishStyle.Location = new System.Drawing.Point(230, 4);
            this.btnDishStyle.Name = "btnDishStyle";
            this.btnDishStyle.Size = new System.Drawing.Size(100, 30);
            this.btnDishStyle.TabIndex = 55;
            this.btnDishStyle.TabStop = false;
            this.btnDishStyle.Text = "样式设置";
            this.btnDishStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDishStyle.UseVisualStyleBackColor = true;
            this.btnDishStyle.Click += new System.EventHandler(this.btnDishStyle_Click);
            // 
            // pnlDishStyle
            // 
            this.pnlDishStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlDishStyle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDishStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlDishStyle.Controls.Add(this.cmbDishStyle);
            this.pnlDishStyle.Controls.Add(this.btnDishStyle);
            this.pnlDishStyle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDishStyle.Location = new System.Drawing.Point(0, 320);
            this.pnlDishStyle.Name = "pnlDishStyle";
            this.pnlDishStyle.Size = new System.Drawing.Size(420, 40);
            this.pnlDishStyle.TabIndex = 56;
            this.pnlDishStyle.Enabled = false;
            // 
            // cbxPrepareMealPrint
            // 
            this.cbxPrepareMealPrint.AutoSize = true;
            this.cbxPrepareMealPrint.ForeColor = System.Drawing.Color.Black;
            this.cbxPrepareMealPrint.Location = new System.Drawing.Point(10, 12);
            this.cbxPrepareMealPrint.Name = "cbxPrepareMealPrint";
            this.cbxPrepareMealPrint.Size = new System.Drawing.Size(84, 16);
            this.cbxPrepareMealPrint.TabIndex = 57;
            this.cbxPrepareMealPrint.Tag = ((int)MILELOR.Food.Model.PrintType.ReadyBill).ToString();
            this.cbxPrepareMealPrint.Text = "备餐单";
            this.cbxPrepareMealPrint.UseVisualStyleBackColor = true;
            this.cbxPrepareMealPrint.CheckedChanged += new System.EventHandler(this.cbxPrepareMealPrint_CheckedChanged);
            // 
            // pnlPrepareMeal
            // 
            this.pnlPrepareMeal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlPrepareMeal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPrepareMeal.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlPrepareMeal.Controls.Add(this.cbxPrepareMealPrint);
            this.pnlPrepareMeal.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrepareMeal.Location = new System.Drawing.Point(0, 360);
            this.pnlPrepareMeal.Name = "pnlPrepareMeal";
            this.pnlPrepareMeal.Size = new System.Drawing.Size(130, 40);
            this.pnlPrepareMeal.TabIndex = 58;
            // 
            // cmbPrepareMealStyle
            // 
            this.cmbPrepareMealStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrepareMealStyle.FormattingEnabled = true;
            this.cmbPrepareMealStyle.Location = new System.Drawing.Point(14, 10);
            this.cmbPrepareMealStyle.Name = "cmbPrepareMealStyle";
            this.cmbPrepareMealStyle.Size = new System.Drawing.Size(200, 20);
            this.cmbPrepareMealStyle.TabIndex = 59;
            // 
            // btnPrepareMealStyle
            // 
            this.btnPrepareMealStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnPrepareMealStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrepareMealStyle.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnPrepareMealStyle.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnPrepareMealStyle.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnPrepareMealStyle.ButtonText = "样式设置";
            this.btnPrepareMealStyle.buttonValue = null;
            this.btnPrepareMealStyle.CornerRadius = 8;
            this.btnPrepareMealStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPrepareMealStyle.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnPrepareMealStyle.Grp = ((ushort)(2));
            this.btnPrepareMealStyle.Location = new System.Drawing.Point(230, 4);
            this.btnPrepareMealStyle.Name = "btnPrepareMealStyle";
            this.btnPrepareMealStyle.Size = new System.Drawing.Size(100, 30);
            this.btnPrepareMealStyle.TabIndex = 60;
            this.btnPrepareMealStyle.TabStop = false;
            this.btnPrepareMealStyle.Text = "样式设置";
            this.btnPrepareMealStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrepareMealStyle.UseVisualStyleBackColor = true;
            this.btnPrepareMealStyle.Click += new System.EventHandler(this.btnPrepareMealStyle_Click);
            // 
            // pnlPrepareMealStyle
            // 
            this.pnlPrepareMealStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlPrepareMealStyle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPrepareMealStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlPrepareMealStyle.Controls.Add(this.cmbPrepareMealStyle);
            this.pnlPrepareMealStyle.Controls.Add(this.btnPrepareMealStyle);
            this.pnlPrepareMealStyle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrepareMealStyle.Location = new System.Drawing.Point(0, 360);
            this.pnlPrepareMealStyle.Name = "pnlPrepareMealStyle";
            this.pnlPrepareMealStyle.Size = new System.Drawing.Size(420, 40);
            this.pnlPrepareMealStyle.TabIndex = 61;
            this.pnlPrepareMealStyle.Enabled = false;
            // 
            // cbxtranitemPrint
            // 
            this.cbxtranitemPrint.AutoSize = true;
            this.cbxtranitemPrint.ForeColor = System.Drawing.Color.Black;
            this.cbxtranitemPrint.Location = new System.Drawing.Point(10, 12);
            this.cbxtranitemPrint.Name = "cbxtranitemPrint";
            this.cbxtranitemPrint.Size = new System.Drawing.Size(84, 16);
            this.cbxtranitemPrint.TabIndex = 62;
            this.cbxtranitemPrint.Tag = ((int)MILELOR.Food.Model.PrintType.TranItemJoke).ToString();
            this.cbxtranitemPrint.Text = "转菜单";
            this.cbxtranitemPrint.UseVisualStyleBackColor = true;
            this.cbxtranitemPrint.CheckedChanged += new System.EventHandler(this.cbxtranitem_CheckedChanged);
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.cbxtranitemPrint);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx2.Location = new System.Drawing.Point(0, 400);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(130, 40);
            this.panelEx2.TabIndex = 63;
            // 
            // cmbTranItemStyle
            // 
            this.cmbTranItemStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTranItemStyle.FormattingEnabled = true;
            this.cmbTranItemStyle.Location = new System.Drawing.Point(14, 10);
            this.cmbTranItemStyle.Name = "cmbTranItemStyle";
            this.cmbTranItemStyle.Size = new System.Drawing.Size(200, 20);
            this.cmbTranItemStyle.TabIndex = 64;
            // 
            // btnTranItemStyle
            // 
            this.btnTranItemStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnTranItemStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnTranItemStyle.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnTranItemStyle.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnTranItemStyle.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnTranItemStyle.ButtonText = "样式设置";
            this.btnTranItemStyle.buttonValue = null;
            this.btnTranItemStyle.CornerRadius = 8;
            this.btnTranItemStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnTranItemStyle.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnTranItemStyle.Grp = ((ushort)(2));
            this.btnTranItemStyle.Location = new System.Drawing.Point(230, 4);
            this.btnTranItemStyle.Name = "btnTranItemStyle";
            this.btnTranItemStyle.Size = new System.Drawing.Size(100, 30);
            this.btnTranItemStyle.TabIndex = 65;
            this.btnTranItemStyle.TabStop = false;
            this.btnTranItemStyle.Text = "样式设置";
            this.btnTranItemStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTranItemStyle.UseVisualStyleBackColor = true;
            this.btnTranItemStyle.Click += new System.EventHandler(this.btnTranItemStyle_Click);
            // 
            // pnlTranItem
            // 
            this.pnlTranItem.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTranItem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTranItem.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTranItem.Controls.Add(this.cmbTranItemStyle);
            this.pnlTranItem.Controls.Add(this.btnTranItemStyle);
            this.pnlTranItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTranItem.Location = new System.Drawing.Point(0, 400);
            this.pnlTranItem.Name = "pnlTranItem";
            this.pnlTranItem.Size = new System.Drawing.Size(420, 40);
            this.pnlTranItem.TabIndex = 66;
            this.pnlTranItem.Enabled = false;
            // 
            // pnlCBStyleLeft
            // 
            this.pnlCBStyleLeft.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlCBStyleLeft.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlCBStyleLeft.Controls.Add(this.panelEx2);
            this.pnlCBStyleLeft.Controls.Add(this.pnlPrepareMeal);
            this.pnlCBStyleLeft.Controls.Add(this.pnlDish);
            this.pnlCBStyleLeft.Controls.Add(this.pnlCallUp);
            this.pnlCBStyleLeft.Controls.Add(this.pnlChag);
            this.pnlCBStyleLeft.Controls.Add(this.pnlUpCall);
            this.pnlCBStyleLeft.Controls.Add(this.pnlReturn);
            this.pnlCBStyleLeft.Controls.Add(this.pnlReminder);
            this.pnlCBStyleLeft.Controls.Add(this.pnlMsg);
            this.pnlCBStyleLeft.Controls.Add(this.pnlDetail);
            this.pnlCBStyleLeft.Controls.Add(this.pnlTotal);
            this.pnlCBStyleLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlCBStyleLeft.Location = new System.Drawing.Point(0, 36);
            this.pnlCBStyleLeft.Name = "pnlCBStyleLeft";
            this.pnlCBStyleLeft.Size = new System.Drawing.Size(130, 523);
            this.pnlCBStyleLeft.TabIndex = 67;
            // 
            // pnlCBStyle
            // 
            this.pnlCBStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlCBStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlCBStyle.Controls.Add(this.pnlTranItem);
            this.pnlCBStyle.Controls.Add(this.pnlPrepareMealStyle);
            this.pnlCBStyle.Controls.Add(this.pnlDishStyle);
            this.pnlCBStyle.Controls.Add(this.pnlCallUpStyle);
            this.pnlCBStyle.Controls.Add(this.pnlChagStyle);
            this.pnlCBStyle.Controls.Add(this.pnlUpCallStyle);
            this.pnlCBStyle.Controls.Add(this.pnlReturnStyle);
            this.pnlCBStyle.Controls.Add(this.pnlReminderStyle);
            this.pnlCBStyle.Controls.Add(this.pnlMsgStyle);
            this.pnlCBStyle.Controls.Add(this.pnlDetailStyle);
            this.pnlCBStyle.Controls.Add(this.pnlTotalStyle);
            this.pnlCBStyle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCBStyle.Location = new System.Drawing.Point(130, 36);
            this.pnlCBStyle.Name = "pnlCBStyle";
            this.pnlCBStyle.Size = new System.Drawing.Size(516, 523);
            this.pnlCBStyle.TabIndex = 68;
            // 
            // lblSheetType
            // 
            this.lblSheetType.BackColor = System.Drawing.Color.Transparent;
            this.lblSheetType.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblSheetType.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblSheetType.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSheetType.Location = new System.Drawing.Point(25, 7);
            this.lblSheetType.Name = "lblSheetType";
            this.lblSheetType.Size = new System.Drawing.Size(80, 23);
            this.lblSheetType.TabIndex = 69;
            this.lblSheetType.Text = "单据类型";
            // 
            // pnlSheetType
            // 
            this.pnlSheetType.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlSheetType.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlSheetType.Controls.Add(this.lblSheetType);
            this.pnlSheetType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSheetType.Location = new System.Drawing.Point(0, 0);
            this.pnlSheetType.Name = "pnlSheetType";
            this.pnlSheetType.Size = new System.Drawing.Size(130, 36);
            this.pnlSheetType.TabIndex = 70;
            // 
            // pnlTagLeft
            // 
            this.pnlTagLeft.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTagLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTagLeft.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTagLeft.Controls.Add(this.pnlSheetType);
            this.pnlTagLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTagLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlTagLeft.Name = "pnlTagLeft";
            this.pnlTagLeft.Size = new System.Drawing.Size(130, 36);
            this.pnlTagLeft.TabIndex = 71;
            // 
            // lblPrintStyle
            // 
            this.lblPrintStyle.BackColor = System.Drawing.Color.Transparent;
            this.lblPrintStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblPrintStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblPrintStyle.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPrintStyle.Location = new System.Drawing.Point(14, 7);
            this.lblPrintStyle.Name = "lblPrintStyle";
            this.lblPrintStyle.Size = new System.Drawing.Size(80, 23);
            this.lblPrintStyle.TabIndex = 72;
            this.lblPrintStyle.Text = "打印样式";
            // 
            // pnlPrintStyle
            // 
            this.pnlPrintStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlPrintStyle.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlPrintStyle.Controls.Add(this.lblPrintStyle);
            this.pnlPrintStyle.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPrintStyle.Location = new System.Drawing.Point(0, 0);
            this.pnlPrintStyle.Name = "pnlPrintStyle";
            this.pnlPrintStyle.Size = new System.Drawing.Size(216, 36);
            this.pnlPrintStyle.TabIndex = 73;
            // 
            // lblPrintSet
            // 
            this.lblPrintSet.BackColor = System.Drawing.Color.Transparent;
            this.lblPrintSet.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblPrintSet.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblPrintSet.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPrintSet.Location = new System.Drawing.Point(20, 7);
            this.lblPrintSet.Name = "lblPrintSet";
            this.lblPrintSet.Size = new System.Drawing.Size(80, 23);
            this.lblPrintSet.TabIndex = 74;
            this.lblPrintSet.Text = "样式设置";
            // 
            // pnlPrintSet
            // 
            this.pnlPrintSet.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlPrintSet.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlPrintSet.Controls.Add(this.lblPrintSet);
            this.pnlPrintSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrintSet.Location = new System.Drawing.Point(216, 0);
            this.pnlPrintSet.Name = "pnlPrintSet";
            this.pnlPrintSet.Size = new System.Drawing.Size(298, 36);
            this.pnlPrintSet.TabIndex = 75;
            // 
            // pnlTagRight
            // 
            this.pnlTagRight.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTagRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTagRight.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTagRight.Controls.Add(this.pnlPrintSet);
            this.pnlTagRight.Controls.Add(this.pnlPrintStyle);
            this.pnlTagRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTagRight.Location = new System.Drawing.Point(130, 0);
            this.pnlTagRight.Name = "pnlTagRight";
            this.pnlTagRight.Size = new System.Drawing.Size(516, 36);
            this.pnlTagRight.TabIndex = 76;
            // 
            // pnlRightTitle
            // 
            this.pnlRightTitle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlRightTitle.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlRightTitle.Controls.Add(this.pnlTagRight);
            this.pnlRightTitle.Controls.Add(this.pnlTagLeft);
            this.pnlRightTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRightTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlRightTitle.Name = "pnlRightTitle";
            this.pnlRightTitle.Size = new System.Drawing.Size(646, 36);
            this.pnlRightTitle.TabIndex = 77;
            this.pnlRightTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(217)))), ((int)(((byte)(208)))));
            // 
            // pnlCB
            // 
            this.pnlCB.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlCB.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlCB.Controls.Add(this.pnlCBStyle);
            this.pnlCB.Controls.Add(this.pnlCBStyleLeft);
            this.pnlCB.Controls.Add(this.pnlRightTitle);
            this.pnlCB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCB.Location = new System.Drawing.Point(3, 3);
            this.pnlCB.Name = "pnlCB";
            this.pnlCB.Size = new System.Drawing.Size(646, 559);
            this.pnlCB.TabIndex = 78;
            // 
            // lblCbno
            // 
            this.lblCbno.AutoSize = true;
            this.lblCbno.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCbno.Location = new System.Drawing.Point(20, 27);
            this.lblCbno.Name = "lblCbno";
            this.lblCbno.Size = new System.Drawing.Size(53, 12);
            this.lblCbno.TabIndex = 79;
            this.lblCbno.Text = "厨部编号";
            // 
            // txtCbno
            // 
            this.txtCbno.Location = new System.Drawing.Point(81, 22);
            this.txtCbno.Name = "txtCbno";
            this.txtCbno.Size = new System.Drawing.Size(141, 21);
            this.txtCbno.TabIndex = 80;
            this.txtCbno.ReadOnly = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(20, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 81;
            this.label1.Text = "厨部分类";
            // 
            // txtType
            // 
            this.txtType.Location = new System.Drawing.Point(81, 67);
            this.txtType.Name = "txtType";
            this.txtType.Size = new System.Drawing.Size(141, 21);
            this.txtType.TabIndex = 82;
            this.txtType.ReadOnly = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(20, 117);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 83;
            this.label4.Text = "厨打规则";
            // 
            // cmbPrintRule
            // 
            this.cmbPrintRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintRule.FormattingEnabled = true;
            this.cmbPrintRule.Items.AddRange(new object[] {
                        "一菜一打",
                        "一单一打",
                        "一类一打"});
            this.cmbPrintRule.Location = new System.Drawing.Point(81, 113);
            this.cmbPrintRule.Name = "cmbPrintRule";
            this.cmbPrintRule.Size = new System.Drawing.Size(141, 20);
            this.cmbPrintRule.TabIndex = 84;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(260, 27);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 85;
            this.label5.Text = "厨打份数";
            // 
            // cmbPrintCount
            // 
            this.cmbPrintCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintCount.FormattingEnabled = true;
            this.cmbPrintCount.Items.AddRange(new object[] {
                        "1份",
                        "2份",
                        "3份",
                        "4份"});
            this.cmbPrintCount.Location = new System.Drawing.Point(321, 23);
            this.cmbPrintCount.Name = "cmbPrintCount";
            this.cmbPrintCount.Size = new System.Drawing.Size(141, 20);
            this.cmbPrintCount.TabIndex = 86;
            // 
            // lblLineCount
            // 
            this.lblLineCount.AutoSize = true;
            this.lblLineCount.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLineCount.Location = new System.Drawing.Point(260, 72);
            this.lblLineCount.Name = "lblLineCount";
            this.lblLineCount.Size = new System.Drawing.Size(53, 12);
            this.lblLineCount.TabIndex = 87;
            this.lblLineCount.Text = "走纸点数";
            // 
            // upLineCount
            // 
            this.upLineCount.Location = new System.Drawing.Point(321, 67);
            this.upLineCount.Maximum = new decimal(new int[] {
                        255,
                        0,
                        0,
                        0});
            this.upLineCount.Name = "upLineCount";
            this.upLineCount.Size = new System.Drawing.Size(141, 21);
            this.upLineCount.TabIndex = 88;
            this.upLineCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.upLineCount.Value = new decimal(new int[] {
                        5,
                        0,
                        0,
                        0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(260, 117);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 89;
            this.label6.Text = "多台多单";
            // 
            // btnMoreDesk
            // 
            this.btnMoreDesk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnMoreDesk.Location = new System.Drawing.Point(321, 108);
            this.btnMoreDesk.Name = "btnMoreDesk";
            this.btnMoreDesk.sGotText = "是";
            this.btnMoreDesk.Size = new System.Drawing.Size(87, 35);
            this.btnMoreDesk.sLostText = "否";
            this.btnMoreDesk.TabIndex = 90;
            this.btnMoreDesk.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.lblCbno);
            this.groupBox1.Controls.Add(this.txtCbno);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtType);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cmbPrintRule);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cmbPrintCount);
            this.groupBox1.Controls.Add(this.lblLineCount);
            this.groupBox1.Controls.Add(this.upLineCount);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.btnMoreDesk);
            this.groupBox1.ForeColor = System.Drawing.Color.Blue;
            this.groupBox1.Location = new System.Drawing.Point(10, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(620, 160);
            this.groupBox1.TabIndex = 91;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "厨打设置";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label8.Location = new System.Drawing.Point(8, 30);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 92;
            this.label8.Text = "打印机类型";
            // 
            // cmbPortType
            // 
            this.cmbPortType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPortType.FormattingEnabled = true;
            this.cmbPortType.Items.AddRange(new object[] {
                        "驱动",
                        "网口",
                        "串口"});
            this.cmbPortType.Location = new System.Drawing.Point(81, 26);
            this.cmbPortType.Name = "cmbPortType";
            this.cmbPortType.Size = new System.Drawing.Size(141, 20);
            this.cmbPortType.TabIndex = 93;
            this.cmbPortType.SelectedIndexChanged += new System.EventHandler(this.cmbPortType_SelectedIndexChanged);
            // 
            // lblPrintModel
            // 
            this.lblPrintModel.AutoSize = true;
            this.lblPrintModel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPrintModel.Location = new System.Drawing.Point(243, 30);
            this.lblPrintModel.Name = "lblPrintModel";
            this.lblPrintModel.Size = new System.Drawing.Size(65, 12);
            this.lblPrintModel.TabIndex = 94;
            this.lblPrintModel.Text = "打印机型号";
            // 
            // cmbPrintModel
            // 
            this.cmbPrintModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintModel.FormattingEnabled = true;
            this.cmbPrintModel.Items.AddRange(new object[] {
                        "示例 XP325-L",
                        "北洋 BTP-M388"});
            this.cmbPrintModel.Location = new System.Drawing.Point(315, 26);
            this.cmbPrintModel.Name = "cmbPrintModel";
            this.cmbPrintModel.Size = new System.Drawing.Size(141, 20);
            this.cmbPrintModel.TabIndex = 95;
            // 
            // lblNames
            // 
            this.lblNames.AutoSize = true;
            this.lblNames.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNames.Location = new System.Drawing.Point(8, 15);
            this.lblNames.Name = "lblNames";
            this.lblNames.Size = new System.Drawing.Size(53, 12);
            this.lblNames.TabIndex = 96;
            this.lblNames.Text = "打印机IP";
            // 
            // cmbNames
            // 
            this.cmbNames.FormattingEnabled = true;
            this.cmbNames.Location = new System.Drawing.Point(71, 11);
            this.cmbNames.Name = "cmbNames";
            this.cmbNames.Size = new System.Drawing.Size(148, 20);
            this.cmbNames.TabIndex = 97;
            // 
            // lblDataBits
            // 
            this.lblDataBits.AutoSize = true;
            this.lblDataBits.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDataBits.Location = new System.Drawing.Point(252, 15);
            this.lblDataBits.Name = "lblDataBits";
            this.lblDataBits.Size = new System.Drawing.Size(41, 12);
            this.lblDataBits.TabIndex = 98;
            this.lblDataBits.Text = "数据位";
            // 
            // cmbDataBits
            // 
            this.cmbDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataBits.FormattingEnabled = true;
            this.cmbDataBits.Items.AddRange(new object[] {
                        "5",
                        "6",
                        "7",
                        "8"});
            this.cmbDataBits.Location = new System.Drawing.Point(305, 11);
            this.cmbDataBits.Name = "cmbDataBits";
            this.cmbDataBits.Size = new System.Drawing.Size(141, 20);
            this.cmbDataBits.TabIndex = 99;
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.AutoSize = true;
            this.lblBaudRate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblBaudRate.Location = new System.Drawing.Point(20, 57);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Size = new System.Drawing.Size(41, 12);
            this.lblBaudRate.TabIndex = 100;
            this.lblBaudRate.Text = "波特率";
            // 
            // cmbBaudRate
            // 
            this.cmbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaudRate.FormattingEnabled = true;
            this.cmbBaudRate.Items.AddRange(new object[] {
                        "9600",
                        "19200",
                        "38400",
                        "57600",
                        "115200"});
            this.cmbBaudRate.Location = new System.Drawing.Point(71, 53);
            this.cmbBaudRate.Name = "cmbBaudRate";
            this.cmbBaudRate.Size = new System.Drawing.Size(148, 20);
            this.cmbBaudRate.TabIndex = 101;
            // 
            // lblStopBits
            // 
            this.lblStopBits.AutoSize = true;
            this.lblStopBits.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblStopBits.Location = new System.Drawing.Point(252, 57);
            this.lblStopBits.Name = "lblStopBits";
            this.lblStopBits.Size = new System.Drawing.Size(41, 12);
            this.lblStopBits.TabIndex = 102;
            this.lblStopBits.Text = "停止位";
            // 
            // cmbStopBits
            // 
            this.cmbStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStopBits.FormattingEnabled = true;
            this.cmbStopBits.Items.AddRange(new object[] {
                        "1",
                        "1.5",
                        "2"});
            this.cmbStopBits.Location = new System.Drawing.Point(305, 53);
            this.cmbStopBits.Name = "cmbStopBits";
            this.cmbStopBits.Size = new System.Drawing.Size(141, 20);
            this.cmbStopBits.TabIndex = 103;
            // 
            // pnlCom
            // 
            this.pnlCom.Controls.Add(this.lblNames);
            this.pnlCom.Controls.Add(this.cmbNames);
            this.pnlCom.Controls.Add(this.lblDataBits);
            this.pnlCom.Controls.Add(this.cmbDataBits);
            this.pnlCom.Controls.Add(this.lblBaudRate);
            this.pnlCom.Controls.Add(this.cmbBaudRate);
            this.pnlCom.Controls.Add(this.lblStopBits);
            this.pnlCom.Controls.Add(this.cmbStopBits);
            this.pnlCom.Location = new System.Drawing.Point(10, 55);
            this.pnlCom.Name = "pnlCom";
            this.pnlCom.Size = new System.Drawing.Size(600, 90);
            this.pnlCom.TabIndex = 104;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label9.Location = new System.Drawing.Point(8, 13);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 105;
            this.label9.Text = "切纸命令";
            // 
            // txtCutPaper
            // 
            this.txtCutPaper.Location = new System.Drawing.Point(71, 8);
            this.txtCutPaper.Name = "txtCutPaper";
            this.txtCutPaper.Size = new System.Drawing.Size(148, 21);
            this.txtCutPaper.TabIndex = 106;
            this.txtCutPaper.Text = "0x1d, 0x56, 0x42, 0x00";
            // 
            // pnlLine
            // 
            this.pnlLine.Controls.Add(this.label9);
            this.pnlLine.Controls.Add(this.txtCutPaper);
            this.pnlLine.Location = new System.Drawing.Point(10, 175);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new System.Drawing.Size(600, 37);
            this.pnlLine.TabIndex = 107;
            // 
            // lblNames_bak
            // 
            this.lblNames_bak.AutoSize = true;
            this.lblNames_bak.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNames_bak.Location = new System.Drawing.Point(18, 154);
            this.lblNames_bak.Name = "lblNames_bak";
            this.lblNames_bak.Size = new System.Drawing.Size(53, 12);
            this.lblNames_bak.TabIndex = 108;
            this.lblNames_bak.Text = "备用机IP";
            // 
            // cmbNames_bak
            // 
            this.cmbNames_bak.FormattingEnabled = true;
            this.cmbNames_bak.Location = new System.Drawing.Point(81, 150);
            this.cmbNames_bak.Name = "cmbNames_bak";
            this.cmbNames_bak.Size = new System.Drawing.Size(148, 20);
            this.cmbNames_bak.TabIndex = 109;
            // 
            // lblPrintModel_bak
            // 
            this.lblPrintModel_bak.AutoSize = true;
            this.lblPrintModel_bak.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPrintModel_bak.Location = new System.Drawing.Point(243, 154);
            this.lblPrintModel_bak.Name = "lblPrintModel_bak";
            this.lblPrintModel_bak.Size = new System.Drawing.Size(65, 12);
            this.lblPrintModel_bak.TabIndex = 110;
            this.lblPrintModel_bak.Text = "备用机型号";
            // 
            // cmbPrintModel_bak
            // 
            this.cmbPrintModel_bak.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintModel_bak.FormattingEnabled = true;
            this.cmbPrintModel_bak.Items.AddRange(new object[] {
                        "示例 XP325-L",
                        "北洋 BTP-M388"});
            this.cmbPrintModel_bak.Location = new System.Drawing.Point(315, 150);
            this.cmbPrintModel_bak.Name = "cmbPrintModel_bak";
            this.cmbPrintModel_bak.Size = new System.Drawing.Size(141, 20);
            this.cmbPrintModel_bak.TabIndex = 111;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(8, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 112;
            this.label2.Text = "备用切纸";
            // 
            // txtCutPaper_bak
            // 
            this.txtCutPaper_bak.Location = new System.Drawing.Point(71, 8);
            this.txtCutPaper_bak.Name = "txtCutPaper_bak";
            this.txtCutPaper_bak.Size = new System.Drawing.Size(148, 21);
            this.txtCutPaper_bak.TabIndex = 113;
            this.txtCutPaper_bak.Text = "0x1d, 0x56, 0x42, 0x00";
            // 
            // pnlLine_bak
            // 
            this.pnlLine_bak.Controls.Add(this.label2);
            this.pnlLine_bak.Controls.Add(this.txtCutPaper_bak);
            this.pnlLine_bak.Location = new System.Drawing.Point(10, 217);
            this.pnlLine_bak.Name = "pnlLine_bak";
            this.pnlLine_bak.Size = new System.Drawing.Size(600, 37);
            this.pnlLine_bak.TabIndex = 114;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(8, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 115;
            this.label3.Text = "追加命令";
            // 
            // txtAddCmd
            // 
            this.txtAddCmd.Location = new System.Drawing.Point(71, 8);
            this.txtAddCmd.Name = "txtAddCmd";
            this.txtAddCmd.Size = new System.Drawing.Size(148, 21);
            this.txtAddCmd.TabIndex = 116;
            // 
            // panelLineadd
            // 
            this.panelLineadd.Controls.Add(this.label3);
            this.panelLineadd.Controls.Add(this.txtAddCmd);
            this.panelLineadd.Location = new System.Drawing.Point(10, 254);
            this.panelLineadd.Name = "panelLineadd";
            this.panelLineadd.Size = new System.Drawing.Size(600, 37);
            this.panelLineadd.TabIndex = 117;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.cmbPortType);
            this.groupBox2.Controls.Add(this.lblPrintModel);
            this.groupBox2.Controls.Add(this.cmbPrintModel);
            this.groupBox2.Controls.Add(this.pnlCom);
            this.groupBox2.Controls.Add(this.lblNames_bak);
            this.groupBox2.Controls.Add(this.cmbNames_bak);
            this.groupBox2.Controls.Add(this.lblPrintModel_bak);
            this.groupBox2.Controls.Add(this.cmbPrintModel_bak);
            this.groupBox2.Controls.Add(this.pnlLine);
            this.groupBox2.Controls.Add(this.pnlLine_bak);
            this.groupBox2.Controls.Add(this.panelLineadd);
            this.groupBox2.ForeColor = System.Drawing.Color.Blue;
            this.groupBox2.Location = new System.Drawing.Point(10, 175);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(620, 300);
            this.groupBox2.TabIndex = 118;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "打印机设置";
            // 
            // pnlPrint
            // 
            this.pnlPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlPrint.Controls.Add(this.groupBox2);
            this.pnlPrint.Controls.Add(this.groupBox1);
            this.pnlPrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrint.Location = new System.Drawing.Point(3, 3);
            this.pnlPrint.Name = "pnlPrint";
            this.pnlPrint.Size = new System.Drawing.Size(646, 559);
            this.pnlPrint.TabIndex = 119;
            this.pnlPrint.BackColor = System.Drawing.Color.White;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.pnlCB);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(652, 565);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "打印方案";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.pnlPrint);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(652, 565);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "打印机设置";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(660, 591);
            this.tabControl1.TabIndex = 120;
            // 
            // btnPrintTest
            // 
            this.btnPrintTest.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnPrintTest.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrintTest.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Highlighted;
            this.btnPrintTest.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnPrintTest.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnPrintTest.ButtonText = "测试打印";
            this.btnPrintTest.buttonValue = null;
            this.btnPrintTest.CornerRadius = 8;
            this.btnPrintTest.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPrintTest.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnPrintTest.Grp = ((ushort)(2));
            this.btnPrintTest.Location = new System.Drawing.Point(160, 6);
            this.btnPrintTest.Name = "btnPrintTest";
            this.btnPrintTest.Size = new System.Drawing.Size(100, 50);
            this.btnPrintTest.TabIndex = 121;
            this.btnPrintTest.TabStop = false;
            this.btnPrintTest.Text = "测试打印";
            this.btnPrintTest.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrintTest.UseVisualStyleBackColor = true;
            this.btnPrintTest.Click += new System.EventHandler(this.btnPrintTest_Click);
            // 
            // btnSave
            // 
            this.btnSave.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnSave.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSave.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Pressed;
            this.btnSave.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnSave.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnSave.ButtonText = "保 存";
            this.btnSave.buttonValue = null;
            this.btnSave.CornerRadius = 8;
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSave.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnSave.Grp = ((ushort)(2));
            this.btnSave.Location = new System.Drawing.Point(380, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 50);
            this.btnSave.TabIndex = 122;
            this.btnSave.TabStop = false;
            this.btnSave.Text = "保 存";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnCancle.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancle.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnCancle.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnCancle.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnCancle.ButtonText = "取 消";
            this.btnCancle.buttonValue = null;
            this.btnCancle.CornerRadius = 8;
            this.btnCancle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancle.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnCancle.Grp = ((ushort)(2));
            this.btnCancle.Location = new System.Drawing.Point(500, 6);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(100, 50);
            this.btnCancle.TabIndex = 123;
            this.btnCancle.TabStop = false;
            this.btnCancle.Text = "取 消";
            this.btnCancle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // pnlRightButtom
            // 
            this.pnlRightButtom.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlRightButtom.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlRightButtom.Controls.Add(this.btnPrintTest);
            this.pnlRightButtom.Controls.Add(this.btnSave);
            this.pnlRightButtom.Controls.Add(this.btnCancle);
            this.pnlRightButtom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlRightButtom.Location = new System.Drawing.Point(0, 591);
            this.pnlRightButtom.Name = "pnlRightButtom";
            this.pnlRightButtom.Size = new System.Drawing.Size(662, 62);
            this.pnlRightButtom.TabIndex = 124;
            // 
            // pnlRight
            // 
            this.pnlRight.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlRight.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlRight.Controls.Add(this.tabControl1);
            this.pnlRight.Controls.Add(this.pnlRightButtom);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(334, 66);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(664, 563);
            this.pnlRight.TabIndex = 125;
            // 
            // pnlMain
            // 
            this.pnlMain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMain.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Controls.Add(this.pnlRight);
            this.pnlMain.Controls.Add(this.pnlLeft);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 50);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1000, 631);
            this.pnlMain.TabIndex = 126;
            // 
            // FrmProjectSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1000, 681);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlTitle);
            this.Name = "FrmProjectSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "厨部设置";
            this.Load += new System.EventHandler(this.FrmProjectSet_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlRightButtom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintTest)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.pnlPrint.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.panelLineadd.PerformLayout();
            this.panelLineadd.ResumeLayout(false);
            this.pnlLine_bak.PerformLayout();
            this.pnlLine_bak.ResumeLayout(false);
            this.pnlLine.PerformLayout();
            this.pnlLine.ResumeLayout(false);
            this.pnlCom.PerformLayout();
            this.pnlCom.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnMoreDesk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upLineCount)).EndInit();
            this.pnlCB.ResumeLayout(false);
            this.pnlRightTitle.ResumeLayout(false);
            this.pnlTagRight.ResumeLayout(false);
            this.pnlPrintSet.ResumeLayout(false);
            this.pnlPrintStyle.ResumeLayout(false);
            this.pnlTagLeft.ResumeLayout(false);
            this.pnlSheetType.ResumeLayout(false);
            this.pnlCBStyle.ResumeLayout(false);
            this.pnlCBStyleLeft.ResumeLayout(false);
            this.pnlTranItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnTranItemStyle)).EndInit();
            this.panelEx2.ResumeLayout(false);
            this.pnlPrepareMealStyle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnPrepareMealStyle)).EndInit();
            this.pnlPrepareMeal.ResumeLayout(false);
            this.pnlDishStyle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDishStyle)).EndInit();
            this.pnlDish.ResumeLayout(false);
            this.pnlCallUpStyle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCallUpStyle)).EndInit();
            this.pnlCallUp.ResumeLayout(false);
            this.pnlChagStyle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnChagStyle)).EndInit();
            this.pnlChag.ResumeLayout(false);
            this.pnlUpCallStyle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnUpCallStyle)).EndInit();
            this.pnlUpCall.ResumeLayout(false);
            this.pnlReturnStyle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnReturnStyle)).EndInit();
            this.pnlReturn.ResumeLayout(false);
            this.pnlReminderStyle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnReminderStyle)).EndInit();
            this.pnlReminder.ResumeLayout(false);
            this.pnlMsgStyle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnMsgStyle)).EndInit();
            this.pnlMsg.ResumeLayout(false);
            this.pnlDetailStyle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDetailStyle)).EndInit();
            this.pnlDetail.ResumeLayout(false);
            this.pnlTotalStyle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnTotalStyle)).EndInit();
            this.pnlTotal.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCBList)).EndInit();
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnHandover)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBillOfAccounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddPrintStyle)).EndInit();
            this.pnlTitle.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
