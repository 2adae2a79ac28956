namespace MILELOR.Food.POS
{
    partial class FrmScanCodeOrder
    {
        private System.Windows.Forms.DataGridView dgvOrder;
        private MILELOR.Food.ControlEx.ButtonEx btnAccept;
        private MILELOR.Food.ControlEx.ButtonEx btnRefuse;
        private MILELOR.Food.ControlEx.ButtonEx btnRefresh;
        private MILELOR.Food.ControlEx.ButtonEx btnExit;

        private void InitializeComponent()
        {
            this.dgvOrder = new System.Windows.Forms.DataGridView();
            this.btnAccept = new MILELOR.Food.ControlEx.ButtonEx();
            this.btnRefuse = new MILELOR.Food.ControlEx.ButtonEx();
            this.btnRefresh = new MILELOR.Food.ControlEx.ButtonEx();
            this.btnExit = new MILELOR.Food.ControlEx.ButtonEx();
            this.SuspendLayout();
            this.dgvOrder.Name = "dgvOrder";
            this.dgvOrder.Location = new System.Drawing.Point(20, 56);
            this.dgvOrder.Size = new System.Drawing.Size(680, 380);
            this.dgvOrder.AllowUserToAddRows = false;
            this.dgvOrder.AllowUserToDeleteRows = false;
            this.dgvOrder.ReadOnly = true;
            this.dgvOrder.RowHeadersVisible = false;
            this.dgvOrder.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrder.MultiSelect = false;
            this.dgvOrder.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvOrder.BackgroundColor = System.Drawing.Color.White;
            this.dgvOrder.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Location = new System.Drawing.Point(90, 456);
            this.btnAccept.Size = new System.Drawing.Size(110, 43);
            this.btnAccept.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnAccept.ButtonText = "接单";
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            this.btnRefuse.Name = "btnRefuse";
            this.btnRefuse.Location = new System.Drawing.Point(230, 456);
            this.btnRefuse.Size = new System.Drawing.Size(110, 43);
            this.btnRefuse.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnRefuse.ButtonText = "拒单";
            this.btnRefuse.Click += new System.EventHandler(this.btnRefuse_Click);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Location = new System.Drawing.Point(370, 456);
            this.btnRefresh.Size = new System.Drawing.Size(110, 43);
            this.btnRefresh.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnRefresh.ButtonText = "刷新";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            this.btnExit.Name = "btnExit";
            this.btnExit.Location = new System.Drawing.Point(510, 456);
            this.btnExit.Size = new System.Drawing.Size(110, 43);
            this.btnExit.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnExit.ButtonText = "关闭";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            this.dgvOrder.Columns.Add("colOrderNo", "订单号");
            this.dgvOrder.Columns.Add("colDeskNo", "桌台");
            this.dgvOrder.Columns.Add("colTabletNo", "牌号");
            this.dgvOrder.Columns.Add("colTime", "下单时间");
            this.ClientSize = new System.Drawing.Size(720, 520);
            this.Controls.Add(this.dgvOrder);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.btnRefuse);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnExit);
            this.Name = "FrmScanCodeOrder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmScanCodeOrder_Load);
            this.ResumeLayout(false);
        }
    }
}
