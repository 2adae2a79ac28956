namespace MILELOR.Food.POS
{
    partial class UCtrlDeskSearch
    {
        private System.Windows.Forms.DataGridView dgvDeskInfo;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;

        private void InitializeComponent()
        {
            this.dgvDeskInfo = new System.Windows.Forms.DataGridView();
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx();
            this.SuspendLayout();
            this.dgvDeskInfo.Name = "dgvDeskInfo";
            this.dgvDeskInfo.Location = new System.Drawing.Point(0, 0);
            this.dgvDeskInfo.Size = new System.Drawing.Size(600, 420);
            this.dgvDeskInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvDeskInfo.DoubleClick += new System.EventHandler(this.dgvDeskInfo_Click);
            this.dgvDeskInfo.AllowUserToAddRows = false;
            this.dgvDeskInfo.AllowUserToDeleteRows = false;
            this.dgvDeskInfo.ReadOnly = true;
            this.dgvDeskInfo.RowHeadersVisible = false;
            this.dgvDeskInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDeskInfo.MultiSelect = false;
            this.dgvDeskInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDeskInfo.BackgroundColor = System.Drawing.Color.White;
            this.dgvDeskInfo.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(490, 430);
            this.btnCancel.Size = new System.Drawing.Size(100, 43);
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnCancel.ButtonText = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.dgvDeskInfo.Columns.Add("colDrNo", "台号");
            this.dgvDeskInfo.Columns.Add("colDrName", "桌台");
            this.dgvDeskInfo.Columns.Add("colStatus", "状态");
            this.dgvDeskInfo.Columns.Add("colPeople", "人数");
            this.ClientSize = new System.Drawing.Size(600, 480);
            this.Controls.Add(this.dgvDeskInfo);
            this.Controls.Add(this.btnCancel);
            this.Name = "UCtrlDeskSearch";
            this.ResumeLayout(false);
        }
    }
}
