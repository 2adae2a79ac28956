namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmNoNumToken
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
            this.lblAmt = new System.Windows.Forms.Label();
            this.dgvToken = new System.Windows.Forms.DataGridView();
            this.colCpName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCpValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLowAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvToken)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAmt
            // 
            this.lblAmt.Font = new System.Drawing.Font("宋体", 12F);
            this.lblAmt.Location = new System.Drawing.Point(12, 12);
            this.lblAmt.Name = "lblAmt";
            this.lblAmt.Size = new System.Drawing.Size(260, 24);
            this.lblAmt.TabIndex = 0;
            this.lblAmt.Text = "应付金额：";
            // 
            // dgvToken
            // 
            this.dgvToken.AllowUserToAddRows = false;
            this.dgvToken.AllowUserToDeleteRows = false;
            this.dgvToken.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCpName,
            this.colCpValue,
            this.colLowAmt});
            this.dgvToken.Location = new System.Drawing.Point(12, 46);
            this.dgvToken.MultiSelect = false;
            this.dgvToken.Name = "dgvToken";
            this.dgvToken.ReadOnly = true;
            this.dgvToken.RowHeadersVisible = false;
            this.dgvToken.RowTemplate.Height = 30;
            this.dgvToken.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvToken.Size = new System.Drawing.Size(568, 316);
            this.dgvToken.TabIndex = 4;
            this.dgvToken.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvToken_CellDoubleClick);
            // 
            // colCpName
            // 
            this.colCpName.DataPropertyName = "cp_name";
            this.colCpName.HeaderText = "礼券名称";
            this.colCpName.Name = "colCpName";
            this.colCpName.ReadOnly = true;
            this.colCpName.Width = 140;
            // 
            // colCpValue
            // 
            this.colCpValue.DataPropertyName = "cp_value";
            this.colCpValue.HeaderText = "面值";
            this.colCpValue.Name = "colCpValue";
            this.colCpValue.ReadOnly = true;
            this.colCpValue.Width = 80;
            // 
            // colLowAmt
            // 
            this.colLowAmt.DataPropertyName = "low_amt";
            this.colLowAmt.HeaderText = "最低消费";
            this.colLowAmt.Name = "colLowAmt";
            this.colLowAmt.ReadOnly = true;
            this.colLowAmt.Width = 90;
            // 
            // btnOk
            // 
            this.btnOk.Font = new System.Drawing.Font("宋体", 12F);
            this.btnOk.Location = new System.Drawing.Point(360, 372);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(106, 40);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("宋体", 12F);
            this.btnCancel.Location = new System.Drawing.Point(474, 372);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(106, 40);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmNoNumToken
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 424);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dgvToken);
            this.Controls.Add(this.lblAmt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNoNumToken";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "无号礼券支付";
            this.Load += new System.EventHandler(this.FrmNoNumToken_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvToken)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblAmt;
        private System.Windows.Forms.DataGridView dgvToken;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCpName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCpValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLowAmt;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
