namespace MILELOR.Food.POS
{
    partial class FrmGiftVoucherPay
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.txtInput = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.lblVip_no = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dataGridViewEx = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.card_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cp_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cp_value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cp_barcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.end_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.low_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelEx9 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.ButNextPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butPreviousPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butQuery = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butSure = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.chxAllelection = new System.Windows.Forms.CheckBox();
            this.butCancel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx11 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx15 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx12 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx10 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtcp_barcode = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.txt_Amt = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtPic = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.btnChangeNoNum = new MILELOR.Food.ControlEx.ButtonForImage();
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx5 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.tabGiftVoucherPay = new MILELOR.Food.ControlEx.TabControlEx();
            this.tabPageGift = new System.Windows.Forms.TabPage();
            this.tabPageNoNumGift = new System.Windows.Forms.TabPage();
            this.panelEx6 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx8 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.chkAllNoNum = new System.Windows.Forms.CheckBox();
            this.dgvNoNumGift = new System.Windows.Forms.DataGridView();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.NoNumcp_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NoNumcp_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NoNumcp_value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NoNumend_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx9 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnNext = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnLast = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnCancelUser = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnEnterUser = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx7 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.butQueryNoNum = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.txtNoNumPic = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txt_NoNumAmt = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.btnChange = new MILELOR.Food.ControlEx.ButtonForImage();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnCloseGitFrm = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butSure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butCancel)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.panelEx11.SuspendLayout();
            this.panelEx15.SuspendLayout();
            this.panelEx12.SuspendLayout();
            this.panelEx10.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.panelEx5.SuspendLayout();
            this.tabGiftVoucherPay.SuspendLayout();
            this.tabPageGift.SuspendLayout();
            this.tabPageNoNumGift.SuspendLayout();
            this.panelEx6.SuspendLayout();
            this.panelEx8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNoNumGift)).BeginInit();
            this.panelEx9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancelUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnterUser)).BeginInit();
            this.panelEx7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butQueryNoNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseGitFrm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(811, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(775, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "礼券结算";
            // 
            // txtInput
            // 
            this.txtInput.EnterToTab = false;
            this.txtInput.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtInput.Location = new System.Drawing.Point(120, 9);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(331, 33);
            this.txtInput.TabIndex = 5;
            // 
            // lblVip_no
            // 
            this.lblVip_no.AutoSize = true;
            this.lblVip_no.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblVip_no.Location = new System.Drawing.Point(16, 15);
            this.lblVip_no.Name = "lblVip_no";
            this.lblVip_no.Size = new System.Drawing.Size(90, 21);
            this.lblVip_no.TabIndex = 95;
            this.lblVip_no.Text = "礼券券号：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label1.Location = new System.Drawing.Point(17, 95);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 21);
            this.label1.TabIndex = 96;
            this.label1.Text = "应收金额：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label3.Location = new System.Drawing.Point(230, 95);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(106, 21);
            this.label3.TabIndex = 98;
            this.label3.Text = "礼券总面值：";
            // 
            // dataGridViewEx
            // 
            this.dataGridViewEx.AllowUserToAddRows = false;
            this.dataGridViewEx.AllowUserToDeleteRows = false;
            this.dataGridViewEx.AllowUserToResizeColumns = false;
            this.dataGridViewEx.AllowUserToResizeRows = false;
            this.dataGridViewEx.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewEx.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewEx.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewEx.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(216)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewEx.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewEx.ColumnHeadersHeight = 36;
            this.dataGridViewEx.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewEx.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.card_id,
            this.cp_type,
            this.cp_value,
            this.cp_barcode,
            this.end_date,
            this.low_amt});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewEx.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewEx.EnableHeadersVisualStyles = false;
            this.dataGridViewEx.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dataGridViewEx.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewEx.MultiSelect = false;
            this.dataGridViewEx.Name = "dataGridViewEx";
            this.dataGridViewEx.ReadOnly = true;
            this.dataGridViewEx.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridViewEx.RowHeadersVisible = false;
            this.dataGridViewEx.RowTemplate.Height = 52;
            this.dataGridViewEx.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewEx.ShowCellToolTips = false;
            this.dataGridViewEx.Size = new System.Drawing.Size(797, 419);
            this.dataGridViewEx.TabIndex = 100;
            this.dataGridViewEx.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewEx_CellClick);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.Width = 60;
            // 
            // card_id
            // 
            this.card_id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.card_id.HeaderText = "礼券券号";
            this.card_id.Name = "card_id";
            this.card_id.ReadOnly = true;
            this.card_id.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.card_id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cp_type
            // 
            this.cp_type.HeaderText = "礼券类型";
            this.cp_type.Name = "cp_type";
            this.cp_type.ReadOnly = true;
            this.cp_type.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cp_type.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cp_value
            // 
            this.cp_value.HeaderText = "面值";
            this.cp_value.Name = "cp_value";
            this.cp_value.ReadOnly = true;
            this.cp_value.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cp_value.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cp_value.Width = 80;
            // 
            // cp_barcode
            // 
            this.cp_barcode.HeaderText = "条码";
            this.cp_barcode.Name = "cp_barcode";
            this.cp_barcode.ReadOnly = true;
            this.cp_barcode.Width = 120;
            // 
            // end_date
            // 
            this.end_date.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.end_date.HeaderText = "结束有效期";
            this.end_date.Name = "end_date";
            this.end_date.ReadOnly = true;
            this.end_date.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // low_amt
            // 
            this.low_amt.HeaderText = "门槛金额";
            this.low_amt.Name = "low_amt";
            this.low_amt.ReadOnly = true;
            this.low_amt.Visible = false;
            // 
            // labelEx9
            // 
            this.labelEx9.BackColor = System.Drawing.Color.Transparent;
            this.labelEx9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx9.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx9.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx9.Location = new System.Drawing.Point(132, 27);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(66, 21);
            this.labelEx9.TabIndex = 103;
            this.labelEx9.Text = "0/0";
            this.labelEx9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ButNextPage
            // 
            this.ButNextPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.ButNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.ButNextPage.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(4));
            this.ButNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.ButNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.ButNextPage.ButtonText = "下一页";
            this.ButNextPage.buttonValue = null;
            this.ButNextPage.CornerRadius = 8;
            this.ButNextPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ButNextPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ButNextPage.Grp = 2;
            this.ButNextPage.Location = new System.Drawing.Point(211, 12);
            this.ButNextPage.Name = "ButNextPage";
            this.ButNextPage.Size = new System.Drawing.Size(94, 50);
            this.ButNextPage.TabIndex = 102;
            this.ButNextPage.TabStop = false;
            this.ButNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButNextPage.UseVisualStyleBackColor = false;
            this.ButNextPage.Click += new System.EventHandler(this.ButNextPage_Click);
            // 
            // butPreviousPage
            // 
            this.butPreviousPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.butPreviousPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.butPreviousPage.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(4));
            this.butPreviousPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.butPreviousPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.butPreviousPage.ButtonText = "上一页";
            this.butPreviousPage.buttonValue = null;
            this.butPreviousPage.CornerRadius = 8;
            this.butPreviousPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butPreviousPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butPreviousPage.Grp = 2;
            this.butPreviousPage.Location = new System.Drawing.Point(27, 12);
            this.butPreviousPage.Name = "butPreviousPage";
            this.butPreviousPage.Size = new System.Drawing.Size(94, 50);
            this.butPreviousPage.TabIndex = 101;
            this.butPreviousPage.TabStop = false;
            this.butPreviousPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butPreviousPage.UseVisualStyleBackColor = false;
            this.butPreviousPage.Click += new System.EventHandler(this.butPreviousPage_Click);
            // 
            // butQuery
            // 
            this.butQuery.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.butQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.butQuery.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(2));
            this.butQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.butQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.butQuery.ButtonText = "查询";
            this.butQuery.buttonValue = null;
            this.butQuery.CornerRadius = 8;
            this.butQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butQuery.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.butQuery.Grp = 2;
            this.butQuery.Location = new System.Drawing.Point(469, 6);
            this.butQuery.Name = "butQuery";
            this.butQuery.Size = new System.Drawing.Size(85, 45);
            this.butQuery.TabIndex = 104;
            this.butQuery.TabStop = false;
            this.butQuery.Tag = "";
            this.butQuery.Text = "00";
            this.butQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butQuery.UseVisualStyleBackColor = true;
            this.butQuery.Click += new System.EventHandler(this.butQuery_Click);
            // 
            // butSure
            // 
            this.butSure.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.butSure.BorderType = System.Windows.Forms.DockStyle.None;
            this.butSure.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(2));
            this.butSure.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.butSure.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.butSure.ButtonText = "确定";
            this.butSure.buttonValue = null;
            this.butSure.CornerRadius = 8;
            this.butSure.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butSure.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.butSure.Grp = 2;
            this.butSure.Location = new System.Drawing.Point(429, 12);
            this.butSure.Name = "butSure";
            this.butSure.Size = new System.Drawing.Size(94, 50);
            this.butSure.TabIndex = 106;
            this.butSure.TabStop = false;
            this.butSure.Tag = "";
            this.butSure.Text = "00";
            this.butSure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butSure.UseVisualStyleBackColor = true;
            this.butSure.Click += new System.EventHandler(this.butSure_Click);
            // 
            // chxAllelection
            // 
            this.chxAllelection.AutoSize = true;
            this.chxAllelection.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(216)))));
            this.chxAllelection.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chxAllelection.ForeColor = System.Drawing.Color.Black;
            this.chxAllelection.Location = new System.Drawing.Point(20, 5);
            this.chxAllelection.Name = "chxAllelection";
            this.chxAllelection.Size = new System.Drawing.Size(61, 25);
            this.chxAllelection.TabIndex = 107;
            this.chxAllelection.Text = "全选";
            this.chxAllelection.UseVisualStyleBackColor = false;
            this.chxAllelection.Click += new System.EventHandler(this.chxAllelection_Click);
            // 
            // butCancel
            // 
            this.butCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.butCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.butCancel.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(0));
            this.butCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.butCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.butCancel.ButtonText = "取消礼券";
            this.butCancel.buttonValue = null;
            this.butCancel.CornerRadius = 8;
            this.butCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butCancel.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butCancel.Grp = 2;
            this.butCancel.Location = new System.Drawing.Point(690, 12);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(94, 50);
            this.butCancel.TabIndex = 108;
            this.butCancel.TabStop = false;
            this.butCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butCancel.UseVisualStyleBackColor = false;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.White;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.panelEx11);
            this.panelEx1.Controls.Add(this.panelEx12);
            this.panelEx1.Controls.Add(this.panelEx10);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(3, 3);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(797, 617);
            this.panelEx1.TabIndex = 109;
            // 
            // panelEx11
            // 
            this.panelEx11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx11.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx11.Controls.Add(this.panelEx15);
            this.panelEx11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx11.Location = new System.Drawing.Point(0, 129);
            this.panelEx11.Name = "panelEx11";
            this.panelEx11.Size = new System.Drawing.Size(797, 419);
            this.panelEx11.TabIndex = 110;
            // 
            // panelEx15
            // 
            this.panelEx15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx15.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx15.Controls.Add(this.chxAllelection);
            this.panelEx15.Controls.Add(this.dataGridViewEx);
            this.panelEx15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx15.Location = new System.Drawing.Point(0, 0);
            this.panelEx15.Name = "panelEx15";
            this.panelEx15.Size = new System.Drawing.Size(797, 419);
            this.panelEx15.TabIndex = 109;
            // 
            // panelEx12
            // 
            this.panelEx12.BackColor = System.Drawing.Color.White;
            this.panelEx12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx12.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx12.Controls.Add(this.btnCloseGitFrm);
            this.panelEx12.Controls.Add(this.butPreviousPage);
            this.panelEx12.Controls.Add(this.ButNextPage);
            this.panelEx12.Controls.Add(this.labelEx9);
            this.panelEx12.Controls.Add(this.butCancel);
            this.panelEx12.Controls.Add(this.butSure);
            this.panelEx12.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx12.Location = new System.Drawing.Point(0, 548);
            this.panelEx12.Name = "panelEx12";
            this.panelEx12.Size = new System.Drawing.Size(797, 69);
            this.panelEx12.TabIndex = 111;
            // 
            // panelEx10
            // 
            this.panelEx10.BackColor = System.Drawing.Color.White;
            this.panelEx10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx10.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx10.Controls.Add(this.txtInput);
            this.panelEx10.Controls.Add(this.txtcp_barcode);
            this.panelEx10.Controls.Add(this.label4);
            this.panelEx10.Controls.Add(this.txt_Amt);
            this.panelEx10.Controls.Add(this.txtPic);
            this.panelEx10.Controls.Add(this.btnChangeNoNum);
            this.panelEx10.Controls.Add(this.lblVip_no);
            this.panelEx10.Controls.Add(this.label3);
            this.panelEx10.Controls.Add(this.butQuery);
            this.panelEx10.Controls.Add(this.label1);
            this.panelEx10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx10.Location = new System.Drawing.Point(0, 0);
            this.panelEx10.Name = "panelEx10";
            this.panelEx10.Size = new System.Drawing.Size(797, 129);
            this.panelEx10.TabIndex = 109;
            // 
            // txtcp_barcode
            // 
            this.txtcp_barcode.EnterToTab = false;
            this.txtcp_barcode.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtcp_barcode.Location = new System.Drawing.Point(120, 52);
            this.txtcp_barcode.Name = "txtcp_barcode";
            this.txtcp_barcode.Size = new System.Drawing.Size(331, 29);
            this.txtcp_barcode.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label4.Location = new System.Drawing.Point(16, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 21);
            this.label4.TabIndex = 109;
            this.label4.Text = "礼券条码：";
            // 
            // txt_Amt
            // 
            this.txt_Amt.BackColor = System.Drawing.Color.White;
            this.txt_Amt.EnterToTab = false;
            this.txt_Amt.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txt_Amt.Location = new System.Drawing.Point(120, 92);
            this.txt_Amt.Name = "txt_Amt";
            this.txt_Amt.ReadOnly = true;
            this.txt_Amt.Size = new System.Drawing.Size(104, 29);
            this.txt_Amt.TabIndex = 107;
            this.txt_Amt.Text = "0";
            // 
            // txtPic
            // 
            this.txtPic.BackColor = System.Drawing.Color.White;
            this.txtPic.EnterToTab = false;
            this.txtPic.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtPic.Location = new System.Drawing.Point(342, 91);
            this.txtPic.Name = "txtPic";
            this.txtPic.ReadOnly = true;
            this.txtPic.Size = new System.Drawing.Size(109, 29);
            this.txtPic.TabIndex = 106;
            this.txtPic.Text = "0";
            // 
            // btnChangeNoNum
            // 
            this.btnChangeNoNum.BackColor = System.Drawing.Color.White;
            this.btnChangeNoNum.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.页面切换;
            this.btnChangeNoNum.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnChangeNoNum.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnChangeNoNum.ButtonText = "无券号结算";
            this.btnChangeNoNum.CornerRadius = 8;
            this.btnChangeNoNum.FontColor = System.Drawing.Color.Black;
            this.btnChangeNoNum.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnChangeNoNum.Grp = 1;
            this.btnChangeNoNum.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnChangeNoNum.Location = new System.Drawing.Point(671, 15);
            this.btnChangeNoNum.LostColor = System.Drawing.Color.White;
            this.btnChangeNoNum.Name = "btnChangeNoNum";
            this.btnChangeNoNum.Size = new System.Drawing.Size(90, 77);
            this.btnChangeNoNum.TabIndex = 105;
            this.btnChangeNoNum.Tag = "";
            this.btnChangeNoNum.TextFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnChangeNoNum.Click += new System.EventHandler(this.btnChangeNoNum_Click);
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.panelEx5);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(2, 49);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(811, 649);
            this.panelEx2.TabIndex = 110;
            // 
            // panelEx5
            // 
            this.panelEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx5.Controls.Add(this.tabGiftVoucherPay);
            this.panelEx5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx5.Location = new System.Drawing.Point(0, 0);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(811, 649);
            this.panelEx5.TabIndex = 112;
            // 
            // tabGiftVoucherPay
            // 
            this.tabGiftVoucherPay.Controls.Add(this.tabPageGift);
            this.tabGiftVoucherPay.Controls.Add(this.tabPageNoNumGift);
            this.tabGiftVoucherPay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabGiftVoucherPay.Location = new System.Drawing.Point(0, 0);
            this.tabGiftVoucherPay.Name = "tabGiftVoucherPay";
            this.tabGiftVoucherPay.SelectedIndex = 0;
            this.tabGiftVoucherPay.Size = new System.Drawing.Size(811, 649);
            this.tabGiftVoucherPay.TabIndex = 110;
            // 
            // tabPageGift
            // 
            this.tabPageGift.Controls.Add(this.panelEx1);
            this.tabPageGift.Location = new System.Drawing.Point(4, 22);
            this.tabPageGift.Name = "tabPageGift";
            this.tabPageGift.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGift.Size = new System.Drawing.Size(803, 623);
            this.tabPageGift.TabIndex = 0;
            this.tabPageGift.Text = "有券号结算";
            this.tabPageGift.UseVisualStyleBackColor = true;
            // 
            // tabPageNoNumGift
            // 
            this.tabPageNoNumGift.Controls.Add(this.panelEx6);
            this.tabPageNoNumGift.Location = new System.Drawing.Point(4, 22);
            this.tabPageNoNumGift.Name = "tabPageNoNumGift";
            this.tabPageNoNumGift.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageNoNumGift.Size = new System.Drawing.Size(803, 623);
            this.tabPageNoNumGift.TabIndex = 1;
            this.tabPageNoNumGift.Text = "无券号结算";
            this.tabPageNoNumGift.UseVisualStyleBackColor = true;
            // 
            // panelEx6
            // 
            this.panelEx6.BackColor = System.Drawing.Color.White;
            this.panelEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx6.Controls.Add(this.panelEx8);
            this.panelEx6.Controls.Add(this.panelEx9);
            this.panelEx6.Controls.Add(this.panelEx7);
            this.panelEx6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx6.Location = new System.Drawing.Point(3, 3);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(797, 617);
            this.panelEx6.TabIndex = 0;
            // 
            // panelEx8
            // 
            this.panelEx8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx8.Controls.Add(this.chkAllNoNum);
            this.panelEx8.Controls.Add(this.dgvNoNumGift);
            this.panelEx8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx8.Location = new System.Drawing.Point(0, 99);
            this.panelEx8.Name = "panelEx8";
            this.panelEx8.Size = new System.Drawing.Size(797, 449);
            this.panelEx8.TabIndex = 2;
            // 
            // chkAllNoNum
            // 
            this.chkAllNoNum.AutoSize = true;
            this.chkAllNoNum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(216)))));
            this.chkAllNoNum.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chkAllNoNum.ForeColor = System.Drawing.Color.Black;
            this.chkAllNoNum.Location = new System.Drawing.Point(20, 5);
            this.chkAllNoNum.Name = "chkAllNoNum";
            this.chkAllNoNum.Size = new System.Drawing.Size(61, 25);
            this.chkAllNoNum.TabIndex = 108;
            this.chkAllNoNum.Text = "全选";
            this.chkAllNoNum.UseVisualStyleBackColor = false;
            this.chkAllNoNum.Click += new System.EventHandler(this.chkAllNoNum_Click);
            // 
            // dgvNoNumGift
            // 
            this.dgvNoNumGift.AllowUserToAddRows = false;
            this.dgvNoNumGift.AllowUserToDeleteRows = false;
            this.dgvNoNumGift.AllowUserToResizeColumns = false;
            this.dgvNoNumGift.AllowUserToResizeRows = false;
            this.dgvNoNumGift.BackgroundColor = System.Drawing.Color.White;
            this.dgvNoNumGift.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvNoNumGift.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvNoNumGift.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(216)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvNoNumGift.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvNoNumGift.ColumnHeadersHeight = 36;
            this.dgvNoNumGift.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvNoNumGift.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn1,
            this.NoNumcp_type,
            this.NoNumcp_name,
            this.NoNumcp_value,
            this.NoNumend_date,
            this.Column3});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvNoNumGift.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvNoNumGift.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvNoNumGift.EnableHeadersVisualStyles = false;
            this.dgvNoNumGift.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dgvNoNumGift.Location = new System.Drawing.Point(0, 0);
            this.dgvNoNumGift.MultiSelect = false;
            this.dgvNoNumGift.Name = "dgvNoNumGift";
            this.dgvNoNumGift.ReadOnly = true;
            this.dgvNoNumGift.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvNoNumGift.RowHeadersVisible = false;
            this.dgvNoNumGift.RowTemplate.Height = 52;
            this.dgvNoNumGift.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvNoNumGift.ShowCellToolTips = false;
            this.dgvNoNumGift.Size = new System.Drawing.Size(797, 449);
            this.dgvNoNumGift.TabIndex = 101;
            this.dgvNoNumGift.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNoNumGift_CellClick);
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.HeaderText = "";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.ReadOnly = true;
            this.dataGridViewCheckBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewCheckBoxColumn1.Width = 60;
            // 
            // NoNumcp_type
            // 
            this.NoNumcp_type.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NoNumcp_type.HeaderText = "类型编号";
            this.NoNumcp_type.Name = "NoNumcp_type";
            this.NoNumcp_type.ReadOnly = true;
            this.NoNumcp_type.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.NoNumcp_type.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // NoNumcp_name
            // 
            this.NoNumcp_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NoNumcp_name.HeaderText = "礼券类型";
            this.NoNumcp_name.Name = "NoNumcp_name";
            this.NoNumcp_name.ReadOnly = true;
            // 
            // NoNumcp_value
            // 
            this.NoNumcp_value.HeaderText = "面值";
            this.NoNumcp_value.Name = "NoNumcp_value";
            this.NoNumcp_value.ReadOnly = true;
            this.NoNumcp_value.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.NoNumcp_value.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NoNumcp_value.Width = 80;
            // 
            // NoNumend_date
            // 
            this.NoNumend_date.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NoNumend_date.HeaderText = "结束有效期";
            this.NoNumend_date.Name = "NoNumend_date";
            this.NoNumend_date.ReadOnly = true;
            this.NoNumend_date.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.NoNumend_date.Visible = false;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column3.HeaderText = "";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // panelEx9
            // 
            this.panelEx9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx9.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx9.Controls.Add(this.buttonEx1);
            this.panelEx9.Controls.Add(this.labelEx1);
            this.panelEx9.Controls.Add(this.btnNext);
            this.panelEx9.Controls.Add(this.btnLast);
            this.panelEx9.Controls.Add(this.btnCancelUser);
            this.panelEx9.Controls.Add(this.btnEnterUser);
            this.panelEx9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx9.Location = new System.Drawing.Point(0, 548);
            this.panelEx9.Name = "panelEx9";
            this.panelEx9.Size = new System.Drawing.Size(797, 69);
            this.panelEx9.TabIndex = 3;
            // 
            // labelEx1
            // 
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx1.Location = new System.Drawing.Point(132, 27);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(66, 21);
            this.labelEx1.TabIndex = 116;
            this.labelEx1.Text = "0/0";
            this.labelEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnNext
            // 
            this.btnNext.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnNext.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNext.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(4));
            this.btnNext.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.btnNext.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.btnNext.ButtonText = "下一页";
            this.btnNext.buttonValue = null;
            this.btnNext.CornerRadius = 8;
            this.btnNext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnNext.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.Grp = 2;
            this.btnNext.Location = new System.Drawing.Point(211, 12);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(94, 50);
            this.btnNext.TabIndex = 115;
            this.btnNext.TabStop = false;
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnLast
            // 
            this.btnLast.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnLast.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLast.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(4));
            this.btnLast.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.btnLast.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.btnLast.ButtonText = "上一页";
            this.btnLast.buttonValue = null;
            this.btnLast.CornerRadius = 8;
            this.btnLast.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnLast.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLast.Grp = 2;
            this.btnLast.Location = new System.Drawing.Point(27, 12);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(94, 50);
            this.btnLast.TabIndex = 114;
            this.btnLast.TabStop = false;
            this.btnLast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLast.UseVisualStyleBackColor = false;
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // btnCancelUser
            // 
            this.btnCancelUser.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnCancelUser.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancelUser.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(0));
            this.btnCancelUser.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnCancelUser.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnCancelUser.ButtonText = "取消礼券";
            this.btnCancelUser.buttonValue = null;
            this.btnCancelUser.CornerRadius = 8;
            this.btnCancelUser.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancelUser.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancelUser.Grp = 2;
            this.btnCancelUser.Location = new System.Drawing.Point(690, 12);
            this.btnCancelUser.Name = "btnCancelUser";
            this.btnCancelUser.Size = new System.Drawing.Size(94, 50);
            this.btnCancelUser.TabIndex = 113;
            this.btnCancelUser.TabStop = false;
            this.btnCancelUser.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancelUser.UseVisualStyleBackColor = false;
            this.btnCancelUser.Click += new System.EventHandler(this.btnCancelUser_Click);
            // 
            // btnEnterUser
            // 
            this.btnEnterUser.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnEnterUser.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnEnterUser.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(2));
            this.btnEnterUser.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnEnterUser.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnEnterUser.ButtonText = "确定";
            this.btnEnterUser.buttonValue = null;
            this.btnEnterUser.CornerRadius = 8;
            this.btnEnterUser.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnEnterUser.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnEnterUser.Grp = 2;
            this.btnEnterUser.Location = new System.Drawing.Point(429, 12);
            this.btnEnterUser.Name = "btnEnterUser";
            this.btnEnterUser.Size = new System.Drawing.Size(94, 50);
            this.btnEnterUser.TabIndex = 112;
            this.btnEnterUser.TabStop = false;
            this.btnEnterUser.Tag = "";
            this.btnEnterUser.Text = "00";
            this.btnEnterUser.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEnterUser.UseVisualStyleBackColor = true;
            this.btnEnterUser.Click += new System.EventHandler(this.btnEnterUser_Click);
            // 
            // panelEx7
            // 
            this.panelEx7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx7.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx7.Controls.Add(this.butQueryNoNum);
            this.panelEx7.Controls.Add(this.txtNoNumPic);
            this.panelEx7.Controls.Add(this.txt_NoNumAmt);
            this.panelEx7.Controls.Add(this.btnChange);
            this.panelEx7.Controls.Add(this.label5);
            this.panelEx7.Controls.Add(this.label7);
            this.panelEx7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx7.Location = new System.Drawing.Point(0, 0);
            this.panelEx7.Name = "panelEx7";
            this.panelEx7.Size = new System.Drawing.Size(797, 99);
            this.panelEx7.TabIndex = 1;
            // 
            // butQueryNoNum
            // 
            this.butQueryNoNum.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.butQueryNoNum.BorderType = System.Windows.Forms.DockStyle.None;
            this.butQueryNoNum.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(2));
            this.butQueryNoNum.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.butQueryNoNum.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.butQueryNoNum.ButtonText = "查询";
            this.butQueryNoNum.buttonValue = null;
            this.butQueryNoNum.CornerRadius = 8;
            this.butQueryNoNum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butQueryNoNum.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.butQueryNoNum.Grp = 2;
            this.butQueryNoNum.Location = new System.Drawing.Point(397, 13);
            this.butQueryNoNum.Name = "butQueryNoNum";
            this.butQueryNoNum.Size = new System.Drawing.Size(85, 45);
            this.butQueryNoNum.TabIndex = 109;
            this.butQueryNoNum.TabStop = false;
            this.butQueryNoNum.Tag = "";
            this.butQueryNoNum.Text = "00";
            this.butQueryNoNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butQueryNoNum.UseVisualStyleBackColor = true;
            this.butQueryNoNum.Click += new System.EventHandler(this.butQueryNoNum_Click);
            // 
            // txtNoNumPic
            // 
            this.txtNoNumPic.BackColor = System.Drawing.Color.White;
            this.txtNoNumPic.EnterToTab = false;
            this.txtNoNumPic.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtNoNumPic.Location = new System.Drawing.Point(249, 53);
            this.txtNoNumPic.Name = "txtNoNumPic";
            this.txtNoNumPic.ReadOnly = true;
            this.txtNoNumPic.Size = new System.Drawing.Size(119, 29);
            this.txtNoNumPic.TabIndex = 108;
            this.txtNoNumPic.Text = "0";
            // 
            // txt_NoNumAmt
            // 
            this.txt_NoNumAmt.BackColor = System.Drawing.Color.White;
            this.txt_NoNumAmt.EnterToTab = false;
            this.txt_NoNumAmt.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txt_NoNumAmt.Location = new System.Drawing.Point(249, 13);
            this.txt_NoNumAmt.Name = "txt_NoNumAmt";
            this.txt_NoNumAmt.ReadOnly = true;
            this.txt_NoNumAmt.Size = new System.Drawing.Size(121, 29);
            this.txt_NoNumAmt.TabIndex = 107;
            this.txt_NoNumAmt.Text = "0";
            // 
            // btnChange
            // 
            this.btnChange.BackColor = System.Drawing.Color.White;
            this.btnChange.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.页面切换;
            this.btnChange.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(196)))), ((int)(((byte)(194)))));
            this.btnChange.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnChange.ButtonText = "有券号结算";
            this.btnChange.CornerRadius = 8;
            this.btnChange.FontColor = System.Drawing.Color.Black;
            this.btnChange.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(187)))), ((int)(((byte)(146)))));
            this.btnChange.Grp = 1;
            this.btnChange.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnChange.Location = new System.Drawing.Point(671, 15);
            this.btnChange.LostColor = System.Drawing.Color.White;
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new System.Drawing.Size(90, 77);
            this.btnChange.TabIndex = 106;
            this.btnChange.Tag = "";
            this.btnChange.TextFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label5.Location = new System.Drawing.Point(137, 54);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(106, 21);
            this.label5.TabIndex = 102;
            this.label5.Text = "礼券总面值：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label7.Location = new System.Drawing.Point(153, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 21);
            this.label7.TabIndex = 100;
            this.label7.Text = "应收金额：";
            // 
            // btnCloseGitFrm
            // 
            this.btnCloseGitFrm.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnCloseGitFrm.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCloseGitFrm.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(1));
            this.btnCloseGitFrm.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.btnCloseGitFrm.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.btnCloseGitFrm.ButtonText = "取消";
            this.btnCloseGitFrm.buttonValue = null;
            this.btnCloseGitFrm.CornerRadius = 8;
            this.btnCloseGitFrm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCloseGitFrm.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCloseGitFrm.Grp = 2;
            this.btnCloseGitFrm.Location = new System.Drawing.Point(529, 12);
            this.btnCloseGitFrm.Name = "btnCloseGitFrm";
            this.btnCloseGitFrm.Size = new System.Drawing.Size(94, 50);
            this.btnCloseGitFrm.TabIndex = 109;
            this.btnCloseGitFrm.TabStop = false;
            this.btnCloseGitFrm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCloseGitFrm.UseVisualStyleBackColor = false;
            this.btnCloseGitFrm.Click += new System.EventHandler(this.btnCloseGitFrm_Click);
            // 
            // buttonEx1
            // 
            this.buttonEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx1.BtnStyle = ((MILELOR.Food.ControlEx.ButtonEx.ButtonStyle)(1));
            this.buttonEx1.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.buttonEx1.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.buttonEx1.ButtonText = "取消";
            this.buttonEx1.buttonValue = null;
            this.buttonEx1.CornerRadius = 8;
            this.buttonEx1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx1.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx1.Grp = 2;
            this.buttonEx1.Location = new System.Drawing.Point(529, 12);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(94, 50);
            this.buttonEx1.TabIndex = 117;
            this.buttonEx1.TabStop = false;
            this.buttonEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx1.UseVisualStyleBackColor = false;
            this.buttonEx1.Click += new System.EventHandler(this.btnCloseGitFrm_Click);
            // 
            // FrmGiftVoucherPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(815, 700);
            this.Controls.Add(this.panelEx2);
            this.Name = "FrmGiftVoucherPay";
            this.Text = "礼券结算";
            this.Load += new System.EventHandler(this.FrmGiftVoucherPay_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmGiftVoucherPay_KeyDown);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx2, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butSure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butCancel)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx11.ResumeLayout(false);
            this.panelEx15.ResumeLayout(false);
            this.panelEx15.PerformLayout();
            this.panelEx12.ResumeLayout(false);
            this.panelEx10.ResumeLayout(false);
            this.panelEx10.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.panelEx5.ResumeLayout(false);
            this.tabGiftVoucherPay.ResumeLayout(false);
            this.tabPageGift.ResumeLayout(false);
            this.tabPageNoNumGift.ResumeLayout(false);
            this.panelEx6.ResumeLayout(false);
            this.panelEx8.ResumeLayout(false);
            this.panelEx8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNoNumGift)).EndInit();
            this.panelEx9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancelUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnterUser)).EndInit();
            this.panelEx7.ResumeLayout(false);
            this.panelEx7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butQueryNoNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseGitFrm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.TextBoxEx txtInput;
        private System.Windows.Forms.Label lblVip_no;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView dataGridViewEx;
        private MILELOR.Food.ControlEx.LabelEx labelEx9;
        private MILELOR.Food.ControlEx.ButtonEx ButNextPage;
        private MILELOR.Food.ControlEx.ButtonEx butPreviousPage;
        private MILELOR.Food.ControlEx.ButtonEx butQuery;
        private MILELOR.Food.ControlEx.ButtonEx butSure;
        private System.Windows.Forms.CheckBox chxAllelection;
        private MILELOR.Food.ControlEx.ButtonEx butCancel;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.PanelEx panelEx5;
        private MILELOR.Food.ControlEx.TabControlEx tabGiftVoucherPay;
        private System.Windows.Forms.TabPage tabPageGift;
        private System.Windows.Forms.TabPage tabPageNoNumGift;
        private MILELOR.Food.ControlEx.PanelEx panelEx6;
        private MILELOR.Food.ControlEx.PanelEx panelEx7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private MILELOR.Food.ControlEx.PanelEx panelEx8;
        private System.Windows.Forms.DataGridView dgvNoNumGift;
        private MILELOR.Food.ControlEx.PanelEx panelEx12;
        private MILELOR.Food.ControlEx.PanelEx panelEx11;
        private MILELOR.Food.ControlEx.PanelEx panelEx10;
        private MILELOR.Food.ControlEx.PanelEx panelEx9;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.ButtonEx btnNext;
        private MILELOR.Food.ControlEx.ButtonEx btnLast;
        private MILELOR.Food.ControlEx.ButtonEx btnCancelUser;
        private MILELOR.Food.ControlEx.ButtonEx btnEnterUser;
        private System.Windows.Forms.CheckBox chkAllNoNum;
        private MILELOR.Food.ControlEx.ButtonForImage btnChangeNoNum;
        private MILELOR.Food.ControlEx.PanelEx panelEx15;
        private MILELOR.Food.ControlEx.TextBoxEx txt_Amt;
        private MILELOR.Food.ControlEx.TextBoxEx txtPic;
        private MILELOR.Food.ControlEx.TextBoxEx txtNoNumPic;
        private MILELOR.Food.ControlEx.TextBoxEx txt_NoNumAmt;
        private MILELOR.Food.ControlEx.ButtonForImage btnChange;
        private MILELOR.Food.ControlEx.ButtonEx butQueryNoNum;
        private MILELOR.Food.ControlEx.TextBoxEx txtcp_barcode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn NoNumcp_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn NoNumcp_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn NoNumcp_value;
        private System.Windows.Forms.DataGridViewTextBoxColumn NoNumend_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn card_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn cp_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn cp_value;
        private System.Windows.Forms.DataGridViewTextBoxColumn cp_barcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn end_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn low_amt;
        private MILELOR.Food.ControlEx.ButtonEx btnCloseGitFrm;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx1;
    }
}
