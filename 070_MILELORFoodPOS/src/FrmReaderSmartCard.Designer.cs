namespace MILELOR.Food.POS
{
    partial class FrmReaderSmartCard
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelMain = new MILELOR.Food.ControlEx.PanelEx();
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx();
            this.panelEx10 = new MILELOR.Food.ControlEx.PanelEx();
            this.panelEx11 = new MILELOR.Food.ControlEx.PanelEx();
            this.dgvReadDetail = new System.Windows.Forms.DataGridView();
            this.item_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_subno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx9 = new MILELOR.Food.ControlEx.PanelEx();
            this.btnInitMachine = new MILELOR.Food.ControlEx.ButtonEx();
            this.label4 = new System.Windows.Forms.Label();
            this.cbxIsDisplay = new MILELOR.Food.ControlEx.CheckBoxEx();
            this.btnReader = new MILELOR.Food.ControlEx.ButtonEx();
            this.cmbComPort = new System.Windows.Forms.ComboBox();
            this.btnTimerRead = new MILELOR.Food.ControlEx.ButtonEx();
            this.btnWrite = new MILELOR.Food.ControlEx.ButtonEx();
            this.panelEx8 = new MILELOR.Food.ControlEx.PanelEx();
            this.lbxSalePrice = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtItem_ID = new MILELOR.Food.ControlEx.TextBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.txtitem_subno = new MILELOR.Food.ControlEx.TextBoxEx();
            this.txtItemName = new MILELOR.Food.ControlEx.TextBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.txtitem_barcode = new MILELOR.Food.ControlEx.TextBoxEx();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.numerDownEx1 = new MILELOR.Food.ControlEx.NumerDownEx();
            this.lblPrintTicket = new System.Windows.Forms.Label();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx();
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx();
            this.panelEx7 = new MILELOR.Food.ControlEx.PanelEx();
            this.dgvItemlist = new System.Windows.Forms.DataGridView();
            this.ColItem_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSeleded = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.col_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSub_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColItem_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSalePrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColBar_code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx6 = new MILELOR.Food.ControlEx.PanelEx();
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx();
            this.btnUpPage = new MILELOR.Food.ControlEx.ButtonEx();
            this.bntNextPage = new MILELOR.Food.ControlEx.ButtonEx();
            this.panelEx5 = new MILELOR.Food.ControlEx.PanelEx();
            this.btnSech = new MILELOR.Food.ControlEx.ButtonEx();
            this.btnKey = new MILELOR.Food.ControlEx.ButtonForImage();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSechKey = new MILELOR.Food.ControlEx.TextBoxEx();
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx();
            this.treeView = new System.Windows.Forms.TreeView();
            this.Readertimer1 = new System.Windows.Forms.Timer();
            this.pnlTitle.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.panelEx10.SuspendLayout();
            this.panelEx11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReadDetail)).BeginInit();
            this.panelEx9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnInitMachine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTimerRead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWrite)).BeginInit();
            this.panelEx8.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.panelEx4.SuspendLayout();
            this.panelEx7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemlist)).BeginInit();
            this.panelEx6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntNextPage)).BeginInit();
            this.panelEx5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSech)).BeginInit();
            this.panelEx3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(1020, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(984, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(164, 25);
            this.lblTitle.Text = "易盘点餐卡片管理";
            // 
            // panelMain
            // 
            this.panelMain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelMain.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelMain.Controls.Add(this.panelEx2);
            this.panelMain.Controls.Add(this.panelEx1);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(2, 49);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1020, 669);
            this.panelMain.TabIndex = 1;
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.panelEx10);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(600, 0);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(420, 669);
            this.panelEx2.TabIndex = 1;
            // 
            // panelEx10
            // 
            this.panelEx10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx10.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx10.Controls.Add(this.panelEx11);
            this.panelEx10.Controls.Add(this.panelEx8);
            this.panelEx10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx10.Location = new System.Drawing.Point(0, 0);
            this.panelEx10.Name = "panelEx10";
            this.panelEx10.Size = new System.Drawing.Size(420, 669);
            this.panelEx10.TabIndex = 2;
            // 
            // panelEx11
            // 
            this.panelEx11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx11.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx11.Controls.Add(this.dgvReadDetail);
            this.panelEx11.Controls.Add(this.panelEx9);
            this.panelEx11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx11.Location = new System.Drawing.Point(0, 158);
            this.panelEx11.Name = "panelEx11";
            this.panelEx11.Size = new System.Drawing.Size(420, 511);
            this.panelEx11.TabIndex = 1;
            // 
            // dgvReadDetail
            // 
            this.dgvReadDetail.AllowUserToAddRows = false;
            this.dgvReadDetail.AllowUserToDeleteRows = false;
            this.dgvReadDetail.AllowUserToResizeColumns = false;
            this.dgvReadDetail.AllowUserToResizeRows = false;
            this.dgvReadDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvReadDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvReadDetail.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvReadDetail.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(216)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvReadDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvReadDetail.ColumnHeadersHeight = 36;
            this.dgvReadDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvReadDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.item_id,
            this.item_subno,
            this.item_barcode,
            this.item_name,
            this.item_qty,
            this.Column1});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvReadDetail.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvReadDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvReadDetail.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvReadDetail.EnableHeadersVisualStyles = false;
            this.dgvReadDetail.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dgvReadDetail.Location = new System.Drawing.Point(0, 99);
            this.dgvReadDetail.MultiSelect = false;
            this.dgvReadDetail.Name = "dgvReadDetail";
            this.dgvReadDetail.ReadOnly = true;
            this.dgvReadDetail.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvReadDetail.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvReadDetail.RowHeadersVisible = false;
            this.dgvReadDetail.RowTemplate.Height = 52;
            this.dgvReadDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvReadDetail.Size = new System.Drawing.Size(420, 412);
            this.dgvReadDetail.TabIndex = 196;
            // 
            // item_id
            // 
            this.item_id.DataPropertyName = "item_id";
            this.item_id.HeaderText = "ItemID";
            this.item_id.Name = "item_id";
            this.item_id.ReadOnly = true;
            this.item_id.Visible = false;
            // 
            // item_subno
            // 
            this.item_subno.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.item_subno.DataPropertyName = "item_subno";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.item_subno.DefaultCellStyle = dataGridViewCellStyle4;
            this.item_subno.HeaderText = "货号";
            this.item_subno.Name = "item_subno";
            this.item_subno.ReadOnly = true;
            this.item_subno.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.item_subno.Width = 65;
            // 
            // item_barcode
            // 
            this.item_barcode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.item_barcode.DataPropertyName = "item_barcode";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.item_barcode.DefaultCellStyle = dataGridViewCellStyle5;
            this.item_barcode.HeaderText = "条码";
            this.item_barcode.Name = "item_barcode";
            this.item_barcode.ReadOnly = true;
            this.item_barcode.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.item_barcode.Width = 65;
            // 
            // item_name
            // 
            this.item_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.item_name.DataPropertyName = "item_name";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.item_name.DefaultCellStyle = dataGridViewCellStyle6;
            this.item_name.FillWeight = 80F;
            this.item_name.HeaderText = "商品名称";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            this.item_name.Width = 97;
            // 
            // item_qty
            // 
            this.item_qty.DataPropertyName = "item_qty";
            this.item_qty.HeaderText = "数量";
            this.item_qty.Name = "item_qty";
            this.item_qty.ReadOnly = true;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // panelEx9
            // 
            this.panelEx9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx9.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx9.Controls.Add(this.btnInitMachine);
            this.panelEx9.Controls.Add(this.label4);
            this.panelEx9.Controls.Add(this.cbxIsDisplay);
            this.panelEx9.Controls.Add(this.btnReader);
            this.panelEx9.Controls.Add(this.cmbComPort);
            this.panelEx9.Controls.Add(this.btnTimerRead);
            this.panelEx9.Controls.Add(this.btnWrite);
            this.panelEx9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx9.Location = new System.Drawing.Point(0, 0);
            this.panelEx9.Name = "panelEx9";
            this.panelEx9.Size = new System.Drawing.Size(420, 99);
            this.panelEx9.TabIndex = 197;
            // 
            // btnInitMachine
            // 
            this.btnInitMachine.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnInitMachine.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnInitMachine.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnInitMachine.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnInitMachine.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnInitMachine.ButtonText = "初始化设备";
            this.btnInitMachine.buttonValue = null;
            this.btnInitMachine.CornerRadius = 8;
            this.btnInitMachine.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnInitMachine.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnInitMachine.Grp = 2;
            this.btnInitMachine.Location = new System.Drawing.Point(102, 47);
            this.btnInitMachine.Name = "btnInitMachine";
            this.btnInitMachine.Size = new System.Drawing.Size(72, 37);
            this.btnInitMachine.TabIndex = 196;
            this.btnInitMachine.TabStop = false;
            this.btnInitMachine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnInitMachine.UseVisualStyleBackColor = false;
            this.btnInitMachine.Visible = false;
            this.btnInitMachine.Click += new System.EventHandler(this.btnInitMachine_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label4.Location = new System.Drawing.Point(1, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 21);
            this.label4.TabIndex = 194;
            this.label4.Text = "串口选择：";
            this.label4.Visible = false;
            // 
            // cbxIsDisplay
            // 
            this.cbxIsDisplay.AutoSize = true;
            this.cbxIsDisplay.BackColor = System.Drawing.Color.Transparent;
            this.cbxIsDisplay.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbxIsDisplay.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbxIsDisplay.Location = new System.Drawing.Point(5, 59);
            this.cbxIsDisplay.Name = "cbxIsDisplay";
            this.cbxIsDisplay.Size = new System.Drawing.Size(93, 25);
            this.cbxIsDisplay.TabIndex = 197;
            this.cbxIsDisplay.Text = "是否半份";
            this.cbxIsDisplay.UseVisualStyleBackColor = false;
            this.cbxIsDisplay.Visible = false;
            // 
            // btnReader
            // 
            this.btnReader.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnReader.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnReader.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnReader.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnReader.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnReader.ButtonText = "读卡";
            this.btnReader.buttonValue = null;
            this.btnReader.CornerRadius = 8;
            this.btnReader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnReader.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnReader.Grp = 2;
            this.btnReader.Location = new System.Drawing.Point(274, 47);
            this.btnReader.Name = "btnReader";
            this.btnReader.Size = new System.Drawing.Size(91, 37);
            this.btnReader.TabIndex = 48;
            this.btnReader.TabStop = false;
            this.btnReader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReader.UseVisualStyleBackColor = false;
            this.btnReader.Click += new System.EventHandler(this.btnReader_Click);
            // 
            // cmbComPort
            // 
            this.cmbComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbComPort.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.cmbComPort.ForeColor = System.Drawing.Color.Black;
            this.cmbComPort.FormattingEnabled = true;
            this.cmbComPort.Location = new System.Drawing.Point(91, 11);
            this.cmbComPort.Name = "cmbComPort";
            this.cmbComPort.Size = new System.Drawing.Size(83, 29);
            this.cmbComPort.TabIndex = 195;
            this.cmbComPort.Visible = false;
            // 
            // btnTimerRead
            // 
            this.btnTimerRead.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnTimerRead.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnTimerRead.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnTimerRead.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnTimerRead.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnTimerRead.ButtonText = "开始读卡";
            this.btnTimerRead.buttonValue = null;
            this.btnTimerRead.CornerRadius = 8;
            this.btnTimerRead.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnTimerRead.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnTimerRead.Grp = 2;
            this.btnTimerRead.Location = new System.Drawing.Point(274, 6);
            this.btnTimerRead.Name = "btnTimerRead";
            this.btnTimerRead.Size = new System.Drawing.Size(91, 37);
            this.btnTimerRead.TabIndex = 47;
            this.btnTimerRead.TabStop = false;
            this.btnTimerRead.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTimerRead.UseVisualStyleBackColor = false;
            this.btnTimerRead.Click += new System.EventHandler(this.btnTimerRead_Click);
            // 
            // btnWrite
            // 
            this.btnWrite.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.btnWrite.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnWrite.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnWrite.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnWrite.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnWrite.ButtonText = "写卡↓";
            this.btnWrite.buttonValue = null;
            this.btnWrite.CornerRadius = 8;
            this.btnWrite.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnWrite.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnWrite.Grp = 2;
            this.btnWrite.Location = new System.Drawing.Point(191, 6);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(64, 78);
            this.btnWrite.TabIndex = 49;
            this.btnWrite.TabStop = false;
            this.btnWrite.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnWrite.UseVisualStyleBackColor = false;
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // panelEx8
            // 
            this.panelEx8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx8.Controls.Add(this.lbxSalePrice);
            this.panelEx8.Controls.Add(this.label7);
            this.panelEx8.Controls.Add(this.txtItem_ID);
            this.panelEx8.Controls.Add(this.label1);
            this.panelEx8.Controls.Add(this.txtitem_subno);
            this.panelEx8.Controls.Add(this.txtItemName);
            this.panelEx8.Controls.Add(this.label3);
            this.panelEx8.Controls.Add(this.txtitem_barcode);
            this.panelEx8.Controls.Add(this.label5);
            this.panelEx8.Controls.Add(this.label6);
            this.panelEx8.Controls.Add(this.numerDownEx1);
            this.panelEx8.Controls.Add(this.lblPrintTicket);
            this.panelEx8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx8.Location = new System.Drawing.Point(0, 0);
            this.panelEx8.Name = "panelEx8";
            this.panelEx8.Size = new System.Drawing.Size(420, 158);
            this.panelEx8.TabIndex = 0;
            // 
            // lbxSalePrice
            // 
            this.lbxSalePrice.AutoSize = true;
            this.lbxSalePrice.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lbxSalePrice.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.lbxSalePrice.Location = new System.Drawing.Point(331, 67);
            this.lbxSalePrice.Name = "lbxSalePrice";
            this.lbxSalePrice.Size = new System.Drawing.Size(42, 21);
            this.lbxSalePrice.TabIndex = 201;
            this.lbxSalePrice.Text = "价格";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label7.Location = new System.Drawing.Point(267, 67);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(58, 21);
            this.label7.TabIndex = 200;
            this.label7.Text = "售价：";
            // 
            // txtItem_ID
            // 
            this.txtItem_ID.EnterToTab = false;
            this.txtItem_ID.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtItem_ID.Location = new System.Drawing.Point(331, 103);
            this.txtItem_ID.Name = "txtItem_ID";
            this.txtItem_ID.ReadOnly = true;
            this.txtItem_ID.Size = new System.Drawing.Size(64, 29);
            this.txtItem_ID.TabIndex = 199;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label1.Location = new System.Drawing.Point(265, 109);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 21);
            this.label1.TabIndex = 198;
            this.label1.Text = "商品ID：";
            // 
            // txtitem_subno
            // 
            this.txtitem_subno.EnterToTab = false;
            this.txtitem_subno.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtitem_subno.Location = new System.Drawing.Point(331, 23);
            this.txtitem_subno.Name = "txtitem_subno";
            this.txtitem_subno.ReadOnly = true;
            this.txtitem_subno.Size = new System.Drawing.Size(64, 29);
            this.txtitem_subno.TabIndex = 196;
            // 
            // txtItemName
            // 
            this.txtItemName.EnterToTab = false;
            this.txtItemName.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtItemName.Location = new System.Drawing.Point(106, 21);
            this.txtItemName.Name = "txtItemName";
            this.txtItemName.ReadOnly = true;
            this.txtItemName.Size = new System.Drawing.Size(142, 29);
            this.txtItemName.TabIndex = 195;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label3.Location = new System.Drawing.Point(267, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 21);
            this.label3.TabIndex = 192;
            this.label3.Text = "货号：";
            // 
            // txtitem_barcode
            // 
            this.txtitem_barcode.EnterToTab = false;
            this.txtitem_barcode.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtitem_barcode.Location = new System.Drawing.Point(106, 59);
            this.txtitem_barcode.Name = "txtitem_barcode";
            this.txtitem_barcode.ReadOnly = true;
            this.txtitem_barcode.Size = new System.Drawing.Size(142, 29);
            this.txtitem_barcode.TabIndex = 191;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label5.Location = new System.Drawing.Point(20, 62);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 21);
            this.label5.TabIndex = 190;
            this.label5.Text = "商品条码：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.label6.Location = new System.Drawing.Point(20, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 21);
            this.label6.TabIndex = 188;
            this.label6.Text = "商品名称：";
            // 
            // numerDownEx1
            // 
            this.numerDownEx1.BackColor = System.Drawing.Color.Transparent;
            this.numerDownEx1.Location = new System.Drawing.Point(116, 99);
            this.numerDownEx1.Name = "numerDownEx1";
            this.numerDownEx1.Size = new System.Drawing.Size(132, 31);
            this.numerDownEx1.TabIndex = 41;
            this.numerDownEx1.Value = 1;
            // 
            // lblPrintTicket
            // 
            this.lblPrintTicket.AutoSize = true;
            this.lblPrintTicket.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblPrintTicket.ForeColor = System.Drawing.Color.Black;
            this.lblPrintTicket.Location = new System.Drawing.Point(20, 103);
            this.lblPrintTicket.Name = "lblPrintTicket";
            this.lblPrintTicket.Size = new System.Drawing.Size(90, 21);
            this.lblPrintTicket.TabIndex = 38;
            this.lblPrintTicket.Text = "品项数量：";
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.panelEx4);
            this.panelEx1.Controls.Add(this.panelEx3);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(600, 669);
            this.panelEx1.TabIndex = 0;
            // 
            // panelEx4
            // 
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx4.Controls.Add(this.panelEx7);
            this.panelEx4.Controls.Add(this.panelEx6);
            this.panelEx4.Controls.Add(this.panelEx5);
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx4.Location = new System.Drawing.Point(190, 0);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(410, 669);
            this.panelEx4.TabIndex = 1;
            // 
            // panelEx7
            // 
            this.panelEx7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx7.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx7.Controls.Add(this.dgvItemlist);
            this.panelEx7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx7.Location = new System.Drawing.Point(0, 67);
            this.panelEx7.Name = "panelEx7";
            this.panelEx7.Size = new System.Drawing.Size(408, 524);
            this.panelEx7.TabIndex = 2;
            // 
            // dgvItemlist
            // 
            this.dgvItemlist.AllowUserToAddRows = false;
            this.dgvItemlist.AllowUserToDeleteRows = false;
            this.dgvItemlist.AllowUserToResizeColumns = false;
            this.dgvItemlist.AllowUserToResizeRows = false;
            this.dgvItemlist.BackgroundColor = System.Drawing.Color.White;
            this.dgvItemlist.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvItemlist.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvItemlist.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle7.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvItemlist.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvItemlist.ColumnHeadersHeight = 35;
            this.dgvItemlist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColItem_id,
            this.ColSeleded,
            this.col_no,
            this.ColSub_no,
            this.Col_barcode,
            this.ColItem_Name,
            this.ColSalePrice,
            this.ColBar_code});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(225)))), ((int)(((byte)(210)))));
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvItemlist.DefaultCellStyle = dataGridViewCellStyle8;
            this.dgvItemlist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItemlist.EnableHeadersVisualStyles = false;
            this.dgvItemlist.Location = new System.Drawing.Point(0, 0);
            this.dgvItemlist.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvItemlist.MultiSelect = false;
            this.dgvItemlist.Name = "dgvItemlist";
            this.dgvItemlist.ReadOnly = true;
            this.dgvItemlist.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvItemlist.RowHeadersVisible = false;
            this.dgvItemlist.RowHeadersWidth = 50;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.White;
            this.dgvItemlist.RowsDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvItemlist.RowTemplate.Height = 30;
            this.dgvItemlist.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItemlist.Size = new System.Drawing.Size(408, 524);
            this.dgvItemlist.TabIndex = 17;
            this.dgvItemlist.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItemlist_CellClick);
            // 
            // ColItem_id
            // 
            this.ColItem_id.HeaderText = "id";
            this.ColItem_id.Name = "ColItem_id";
            this.ColItem_id.ReadOnly = true;
            this.ColItem_id.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColItem_id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColItem_id.Visible = false;
            // 
            // ColSeleded
            // 
            this.ColSeleded.HeaderText = "";
            this.ColSeleded.Name = "ColSeleded";
            this.ColSeleded.ReadOnly = true;
            this.ColSeleded.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSeleded.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColSeleded.Visible = false;
            this.ColSeleded.Width = 40;
            // 
            // col_no
            // 
            this.col_no.HeaderText = "序";
            this.col_no.Name = "col_no";
            this.col_no.ReadOnly = true;
            this.col_no.Width = 30;
            // 
            // ColSub_no
            // 
            this.ColSub_no.HeaderText = "货号";
            this.ColSub_no.Name = "ColSub_no";
            this.ColSub_no.ReadOnly = true;
            this.ColSub_no.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSub_no.Width = 60;
            // 
            // Col_barcode
            // 
            this.Col_barcode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Col_barcode.HeaderText = "条码";
            this.Col_barcode.Name = "Col_barcode";
            this.Col_barcode.ReadOnly = true;
            this.Col_barcode.Width = 65;
            // 
            // ColItem_Name
            // 
            this.ColItem_Name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColItem_Name.HeaderText = "商品名称";
            this.ColItem_Name.Name = "ColItem_Name";
            this.ColItem_Name.ReadOnly = true;
            // 
            // ColSalePrice
            // 
            this.ColSalePrice.HeaderText = "售价";
            this.ColSalePrice.Name = "ColSalePrice";
            this.ColSalePrice.ReadOnly = true;
            this.ColSalePrice.Visible = false;
            // 
            // ColBar_code
            // 
            this.ColBar_code.HeaderText = "条码";
            this.ColBar_code.Name = "ColBar_code";
            this.ColBar_code.ReadOnly = true;
            this.ColBar_code.Visible = false;
            // 
            // panelEx6
            // 
            this.panelEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx6.Controls.Add(this.labelEx3);
            this.panelEx6.Controls.Add(this.btnUpPage);
            this.panelEx6.Controls.Add(this.bntNextPage);
            this.panelEx6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx6.Location = new System.Drawing.Point(0, 591);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(408, 76);
            this.panelEx6.TabIndex = 1;
            // 
            // labelEx3
            // 
            this.labelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx3.Location = new System.Drawing.Point(196, 29);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(78, 21);
            this.labelEx3.TabIndex = 179;
            this.labelEx3.Text = "0/0";
            this.labelEx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnUpPage
            // 
            this.btnUpPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnUpPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUpPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnUpPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnUpPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnUpPage.ButtonText = "上一页";
            this.btnUpPage.buttonValue = null;
            this.btnUpPage.CornerRadius = 8;
            this.btnUpPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnUpPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnUpPage.Grp = 2;
            this.btnUpPage.Location = new System.Drawing.Point(96, 14);
            this.btnUpPage.Name = "btnUpPage";
            this.btnUpPage.Size = new System.Drawing.Size(94, 50);
            this.btnUpPage.TabIndex = 61;
            this.btnUpPage.TabStop = false;
            this.btnUpPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpPage.UseVisualStyleBackColor = false;
            this.btnUpPage.Click += new System.EventHandler(this.btnUpPage_Click);
            // 
            // bntNextPage
            // 
            this.bntNextPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.bntNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntNextPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.bntNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.bntNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.bntNextPage.ButtonText = "下一页";
            this.bntNextPage.buttonValue = null;
            this.bntNextPage.CornerRadius = 8;
            this.bntNextPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntNextPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.bntNextPage.Grp = 2;
            this.bntNextPage.Location = new System.Drawing.Point(280, 14);
            this.bntNextPage.Name = "bntNextPage";
            this.bntNextPage.Size = new System.Drawing.Size(94, 50);
            this.bntNextPage.TabIndex = 62;
            this.bntNextPage.TabStop = false;
            this.bntNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntNextPage.UseVisualStyleBackColor = false;
            this.bntNextPage.Click += new System.EventHandler(this.bntNextPage_Click);
            // 
            // panelEx5
            // 
            this.panelEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx5.Controls.Add(this.btnSech);
            this.panelEx5.Controls.Add(this.btnKey);
            this.panelEx5.Controls.Add(this.label2);
            this.panelEx5.Controls.Add(this.txtSechKey);
            this.panelEx5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx5.Location = new System.Drawing.Point(0, 0);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(408, 67);
            this.panelEx5.TabIndex = 0;
            // 
            // btnSech
            // 
            this.btnSech.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnSech.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSech.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnSech.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnSech.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnSech.ButtonText = "查询";
            this.btnSech.buttonValue = null;
            this.btnSech.CornerRadius = 8;
            this.btnSech.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSech.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSech.Grp = 2;
            this.btnSech.Location = new System.Drawing.Point(320, 15);
            this.btnSech.Name = "btnSech";
            this.btnSech.Size = new System.Drawing.Size(82, 40);
            this.btnSech.TabIndex = 139;
            this.btnSech.TabStop = false;
            this.btnSech.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSech.UseVisualStyleBackColor = false;
            this.btnSech.Click += new System.EventHandler(this.btnSech_Click);
            // 
            // btnKey
            // 
            this.btnKey.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKey.BorderColor = System.Drawing.Color.Transparent;
            this.btnKey.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKey.ButtonText = "";
            this.btnKey.CornerRadius = 8;
            this.btnKey.FontColor = System.Drawing.Color.Transparent;
            this.btnKey.ForeColor = System.Drawing.Color.Transparent;
            this.btnKey.GotColor = System.Drawing.Color.Transparent;
            this.btnKey.Grp = 1;
            this.btnKey.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKey.Location = new System.Drawing.Point(270, 16);
            this.btnKey.LostColor = System.Drawing.Color.Transparent;
            this.btnKey.Name = "btnKey";
            this.btnKey.Size = new System.Drawing.Size(48, 38);
            this.btnKey.TabIndex = 138;
            this.btnKey.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKey.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(5, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 21);
            this.label2.TabIndex = 136;
            this.label2.Text = "查询条件：";
            // 
            // txtSechKey
            // 
            this.txtSechKey.EnterToTab = false;
            this.txtSechKey.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSechKey.Location = new System.Drawing.Point(96, 20);
            this.txtSechKey.Name = "txtSechKey";
            this.txtSechKey.Size = new System.Drawing.Size(166, 29);
            this.txtSechKey.StrDescription = "请输入品名/货号/条码";
            this.txtSechKey.TabIndex = 137;
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.treeView);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx3.Location = new System.Drawing.Point(0, 0);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(190, 669);
            this.panelEx3.TabIndex = 0;
            // 
            // treeView
            // 
            this.treeView.BackColor = System.Drawing.Color.White;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(190, 669);
            this.treeView.TabIndex = 16;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // Readertimer1
            // 
            this.Readertimer1.Interval = 1500;
            this.Readertimer1.Tick += new System.EventHandler(this.Readertimer1_Tick);
            // 
            // FrmReaderSmartCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 720);
            this.Controls.Add(this.panelMain);
            this.Name = "FrmReaderSmartCard";
            this.Text = "易盘点餐卡片管理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmReaderSmartCard_FormClosing);
            this.Load += new System.EventHandler(this.FrmReaderSmartCard_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelMain, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.panelEx10.ResumeLayout(false);
            this.panelEx11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReadDetail)).EndInit();
            this.panelEx9.ResumeLayout(false);
            this.panelEx9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnInitMachine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTimerRead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWrite)).EndInit();
            this.panelEx8.ResumeLayout(false);
            this.panelEx8.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx4.ResumeLayout(false);
            this.panelEx7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItemlist)).EndInit();
            this.panelEx6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnUpPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntNextPage)).EndInit();
            this.panelEx5.ResumeLayout(false);
            this.panelEx5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSech)).EndInit();
            this.panelEx3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private MILELOR.Food.ControlEx.PanelEx panelMain;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.PanelEx panelEx7;
        private MILELOR.Food.ControlEx.PanelEx panelEx6;
        private MILELOR.Food.ControlEx.PanelEx panelEx5;
        private System.Windows.Forms.TreeView treeView;
        private MILELOR.Food.ControlEx.ButtonForImage btnKey;
        private System.Windows.Forms.Label label2;
        private MILELOR.Food.ControlEx.TextBoxEx txtSechKey;
        private MILELOR.Food.ControlEx.ButtonEx btnSech;
        private System.Windows.Forms.DataGridView dgvItemlist;
        private MILELOR.Food.ControlEx.ButtonEx btnUpPage;
        private MILELOR.Food.ControlEx.ButtonEx bntNextPage;
        private MILELOR.Food.ControlEx.PanelEx panelEx8;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        public System.Windows.Forms.Label lblPrintTicket;
        private MILELOR.Food.ControlEx.PanelEx panelEx10;
        private MILELOR.Food.ControlEx.NumerDownEx numerDownEx1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private MILELOR.Food.ControlEx.TextBoxEx txtitem_barcode;
        private System.Windows.Forms.Label label5;
        private MILELOR.Food.ControlEx.ButtonEx btnWrite;
        private MILELOR.Food.ControlEx.ButtonEx btnReader;
        private MILELOR.Food.ControlEx.ButtonEx btnTimerRead;
        private MILELOR.Food.ControlEx.PanelEx panelEx11;
        private System.Windows.Forms.DataGridView dgvReadDetail;
        private System.Windows.Forms.ComboBox cmbComPort;
        private System.Windows.Forms.Label label4;
        private MILELOR.Food.ControlEx.PanelEx panelEx9;
        private MILELOR.Food.ControlEx.ButtonEx btnInitMachine;
        private MILELOR.Food.ControlEx.TextBoxEx txtitem_subno;
        private MILELOR.Food.ControlEx.TextBoxEx txtItemName;
        private MILELOR.Food.ControlEx.CheckBoxEx cbxIsDisplay;
        private MILELOR.Food.ControlEx.TextBoxEx txtItem_ID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer Readertimer1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lbxSalePrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColItem_id;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSeleded;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSub_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_barcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColItem_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSalePrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColBar_code;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_subno;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_barcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
    }
}
