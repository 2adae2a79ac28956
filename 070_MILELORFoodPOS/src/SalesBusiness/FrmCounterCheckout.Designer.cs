namespace MILELOR.Food.POS.SalesBusiness
{
    partial class FrmCounterCheckout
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelEx3 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.dataGridViewEx = new System.Windows.Forms.DataGridView();
            this.sheet_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dr_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settle_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.panPrint = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panPrints = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx)).BeginInit();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.panelEx4.SuspendLayout();
            this.panPrint.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx3
            // 
            this.panelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx3.BackColor = System.Drawing.Color.White;
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx3.Controls.Add(this.dataGridViewEx);
            this.panelEx3.Location = new System.Drawing.Point(6, 86);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(540, 507);
            this.panelEx3.TabIndex = 6;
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
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(252, 228, 216);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewEx.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewEx.ColumnHeadersHeight = 36;
            this.dataGridViewEx.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewEx.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sheet_no,
            this.dr_name,
            this.pay_amt,
            this.oper_id,
            this.settle_time});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewEx.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewEx.EnableHeadersVisualStyles = false;
            this.dataGridViewEx.GridColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.dataGridViewEx.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewEx.MultiSelect = false;
            this.dataGridViewEx.Name = "dataGridViewEx";
            this.dataGridViewEx.ReadOnly = true;
            this.dataGridViewEx.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridViewEx.RowHeadersVisible = false;
            this.dataGridViewEx.RowTemplate.Height = 52;
            this.dataGridViewEx.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewEx.Size = new System.Drawing.Size(540, 507);
            this.dataGridViewEx.TabIndex = 3;
            this.dataGridViewEx.SelectionChanged += new System.EventHandler(this.dataGridViewEx_SelectionChanged);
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
            // dr_name
            // 
            this.dr_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dr_name.HeaderText = "桌台名称";
            this.dr_name.Name = "dr_name";
            this.dr_name.ReadOnly = true;
            this.dr_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dr_name.Width = 78;
            // 
            // pay_amt
            // 
            this.pay_amt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.pay_amt.HeaderText = "金额";
            this.pay_amt.Name = "pay_amt";
            this.pay_amt.ReadOnly = true;
            this.pay_amt.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.pay_amt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // oper_id
            // 
            this.oper_id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.oper_id.HeaderText = "操作人";
            this.oper_id.Name = "oper_id";
            this.oper_id.ReadOnly = true;
            this.oper_id.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.oper_id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // settle_time
            // 
            this.settle_time.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.settle_time.HeaderText = "反结账时间";
            this.settle_time.Name = "settle_time";
            this.settle_time.ReadOnly = true;
            this.settle_time.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.settle_time.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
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
            this.panelEx2.TabIndex = 5;
            // 
            // labelEx3
            // 
            this.labelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Location = new System.Drawing.Point(657, 30);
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
            this.ButNextPage.Location = new System.Drawing.Point(741, 15);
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
            this.butPreviousPage.Location = new System.Drawing.Point(557, 15);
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
            this.panelEx1.Size = new System.Drawing.Size(845, 80);
            this.panelEx1.TabIndex = 4;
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
            this.buttonForImage2.Location = new System.Drawing.Point(616, 19);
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
            this.panelEx4.Location = new System.Drawing.Point(349, 17);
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
            this.txtSheet_no.Text = "反结账单号";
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
            this.label1.Location = new System.Drawing.Point(12, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 21);
            this.label1.TabIndex = 8;
            this.label1.Text = "反结账日期：";
            // 
            // dateOperTime
            // 
            this.dateOperTime.CalendarFont = new System.Drawing.Font("微软雅黑", 16F);
            this.dateOperTime.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.dateOperTime.Location = new System.Drawing.Point(124, 20);
            this.dateOperTime.Name = "dateOperTime";
            this.dateOperTime.Size = new System.Drawing.Size(200, 36);
            this.dateOperTime.TabIndex = 7;
            this.dateOperTime.ValueChanged += new System.EventHandler(this.dateOperTime_ValueChanged);
            // 
            // lblRefresh
            // 
            this.lblRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRefresh.BackColor = System.Drawing.Color.Transparent;
            this.lblRefresh.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblRefresh.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblRefresh.Image = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.刷新;
            this.lblRefresh.Location = new System.Drawing.Point(737, 19);
            this.lblRefresh.Name = "lblRefresh";
            this.lblRefresh.Size = new System.Drawing.Size(85, 43);
            this.lblRefresh.TabIndex = 6;
            this.lblRefresh.Click += new System.EventHandler(this.lblRefresh_Click);
            this.lblRefresh.MouseLeave += new System.EventHandler(this.lblRefresh_MouseLeave);
            this.lblRefresh.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblRefresh_MouseMove);
            // 
            // panPrint
            // 
            this.panPrint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panPrint.AutoScroll = true;
            this.panPrint.BackColor = System.Drawing.Color.White;
            this.panPrint.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panPrint.BorderType = System.Windows.Forms.DockStyle.None;
            this.panPrint.Controls.Add(this.panPrints);
            this.panPrint.Location = new System.Drawing.Point(554, 86);
            this.panPrint.Name = "panPrint";
            this.panPrint.Size = new System.Drawing.Size(285, 507);
            this.panPrint.TabIndex = 7;
            // 
            // panPrints
            // 
            this.panPrints.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panPrints.BackColor = System.Drawing.Color.White;
            this.panPrints.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panPrints.BorderType = System.Windows.Forms.DockStyle.None;
            this.panPrints.Location = new System.Drawing.Point(7, 0);
            this.panPrints.Name = "panPrints";
            this.panPrints.Size = new System.Drawing.Size(270, 504);
            this.panPrints.TabIndex = 0;
            this.panPrints.Paint += new System.Windows.Forms.PaintEventHandler(this.panPrints_Paint);
            // 
            // FrmCounterCheckout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(229, 229, 229);
            this.ClientSize = new System.Drawing.Size(845, 679);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.panPrint);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FrmCounterCheckout";
            this.Text = "反结账单";
            this.Load += new System.EventHandler(this.FrmCounterCheckout_Load);
            this.panelEx3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx)).EndInit();
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            this.panPrint.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dataGridViewEx;
        private MILELOR.Food.ControlEx.PanelEx panPrints;
        private MILELOR.Food.ControlEx.PanelEx panelEx3;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage2;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.TextBoxEx txtSheet_no;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.LabelEx labelEx3;
        private MILELOR.Food.ControlEx.ButtonEx ButNextPage;
        private MILELOR.Food.ControlEx.ButtonEx butPreviousPage;
        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateOperTime;
        private MILELOR.Food.ControlEx.LabelEx lblRefresh;
        private MILELOR.Food.ControlEx.PanelEx panPrint;
        private System.Windows.Forms.DataGridViewTextBoxColumn sheet_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn dr_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn settle_time;
    }
}
