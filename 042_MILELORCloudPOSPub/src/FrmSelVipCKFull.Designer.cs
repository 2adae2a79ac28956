namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmSelVipCKFull
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvCKFull;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCKFull;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBuyNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGiveNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGiveIntegral;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPayAmt;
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
            this.dgvCKFull = new System.Windows.Forms.DataGridView();
            this.colCKFull = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBuyNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGiveNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGiveIntegral = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPayAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOk = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.SuspendLayout();
            // 
            // dgvCKFull
            // 
            this.dgvCKFull.AllowUserToAddRows = false;
            this.dgvCKFull.AllowUserToDeleteRows = false;
            this.dgvCKFull.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCKFull,
            this.colBuyNum,
            this.colGiveNum,
            this.colGiveIntegral,
            this.colPayAmt});
            this.dgvCKFull.Location = new System.Drawing.Point(1, 44);
            this.dgvCKFull.MultiSelect = false;
            this.dgvCKFull.Name = "dgvCKFull";
            this.dgvCKFull.ReadOnly = true;
            this.dgvCKFull.RowHeadersWidth = 10;
            this.dgvCKFull.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCKFull.Size = new System.Drawing.Size(468, 262);
            this.dgvCKFull.TabIndex = 0;
            // 
            // colCKFull
            // 
            this.colCKFull.HeaderText = "colCKFull";
            this.colCKFull.Name = "colCKFull";
            this.colCKFull.Visible = false;
            // 
            // colBuyNum
            // 
            this.colBuyNum.HeaderText = "购买次数";
            this.colBuyNum.Name = "colBuyNum";
            // 
            // colGiveNum
            // 
            this.colGiveNum.HeaderText = "赠送次数";
            this.colGiveNum.Name = "colGiveNum";
            // 
            // colGiveIntegral
            // 
            this.colGiveIntegral.HeaderText = "赠送积分";
            this.colGiveIntegral.Name = "colGiveIntegral";
            // 
            // colPayAmt
            // 
            this.colPayAmt.HeaderText = "支付金额";
            this.colPayAmt.Name = "colPayAmt";
            // 
            // btnOk
            // 
            this.btnOk.ButtonText = "确定(Enter)";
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
            // FrmSelVipCKFull
            // 
            this.ClientSize = new System.Drawing.Size(470, 370);
            this.Controls.Add(this.dgvCKFull);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmSelVipCKFull";
            this.Text = "次卡充值方案选择";
            this.Load += new System.EventHandler(this.FrmSelVipCKFull_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSelVipCKFull_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
