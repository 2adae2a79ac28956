namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmSelPO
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnOK = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.DGV = new System.Windows.Forms.DataGridView();
            this.col_order_status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_sheet_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_sup_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_sup_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_branch_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_branch_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_sheet_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_oper_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_deal_man_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_oper_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_approve_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_valid_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_m_memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DGV)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "订单查询";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(2, 511);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(796, 100);
            this.panel1.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnCancel.ButtonText = "关闭(Esc)";
            this.btnCancel.CardNo = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.EnterColor = System.Drawing.Color.Green;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new System.Drawing.Point(642, 30);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(101, 47);
            this.btnCancel.TabIndex = 77;
            this.btnCancel.TabStop = false;
            this.btnCancel.Tag = "";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BorderColor = System.Drawing.Color.Transparent;
            this.btnOK.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOK.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnOK.ButtonGotColor = System.Drawing.Color.FromArgb(13, 202, 220);
            this.btnOK.ButtonLostColor = System.Drawing.Color.FromArgb(21, 184, 199);
            this.btnOK.ButtonText = "确定(Enter)";
            this.btnOK.CardNo = null;
            this.btnOK.CornerRadius = 8;
            this.btnOK.EnterColor = System.Drawing.Color.Green;
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOK.ForeFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Grp = 2;
            this.btnOK.HotKey = "";
            this.btnOK.IsPay = "0";
            this.btnOK.Location = new System.Drawing.Point(528, 30);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(101, 47);
            this.btnOK.TabIndex = 76;
            this.btnOK.TabStop = false;
            this.btnOK.Tag = "";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // DGV
            // 
            this.DGV.AllowUserToAddRows = false;
            this.DGV.AllowUserToDeleteRows = false;
            this.DGV.AllowUserToResizeRows = false;
            this.DGV.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DGV.ColumnHeadersHeight = 40;
            this.DGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_order_status,
            this.col_sheet_no,
            this.col_sup_no,
            this.col_sup_name,
            this.col_branch_no,
            this.col_branch_name,
            this.col_sheet_amt,
            this.col_oper_name,
            this.col_deal_man_name,
            this.col_oper_date,
            this.col_approve_date,
            this.col_valid_date,
            this.col_m_memo});
            this.DGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGV.Location = new System.Drawing.Point(2, 52);
            this.DGV.MultiSelect = false;
            this.DGV.Name = "DGV";
            this.DGV.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.DGV.RowHeadersVisible = false;
            this.DGV.RowTemplate.Height = 23;
            this.DGV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGV.Size = new System.Drawing.Size(796, 459);
            this.DGV.TabIndex = 2;
            this.DGV.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_CellDoubleClick);
            // 
            // col_order_status
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.col_order_status.DefaultCellStyle = dataGridViewCellStyle3;
            this.col_order_status.HeaderText = "订单状态";
            this.col_order_status.Name = "col_order_status";
            this.col_order_status.ReadOnly = true;
            this.col_order_status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_order_status.Width = 72;
            // 
            // col_sheet_no
            // 
            this.col_sheet_no.HeaderText = "单号";
            this.col_sheet_no.Name = "col_sheet_no";
            this.col_sheet_no.ReadOnly = true;
            this.col_sheet_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_sheet_no.Width = 150;
            // 
            // col_sup_no
            // 
            this.col_sup_no.HeaderText = "货商编号";
            this.col_sup_no.Name = "col_sup_no";
            this.col_sup_no.ReadOnly = true;
            this.col_sup_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_sup_no.Visible = false;
            // 
            // col_sup_name
            // 
            this.col_sup_name.HeaderText = "货商";
            this.col_sup_name.Name = "col_sup_name";
            this.col_sup_name.ReadOnly = true;
            this.col_sup_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_sup_name.Width = 72;
            // 
            // col_branch_no
            // 
            this.col_branch_no.HeaderText = "机构编号";
            this.col_branch_no.Name = "col_branch_no";
            this.col_branch_no.ReadOnly = true;
            this.col_branch_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_branch_no.Visible = false;
            // 
            // col_branch_name
            // 
            this.col_branch_name.HeaderText = "仓库";
            this.col_branch_name.Name = "col_branch_name";
            this.col_branch_name.ReadOnly = true;
            this.col_branch_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_branch_name.Width = 72;
            // 
            // col_sheet_amt
            // 
            this.col_sheet_amt.HeaderText = "单据金额";
            this.col_sheet_amt.Name = "col_sheet_amt";
            this.col_sheet_amt.ReadOnly = true;
            this.col_sheet_amt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_sheet_amt.Width = 72;
            // 
            // col_oper_name
            // 
            this.col_oper_name.HeaderText = "操作员";
            this.col_oper_name.Name = "col_oper_name";
            this.col_oper_name.ReadOnly = true;
            this.col_oper_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_oper_name.Width = 73;
            // 
            // col_deal_man_name
            // 
            this.col_deal_man_name.HeaderText = "业务员";
            this.col_deal_man_name.Name = "col_deal_man_name";
            this.col_deal_man_name.ReadOnly = true;
            this.col_deal_man_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_deal_man_name.Width = 72;
            // 
            // col_oper_date
            // 
            this.col_oper_date.HeaderText = "操作日期";
            this.col_oper_date.Name = "col_oper_date";
            this.col_oper_date.ReadOnly = true;
            this.col_oper_date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_oper_date.Width = 72;
            // 
            // col_approve_date
            // 
            this.col_approve_date.HeaderText = "审核日期";
            this.col_approve_date.Name = "col_approve_date";
            this.col_approve_date.ReadOnly = true;
            this.col_approve_date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_approve_date.Width = 72;
            // 
            // col_valid_date
            // 
            this.col_valid_date.HeaderText = "订单有效期";
            this.col_valid_date.Name = "col_valid_date";
            this.col_valid_date.ReadOnly = true;
            this.col_valid_date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_valid_date.Width = 72;
            // 
            // col_m_memo
            // 
            this.col_m_memo.HeaderText = "备注";
            this.col_m_memo.Name = "col_m_memo";
            this.col_m_memo.ReadOnly = true;
            this.col_m_memo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_m_memo.Width = 72;
            // 
            // FrmSelPO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 613);
            this.Controls.Add(this.DGV);
            this.Controls.Add(this.panel1);
            this.Name = "FrmSelPO";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "订单查询";
            this.Shown += new System.EventHandler(this.FrmSelPO_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSelPO_KeyDown);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.DGV, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DGV)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView DGV;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnOK;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_order_status;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_sheet_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_sup_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_sup_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_branch_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_branch_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_sheet_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_oper_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_deal_man_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_oper_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_approve_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_valid_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_m_memo;
    }
}
