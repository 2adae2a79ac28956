namespace MILELOR.Food.POS
{
    partial class FrmSaleQuery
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSaleQuery));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitBody = new MILELOR.Food.ControlEx.SplitContainerEx();
            this.dgvSaleMaster = new MILELOR.Food.ControlEx.DataGridViewEx();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSheetNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDeskNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRealAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlPage = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.btnNextPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnPrePage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.dgvSaleDetail = new MILELOR.Food.ControlEx.DataGridViewEx();
            this.row_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.post_flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRetQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGiveQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvTaste = new MILELOR.Food.ControlEx.DataGridViewEx();
            this.colTasteSort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTasteType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTasteName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddRange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlMaster = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.lblDeskNo = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx7 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblPayStatus = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblOperDate = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx5 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblSaleMan = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx8 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblSheetNo = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.dgvSalePay = new MILELOR.Food.ControlEx.DataGridViewEx();
            this.colPaySort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPayTypeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPayWay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCardNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPayAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.chkPay = new MILELOR.Food.ControlEx.CheckBoxEx(this.components);
            this.chkNoPay = new MILELOR.Food.ControlEx.CheckBoxEx(this.components);
            this.btnReverPay = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.txtSheetNo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.lblDate = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnCloseFrm = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnToday = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnUpdate = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnPrintCook = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnPrintSale = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnDate = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitBody)).BeginInit();
            this.splitBody.Panel1.SuspendLayout();
            this.splitBody.Panel2.SuspendLayout();
            this.splitBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleMaster)).BeginInit();
            this.pnlPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrePage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTaste)).BeginInit();
            this.pnlMaster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalePay)).BeginInit();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnReverPay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseFrm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnToday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintCook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintSale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDate)).BeginInit();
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
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "销售查询";
            // 
            // splitBody
            // 
            this.splitBody.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.splitBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitBody.Location = new System.Drawing.Point(2, 129);
            this.splitBody.Name = "splitBody";
            // 
            // splitBody.Panel1
            // 
            this.splitBody.Panel1.Controls.Add(this.dgvSaleMaster);
            this.splitBody.Panel1.Controls.Add(this.pnlPage);
            // 
            // splitBody.Panel2
            // 
            this.splitBody.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.splitBody.Panel2.Controls.Add(this.dgvSaleDetail);
            this.splitBody.Panel2.Controls.Add(this.dgvTaste);
            this.splitBody.Panel2.Controls.Add(this.pnlMaster);
            this.splitBody.Panel2.Controls.Add(this.dgvSalePay);
            this.splitBody.Size = new System.Drawing.Size(1020, 593);
            this.splitBody.SplitterDistance = 335;
            this.splitBody.TabIndex = 1;
            // 
            // dgvSaleMaster
            // 
            this.dgvSaleMaster.AddToolMenuStript = false;
            this.dgvSaleMaster.AllowUserToAddRows = false;
            this.dgvSaleMaster.AllowUserToDeleteRows = false;
            this.dgvSaleMaster.AllowUserToResizeColumns = false;
            this.dgvSaleMaster.AllowUserToResizeRows = false;
            this.dgvSaleMaster.BackgroundColor = System.Drawing.Color.White;
            this.dgvSaleMaster.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSaleMaster.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvSaleMaster.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSaleMaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSaleMaster.ColumnHeadersHeight = 40;
            this.dgvSaleMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colStatus,
            this.colSheetNo,
            this.colDeskNo,
            this.colRealAmt});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(225)))), ((int)(((byte)(210)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSaleMaster.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSaleMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSaleMaster.DoubleRowBackColor = System.Drawing.Color.White;
            this.dgvSaleMaster.EnableHeadersVisualStyles = false;
            this.dgvSaleMaster.EnterNextRowColumn = null;
            this.dgvSaleMaster.JumpColumns = null;
            this.dgvSaleMaster.Location = new System.Drawing.Point(0, 0);
            this.dgvSaleMaster.MergeRowNames = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvSaleMaster.MergeRowNames")));
            this.dgvSaleMaster.MultiSelect = false;
            this.dgvSaleMaster.Name = "dgvSaleMaster";
            this.dgvSaleMaster.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSaleMaster.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvSaleMaster.RowHeadersVisible = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            this.dgvSaleMaster.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvSaleMaster.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvSaleMaster.RowTemplate.Height = 30;
            this.dgvSaleMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSaleMaster.ShowButtonColumns = null;
            this.dgvSaleMaster.SingleRowBackColor = System.Drawing.Color.White;
            this.dgvSaleMaster.Size = new System.Drawing.Size(335, 544);
            this.dgvSaleMaster.SummaryColumns = null;
            this.dgvSaleMaster.SummaryHeaderBackColor = System.Drawing.SystemColors.Control;
            this.dgvSaleMaster.SummaryHeaderBold = false;
            this.dgvSaleMaster.SummaryHeaderForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvSaleMaster.SummaryHeaderText = null;
            this.dgvSaleMaster.SummaryRowBackColor = System.Drawing.SystemColors.Control;
            this.dgvSaleMaster.SummaryRowForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvSaleMaster.SummaryRowVisible = true;
            this.dgvSaleMaster.TabIndex = 0;
            this.dgvSaleMaster.Click += new System.EventHandler(this.dgvSaleMaster_Click);
            // 
            // colStatus
            // 
            this.colStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colStatus.HeaderText = "状态";
            this.colStatus.Name = "colStatus";
            this.colStatus.Width = 45;
            // 
            // colSheetNo
            // 
            this.colSheetNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colSheetNo.HeaderText = "单号";
            this.colSheetNo.Name = "colSheetNo";
            // 
            // colDeskNo
            // 
            this.colDeskNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colDeskNo.HeaderText = "桌台";
            this.colDeskNo.Name = "colDeskNo";
            this.colDeskNo.Width = 60;
            // 
            // colRealAmt
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colRealAmt.DefaultCellStyle = dataGridViewCellStyle5;
            this.colRealAmt.HeaderText = "金额";
            this.colRealAmt.Name = "colRealAmt";
            this.colRealAmt.Width = 60;
            // 
            // pnlPage
            // 
            this.pnlPage.BackColor = System.Drawing.Color.White;
            this.pnlPage.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.pnlPage.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlPage.Controls.Add(this.label1);
            this.pnlPage.Controls.Add(this.btnNextPage);
            this.pnlPage.Controls.Add(this.btnPrePage);
            this.pnlPage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPage.Location = new System.Drawing.Point(0, 544);
            this.pnlPage.Name = "pnlPage";
            this.pnlPage.Size = new System.Drawing.Size(335, 49);
            this.pnlPage.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label1.Location = new System.Drawing.Point(117, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 12;
            this.label1.Text = "1/1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnNextPage
            // 
            this.btnNextPage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnNextPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNextPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnNextPage.ButtonText = ">";
            this.btnNextPage.buttonValue = null;
            this.btnNextPage.CornerRadius = 8;
            this.btnNextPage.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNextPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnNextPage.ForeFont = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNextPage.Grp = 2;
            this.btnNextPage.Location = new System.Drawing.Point(219, 5);
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(65, 40);
            this.btnNextPage.TabIndex = 11;
            this.btnNextPage.TabStop = false;
            this.btnNextPage.Text = ">|";
            this.btnNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNextPage.UseVisualStyleBackColor = false;
            this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
            // 
            // btnPrePage
            // 
            this.btnPrePage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPrePage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnPrePage.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrePage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnPrePage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnPrePage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnPrePage.ButtonText = "<";
            this.btnPrePage.buttonValue = null;
            this.btnPrePage.CornerRadius = 8;
            this.btnPrePage.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrePage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPrePage.ForeFont = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrePage.Grp = 2;
            this.btnPrePage.Location = new System.Drawing.Point(50, 5);
            this.btnPrePage.Name = "btnPrePage";
            this.btnPrePage.Size = new System.Drawing.Size(65, 40);
            this.btnPrePage.TabIndex = 10;
            this.btnPrePage.TabStop = false;
            this.btnPrePage.Text = ">";
            this.btnPrePage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrePage.UseVisualStyleBackColor = false;
            this.btnPrePage.Click += new System.EventHandler(this.btnPrePage_Click);
            // 
            // dgvSaleDetail
            // 
            this.dgvSaleDetail.AddToolMenuStript = false;
            this.dgvSaleDetail.AllowUserToAddRows = false;
            this.dgvSaleDetail.AllowUserToDeleteRows = false;
            this.dgvSaleDetail.AllowUserToResizeColumns = false;
            this.dgvSaleDetail.AllowUserToResizeRows = false;
            this.dgvSaleDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvSaleDetail.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSaleDetail.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvSaleDetail.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle6.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSaleDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvSaleDetail.ColumnHeadersHeight = 40;
            this.dgvSaleDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.row_no,
            this.colSort,
            this.post_flag,
            this.colItemName,
            this.colUnit,
            this.colQty,
            this.colRetQty,
            this.colGiveQty,
            this.colAmt});
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(225)))), ((int)(((byte)(210)))));
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSaleDetail.DefaultCellStyle = dataGridViewCellStyle7;
            this.dgvSaleDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSaleDetail.DoubleRowBackColor = System.Drawing.Color.White;
            this.dgvSaleDetail.EnableHeadersVisualStyles = false;
            this.dgvSaleDetail.EnterNextRowColumn = null;
            this.dgvSaleDetail.JumpColumns = null;
            this.dgvSaleDetail.Location = new System.Drawing.Point(0, 80);
            this.dgvSaleDetail.MergeRowNames = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvSaleDetail.MergeRowNames")));
            this.dgvSaleDetail.MultiSelect = false;
            this.dgvSaleDetail.Name = "dgvSaleDetail";
            this.dgvSaleDetail.RowHeadersVisible = false;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
            this.dgvSaleDetail.RowsDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvSaleDetail.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvSaleDetail.RowTemplate.Height = 30;
            this.dgvSaleDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSaleDetail.ShowButtonColumns = null;
            this.dgvSaleDetail.SingleRowBackColor = System.Drawing.Color.White;
            this.dgvSaleDetail.Size = new System.Drawing.Size(681, 233);
            this.dgvSaleDetail.SummaryColumns = null;
            this.dgvSaleDetail.SummaryHeaderBackColor = System.Drawing.SystemColors.Control;
            this.dgvSaleDetail.SummaryHeaderBold = false;
            this.dgvSaleDetail.SummaryHeaderForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvSaleDetail.SummaryHeaderText = null;
            this.dgvSaleDetail.SummaryRowBackColor = System.Drawing.SystemColors.Control;
            this.dgvSaleDetail.SummaryRowForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvSaleDetail.SummaryRowVisible = true;
            this.dgvSaleDetail.TabIndex = 4;
            this.dgvSaleDetail.SelectionChanged += new System.EventHandler(this.dgvSaleDetail_SelectionChanged);
            // 
            // row_no
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.row_no.DefaultCellStyle = dataGridViewCellStyle9;
            this.row_no.HeaderText = "序号";
            this.row_no.Name = "row_no";
            this.row_no.Width = 60;
            // 
            // colSort
            // 
            this.colSort.HeaderText = "序号";
            this.colSort.Name = "colSort";
            this.colSort.Visible = false;
            this.colSort.Width = 60;
            // 
            // post_flag
            // 
            this.post_flag.HeaderText = "状态";
            this.post_flag.Name = "post_flag";
            this.post_flag.Visible = false;
            this.post_flag.Width = 80;
            // 
            // colItemName
            // 
            this.colItemName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colItemName.HeaderText = "品项";
            this.colItemName.Name = "colItemName";
            // 
            // colUnit
            // 
            this.colUnit.HeaderText = "单位";
            this.colUnit.Name = "colUnit";
            this.colUnit.Width = 80;
            // 
            // colQty
            // 
            this.colQty.HeaderText = "数量";
            this.colQty.Name = "colQty";
            this.colQty.Width = 80;
            // 
            // colRetQty
            // 
            this.colRetQty.HeaderText = "退品数量";
            this.colRetQty.Name = "colRetQty";
            this.colRetQty.Width = 80;
            // 
            // colGiveQty
            // 
            this.colGiveQty.HeaderText = "赠送数量";
            this.colGiveQty.Name = "colGiveQty";
            this.colGiveQty.Width = 80;
            // 
            // colAmt
            // 
            this.colAmt.HeaderText = "金额";
            this.colAmt.Name = "colAmt";
            // 
            // dgvTaste
            // 
            this.dgvTaste.AddToolMenuStript = false;
            this.dgvTaste.AllowUserToAddRows = false;
            this.dgvTaste.AllowUserToDeleteRows = false;
            this.dgvTaste.AllowUserToResizeColumns = false;
            this.dgvTaste.AllowUserToResizeRows = false;
            this.dgvTaste.BackgroundColor = System.Drawing.Color.White;
            this.dgvTaste.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvTaste.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvTaste.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle10.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTaste.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvTaste.ColumnHeadersHeight = 40;
            this.dgvTaste.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTasteSort,
            this.colTasteType,
            this.colTasteName,
            this.colAddRange});
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(225)))), ((int)(((byte)(210)))));
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTaste.DefaultCellStyle = dataGridViewCellStyle11;
            this.dgvTaste.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgvTaste.DoubleRowBackColor = System.Drawing.Color.White;
            this.dgvTaste.EnableHeadersVisualStyles = false;
            this.dgvTaste.EnterNextRowColumn = null;
            this.dgvTaste.JumpColumns = null;
            this.dgvTaste.Location = new System.Drawing.Point(0, 313);
            this.dgvTaste.MergeRowNames = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvTaste.MergeRowNames")));
            this.dgvTaste.MultiSelect = false;
            this.dgvTaste.Name = "dgvTaste";
            this.dgvTaste.RowHeadersVisible = false;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
            this.dgvTaste.RowsDefaultCellStyle = dataGridViewCellStyle12;
            this.dgvTaste.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvTaste.RowTemplate.Height = 30;
            this.dgvTaste.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTaste.ShowButtonColumns = null;
            this.dgvTaste.SingleRowBackColor = System.Drawing.Color.White;
            this.dgvTaste.Size = new System.Drawing.Size(681, 140);
            this.dgvTaste.SummaryColumns = null;
            this.dgvTaste.SummaryHeaderBackColor = System.Drawing.SystemColors.Control;
            this.dgvTaste.SummaryHeaderBold = false;
            this.dgvTaste.SummaryHeaderForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvTaste.SummaryHeaderText = null;
            this.dgvTaste.SummaryRowBackColor = System.Drawing.SystemColors.Control;
            this.dgvTaste.SummaryRowForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvTaste.SummaryRowVisible = true;
            this.dgvTaste.TabIndex = 7;
            // 
            // colTasteSort
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colTasteSort.DefaultCellStyle = dataGridViewCellStyle13;
            this.colTasteSort.HeaderText = "序号";
            this.colTasteSort.Name = "colTasteSort";
            this.colTasteSort.Width = 60;
            // 
            // colTasteType
            // 
            this.colTasteType.HeaderText = "类型";
            this.colTasteType.Name = "colTasteType";
            this.colTasteType.Width = 80;
            // 
            // colTasteName
            // 
            this.colTasteName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colTasteName.HeaderText = "名称";
            this.colTasteName.Name = "colTasteName";
            // 
            // colAddRange
            // 
            this.colAddRange.HeaderText = "加价金额";
            this.colAddRange.Name = "colAddRange";
            // 
            // pnlMaster
            // 
            this.pnlMaster.BackColor = System.Drawing.Color.White;
            this.pnlMaster.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.pnlMaster.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlMaster.Controls.Add(this.lblDeskNo);
            this.pnlMaster.Controls.Add(this.labelEx7);
            this.pnlMaster.Controls.Add(this.lblPayStatus);
            this.pnlMaster.Controls.Add(this.labelEx3);
            this.pnlMaster.Controls.Add(this.lblOperDate);
            this.pnlMaster.Controls.Add(this.labelEx5);
            this.pnlMaster.Controls.Add(this.lblSaleMan);
            this.pnlMaster.Controls.Add(this.labelEx8);
            this.pnlMaster.Controls.Add(this.lblSheetNo);
            this.pnlMaster.Controls.Add(this.labelEx1);
            this.pnlMaster.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMaster.Location = new System.Drawing.Point(0, 0);
            this.pnlMaster.Name = "pnlMaster";
            this.pnlMaster.Size = new System.Drawing.Size(681, 80);
            this.pnlMaster.TabIndex = 3;
            // 
            // lblDeskNo
            // 
            this.lblDeskNo.AutoSize = true;
            this.lblDeskNo.BackColor = System.Drawing.Color.Transparent;
            this.lblDeskNo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblDeskNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblDeskNo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDeskNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.lblDeskNo.Location = new System.Drawing.Point(68, 45);
            this.lblDeskNo.Name = "lblDeskNo";
            this.lblDeskNo.Size = new System.Drawing.Size(55, 19);
            this.lblDeskNo.TabIndex = 0;
            this.lblDeskNo.Text = "大堂16";
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx7.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx7.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx7.Location = new System.Drawing.Point(17, 44);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(40, 20);
            this.labelEx7.TabIndex = 0;
            this.labelEx7.Text = "桌台:";
            // 
            // lblPayStatus
            // 
            this.lblPayStatus.AutoSize = true;
            this.lblPayStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblPayStatus.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblPayStatus.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblPayStatus.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.lblPayStatus.Location = new System.Drawing.Point(68, 15);
            this.lblPayStatus.Name = "lblPayStatus";
            this.lblPayStatus.Size = new System.Drawing.Size(51, 19);
            this.lblPayStatus.TabIndex = 0;
            this.lblPayStatus.Text = "未结算";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx3.Location = new System.Drawing.Point(17, 14);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(40, 20);
            this.labelEx3.TabIndex = 0;
            this.labelEx3.Text = "付款:";
            // 
            // lblOperDate
            // 
            this.lblOperDate.AutoSize = true;
            this.lblOperDate.BackColor = System.Drawing.Color.Transparent;
            this.lblOperDate.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblOperDate.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblOperDate.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOperDate.Location = new System.Drawing.Point(467, 14);
            this.lblOperDate.Name = "lblOperDate";
            this.lblOperDate.Size = new System.Drawing.Size(143, 20);
            this.lblOperDate.TabIndex = 0;
            this.lblOperDate.Text = "2016-02-02 23:59:59";
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx5.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx5.Location = new System.Drawing.Point(394, 14);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(68, 20);
            this.labelEx5.TabIndex = 0;
            this.labelEx5.Text = "开台时间:";
            // 
            // lblSaleMan
            // 
            this.lblSaleMan.AutoSize = true;
            this.lblSaleMan.BackColor = System.Drawing.Color.Transparent;
            this.lblSaleMan.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblSaleMan.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblSaleMan.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSaleMan.Location = new System.Drawing.Point(207, 44);
            this.lblSaleMan.Name = "lblSaleMan";
            this.lblSaleMan.Size = new System.Drawing.Size(51, 20);
            this.lblSaleMan.TabIndex = 0;
            this.lblSaleMan.Text = "王五";
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx8.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx8.Location = new System.Drawing.Point(147, 44);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(54, 20);
            this.labelEx8.TabIndex = 0;
            this.labelEx8.Text = "开台人:";
            // 
            // lblSheetNo
            // 
            this.lblSheetNo.AutoSize = true;
            this.lblSheetNo.BackColor = System.Drawing.Color.Transparent;
            this.lblSheetNo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblSheetNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblSheetNo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSheetNo.Location = new System.Drawing.Point(207, 14);
            this.lblSheetNo.Name = "lblSheetNo";
            this.lblSheetNo.Size = new System.Drawing.Size(169, 20);
            this.lblSheetNo.TabIndex = 0;
            this.lblSheetNo.Text = "10012001201612060001";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.Location = new System.Drawing.Point(161, 14);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(40, 20);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "单号:";
            // 
            // dgvSalePay
            // 
            this.dgvSalePay.AddToolMenuStript = false;
            this.dgvSalePay.AllowUserToAddRows = false;
            this.dgvSalePay.AllowUserToDeleteRows = false;
            this.dgvSalePay.AllowUserToOrderColumns = true;
            this.dgvSalePay.AllowUserToResizeColumns = false;
            this.dgvSalePay.AllowUserToResizeRows = false;
            this.dgvSalePay.BackgroundColor = System.Drawing.Color.White;
            this.dgvSalePay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSalePay.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvSalePay.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle14.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSalePay.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle14;
            this.dgvSalePay.ColumnHeadersHeight = 40;
            this.dgvSalePay.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPaySort,
            this.colPayTypeName,
            this.colPayWay,
            this.colCardNo,
            this.colPayAmt});
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(225)))), ((int)(((byte)(210)))));
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSalePay.DefaultCellStyle = dataGridViewCellStyle15;
            this.dgvSalePay.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgvSalePay.DoubleRowBackColor = System.Drawing.Color.White;
            this.dgvSalePay.EnableHeadersVisualStyles = false;
            this.dgvSalePay.EnterNextRowColumn = null;
            this.dgvSalePay.JumpColumns = null;
            this.dgvSalePay.Location = new System.Drawing.Point(0, 453);
            this.dgvSalePay.MergeRowNames = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvSalePay.MergeRowNames")));
            this.dgvSalePay.MultiSelect = false;
            this.dgvSalePay.Name = "dgvSalePay";
            this.dgvSalePay.ReadOnly = true;
            this.dgvSalePay.RowHeadersVisible = false;
            dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Control;
            this.dgvSalePay.RowsDefaultCellStyle = dataGridViewCellStyle16;
            this.dgvSalePay.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvSalePay.RowTemplate.Height = 30;
            this.dgvSalePay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSalePay.ShowButtonColumns = null;
            this.dgvSalePay.SingleRowBackColor = System.Drawing.Color.White;
            this.dgvSalePay.Size = new System.Drawing.Size(681, 140);
            this.dgvSalePay.SummaryColumns = null;
            this.dgvSalePay.SummaryHeaderBackColor = System.Drawing.SystemColors.Control;
            this.dgvSalePay.SummaryHeaderBold = false;
            this.dgvSalePay.SummaryHeaderForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvSalePay.SummaryHeaderText = null;
            this.dgvSalePay.SummaryRowBackColor = System.Drawing.SystemColors.Control;
            this.dgvSalePay.SummaryRowForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvSalePay.SummaryRowVisible = true;
            this.dgvSalePay.TabIndex = 6;
            // 
            // colPaySort
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colPaySort.DefaultCellStyle = dataGridViewCellStyle17;
            this.colPaySort.HeaderText = "序号";
            this.colPaySort.Name = "colPaySort";
            this.colPaySort.ReadOnly = true;
            this.colPaySort.Width = 60;
            // 
            // colPayTypeName
            // 
            this.colPayTypeName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colPayTypeName.HeaderText = "付款类型";
            this.colPayTypeName.Name = "colPayTypeName";
            this.colPayTypeName.ReadOnly = true;
            // 
            // colPayWay
            // 
            this.colPayWay.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colPayWay.HeaderText = "付款方式";
            this.colPayWay.Name = "colPayWay";
            this.colPayWay.ReadOnly = true;
            // 
            // colCardNo
            // 
            this.colCardNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colCardNo.HeaderText = "卡号";
            this.colCardNo.Name = "colCardNo";
            this.colCardNo.ReadOnly = true;
            // 
            // colPayAmt
            // 
            this.colPayAmt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colPayAmt.HeaderText = "付款金额";
            this.colPayAmt.Name = "colPayAmt";
            this.colPayAmt.ReadOnly = true;
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.White;
            this.panelEx1.BorderColor = System.Drawing.Color.Black;
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.Controls.Add(this.chkPay);
            this.panelEx1.Controls.Add(this.chkNoPay);
            this.panelEx1.Controls.Add(this.btnReverPay);
            this.panelEx1.Controls.Add(this.txtSheetNo);
            this.panelEx1.Controls.Add(this.lblDate);
            this.panelEx1.Controls.Add(this.btnCloseFrm);
            this.panelEx1.Controls.Add(this.btnToday);
            this.panelEx1.Controls.Add(this.btnUpdate);
            this.panelEx1.Controls.Add(this.btnPrintCook);
            this.panelEx1.Controls.Add(this.btnPrintSale);
            this.panelEx1.Controls.Add(this.btnDate);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(2, 49);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(1020, 80);
            this.panelEx1.TabIndex = 2;
            // 
            // chkPay
            // 
            this.chkPay.AutoSize = true;
            this.chkPay.BackColor = System.Drawing.Color.Transparent;
            this.chkPay.Checked = true;
            this.chkPay.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPay.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkPay.Location = new System.Drawing.Point(272, 44);
            this.chkPay.Name = "chkPay";
            this.chkPay.Size = new System.Drawing.Size(61, 25);
            this.chkPay.TabIndex = 54;
            this.chkPay.Text = "已结";
            this.chkPay.UseVisualStyleBackColor = false;
            this.chkPay.CheckedChanged += new System.EventHandler(this.chkPay_CheckedChanged);
            // 
            // chkNoPay
            // 
            this.chkNoPay.AutoSize = true;
            this.chkNoPay.BackColor = System.Drawing.Color.Transparent;
            this.chkNoPay.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkNoPay.Location = new System.Drawing.Point(272, 11);
            this.chkNoPay.Name = "chkNoPay";
            this.chkNoPay.Size = new System.Drawing.Size(61, 25);
            this.chkNoPay.TabIndex = 53;
            this.chkNoPay.Text = "未付";
            this.chkNoPay.UseVisualStyleBackColor = false;
            this.chkNoPay.CheckedChanged += new System.EventHandler(this.chkNoPay_CheckedChanged);
            // 
            // btnReverPay
            // 
            this.btnReverPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnReverPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnReverPay.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnReverPay.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnReverPay.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnReverPay.ButtonText = "反结账";
            this.btnReverPay.buttonValue = null;
            this.btnReverPay.CornerRadius = 8;
            this.btnReverPay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnReverPay.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReverPay.Grp = 2;
            this.btnReverPay.Location = new System.Drawing.Point(585, 15);
            this.btnReverPay.Name = "btnReverPay";
            this.btnReverPay.Size = new System.Drawing.Size(72, 50);
            this.btnReverPay.TabIndex = 3;
            this.btnReverPay.TabStop = false;
            this.btnReverPay.Tag = "BackAccount";
            this.btnReverPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReverPay.UseVisualStyleBackColor = false;
            this.btnReverPay.Click += new System.EventHandler(this.btnReverPay_Click);
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.EnterToTab = false;
            this.txtSheetNo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSheetNo.Location = new System.Drawing.Point(21, 42);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(230, 26);
            this.txtSheetNo.StrDescription = "销售单号";
            this.txtSheetNo.TabIndex = 2;
            this.txtSheetNo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSheetNo_KeyUp);
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.BackColor = System.Drawing.Color.Transparent;
            this.lblDate.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblDate.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblDate.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.lblDate.Location = new System.Drawing.Point(19, 9);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(124, 26);
            this.lblDate.TabIndex = 1;
            this.lblDate.Text = "2016-12-06";
            // 
            // btnCloseFrm
            // 
            this.btnCloseFrm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCloseFrm.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnCloseFrm.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCloseFrm.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnCloseFrm.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnCloseFrm.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnCloseFrm.ButtonText = "关闭";
            this.btnCloseFrm.buttonValue = null;
            this.btnCloseFrm.CornerRadius = 8;
            this.btnCloseFrm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCloseFrm.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCloseFrm.Grp = 2;
            this.btnCloseFrm.Location = new System.Drawing.Point(912, 15);
            this.btnCloseFrm.Name = "btnCloseFrm";
            this.btnCloseFrm.Size = new System.Drawing.Size(100, 50);
            this.btnCloseFrm.TabIndex = 0;
            this.btnCloseFrm.TabStop = false;
            this.btnCloseFrm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCloseFrm.UseVisualStyleBackColor = false;
            this.btnCloseFrm.Click += new System.EventHandler(this.btnCloseFrm_Click);
            // 
            // btnToday
            // 
            this.btnToday.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnToday.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnToday.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnToday.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnToday.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnToday.ButtonText = "今天";
            this.btnToday.buttonValue = null;
            this.btnToday.CornerRadius = 8;
            this.btnToday.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnToday.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnToday.Grp = 2;
            this.btnToday.Location = new System.Drawing.Point(357, 15);
            this.btnToday.Name = "btnToday";
            this.btnToday.Size = new System.Drawing.Size(72, 50);
            this.btnToday.TabIndex = 0;
            this.btnToday.TabStop = false;
            this.btnToday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnToday.UseVisualStyleBackColor = false;
            this.btnToday.Click += new System.EventHandler(this.btnToday_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnUpdate.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUpdate.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnUpdate.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnUpdate.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnUpdate.ButtonText = "刷新";
            this.btnUpdate.buttonValue = null;
            this.btnUpdate.CornerRadius = 8;
            this.btnUpdate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnUpdate.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUpdate.Grp = 2;
            this.btnUpdate.Location = new System.Drawing.Point(509, 15);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(72, 50);
            this.btnUpdate.TabIndex = 0;
            this.btnUpdate.TabStop = false;
            this.btnUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpdate.UseVisualStyleBackColor = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnPrintCook
            // 
            this.btnPrintCook.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnPrintCook.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrintCook.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnPrintCook.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnPrintCook.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnPrintCook.ButtonText = "补打厨打单";
            this.btnPrintCook.buttonValue = null;
            this.btnPrintCook.CornerRadius = 8;
            this.btnPrintCook.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPrintCook.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrintCook.Grp = 2;
            this.btnPrintCook.Location = new System.Drawing.Point(780, 15);
            this.btnPrintCook.Name = "btnPrintCook";
            this.btnPrintCook.Size = new System.Drawing.Size(115, 50);
            this.btnPrintCook.TabIndex = 0;
            this.btnPrintCook.TabStop = false;
            this.btnPrintCook.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrintCook.UseVisualStyleBackColor = false;
            this.btnPrintCook.Click += new System.EventHandler(this.btnPrintCook_Click);
            // 
            // btnPrintSale
            // 
            this.btnPrintSale.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnPrintSale.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrintSale.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnPrintSale.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnPrintSale.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnPrintSale.ButtonText = "补打收银单";
            this.btnPrintSale.buttonValue = null;
            this.btnPrintSale.CornerRadius = 8;
            this.btnPrintSale.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnPrintSale.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrintSale.Grp = 2;
            this.btnPrintSale.Location = new System.Drawing.Point(661, 15);
            this.btnPrintSale.Name = "btnPrintSale";
            this.btnPrintSale.Size = new System.Drawing.Size(115, 50);
            this.btnPrintSale.TabIndex = 0;
            this.btnPrintSale.TabStop = false;
            this.btnPrintSale.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrintSale.UseVisualStyleBackColor = false;
            this.btnPrintSale.Click += new System.EventHandler(this.btnPrintSale_Click);
            // 
            // btnDate
            // 
            this.btnDate.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnDate.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDate.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnDate.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnDate.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnDate.ButtonText = "日期";
            this.btnDate.buttonValue = null;
            this.btnDate.CornerRadius = 8;
            this.btnDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDate.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDate.Grp = 2;
            this.btnDate.Location = new System.Drawing.Point(433, 15);
            this.btnDate.Name = "btnDate";
            this.btnDate.Size = new System.Drawing.Size(72, 50);
            this.btnDate.TabIndex = 0;
            this.btnDate.TabStop = false;
            this.btnDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDate.UseVisualStyleBackColor = false;
            this.btnDate.Click += new System.EventHandler(this.btnDate_Click);
            // 
            // panelEx2
            // 
            this.panelEx2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx2.Location = new System.Drawing.Point(2, 722);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(1020, 44);
            this.panelEx2.TabIndex = 3;
            // 
            // FrmSaleQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(236)))), ((int)(((byte)(217)))));
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.splitBody);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.panelEx2);
            this.Name = "FrmSaleQuery";
            this.Text = "销售查询";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmSaleQuery_Load);
            this.Controls.SetChildIndex(this.panelEx2, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.Controls.SetChildIndex(this.splitBody, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.splitBody.Panel1.ResumeLayout(false);
            this.splitBody.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitBody)).EndInit();
            this.splitBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleMaster)).EndInit();
            this.pnlPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrePage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTaste)).EndInit();
            this.pnlMaster.ResumeLayout(false);
            this.pnlMaster.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalePay)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnReverPay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseFrm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnToday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintCook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintSale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDate)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.SplitContainerEx splitBody;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.DataGridViewEx dgvSaleMaster;
        private MILELOR.Food.ControlEx.PanelEx pnlMaster;
        private MILELOR.Food.ControlEx.DataGridViewEx dgvSalePay;
        private MILELOR.Food.ControlEx.ButtonEx btnPrintSale;
        private MILELOR.Food.ControlEx.ButtonEx btnDate;
        private MILELOR.Food.ControlEx.ButtonEx btnCloseFrm;
        private MILELOR.Food.ControlEx.ButtonEx btnUpdate;
        private MILELOR.Food.ControlEx.ButtonEx btnToday;
        private MILELOR.Food.ControlEx.ButtonEx btnPrintCook;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.LabelEx lblPayStatus;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private MILELOR.Food.ControlEx.LabelEx lblSheetNo;
        private MILELOR.Food.ControlEx.PanelEx pnlPage;
        private MILELOR.Food.ControlEx.ButtonEx btnNextPage;
        private MILELOR.Food.ControlEx.ButtonEx btnPrePage;
        private MILELOR.Food.ControlEx.LabelEx lblOperDate;
        private MILELOR.Food.ControlEx.LabelEx labelEx5;
        private MILELOR.Food.ControlEx.LabelEx lblDeskNo;
        private MILELOR.Food.ControlEx.LabelEx labelEx7;
        private MILELOR.Food.ControlEx.LabelEx lblDate;
        private MILELOR.Food.ControlEx.TextBoxEx txtSheetNo;
        private MILELOR.Food.ControlEx.LabelEx lblSaleMan;
        private MILELOR.Food.ControlEx.LabelEx labelEx8;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.ButtonEx btnReverPay;
        private System.Windows.Forms.Label label1;
        private MILELOR.Food.ControlEx.DataGridViewEx dgvTaste;
        private MILELOR.Food.ControlEx.DataGridViewEx dgvSaleDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTasteSort;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTasteType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTasteName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddRange;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPaySort;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPayTypeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPayWay;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCardNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPayAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn row_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSort;
        private System.Windows.Forms.DataGridViewTextBoxColumn post_flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn colItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRetQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGiveQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAmt;
        private MILELOR.Food.ControlEx.CheckBoxEx chkPay;
        private MILELOR.Food.ControlEx.CheckBoxEx chkNoPay;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSheetNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDeskNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRealAmt;
    }
}
