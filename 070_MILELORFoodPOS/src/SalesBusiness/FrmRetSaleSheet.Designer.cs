namespace MILELOR.Food.POS.SalesBusiness
{
    partial class FrmRetSaleSheet
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.ButNextPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butPreviousPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.buttonForImage2 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtSheet_no = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.dateOperTime = new System.Windows.Forms.DateTimePicker();
            this.lblRefresh = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx7 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx8 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sheet_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sect_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sub_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.real_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pos_memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.jh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx6 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx5 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlSaleDetail = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelTop = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.panelBottom = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.btnSalePage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.lblPayAmt = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.lblQty = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.panelEx4.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.panelEx5.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSalePage)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx2
            // 
            this.panelEx2.BackColor = System.Drawing.Color.White;
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(229, 229, 229);
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.Left;
            this.panelEx2.Controls.Add(this.labelEx3);
            this.panelEx2.Controls.Add(this.ButNextPage);
            this.panelEx2.Controls.Add(this.butPreviousPage);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx2.Location = new System.Drawing.Point(0, 599);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(845, 80);
            this.panelEx2.TabIndex = 9;
            // 
            // labelEx3
            // 
            this.labelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Location = new System.Drawing.Point(657, 34);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(78, 21);
            this.labelEx3.TabIndex = 34;
            this.labelEx3.Text = "0/0";
            this.labelEx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ButNextPage
            // 
            this.ButNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButNextPage.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.ButNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.ButNextPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.ButNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.ButNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.ButNextPage.ButtonText = "下一页";
            this.ButNextPage.buttonValue = null;
            this.ButNextPage.CornerRadius = 8;
            this.ButNextPage.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.ButNextPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ButNextPage.Grp = 2;
            this.ButNextPage.Location = new System.Drawing.Point(741, 19);
            this.ButNextPage.Name = "ButNextPage";
            this.ButNextPage.Size = new System.Drawing.Size(94, 50);
            this.ButNextPage.TabIndex = 33;
            this.ButNextPage.TabStop = false;
            this.ButNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButNextPage.UseVisualStyleBackColor = false;
            this.ButNextPage.Click += new System.EventHandler(this.ButNextPage_Click);
            // 
            // butPreviousPage
            // 
            this.butPreviousPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butPreviousPage.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.butPreviousPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.butPreviousPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.butPreviousPage.ButtonGotColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.butPreviousPage.ButtonLostColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.butPreviousPage.ButtonText = "上一页";
            this.butPreviousPage.buttonValue = null;
            this.butPreviousPage.CornerRadius = 8;
            this.butPreviousPage.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.butPreviousPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butPreviousPage.Grp = 2;
            this.butPreviousPage.Location = new System.Drawing.Point(557, 19);
            this.butPreviousPage.Name = "butPreviousPage";
            this.butPreviousPage.Size = new System.Drawing.Size(94, 50);
            this.butPreviousPage.TabIndex = 32;
            this.butPreviousPage.TabStop = false;
            this.butPreviousPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butPreviousPage.UseVisualStyleBackColor = false;
            this.butPreviousPage.Click += new System.EventHandler(this.butPreviousPage_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.White;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.buttonForImage2);
            this.panelEx1.Controls.Add(this.panelEx4);
            this.panelEx1.Controls.Add(this.label1);
            this.panelEx1.Controls.Add(this.dateOperTime);
            this.panelEx1.Controls.Add(this.lblRefresh);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(845, 70);
            this.panelEx1.TabIndex = 8;
            // 
            // buttonForImage2
            // 
            this.buttonForImage2.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.buttonForImage2.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.ButtonText = "";
            this.buttonForImage2.CornerRadius = 8;
            this.buttonForImage2.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Grp = 1;
            this.buttonForImage2.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.Location = new System.Drawing.Point(602, 17);
            this.buttonForImage2.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Name = "buttonForImage2";
            this.buttonForImage2.Size = new System.Drawing.Size(48, 38);
            this.buttonForImage2.TabIndex = 174;
            this.buttonForImage2.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage2.Click += new System.EventHandler(this.buttonForImage2_Click);
            // 
            // panelEx4
            // 
            this.panelEx4.BackgroundImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.搜索框;
            this.panelEx4.BorderColor = System.Drawing.Color.Transparent;
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx4.Controls.Add(this.txtSheet_no);
            this.panelEx4.Controls.Add(this.labelEx1);
            this.panelEx4.Location = new System.Drawing.Point(335, 15);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(264, 43);
            this.panelEx4.TabIndex = 173;
            // 
            // txtSheet_no
            // 
            this.txtSheet_no.BackColor = System.Drawing.Color.FromArgb(243, 242, 242);
            this.txtSheet_no.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSheet_no.EnterToTab = false;
            this.txtSheet_no.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.txtSheet_no.ForeColor = System.Drawing.Color.FromArgb(183, 181, 180);
            this.txtSheet_no.Location = new System.Drawing.Point(14, 9);
            this.txtSheet_no.Name = "txtSheet_no";
            this.txtSheet_no.Size = new System.Drawing.Size(196, 25);
            this.txtSheet_no.TabIndex = 3;
            this.txtSheet_no.Text = "单号";
            this.txtSheet_no.Enter += new System.EventHandler(this.txtSheet_no_Enter);
            this.txtSheet_no.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSheet_no_KeyDown);
            this.txtSheet_no.Leave += new System.EventHandler(this.txtSheet_no_Leave);
            // 
            // labelEx1
            // 
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.ForeColor = System.Drawing.Color.FromArgb(249, 181, 74);
            this.labelEx1.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.搜索;
            this.labelEx1.Location = new System.Drawing.Point(218, 4);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(42, 35);
            this.labelEx1.TabIndex = 1;
            this.labelEx1.Click += new System.EventHandler(this.labelEx1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 21);
            this.label1.TabIndex = 8;
            this.label1.Text = "单据日期：";
            // 
            // dateOperTime
            // 
            this.dateOperTime.CalendarFont = new System.Drawing.Font("微软雅黑", 16F);
            this.dateOperTime.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.dateOperTime.Location = new System.Drawing.Point(110, 18);
            this.dateOperTime.Name = "dateOperTime";
            this.dateOperTime.Size = new System.Drawing.Size(200, 36);
            this.dateOperTime.TabIndex = 7;
            // 
            // lblRefresh
            // 
            this.lblRefresh.BackColor = System.Drawing.Color.Transparent;
            this.lblRefresh.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblRefresh.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblRefresh.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.刷新;
            this.lblRefresh.Location = new System.Drawing.Point(672, 16);
            this.lblRefresh.Name = "lblRefresh";
            this.lblRefresh.Size = new System.Drawing.Size(85, 43);
            this.lblRefresh.TabIndex = 6;
            this.lblRefresh.Click += new System.EventHandler(this.lblRefresh_Click);
            this.lblRefresh.MouseLeave += new System.EventHandler(this.lblRefresh_MouseLeave);
            this.lblRefresh.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblRefresh_MouseMove);
            // 
            // panelEx3
            // 
            this.panelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx3.BackColor = System.Drawing.Color.White;
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.panelEx7);
            this.panelEx3.Controls.Add(this.panelEx6);
            this.panelEx3.Controls.Add(this.panelEx5);
            this.panelEx3.Location = new System.Drawing.Point(6, 75);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(834, 518);
            this.panelEx3.TabIndex = 10;
            // 
            // panelEx7
            // 
            this.panelEx7.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx7.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx7.Controls.Add(this.panelEx8);
            this.panelEx7.Controls.Add(this.dataGridView);
            this.panelEx7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx7.Location = new System.Drawing.Point(0, 0);
            this.panelEx7.Name = "panelEx7";
            this.panelEx7.Size = new System.Drawing.Size(545, 518);
            this.panelEx7.TabIndex = 13;
            // 
            // panelEx8
            // 
            this.panelEx8.BackColor = System.Drawing.Color.FromArgb(229, 229, 229);
            this.panelEx8.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx8.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx8.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEx8.Location = new System.Drawing.Point(540, 0);
            this.panelEx8.Name = "panelEx8";
            this.panelEx8.Size = new System.Drawing.Size(5, 518);
            this.panelEx8.TabIndex = 4;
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
            this.Column1,
            this.sheet_no,
            this.oper_id,
            this.oper_name,
            this.sect_name,
            this.sub_qty,
            this.real_amt,
            this.pos_memo,
            this.jh,
            this.Column2});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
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
            this.dataGridView.Size = new System.Drawing.Size(545, 518);
            this.dataGridView.TabIndex = 3;
            this.dataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellClick);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 20;
            // 
            // sheet_no
            // 
            this.sheet_no.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.sheet_no.DataPropertyName = "sheet_no";
            this.sheet_no.HeaderText = "单号";
            this.sheet_no.Name = "sheet_no";
            this.sheet_no.ReadOnly = true;
            this.sheet_no.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.sheet_no.Width = 65;
            // 
            // oper_id
            // 
            this.oper_id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.oper_id.DataPropertyName = "oper_id";
            this.oper_id.HeaderText = "操作人Id";
            this.oper_id.Name = "oper_id";
            this.oper_id.ReadOnly = true;
            this.oper_id.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.oper_id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.oper_id.Visible = false;
            // 
            // oper_name
            // 
            this.oper_name.DataPropertyName = "oper_name";
            this.oper_name.HeaderText = "退单人";
            this.oper_name.Name = "oper_name";
            this.oper_name.ReadOnly = true;
            // 
            // sect_name
            // 
            this.sect_name.DataPropertyName = "sect_name";
            this.sect_name.HeaderText = "市别";
            this.sect_name.Name = "sect_name";
            this.sect_name.ReadOnly = true;
            this.sect_name.Width = 75;
            // 
            // sub_qty
            // 
            this.sub_qty.DataPropertyName = "sub_qty";
            this.sub_qty.HeaderText = "数量";
            this.sub_qty.Name = "sub_qty";
            this.sub_qty.ReadOnly = true;
            this.sub_qty.Width = 60;
            // 
            // real_amt
            // 
            this.real_amt.DataPropertyName = "real_amt";
            this.real_amt.HeaderText = "金额";
            this.real_amt.Name = "real_amt";
            this.real_amt.ReadOnly = true;
            // 
            // pos_memo
            // 
            this.pos_memo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.pos_memo.DataPropertyName = "pos_memo";
            this.pos_memo.HeaderText = "退单原因";
            this.pos_memo.Name = "pos_memo";
            this.pos_memo.ReadOnly = true;
            this.pos_memo.Width = 97;
            // 
            // jh
            // 
            this.jh.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.jh.HeaderText = "机号";
            this.jh.Name = "jh";
            this.jh.ReadOnly = true;
            this.jh.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.jh.Visible = false;
            this.jh.Width = 48;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.HeaderText = "";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // panelEx6
            // 
            this.panelEx6.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx6.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx6.Location = new System.Drawing.Point(0, 0);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(484, 522);
            this.panelEx6.TabIndex = 12;
            // 
            // panelEx5
            // 
            this.panelEx5.BackColor = System.Drawing.Color.White;
            this.panelEx5.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx5.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx5.Controls.Add(this.pnlSaleDetail);
            this.panelEx5.Controls.Add(this.panelTop);
            this.panelEx5.Controls.Add(this.panelBottom);
            this.panelEx5.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEx5.Location = new System.Drawing.Point(545, 0);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(289, 518);
            this.panelEx5.TabIndex = 11;
            // 
            // pnlSaleDetail
            // 
            this.pnlSaleDetail.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlSaleDetail.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlSaleDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSaleDetail.Location = new System.Drawing.Point(0, 36);
            this.pnlSaleDetail.Name = "pnlSaleDetail";
            this.pnlSaleDetail.Size = new System.Drawing.Size(289, 437);
            this.pnlSaleDetail.TabIndex = 0;
            // 
            // panelTop
            // 
            this.panelTop.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelTop.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelTop.Controls.Add(this.label16);
            this.panelTop.Controls.Add(this.label14);
            this.panelTop.Controls.Add(this.label13);
            this.panelTop.Controls.Add(this.label2);
            this.panelTop.Controls.Add(this.label11);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(289, 36);
            this.panelTop.TabIndex = 2;
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.FromArgb(65, 73, 86);
            this.label16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label16.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(240, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(49, 36);
            this.label16.TabIndex = 12;
            this.label16.Text = "价格";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.FromArgb(65, 73, 86);
            this.label14.Dock = System.Windows.Forms.DockStyle.Left;
            this.label14.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(197, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(43, 36);
            this.label14.TabIndex = 11;
            this.label14.Text = "数量";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.FromArgb(65, 73, 86);
            this.label13.Dock = System.Windows.Forms.DockStyle.Left;
            this.label13.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(81, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(116, 36);
            this.label13.TabIndex = 10;
            this.label13.Text = "菜品";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(65, 73, 86);
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(38, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 36);
            this.label2.TabIndex = 13;
            this.label2.Text = "状态";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.FromArgb(65, 73, 86);
            this.label11.Dock = System.Windows.Forms.DockStyle.Left;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(0, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(38, 36);
            this.label11.TabIndex = 9;
            this.label11.Text = "序";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelBottom
            // 
            this.panelBottom.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelBottom.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelBottom.Controls.Add(this.btnSalePage);
            this.panelBottom.Controls.Add(this.lblPayAmt);
            this.panelBottom.Controls.Add(this.lblQty);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 473);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(289, 45);
            this.panelBottom.TabIndex = 1;
            // 
            // btnSalePage
            // 
            this.btnSalePage.BorderColor = System.Drawing.Color.FromArgb(220, 218, 218);
            this.btnSalePage.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.btnSalePage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Gray;
            this.btnSalePage.ButtonGotColor = System.Drawing.Color.FromArgb(222, 225, 231);
            this.btnSalePage.ButtonLostColor = System.Drawing.Color.FromArgb(233, 233, 233);
            this.btnSalePage.ButtonText = "1/1翻页";
            this.btnSalePage.buttonValue = null;
            this.btnSalePage.CornerRadius = 8;
            this.btnSalePage.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSalePage.ForeColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnSalePage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSalePage.Grp = 2;
            this.btnSalePage.Location = new System.Drawing.Point(192, 1);
            this.btnSalePage.Name = "btnSalePage";
            this.btnSalePage.Size = new System.Drawing.Size(94, 40);
            this.btnSalePage.TabIndex = 14;
            this.btnSalePage.TabStop = false;
            this.btnSalePage.Text = "赠送";
            this.btnSalePage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSalePage.UseVisualStyleBackColor = false;
            this.btnSalePage.Click += new System.EventHandler(this.btnSalePage_Click);
            // 
            // lblPayAmt
            // 
            this.lblPayAmt.BackColor = System.Drawing.Color.Transparent;
            this.lblPayAmt.BorderColor = System.Drawing.Color.FromArgb(151, 151, 151);
            this.lblPayAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblPayAmt.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayAmt.ForeColor = System.Drawing.Color.FromArgb(249, 14, 47);
            this.lblPayAmt.Location = new System.Drawing.Point(53, 3);
            this.lblPayAmt.Name = "lblPayAmt";
            this.lblPayAmt.Size = new System.Drawing.Size(136, 39);
            this.lblPayAmt.TabIndex = 12;
            this.lblPayAmt.Text = "0.00";
            this.lblPayAmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblQty
            // 
            this.lblQty.BackColor = System.Drawing.Color.Transparent;
            this.lblQty.BorderColor = System.Drawing.Color.FromArgb(151, 151, 151);
            this.lblQty.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblQty.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblQty.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblQty.Location = new System.Drawing.Point(3, 2);
            this.lblQty.Name = "lblQty";
            this.lblQty.Size = new System.Drawing.Size(44, 40);
            this.lblQty.TabIndex = 13;
            this.lblQty.Text = "0";
            this.lblQty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmRetSaleSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(229, 229, 229);
            this.ClientSize = new System.Drawing.Size(845, 679);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.panelEx3);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FrmRetSaleSheet";
            this.Text = "敏感操作";
            this.Load += new System.EventHandler(this.FrmRetSaleSheet_Load);
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            this.panelEx3.ResumeLayout(false);
            this.panelEx7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.panelEx5.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSalePage)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.TextBoxEx txtSheet_no;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private MILELOR.Food.ControlEx.ButtonEx ButNextPage;
        private MILELOR.Food.ControlEx.ButtonEx butPreviousPage;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateOperTime;
        private MILELOR.Food.ControlEx.LabelEx lblRefresh;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private System.Windows.Forms.DataGridView dataGridView;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.PanelEx panelEx5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn sheet_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn sect_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn sub_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn real_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn pos_memo;
        private System.Windows.Forms.DataGridViewTextBoxColumn jh;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private MILELOR.Food.ControlEx.PanelEx pnlSaleDetail;
        private MILELOR.Food.ControlEx.PanelEx panelBottom;
        private MILELOR.Food.ControlEx.PanelEx panelTop;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label11;
        private MILELOR.Food.ControlEx.LabelEx lblPayAmt;
        private MILELOR.Food.ControlEx.LabelEx lblQty;
        private MILELOR.Food.ControlEx.PanelEx panelEx6;
        private MILELOR.Food.ControlEx.ButtonEx btnSalePage;
        private MILELOR.Food.ControlEx.PanelEx panelEx7;
        private MILELOR.Food.ControlEx.PanelEx panelEx8;
    }
}
