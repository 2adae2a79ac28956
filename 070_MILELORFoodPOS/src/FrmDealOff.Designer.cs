namespace MILELOR.Food.POS
{
    partial class FrmDealOff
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDealOff));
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
            this.btnDeal = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.rtxtDealDetail = new System.Windows.Forms.RichTextBox();
            this.pnlPayInfo = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.dgvDealCls = new MILELOR.Food.ControlEx.DataGridViewEx();
            this.colClsName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colclsQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colclsAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.cbxCls = new MILELOR.Food.ControlEx.CheckBoxEx(this.components);
            this.cbxBigCls = new MILELOR.Food.ControlEx.CheckBoxEx(this.components);
            this.panelFrameTitleEx2 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelFrameTitleEx1 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.chkNewSelAll = new System.Windows.Forms.CheckBox();
            this.dgvDealItem = new MILELOR.Food.ControlEx.DataGridViewEx();
            this.ColSeleded = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colItemQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colItemAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.chkshowunit = new MILELOR.Food.ControlEx.CheckBoxEx(this.components);
            this.cbxItem = new MILELOR.Food.ControlEx.CheckBoxEx(this.components);
            this.panelFrameTitleEx4 = new MILELOR.Food.ControlEx.PanelFrameTitleEx(this.components);
            this.btnExit = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.chkPrint = new MILELOR.Food.ControlEx.CheckBoxEx(this.components);
            this.chkPrintVip = new MILELOR.Food.ControlEx.CheckBoxEx(this.components);
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeal)).BeginInit();
            this.pnlPayInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDealCls)).BeginInit();
            this.panelEx3.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDealItem)).BeginInit();
            this.panelEx4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnExit)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(865, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(829, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(50, 25);
            this.lblTitle.Text = "交班";
            // 
            // btnDeal
            // 
            this.btnDeal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnDeal.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnDeal.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.RoundButton;
            this.btnDeal.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnDeal.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnDeal.ButtonText = "交班并退出软件[F10]";
            this.btnDeal.buttonValue = null;
            this.btnDeal.CornerRadius = 8;
            this.btnDeal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnDeal.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDeal.Grp = 2;
            this.btnDeal.Location = new System.Drawing.Point(478, 575);
            this.btnDeal.Name = "btnDeal";
            this.btnDeal.Size = new System.Drawing.Size(209, 50);
            this.btnDeal.TabIndex = 1;
            this.btnDeal.TabStop = false;
            this.btnDeal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDeal.UseVisualStyleBackColor = false;
            this.btnDeal.Click += new System.EventHandler(this.btnDeal_Click);
            // 
            // rtxtDealDetail
            // 
            this.rtxtDealDetail.BackColor = System.Drawing.Color.White;
            this.rtxtDealDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtxtDealDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtxtDealDetail.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rtxtDealDetail.Location = new System.Drawing.Point(0, 45);
            this.rtxtDealDetail.Name = "rtxtDealDetail";
            this.rtxtDealDetail.ReadOnly = true;
            this.rtxtDealDetail.Size = new System.Drawing.Size(269, 459);
            this.rtxtDealDetail.TabIndex = 2;
            this.rtxtDealDetail.Text = "";
            // 
            // pnlPayInfo
            // 
            this.pnlPayInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlPayInfo.BackColor = System.Drawing.Color.White;
            this.pnlPayInfo.BorderColor = System.Drawing.Color.Gray;
            this.pnlPayInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPayInfo.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlPayInfo.Controls.Add(this.dgvDealCls);
            this.pnlPayInfo.Controls.Add(this.panelEx3);
            this.pnlPayInfo.Controls.Add(this.panelFrameTitleEx2);
            this.pnlPayInfo.Location = new System.Drawing.Point(283, 59);
            this.pnlPayInfo.Name = "pnlPayInfo";
            this.pnlPayInfo.Size = new System.Drawing.Size(271, 506);
            this.pnlPayInfo.TabIndex = 6;
            // 
            // dgvDealCls
            // 
            this.dgvDealCls.AddToolMenuStript = false;
            this.dgvDealCls.AllowUserToAddRows = false;
            this.dgvDealCls.AllowUserToDeleteRows = false;
            this.dgvDealCls.AllowUserToResizeColumns = false;
            this.dgvDealCls.AllowUserToResizeRows = false;
            this.dgvDealCls.BackgroundColor = System.Drawing.Color.White;
            this.dgvDealCls.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDealCls.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvDealCls.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(58)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDealCls.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDealCls.ColumnHeadersHeight = 36;
            this.dgvDealCls.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colClsName,
            this.colclsQty,
            this.colclsAmt});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(225)))), ((int)(((byte)(210)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDealCls.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDealCls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDealCls.DoubleRowBackColor = System.Drawing.Color.White;
            this.dgvDealCls.EnableHeadersVisualStyles = false;
            this.dgvDealCls.EnterNextRowColumn = null;
            this.dgvDealCls.JumpColumns = null;
            this.dgvDealCls.Location = new System.Drawing.Point(0, 87);
            this.dgvDealCls.MergeRowNames = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvDealCls.MergeRowNames")));
            this.dgvDealCls.MultiSelect = false;
            this.dgvDealCls.Name = "dgvDealCls";
            this.dgvDealCls.ReadOnly = true;
            this.dgvDealCls.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDealCls.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDealCls.RowHeadersVisible = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvDealCls.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvDealCls.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvDealCls.RowTemplate.Height = 40;
            this.dgvDealCls.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDealCls.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDealCls.ShowButtonColumns = null;
            this.dgvDealCls.SingleRowBackColor = System.Drawing.Color.White;
            this.dgvDealCls.Size = new System.Drawing.Size(269, 417);
            this.dgvDealCls.SummaryColumns = null;
            this.dgvDealCls.SummaryHeaderBackColor = System.Drawing.SystemColors.Control;
            this.dgvDealCls.SummaryHeaderBold = false;
            this.dgvDealCls.SummaryHeaderForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvDealCls.SummaryHeaderText = null;
            this.dgvDealCls.SummaryRowBackColor = System.Drawing.SystemColors.Control;
            this.dgvDealCls.SummaryRowForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvDealCls.SummaryRowVisible = false;
            this.dgvDealCls.TabIndex = 5;
            // 
            // colClsName
            // 
            this.colClsName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colClsName.HeaderText = "统计项";
            this.colClsName.Name = "colClsName";
            this.colClsName.ReadOnly = true;
            // 
            // colclsQty
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colclsQty.DefaultCellStyle = dataGridViewCellStyle5;
            this.colclsQty.HeaderText = "数量";
            this.colclsQty.Name = "colclsQty";
            this.colclsQty.ReadOnly = true;
            this.colclsQty.Width = 60;
            // 
            // colclsAmt
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colclsAmt.DefaultCellStyle = dataGridViewCellStyle6;
            this.colclsAmt.HeaderText = "金额";
            this.colclsAmt.Name = "colclsAmt";
            this.colclsAmt.ReadOnly = true;
            this.colclsAmt.Width = 80;
            // 
            // panelEx3
            // 
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.cbxCls);
            this.panelEx3.Controls.Add(this.cbxBigCls);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx3.Location = new System.Drawing.Point(0, 45);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(269, 42);
            this.panelEx3.TabIndex = 6;
            // 
            // cbxCls
            // 
            this.cbxCls.AutoSize = true;
            this.cbxCls.BackColor = System.Drawing.Color.Transparent;
            this.cbxCls.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbxCls.Location = new System.Drawing.Point(140, 10);
            this.cbxCls.Name = "cbxCls";
            this.cbxCls.Size = new System.Drawing.Size(126, 24);
            this.cbxCls.TabIndex = 55;
            this.cbxCls.Text = "按出品小类打印";
            this.cbxCls.UseVisualStyleBackColor = false;
            this.cbxCls.Click += new System.EventHandler(this.cbxCls_Click);
            // 
            // cbxBigCls
            // 
            this.cbxBigCls.AutoSize = true;
            this.cbxBigCls.BackColor = System.Drawing.Color.Transparent;
            this.cbxBigCls.Checked = true;
            this.cbxBigCls.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxBigCls.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbxBigCls.Location = new System.Drawing.Point(9, 10);
            this.cbxBigCls.Name = "cbxBigCls";
            this.cbxBigCls.Size = new System.Drawing.Size(126, 24);
            this.cbxBigCls.TabIndex = 54;
            this.cbxBigCls.Text = "按出品大类打印";
            this.cbxBigCls.UseVisualStyleBackColor = false;
            this.cbxBigCls.Click += new System.EventHandler(this.cbxBigCls_Click);
            // 
            // panelFrameTitleEx2
            // 
            this.panelFrameTitleEx2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            this.panelFrameTitleEx2.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            this.panelFrameTitleEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTitleEx2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx2.ForeColor = System.Drawing.Color.White;
            this.panelFrameTitleEx2.Location = new System.Drawing.Point(0, 0);
            this.panelFrameTitleEx2.Name = "panelFrameTitleEx2";
            this.panelFrameTitleEx2.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx2.Size = new System.Drawing.Size(269, 45);
            this.panelFrameTitleEx2.TabIndex = 2;
            this.panelFrameTitleEx2.Text = "类别出品统计表";
            this.panelFrameTitleEx2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelEx1
            // 
            this.panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelEx1.BackColor = System.Drawing.Color.White;
            this.panelEx1.BorderColor = System.Drawing.Color.Gray;
            this.panelEx1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Controls.Add(this.rtxtDealDetail);
            this.panelEx1.Controls.Add(this.panelFrameTitleEx1);
            this.panelEx1.Location = new System.Drawing.Point(6, 59);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(271, 506);
            this.panelEx1.TabIndex = 6;
            // 
            // panelFrameTitleEx1
            // 
            this.panelFrameTitleEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            this.panelFrameTitleEx1.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            this.panelFrameTitleEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTitleEx1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx1.ForeColor = System.Drawing.Color.White;
            this.panelFrameTitleEx1.Location = new System.Drawing.Point(0, 0);
            this.panelFrameTitleEx1.Name = "panelFrameTitleEx1";
            this.panelFrameTitleEx1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx1.Size = new System.Drawing.Size(269, 45);
            this.panelFrameTitleEx1.TabIndex = 2;
            this.panelFrameTitleEx1.Text = "交班统计信息";
            this.panelFrameTitleEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelEx2
            // 
            this.panelEx2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelEx2.BackColor = System.Drawing.Color.White;
            this.panelEx2.BorderColor = System.Drawing.Color.Gray;
            this.panelEx2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Controls.Add(this.labelEx1);
            this.panelEx2.Controls.Add(this.chkNewSelAll);
            this.panelEx2.Controls.Add(this.dgvDealItem);
            this.panelEx2.Controls.Add(this.panelEx4);
            this.panelEx2.Controls.Add(this.panelFrameTitleEx4);
            this.panelEx2.Location = new System.Drawing.Point(560, 58);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(300, 506);
            this.panelEx2.TabIndex = 7;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(58)))), ((int)(((byte)(86)))));
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx1.ForeColor = System.Drawing.Color.White;
            this.labelEx1.Location = new System.Drawing.Point(44, 96);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(42, 21);
            this.labelEx1.TabIndex = 54;
            this.labelEx1.Text = "选打";
            // 
            // chkNewSelAll
            // 
            this.chkNewSelAll.AutoSize = true;
            this.chkNewSelAll.BackColor = System.Drawing.Color.Transparent;
            this.chkNewSelAll.Location = new System.Drawing.Point(25, 100);
            this.chkNewSelAll.Name = "chkNewSelAll";
            this.chkNewSelAll.Size = new System.Drawing.Size(15, 14);
            this.chkNewSelAll.TabIndex = 24;
            this.chkNewSelAll.UseVisualStyleBackColor = false;
            this.chkNewSelAll.CheckedChanged += new System.EventHandler(this.chkNewSelAll_CheckedChanged);
            // 
            // dgvDealItem
            // 
            this.dgvDealItem.AddToolMenuStript = false;
            this.dgvDealItem.AllowUserToAddRows = false;
            this.dgvDealItem.AllowUserToDeleteRows = false;
            this.dgvDealItem.AllowUserToResizeColumns = false;
            this.dgvDealItem.AllowUserToResizeRows = false;
            this.dgvDealItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvDealItem.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDealItem.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvDealItem.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(58)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle7.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDealItem.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvDealItem.ColumnHeadersHeight = 36;
            this.dgvDealItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColSeleded,
            this.colItemName,
            this.colItemQty,
            this.colItemAmt,
            this.itemNo});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(225)))), ((int)(((byte)(210)))));
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDealItem.DefaultCellStyle = dataGridViewCellStyle8;
            this.dgvDealItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDealItem.DoubleRowBackColor = System.Drawing.Color.White;
            this.dgvDealItem.EnableHeadersVisualStyles = false;
            this.dgvDealItem.EnterNextRowColumn = null;
            this.dgvDealItem.JumpColumns = null;
            this.dgvDealItem.Location = new System.Drawing.Point(0, 87);
            this.dgvDealItem.MergeRowNames = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvDealItem.MergeRowNames")));
            this.dgvDealItem.MultiSelect = false;
            this.dgvDealItem.Name = "dgvDealItem";
            this.dgvDealItem.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle9.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDealItem.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvDealItem.RowHeadersVisible = false;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvDealItem.RowsDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvDealItem.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvDealItem.RowTemplate.Height = 40;
            this.dgvDealItem.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDealItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDealItem.ShowButtonColumns = null;
            this.dgvDealItem.SingleRowBackColor = System.Drawing.Color.White;
            this.dgvDealItem.Size = new System.Drawing.Size(298, 417);
            this.dgvDealItem.SummaryColumns = null;
            this.dgvDealItem.SummaryHeaderBackColor = System.Drawing.SystemColors.Control;
            this.dgvDealItem.SummaryHeaderBold = false;
            this.dgvDealItem.SummaryHeaderForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvDealItem.SummaryHeaderText = null;
            this.dgvDealItem.SummaryRowBackColor = System.Drawing.SystemColors.Control;
            this.dgvDealItem.SummaryRowForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvDealItem.SummaryRowVisible = false;
            this.dgvDealItem.TabIndex = 5;
            this.dgvDealItem.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDealItem_CellClick);
            // 
            // ColSeleded
            // 
            this.ColSeleded.HeaderText = "";
            this.ColSeleded.Name = "ColSeleded";
            this.ColSeleded.Width = 85;
            // 
            // colItemName
            // 
            this.colItemName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colItemName.HeaderText = "统计项";
            this.colItemName.Name = "colItemName";
            // 
            // colItemQty
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colItemQty.DefaultCellStyle = dataGridViewCellStyle11;
            this.colItemQty.HeaderText = "数量";
            this.colItemQty.Name = "colItemQty";
            this.colItemQty.Width = 60;
            // 
            // colItemAmt
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colItemAmt.DefaultCellStyle = dataGridViewCellStyle12;
            this.colItemAmt.HeaderText = "金额";
            this.colItemAmt.Name = "colItemAmt";
            this.colItemAmt.Width = 60;
            // 
            // itemNo
            // 
            this.itemNo.DataPropertyName = "itemNo";
            this.itemNo.HeaderText = "商品编号";
            this.itemNo.Name = "itemNo";
            this.itemNo.Visible = false;
            // 
            // panelEx4
            // 
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx4.Controls.Add(this.chkshowunit);
            this.panelEx4.Controls.Add(this.cbxItem);
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx4.Location = new System.Drawing.Point(0, 45);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(298, 42);
            this.panelEx4.TabIndex = 7;
            // 
            // chkshowunit
            // 
            this.chkshowunit.AutoSize = true;
            this.chkshowunit.BackColor = System.Drawing.Color.Transparent;
            this.chkshowunit.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkshowunit.Location = new System.Drawing.Point(142, 10);
            this.chkshowunit.Name = "chkshowunit";
            this.chkshowunit.Size = new System.Drawing.Size(112, 24);
            this.chkshowunit.TabIndex = 54;
            this.chkshowunit.Text = "是否单位显示";
            this.chkshowunit.UseVisualStyleBackColor = false;
            this.chkshowunit.Click += new System.EventHandler(this.chkshowunit_Click);
            // 
            // cbxItem
            // 
            this.cbxItem.AutoSize = true;
            this.cbxItem.BackColor = System.Drawing.Color.Transparent;
            this.cbxItem.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbxItem.Location = new System.Drawing.Point(9, 10);
            this.cbxItem.Name = "cbxItem";
            this.cbxItem.Size = new System.Drawing.Size(126, 24);
            this.cbxItem.TabIndex = 53;
            this.cbxItem.Text = "按出品明细打印";
            this.cbxItem.UseVisualStyleBackColor = false;
            this.cbxItem.Click += new System.EventHandler(this.cbxItem_Click);
            // 
            // panelFrameTitleEx4
            // 
            this.panelFrameTitleEx4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            this.panelFrameTitleEx4.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(73)))), ((int)(((byte)(86)))));
            this.panelFrameTitleEx4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTitleEx4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelFrameTitleEx4.ForeColor = System.Drawing.Color.White;
            this.panelFrameTitleEx4.Location = new System.Drawing.Point(0, 0);
            this.panelFrameTitleEx4.Name = "panelFrameTitleEx4";
            this.panelFrameTitleEx4.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx4.Size = new System.Drawing.Size(298, 45);
            this.panelFrameTitleEx4.TabIndex = 2;
            this.panelFrameTitleEx4.Text = "品项出品统计表";
            this.panelFrameTitleEx4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnExit
            // 
            this.btnExit.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnExit.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnExit.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnExit.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnExit.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnExit.ButtonText = "取消[Esc]";
            this.btnExit.buttonValue = null;
            this.btnExit.CornerRadius = 8;
            this.btnExit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnExit.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F);
            this.btnExit.Grp = 2;
            this.btnExit.Location = new System.Drawing.Point(715, 575);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(114, 50);
            this.btnExit.TabIndex = 8;
            this.btnExit.TabStop = false;
            this.btnExit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // chkPrint
            // 
            this.chkPrint.AutoSize = true;
            this.chkPrint.BackColor = System.Drawing.Color.Transparent;
            this.chkPrint.Checked = true;
            this.chkPrint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrint.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkPrint.Location = new System.Drawing.Point(42, 575);
            this.chkPrint.Name = "chkPrint";
            this.chkPrint.Size = new System.Drawing.Size(112, 24);
            this.chkPrint.TabIndex = 52;
            this.chkPrint.Text = "打印交班小票";
            this.chkPrint.UseVisualStyleBackColor = false;
            this.chkPrint.Click += new System.EventHandler(this.chkPrint_Click);
            // 
            // chkPrintVip
            // 
            this.chkPrintVip.AutoSize = true;
            this.chkPrintVip.BackColor = System.Drawing.Color.Transparent;
            this.chkPrintVip.Checked = true;
            this.chkPrintVip.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrintVip.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkPrintVip.Location = new System.Drawing.Point(42, 601);
            this.chkPrintVip.Name = "chkPrintVip";
            this.chkPrintVip.Size = new System.Drawing.Size(112, 24);
            this.chkPrintVip.TabIndex = 52;
            this.chkPrintVip.Text = "打印会员充值";
            this.chkPrintVip.UseVisualStyleBackColor = false;
            this.chkPrintVip.Click += new System.EventHandler(this.chkPrintVip_Click);
            // 
            // FrmDealOff
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(869, 634);
            this.Controls.Add(this.chkPrintVip);
            this.Controls.Add(this.chkPrint);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.btnDeal);
            this.Controls.Add(this.pnlPayInfo);
            this.Name = "FrmDealOff";
            this.Tag = "D5";
            this.Text = "交班";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDealOff_FormClosing);
            this.Load += new System.EventHandler(this.FrmDealOff_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDealOff_KeyDown);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlPayInfo, 0);
            this.Controls.SetChildIndex(this.btnDeal, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.Controls.SetChildIndex(this.panelEx2, 0);
            this.Controls.SetChildIndex(this.btnExit, 0);
            this.Controls.SetChildIndex(this.chkPrint, 0);
            this.Controls.SetChildIndex(this.chkPrintVip, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeal)).EndInit();
            this.pnlPayInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDealCls)).EndInit();
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDealItem)).EndInit();
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnExit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        private ControlEx.ButtonEx btnDeal;
        private System.Windows.Forms.RichTextBox rtxtDealDetail;
        private ControlEx.PanelEx pnlPayInfo;
        private ControlEx.DataGridViewEx dgvDealCls;
        private ControlEx.PanelFrameTitleEx panelFrameTitleEx2;
        private ControlEx.PanelEx panelEx1;
        private ControlEx.PanelFrameTitleEx panelFrameTitleEx1;
        private global::MILELOR.Food.ControlEx.PanelEx panelEx2;
        private global::MILELOR.Food.ControlEx.DataGridViewEx dgvDealItem;
        private global::MILELOR.Food.ControlEx.PanelFrameTitleEx panelFrameTitleEx4;
        private ControlEx.ButtonEx btnExit;
        private ControlEx.CheckBoxEx chkPrint;
        private ControlEx.CheckBoxEx chkPrintVip;
        private global::MILELOR.Food.ControlEx.PanelEx panelEx3;
        private global::MILELOR.Food.ControlEx.PanelEx panelEx4;
        private global::MILELOR.Food.ControlEx.CheckBoxEx cbxItem;
        private global::MILELOR.Food.ControlEx.CheckBoxEx cbxCls;
        private global::MILELOR.Food.ControlEx.CheckBoxEx cbxBigCls;
        private System.Windows.Forms.DataGridViewTextBoxColumn colClsName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colclsQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colclsAmt;
        private global::MILELOR.Food.ControlEx.LabelEx labelEx1;
        private System.Windows.Forms.CheckBox chkNewSelAll;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSeleded;
        private System.Windows.Forms.DataGridViewTextBoxColumn colItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colItemQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colItemAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemNo;
        private ControlEx.CheckBoxEx chkshowunit;

    }
}
