namespace MILELOR.Food.DesignatedDishes
{
    partial class FrmHCRecord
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHCRecord));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.buttonForImage1 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.lblRefresh = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtItem = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.dataGridViewEx1 = new System.Windows.Forms.DataGridView();
            this.labelEx3 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.ButNextPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butPreviousPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.dr_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dr_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sheet_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.testeTxt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sub_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.po_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hc_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hc_oper = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cz = new System.Windows.Forms.DataGridViewImageColumn();
            this.hcNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Item_Name_back = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx1.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx1.BackColor = System.Drawing.Color.White;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.buttonForImage1);
            this.panelEx1.Controls.Add(this.lblRefresh);
            this.panelEx1.Controls.Add(this.panelEx3);
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(864, 70);
            this.panelEx1.TabIndex = 2;
            // 
            // buttonForImage1
            // 
            this.buttonForImage1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonForImage1.BackImage = global::MILELOR.Food.DesignatedDishes.Properties.Resources.keyword;
            this.buttonForImage1.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.ButtonText = "";
            this.buttonForImage1.CornerRadius = 8;
            this.buttonForImage1.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Grp = 1;
            this.buttonForImage1.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.Location = new System.Drawing.Point(671, 15);
            this.buttonForImage1.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Name = "buttonForImage1";
            this.buttonForImage1.Size = new System.Drawing.Size(48, 38);
            this.buttonForImage1.TabIndex = 170;
            this.buttonForImage1.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage1.Click += new System.EventHandler(this.buttonForImage1_Click);
            // 
            // lblRefresh
            // 
            this.lblRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRefresh.BackColor = System.Drawing.Color.Transparent;
            this.lblRefresh.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblRefresh.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblRefresh.Image = ((System.Drawing.Image)(resources.GetObject("lblRefresh.Image")));
            this.lblRefresh.Location = new System.Drawing.Point(750, 14);
            this.lblRefresh.Name = "lblRefresh";
            this.lblRefresh.Size = new System.Drawing.Size(85, 43);
            this.lblRefresh.TabIndex = 5;
            this.lblRefresh.Click += new System.EventHandler(this.labelEx1_Click);
            this.lblRefresh.MouseLeave += new System.EventHandler(this.lblRefresh_MouseLeave);
            this.lblRefresh.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblRefresh_MouseMove);
            // 
            // panelEx3
            // 
            this.panelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelEx3.BackgroundImage")));
            this.panelEx3.BorderColor = System.Drawing.Color.Transparent;
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.txtItem);
            this.panelEx3.Controls.Add(this.labelEx1);
            this.panelEx3.Location = new System.Drawing.Point(404, 14);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(264, 43);
            this.panelEx3.TabIndex = 3;
            // 
            // txtItem
            // 
            this.txtItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.txtItem.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtItem.EnterToTab = false;
            this.txtItem.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.txtItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(181)))), ((int)(((byte)(180)))));
            this.txtItem.Location = new System.Drawing.Point(14, 7);
            this.txtItem.Name = "txtItem";
            this.txtItem.Size = new System.Drawing.Size(196, 29);
            this.txtItem.TabIndex = 3;
            this.txtItem.Text = "菜品名称/菜品编号";
            this.txtItem.Enter += new System.EventHandler(this.txtItem_Enter);
            this.txtItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtItem_KeyDown);
            this.txtItem.Leave += new System.EventHandler(this.txtItem_Leave);
            // 
            // labelEx1
            // 
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(181)))), ((int)(((byte)(74)))));
            this.labelEx1.Image = ((System.Drawing.Image)(resources.GetObject("labelEx1.Image")));
            this.labelEx1.Location = new System.Drawing.Point(218, 4);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(42, 35);
            this.labelEx1.TabIndex = 1;
            this.labelEx1.Click += new System.EventHandler(this.labelEx1_Click);
            // 
            // panelEx4
            // 
            this.panelEx4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx4.AutoSize = true;
            this.panelEx4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(241)))), ((int)(((byte)(242)))));
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(241)))), ((int)(((byte)(242)))));
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx4.Controls.Add(this.dataGridViewEx1);
            this.panelEx4.Location = new System.Drawing.Point(0, 67);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(863, 564);
            this.panelEx4.TabIndex = 3;
            // 
            // dataGridViewEx1
            // 
            this.dataGridViewEx1.AllowUserToAddRows = false;
            this.dataGridViewEx1.AllowUserToDeleteRows = false;
            this.dataGridViewEx1.AllowUserToResizeColumns = false;
            this.dataGridViewEx1.AllowUserToResizeRows = false;
            this.dataGridViewEx1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewEx1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewEx1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewEx1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewEx1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(216)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewEx1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewEx1.ColumnHeadersHeight = 36;
            this.dataGridViewEx1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewEx1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dr_no,
            this.dr_name,
            this.sheet_no,
            this.item_name,
            this.testeTxt,
            this.sub_qty,
            this.po_time,
            this.hc_time,
            this.hc_oper,
            this.cz,
            this.hcNo,
            this.Item_Name_back});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewEx1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewEx1.EnableHeadersVisualStyles = false;
            this.dataGridViewEx1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dataGridViewEx1.Location = new System.Drawing.Point(15, 15);
            this.dataGridViewEx1.MultiSelect = false;
            this.dataGridViewEx1.Name = "dataGridViewEx1";
            this.dataGridViewEx1.ReadOnly = true;
            this.dataGridViewEx1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridViewEx1.RowHeadersVisible = false;
            this.dataGridViewEx1.RowTemplate.Height = 52;
            this.dataGridViewEx1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewEx1.Size = new System.Drawing.Size(833, 534);
            this.dataGridViewEx1.TabIndex = 1;
            this.dataGridViewEx1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewEx1_CellClick);
            this.dataGridViewEx1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewEx1_CellDoubleClick);
            this.dataGridViewEx1.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewEx1_CellMouseLeave);
            this.dataGridViewEx1.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewEx1_CellMouseMove);
            // 
            // labelEx3
            // 
            this.labelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Location = new System.Drawing.Point(670, 654);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(78, 21);
            this.labelEx3.TabIndex = 31;
            this.labelEx3.Text = "0/0";
            this.labelEx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ButNextPage
            // 
            this.ButNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButNextPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.ButNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.ButNextPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Style1;
            this.ButNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.ButNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.ButNextPage.ButtonText = "下一页";
            this.ButNextPage.buttonValue = null;
            this.ButNextPage.CornerRadius = 8;
            this.ButNextPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ButNextPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ButNextPage.Grp = 2;
            this.ButNextPage.Location = new System.Drawing.Point(754, 639);
            this.ButNextPage.Name = "ButNextPage";
            this.ButNextPage.Size = new System.Drawing.Size(94, 50);
            this.ButNextPage.TabIndex = 30;
            this.ButNextPage.TabStop = false;
            this.ButNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButNextPage.UseVisualStyleBackColor = false;
            this.ButNextPage.Click += new System.EventHandler(this.ButNextPage_Click);
            // 
            // butPreviousPage
            // 
            this.butPreviousPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butPreviousPage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.butPreviousPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.butPreviousPage.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Style1;
            this.butPreviousPage.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.butPreviousPage.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.butPreviousPage.ButtonText = "上一页";
            this.butPreviousPage.buttonValue = null;
            this.butPreviousPage.CornerRadius = 8;
            this.butPreviousPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.butPreviousPage.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.butPreviousPage.Grp = 2;
            this.butPreviousPage.Location = new System.Drawing.Point(570, 639);
            this.butPreviousPage.Name = "butPreviousPage";
            this.butPreviousPage.Size = new System.Drawing.Size(94, 50);
            this.butPreviousPage.TabIndex = 29;
            this.butPreviousPage.TabStop = false;
            this.butPreviousPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butPreviousPage.UseVisualStyleBackColor = false;
            this.butPreviousPage.Click += new System.EventHandler(this.butPreviousPage_Click);
            // 
            // dr_no
            // 
            this.dr_no.HeaderText = "桌号";
            this.dr_no.Name = "dr_no";
            this.dr_no.ReadOnly = true;
            this.dr_no.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dr_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dr_no.Width = 60;
            // 
            // dr_name
            // 
            this.dr_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dr_name.HeaderText = "桌台名称";
            this.dr_name.Name = "dr_name";
            this.dr_name.ReadOnly = true;
            this.dr_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dr_name.Width = 78;
            // 
            // sheet_no
            // 
            this.sheet_no.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.sheet_no.HeaderText = "单号";
            this.sheet_no.Name = "sheet_no";
            this.sheet_no.ReadOnly = true;
            this.sheet_no.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.sheet_no.Width = 65;
            // 
            // item_name
            // 
            this.item_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.item_name.HeaderText = "菜品名称";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            this.item_name.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.item_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // testeTxt
            // 
            this.testeTxt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.testeTxt.HeaderText = "口味做法";
            this.testeTxt.Name = "testeTxt";
            this.testeTxt.ReadOnly = true;
            this.testeTxt.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.testeTxt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // sub_qty
            // 
            this.sub_qty.HeaderText = "数量";
            this.sub_qty.Name = "sub_qty";
            this.sub_qty.ReadOnly = true;
            this.sub_qty.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.sub_qty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.sub_qty.Width = 55;
            // 
            // po_time
            // 
            this.po_time.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.po_time.HeaderText = "下单时间";
            this.po_time.Name = "po_time";
            this.po_time.ReadOnly = true;
            this.po_time.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // hc_time
            // 
            this.hc_time.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.hc_time.HeaderText = "划菜时间";
            this.hc_time.Name = "hc_time";
            this.hc_time.ReadOnly = true;
            this.hc_time.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // hc_oper
            // 
            this.hc_oper.HeaderText = "操作员";
            this.hc_oper.Name = "hc_oper";
            this.hc_oper.ReadOnly = true;
            this.hc_oper.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.hc_oper.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.hc_oper.Width = 70;
            // 
            // cz
            // 
            this.cz.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.cz.HeaderText = "操作";
            this.cz.Name = "cz";
            this.cz.ReadOnly = true;
            this.cz.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.cz.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // hcNo
            // 
            this.hcNo.HeaderText = "hcNo";
            this.hcNo.Name = "hcNo";
            this.hcNo.ReadOnly = true;
            this.hcNo.Visible = false;
            // 
            // Item_Name_back
            // 
            this.Item_Name_back.HeaderText = "菜品原名";
            this.Item_Name_back.Name = "Item_Name_back";
            this.Item_Name_back.ReadOnly = true;
            this.Item_Name_back.Visible = false;
            // 
            // FrmHCRecord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(863, 698);
            this.Controls.Add(this.labelEx3);
            this.Controls.Add(this.ButNextPage);
            this.Controls.Add(this.butPreviousPage);
            this.Controls.Add(this.panelEx4);
            this.Controls.Add(this.panelEx1);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FrmHCRecord";
            this.Text = "划菜记录";
            this.Load += new System.EventHandler(this.FrmHCRecord_Load);
            this.panelEx1.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            this.panelEx4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ControlEx.PanelEx panelEx1;
        private ControlEx.LabelEx lblRefresh;
        private ControlEx.PanelEx panelEx3;
        private ControlEx.LabelEx labelEx1;
        private ControlEx.PanelEx panelEx4;
        private System.Windows.Forms.DataGridView dataGridViewEx1;
        private ControlEx.LabelEx labelEx3;
        private ControlEx.ButtonEx ButNextPage;
        private ControlEx.ButtonEx butPreviousPage;
        public ControlEx.TextBoxEx txtItem;
        private ControlEx.ButtonForImage buttonForImage1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dr_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn dr_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn sheet_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn testeTxt;
        private System.Windows.Forms.DataGridViewTextBoxColumn sub_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn po_time;
        private System.Windows.Forms.DataGridViewTextBoxColumn hc_time;
        private System.Windows.Forms.DataGridViewTextBoxColumn hc_oper;
        private System.Windows.Forms.DataGridViewImageColumn cz;
        private System.Windows.Forms.DataGridViewTextBoxColumn hcNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Item_Name_back;
    }
}
