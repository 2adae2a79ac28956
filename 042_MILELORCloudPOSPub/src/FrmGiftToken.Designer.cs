namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmGiftToken
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblVipNo;
        private System.Windows.Forms.Label lblBarcode;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtVipNo;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtBarcode;
        private System.Windows.Forms.DataGridView dgvToken;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCardId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBarcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEndDate;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnIssue;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnClose;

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
            this.lblVipNo = new System.Windows.Forms.Label();
            this.lblBarcode = new System.Windows.Forms.Label();
            this.txtVipNo = new MILELOR.Cloud.POS.ControlEx.TextBoxEx();
            this.txtBarcode = new MILELOR.Cloud.POS.ControlEx.TextBoxEx();
            this.dgvToken = new System.Windows.Forms.DataGridView();
            this.colCardId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBarcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEndDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnIssue = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.SuspendLayout();
            // 
            // lblVipNo
            // 
            this.lblVipNo.Location = new System.Drawing.Point(20, 20);
            this.lblVipNo.Name = "lblVipNo";
            this.lblVipNo.Size = new System.Drawing.Size(90, 24);
            this.lblVipNo.Text = "会员编号：";
            // 
            // txtVipNo
            // 
            this.txtVipNo.Location = new System.Drawing.Point(110, 17);
            this.txtVipNo.Name = "txtVipNo";
            this.txtVipNo.Size = new System.Drawing.Size(200, 24);
            this.txtVipNo.TabIndex = 0;
            // 
            // lblBarcode
            // 
            this.lblBarcode.Location = new System.Drawing.Point(20, 55);
            this.lblBarcode.Name = "lblBarcode";
            this.lblBarcode.Size = new System.Drawing.Size(90, 24);
            this.lblBarcode.Text = "礼券条码：";
            // 
            // txtBarcode
            // 
            this.txtBarcode.Location = new System.Drawing.Point(110, 52);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(200, 24);
            this.txtBarcode.TabIndex = 1;
            this.txtBarcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBarcode_KeyDown);
            // 
            // dgvToken
            // 
            this.dgvToken.AllowUserToAddRows = false;
            this.dgvToken.AllowUserToDeleteRows = false;
            this.dgvToken.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCardId,
            this.colName,
            this.colBarcode,
            this.colValue,
            this.colEndDate});
            this.dgvToken.Location = new System.Drawing.Point(20, 90);
            this.dgvToken.Name = "dgvToken";
            this.dgvToken.ReadOnly = true;
            this.dgvToken.RowHeadersWidth = 10;
            this.dgvToken.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvToken.Size = new System.Drawing.Size(560, 230);
            this.dgvToken.TabIndex = 2;
            // 
            // colCardId
            // 
            this.colCardId.HeaderText = "礼券号";
            this.colCardId.Name = "colCardId";
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.HeaderText = "名称";
            this.colName.Name = "colName";
            // 
            // colBarcode
            // 
            this.colBarcode.HeaderText = "条码";
            this.colBarcode.Name = "colBarcode";
            // 
            // colValue
            // 
            this.colValue.HeaderText = "面值";
            this.colValue.Name = "colValue";
            // 
            // colEndDate
            // 
            this.colEndDate.HeaderText = "结束日期";
            this.colEndDate.Name = "colEndDate";
            // 
            // btnIssue
            // 
            this.btnIssue.ButtonText = "发行";
            this.btnIssue.Location = new System.Drawing.Point(170, 335);
            this.btnIssue.Name = "btnIssue";
            this.btnIssue.Size = new System.Drawing.Size(110, 47);
            this.btnIssue.TabIndex = 3;
            this.btnIssue.Click += new System.EventHandler(this.btnIssue_Click);
            // 
            // btnClose
            // 
            this.btnClose.ButtonText = "关闭(Esc)";
            this.btnClose.Location = new System.Drawing.Point(310, 335);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(110, 47);
            this.btnClose.TabIndex = 4;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmGiftToken
            // 
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.lblVipNo);
            this.Controls.Add(this.txtVipNo);
            this.Controls.Add(this.lblBarcode);
            this.Controls.Add(this.txtBarcode);
            this.Controls.Add(this.dgvToken);
            this.Controls.Add(this.btnIssue);
            this.Controls.Add(this.btnClose);
            this.Name = "FrmGiftToken";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "礼券发行";
            this.ResumeLayout(false);
        }
    }
}
