namespace MILELOR.Food.POS
{
    partial class FrmReturnDeskCause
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReturnDeskCause));
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.dgvReturnCause = new MILELOR.Food.ControlEx.DataGridViewEx();
            this.col_code_value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.softid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.code_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.code_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.is_system = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bizType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iPageIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iPageSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isNew = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnexEse = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnexOk = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReturnCause)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexEse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexOk)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(378, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(342, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "退台原因";
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.labelEx1);
            this.panelEx1.Controls.Add(this.dgvReturnCause);
            this.panelEx1.Controls.Add(this.btnexEse);
            this.panelEx1.Controls.Add(this.btnexOk);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(2, 49);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(378, 469);
            this.panelEx1.TabIndex = 3;
            // 
            // dgvReturnCause
            // 
            this.dgvReturnCause.AddToolMenuStript = false;
            this.dgvReturnCause.AllowUserToAddRows = false;
            this.dgvReturnCause.AllowUserToDeleteRows = false;
            this.dgvReturnCause.AllowUserToResizeColumns = false;
            this.dgvReturnCause.AllowUserToResizeRows = false;
            this.dgvReturnCause.BackgroundColor = System.Drawing.Color.White;
            this.dgvReturnCause.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvReturnCause.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvReturnCause.ColumnHeadersVisible = false;
            this.dgvReturnCause.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_code_value,
            this.softid,
            this.code_type,
            this.code_no,
            this.is_system,
            this.bizType,
            this.iPageIndex,
            this.iPageSize,
            this.isNew});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvReturnCause.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvReturnCause.DoubleRowBackColor = System.Drawing.SystemColors.Control;
            this.dgvReturnCause.EnableHeadersVisualStyles = false;
            this.dgvReturnCause.EnterNextRowColumn = null;
            this.dgvReturnCause.JumpColumns = null;
            this.dgvReturnCause.Location = new System.Drawing.Point(21, 49);
            this.dgvReturnCause.MergeRowNames = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvReturnCause.MergeRowNames")));
            this.dgvReturnCause.MultiSelect = false;
            this.dgvReturnCause.Name = "dgvReturnCause";
            this.dgvReturnCause.ReadOnly = true;
            this.dgvReturnCause.RowHeadersVisible = false;
            this.dgvReturnCause.RowTemplate.Height = 40;
            this.dgvReturnCause.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvReturnCause.ShowButtonColumns = null;
            this.dgvReturnCause.SingleRowBackColor = System.Drawing.SystemColors.Control;
            this.dgvReturnCause.Size = new System.Drawing.Size(335, 335);
            this.dgvReturnCause.SummaryColumns = null;
            this.dgvReturnCause.SummaryHeaderBackColor = System.Drawing.SystemColors.Control;
            this.dgvReturnCause.SummaryHeaderBold = false;
            this.dgvReturnCause.SummaryHeaderForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvReturnCause.SummaryHeaderText = null;
            this.dgvReturnCause.SummaryRowBackColor = System.Drawing.SystemColors.ControlDark;
            this.dgvReturnCause.SummaryRowForeColor = System.Drawing.SystemColors.WindowText;
            this.dgvReturnCause.SummaryRowVisible = true;
            this.dgvReturnCause.TabIndex = 97;
            // 
            // col_code_value
            // 
            this.col_code_value.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_code_value.DataPropertyName = "code_value";
            this.col_code_value.HeaderText = "退菜原因";
            this.col_code_value.Name = "col_code_value";
            this.col_code_value.ReadOnly = true;
            // 
            // softid
            // 
            this.softid.DataPropertyName = "softid";
            this.softid.HeaderText = "softid";
            this.softid.Name = "softid";
            this.softid.ReadOnly = true;
            this.softid.Visible = false;
            // 
            // code_type
            // 
            this.code_type.DataPropertyName = "code_type";
            this.code_type.HeaderText = "code_type";
            this.code_type.Name = "code_type";
            this.code_type.ReadOnly = true;
            this.code_type.Visible = false;
            // 
            // code_no
            // 
            this.code_no.DataPropertyName = "code_no";
            this.code_no.HeaderText = "code_no";
            this.code_no.Name = "code_no";
            this.code_no.ReadOnly = true;
            this.code_no.Visible = false;
            // 
            // is_system
            // 
            this.is_system.DataPropertyName = "is_system";
            this.is_system.HeaderText = "is_system";
            this.is_system.Name = "is_system";
            this.is_system.ReadOnly = true;
            this.is_system.Visible = false;
            // 
            // bizType
            // 
            this.bizType.DataPropertyName = "bizType";
            this.bizType.HeaderText = "bizType";
            this.bizType.Name = "bizType";
            this.bizType.ReadOnly = true;
            this.bizType.Visible = false;
            // 
            // iPageIndex
            // 
            this.iPageIndex.DataPropertyName = "iPageIndex";
            this.iPageIndex.HeaderText = "iPageIndex";
            this.iPageIndex.Name = "iPageIndex";
            this.iPageIndex.ReadOnly = true;
            this.iPageIndex.Visible = false;
            // 
            // iPageSize
            // 
            this.iPageSize.DataPropertyName = "iPageSize";
            this.iPageSize.HeaderText = "iPageSize";
            this.iPageSize.Name = "iPageSize";
            this.iPageSize.ReadOnly = true;
            this.iPageSize.Visible = false;
            // 
            // isNew
            // 
            this.isNew.DataPropertyName = "isNew";
            this.isNew.HeaderText = "isNew";
            this.isNew.Name = "isNew";
            this.isNew.ReadOnly = true;
            this.isNew.Visible = false;
            // 
            // btnexEse
            // 
            this.btnexEse.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnexEse.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnexEse.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Orange;
            this.btnexEse.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnexEse.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnexEse.ButtonText = "取 消";
            this.btnexEse.buttonValue = null;
            this.btnexEse.CornerRadius = 8;
            this.btnexEse.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnexEse.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnexEse.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnexEse.Grp = 2;
            this.btnexEse.Location = new System.Drawing.Point(216, 403);
            this.btnexEse.Name = "btnexEse";
            this.btnexEse.Size = new System.Drawing.Size(82, 48);
            this.btnexEse.TabIndex = 91;
            this.btnexEse.TabStop = false;
            this.btnexEse.Tag = "cancel";
            this.btnexEse.Text = "取消";
            this.btnexEse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnexEse.UseVisualStyleBackColor = false;
            this.btnexEse.Click += new System.EventHandler(this.btnexEse_Click);
            // 
            // btnexOk
            // 
            this.btnexOk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnexOk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnexOk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnexOk.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnexOk.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnexOk.ButtonText = "确 定";
            this.btnexOk.buttonValue = null;
            this.btnexOk.CornerRadius = 8;
            this.btnexOk.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnexOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnexOk.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnexOk.Grp = 2;
            this.btnexOk.Location = new System.Drawing.Point(80, 403);
            this.btnexOk.Name = "btnexOk";
            this.btnexOk.Size = new System.Drawing.Size(82, 48);
            this.btnexOk.TabIndex = 90;
            this.btnexOk.TabStop = false;
            this.btnexOk.Tag = "enter";
            this.btnexOk.Text = "确定";
            this.btnexOk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnexOk.UseVisualStyleBackColor = false;
            this.btnexOk.Click += new System.EventHandler(this.btnexOk_Click);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.labelEx1.ForeColor = System.Drawing.Color.Red;
            this.labelEx1.Location = new System.Drawing.Point(21, 13);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(240, 25);
            this.labelEx1.TabIndex = 99;
            this.labelEx1.Text = "注：退台会退掉所有的菜品";
            // 
            // FrmReturnDeskCause
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(382, 520);
            this.Controls.Add(this.panelEx1);
            this.Name = "FrmReturnDeskCause";
            this.Text = "退台原因";
            this.Load += new System.EventHandler(this.FrmReturnDeskCause_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReturnCause)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexEse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexOk)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private MILELOR.Food.ControlEx.ButtonEx btnexEse;
        private MILELOR.Food.ControlEx.ButtonEx btnexOk;
        private MILELOR.Food.ControlEx.DataGridViewEx dgvReturnCause;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_code_value;
        private System.Windows.Forms.DataGridViewTextBoxColumn softid;
        private System.Windows.Forms.DataGridViewTextBoxColumn code_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn code_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn is_system;
        private System.Windows.Forms.DataGridViewTextBoxColumn bizType;
        private System.Windows.Forms.DataGridViewTextBoxColumn iPageIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn iPageSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn isNew;
        private MILELOR.Food.ControlEx.LabelEx labelEx1;
    }
}
