namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmSelExchange
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvGift;
        private System.Windows.Forms.DataGridViewTextBoxColumn colItemId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNum;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnOk;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;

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
            this.dgvGift = new System.Windows.Forms.DataGridView();
            this.colItemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOk = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.SuspendLayout();
            // 
            // dgvGift
            // 
            this.dgvGift.AllowUserToAddRows = false;
            this.dgvGift.AllowUserToDeleteRows = false;
            this.dgvGift.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colItemId,
            this.colItemName,
            this.colNum});
            this.dgvGift.Location = new System.Drawing.Point(1, 44);
            this.dgvGift.MultiSelect = false;
            this.dgvGift.Name = "dgvGift";
            this.dgvGift.ReadOnly = true;
            this.dgvGift.RowHeadersWidth = 10;
            this.dgvGift.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGift.Size = new System.Drawing.Size(468, 262);
            this.dgvGift.TabIndex = 0;
            this.dgvGift.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGift_CellDoubleClick);
            // 
            // colItemId
            // 
            this.colItemId.HeaderText = "colItemId";
            this.colItemId.Name = "colItemId";
            this.colItemId.Visible = false;
            // 
            // colItemName
            // 
            this.colItemName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colItemName.HeaderText = "礼品名称";
            this.colItemName.Name = "colItemName";
            // 
            // colNum
            // 
            this.colNum.HeaderText = "兑换积分";
            this.colNum.Name = "colNum";
            // 
            // btnOk
            // 
            this.btnOk.ButtonText = "确定";
            this.btnOk.Location = new System.Drawing.Point(117, 314);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 47);
            this.btnOk.TabIndex = 1;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonText = "取消(Esc)";
            this.btnCancel.Location = new System.Drawing.Point(258, 314);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 47);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmSelExchange
            // 
            this.ClientSize = new System.Drawing.Size(470, 370);
            this.Controls.Add(this.dgvGift);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmSelExchange";
            this.Text = "礼品查询";
            this.ResumeLayout(false);
        }
    }
}
