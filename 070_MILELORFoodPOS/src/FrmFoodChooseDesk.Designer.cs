namespace MILELOR.Food.POS
{
    partial class FrmFoodChooseDesk
    {
        private System.Windows.Forms.DataGridView dgvDesk;
        private MILELOR.Food.ControlEx.ButtonEx btnOk;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;

        private void InitializeComponent()
        {
            this.dgvDesk = new System.Windows.Forms.DataGridView();
            this.btnOk = new MILELOR.Food.ControlEx.ButtonEx();
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx();
            this.SuspendLayout();
            this.dgvDesk.Name = "dgvDesk";
            this.dgvDesk.Location = new System.Drawing.Point(20, 56);
            this.dgvDesk.Size = new System.Drawing.Size(420, 340);
            this.dgvDesk.AllowUserToAddRows = false;
            this.dgvDesk.AllowUserToDeleteRows = false;
            this.dgvDesk.ReadOnly = true;
            this.dgvDesk.RowHeadersVisible = false;
            this.dgvDesk.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDesk.MultiSelect = false;
            this.dgvDesk.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDesk.BackgroundColor = System.Drawing.Color.White;
            this.dgvDesk.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.dgvDesk.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDesk_CellClick);
            this.btnOk.Name = "btnOk";
            this.btnOk.Location = new System.Drawing.Point(110, 412);
            this.btnOk.Size = new System.Drawing.Size(100, 43);
            this.btnOk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnOk.ButtonText = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(250, 412);
            this.btnCancel.Size = new System.Drawing.Size(100, 43);
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnCancel.ButtonText = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.dgvDesk.Columns.Add(new System.Windows.Forms.DataGridViewCheckBoxColumn() { Name = "colCheck", HeaderText = "选择" });
            this.dgvDesk.Columns.Add("colDrNo", "台号");
            this.dgvDesk.Columns.Add("colDrName", "桌台");
            this.ClientSize = new System.Drawing.Size(460, 480);
            this.Controls.Add(this.dgvDesk);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmFoodChooseDesk";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmFoodChooseDesk_Load);
            this.ResumeLayout(false);
        }
    }
}
