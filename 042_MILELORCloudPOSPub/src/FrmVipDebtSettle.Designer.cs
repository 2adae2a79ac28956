using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmVipDebtSettle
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmVipDebtSettle));
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine7 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblTotalAmt = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbPayType = new System.Windows.Forms.ComboBox();
            this.lblBarcode = new System.Windows.Forms.Label();
            this.txtBarcode = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.panelLine6 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.dgvDebtMaster = new System.Windows.Forms.DataGridView();
            this.isChecked = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.oper_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sheet_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.needpay_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.free_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.branch_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.branch_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelLine5 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.dtEnd = new System.Windows.Forms.DateTimePicker();
            this.labelEx3 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.dtBegin = new System.Windows.Forms.DateTimePicker();
            this.labelEx2 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panelLine4 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.txtMemo = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.bntex1 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine3 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.chkIsPrint = new MILELOR.Cloud.POS.ControlEx.CheckBoxEx();
            this.label9 = new System.Windows.Forms.Label();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnOK = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.lblName = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx4 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblVipNo = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx1 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblVipDebt = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx6 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panelLine1.SuspendLayout();
            this.panelLine7.SuspendLayout();
            this.panelLine6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDebtMaster)).BeginInit();
            this.panelLine5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).BeginInit();
            this.panelLine4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).BeginInit();
            this.panelLine3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            this.panelLine2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(0, 25);
            this.lblTitle.Text = "";
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.panelLine7);
            this.panelLine1.Controls.Add(this.panelLine6);
            this.panelLine1.Controls.Add(this.panelLine5);
            this.panelLine1.Controls.Add(this.panelLine4);
            this.panelLine1.Controls.Add(this.panelLine3);
            this.panelLine1.Controls.Add(this.panelLine2);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine1.GotColor = System.Drawing.Color.Transparent;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(2, 52);
            this.panelLine1.LostColor = System.Drawing.Color.Transparent;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(646, 696);
            this.panelLine1.TabIndex = 1;
            // 
            // panelLine7
            // 
            this.panelLine7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine7.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine7.Controls.Add(this.lblTotalAmt);
            this.panelLine7.Controls.Add(this.label1);
            this.panelLine7.Controls.Add(this.label8);
            this.panelLine7.Controls.Add(this.cmbPayType);
            this.panelLine7.Controls.Add(this.lblBarcode);
            this.panelLine7.Controls.Add(this.txtBarcode);
            this.panelLine7.CornerRadius = 8;
            this.panelLine7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine7.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine7.Grp = 1;
            this.panelLine7.Location = new System.Drawing.Point(0, 455);
            this.panelLine7.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine7.Name = "panelLine7";
            this.panelLine7.Size = new System.Drawing.Size(646, 81);
            this.panelLine7.TabIndex = 72;
            // 
            // lblTotalAmt
            // 
            this.lblTotalAmt.AutoSize = true;
            this.lblTotalAmt.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotalAmt.ForeColor = System.Drawing.Color.Black;
            this.lblTotalAmt.Location = new System.Drawing.Point(468, 6);
            this.lblTotalAmt.Name = "lblTotalAmt";
            this.lblTotalAmt.Size = new System.Drawing.Size(17, 20);
            this.lblTotalAmt.TabIndex = 71;
            this.lblTotalAmt.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(428, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 20);
            this.label1.TabIndex = 70;
            this.label1.Text = "合计：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(21, 36);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(79, 20);
            this.label8.TabIndex = 67;
            this.label8.Text = "付款方式：";
            // 
            // cmbPayType
            // 
            this.cmbPayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPayType.FormattingEnabled = true;
            this.cmbPayType.Location = new System.Drawing.Point(105, 34);
            this.cmbPayType.Name = "cmbPayType";
            this.cmbPayType.Size = new System.Drawing.Size(153, 25);
            this.cmbPayType.TabIndex = 66;
            this.cmbPayType.SelectedIndexChanged += new System.EventHandler(this.cmbPayType_SelectedIndexChanged);
            // 
            // lblBarcode
            // 
            this.lblBarcode.AutoSize = true;
            this.lblBarcode.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBarcode.ForeColor = System.Drawing.Color.Black;
            this.lblBarcode.Location = new System.Drawing.Point(286, 37);
            this.lblBarcode.Name = "lblBarcode";
            this.lblBarcode.Size = new System.Drawing.Size(65, 20);
            this.lblBarcode.TabIndex = 69;
            this.lblBarcode.Text = "支付码：";
            // 
            // txtBarcode
            // 
            this.txtBarcode.EnterToTab = false;
            this.txtBarcode.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBarcode.HintText = null;
            this.txtBarcode.Location = new System.Drawing.Point(357, 35);
            this.txtBarcode.MaxLength = 30;
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(263, 26);
            this.txtBarcode.TabIndex = 68;
            this.txtBarcode.TextHeight = 0;
            // 
            // panelLine6
            // 
            this.panelLine6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine6.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine6.Controls.Add(this.chkAll);
            this.panelLine6.Controls.Add(this.dgvDebtMaster);
            this.panelLine6.CornerRadius = 8;
            this.panelLine6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine6.GotColor = System.Drawing.Color.Transparent;
            this.panelLine6.Grp = 1;
            this.panelLine6.Location = new System.Drawing.Point(0, 133);
            this.panelLine6.LostColor = System.Drawing.Color.Transparent;
            this.panelLine6.Name = "panelLine6";
            this.panelLine6.Size = new System.Drawing.Size(646, 403);
            this.panelLine6.TabIndex = 7;
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(13, 10);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(15, 14);
            this.chkAll.TabIndex = 24;
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.Click += new System.EventHandler(this.chkAll_Click);
            // 
            // dgvDebtMaster
            // 
            this.dgvDebtMaster.AllowUserToAddRows = false;
            this.dgvDebtMaster.AllowUserToDeleteRows = false;
            this.dgvDebtMaster.AllowUserToResizeRows = false;
            this.dgvDebtMaster.BackgroundColor = System.Drawing.Color.White;
            this.dgvDebtMaster.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDebtMaster.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvDebtMaster.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDebtMaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDebtMaster.ColumnHeadersHeight = 35;
            this.dgvDebtMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.isChecked,
            this.oper_date,
            this.sheet_no,
            this.needpay_amt,
            this.pay_amt,
            this.free_amt,
            this.branch_name,
            this.branch_no});
            this.dgvDebtMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDebtMaster.EnableHeadersVisualStyles = false;
            this.dgvDebtMaster.Location = new System.Drawing.Point(0, 0);
            this.dgvDebtMaster.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.dgvDebtMaster.MultiSelect = false;
            this.dgvDebtMaster.Name = "dgvDebtMaster";
            this.dgvDebtMaster.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvDebtMaster.RowHeadersVisible = false;
            this.dgvDebtMaster.RowHeadersWidth = 50;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            this.dgvDebtMaster.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDebtMaster.RowTemplate.Height = 30;
            this.dgvDebtMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDebtMaster.Size = new System.Drawing.Size(646, 403);
            this.dgvDebtMaster.TabIndex = 23;
            this.dgvDebtMaster.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDebtMaster_CellContentClick);
            this.dgvDebtMaster.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDebtMaster_CellEndEdit);
            // 
            // isChecked
            // 
            this.isChecked.HeaderText = "";
            this.isChecked.Name = "isChecked";
            this.isChecked.Width = 40;
            // 
            // oper_date
            // 
            this.oper_date.HeaderText = "欠款时间";
            this.oper_date.Name = "oper_date";
            this.oper_date.ReadOnly = true;
            this.oper_date.Width = 150;
            // 
            // sheet_no
            // 
            this.sheet_no.HeaderText = "欠款单号";
            this.sheet_no.Name = "sheet_no";
            this.sheet_no.ReadOnly = true;
            this.sheet_no.Width = 140;
            // 
            // needpay_amt
            // 
            this.needpay_amt.HeaderText = "未付金额";
            this.needpay_amt.Name = "needpay_amt";
            this.needpay_amt.ReadOnly = true;
            // 
            // pay_amt
            // 
            this.pay_amt.HeaderText = "付款金额";
            this.pay_amt.Name = "pay_amt";
            // 
            // free_amt
            // 
            this.free_amt.HeaderText = "免付金额";
            this.free_amt.Name = "free_amt";
            // 
            // branch_name
            // 
            this.branch_name.HeaderText = "机构名称";
            this.branch_name.Name = "branch_name";
            this.branch_name.ReadOnly = true;
            this.branch_name.Visible = false;
            // 
            // branch_no
            // 
            this.branch_no.HeaderText = "branch_no";
            this.branch_no.Name = "branch_no";
            this.branch_no.Visible = false;
            // 
            // panelLine5
            // 
            this.panelLine5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine5.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine5.Controls.Add(this.btnQuery);
            this.panelLine5.Controls.Add(this.dtEnd);
            this.panelLine5.Controls.Add(this.labelEx3);
            this.panelLine5.Controls.Add(this.dtBegin);
            this.panelLine5.Controls.Add(this.labelEx2);
            this.panelLine5.CornerRadius = 8;
            this.panelLine5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine5.GotColor = System.Drawing.Color.Transparent;
            this.panelLine5.Grp = 1;
            this.panelLine5.Location = new System.Drawing.Point(0, 50);
            this.panelLine5.LostColor = System.Drawing.Color.Transparent;
            this.panelLine5.Name = "panelLine5";
            this.panelLine5.Size = new System.Drawing.Size(646, 83);
            this.panelLine5.TabIndex = 6;
            // 
            // btnQuery
            // 
            this.btnQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.MyStyle5;
            this.btnQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(138)))), ((int)(((byte)(255)))));
            this.btnQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.btnQuery.ButtonText = "查询";
            this.btnQuery.CornerRadius = 8;
            this.btnQuery.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnQuery.EnterColor = System.Drawing.Color.Green;
            this.btnQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnQuery.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnQuery.Grp = 2;
            this.btnQuery.HotKey = "";
            this.btnQuery.IsPay = "0";
            this.btnQuery.Location = new System.Drawing.Point(519, 18);
            this.btnQuery.Margin = new System.Windows.Forms.Padding(2);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(83, 47);
            this.btnQuery.TabIndex = 19;
            this.btnQuery.TabStop = false;
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // dtEnd
            // 
            this.dtEnd.Location = new System.Drawing.Point(349, 31);
            this.dtEnd.Name = "dtEnd";
            this.dtEnd.Size = new System.Drawing.Size(121, 23);
            this.dtEnd.TabIndex = 4;
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.ALL;
            this.labelEx3.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.BorderWidth = 1;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelEx3.FunckeyHeight = 15;
            this.labelEx3.FuncKeyText = "";
            this.labelEx3.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx3.Location = new System.Drawing.Point(280, 33);
            this.labelEx3.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(74, 19);
            this.labelEx3.TabIndex = 3;
            this.labelEx3.Text = "结束日期：";
            // 
            // dtBegin
            // 
            this.dtBegin.Location = new System.Drawing.Point(108, 30);
            this.dtBegin.Name = "dtBegin";
            this.dtBegin.Size = new System.Drawing.Size(121, 23);
            this.dtBegin.TabIndex = 2;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.ALL;
            this.labelEx2.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.BorderWidth = 1;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelEx2.FunckeyHeight = 15;
            this.labelEx2.FuncKeyText = "";
            this.labelEx2.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx2.Location = new System.Drawing.Point(39, 32);
            this.labelEx2.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(74, 19);
            this.labelEx2.TabIndex = 1;
            this.labelEx2.Text = "开始日期：";
            // 
            // panelLine4
            // 
            this.panelLine4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine4.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine4.Controls.Add(this.label5);
            this.panelLine4.Controls.Add(this.txtMemo);
            this.panelLine4.Controls.Add(this.bntex1);
            this.panelLine4.CornerRadius = 8;
            this.panelLine4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine4.GotColor = System.Drawing.Color.Transparent;
            this.panelLine4.Grp = 1;
            this.panelLine4.Location = new System.Drawing.Point(0, 536);
            this.panelLine4.LostColor = System.Drawing.Color.Transparent;
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new System.Drawing.Size(646, 83);
            this.panelLine4.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(21, 31);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(51, 20);
            this.label5.TabIndex = 62;
            this.label5.Text = "备注：";
            // 
            // txtMemo
            // 
            this.txtMemo.EnterToTab = false;
            this.txtMemo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMemo.HintText = null;
            this.txtMemo.Location = new System.Drawing.Point(77, 11);
            this.txtMemo.MaxLength = 100;
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(487, 61);
            this.txtMemo.TabIndex = 7;
            this.txtMemo.TextHeight = 0;
            // 
            // bntex1
            // 
            this.bntex1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bntex1.BackgroundImage")));
            this.bntex1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.bntex1.BorderColor = System.Drawing.Color.Transparent;
            this.bntex1.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex1.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.MyStyle5;
            this.bntex1.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.bntex1.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.bntex1.ButtonText = null;
            this.bntex1.CornerRadius = 8;
            this.bntex1.EnterColor = System.Drawing.Color.Green;
            this.bntex1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntex1.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.bntex1.Grp = 2;
            this.bntex1.HotKey = "";
            this.bntex1.IsPay = "0";
            this.bntex1.Location = new System.Drawing.Point(570, 24);
            this.bntex1.Name = "bntex1";
            this.bntex1.Size = new System.Drawing.Size(48, 32);
            this.bntex1.TabIndex = 64;
            this.bntex1.TabStop = false;
            this.bntex1.Text = "键盘";
            this.bntex1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntex1.Click += new System.EventHandler(this.bntex1_Click);
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine3.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panelLine3.Controls.Add(this.chkIsPrint);
            this.panelLine3.Controls.Add(this.label9);
            this.panelLine3.Controls.Add(this.btnCancel);
            this.panelLine3.Controls.Add(this.btnOK);
            this.panelLine3.CornerRadius = 8;
            this.panelLine3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine3.GotColor = System.Drawing.Color.Transparent;
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new System.Drawing.Point(0, 619);
            this.panelLine3.LostColor = System.Drawing.Color.Transparent;
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new System.Drawing.Size(646, 77);
            this.panelLine3.TabIndex = 4;
            // 
            // chkIsPrint
            // 
            this.chkIsPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIsPrint.BackgroundImage")));
            this.chkIsPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.chkIsPrint.Checked = true;
            this.chkIsPrint.Location = new System.Drawing.Point(117, 24);
            this.chkIsPrint.Name = "chkIsPrint";
            this.chkIsPrint.sGotText = "是";
            this.chkIsPrint.Size = new System.Drawing.Size(72, 31);
            this.chkIsPrint.sLostText = "     否";
            this.chkIsPrint.TabIndex = 77;
            this.chkIsPrint.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(15, 28);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(107, 20);
            this.label9.TabIndex = 76;
            this.label9.Text = "是否打印小票：";
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.MyStyle5;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(212)))), ((int)(((byte)(230)))));
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(222)))), ((int)(((byte)(230)))));
            this.btnCancel.ButtonText = "取消   （Esc）";
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(518, 17);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(83, 47);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.TabStop = false;
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BorderColor = System.Drawing.Color.Transparent;
            this.btnOK.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOK.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.MyStyle5;
            this.btnOK.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(138)))), ((int)(((byte)(255)))));
            this.btnOK.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.btnOK.ButtonText = "还款（F10）";
            this.btnOK.CornerRadius = 8;
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.EnterColor = System.Drawing.Color.Green;
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOK.ForeFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnOK.Grp = 2;
            this.btnOK.HotKey = "";
            this.btnOK.IsPay = "0";
            this.btnOK.Location = new System.Drawing.Point(406, 17);
            this.btnOK.Margin = new System.Windows.Forms.Padding(2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(83, 47);
            this.btnOK.TabIndex = 18;
            this.btnOK.TabStop = false;
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine2.Controls.Add(this.lblVipDebt);
            this.panelLine2.Controls.Add(this.labelEx6);
            this.panelLine2.Controls.Add(this.lblName);
            this.panelLine2.Controls.Add(this.labelEx4);
            this.panelLine2.Controls.Add(this.lblVipNo);
            this.panelLine2.Controls.Add(this.labelEx1);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine2.GotColor = System.Drawing.Color.Transparent;
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(0, 0);
            this.panelLine2.LostColor = System.Drawing.Color.Transparent;
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(646, 50);
            this.panelLine2.TabIndex = 3;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblName.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.ALL;
            this.lblName.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblName.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblName.BorderWidth = 1;
            this.lblName.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.lblName.FunckeyHeight = 15;
            this.lblName.FuncKeyText = "";
            this.lblName.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblName.Location = new System.Drawing.Point(229, 17);
            this.lblName.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(59, 19);
            this.lblName.TabIndex = 3;
            this.lblName.Text = "labelEx3";
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx4.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.ALL;
            this.labelEx4.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.BorderWidth = 1;
            this.labelEx4.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelEx4.FunckeyHeight = 15;
            this.labelEx4.FuncKeyText = "";
            this.labelEx4.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx4.Location = new System.Drawing.Point(193, 17);
            this.labelEx4.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(48, 19);
            this.labelEx4.TabIndex = 2;
            this.labelEx4.Text = "姓名：";
            // 
            // lblVipNo
            // 
            this.lblVipNo.AutoSize = true;
            this.lblVipNo.BackColor = System.Drawing.Color.Transparent;
            this.lblVipNo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipNo.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.ALL;
            this.lblVipNo.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVipNo.BorderWidth = 1;
            this.lblVipNo.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.lblVipNo.FunckeyHeight = 15;
            this.lblVipNo.FuncKeyText = "";
            this.lblVipNo.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVipNo.Location = new System.Drawing.Point(87, 17);
            this.lblVipNo.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVipNo.Name = "lblVipNo";
            this.lblVipNo.Size = new System.Drawing.Size(59, 19);
            this.lblVipNo.TabIndex = 1;
            this.lblVipNo.Text = "labelEx2";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.ALL;
            this.labelEx1.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.BorderWidth = 1;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelEx1.FunckeyHeight = 15;
            this.labelEx1.FuncKeyText = "";
            this.labelEx1.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx1.Location = new System.Drawing.Point(39, 17);
            this.labelEx1.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(61, 19);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "会员号：";
            // 
            // lblVipDebt
            // 
            this.lblVipDebt.AutoSize = true;
            this.lblVipDebt.BackColor = System.Drawing.Color.Transparent;
            this.lblVipDebt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipDebt.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.ALL;
            this.lblVipDebt.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblVipDebt.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVipDebt.BorderWidth = 1;
            this.lblVipDebt.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.lblVipDebt.FunckeyHeight = 15;
            this.lblVipDebt.FuncKeyText = "";
            this.lblVipDebt.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVipDebt.Location = new System.Drawing.Point(406, 17);
            this.lblVipDebt.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVipDebt.Name = "lblVipDebt";
            this.lblVipDebt.Size = new System.Drawing.Size(59, 19);
            this.lblVipDebt.TabIndex = 5;
            this.lblVipDebt.Text = "labelEx3";
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx6.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.ALL;
            this.labelEx6.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx6.BorderWidth = 1;
            this.labelEx6.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelEx6.FunckeyHeight = 15;
            this.labelEx6.FuncKeyText = "";
            this.labelEx6.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx6.Location = new System.Drawing.Point(343, 17);
            this.labelEx6.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(74, 19);
            this.labelEx6.TabIndex = 4;
            this.labelEx6.Text = "会员欠款：";
            // 
            // FrmVipDebtSettle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(650, 750);
            this.Controls.Add(this.panelLine1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FrmVipDebtSettle";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmVipDebtSettle";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmVipDebtSettle_FormClosing);
            this.Load += new System.EventHandler(this.FrmVipDebtSettle_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipDebtSettle_KeyDown);
            this.Controls.SetChildIndex(this.panelLine1, 0);
            this.panelLine1.ResumeLayout(false);
            this.panelLine7.ResumeLayout(false);
            this.panelLine7.PerformLayout();
            this.panelLine6.ResumeLayout(false);
            this.panelLine6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDebtMaster)).EndInit();
            this.panelLine5.ResumeLayout(false);
            this.panelLine5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).EndInit();
            this.panelLine4.ResumeLayout(false);
            this.panelLine4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).EndInit();
            this.panelLine3.ResumeLayout(false);
            this.panelLine3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            this.panelLine2.ResumeLayout(false);
            this.panelLine2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private PanelLine panelLine1;
        private PanelLine panelLine2;
        private LabelEx lblName;
        private LabelEx labelEx4;
        private LabelEx lblVipNo;
        private LabelEx labelEx1;
        private PanelLine panelLine3;
        private System.Windows.Forms.Label label9;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnOK;
        private PanelLine panelLine5;
        private PanelLine panelLine4;
        private PanelLine panelLine6;
        private System.Windows.Forms.DateTimePicker dtEnd;
        private LabelEx labelEx3;
        private System.Windows.Forms.DateTimePicker dtBegin;
        private LabelEx labelEx2;
        private System.Windows.Forms.DataGridView dgvDebtMaster;
        private System.Windows.Forms.ComboBox cmbPayType;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblBarcode;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtBarcode;
        private PanelLine panelLine7;
        private System.Windows.Forms.Label label5;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtMemo;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex1;
        private System.Windows.Forms.CheckBox chkAll;
        private MILELOR.Cloud.POS.ControlEx.CheckBoxEx chkIsPrint;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnQuery;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isChecked;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn sheet_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn needpay_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn free_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn branch_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn branch_no;
        private System.Windows.Forms.Label lblTotalAmt;
        private System.Windows.Forms.Label label1;
        private LabelEx lblVipDebt;
        private LabelEx labelEx6;
    }
}
