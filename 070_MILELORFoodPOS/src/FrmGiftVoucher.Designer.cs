namespace MILELOR.Food.POS
{
    partial class FrmGiftVoucher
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
            this.dataGridViewEx = new System.Windows.Forms.DataGridView();
            this.select_all = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.card_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cp_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cp_value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.start_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.end_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chxAllelection = new System.Windows.Forms.CheckBox();
            this.lblVip_no = new System.Windows.Forms.Label();
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtInput = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.butIssue = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.labelEx9 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.ButNextPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.butPreviousPage = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnRefresh = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx)).BeginInit();
            this.panelEx4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butIssue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(849, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(813, 0);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "礼券发行";
            // 
            // dataGridViewEx
            // 
            this.dataGridViewEx.AllowUserToAddRows = false;
            this.dataGridViewEx.AllowUserToDeleteRows = false;
            this.dataGridViewEx.AllowUserToResizeColumns = false;
            this.dataGridViewEx.AllowUserToResizeRows = false;
            this.dataGridViewEx.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.select_all,
            this.sort,
            this.card_id,
            this.cp_type,
            this.cp_value,
            this.start_date,
            this.end_date});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewEx.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewEx.EnableHeadersVisualStyles = false;
            this.dataGridViewEx.GridColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.dataGridViewEx.Location = new System.Drawing.Point(5, 131);
            this.dataGridViewEx.MultiSelect = false;
            this.dataGridViewEx.Name = "dataGridViewEx";
            this.dataGridViewEx.ReadOnly = true;
            this.dataGridViewEx.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridViewEx.RowHeadersVisible = false;
            this.dataGridViewEx.RowTemplate.Height = 52;
            this.dataGridViewEx.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewEx.ShowCellToolTips = false;
            this.dataGridViewEx.Size = new System.Drawing.Size(843, 404);
            this.dataGridViewEx.TabIndex = 1;
            this.dataGridViewEx.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewEx_CellClick);
            // 
            // select_all
            // 
            this.select_all.HeaderText = "";
            this.select_all.Name = "select_all";
            this.select_all.ReadOnly = true;
            this.select_all.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.select_all.Width = 60;
            // 
            // sort
            // 
            this.sort.HeaderText = "行号";
            this.sort.Name = "sort";
            this.sort.ReadOnly = true;
            this.sort.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.sort.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.sort.Width = 50;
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
            this.cp_type.Width = 80;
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
            // start_date
            // 
            this.start_date.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.start_date.HeaderText = "开始有效期";
            this.start_date.Name = "start_date";
            this.start_date.ReadOnly = true;
            this.start_date.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.start_date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // end_date
            // 
            this.end_date.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.end_date.HeaderText = "结束有效期";
            this.end_date.Name = "end_date";
            this.end_date.ReadOnly = true;
            this.end_date.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // chxAllelection
            // 
            this.chxAllelection.AutoSize = true;
            this.chxAllelection.BackColor = System.Drawing.Color.FromArgb(252, 228, 216);
            this.chxAllelection.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chxAllelection.ForeColor = System.Drawing.Color.Black;
            this.chxAllelection.Location = new System.Drawing.Point(10, 139);
            this.chxAllelection.Name = "chxAllelection";
            this.chxAllelection.Size = new System.Drawing.Size(61, 25);
            this.chxAllelection.TabIndex = 2;
            this.chxAllelection.Text = "全选";
            this.chxAllelection.UseVisualStyleBackColor = false;
            this.chxAllelection.Click += new System.EventHandler(this.chxAllelection_Click);
            // 
            // lblVip_no
            // 
            this.lblVip_no.AutoSize = true;
            this.lblVip_no.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblVip_no.Location = new System.Drawing.Point(28, 82);
            this.lblVip_no.Name = "lblVip_no";
            this.lblVip_no.Size = new System.Drawing.Size(145, 21);
            this.lblVip_no.TabIndex = 3;
            this.lblVip_no.Text = "会员卡号/手机号：";
            // 
            // panelEx4
            // 
            this.panelEx4.BackColor = System.Drawing.Color.White;
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelEx4.Controls.Add(this.txtInput);
            this.panelEx4.Location = new System.Drawing.Point(179, 74);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(337, 42);
            this.panelEx4.TabIndex = 93;
            // 
            // txtInput
            // 
            this.txtInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInput.EnterToTab = false;
            this.txtInput.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtInput.Location = new System.Drawing.Point(11, 8);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(312, 26);
            this.txtInput.TabIndex = 5;
            // 
            // butIssue
            // 
            this.butIssue.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.butIssue.BorderType = System.Windows.Forms.DockStyle.None;
            this.butIssue.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.butIssue.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.butIssue.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.butIssue.ButtonText = "发行";
            this.butIssue.buttonValue = null;
            this.butIssue.CornerRadius = 8;
            this.butIssue.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.butIssue.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.butIssue.Grp = 2;
            this.butIssue.Location = new System.Drawing.Point(553, 69);
            this.butIssue.Name = "butIssue";
            this.butIssue.Size = new System.Drawing.Size(94, 50);
            this.butIssue.TabIndex = 95;
            this.butIssue.TabStop = false;
            this.butIssue.Tag = "";
            this.butIssue.Text = "00";
            this.butIssue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butIssue.UseVisualStyleBackColor = true;
            this.butIssue.Click += new System.EventHandler(this.butIssue_Click);
            // 
            // labelEx9
            // 
            this.labelEx9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEx9.BackColor = System.Drawing.Color.Transparent;
            this.labelEx9.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx9.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx9.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx9.Location = new System.Drawing.Point(653, 556);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(78, 21);
            this.labelEx9.TabIndex = 98;
            this.labelEx9.Text = "0/0";
            this.labelEx9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.ButNextPage.Location = new System.Drawing.Point(737, 541);
            this.ButNextPage.Name = "ButNextPage";
            this.ButNextPage.Size = new System.Drawing.Size(94, 50);
            this.ButNextPage.TabIndex = 97;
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
            this.butPreviousPage.Location = new System.Drawing.Point(553, 541);
            this.butPreviousPage.Name = "butPreviousPage";
            this.butPreviousPage.Size = new System.Drawing.Size(94, 50);
            this.butPreviousPage.TabIndex = 96;
            this.butPreviousPage.TabStop = false;
            this.butPreviousPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butPreviousPage.UseVisualStyleBackColor = false;
            this.butPreviousPage.Click += new System.EventHandler(this.butPreviousPage_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnRefresh.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnRefresh.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnRefresh.ButtonGotColor = System.Drawing.Color.FromArgb(238, 117, 31);
            this.btnRefresh.ButtonLostColor = System.Drawing.Color.FromArgb(243, 136, 61);
            this.btnRefresh.ButtonText = "刷新";
            this.btnRefresh.buttonValue = null;
            this.btnRefresh.CornerRadius = 8;
            this.btnRefresh.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnRefresh.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnRefresh.Grp = 2;
            this.btnRefresh.Location = new System.Drawing.Point(737, 69);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(94, 50);
            this.btnRefresh.TabIndex = 99;
            this.btnRefresh.TabStop = false;
            this.btnRefresh.Tag = "";
            this.btnRefresh.Text = "00";
            this.btnRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // FrmGiftVoucher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(853, 600);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.labelEx9);
            this.Controls.Add(this.ButNextPage);
            this.Controls.Add(this.butPreviousPage);
            this.Controls.Add(this.butIssue);
            this.Controls.Add(this.lblVip_no);
            this.Controls.Add(this.panelEx4);
            this.Controls.Add(this.chxAllelection);
            this.Controls.Add(this.dataGridViewEx);
            this.Name = "FrmGiftVoucher";
            this.Text = "礼券发行";
            this.Load += new System.EventHandler(this.FrmGiftVoucher_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmGiftVoucher_KeyDown);
            this.Controls.SetChildIndex(this.dataGridViewEx, 0);
            this.Controls.SetChildIndex(this.chxAllelection, 0);
            this.Controls.SetChildIndex(this.panelEx4, 0);
            this.Controls.SetChildIndex(this.lblVip_no, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.butIssue, 0);
            this.Controls.SetChildIndex(this.butPreviousPage, 0);
            this.Controls.SetChildIndex(this.ButNextPage, 0);
            this.Controls.SetChildIndex(this.labelEx9, 0);
            this.Controls.SetChildIndex(this.btnRefresh, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEx)).EndInit();
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butIssue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPreviousPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridViewEx;
        private System.Windows.Forms.CheckBox chxAllelection;
        private System.Windows.Forms.Label lblVip_no;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.TextBoxEx txtInput;
        private MILELOR.Food.ControlEx.ButtonEx butIssue;
        private MILELOR.Food.ControlEx.LabelEx labelEx9;
        private MILELOR.Food.ControlEx.ButtonEx ButNextPage;
        private MILELOR.Food.ControlEx.ButtonEx butPreviousPage;
        private MILELOR.Food.ControlEx.ButtonEx btnRefresh;
        private System.Windows.Forms.DataGridViewCheckBoxColumn select_all;
        private System.Windows.Forms.DataGridViewTextBoxColumn sort;
        private System.Windows.Forms.DataGridViewTextBoxColumn card_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn cp_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn cp_value;
        private System.Windows.Forms.DataGridViewTextBoxColumn start_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn end_date;
    }
}
