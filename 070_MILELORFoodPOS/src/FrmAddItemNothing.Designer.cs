namespace MILELOR.Food.POS
{
    partial class FrmAddItemNothing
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlNumKey = new MILELOR.Food.ControlEx.KeyBorad();
            this.panelEx4 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtItemNo = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.lblItemNo = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.col_softid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_branch_jg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_pycode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_size = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_prc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bizType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iPageIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iPageSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isNew = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.trmNum = new System.Windows.Forms.Timer(this.components);
            this.pnlTitle.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.panelEx4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(730, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(694, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(126, 25);
            this.lblTitle.Text = "新增品项沽清";
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.pnlNumKey);
            this.panelEx1.Controls.Add(this.panelEx4);
            this.panelEx1.Controls.Add(this.lblItemNo);
            this.panelEx1.Controls.Add(this.dgvList);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(2, 2);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(730, 588);
            this.panelEx1.TabIndex = 1;
            // 
            // pnlNumKey
            // 
            this.pnlNumKey.Location = new System.Drawing.Point(0, 335);
            this.pnlNumKey.Name = "pnlNumKey";
            this.pnlNumKey.Size = new System.Drawing.Size(730, 254);
            this.pnlNumKey.TabIndex = 9;
            // 
            // panelEx4
            // 
            this.panelEx4.BackColor = System.Drawing.Color.White;
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx4.Controls.Add(this.txtItemNo);
            this.panelEx4.Location = new System.Drawing.Point(71, 299);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(159, 30);
            this.panelEx4.TabIndex = 8;
            // 
            // txtItemNo
            // 
            this.txtItemNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtItemNo.EnterToTab = true;
            this.txtItemNo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtItemNo.ForeColor = System.Drawing.Color.Black;
            this.txtItemNo.Location = new System.Drawing.Point(4, 5);
            this.txtItemNo.Name = "txtItemNo";
            this.txtItemNo.Size = new System.Drawing.Size(149, 19);
            this.txtItemNo.TabIndex = 1;
            this.txtItemNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtItemNo_KeyDown);
            // 
            // lblItemNo
            // 
            this.lblItemNo.AutoSize = true;
            this.lblItemNo.BackColor = System.Drawing.Color.Transparent;
            this.lblItemNo.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblItemNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblItemNo.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItemNo.Location = new System.Drawing.Point(12, 306);
            this.lblItemNo.Name = "lblItemNo";
            this.lblItemNo.Size = new System.Drawing.Size(56, 17);
            this.lblItemNo.TabIndex = 8;
            this.lblItemNo.Text = "品项编号";
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AllowUserToResizeColumns = false;
            this.dgvList.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvList.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgvList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_softid,
            this.col_id,
            this.col_branch_jg,
            this.col_no,
            this.col_name,
            this.col_pycode,
            this.col_unit,
            this.col_size,
            this.col_prc,
            this.bizType,
            this.iPageIndex,
            this.iPageSize,
            this.isNew});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvList.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvList.GridColor = System.Drawing.Color.White;
            this.dgvList.Location = new System.Drawing.Point(1, 46);
            this.dgvList.MultiSelect = false;
            this.dgvList.Name = "dgvList";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvList.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvList.RowHeadersVisible = false;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvList.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvList.RowTemplate.Height = 23;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.Size = new System.Drawing.Size(730, 247);
            this.dgvList.TabIndex = 5;
            this.dgvList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellDoubleClick);
            // 
            // col_softid
            // 
            this.col_softid.DataPropertyName = "softid";
            this.col_softid.HeaderText = "softid";
            this.col_softid.Name = "col_softid";
            this.col_softid.Visible = false;
            // 
            // col_id
            // 
            this.col_id.HeaderText = "品项id";
            this.col_id.Name = "col_id";
            this.col_id.Visible = false;
            // 
            // col_branch_jg
            // 
            this.col_branch_jg.DataPropertyName = "branch_jg";
            this.col_branch_jg.HeaderText = "机构编码";
            this.col_branch_jg.Name = "col_branch_jg";
            this.col_branch_jg.Visible = false;
            // 
            // col_no
            // 
            this.col_no.DataPropertyName = "item_subno";
            this.col_no.HeaderText = "编号";
            this.col_no.Name = "col_no";
            // 
            // col_name
            // 
            this.col_name.DataPropertyName = "item_name";
            this.col_name.HeaderText = "品项名称";
            this.col_name.Name = "col_name";
            // 
            // col_pycode
            // 
            this.col_pycode.DataPropertyName = "py_code";
            this.col_pycode.HeaderText = "拼音码";
            this.col_pycode.Name = "col_pycode";
            // 
            // col_unit
            // 
            this.col_unit.DataPropertyName = "unit_no";
            this.col_unit.HeaderText = "单位";
            this.col_unit.Name = "col_unit";
            // 
            // col_size
            // 
            this.col_size.HeaderText = "规格";
            this.col_size.Name = "col_size";
            this.col_size.Visible = false;
            // 
            // col_prc
            // 
            this.col_prc.DataPropertyName = "sale_prc";
            this.col_prc.HeaderText = "销售价格";
            this.col_prc.Name = "col_prc";
            // 
            // bizType
            // 
            this.bizType.DataPropertyName = "bizType";
            this.bizType.HeaderText = "bizType";
            this.bizType.Name = "bizType";
            this.bizType.Visible = false;
            // 
            // iPageIndex
            // 
            this.iPageIndex.DataPropertyName = "iPageIndex";
            this.iPageIndex.HeaderText = "iPageIndex";
            this.iPageIndex.Name = "iPageIndex";
            this.iPageIndex.Visible = false;
            // 
            // iPageSize
            // 
            this.iPageSize.DataPropertyName = "iPageSize";
            this.iPageSize.HeaderText = "iPageSize";
            this.iPageSize.Name = "iPageSize";
            this.iPageSize.Visible = false;
            // 
            // isNew
            // 
            this.isNew.DataPropertyName = "isNew";
            this.isNew.HeaderText = "isNew";
            this.isNew.Name = "isNew";
            this.isNew.Visible = false;
            // 
            // trmNum
            // 
            this.trmNum.Enabled = true;
            this.trmNum.Interval = 500;
            this.trmNum.Tick += new System.EventHandler(this.trmNum_Tick);
            // 
            // FrmAddItemNothing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 592);
            this.Controls.Add(this.panelEx1);
            this.Name = "FrmAddItemNothing";
            this.Text = "新增品项沽清";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmAddItemNothing_FormClosed);
            this.Load += new System.EventHandler(this.FrmAddItemNothing_Load);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);

        }

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private System.Windows.Forms.DataGridView dgvList;
        private MILELOR.Food.ControlEx.LabelEx lblItemNo;
        private MILELOR.Food.ControlEx.PanelEx panelEx4;
        private MILELOR.Food.ControlEx.TextBoxEx txtItemNo;
        private System.Windows.Forms.Timer trmNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_softid;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_branch_jg;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_pycode;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_unit;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_size;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_prc;
        private System.Windows.Forms.DataGridViewTextBoxColumn bizType;
        private System.Windows.Forms.DataGridViewTextBoxColumn iPageIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn iPageSize;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isNew;
        private MILELOR.Food.ControlEx.KeyBorad pnlNumKey;
    }
}
