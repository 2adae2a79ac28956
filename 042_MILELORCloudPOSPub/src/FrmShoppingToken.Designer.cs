namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmShoppingToken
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
            this.lblVip = new System.Windows.Forms.Label();
            this.lblTokenNo = new System.Windows.Forms.Label();
            this.txtTokenNo = new System.Windows.Forms.TextBox();
            this.dgvToken = new System.Windows.Forms.DataGridView();
            this.colCardId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCpName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCpValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLowAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEndDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            // lblVip
            // 
            this.lblVip.Font = new System.Drawing.Font("宋体", 12F);
            this.lblVip.Location = new System.Drawing.Point(290, 12);
            this.lblVip.Name = "lblVip";
            this.lblVip.Size = new System.Drawing.Size(290, 24);
            this.lblVip.TabIndex = 1;
            // 
            // lblTokenNo
            // 
            this.lblTokenNo.Font = new System.Drawing.Font("宋体", 12F);
            this.lblTokenNo.Location = new System.Drawing.Point(12, 48);
            this.lblTokenNo.Name = "lblTokenNo";
            this.lblTokenNo.Size = new System.Drawing.Size(80, 24);
            this.lblTokenNo.TabIndex = 2;
            this.lblTokenNo.Text = "礼券号：";
            // 
            // txtTokenNo
            // 
            this.txtTokenNo.Font = new System.Drawing.Font("宋体", 12F);
            this.txtTokenNo.Location = new System.Drawing.Point(96, 45);
            this.txtTokenNo.Name = "txtTokenNo";
            this.txtTokenNo.Size = new System.Drawing.Size(484, 26);
            this.txtTokenNo.TabIndex = 3;
            this.txtTokenNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTokenNo_KeyDown);
            // 
            // dgvToken
            // 
            this.dgvToken.AllowUserToAddRows = false;
            this.dgvToken.AllowUserToDeleteRows = false;
            this.dgvToken.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCardId,
            this.colCpName,
            this.colCpValue,
            this.colLowAmt,
            this.colEndDate});
            this.dgvToken.Location = new System.Drawing.Point(12, 82);
            this.dgvToken.MultiSelect = false;
            this.dgvToken.Name = "dgvToken";
            this.dgvToken.ReadOnly = true;
            this.dgvToken.RowHeadersVisible = false;
            this.dgvToken.RowTemplate.Height = 30;
            this.dgvToken.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvToken.Size = new System.Drawing.Size(568, 280);
            this.dgvToken.TabIndex = 4;
            this.dgvToken.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvToken_CellDoubleClick);
            // 
            // colCardId
            // 
            this.colCardId.DataPropertyName = "card_id";
            this.colCardId.HeaderText = "礼券号";
            this.colCardId.Name = "colCardId";
            this.colCardId.ReadOnly = true;
            this.colCardId.Width = 140;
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
            // colEndDate
            // 
            this.colEndDate.DataPropertyName = "end_date";
            this.colEndDate.HeaderText = "有效期至";
            this.colEndDate.Name = "colEndDate";
            this.colEndDate.ReadOnly = true;
            this.colEndDate.Width = 110;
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
            // FrmShoppingToken
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 424);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dgvToken);
            this.Controls.Add(this.txtTokenNo);
            this.Controls.Add(this.lblTokenNo);
            this.Controls.Add(this.lblVip);
            this.Controls.Add(this.lblAmt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmShoppingToken";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "礼券支付";
            this.Load += new System.EventHandler(this.FrmShoppingToken_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvToken)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblAmt;
        private System.Windows.Forms.Label lblVip;
        private System.Windows.Forms.Label lblTokenNo;
        private System.Windows.Forms.TextBox txtTokenNo;
        private System.Windows.Forms.DataGridView dgvToken;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCardId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCpName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCpValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLowAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEndDate;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
