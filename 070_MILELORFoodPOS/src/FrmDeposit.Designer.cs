namespace MILELOR.Food.POS
{
    partial class FrmDeposit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDeposit));
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panelEx11 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx9 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.Checked = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deposit_type_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_way_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deposit_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.code_value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.print_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deposit_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sheet_sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx6 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.ButNextPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butPreviousPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnResPrint = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.lbxTime = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx5 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx8 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lbxReal_amt = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.chxAllelection = new System.Windows.Forms.CheckBox();
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx4 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblOpenTime = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblDeskNo = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblSheetNo = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lbldr_no = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.panelEx5 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx8 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlKey = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnBankPay = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnVPay = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btn7 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn8 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn4 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn5 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnDel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn0 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn3 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn01 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn6 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn9 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn10 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn100 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn20 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btn50 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx6 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.buttonForImage1 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnDeduct = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnUse = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnCollect = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnReturn = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx7 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx10 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelFrameTitleEx3 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelFrameEx3 = new MILELOR.Food.ControlEx.PanelFrameEx(this.components);
            this.txtPay = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.btnPrint = new MILELOR.Food.ControlEx.BtnOnOff();
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelEx11.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.panelEx4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnResPrint)).BeginInit();
            this.panelEx2.SuspendLayout();
            this.panelEx5.SuspendLayout();
            this.panelEx8.SuspendLayout();
            this.pnlKey.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn100)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn50)).BeginInit();
            this.panelEx6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeduct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCollect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReturn)).BeginInit();
            this.panelEx7.SuspendLayout();
            this.panelEx10.SuspendLayout();
            this.panelFrameEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(1015, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(979, 0);
            this.btnClose.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(126, 25);
            this.lblTitle.Text = "押金收退管理";
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.splitContainer1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(2, 49);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1015, 560);
            this.panelEx1.TabIndex = 1;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panelEx11);
            this.splitContainer1.Panel1.Controls.Add(this.panelEx2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panelEx5);
            this.splitContainer1.Panel2.Controls.Add(this.panelEx7);
            this.splitContainer1.Size = new System.Drawing.Size(1015, 560);
            this.splitContainer1.SplitterDistance = 581;
            this.splitContainer1.TabIndex = 0;
            // 
            // panelEx11
            // 
            this.panelEx11.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx11.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx11.Controls.Add(this.panelEx3);
            this.panelEx11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx11.Location = new System.Drawing.Point(0, 115);
            this.panelEx11.Name = "panelEx11";
            this.panelEx11.Size = new System.Drawing.Size(581, 445);
            this.panelEx11.TabIndex = 2;
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.Right;
            this.panelEx3.Controls.Add(this.panelEx9);
            this.panelEx3.Controls.Add(this.panelEx4);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(0, 0);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(581, 445);
            this.panelEx3.TabIndex = 1;
            // 
            // panelEx9
            // 
            this.panelEx9.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx9.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx9.Controls.Add(this.dataGridView);
            this.panelEx9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx9.Location = new System.Drawing.Point(0, 0);
            this.panelEx9.Name = "panelEx9";
            this.panelEx9.Size = new System.Drawing.Size(581, 376);
            this.panelEx9.TabIndex = 1;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeColumns = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(252, 228, 216);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.ColumnHeadersHeight = 36;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Checked,
            this.deposit_type_name,
            this.pay_way_name,
            this.deposit_amt,
            this.oper_date,
            this.oper_name,
            this.code_value,
            this.print_time,
            this.deposit_type,
            this.sheet_sort,
            this.Column1});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.EnableHeadersVisualStyles = false;
            this.dataGridView.GridColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 52;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(581, 376);
            this.dataGridView.TabIndex = 5;
            this.dataGridView.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
            // 
            // Checked
            // 
            this.Checked.DataPropertyName = "Checked";
            this.Checked.HeaderText = "";
            this.Checked.Name = "Checked";
            this.Checked.ReadOnly = true;
            this.Checked.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Checked.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Checked.Width = 35;
            // 
            // deposit_type_name
            // 
            this.deposit_type_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.deposit_type_name.DataPropertyName = "deposit_type_name";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.deposit_type_name.DefaultCellStyle = dataGridViewCellStyle3;
            this.deposit_type_name.HeaderText = "押金类型";
            this.deposit_type_name.Name = "deposit_type_name";
            this.deposit_type_name.ReadOnly = true;
            this.deposit_type_name.Width = 97;
            // 
            // pay_way_name
            // 
            this.pay_way_name.DataPropertyName = "pay_way_name";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.pay_way_name.DefaultCellStyle = dataGridViewCellStyle4;
            this.pay_way_name.HeaderText = "付款方式";
            this.pay_way_name.Name = "pay_way_name";
            this.pay_way_name.ReadOnly = true;
            // 
            // deposit_amt
            // 
            this.deposit_amt.DataPropertyName = "deposit_amt";
            this.deposit_amt.HeaderText = "金额";
            this.deposit_amt.Name = "deposit_amt";
            this.deposit_amt.ReadOnly = true;
            // 
            // oper_date
            // 
            this.oper_date.DataPropertyName = "oper_date";
            this.oper_date.HeaderText = "时间";
            this.oper_date.Name = "oper_date";
            this.oper_date.ReadOnly = true;
            this.oper_date.Visible = false;
            // 
            // oper_name
            // 
            this.oper_name.DataPropertyName = "oper_name";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.oper_name.DefaultCellStyle = dataGridViewCellStyle5;
            this.oper_name.HeaderText = "收款人";
            this.oper_name.Name = "oper_name";
            this.oper_name.ReadOnly = true;
            // 
            // code_value
            // 
            this.code_value.DataPropertyName = "code_value";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.code_value.DefaultCellStyle = dataGridViewCellStyle6;
            this.code_value.HeaderText = "扣除原因";
            this.code_value.Name = "code_value";
            this.code_value.ReadOnly = true;
            // 
            // print_time
            // 
            this.print_time.DataPropertyName = "print_time";
            this.print_time.HeaderText = "打印次数";
            this.print_time.Name = "print_time";
            this.print_time.ReadOnly = true;
            this.print_time.Visible = false;
            // 
            // deposit_type
            // 
            this.deposit_type.DataPropertyName = "deposit_type";
            this.deposit_type.HeaderText = "押金类型";
            this.deposit_type.Name = "deposit_type";
            this.deposit_type.ReadOnly = true;
            this.deposit_type.Visible = false;
            // 
            // sheet_sort
            // 
            this.sheet_sort.DataPropertyName = "sheet_sort";
            this.sheet_sort.HeaderText = "序号";
            this.sheet_sort.Name = "sheet_sort";
            this.sheet_sort.ReadOnly = true;
            this.sheet_sort.Visible = false;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // panelEx4
            // 
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx4.Controls.Add(this.labelEx6);
            this.panelEx4.Controls.Add(this.ButNextPage);
            this.panelEx4.Controls.Add(this.butPreviousPage);
            this.panelEx4.Controls.Add(this.btnResPrint);
            this.panelEx4.Controls.Add(this.lbxTime);
            this.panelEx4.Controls.Add(this.labelEx5);
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx4.Location = new System.Drawing.Point(0, 376);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(581, 69);
            this.panelEx4.TabIndex = 0;
            // 
            // labelEx6
            // 
            this.labelEx6.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx6.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx6.Location = new System.Drawing.Point(115, 23);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(52, 21);
            this.labelEx6.TabIndex = 184;
            this.labelEx6.Text = "0/0";
            this.labelEx6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ButNextPage
            // 
            this.ButNextPage.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ButNextPage.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.ButNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.ButNextPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Page;
            this.ButNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.ButNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.ButNextPage.ButtonText = "下一页";
            this.ButNextPage.buttonValue = null;
            this.ButNextPage.CornerRadius = 8;
            this.ButNextPage.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.ButNextPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ButNextPage.Grp = 2;
            this.ButNextPage.Location = new System.Drawing.Point(177, 8);
            this.ButNextPage.Name = "ButNextPage";
            this.ButNextPage.Size = new System.Drawing.Size(94, 50);
            this.ButNextPage.TabIndex = 183;
            this.ButNextPage.TabStop = false;
            this.ButNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButNextPage.UseVisualStyleBackColor = false;
            this.ButNextPage.Click += new System.EventHandler(this.ButNextPage_Click);
            // 
            // butPreviousPage
            // 
            this.butPreviousPage.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.butPreviousPage.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.butPreviousPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.butPreviousPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Page;
            this.butPreviousPage.ButtonGotColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.butPreviousPage.ButtonLostColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.butPreviousPage.ButtonText = "上一页";
            this.butPreviousPage.buttonValue = null;
            this.butPreviousPage.CornerRadius = 8;
            this.butPreviousPage.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.butPreviousPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butPreviousPage.Grp = 2;
            this.butPreviousPage.Location = new System.Drawing.Point(8, 8);
            this.butPreviousPage.Name = "butPreviousPage";
            this.butPreviousPage.Size = new System.Drawing.Size(94, 50);
            this.butPreviousPage.TabIndex = 182;
            this.butPreviousPage.TabStop = false;
            this.butPreviousPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butPreviousPage.UseVisualStyleBackColor = false;
            this.butPreviousPage.Click += new System.EventHandler(this.butPreviousPage_Click);
            // 
            // btnResPrint
            // 
            this.btnResPrint.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnResPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnResPrint.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnResPrint.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnResPrint.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnResPrint.ButtonText = "重打小票";
            this.btnResPrint.buttonValue = null;
            this.btnResPrint.CornerRadius = 8;
            this.btnResPrint.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnResPrint.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnResPrint.Grp = 2;
            this.btnResPrint.Location = new System.Drawing.Point(462, 8);
            this.btnResPrint.Name = "btnResPrint";
            this.btnResPrint.Size = new System.Drawing.Size(94, 47);
            this.btnResPrint.TabIndex = 92;
            this.btnResPrint.TabStop = false;
            this.btnResPrint.Tag = "";
            this.btnResPrint.Text = "00";
            this.btnResPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnResPrint.UseVisualStyleBackColor = true;
            this.btnResPrint.Click += new System.EventHandler(this.btnResPrint_Click);
            // 
            // lbxTime
            // 
            this.lbxTime.AutoSize = true;
            this.lbxTime.BackColor = System.Drawing.Color.Transparent;
            this.lbxTime.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lbxTime.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbxTime.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbxTime.Location = new System.Drawing.Point(424, 22);
            this.lbxTime.Name = "lbxTime";
            this.lbxTime.Size = new System.Drawing.Size(20, 22);
            this.lbxTime.TabIndex = 27;
            this.lbxTime.Text = "0";
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx5.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx5.Location = new System.Drawing.Point(333, 22);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(90, 22);
            this.labelEx5.TabIndex = 26;
            this.labelEx5.Text = "打印次数：";
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.labelEx8);
            this.panelEx2.Controls.Add(this.lbxReal_amt);
            this.panelEx2.Controls.Add(this.chxAllelection);
            this.panelEx2.Controls.Add(this.labelEx3);
            this.panelEx2.Controls.Add(this.labelEx4);
            this.panelEx2.Controls.Add(this.labelEx2);
            this.panelEx2.Controls.Add(this.lblOpenTime);
            this.panelEx2.Controls.Add(this.lblDeskNo);
            this.panelEx2.Controls.Add(this.lblSheetNo);
            this.panelEx2.Controls.Add(this.lbldr_no);
            this.panelEx2.Controls.Add(this.label5);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx2.Location = new System.Drawing.Point(0, 0);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(581, 115);
            this.panelEx2.TabIndex = 0;
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.BorderColor = System.Drawing.Color.FromArgb(210, 209, 209);
            this.labelEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx8.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx8.ForeColor = System.Drawing.Color.Black;
            this.labelEx8.Location = new System.Drawing.Point(353, 64);
            this.labelEx8.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(117, 28);
            this.labelEx8.TabIndex = 229;
            this.labelEx8.Text = "账单金额：";
            // 
            // lbxReal_amt
            // 
            this.lbxReal_amt.AutoSize = true;
            this.lbxReal_amt.BackColor = System.Drawing.Color.Transparent;
            this.lbxReal_amt.BorderColor = System.Drawing.Color.FromArgb(210, 209, 209);
            this.lbxReal_amt.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbxReal_amt.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbxReal_amt.ForeColor = System.Drawing.Color.Red;
            this.lbxReal_amt.Location = new System.Drawing.Point(476, 64);
            this.lbxReal_amt.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lbxReal_amt.Name = "lbxReal_amt";
            this.lbxReal_amt.Size = new System.Drawing.Size(51, 28);
            this.lbxReal_amt.TabIndex = 228;
            this.lbxReal_amt.Text = "188";
            // 
            // chxAllelection
            // 
            this.chxAllelection.AutoSize = true;
            this.chxAllelection.BackColor = System.Drawing.Color.FromArgb(252, 228, 216);
            this.chxAllelection.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chxAllelection.ForeColor = System.Drawing.Color.Black;
            this.chxAllelection.Location = new System.Drawing.Point(481, 12);
            this.chxAllelection.Name = "chxAllelection";
            this.chxAllelection.Size = new System.Drawing.Size(61, 25);
            this.chxAllelection.TabIndex = 109;
            this.chxAllelection.Text = "选择";
            this.chxAllelection.UseVisualStyleBackColor = false;
            this.chxAllelection.Visible = false;
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(210, 209, 209);
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.labelEx3.ForeColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.labelEx3.Location = new System.Drawing.Point(19, 9);
            this.labelEx3.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(52, 27);
            this.labelEx3.TabIndex = 225;
            this.labelEx3.Text = "人数";
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(210, 209, 209);
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold);
            this.labelEx4.ForeColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.labelEx4.Location = new System.Drawing.Point(69, 9);
            this.labelEx4.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(24, 27);
            this.labelEx4.TabIndex = 224;
            this.labelEx4.Text = "2";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(210, 209, 209);
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx2.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.labelEx2.Location = new System.Drawing.Point(20, 46);
            this.labelEx2.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(90, 21);
            this.labelEx2.TabIndex = 222;
            this.labelEx2.Text = "开台时间：";
            // 
            // lblOpenTime
            // 
            this.lblOpenTime.AutoSize = true;
            this.lblOpenTime.BackColor = System.Drawing.Color.Transparent;
            this.lblOpenTime.BorderColor = System.Drawing.Color.FromArgb(210, 209, 209);
            this.lblOpenTime.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblOpenTime.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblOpenTime.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblOpenTime.Location = new System.Drawing.Point(112, 47);
            this.lblOpenTime.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblOpenTime.Name = "lblOpenTime";
            this.lblOpenTime.Size = new System.Drawing.Size(96, 21);
            this.lblOpenTime.TabIndex = 218;
            this.lblOpenTime.Text = "2019-06-05";
            // 
            // lblDeskNo
            // 
            this.lblDeskNo.AutoSize = true;
            this.lblDeskNo.BackColor = System.Drawing.Color.Transparent;
            this.lblDeskNo.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblDeskNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblDeskNo.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDeskNo.ForeColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.lblDeskNo.Location = new System.Drawing.Point(103, 9);
            this.lblDeskNo.Name = "lblDeskNo";
            this.lblDeskNo.Size = new System.Drawing.Size(96, 27);
            this.lblDeskNo.TabIndex = 219;
            this.lblDeskNo.Text = "1(101台)";
            // 
            // lblSheetNo
            // 
            this.lblSheetNo.AutoSize = true;
            this.lblSheetNo.BackColor = System.Drawing.Color.Transparent;
            this.lblSheetNo.BorderColor = System.Drawing.Color.FromArgb(210, 209, 209);
            this.lblSheetNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblSheetNo.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblSheetNo.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblSheetNo.Location = new System.Drawing.Point(110, 73);
            this.lblSheetNo.Name = "lblSheetNo";
            this.lblSheetNo.Size = new System.Drawing.Size(163, 21);
            this.lblSheetNo.TabIndex = 217;
            this.lblSheetNo.Text = "12345678912345678";
            // 
            // lbldr_no
            // 
            this.lbldr_no.AutoSize = true;
            this.lbldr_no.BackColor = System.Drawing.Color.Transparent;
            this.lbldr_no.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lbldr_no.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbldr_no.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbldr_no.ForeColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.lbldr_no.Location = new System.Drawing.Point(103, 9);
            this.lbldr_no.Name = "lbldr_no";
            this.lbldr_no.Size = new System.Drawing.Size(24, 27);
            this.lbldr_no.TabIndex = 220;
            this.lbldr_no.Text = "1";
            this.lbldr_no.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label5.ForeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.label5.Location = new System.Drawing.Point(19, 73);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 21);
            this.label5.TabIndex = 221;
            this.label5.Text = "销售单号：";
            // 
            // panelEx5
            // 
            this.panelEx5.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx5.Controls.Add(this.panelEx8);
            this.panelEx5.Controls.Add(this.panelEx6);
            this.panelEx5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx5.Location = new System.Drawing.Point(0, 115);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(430, 445);
            this.panelEx5.TabIndex = 0;
            // 
            // panelEx8
            // 
            this.panelEx8.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx8.Controls.Add(this.pnlKey);
            this.panelEx8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx8.Location = new System.Drawing.Point(0, 0);
            this.panelEx8.Name = "panelEx8";
            this.panelEx8.Size = new System.Drawing.Size(430, 292);
            this.panelEx8.TabIndex = 1;
            // 
            // pnlKey
            // 
            this.pnlKey.AutoSize = true;
            this.pnlKey.BackColor = System.Drawing.Color.White;
            this.pnlKey.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlKey.BorderType = System.Windows.Forms.DockStyle.Left;
            this.pnlKey.Controls.Add(this.btnBankPay);
            this.pnlKey.Controls.Add(this.btnVPay);
            this.pnlKey.Controls.Add(this.btn7);
            this.pnlKey.Controls.Add(this.btn8);
            this.pnlKey.Controls.Add(this.btn4);
            this.pnlKey.Controls.Add(this.btn5);
            this.pnlKey.Controls.Add(this.btnDel);
            this.pnlKey.Controls.Add(this.btn1);
            this.pnlKey.Controls.Add(this.btn0);
            this.pnlKey.Controls.Add(this.btn3);
            this.pnlKey.Controls.Add(this.btn01);
            this.pnlKey.Controls.Add(this.btn6);
            this.pnlKey.Controls.Add(this.btn2);
            this.pnlKey.Controls.Add(this.btn9);
            this.pnlKey.Controls.Add(this.btn10);
            this.pnlKey.Controls.Add(this.btn100);
            this.pnlKey.Controls.Add(this.btn20);
            this.pnlKey.Controls.Add(this.btn50);
            this.pnlKey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlKey.Location = new System.Drawing.Point(0, 0);
            this.pnlKey.Name = "pnlKey";
            this.pnlKey.Size = new System.Drawing.Size(430, 292);
            this.pnlKey.TabIndex = 19;
            // 
            // btnBankPay
            // 
            this.btnBankPay.BackImage = ((System.Drawing.Image)(resources.GetObject("btnBankPay.BackImage")));
            this.btnBankPay.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnBankPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBankPay.ButtonText = "银行卡(F10)";
            this.btnBankPay.CornerRadius = 8;
            this.btnBankPay.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBankPay.FontColor = System.Drawing.Color.Black;
            this.btnBankPay.GotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnBankPay.Grp = 1;
            this.btnBankPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnBankPay.Location = new System.Drawing.Point(343, 91);
            this.btnBankPay.LostColor = System.Drawing.Color.White;
            this.btnBankPay.Name = "btnBankPay";
            this.btnBankPay.Size = new System.Drawing.Size(75, 73);
            this.btnBankPay.TabIndex = 97;
            this.btnBankPay.Tag = "Account";
            this.btnBankPay.TextFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnBankPay.Click += new System.EventHandler(this.btnBankPay_Click);
            // 
            // btnVPay
            // 
            this.btnVPay.BackImage = ((System.Drawing.Image)(resources.GetObject("btnVPay.BackImage")));
            this.btnVPay.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnVPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnVPay.ButtonText = "威支付(F5)";
            this.btnVPay.CornerRadius = 8;
            this.btnVPay.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnVPay.FontColor = System.Drawing.Color.Black;
            this.btnVPay.GotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnVPay.Grp = 1;
            this.btnVPay.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnVPay.Location = new System.Drawing.Point(342, 16);
            this.btnVPay.LostColor = System.Drawing.Color.White;
            this.btnVPay.Name = "btnVPay";
            this.btnVPay.Size = new System.Drawing.Size(76, 69);
            this.btnVPay.TabIndex = 96;
            this.btnVPay.Tag = "Account";
            this.btnVPay.TextFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnVPay.Click += new System.EventHandler(this.btnVPay_Click);
            // 
            // btn7
            // 
            this.btn7.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn7.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn7.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Number;
            this.btn7.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn7.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn7.ButtonText = "7";
            this.btn7.buttonValue = "7";
            this.btn7.CornerRadius = 8;
            this.btn7.ForeColor = System.Drawing.Color.Black;
            this.btn7.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn7.Grp = 2;
            this.btn7.Location = new System.Drawing.Point(90, 2);
            this.btn7.Name = "btn7";
            this.btn7.Size = new System.Drawing.Size(80, 68);
            this.btn7.TabIndex = 83;
            this.btn7.TabStop = false;
            this.btn7.Tag = "7";
            this.btn7.Text = "7";
            this.btn7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn7.UseVisualStyleBackColor = true;
            // 
            // btn8
            // 
            this.btn8.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn8.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn8.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Number;
            this.btn8.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn8.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn8.ButtonText = "8";
            this.btn8.buttonValue = "8";
            this.btn8.CornerRadius = 8;
            this.btn8.ForeColor = System.Drawing.Color.Black;
            this.btn8.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn8.Grp = 2;
            this.btn8.Location = new System.Drawing.Point(174, 2);
            this.btn8.Name = "btn8";
            this.btn8.Size = new System.Drawing.Size(80, 68);
            this.btn8.TabIndex = 84;
            this.btn8.TabStop = false;
            this.btn8.Tag = "8";
            this.btn8.Text = "8";
            this.btn8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn8.UseVisualStyleBackColor = true;
            // 
            // btn4
            // 
            this.btn4.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn4.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn4.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Number;
            this.btn4.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn4.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn4.ButtonText = "4";
            this.btn4.buttonValue = "4";
            this.btn4.CornerRadius = 8;
            this.btn4.ForeColor = System.Drawing.Color.Black;
            this.btn4.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn4.Grp = 2;
            this.btn4.Location = new System.Drawing.Point(90, 73);
            this.btn4.Name = "btn4";
            this.btn4.Size = new System.Drawing.Size(80, 68);
            this.btn4.TabIndex = 86;
            this.btn4.TabStop = false;
            this.btn4.Tag = "4";
            this.btn4.Text = "4";
            this.btn4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn4.UseVisualStyleBackColor = true;
            // 
            // btn5
            // 
            this.btn5.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn5.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn5.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Number;
            this.btn5.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn5.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn5.ButtonText = "5";
            this.btn5.buttonValue = "5";
            this.btn5.CornerRadius = 8;
            this.btn5.ForeColor = System.Drawing.Color.Black;
            this.btn5.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn5.Grp = 2;
            this.btn5.Location = new System.Drawing.Point(174, 73);
            this.btn5.Name = "btn5";
            this.btn5.Size = new System.Drawing.Size(80, 68);
            this.btn5.TabIndex = 87;
            this.btn5.TabStop = false;
            this.btn5.Tag = "5";
            this.btn5.Text = "5";
            this.btn5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn5.UseVisualStyleBackColor = true;
            // 
            // btnDel
            // 
            this.btnDel.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnDel.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnDel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Number;
            this.btnDel.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btnDel.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnDel.ButtonText = "<-";
            this.btnDel.buttonValue = "del";
            this.btnDel.CornerRadius = 8;
            this.btnDel.ForeColor = System.Drawing.Color.Black;
            this.btnDel.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDel.Grp = 2;
            this.btnDel.Location = new System.Drawing.Point(258, 215);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(80, 68);
            this.btnDel.TabIndex = 95;
            this.btnDel.TabStop = false;
            this.btnDel.Tag = "del";
            this.btnDel.Text = "6";
            this.btnDel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDel.UseVisualStyleBackColor = true;
            // 
            // btn1
            // 
            this.btn1.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Number;
            this.btn1.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn1.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn1.ButtonText = "1";
            this.btn1.buttonValue = "1";
            this.btn1.CornerRadius = 8;
            this.btn1.ForeColor = System.Drawing.Color.Black;
            this.btn1.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn1.Grp = 2;
            this.btn1.Location = new System.Drawing.Point(90, 144);
            this.btn1.Name = "btn1";
            this.btn1.Size = new System.Drawing.Size(80, 68);
            this.btn1.TabIndex = 89;
            this.btn1.TabStop = false;
            this.btn1.Tag = "1";
            this.btn1.Text = "1";
            this.btn1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn1.UseVisualStyleBackColor = true;
            // 
            // btn0
            // 
            this.btn0.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn0.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn0.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Number;
            this.btn0.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn0.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn0.ButtonText = "0";
            this.btn0.buttonValue = "0";
            this.btn0.CornerRadius = 8;
            this.btn0.ForeColor = System.Drawing.Color.Black;
            this.btn0.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn0.Grp = 2;
            this.btn0.Location = new System.Drawing.Point(90, 215);
            this.btn0.Name = "btn0";
            this.btn0.Size = new System.Drawing.Size(80, 68);
            this.btn0.TabIndex = 92;
            this.btn0.TabStop = false;
            this.btn0.Tag = "0";
            this.btn0.Text = "0";
            this.btn0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn0.UseVisualStyleBackColor = true;
            // 
            // btn3
            // 
            this.btn3.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn3.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn3.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Number;
            this.btn3.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn3.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn3.ButtonText = "3";
            this.btn3.buttonValue = "3";
            this.btn3.CornerRadius = 8;
            this.btn3.ForeColor = System.Drawing.Color.Black;
            this.btn3.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn3.Grp = 2;
            this.btn3.Location = new System.Drawing.Point(258, 144);
            this.btn3.Name = "btn3";
            this.btn3.Size = new System.Drawing.Size(80, 68);
            this.btn3.TabIndex = 91;
            this.btn3.TabStop = false;
            this.btn3.Tag = "3";
            this.btn3.Text = "3";
            this.btn3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn3.UseVisualStyleBackColor = true;
            // 
            // btn01
            // 
            this.btn01.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn01.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn01.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Number;
            this.btn01.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn01.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn01.ButtonText = ".";
            this.btn01.buttonValue = ".";
            this.btn01.CornerRadius = 8;
            this.btn01.ForeColor = System.Drawing.Color.Black;
            this.btn01.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn01.Grp = 2;
            this.btn01.Location = new System.Drawing.Point(174, 215);
            this.btn01.Name = "btn01";
            this.btn01.Size = new System.Drawing.Size(80, 68);
            this.btn01.TabIndex = 93;
            this.btn01.TabStop = false;
            this.btn01.Tag = ".";
            this.btn01.Text = "←";
            this.btn01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn01.UseVisualStyleBackColor = true;
            // 
            // btn6
            // 
            this.btn6.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn6.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn6.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Number;
            this.btn6.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn6.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn6.ButtonText = "6";
            this.btn6.buttonValue = "6";
            this.btn6.CornerRadius = 8;
            this.btn6.ForeColor = System.Drawing.Color.Black;
            this.btn6.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn6.Grp = 2;
            this.btn6.Location = new System.Drawing.Point(258, 73);
            this.btn6.Name = "btn6";
            this.btn6.Size = new System.Drawing.Size(80, 68);
            this.btn6.TabIndex = 88;
            this.btn6.TabStop = false;
            this.btn6.Tag = "6";
            this.btn6.Text = "6";
            this.btn6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn6.UseVisualStyleBackColor = true;
            // 
            // btn2
            // 
            this.btn2.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn2.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn2.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Number;
            this.btn2.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn2.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn2.ButtonText = "2";
            this.btn2.buttonValue = "2";
            this.btn2.CornerRadius = 8;
            this.btn2.ForeColor = System.Drawing.Color.Black;
            this.btn2.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn2.Grp = 2;
            this.btn2.Location = new System.Drawing.Point(174, 144);
            this.btn2.Name = "btn2";
            this.btn2.Size = new System.Drawing.Size(80, 68);
            this.btn2.TabIndex = 90;
            this.btn2.TabStop = false;
            this.btn2.Tag = "2";
            this.btn2.Text = "2";
            this.btn2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn2.UseVisualStyleBackColor = true;
            // 
            // btn9
            // 
            this.btn9.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn9.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn9.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Number;
            this.btn9.ButtonGotColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.btn9.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btn9.ButtonText = "9";
            this.btn9.buttonValue = "9";
            this.btn9.CornerRadius = 8;
            this.btn9.ForeColor = System.Drawing.Color.Black;
            this.btn9.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn9.Grp = 2;
            this.btn9.Location = new System.Drawing.Point(258, 2);
            this.btn9.Name = "btn9";
            this.btn9.Size = new System.Drawing.Size(80, 68);
            this.btn9.TabIndex = 85;
            this.btn9.TabStop = false;
            this.btn9.Tag = "9";
            this.btn9.Text = "9";
            this.btn9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn9.UseVisualStyleBackColor = true;
            // 
            // btn10
            // 
            this.btn10.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn10.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn10.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Quick;
            this.btn10.ButtonGotColor = System.Drawing.Color.FromArgb(213, 213, 213);
            this.btn10.ButtonLostColor = System.Drawing.Color.FromArgb(213, 213, 213);
            this.btn10.ButtonText = "10";
            this.btn10.buttonValue = "10";
            this.btn10.CornerRadius = 8;
            this.btn10.ForeColor = System.Drawing.Color.Black;
            this.btn10.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn10.Grp = 2;
            this.btn10.Location = new System.Drawing.Point(6, 215);
            this.btn10.Name = "btn10";
            this.btn10.Size = new System.Drawing.Size(80, 68);
            this.btn10.TabIndex = 85;
            this.btn10.TabStop = false;
            this.btn10.Tag = "10";
            this.btn10.Text = "9";
            this.btn10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn10.UseVisualStyleBackColor = true;
            // 
            // btn100
            // 
            this.btn100.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn100.BorderType = System.Windows.Forms.DockStyle.None;
            this.btn100.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Quick;
            this.btn100.ButtonGotColor = System.Drawing.Color.FromArgb(213, 213, 213);
            this.btn100.ButtonLostColor = System.Drawing.Color.FromArgb(213, 213, 213);
            this.btn100.ButtonText = "100";
            this.btn100.buttonValue = "100";
            this.btn100.CornerRadius = 8;
            this.btn100.ForeColor = System.Drawing.Color.Black;
            this.btn100.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn100.Grp = 2;
            this.btn100.Location = new System.Drawing.Point(6, 2);
            this.btn100.Name = "btn100";
            this.btn100.Size = new System.Drawing.Size(80, 68);
            this.btn100.TabIndex = 85;
            this.btn100.TabStop = false;
            this.btn100.Tag = "100";
            this.btn100.Text = "9";
            this.btn100.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn100.UseVisualStyleBackColor = true;
            // 
            // btn20
            // 
            this.btn20.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn20.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn20.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Quick;
            this.btn20.ButtonGotColor = System.Drawing.Color.FromArgb(213, 213, 213);
            this.btn20.ButtonLostColor = System.Drawing.Color.FromArgb(213, 213, 213);
            this.btn20.ButtonText = "20";
            this.btn20.buttonValue = "20";
            this.btn20.CornerRadius = 8;
            this.btn20.ForeColor = System.Drawing.Color.Black;
            this.btn20.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn20.Grp = 2;
            this.btn20.Location = new System.Drawing.Point(6, 144);
            this.btn20.Name = "btn20";
            this.btn20.Size = new System.Drawing.Size(80, 68);
            this.btn20.TabIndex = 85;
            this.btn20.TabStop = false;
            this.btn20.Tag = "20";
            this.btn20.Text = "9";
            this.btn20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn20.UseVisualStyleBackColor = true;
            // 
            // btn50
            // 
            this.btn50.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btn50.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btn50.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Quick;
            this.btn50.ButtonGotColor = System.Drawing.Color.FromArgb(213, 213, 213);
            this.btn50.ButtonLostColor = System.Drawing.Color.FromArgb(213, 213, 213);
            this.btn50.ButtonText = "50";
            this.btn50.buttonValue = "50";
            this.btn50.CornerRadius = 8;
            this.btn50.ForeColor = System.Drawing.Color.Black;
            this.btn50.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn50.Grp = 2;
            this.btn50.Location = new System.Drawing.Point(6, 73);
            this.btn50.Name = "btn50";
            this.btn50.Size = new System.Drawing.Size(80, 68);
            this.btn50.TabIndex = 85;
            this.btn50.TabStop = false;
            this.btn50.Tag = "50";
            this.btn50.Text = "9";
            this.btn50.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn50.UseVisualStyleBackColor = true;
            // 
            // panelEx6
            // 
            this.panelEx6.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx6.BorderType = System.Windows.Forms.DockStyle.Left;
            this.panelEx6.Controls.Add(this.buttonForImage1);
            this.panelEx6.Controls.Add(this.btnDeduct);
            this.panelEx6.Controls.Add(this.btnCancel);
            this.panelEx6.Controls.Add(this.btnUse);
            this.panelEx6.Controls.Add(this.btnCollect);
            this.panelEx6.Controls.Add(this.btnReturn);
            this.panelEx6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx6.Location = new System.Drawing.Point(0, 292);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(430, 153);
            this.panelEx6.TabIndex = 0;
            // 
            // buttonForImage1
            // 
            this.buttonForImage1.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.OneCard;
            this.buttonForImage1.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.buttonForImage1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.ButtonText = "现金";
            this.buttonForImage1.CornerRadius = 8;
            this.buttonForImage1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonForImage1.FontColor = System.Drawing.Color.Black;
            this.buttonForImage1.GotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.buttonForImage1.Grp = 1;
            this.buttonForImage1.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.Location = new System.Drawing.Point(344, -22);
            this.buttonForImage1.LostColor = System.Drawing.Color.White;
            this.buttonForImage1.Name = "buttonForImage1";
            this.buttonForImage1.Size = new System.Drawing.Size(76, 69);
            this.buttonForImage1.TabIndex = 98;
            this.buttonForImage1.Tag = "Account";
            this.buttonForImage1.TextFont = new System.Drawing.Font("微软雅黑", 12F);
            this.buttonForImage1.Visible = false;
            // 
            // btnDeduct
            // 
            this.btnDeduct.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnDeduct.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDeduct.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnDeduct.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnDeduct.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnDeduct.ButtonText = "扣除押金-";
            this.btnDeduct.buttonValue = null;
            this.btnDeduct.CornerRadius = 8;
            this.btnDeduct.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnDeduct.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnDeduct.Grp = 2;
            this.btnDeduct.Location = new System.Drawing.Point(16, 84);
            this.btnDeduct.Name = "btnDeduct";
            this.btnDeduct.Size = new System.Drawing.Size(111, 58);
            this.btnDeduct.TabIndex = 97;
            this.btnDeduct.TabStop = false;
            this.btnDeduct.Tag = "";
            this.btnDeduct.Text = "00";
            this.btnDeduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDeduct.UseVisualStyleBackColor = true;
            this.btnDeduct.Click += new System.EventHandler(this.btnDeduct_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btnCancel.ButtonText = "关 闭";
            this.btnCancel.buttonValue = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnCancel.Grp = 2;
            this.btnCancel.Location = new System.Drawing.Point(342, 17);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 125);
            this.btnCancel.TabIndex = 96;
            this.btnCancel.TabStop = false;
            this.btnCancel.Tag = "";
            this.btnCancel.Text = "00";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnUse
            // 
            this.btnUse.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnUse.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUse.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnUse.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnUse.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnUse.ButtonText = "使用押金";
            this.btnUse.buttonValue = null;
            this.btnUse.CornerRadius = 8;
            this.btnUse.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnUse.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnUse.Grp = 2;
            this.btnUse.Location = new System.Drawing.Point(157, 84);
            this.btnUse.Name = "btnUse";
            this.btnUse.Size = new System.Drawing.Size(111, 58);
            this.btnUse.TabIndex = 95;
            this.btnUse.TabStop = false;
            this.btnUse.Tag = "";
            this.btnUse.Text = "00";
            this.btnUse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUse.UseVisualStyleBackColor = true;
            this.btnUse.Click += new System.EventHandler(this.btnUse_Click);
            // 
            // btnCollect
            // 
            this.btnCollect.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnCollect.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCollect.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnCollect.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnCollect.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnCollect.ButtonText = "收取押金+";
            this.btnCollect.buttonValue = null;
            this.btnCollect.CornerRadius = 8;
            this.btnCollect.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCollect.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnCollect.Grp = 2;
            this.btnCollect.Location = new System.Drawing.Point(16, 17);
            this.btnCollect.Name = "btnCollect";
            this.btnCollect.Size = new System.Drawing.Size(111, 58);
            this.btnCollect.TabIndex = 94;
            this.btnCollect.TabStop = false;
            this.btnCollect.Tag = "";
            this.btnCollect.Text = "00";
            this.btnCollect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCollect.UseVisualStyleBackColor = true;
            this.btnCollect.Click += new System.EventHandler(this.btnCollect_Click);
            // 
            // btnReturn
            // 
            this.btnReturn.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnReturn.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnReturn.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnReturn.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnReturn.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnReturn.ButtonText = "退还押金-";
            this.btnReturn.buttonValue = null;
            this.btnReturn.CornerRadius = 8;
            this.btnReturn.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnReturn.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnReturn.Grp = 2;
            this.btnReturn.Location = new System.Drawing.Point(157, 17);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(111, 58);
            this.btnReturn.TabIndex = 93;
            this.btnReturn.TabStop = false;
            this.btnReturn.Tag = "";
            this.btnReturn.Text = "00";
            this.btnReturn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReturn.UseVisualStyleBackColor = true;
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // panelEx7
            // 
            this.panelEx7.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx7.BorderType = System.Windows.Forms.DockStyle.Left;
            this.panelEx7.Controls.Add(this.panelEx10);
            this.panelEx7.Controls.Add(this.panelFrameEx3);
            this.panelEx7.Controls.Add(this.btnPrint);
            this.panelEx7.Controls.Add(this.labelEx1);
            this.panelEx7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx7.Location = new System.Drawing.Point(0, 0);
            this.panelEx7.Name = "panelEx7";
            this.panelEx7.Size = new System.Drawing.Size(430, 115);
            this.panelEx7.TabIndex = 1;
            // 
            // panelEx10
            // 
            this.panelEx10.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx10.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx10.Controls.Add(this.panelFrameTitleEx3);
            this.panelEx10.Location = new System.Drawing.Point(8, 57);
            this.panelEx10.Name = "panelEx10";
            this.panelEx10.Size = new System.Drawing.Size(110, 47);
            this.panelEx10.TabIndex = 28;
            // 
            // panelFrameTitleEx3
            // 
            this.panelFrameTitleEx3.BackColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.panelFrameTitleEx3.BorderBottomColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.panelFrameTitleEx3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTitleEx3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx3.ForeColor = System.Drawing.Color.White;
            this.panelFrameTitleEx3.Location = new System.Drawing.Point(0, 0);
            this.panelFrameTitleEx3.Name = "panelFrameTitleEx3";
            this.panelFrameTitleEx3.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx3.Size = new System.Drawing.Size(110, 45);
            this.panelFrameTitleEx3.TabIndex = 23;
            this.panelFrameTitleEx3.Text = "输入金额";
            this.panelFrameTitleEx3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelFrameEx3
            // 
            this.panelFrameEx3.BackColor = System.Drawing.Color.White;
            this.panelFrameEx3.BorderColor = System.Drawing.Color.Gray;
            this.panelFrameEx3.BorderColorAss = System.Drawing.Color.Transparent;
            this.panelFrameEx3.Controls.Add(this.txtPay);
            this.panelFrameEx3.Location = new System.Drawing.Point(136, 59);
            this.panelFrameEx3.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx3.Name = "panelFrameEx3";
            this.panelFrameEx3.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx3.ShowBorder = true;
            this.panelFrameEx3.Size = new System.Drawing.Size(202, 45);
            this.panelFrameEx3.TabIndex = 27;
            // 
            // txtPay
            // 
            this.txtPay.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPay.EnterToTab = false;
            this.txtPay.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.txtPay.Location = new System.Drawing.Point(9, 11);
            this.txtPay.Name = "txtPay";
            this.txtPay.Size = new System.Drawing.Size(168, 22);
            this.txtPay.TabIndex = 3;
            this.txtPay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPay.TextType = 9;
            this.txtPay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPay_KeyPress);
            // 
            // btnPrint
            // 
            this.btnPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPrint.BackgroundImage")));
            this.btnPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPrint.Checked = true;
            this.btnPrint.Location = new System.Drawing.Point(148, 12);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.sGotText = "是";
            this.btnPrint.Size = new System.Drawing.Size(87, 35);
            this.btnPrint.sLostText = "否";
            this.btnPrint.TabIndex = 26;
            this.btnPrint.TabStop = false;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Location = new System.Drawing.Point(11, 18);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(122, 22);
            this.labelEx1.TabIndex = 25;
            this.labelEx1.Text = "打印押金小票：";
            // 
            // FrmDeposit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1019, 611);
            this.Controls.Add(this.panelEx1);
            this.Name = "FrmDeposit";
            this.Text = "押金收退管理";
            this.Load += new System.EventHandler(this.FrmDeposit_Load);
            this.Shown += new System.EventHandler(this.FrmDeposit_Shown);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panelEx11.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.panelEx9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnResPrint)).EndInit();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.panelEx5.ResumeLayout(false);
            this.panelEx8.ResumeLayout(false);
            this.panelEx8.PerformLayout();
            this.pnlKey.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btn7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn100)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn50)).EndInit();
            this.panelEx6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDeduct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCollect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReturn)).EndInit();
            this.panelEx7.ResumeLayout(false);
            this.panelEx7.PerformLayout();
            this.panelEx10.ResumeLayout(false);
            this.panelFrameEx3.ResumeLayout(false);
            this.panelFrameEx3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.PanelEx panelEx7;
        private MILELOR.Food.ControlEx.BtnOnOff btnPrint;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx3;
        private MILELOR.Food.ControlEx.PanelEx panelEx5;
        private MILELOR.Food.ControlEx.PanelEx panelEx6;
        private MILELOR.Food.ControlEx.PanelFrameEx panelFrameEx3;
        private MILELOR.Food.ControlEx.TextBoxEx txtPay;
        private MILELOR.Food.ControlEx.PanelEx panelEx8;
        private MILELOR.Food.ControlEx.PanelEx pnlKey;
        private MILELOR.Food.ControlEx.ButtonEx btn7;
        private MILELOR.Food.ControlEx.ButtonEx btn8;
        private MILELOR.Food.ControlEx.ButtonEx btn4;
        private MILELOR.Food.ControlEx.ButtonEx btn5;
        private MILELOR.Food.ControlEx.ButtonEx btnDel;
        private MILELOR.Food.ControlEx.ButtonEx btn1;
        private MILELOR.Food.ControlEx.ButtonEx btn0;
        private MILELOR.Food.ControlEx.ButtonEx btn3;
        private MILELOR.Food.ControlEx.ButtonEx btn01;
        private MILELOR.Food.ControlEx.ButtonEx btn6;
        private MILELOR.Food.ControlEx.ButtonEx btn2;
        private MILELOR.Food.ControlEx.ButtonEx btn9;
        private MILELOR.Food.ControlEx.ButtonEx btn10;
        private MILELOR.Food.ControlEx.ButtonEx btn100;
        private MILELOR.Food.ControlEx.ButtonEx btn20;
        private MILELOR.Food.ControlEx.ButtonEx btn50;
        private MILELOR.Food.ControlEx.ButtonForImage btnVPay;
        private MILELOR.Food.ControlEx.ButtonForImage btnBankPay;
        private MILELOR.Food.ControlEx.LabelEx lbxTime;
        private MILELOR.Food.ControlEx.LabelEx labelEx5;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private MILELOR.Food.ControlEx.LabelEx labelEx4;
        private MILELOR.Food.ControlEx.LabelEx labelEx2;
        private MILELOR.Food.ControlEx.LabelEx lblOpenTime;
        private MILELOR.Food.ControlEx.LabelEx lblDeskNo;
        private MILELOR.Food.ControlEx.LabelEx lblSheetNo;
        private MILELOR.Food.ControlEx.LabelEx lbldr_no;
        private System.Windows.Forms.Label label5;
        private MILELOR.Food.ControlEx.ButtonEx btnResPrint;
        private MILELOR.Food.ControlEx.PanelEx panelEx9;
        private System.Windows.Forms.DataGridView dataGridView;
        private MILELOR.Food.ControlEx.ButtonEx btnUse;
        private MILELOR.Food.ControlEx.ButtonEx btnCollect;
        private MILELOR.Food.ControlEx.ButtonEx btnReturn;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;
        private MILELOR.Food.ControlEx.LabelEx labelEx6;
        private MILELOR.Food.ControlEx.ButtonEx ButNextPage;
        private MILELOR.Food.ControlEx.ButtonEx butPreviousPage;
        private System.Windows.Forms.CheckBox chxAllelection;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage1;
        private MILELOR.Food.ControlEx.PanelEx panelEx10;
        private MILELOR.Food.ControlEx.LabelEx labelEx8;
        private MILELOR.Food.ControlEx.LabelEx lbxReal_amt;
        private MILELOR.Food.ControlEx.ButtonEx btnDeduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn Checked;
        private System.Windows.Forms.DataGridViewTextBoxColumn deposit_type_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_way_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn deposit_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn code_value;
        private System.Windows.Forms.DataGridViewTextBoxColumn print_time;
        private System.Windows.Forms.DataGridViewTextBoxColumn deposit_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn sheet_sort;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private MILELOR.Food.ControlEx.PanelEx panelEx11;
    }
}
