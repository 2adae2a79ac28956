namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmJxcStockValid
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
            this.dgvValid = new System.Windows.Forms.DataGridView();
            this.colValidDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBirthDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvValid)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvValid
            // 
            this.dgvValid.AllowUserToAddRows = false;
            this.dgvValid.AllowUserToDeleteRows = false;
            this.dgvValid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colValidDate,
            this.colBirthDate});
            this.dgvValid.Location = new System.Drawing.Point(12, 12);
            this.dgvValid.MultiSelect = false;
            this.dgvValid.Name = "dgvValid";
            this.dgvValid.ReadOnly = true;
            this.dgvValid.RowHeadersVisible = false;
            this.dgvValid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvValid.Size = new System.Drawing.Size(416, 260);
            this.dgvValid.TabIndex = 0;
            this.dgvValid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvValid_CellDoubleClick);
            // 
            // colValidDate
            // 
            this.colValidDate.HeaderText = "有效日期";
            this.colValidDate.Name = "colValidDate";
            this.colValidDate.Width = 200;
            // 
            // colBirthDate
            // 
            this.colBirthDate.HeaderText = "生产日期";
            this.colBirthDate.Name = "colBirthDate";
            this.colBirthDate.Width = 200;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(232, 284);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 36);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(338, 284);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmJxcStockValid
            // 
            this.ClientSize = new System.Drawing.Size(440, 332);
            this.Controls.Add(this.dgvValid);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmJxcStockValid";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择效期";
            this.Load += new System.EventHandler(this.FrmJxcStockValid_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvValid)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dgvValid;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValidDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBirthDate;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
