namespace MILELOR.Food.POS.SimpleSaleReport
{
    partial class FrmSaleSummary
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.item_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sub_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.real_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.add_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_size = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cls_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cls_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cs_cls_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cs_cls_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsDetailcs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.ButNextPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butPreviousPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.cmbFastDate = new MILELOR.Food.ControlEx.ComboBoxEx(this.components);
            this.btnPrint = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.cmbSmallClass = new MILELOR.Food.ControlEx.ComboBoxEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.cmbMainClass = new MILELOR.Food.ControlEx.ComboBoxEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.cmbStatistics = new MILELOR.Food.ControlEx.ComboBoxEx(this.components);
            this.dateOperTimeEnd = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dateOperTimestart = new System.Windows.Forms.DateTimePicker();
            this.butQuery = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).BeginInit();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butQuery)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx3
            // 
            this.panelEx3.BackColor = System.Drawing.Color.White;
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.dataGridView);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(0, 117);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(932, 589);
            this.panelEx3.TabIndex = 2;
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
            this.item_id,
            this.item_name,
            this.sub_qty,
            this.real_amt,
            this.add_amt,
            this.item_size,
            this.cls_no,
            this.cls_name,
            this.cs_cls_name,
            this.cs_cls_no,
            this.IsDetailcs,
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
            this.dataGridView.Size = new System.Drawing.Size(930, 587);
            this.dataGridView.TabIndex = 4;
            // 
            // item_id
            // 
            this.item_id.HeaderText = "";
            this.item_id.Name = "item_id";
            this.item_id.ReadOnly = true;
            this.item_id.Width = 35;
            // 
            // item_name
            // 
            this.item_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.item_name.DataPropertyName = "item_name";
            this.item_name.HeaderText = "商品名称";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            this.item_name.Width = 97;
            // 
            // sub_qty
            // 
            this.sub_qty.DataPropertyName = "sub_qty";
            this.sub_qty.HeaderText = "销售数量";
            this.sub_qty.Name = "sub_qty";
            this.sub_qty.ReadOnly = true;
            // 
            // real_amt
            // 
            this.real_amt.DataPropertyName = "real_amt";
            this.real_amt.HeaderText = "销售金额";
            this.real_amt.Name = "real_amt";
            this.real_amt.ReadOnly = true;
            // 
            // add_amt
            // 
            this.add_amt.DataPropertyName = "add_amt";
            this.add_amt.HeaderText = "加价金额";
            this.add_amt.Name = "add_amt";
            this.add_amt.ReadOnly = true;
            // 
            // item_size
            // 
            this.item_size.DataPropertyName = "item_size";
            this.item_size.HeaderText = "规格";
            this.item_size.Name = "item_size";
            this.item_size.ReadOnly = true;
            this.item_size.Visible = false;
            // 
            // cls_no
            // 
            this.cls_no.DataPropertyName = "cls_no";
            this.cls_no.HeaderText = "分类no";
            this.cls_no.Name = "cls_no";
            this.cls_no.ReadOnly = true;
            this.cls_no.Visible = false;
            // 
            // cls_name
            // 
            this.cls_name.DataPropertyName = "cls_name";
            this.cls_name.HeaderText = "大分类名称";
            this.cls_name.Name = "cls_name";
            this.cls_name.ReadOnly = true;
            // 
            // cs_cls_name
            // 
            this.cs_cls_name.DataPropertyName = "cs_cls_name";
            this.cs_cls_name.HeaderText = "小类名称";
            this.cs_cls_name.Name = "cs_cls_name";
            this.cs_cls_name.ReadOnly = true;
            // 
            // cs_cls_no
            // 
            this.cs_cls_no.DataPropertyName = "cs_cls_no";
            this.cs_cls_no.HeaderText = "小类No";
            this.cs_cls_no.Name = "cs_cls_no";
            this.cs_cls_no.ReadOnly = true;
            this.cs_cls_no.Visible = false;
            // 
            // IsDetailcs
            // 
            this.IsDetailcs.DataPropertyName = "IsDetailcs";
            this.IsDetailcs.HeaderText = "是否是主菜";
            this.IsDetailcs.Name = "IsDetailcs";
            this.IsDetailcs.ReadOnly = true;
            this.IsDetailcs.Visible = false;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // panelEx2
            // 
            this.panelEx2.BackColor = System.Drawing.Color.White;
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.labelEx3);
            this.panelEx2.Controls.Add(this.ButNextPage);
            this.panelEx2.Controls.Add(this.butPreviousPage);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx2.Location = new System.Drawing.Point(0, 706);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(932, 62);
            this.panelEx2.TabIndex = 3;
            // 
            // labelEx3
            // 
            this.labelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx3.Location = new System.Drawing.Point(692, 21);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(78, 21);
            this.labelEx3.TabIndex = 181;
            this.labelEx3.Text = "0/0";
            this.labelEx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ButNextPage
            // 
            this.ButNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButNextPage.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.ButNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.ButNextPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.DarkOrange;
            this.ButNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.ButNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.ButNextPage.ButtonText = "下一页";
            this.ButNextPage.buttonValue = null;
            this.ButNextPage.CornerRadius = 8;
            this.ButNextPage.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.ButNextPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ButNextPage.Grp = 2;
            this.ButNextPage.Location = new System.Drawing.Point(786, 6);
            this.ButNextPage.Name = "ButNextPage";
            this.ButNextPage.Size = new System.Drawing.Size(94, 50);
            this.ButNextPage.TabIndex = 180;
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
            this.butPreviousPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.DarkOrange;
            this.butPreviousPage.ButtonGotColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.butPreviousPage.ButtonLostColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.butPreviousPage.ButtonText = "上一页";
            this.butPreviousPage.buttonValue = null;
            this.butPreviousPage.CornerRadius = 8;
            this.butPreviousPage.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.butPreviousPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butPreviousPage.Grp = 2;
            this.butPreviousPage.Location = new System.Drawing.Point(584, 6);
            this.butPreviousPage.Name = "butPreviousPage";
            this.butPreviousPage.Size = new System.Drawing.Size(94, 50);
            this.butPreviousPage.TabIndex = 179;
            this.butPreviousPage.TabStop = false;
            this.butPreviousPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butPreviousPage.UseVisualStyleBackColor = false;
            this.butPreviousPage.Click += new System.EventHandler(this.butPreviousPage_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.White;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.label6);
            this.panelEx1.Controls.Add(this.cmbFastDate);
            this.panelEx1.Controls.Add(this.btnPrint);
            this.panelEx1.Controls.Add(this.label5);
            this.panelEx1.Controls.Add(this.cmbSmallClass);
            this.panelEx1.Controls.Add(this.label4);
            this.panelEx1.Controls.Add(this.cmbMainClass);
            this.panelEx1.Controls.Add(this.label3);
            this.panelEx1.Controls.Add(this.cmbStatistics);
            this.panelEx1.Controls.Add(this.dateOperTimeEnd);
            this.panelEx1.Controls.Add(this.label2);
            this.panelEx1.Controls.Add(this.label1);
            this.panelEx1.Controls.Add(this.dateOperTimestart);
            this.panelEx1.Controls.Add(this.butQuery);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(932, 117);
            this.panelEx1.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(553, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(74, 21);
            this.label6.TabIndex = 191;
            this.label6.Text = "简日期：";
            // 
            // cmbFastDate
            // 
            this.cmbFastDate.FormattingEnabled = true;
            this.cmbFastDate.Location = new System.Drawing.Point(631, 16);
            this.cmbFastDate.Name = "cmbFastDate";
            this.cmbFastDate.Size = new System.Drawing.Size(98, 29);
            this.cmbFastDate.TabIndex = 190;
            this.cmbFastDate.SelectionChangeCommitted += new System.EventHandler(this.cmbFastDate_SelectionChangeCommitted);
            // 
            // btnPrint
            // 
            this.btnPrint.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPrint.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnPrint.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnPrint.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnPrint.ButtonText = "打 印";
            this.btnPrint.buttonValue = null;
            this.btnPrint.CornerRadius = 8;
            this.btnPrint.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnPrint.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrint.Grp = 2;
            this.btnPrint.Location = new System.Drawing.Point(751, 58);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(94, 40);
            this.btnPrint.TabIndex = 189;
            this.btnPrint.TabStop = false;
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(568, 70);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 21);
            this.label5.TabIndex = 187;
            this.label5.Text = "小类：";
            // 
            // cmbSmallClass
            // 
            this.cmbSmallClass.FormattingEnabled = true;
            this.cmbSmallClass.Location = new System.Drawing.Point(631, 67);
            this.cmbSmallClass.Name = "cmbSmallClass";
            this.cmbSmallClass.Size = new System.Drawing.Size(100, 29);
            this.cmbSmallClass.TabIndex = 186;
            this.cmbSmallClass.SelectionChangeCommitted += new System.EventHandler(this.cmbSmallClass_SelectionChangeCommitted);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(307, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 21);
            this.label4.TabIndex = 185;
            this.label4.Text = "大类：";
            // 
            // cmbMainClass
            // 
            this.cmbMainClass.FormattingEnabled = true;
            this.cmbMainClass.Location = new System.Drawing.Point(367, 67);
            this.cmbMainClass.Name = "cmbMainClass";
            this.cmbMainClass.Size = new System.Drawing.Size(181, 29);
            this.cmbMainClass.TabIndex = 184;
            this.cmbMainClass.SelectionChangeCommitted += new System.EventHandler(this.cmbMainClass_SelectionChangeCommitted);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(26, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 21);
            this.label3.TabIndex = 183;
            this.label3.Text = "统计方式：";
            // 
            // cmbStatistics
            // 
            this.cmbStatistics.FormattingEnabled = true;
            this.cmbStatistics.Location = new System.Drawing.Point(118, 69);
            this.cmbStatistics.Name = "cmbStatistics";
            this.cmbStatistics.Size = new System.Drawing.Size(180, 29);
            this.cmbStatistics.TabIndex = 182;
            this.cmbStatistics.SelectionChangeCommitted += new System.EventHandler(this.cmbStatistics_SelectionChangeCommitted);
            // 
            // dateOperTimeEnd
            // 
            this.dateOperTimeEnd.CalendarFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dateOperTimeEnd.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dateOperTimeEnd.Location = new System.Drawing.Point(366, 16);
            this.dateOperTimeEnd.Name = "dateOperTimeEnd";
            this.dateOperTimeEnd.Size = new System.Drawing.Size(182, 33);
            this.dateOperTimeEnd.TabIndex = 181;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(319, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 21);
            this.label2.TabIndex = 180;
            this.label2.Text = "至";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 21);
            this.label1.TabIndex = 177;
            this.label1.Text = "销售日期：";
            // 
            // dateOperTimestart
            // 
            this.dateOperTimestart.CalendarFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dateOperTimestart.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dateOperTimestart.Location = new System.Drawing.Point(116, 16);
            this.dateOperTimestart.Name = "dateOperTimestart";
            this.dateOperTimestart.Size = new System.Drawing.Size(182, 33);
            this.dateOperTimestart.TabIndex = 176;
            // 
            // butQuery
            // 
            this.butQuery.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.butQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.butQuery.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.butQuery.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.butQuery.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.butQuery.ButtonText = "查 询";
            this.butQuery.buttonValue = null;
            this.butQuery.CornerRadius = 8;
            this.butQuery.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.butQuery.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butQuery.Grp = 2;
            this.butQuery.Location = new System.Drawing.Point(751, 9);
            this.butQuery.Name = "butQuery";
            this.butQuery.Size = new System.Drawing.Size(94, 40);
            this.butQuery.TabIndex = 175;
            this.butQuery.TabStop = false;
            this.butQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butQuery.UseVisualStyleBackColor = false;
            this.butQuery.Click += new System.EventHandler(this.butQuery_Click);
            // 
            // FrmSaleSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(229, 229, 229);
            this.ClientSize = new System.Drawing.Size(932, 768);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelEx1);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FrmSaleSummary";
            this.Text = "寄存查询";
            this.Load += new System.EventHandler(this.FrmSaleSummary_Load);
            this.panelEx3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butQuery)).EndInit();
            this.ResumeLayout(false);

        }

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.ButtonEx butQuery;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateOperTimestart;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private MILELOR.Food.ControlEx.ButtonEx ButNextPage;
        private MILELOR.Food.ControlEx.ButtonEx butPreviousPage;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.DateTimePicker dateOperTimeEnd;
        private System.Windows.Forms.Label label2;
        private MILELOR.Food.ControlEx.ComboBoxEx cmbStatistics;
        private System.Windows.Forms.Label label5;
        private MILELOR.Food.ControlEx.ComboBoxEx cmbSmallClass;
        private System.Windows.Forms.Label label4;
        private MILELOR.Food.ControlEx.ComboBoxEx cmbMainClass;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn sub_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn real_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn add_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_size;
        private System.Windows.Forms.DataGridViewTextBoxColumn cls_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn cls_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn cs_cls_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn cs_cls_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn IsDetailcs;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private MILELOR.Food.ControlEx.ButtonEx btnPrint;
        private System.Windows.Forms.Label label6;
        private MILELOR.Food.ControlEx.ComboBoxEx cmbFastDate;
    }
}
