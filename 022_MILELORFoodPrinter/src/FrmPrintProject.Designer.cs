using MILELOR.Food.ControlEx;

namespace MILELOR.Food.Printer
{
    partial class FrmPrintProject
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrintProject));
			this.dgvList = new System.Windows.Forms.DataGridView();
			this.ColProjectID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColProjectName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColSheetType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColPrintStyle = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColSheetTypeNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColPrintNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.pnlLine = new System.Windows.Forms.Panel();
			this.label9 = new System.Windows.Forms.Label();
			this.txtCutPaper = new System.Windows.Forms.TextBox();
			this.pnlCom = new System.Windows.Forms.Panel();
			this.lblNames = new System.Windows.Forms.Label();
			this.cmbNames = new System.Windows.Forms.ComboBox();
			this.cmbStopBits = new System.Windows.Forms.ComboBox();
			this.cmbDataBits = new System.Windows.Forms.ComboBox();
			this.lblStopBits = new System.Windows.Forms.Label();
			this.lblBaudRate = new System.Windows.Forms.Label();
			this.lblDataBits = new System.Windows.Forms.Label();
			this.cmbBaudRate = new System.Windows.Forms.ComboBox();
			this.cmbPrintModel = new System.Windows.Forms.ComboBox();
			this.lblPrintModel = new System.Windows.Forms.Label();
			this.cmbPortType = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtCbno = new System.Windows.Forms.TextBox();
			this.lblCbno = new System.Windows.Forms.Label();
			this.txtSheetType = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtType = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnPrintStyle = new MILELOR.Food.ControlEx.ButtonEx(this.components);
			this.lblLineCount = new System.Windows.Forms.Label();
			this.upLineCount = new System.Windows.Forms.NumericUpDown();
			this.cmbPrintCount = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.cmbPrintStyle = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.cmbPrintRule = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.pnlTitle = new System.Windows.Forms.Panel();
			this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.btnClose = new MILELOR.Food.ControlEx.ButtonForImage();
			this.label11 = new System.Windows.Forms.Label();
			this.btnCancle = new MILELOR.Food.ControlEx.ButtonEx(this.components);
			this.btnSave = new MILELOR.Food.ControlEx.ButtonEx(this.components);
			this.pnlLeft = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.pnlMain = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.pnlRightTop = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.pnlRightButtom = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabType = new System.Windows.Forms.TabPage();
			this.panelEx5 = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.panelEx17 = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.lblHCJStyle = new MILELOR.Food.ControlEx.LabelEx(this.components);
			this.lblCBStyle = new MILELOR.Food.ControlEx.LabelEx(this.components);
			this.tabControl2 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.pnlCBStyle = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.pnlCBStyleRight = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.pnlUnionPrint = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.pnlChagPrint = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.pnlDeskPrint = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.pnlReturnPrint = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.pnlReminderPrint = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.pnlTurnPrint = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.pnlMsgPrint = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.pnlDetailPrint = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.pnlTotalPrint = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.pnlCBStyleLeft = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.panelEx23 = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.labelEx9 = new MILELOR.Food.ControlEx.LabelEx(this.components);
			this.panelEx22 = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.labelEx8 = new MILELOR.Food.ControlEx.LabelEx(this.components);
			this.panelEx21 = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.labelEx7 = new MILELOR.Food.ControlEx.LabelEx(this.components);
			this.panelEx20 = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.labelEx6 = new MILELOR.Food.ControlEx.LabelEx(this.components);
			this.panelEx19 = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.labelEx5 = new MILELOR.Food.ControlEx.LabelEx(this.components);
			this.panelEx18 = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.labelEx4 = new MILELOR.Food.ControlEx.LabelEx(this.components);
			this.panelEx13 = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
			this.panelEx15 = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
			this.panelEx14 = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.pnlHCJStyle = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.pnlHCJStyleRight = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.pnlDishPrint = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.pnlHCJStyleLeft = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.panelEx6 = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.labelEx10 = new MILELOR.Food.ControlEx.LabelEx(this.components);
			this.panelEx7 = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.btnSaveType = new MILELOR.Food.ControlEx.ButtonEx(this.components);
			this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.dgvCBList = new System.Windows.Forms.DataGridView();
			this.colSort = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCls = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tabPrint = new System.Windows.Forms.TabPage();
			this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
			this.cbxDishPrint = new System.Windows.Forms.CheckBox();
			this.cbxUnionPrint = new System.Windows.Forms.CheckBox();
			this.cbxChagPrint = new System.Windows.Forms.CheckBox();
			this.cbxDeskPrint = new System.Windows.Forms.CheckBox();
			this.cbxReturnPrint = new System.Windows.Forms.CheckBox();
			this.cbxReminderPrint = new System.Windows.Forms.CheckBox();
			this.cbxTurnPrint = new System.Windows.Forms.CheckBox();
			this.cbxMsgPrint = new System.Windows.Forms.CheckBox();
			this.cbxDetailPrint = new System.Windows.Forms.CheckBox();
			this.cbxTotalPrint = new System.Windows.Forms.CheckBox();
			this.btnInfoSet = new MILELOR.Food.ControlEx.ButtonEx(this.components);
			this.btnTypeSet = new MILELOR.Food.ControlEx.ButtonEx(this.components);
			((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.pnlLine.SuspendLayout();
			this.pnlCom.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnPrintStyle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.upLineCount)).BeginInit();
			this.pnlTitle.SuspendLayout();
			this.panelEx1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnCancle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
			this.pnlLeft.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.pnlRightTop.SuspendLayout();
			this.pnlRightButtom.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabType.SuspendLayout();
			this.panelEx5.SuspendLayout();
			this.panelEx17.SuspendLayout();
			this.tabControl2.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.pnlCBStyle.SuspendLayout();
			this.pnlCBStyleRight.SuspendLayout();
			this.pnlCBStyleLeft.SuspendLayout();
			this.panelEx23.SuspendLayout();
			this.panelEx22.SuspendLayout();
			this.panelEx21.SuspendLayout();
			this.panelEx20.SuspendLayout();
			this.panelEx19.SuspendLayout();
			this.panelEx18.SuspendLayout();
			this.panelEx13.SuspendLayout();
			this.panelEx15.SuspendLayout();
			this.panelEx14.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.pnlHCJStyle.SuspendLayout();
			this.pnlHCJStyleRight.SuspendLayout();
			this.pnlHCJStyleLeft.SuspendLayout();
			this.panelEx6.SuspendLayout();
			this.panelEx7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnSaveType)).BeginInit();
			this.panelEx4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvCBList)).BeginInit();
			this.tabPrint.SuspendLayout();
			this.panelEx2.SuspendLayout();
			this.panelEx3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnInfoSet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnTypeSet)).BeginInit();
			this.SuspendLayout();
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
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(58)))), ((int)(((byte)(86)))));
			dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(235)))), ((int)(((byte)(226)))));
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvList.ColumnHeadersHeight = 40;
			this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColProjectID,
            this.ColProjectName,
            this.ColSheetType,
            this.ColPrintStyle,
            this.ColSheetTypeNo,
            this.ColPrintNo});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(63)))), ((int)(((byte)(63)))));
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
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(217)))), ((int)(((byte)(208)))));
			dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dgvList.RowHeadersVisible = false;
			this.dgvList.RowHeadersWidth = 50;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			this.dgvList.RowsDefaultCellStyle = dataGridViewCellStyle4;
			this.dgvList.RowTemplate.Height = 30;
			this.dgvList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvList.Size = new System.Drawing.Size(332, 551);
			this.dgvList.TabIndex = 0;
			this.dgvList.SelectionChanged += new System.EventHandler(this.dgvList_SelectionChanged);
			// 
			// ColProjectID
			// 
			this.ColProjectID.DataPropertyName = "cb_no";
			this.ColProjectID.HeaderText = "编号";
			this.ColProjectID.Name = "ColProjectID";
			this.ColProjectID.ReadOnly = true;
			this.ColProjectID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.ColProjectID.Visible = false;
			this.ColProjectID.Width = 50;
			// 
			// ColProjectName
			// 
			this.ColProjectName.DataPropertyName = "cb_name";
			this.ColProjectName.HeaderText = "厨部名称";
			this.ColProjectName.Name = "ColProjectName";
			this.ColProjectName.ReadOnly = true;
			this.ColProjectName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.ColProjectName.Width = 130;
			// 
			// ColSheetType
			// 
			this.ColSheetType.HeaderText = "单据类型";
			this.ColSheetType.Name = "ColSheetType";
			this.ColSheetType.ReadOnly = true;
			// 
			// ColPrintStyle
			// 
			this.ColPrintStyle.HeaderText = "厨打格式";
			this.ColPrintStyle.Name = "ColPrintStyle";
			this.ColPrintStyle.ReadOnly = true;
			// 
			// ColSheetTypeNo
			// 
			this.ColSheetTypeNo.HeaderText = "单据类型编号";
			this.ColSheetTypeNo.Name = "ColSheetTypeNo";
			this.ColSheetTypeNo.ReadOnly = true;
			this.ColSheetTypeNo.Visible = false;
			// 
			// ColPrintNo
			// 
			this.ColPrintNo.HeaderText = "格式编号";
			this.ColPrintNo.Name = "ColPrintNo";
			this.ColPrintNo.ReadOnly = true;
			this.ColPrintNo.Visible = false;
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.Color.White;
			this.groupBox2.Controls.Add(this.pnlLine);
			this.groupBox2.Controls.Add(this.pnlCom);
			this.groupBox2.Controls.Add(this.cmbPrintModel);
			this.groupBox2.Controls.Add(this.lblPrintModel);
			this.groupBox2.Controls.Add(this.cmbPortType);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.ForeColor = System.Drawing.Color.Blue;
			this.groupBox2.Location = new System.Drawing.Point(5, 238);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(456, 222);
			this.groupBox2.TabIndex = 9;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "打印机设置";
			// 
			// pnlLine
			// 
			this.pnlLine.Controls.Add(this.label9);
			this.pnlLine.Controls.Add(this.txtCutPaper);
			this.pnlLine.Location = new System.Drawing.Point(10, 63);
			this.pnlLine.Name = "pnlLine";
			this.pnlLine.Size = new System.Drawing.Size(438, 37);
			this.pnlLine.TabIndex = 14;
			this.pnlLine.Visible = false;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label9.Location = new System.Drawing.Point(8, 13);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(53, 12);
			this.label9.TabIndex = 13;
			this.label9.Text = "切纸命令";
			// 
			// txtCutPaper
			// 
			this.txtCutPaper.Location = new System.Drawing.Point(71, 7);
			this.txtCutPaper.Name = "txtCutPaper";
			this.txtCutPaper.Size = new System.Drawing.Size(141, 21);
			this.txtCutPaper.TabIndex = 3;
			this.txtCutPaper.Text = "0x1d, 0x56, 0x42, 0x00";
			// 
			// pnlCom
			// 
			this.pnlCom.Controls.Add(this.lblNames);
			this.pnlCom.Controls.Add(this.cmbNames);
			this.pnlCom.Controls.Add(this.cmbStopBits);
			this.pnlCom.Controls.Add(this.cmbDataBits);
			this.pnlCom.Controls.Add(this.lblStopBits);
			this.pnlCom.Controls.Add(this.lblBaudRate);
			this.pnlCom.Controls.Add(this.lblDataBits);
			this.pnlCom.Controls.Add(this.cmbBaudRate);
			this.pnlCom.Location = new System.Drawing.Point(10, 113);
			this.pnlCom.Name = "pnlCom";
			this.pnlCom.Size = new System.Drawing.Size(438, 95);
			this.pnlCom.TabIndex = 16;
			// 
			// lblNames
			// 
			this.lblNames.AutoSize = true;
			this.lblNames.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblNames.Location = new System.Drawing.Point(8, 15);
			this.lblNames.Name = "lblNames";
			this.lblNames.Size = new System.Drawing.Size(53, 12);
			this.lblNames.TabIndex = 11;
			this.lblNames.Text = "打印机IP";
			// 
			// cmbNames
			// 
			this.cmbNames.FormattingEnabled = true;
			this.cmbNames.Location = new System.Drawing.Point(71, 7);
			this.cmbNames.Name = "cmbNames";
			this.cmbNames.Size = new System.Drawing.Size(141, 20);
			this.cmbNames.TabIndex = 12;
			// 
			// cmbStopBits
			// 
			this.cmbStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbStopBits.FormattingEnabled = true;
			this.cmbStopBits.Items.AddRange(new object[] {
            "1",
            "1.5",
            "2"});
			this.cmbStopBits.Location = new System.Drawing.Point(295, 49);
			this.cmbStopBits.Name = "cmbStopBits";
			this.cmbStopBits.Size = new System.Drawing.Size(141, 20);
			this.cmbStopBits.TabIndex = 12;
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
			this.cmbDataBits.Location = new System.Drawing.Point(295, 7);
			this.cmbDataBits.Name = "cmbDataBits";
			this.cmbDataBits.Size = new System.Drawing.Size(141, 20);
			this.cmbDataBits.TabIndex = 12;
			// 
			// lblStopBits
			// 
			this.lblStopBits.AutoSize = true;
			this.lblStopBits.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblStopBits.Location = new System.Drawing.Point(242, 57);
			this.lblStopBits.Name = "lblStopBits";
			this.lblStopBits.Size = new System.Drawing.Size(41, 12);
			this.lblStopBits.TabIndex = 11;
			this.lblStopBits.Text = "停止位";
			// 
			// lblBaudRate
			// 
			this.lblBaudRate.AutoSize = true;
			this.lblBaudRate.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblBaudRate.Location = new System.Drawing.Point(20, 57);
			this.lblBaudRate.Name = "lblBaudRate";
			this.lblBaudRate.Size = new System.Drawing.Size(41, 12);
			this.lblBaudRate.TabIndex = 11;
			this.lblBaudRate.Text = "波特率";
			// 
			// lblDataBits
			// 
			this.lblDataBits.AutoSize = true;
			this.lblDataBits.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblDataBits.Location = new System.Drawing.Point(242, 15);
			this.lblDataBits.Name = "lblDataBits";
			this.lblDataBits.Size = new System.Drawing.Size(41, 12);
			this.lblDataBits.TabIndex = 11;
			this.lblDataBits.Text = "数据位";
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
			this.cmbBaudRate.Location = new System.Drawing.Point(71, 49);
			this.cmbBaudRate.Name = "cmbBaudRate";
			this.cmbBaudRate.Size = new System.Drawing.Size(141, 20);
			this.cmbBaudRate.TabIndex = 12;
			// 
			// cmbPrintModel
			// 
			this.cmbPrintModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPrintModel.FormattingEnabled = true;
			this.cmbPrintModel.Items.AddRange(new object[] {
            "cylevo ELRETRA325-L",
            "北洋 BTP-M388"});
			this.cmbPrintModel.Location = new System.Drawing.Point(305, 26);
			this.cmbPrintModel.Name = "cmbPrintModel";
			this.cmbPrintModel.Size = new System.Drawing.Size(141, 20);
			this.cmbPrintModel.TabIndex = 12;
			// 
			// lblPrintModel
			// 
			this.lblPrintModel.AutoSize = true;
			this.lblPrintModel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblPrintModel.Location = new System.Drawing.Point(233, 30);
			this.lblPrintModel.Name = "lblPrintModel";
			this.lblPrintModel.Size = new System.Drawing.Size(65, 12);
			this.lblPrintModel.TabIndex = 11;
			this.lblPrintModel.Text = "打印机型号";
			// 
			// cmbPortType
			// 
			this.cmbPortType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPortType.FormattingEnabled = true;
			this.cmbPortType.Items.AddRange(new object[] {
            "驱动",
            "网口",
            "串口"});
			this.cmbPortType.Location = new System.Drawing.Point(80, 26);
			this.cmbPortType.Name = "cmbPortType";
			this.cmbPortType.Size = new System.Drawing.Size(141, 20);
			this.cmbPortType.TabIndex = 12;
			this.cmbPortType.SelectedIndexChanged += new System.EventHandler(this.cmbPortType_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label8.Location = new System.Drawing.Point(8, 30);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(65, 12);
			this.label8.TabIndex = 11;
			this.label8.Text = "打印机类型";
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.White;
			this.groupBox1.Controls.Add(this.txtCbno);
			this.groupBox1.Controls.Add(this.lblCbno);
			this.groupBox1.Controls.Add(this.txtSheetType);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.txtType);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.btnPrintStyle);
			this.groupBox1.Controls.Add(this.lblLineCount);
			this.groupBox1.Controls.Add(this.upLineCount);
			this.groupBox1.Controls.Add(this.cmbPrintCount);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.cmbPrintStyle);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.cmbPrintRule);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.groupBox1.ForeColor = System.Drawing.Color.Blue;
			this.groupBox1.Location = new System.Drawing.Point(5, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(456, 216);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "厨打设置";
			// 
			// txtCbno
			// 
			this.txtCbno.Enabled = false;
			this.txtCbno.Location = new System.Drawing.Point(81, 24);
			this.txtCbno.Name = "txtCbno";
			this.txtCbno.Size = new System.Drawing.Size(141, 21);
			this.txtCbno.TabIndex = 21;
			this.txtCbno.Text = "000001";
			// 
			// lblCbno
			// 
			this.lblCbno.AutoSize = true;
			this.lblCbno.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblCbno.Location = new System.Drawing.Point(20, 27);
			this.lblCbno.Name = "lblCbno";
			this.lblCbno.Size = new System.Drawing.Size(53, 12);
			this.lblCbno.TabIndex = 20;
			this.lblCbno.Text = "厨部编号";
			// 
			// txtSheetType
			// 
			this.txtSheetType.Enabled = false;
			this.txtSheetType.Location = new System.Drawing.Point(81, 117);
			this.txtSheetType.Name = "txtSheetType";
			this.txtSheetType.Size = new System.Drawing.Size(141, 21);
			this.txtSheetType.TabIndex = 19;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label2.Location = new System.Drawing.Point(20, 119);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 12);
			this.label2.TabIndex = 18;
			this.label2.Text = "单据类型";
			// 
			// txtType
			// 
			this.txtType.Enabled = false;
			this.txtType.Location = new System.Drawing.Point(81, 69);
			this.txtType.Name = "txtType";
			this.txtType.Size = new System.Drawing.Size(141, 21);
			this.txtType.TabIndex = 17;
			this.txtType.Text = "厨部";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label1.Location = new System.Drawing.Point(20, 72);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 12);
			this.label1.TabIndex = 16;
			this.label1.Text = "厨部分类";
			// 
			// btnPrintStyle
			// 
			this.btnPrintStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
			this.btnPrintStyle.BorderType = System.Windows.Forms.DockStyle.None;
			this.btnPrintStyle.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Highlighted;
			this.btnPrintStyle.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
			this.btnPrintStyle.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
			this.btnPrintStyle.ButtonText = "设计厨打格式";
			this.btnPrintStyle.buttonValue = null;
			this.btnPrintStyle.CornerRadius = 8;
			this.btnPrintStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.btnPrintStyle.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
			this.btnPrintStyle.Grp = ((ushort)(2));
			this.btnPrintStyle.Location = new System.Drawing.Point(305, 151);
			this.btnPrintStyle.Name = "btnPrintStyle";
			this.btnPrintStyle.Size = new System.Drawing.Size(141, 50);
			this.btnPrintStyle.TabIndex = 15;
			this.btnPrintStyle.TabStop = false;
			this.btnPrintStyle.Text = "设计厨打格式";
			this.btnPrintStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnPrintStyle.UseVisualStyleBackColor = true;
			this.btnPrintStyle.Click += new System.EventHandler(this.btnPrintStyle_Click);
			// 
			// lblLineCount
			// 
			this.lblLineCount.AutoSize = true;
			this.lblLineCount.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblLineCount.Location = new System.Drawing.Point(245, 73);
			this.lblLineCount.Name = "lblLineCount";
			this.lblLineCount.Size = new System.Drawing.Size(53, 12);
			this.lblLineCount.TabIndex = 13;
			this.lblLineCount.Text = "走纸点数";
			// 
			// upLineCount
			// 
			this.upLineCount.Location = new System.Drawing.Point(305, 70);
			this.upLineCount.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.upLineCount.Name = "upLineCount";
			this.upLineCount.Size = new System.Drawing.Size(141, 21);
			this.upLineCount.TabIndex = 14;
			this.upLineCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.upLineCount.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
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
			this.cmbPrintCount.Location = new System.Drawing.Point(306, 25);
			this.cmbPrintCount.Name = "cmbPrintCount";
			this.cmbPrintCount.Size = new System.Drawing.Size(141, 20);
			this.cmbPrintCount.TabIndex = 12;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label5.Location = new System.Drawing.Point(245, 27);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(53, 12);
			this.label5.TabIndex = 11;
			this.label5.Text = "厨打份数";
			// 
			// cmbPrintStyle
			// 
			this.cmbPrintStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPrintStyle.FormattingEnabled = true;
			this.cmbPrintStyle.Location = new System.Drawing.Point(305, 118);
			this.cmbPrintStyle.Name = "cmbPrintStyle";
			this.cmbPrintStyle.Size = new System.Drawing.Size(141, 20);
			this.cmbPrintStyle.TabIndex = 10;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label6.Location = new System.Drawing.Point(245, 119);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(53, 12);
			this.label6.TabIndex = 9;
			this.label6.Text = "厨打格式";
			// 
			// cmbPrintRule
			// 
			this.cmbPrintRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPrintRule.FormattingEnabled = true;
			this.cmbPrintRule.Items.AddRange(new object[] {
            "一菜一打",
            "一单一打",
            "一类一打"});
			this.cmbPrintRule.Location = new System.Drawing.Point(81, 164);
			this.cmbPrintRule.Name = "cmbPrintRule";
			this.cmbPrintRule.Size = new System.Drawing.Size(141, 20);
			this.cmbPrintRule.TabIndex = 10;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label4.Location = new System.Drawing.Point(20, 165);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(53, 12);
			this.label4.TabIndex = 9;
			this.label4.Text = "厨打规则";
			// 
			// pnlTitle
			// 
			this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
			this.pnlTitle.Controls.Add(this.panelEx1);
			this.pnlTitle.Controls.Add(this.label11);
			this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTitle.Location = new System.Drawing.Point(0, 0);
			this.pnlTitle.Name = "pnlTitle";
			this.pnlTitle.Size = new System.Drawing.Size(819, 50);
			this.pnlTitle.TabIndex = 0;
			this.pnlTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseDown);
			// 
			// panelEx1
			// 
			this.panelEx1.BackColor = System.Drawing.Color.Transparent;
			this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
			this.panelEx1.Controls.Add(this.btnClose);
			this.panelEx1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelEx1.Location = new System.Drawing.Point(775, 0);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(44, 50);
			this.panelEx1.TabIndex = 18;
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
			this.btnClose.TabIndex = 15;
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
			this.label11.TabIndex = 17;
			this.label11.Text = "厨部设置";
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
			this.btnCancle.Location = new System.Drawing.Point(350, 17);
			this.btnCancle.Name = "btnCancle";
			this.btnCancle.Size = new System.Drawing.Size(85, 50);
			this.btnCancle.TabIndex = 35;
			this.btnCancle.TabStop = false;
			this.btnCancle.Text = "取消(Esc)";
			this.btnCancle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnCancle.UseVisualStyleBackColor = true;
			this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
			// 
			// btnSave
			// 
			this.btnSave.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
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
			this.btnSave.Location = new System.Drawing.Point(237, 17);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(85, 50);
			this.btnSave.TabIndex = 34;
			this.btnSave.TabStop = false;
			this.btnSave.Text = "保  存";
			this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// pnlLeft
			// 
			this.pnlLeft.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(217)))), ((int)(((byte)(208)))));
			this.pnlLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlLeft.BorderType = System.Windows.Forms.DockStyle.Fill;
			this.pnlLeft.Controls.Add(this.dgvList);
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.Location = new System.Drawing.Point(3, 3);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(334, 553);
			this.pnlLeft.TabIndex = 36;
			// 
			// pnlMain
			// 
			this.pnlMain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlMain.BorderType = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Controls.Add(this.pnlRightTop);
			this.pnlMain.Controls.Add(this.pnlRightButtom);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(337, 3);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(468, 553);
			this.pnlMain.TabIndex = 37;
			// 
			// pnlRightTop
			// 
			this.pnlRightTop.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.pnlRightTop.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlRightTop.Controls.Add(this.groupBox2);
			this.pnlRightTop.Controls.Add(this.groupBox1);
			this.pnlRightTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRightTop.Location = new System.Drawing.Point(0, 0);
			this.pnlRightTop.Name = "pnlRightTop";
			this.pnlRightTop.Size = new System.Drawing.Size(466, 473);
			this.pnlRightTop.TabIndex = 40;
			// 
			// pnlRightButtom
			// 
			this.pnlRightButtom.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.pnlRightButtom.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlRightButtom.Controls.Add(this.btnSave);
			this.pnlRightButtom.Controls.Add(this.btnCancle);
			this.pnlRightButtom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlRightButtom.Location = new System.Drawing.Point(0, 473);
			this.pnlRightButtom.Name = "pnlRightButtom";
			this.pnlRightButtom.Size = new System.Drawing.Size(466, 78);
			this.pnlRightButtom.TabIndex = 39;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabType);
			this.tabControl1.Controls.Add(this.tabPrint);
			this.tabControl1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.tabControl1.Location = new System.Drawing.Point(2, 44);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(816, 585);
			this.tabControl1.TabIndex = 38;
			// 
			// tabType
			// 
			this.tabType.Controls.Add(this.panelEx5);
			this.tabType.Controls.Add(this.panelEx4);
			this.tabType.Location = new System.Drawing.Point(4, 22);
			this.tabType.Name = "tabType";
			this.tabType.Padding = new System.Windows.Forms.Padding(3);
			this.tabType.Size = new System.Drawing.Size(808, 559);
			this.tabType.TabIndex = 0;
			this.tabType.Text = "单据类型设置";
			this.tabType.UseVisualStyleBackColor = true;
			// 
			// panelEx5
			// 
			this.panelEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.panelEx5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelEx5.BorderType = System.Windows.Forms.DockStyle.Fill;
			this.panelEx5.Controls.Add(this.panelEx17);
			this.panelEx5.Controls.Add(this.tabControl2);
			this.panelEx5.Controls.Add(this.panelEx7);
			this.panelEx5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEx5.Location = new System.Drawing.Point(337, 3);
			this.panelEx5.Name = "panelEx5";
			this.panelEx5.Size = new System.Drawing.Size(468, 553);
			this.panelEx5.TabIndex = 38;
			// 
			// panelEx17
			// 
			this.panelEx17.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.panelEx17.BorderType = System.Windows.Forms.DockStyle.None;
			this.panelEx17.Controls.Add(this.lblHCJStyle);
			this.panelEx17.Controls.Add(this.lblCBStyle);
			this.panelEx17.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEx17.Location = new System.Drawing.Point(0, 0);
			this.panelEx17.Name = "panelEx17";
			this.panelEx17.Size = new System.Drawing.Size(466, 48);
			this.panelEx17.TabIndex = 41;
			// 
			// lblHCJStyle
			// 
			this.lblHCJStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
			this.lblHCJStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.lblHCJStyle.BorderType = System.Windows.Forms.DockStyle.None;
			this.lblHCJStyle.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblHCJStyle.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.lblHCJStyle.Location = new System.Drawing.Point(176, 5);
			this.lblHCJStyle.Name = "lblHCJStyle";
			this.lblHCJStyle.Size = new System.Drawing.Size(144, 38);
			this.lblHCJStyle.TabIndex = 1;
			this.lblHCJStyle.Text = "划菜间打印格式";
			this.lblHCJStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCBStyle
			// 
			this.lblCBStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
			this.lblCBStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.lblCBStyle.BorderType = System.Windows.Forms.DockStyle.None;
			this.lblCBStyle.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblCBStyle.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.lblCBStyle.Location = new System.Drawing.Point(7, 4);
			this.lblCBStyle.Name = "lblCBStyle";
			this.lblCBStyle.Size = new System.Drawing.Size(115, 38);
			this.lblCBStyle.TabIndex = 0;
			this.lblCBStyle.Text = "厨部打印格式";
			this.lblCBStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabControl2
			// 
			this.tabControl2.Controls.Add(this.tabPage1);
			this.tabControl2.Controls.Add(this.tabPage2);
			this.tabControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tabControl2.Location = new System.Drawing.Point(0, 26);
			this.tabControl2.Name = "tabControl2";
			this.tabControl2.SelectedIndex = 0;
			this.tabControl2.Size = new System.Drawing.Size(466, 462);
			this.tabControl2.TabIndex = 40;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.pnlCBStyle);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(458, 436);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// pnlCBStyle
			// 
			this.pnlCBStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.pnlCBStyle.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlCBStyle.Controls.Add(this.pnlCBStyleRight);
			this.pnlCBStyle.Controls.Add(this.pnlCBStyleLeft);
			this.pnlCBStyle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlCBStyle.Location = new System.Drawing.Point(3, 3);
			this.pnlCBStyle.Name = "pnlCBStyle";
			this.pnlCBStyle.Size = new System.Drawing.Size(452, 430);
			this.pnlCBStyle.TabIndex = 10;
			// 
			// pnlCBStyleRight
			// 
			this.pnlCBStyleRight.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.pnlCBStyleRight.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlCBStyleRight.Controls.Add(this.pnlUnionPrint);
			this.pnlCBStyleRight.Controls.Add(this.pnlChagPrint);
			this.pnlCBStyleRight.Controls.Add(this.pnlDeskPrint);
			this.pnlCBStyleRight.Controls.Add(this.pnlReturnPrint);
			this.pnlCBStyleRight.Controls.Add(this.pnlReminderPrint);
			this.pnlCBStyleRight.Controls.Add(this.pnlTurnPrint);
			this.pnlCBStyleRight.Controls.Add(this.pnlMsgPrint);
			this.pnlCBStyleRight.Controls.Add(this.pnlDetailPrint);
			this.pnlCBStyleRight.Controls.Add(this.pnlTotalPrint);
			this.pnlCBStyleRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlCBStyleRight.Location = new System.Drawing.Point(80, 0);
			this.pnlCBStyleRight.Name = "pnlCBStyleRight";
			this.pnlCBStyleRight.Size = new System.Drawing.Size(372, 430);
			this.pnlCBStyleRight.TabIndex = 18;
			// 
			// pnlUnionPrint
			// 
			this.pnlUnionPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.pnlUnionPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlUnionPrint.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlUnionPrint.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlUnionPrint.Location = new System.Drawing.Point(0, 376);
			this.pnlUnionPrint.Name = "pnlUnionPrint";
			this.pnlUnionPrint.Size = new System.Drawing.Size(372, 47);
			this.pnlUnionPrint.TabIndex = 9;
			// 
			// pnlChagPrint
			// 
			this.pnlChagPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.pnlChagPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlChagPrint.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlChagPrint.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlChagPrint.Location = new System.Drawing.Point(0, 329);
			this.pnlChagPrint.Name = "pnlChagPrint";
			this.pnlChagPrint.Size = new System.Drawing.Size(372, 47);
			this.pnlChagPrint.TabIndex = 8;
			// 
			// pnlDeskPrint
			// 
			this.pnlDeskPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.pnlDeskPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlDeskPrint.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlDeskPrint.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDeskPrint.Location = new System.Drawing.Point(0, 282);
			this.pnlDeskPrint.Name = "pnlDeskPrint";
			this.pnlDeskPrint.Size = new System.Drawing.Size(372, 47);
			this.pnlDeskPrint.TabIndex = 7;
			// 
			// pnlReturnPrint
			// 
			this.pnlReturnPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.pnlReturnPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlReturnPrint.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlReturnPrint.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlReturnPrint.Location = new System.Drawing.Point(0, 235);
			this.pnlReturnPrint.Name = "pnlReturnPrint";
			this.pnlReturnPrint.Size = new System.Drawing.Size(372, 47);
			this.pnlReturnPrint.TabIndex = 6;
			// 
			// pnlReminderPrint
			// 
			this.pnlReminderPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.pnlReminderPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlReminderPrint.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlReminderPrint.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlReminderPrint.Location = new System.Drawing.Point(0, 188);
			this.pnlReminderPrint.Name = "pnlReminderPrint";
			this.pnlReminderPrint.Size = new System.Drawing.Size(372, 47);
			this.pnlReminderPrint.TabIndex = 5;
			// 
			// pnlTurnPrint
			// 
			this.pnlTurnPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.pnlTurnPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlTurnPrint.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlTurnPrint.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTurnPrint.Location = new System.Drawing.Point(0, 141);
			this.pnlTurnPrint.Name = "pnlTurnPrint";
			this.pnlTurnPrint.Size = new System.Drawing.Size(372, 47);
			this.pnlTurnPrint.TabIndex = 4;
			// 
			// pnlMsgPrint
			// 
			this.pnlMsgPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.pnlMsgPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlMsgPrint.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlMsgPrint.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlMsgPrint.Location = new System.Drawing.Point(0, 94);
			this.pnlMsgPrint.Name = "pnlMsgPrint";
			this.pnlMsgPrint.Size = new System.Drawing.Size(372, 47);
			this.pnlMsgPrint.TabIndex = 3;
			// 
			// pnlDetailPrint
			// 
			this.pnlDetailPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.pnlDetailPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlDetailPrint.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlDetailPrint.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDetailPrint.Location = new System.Drawing.Point(0, 47);
			this.pnlDetailPrint.Name = "pnlDetailPrint";
			this.pnlDetailPrint.Size = new System.Drawing.Size(372, 47);
			this.pnlDetailPrint.TabIndex = 2;
			// 
			// pnlTotalPrint
			// 
			this.pnlTotalPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.pnlTotalPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlTotalPrint.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlTotalPrint.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTotalPrint.Location = new System.Drawing.Point(0, 0);
			this.pnlTotalPrint.Name = "pnlTotalPrint";
			this.pnlTotalPrint.Size = new System.Drawing.Size(372, 47);
			this.pnlTotalPrint.TabIndex = 2;
			// 
			// pnlCBStyleLeft
			// 
			this.pnlCBStyleLeft.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.pnlCBStyleLeft.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlCBStyleLeft.Controls.Add(this.panelEx23);
			this.pnlCBStyleLeft.Controls.Add(this.panelEx22);
			this.pnlCBStyleLeft.Controls.Add(this.panelEx21);
			this.pnlCBStyleLeft.Controls.Add(this.panelEx20);
			this.pnlCBStyleLeft.Controls.Add(this.panelEx19);
			this.pnlCBStyleLeft.Controls.Add(this.panelEx18);
			this.pnlCBStyleLeft.Controls.Add(this.panelEx13);
			this.pnlCBStyleLeft.Controls.Add(this.panelEx15);
			this.pnlCBStyleLeft.Controls.Add(this.panelEx14);
			this.pnlCBStyleLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlCBStyleLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlCBStyleLeft.Name = "pnlCBStyleLeft";
			this.pnlCBStyleLeft.Size = new System.Drawing.Size(80, 430);
			this.pnlCBStyleLeft.TabIndex = 19;
			// 
			// panelEx23
			// 
			this.panelEx23.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.panelEx23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelEx23.BorderType = System.Windows.Forms.DockStyle.None;
			this.panelEx23.Controls.Add(this.labelEx9);
			this.panelEx23.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEx23.Location = new System.Drawing.Point(0, 376);
			this.panelEx23.Name = "panelEx23";
			this.panelEx23.Size = new System.Drawing.Size(80, 47);
			this.panelEx23.TabIndex = 8;
			// 
			// labelEx9
			// 
			this.labelEx9.BackColor = System.Drawing.Color.Transparent;
			this.labelEx9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.labelEx9.BorderType = System.Windows.Forms.DockStyle.None;
			this.labelEx9.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelEx9.Location = new System.Drawing.Point(13, 12);
			this.labelEx9.Name = "labelEx9";
			this.labelEx9.Size = new System.Drawing.Size(53, 23);
			this.labelEx9.TabIndex = 2;
			this.labelEx9.Text = "并台单";
			// 
			// panelEx22
			// 
			this.panelEx22.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.panelEx22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelEx22.BorderType = System.Windows.Forms.DockStyle.None;
			this.panelEx22.Controls.Add(this.labelEx8);
			this.panelEx22.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEx22.Location = new System.Drawing.Point(0, 329);
			this.panelEx22.Name = "panelEx22";
			this.panelEx22.Size = new System.Drawing.Size(80, 47);
			this.panelEx22.TabIndex = 7;
			// 
			// labelEx8
			// 
			this.labelEx8.BackColor = System.Drawing.Color.Transparent;
			this.labelEx8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.labelEx8.BorderType = System.Windows.Forms.DockStyle.None;
			this.labelEx8.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelEx8.Location = new System.Drawing.Point(13, 9);
			this.labelEx8.Name = "labelEx8";
			this.labelEx8.Size = new System.Drawing.Size(53, 23);
			this.labelEx8.TabIndex = 2;
			this.labelEx8.Text = "换台单";
			// 
			// panelEx21
			// 
			this.panelEx21.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.panelEx21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelEx21.BorderType = System.Windows.Forms.DockStyle.None;
			this.panelEx21.Controls.Add(this.labelEx7);
			this.panelEx21.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEx21.Location = new System.Drawing.Point(0, 282);
			this.panelEx21.Name = "panelEx21";
			this.panelEx21.Size = new System.Drawing.Size(80, 47);
			this.panelEx21.TabIndex = 6;
			// 
			// labelEx7
			// 
			this.labelEx7.BackColor = System.Drawing.Color.Transparent;
			this.labelEx7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.labelEx7.BorderType = System.Windows.Forms.DockStyle.None;
			this.labelEx7.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelEx7.Location = new System.Drawing.Point(13, 9);
			this.labelEx7.Name = "labelEx7";
			this.labelEx7.Size = new System.Drawing.Size(53, 23);
			this.labelEx7.TabIndex = 2;
			this.labelEx7.Text = "台单";
			// 
			// panelEx20
			// 
			this.panelEx20.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.panelEx20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelEx20.BorderType = System.Windows.Forms.DockStyle.None;
			this.panelEx20.Controls.Add(this.labelEx6);
			this.panelEx20.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEx20.Location = new System.Drawing.Point(0, 235);
			this.panelEx20.Name = "panelEx20";
			this.panelEx20.Size = new System.Drawing.Size(80, 47);
			this.panelEx20.TabIndex = 5;
			// 
			// labelEx6
			// 
			this.labelEx6.BackColor = System.Drawing.Color.Transparent;
			this.labelEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.labelEx6.BorderType = System.Windows.Forms.DockStyle.None;
			this.labelEx6.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelEx6.Location = new System.Drawing.Point(13, 9);
			this.labelEx6.Name = "labelEx6";
			this.labelEx6.Size = new System.Drawing.Size(53, 23);
			this.labelEx6.TabIndex = 2;
			this.labelEx6.Text = "退品单";
			// 
			// panelEx19
			// 
			this.panelEx19.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.panelEx19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelEx19.BorderType = System.Windows.Forms.DockStyle.None;
			this.panelEx19.Controls.Add(this.labelEx5);
			this.panelEx19.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEx19.Location = new System.Drawing.Point(0, 188);
			this.panelEx19.Name = "panelEx19";
			this.panelEx19.Size = new System.Drawing.Size(80, 47);
			this.panelEx19.TabIndex = 4;
			// 
			// labelEx5
			// 
			this.labelEx5.BackColor = System.Drawing.Color.Transparent;
			this.labelEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.labelEx5.BorderType = System.Windows.Forms.DockStyle.None;
			this.labelEx5.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelEx5.Location = new System.Drawing.Point(13, 9);
			this.labelEx5.Name = "labelEx5";
			this.labelEx5.Size = new System.Drawing.Size(53, 23);
			this.labelEx5.TabIndex = 2;
			this.labelEx5.Text = "催菜单";
			// 
			// panelEx18
			// 
			this.panelEx18.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.panelEx18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelEx18.BorderType = System.Windows.Forms.DockStyle.None;
			this.panelEx18.Controls.Add(this.labelEx4);
			this.panelEx18.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEx18.Location = new System.Drawing.Point(0, 141);
			this.panelEx18.Name = "panelEx18";
			this.panelEx18.Size = new System.Drawing.Size(80, 47);
			this.panelEx18.TabIndex = 3;
			// 
			// labelEx4
			// 
			this.labelEx4.BackColor = System.Drawing.Color.Transparent;
			this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
			this.labelEx4.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelEx4.Location = new System.Drawing.Point(13, 9);
			this.labelEx4.Name = "labelEx4";
			this.labelEx4.Size = new System.Drawing.Size(53, 23);
			this.labelEx4.TabIndex = 2;
			this.labelEx4.Text = "移菜单";
			// 
			// panelEx13
			// 
			this.panelEx13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.panelEx13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelEx13.BorderType = System.Windows.Forms.DockStyle.None;
			this.panelEx13.Controls.Add(this.labelEx3);
			this.panelEx13.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEx13.Location = new System.Drawing.Point(0, 94);
			this.panelEx13.Name = "panelEx13";
			this.panelEx13.Size = new System.Drawing.Size(80, 47);
			this.panelEx13.TabIndex = 2;
			// 
			// labelEx3
			// 
			this.labelEx3.BackColor = System.Drawing.Color.Transparent;
			this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
			this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelEx3.Location = new System.Drawing.Point(13, 9);
			this.labelEx3.Name = "labelEx3";
			this.labelEx3.Size = new System.Drawing.Size(53, 23);
			this.labelEx3.TabIndex = 2;
			this.labelEx3.Text = "知会单";
			// 
			// panelEx15
			// 
			this.panelEx15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.panelEx15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelEx15.BorderType = System.Windows.Forms.DockStyle.None;
			this.panelEx15.Controls.Add(this.labelEx2);
			this.panelEx15.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEx15.Location = new System.Drawing.Point(0, 47);
			this.panelEx15.Name = "panelEx15";
			this.panelEx15.Size = new System.Drawing.Size(80, 47);
			this.panelEx15.TabIndex = 1;
			// 
			// labelEx2
			// 
			this.labelEx2.BackColor = System.Drawing.Color.Transparent;
			this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
			this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelEx2.Location = new System.Drawing.Point(13, 9);
			this.labelEx2.Name = "labelEx2";
			this.labelEx2.Size = new System.Drawing.Size(53, 23);
			this.labelEx2.TabIndex = 2;
			this.labelEx2.Text = "厨打单";
			// 
			// panelEx14
			// 
			this.panelEx14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.panelEx14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelEx14.BorderType = System.Windows.Forms.DockStyle.None;
			this.panelEx14.Controls.Add(this.labelEx1);
			this.panelEx14.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEx14.Location = new System.Drawing.Point(0, 0);
			this.panelEx14.Name = "panelEx14";
			this.panelEx14.Size = new System.Drawing.Size(80, 47);
			this.panelEx14.TabIndex = 1;
			// 
			// labelEx1
			// 
			this.labelEx1.BackColor = System.Drawing.Color.Transparent;
			this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
			this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelEx1.Location = new System.Drawing.Point(13, 9);
			this.labelEx1.Name = "labelEx1";
			this.labelEx1.Size = new System.Drawing.Size(53, 23);
			this.labelEx1.TabIndex = 1;
			this.labelEx1.Text = "总单";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.pnlHCJStyle);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(458, 436);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// pnlHCJStyle
			// 
			this.pnlHCJStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.pnlHCJStyle.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlHCJStyle.Controls.Add(this.pnlHCJStyleRight);
			this.pnlHCJStyle.Controls.Add(this.pnlHCJStyleLeft);
			this.pnlHCJStyle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlHCJStyle.Location = new System.Drawing.Point(3, 3);
			this.pnlHCJStyle.Name = "pnlHCJStyle";
			this.pnlHCJStyle.Size = new System.Drawing.Size(452, 430);
			this.pnlHCJStyle.TabIndex = 11;
			// 
			// pnlHCJStyleRight
			// 
			this.pnlHCJStyleRight.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.pnlHCJStyleRight.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlHCJStyleRight.Controls.Add(this.pnlDishPrint);
			this.pnlHCJStyleRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlHCJStyleRight.Location = new System.Drawing.Point(80, 0);
			this.pnlHCJStyleRight.Name = "pnlHCJStyleRight";
			this.pnlHCJStyleRight.Size = new System.Drawing.Size(372, 430);
			this.pnlHCJStyleRight.TabIndex = 2;
			// 
			// pnlDishPrint
			// 
			this.pnlDishPrint.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.pnlDishPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlDishPrint.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlDishPrint.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDishPrint.Location = new System.Drawing.Point(0, 0);
			this.pnlDishPrint.Name = "pnlDishPrint";
			this.pnlDishPrint.Size = new System.Drawing.Size(372, 47);
			this.pnlDishPrint.TabIndex = 3;
			// 
			// pnlHCJStyleLeft
			// 
			this.pnlHCJStyleLeft.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.pnlHCJStyleLeft.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlHCJStyleLeft.Controls.Add(this.panelEx6);
			this.pnlHCJStyleLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlHCJStyleLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlHCJStyleLeft.Name = "pnlHCJStyleLeft";
			this.pnlHCJStyleLeft.Size = new System.Drawing.Size(80, 430);
			this.pnlHCJStyleLeft.TabIndex = 0;
			// 
			// panelEx6
			// 
			this.panelEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.panelEx6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelEx6.BorderType = System.Windows.Forms.DockStyle.None;
			this.panelEx6.Controls.Add(this.labelEx10);
			this.panelEx6.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEx6.Location = new System.Drawing.Point(0, 0);
			this.panelEx6.Name = "panelEx6";
			this.panelEx6.Size = new System.Drawing.Size(80, 47);
			this.panelEx6.TabIndex = 2;
			// 
			// labelEx10
			// 
			this.labelEx10.BackColor = System.Drawing.Color.Transparent;
			this.labelEx10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.labelEx10.BorderType = System.Windows.Forms.DockStyle.None;
			this.labelEx10.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelEx10.Location = new System.Drawing.Point(13, 9);
			this.labelEx10.Name = "labelEx10";
			this.labelEx10.Size = new System.Drawing.Size(53, 23);
			this.labelEx10.TabIndex = 1;
			this.labelEx10.Text = "划菜单";
			// 
			// panelEx7
			// 
			this.panelEx7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.panelEx7.BorderType = System.Windows.Forms.DockStyle.Top;
			this.panelEx7.Controls.Add(this.btnSaveType);
			this.panelEx7.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelEx7.Location = new System.Drawing.Point(0, 488);
			this.panelEx7.Name = "panelEx7";
			this.panelEx7.Size = new System.Drawing.Size(466, 63);
			this.panelEx7.TabIndex = 39;
			// 
			// btnSaveType
			// 
			this.btnSaveType.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
			this.btnSaveType.BorderType = System.Windows.Forms.DockStyle.None;
			this.btnSaveType.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Pressed;
			this.btnSaveType.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
			this.btnSaveType.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
			this.btnSaveType.ButtonText = "保 存";
			this.btnSaveType.buttonValue = null;
			this.btnSaveType.CornerRadius = 8;
			this.btnSaveType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.btnSaveType.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
			this.btnSaveType.Grp = ((ushort)(2));
			this.btnSaveType.Location = new System.Drawing.Point(346, 6);
			this.btnSaveType.Name = "btnSaveType";
			this.btnSaveType.Size = new System.Drawing.Size(85, 50);
			this.btnSaveType.TabIndex = 34;
			this.btnSaveType.TabStop = false;
			this.btnSaveType.Text = "保  存";
			this.btnSaveType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnSaveType.UseVisualStyleBackColor = true;
			this.btnSaveType.Click += new System.EventHandler(this.btnSaveType_Click);
			// 
			// panelEx4
			// 
			this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(217)))), ((int)(((byte)(208)))));
			this.panelEx4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelEx4.BorderType = System.Windows.Forms.DockStyle.Fill;
			this.panelEx4.Controls.Add(this.dgvCBList);
			this.panelEx4.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelEx4.Location = new System.Drawing.Point(3, 3);
			this.panelEx4.Name = "panelEx4";
			this.panelEx4.Size = new System.Drawing.Size(334, 553);
			this.panelEx4.TabIndex = 37;
			// 
			// dgvCBList
			// 
			this.dgvCBList.AllowUserToAddRows = false;
			this.dgvCBList.AllowUserToDeleteRows = false;
			this.dgvCBList.AllowUserToOrderColumns = true;
			this.dgvCBList.AllowUserToResizeRows = false;
			this.dgvCBList.BackgroundColor = System.Drawing.Color.White;
			this.dgvCBList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dgvCBList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.dgvCBList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(58)))), ((int)(((byte)(86)))));
			dataGridViewCellStyle5.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle5.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(235)))), ((int)(((byte)(226)))));
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvCBList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
			this.dgvCBList.ColumnHeadersHeight = 40;
			this.dgvCBList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSort,
            this.colCode,
            this.colName,
            this.colCls,
            this.colType});
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(63)))), ((int)(((byte)(63)))));
			dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Info;
			dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvCBList.DefaultCellStyle = dataGridViewCellStyle6;
			this.dgvCBList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvCBList.EnableHeadersVisualStyles = false;
			this.dgvCBList.Location = new System.Drawing.Point(0, 0);
			this.dgvCBList.MultiSelect = false;
			this.dgvCBList.Name = "dgvCBList";
			this.dgvCBList.ReadOnly = true;
			this.dgvCBList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(217)))), ((int)(((byte)(208)))));
			dataGridViewCellStyle7.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvCBList.RowHeadersDefaultCellStyle = dataGridViewCellStyle7;
			this.dgvCBList.RowHeadersVisible = false;
			this.dgvCBList.RowHeadersWidth = 50;
			dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
			this.dgvCBList.RowsDefaultCellStyle = dataGridViewCellStyle8;
			this.dgvCBList.RowTemplate.Height = 30;
			this.dgvCBList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dgvCBList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvCBList.Size = new System.Drawing.Size(332, 551);
			this.dgvCBList.TabIndex = 0;
			this.dgvCBList.Click += new System.EventHandler(this.dgvCBList_Click);
			// 
			// colSort
			// 
			this.colSort.HeaderText = "序";
			this.colSort.Name = "colSort";
			this.colSort.ReadOnly = true;
			this.colSort.Width = 30;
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
			// 
			// colType
			// 
			this.colType.HeaderText = "cb_type";
			this.colType.Name = "colType";
			this.colType.ReadOnly = true;
			this.colType.Visible = false;
			// 
			// tabPrint
			// 
			this.tabPrint.Controls.Add(this.pnlMain);
			this.tabPrint.Controls.Add(this.pnlLeft);
			this.tabPrint.Location = new System.Drawing.Point(4, 22);
			this.tabPrint.Name = "tabPrint";
			this.tabPrint.Padding = new System.Windows.Forms.Padding(3);
			this.tabPrint.Size = new System.Drawing.Size(808, 559);
			this.tabPrint.TabIndex = 1;
			this.tabPrint.Text = "厨打信息设置";
			this.tabPrint.UseVisualStyleBackColor = true;
			// 
			// panelEx2
			// 
			this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.panelEx2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelEx2.BorderType = System.Windows.Forms.DockStyle.Fill;
			this.panelEx2.Controls.Add(this.panelEx3);
			this.panelEx2.Controls.Add(this.tabControl1);
			this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEx2.Location = new System.Drawing.Point(0, 50);
			this.panelEx2.Name = "panelEx2";
			this.panelEx2.Size = new System.Drawing.Size(819, 631);
			this.panelEx2.TabIndex = 39;
			// 
			// panelEx3
			// 
			this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.panelEx3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelEx3.BorderType = System.Windows.Forms.DockStyle.Fill;
			this.panelEx3.Controls.Add(this.cbxDishPrint);
			this.panelEx3.Controls.Add(this.cbxUnionPrint);
			this.panelEx3.Controls.Add(this.cbxChagPrint);
			this.panelEx3.Controls.Add(this.cbxDeskPrint);
			this.panelEx3.Controls.Add(this.cbxReturnPrint);
			this.panelEx3.Controls.Add(this.cbxReminderPrint);
			this.panelEx3.Controls.Add(this.cbxTurnPrint);
			this.panelEx3.Controls.Add(this.cbxMsgPrint);
			this.panelEx3.Controls.Add(this.cbxDetailPrint);
			this.panelEx3.Controls.Add(this.cbxTotalPrint);
			this.panelEx3.Controls.Add(this.btnInfoSet);
			this.panelEx3.Controls.Add(this.btnTypeSet);
			this.panelEx3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEx3.Location = new System.Drawing.Point(0, 0);
			this.panelEx3.Name = "panelEx3";
			this.panelEx3.Size = new System.Drawing.Size(817, 65);
			this.panelEx3.TabIndex = 39;
			// 
			// cbxDishPrint
			// 
			this.cbxDishPrint.AutoSize = true;
			this.cbxDishPrint.ForeColor = System.Drawing.Color.Black;
			this.cbxDishPrint.Location = new System.Drawing.Point(499, 35);
			this.cbxDishPrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cbxDishPrint.Name = "cbxDishPrint";
			this.cbxDishPrint.Size = new System.Drawing.Size(60, 16);
			this.cbxDishPrint.TabIndex = 0;
			this.cbxDishPrint.Tag = "25";
			this.cbxDishPrint.Text = "划菜单";
			this.cbxDishPrint.UseVisualStyleBackColor = true;
			// 
			// cbxUnionPrint
			// 
			this.cbxUnionPrint.AutoSize = true;
			this.cbxUnionPrint.ForeColor = System.Drawing.Color.Black;
			this.cbxUnionPrint.Location = new System.Drawing.Point(414, 40);
			this.cbxUnionPrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cbxUnionPrint.Name = "cbxUnionPrint";
			this.cbxUnionPrint.Size = new System.Drawing.Size(60, 16);
			this.cbxUnionPrint.TabIndex = 7;
			this.cbxUnionPrint.Tag = "19";
			this.cbxUnionPrint.Text = "并台单";
			this.cbxUnionPrint.UseVisualStyleBackColor = true;
			// 
			// cbxChagPrint
			// 
			this.cbxChagPrint.AutoSize = true;
			this.cbxChagPrint.ForeColor = System.Drawing.Color.Black;
			this.cbxChagPrint.Location = new System.Drawing.Point(753, 20);
			this.cbxChagPrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cbxChagPrint.Name = "cbxChagPrint";
			this.cbxChagPrint.Size = new System.Drawing.Size(60, 16);
			this.cbxChagPrint.TabIndex = 6;
			this.cbxChagPrint.Tag = "17";
			this.cbxChagPrint.Text = "换台单";
			this.cbxChagPrint.UseVisualStyleBackColor = true;
			// 
			// cbxDeskPrint
			// 
			this.cbxDeskPrint.AutoSize = true;
			this.cbxDeskPrint.ForeColor = System.Drawing.Color.Black;
			this.cbxDeskPrint.Location = new System.Drawing.Point(707, 20);
			this.cbxDeskPrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cbxDeskPrint.Name = "cbxDeskPrint";
			this.cbxDeskPrint.Size = new System.Drawing.Size(48, 16);
			this.cbxDeskPrint.TabIndex = 8;
			this.cbxDeskPrint.Tag = "15";
			this.cbxDeskPrint.Text = "台单";
			this.cbxDeskPrint.UseVisualStyleBackColor = true;
			// 
			// cbxReturnPrint
			// 
			this.cbxReturnPrint.AutoSize = true;
			this.cbxReturnPrint.ForeColor = System.Drawing.Color.Black;
			this.cbxReturnPrint.Location = new System.Drawing.Point(641, 20);
			this.cbxReturnPrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cbxReturnPrint.Name = "cbxReturnPrint";
			this.cbxReturnPrint.Size = new System.Drawing.Size(60, 16);
			this.cbxReturnPrint.TabIndex = 5;
			this.cbxReturnPrint.Tag = "20";
			this.cbxReturnPrint.Text = "退品单";
			this.cbxReturnPrint.UseVisualStyleBackColor = true;
			// 
			// cbxReminderPrint
			// 
			this.cbxReminderPrint.AutoSize = true;
			this.cbxReminderPrint.ForeColor = System.Drawing.Color.Black;
			this.cbxReminderPrint.Location = new System.Drawing.Point(575, 20);
			this.cbxReminderPrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cbxReminderPrint.Name = "cbxReminderPrint";
			this.cbxReminderPrint.Size = new System.Drawing.Size(60, 16);
			this.cbxReminderPrint.TabIndex = 4;
			this.cbxReminderPrint.Tag = "23";
			this.cbxReminderPrint.Text = "催菜单";
			this.cbxReminderPrint.UseVisualStyleBackColor = true;
			// 
			// cbxTurnPrint
			// 
			this.cbxTurnPrint.AutoSize = true;
			this.cbxTurnPrint.ForeColor = System.Drawing.Color.Black;
			this.cbxTurnPrint.Location = new System.Drawing.Point(509, 20);
			this.cbxTurnPrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cbxTurnPrint.Name = "cbxTurnPrint";
			this.cbxTurnPrint.Size = new System.Drawing.Size(60, 16);
			this.cbxTurnPrint.TabIndex = 3;
			this.cbxTurnPrint.Tag = "18";
			this.cbxTurnPrint.Text = "移菜单";
			this.cbxTurnPrint.UseVisualStyleBackColor = true;
			// 
			// cbxMsgPrint
			// 
			this.cbxMsgPrint.AutoSize = true;
			this.cbxMsgPrint.ForeColor = System.Drawing.Color.Black;
			this.cbxMsgPrint.Location = new System.Drawing.Point(443, 20);
			this.cbxMsgPrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cbxMsgPrint.Name = "cbxMsgPrint";
			this.cbxMsgPrint.Size = new System.Drawing.Size(60, 16);
			this.cbxMsgPrint.TabIndex = 2;
			this.cbxMsgPrint.Tag = "16";
			this.cbxMsgPrint.Text = "知会单";
			this.cbxMsgPrint.UseVisualStyleBackColor = true;
			// 
			// cbxDetailPrint
			// 
			this.cbxDetailPrint.AutoSize = true;
			this.cbxDetailPrint.ForeColor = System.Drawing.Color.Black;
			this.cbxDetailPrint.Location = new System.Drawing.Point(377, 20);
			this.cbxDetailPrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cbxDetailPrint.Name = "cbxDetailPrint";
			this.cbxDetailPrint.Size = new System.Drawing.Size(60, 16);
			this.cbxDetailPrint.TabIndex = 1;
			this.cbxDetailPrint.Tag = "22";
			this.cbxDetailPrint.Text = "厨打单";
			this.cbxDetailPrint.UseVisualStyleBackColor = true;
			// 
			// cbxTotalPrint
			// 
			this.cbxTotalPrint.AutoSize = true;
			this.cbxTotalPrint.ForeColor = System.Drawing.Color.Black;
			this.cbxTotalPrint.Location = new System.Drawing.Point(323, 20);
			this.cbxTotalPrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cbxTotalPrint.Name = "cbxTotalPrint";
			this.cbxTotalPrint.Size = new System.Drawing.Size(48, 16);
			this.cbxTotalPrint.TabIndex = 0;
			this.cbxTotalPrint.Tag = "21";
			this.cbxTotalPrint.Text = "总单";
			this.cbxTotalPrint.UseVisualStyleBackColor = true;
			// 
			// btnInfoSet
			// 
			this.btnInfoSet.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
			this.btnInfoSet.BorderType = System.Windows.Forms.DockStyle.None;
			this.btnInfoSet.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Highlighted;
			this.btnInfoSet.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
			this.btnInfoSet.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
			this.btnInfoSet.ButtonText = "厨打信息设置";
			this.btnInfoSet.buttonValue = null;
			this.btnInfoSet.CornerRadius = 8;
			this.btnInfoSet.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.btnInfoSet.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
			this.btnInfoSet.Grp = ((ushort)(2));
			this.btnInfoSet.Location = new System.Drawing.Point(157, 6);
			this.btnInfoSet.Name = "btnInfoSet";
			this.btnInfoSet.Size = new System.Drawing.Size(132, 50);
			this.btnInfoSet.TabIndex = 36;
			this.btnInfoSet.TabStop = false;
			this.btnInfoSet.Text = "保  存";
			this.btnInfoSet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnInfoSet.UseVisualStyleBackColor = true;
			this.btnInfoSet.Click += new System.EventHandler(this.btnInfoSet_Click);
			// 
			// btnTypeSet
			// 
			this.btnTypeSet.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
			this.btnTypeSet.BorderType = System.Windows.Forms.DockStyle.None;
			this.btnTypeSet.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Highlighted;
			this.btnTypeSet.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
			this.btnTypeSet.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
			this.btnTypeSet.ButtonText = "单据类型设置";
			this.btnTypeSet.buttonValue = null;
			this.btnTypeSet.CornerRadius = 8;
			this.btnTypeSet.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.btnTypeSet.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnTypeSet.Grp = ((ushort)(2));
			this.btnTypeSet.Location = new System.Drawing.Point(17, 6);
			this.btnTypeSet.Name = "btnTypeSet";
			this.btnTypeSet.Size = new System.Drawing.Size(132, 50);
			this.btnTypeSet.TabIndex = 35;
			this.btnTypeSet.TabStop = false;
			this.btnTypeSet.Text = "保  存";
			this.btnTypeSet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnTypeSet.UseVisualStyleBackColor = true;
			this.btnTypeSet.Click += new System.EventHandler(this.btnTypeSet_Click);
			// 
			// FrmPrintProject
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(819, 681);
			this.Controls.Add(this.panelEx2);
			this.Controls.Add(this.pnlTitle);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmPrintProject";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "厨打方案设置";
			this.Load += new System.EventHandler(this.FrmPrintProject_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.pnlLine.ResumeLayout(false);
			this.pnlLine.PerformLayout();
			this.pnlCom.ResumeLayout(false);
			this.pnlCom.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnPrintStyle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.upLineCount)).EndInit();
			this.pnlTitle.ResumeLayout(false);
			this.panelEx1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnCancle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
			this.pnlLeft.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.pnlRightTop.ResumeLayout(false);
			this.pnlRightButtom.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabType.ResumeLayout(false);
			this.panelEx5.ResumeLayout(false);
			this.panelEx17.ResumeLayout(false);
			this.tabControl2.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.pnlCBStyle.ResumeLayout(false);
			this.pnlCBStyleRight.ResumeLayout(false);
			this.pnlCBStyleLeft.ResumeLayout(false);
			this.panelEx23.ResumeLayout(false);
			this.panelEx22.ResumeLayout(false);
			this.panelEx21.ResumeLayout(false);
			this.panelEx20.ResumeLayout(false);
			this.panelEx19.ResumeLayout(false);
			this.panelEx18.ResumeLayout(false);
			this.panelEx13.ResumeLayout(false);
			this.panelEx15.ResumeLayout(false);
			this.panelEx14.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.pnlHCJStyle.ResumeLayout(false);
			this.pnlHCJStyleRight.ResumeLayout(false);
			this.pnlHCJStyleLeft.ResumeLayout(false);
			this.panelEx6.ResumeLayout(false);
			this.panelEx7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnSaveType)).EndInit();
			this.panelEx4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvCBList)).EndInit();
			this.tabPrint.ResumeLayout(false);
			this.panelEx2.ResumeLayout(false);
			this.panelEx3.ResumeLayout(false);
			this.panelEx3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnInfoSet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnTypeSet)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion

		private System.Windows.Forms.Panel pnlTitle;
		private System.Windows.Forms.DataGridView dgvList;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Panel pnlLine;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtCutPaper;
		private System.Windows.Forms.Panel pnlCom;
		private System.Windows.Forms.Label lblNames;
		private System.Windows.Forms.ComboBox cmbNames;
		private System.Windows.Forms.ComboBox cmbStopBits;
		private System.Windows.Forms.ComboBox cmbDataBits;
		private System.Windows.Forms.Label lblStopBits;
		private System.Windows.Forms.Label lblBaudRate;
		private System.Windows.Forms.Label lblDataBits;
		private System.Windows.Forms.ComboBox cmbBaudRate;
		private System.Windows.Forms.ComboBox cmbPrintModel;
		private System.Windows.Forms.Label lblPrintModel;
		private System.Windows.Forms.ComboBox cmbPortType;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBox1;
        private MILELOR.Food.ControlEx.ButtonEx btnPrintStyle;
		private System.Windows.Forms.Label lblLineCount;
		private System.Windows.Forms.NumericUpDown upLineCount;
		private System.Windows.Forms.ComboBox cmbPrintCount;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cmbPrintStyle;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox cmbPrintRule;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColProjectID;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColProjectName;
		private System.Windows.Forms.Label label11;
		private PanelEx panelEx1;
		private ButtonForImage btnClose;
		private ButtonEx btnCancle;
		private ButtonEx btnSave;
		private PanelEx pnlLeft;
		private PanelEx pnlMain;
		private System.Windows.Forms.TextBox txtType;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtSheetType;
		private PanelEx pnlRightTop;
		private PanelEx pnlRightButtom;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColSheetType;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColPrintStyle;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColSheetTypeNo;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColPrintNo;
		private System.Windows.Forms.TextBox txtCbno;
		private System.Windows.Forms.Label lblCbno;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabType;
		private System.Windows.Forms.TabPage tabPrint;
		private PanelEx panelEx5;
		private PanelEx panelEx7;
		private ButtonEx btnSaveType;
		private PanelEx panelEx4;
		private System.Windows.Forms.DataGridView dgvCBList;
		private PanelEx panelEx2;
		private PanelEx panelEx3;
		private ButtonEx btnInfoSet;
		private ButtonEx btnTypeSet;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSort;
		private System.Windows.Forms.DataGridViewTextBoxColumn colCode;
		private System.Windows.Forms.DataGridViewTextBoxColumn colName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colCls;
		private System.Windows.Forms.DataGridViewTextBoxColumn colType;
		private System.Windows.Forms.TabControl tabControl2;
		private System.Windows.Forms.TabPage tabPage1;
		private PanelEx pnlCBStyle;
		private PanelEx pnlCBStyleRight;
		private PanelEx pnlUnionPrint;
		private PanelEx pnlChagPrint;
		private PanelEx pnlDeskPrint;
		private PanelEx pnlReturnPrint;
		private PanelEx pnlReminderPrint;
		private PanelEx pnlTurnPrint;
		private PanelEx pnlMsgPrint;
		private PanelEx pnlDetailPrint;
		private PanelEx pnlTotalPrint;
		private PanelEx pnlCBStyleLeft;
		private PanelEx panelEx23;
		private PanelEx panelEx22;
		private PanelEx panelEx21;
		private PanelEx panelEx20;
		private PanelEx panelEx19;
		private PanelEx panelEx18;
		private PanelEx panelEx13;
		private PanelEx panelEx15;
		private PanelEx panelEx14;
		private LabelEx labelEx9;
		private LabelEx labelEx8;
		private LabelEx labelEx7;
		private LabelEx labelEx6;
		private LabelEx labelEx5;
		private LabelEx labelEx4;
		private LabelEx labelEx3;
		private LabelEx labelEx2;
		private LabelEx labelEx1;
		private System.Windows.Forms.TabPage tabPage2;
		private LabelEx lblHCJStyle;
		private LabelEx lblCBStyle;
		private PanelEx pnlHCJStyle;
		private PanelEx panelEx17;
		private PanelEx pnlHCJStyleRight;
		private PanelEx pnlDishPrint;
		private PanelEx pnlHCJStyleLeft;
		private PanelEx panelEx6;
		private LabelEx labelEx10;
        private System.Windows.Forms.CheckBox cbxDishPrint;
        private System.Windows.Forms.CheckBox cbxUnionPrint;
        private System.Windows.Forms.CheckBox cbxChagPrint;
        private System.Windows.Forms.CheckBox cbxDeskPrint;
        private System.Windows.Forms.CheckBox cbxReturnPrint;
        private System.Windows.Forms.CheckBox cbxReminderPrint;
        private System.Windows.Forms.CheckBox cbxTurnPrint;
        private System.Windows.Forms.CheckBox cbxMsgPrint;
        private System.Windows.Forms.CheckBox cbxDetailPrint;
        private System.Windows.Forms.CheckBox cbxTotalPrint;
    }
}
