namespace MILELOR.Food.POS
{
    partial class FrmReminder
    {
        private System.Windows.Forms.DataGridView dgvItem;
        private MILELOR.Food.ControlEx.ButtonEx btnAll;
        private MILELOR.Food.ControlEx.ButtonEx btnOk;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;

        private void InitializeComponent()
        {
            this.dgvItem = new System.Windows.Forms.DataGridView();
            this.btnAll = new MILELOR.Food.ControlEx.ButtonEx();
            this.btnOk = new MILELOR.Food.ControlEx.ButtonEx();
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx();
            this.SuspendLayout();
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.Location = new System.Drawing.Point(20, 56);
            this.dgvItem.Size = new System.Drawing.Size(480, 360);
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.ReadOnly = false;
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItem.MultiSelect = false;
            this.dgvItem.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvItem.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnAll.Name = "btnAll";
            this.btnAll.Location = new System.Drawing.Point(60, 436);
            this.btnAll.Size = new System.Drawing.Size(110, 43);
            this.btnAll.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnAll.ButtonText = "全选";
            this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
            this.btnOk.Name = "btnOk";
            this.btnOk.Location = new System.Drawing.Point(205, 436);
            this.btnOk.Size = new System.Drawing.Size(110, 43);
            this.btnOk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnOk.ButtonText = "催菜";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(350, 436);
            this.btnCancel.Size = new System.Drawing.Size(110, 43);
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnCancel.ButtonText = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.dgvItem.Columns.Add(new System.Windows.Forms.DataGridViewCheckBoxColumn() { Name = "colCheck", HeaderText = "选择" });
            this.dgvItem.Columns.Add("colName", "菜品");
            this.dgvItem.Columns.Add("colSize", "规格");
            this.dgvItem.Columns.Add("colQty", "数量");
            this.ClientSize = new System.Drawing.Size(520, 500);
            this.Controls.Add(this.dgvItem);
            this.Controls.Add(this.btnAll);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmReminder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmReminder_Load);
            this.ResumeLayout(false);
        }
    }
}
