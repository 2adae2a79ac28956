namespace MILELOR.Food.POS
{
    partial class FrmOutOfStock
    {
        private System.Windows.Forms.DataGridView dgvItem;
        private MILELOR.Food.ControlEx.ButtonEx btnAdd;
        private MILELOR.Food.ControlEx.ButtonEx btnDel;
        private MILELOR.Food.ControlEx.ButtonEx btnExit;

        private void InitializeComponent()
        {
            this.dgvItem = new System.Windows.Forms.DataGridView();
            this.btnAdd = new MILELOR.Food.ControlEx.ButtonEx();
            this.btnDel = new MILELOR.Food.ControlEx.ButtonEx();
            this.btnExit = new MILELOR.Food.ControlEx.ButtonEx();
            this.SuspendLayout();
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.Location = new System.Drawing.Point(20, 56);
            this.dgvItem.Size = new System.Drawing.Size(680, 380);
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.ReadOnly = true;
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItem.MultiSelect = false;
            this.dgvItem.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvItem.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Location = new System.Drawing.Point(160, 456);
            this.btnAdd.Size = new System.Drawing.Size(110, 43);
            this.btnAdd.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnAdd.ButtonText = "新增";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnDel.Name = "btnDel";
            this.btnDel.Location = new System.Drawing.Point(305, 456);
            this.btnDel.Size = new System.Drawing.Size(110, 43);
            this.btnDel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnDel.ButtonText = "删除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            this.btnExit.Name = "btnExit";
            this.btnExit.Location = new System.Drawing.Point(450, 456);
            this.btnExit.Size = new System.Drawing.Size(110, 43);
            this.btnExit.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnExit.ButtonText = "关闭";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            this.dgvItem.Columns.Add("colNo", "编码");
            this.dgvItem.Columns.Add("colName", "品项");
            this.dgvItem.Columns.Add("colSize", "规格");
            this.dgvItem.Columns.Add("colUnit", "单位");
            this.dgvItem.Columns.Add("colKqQty", "限量");
            this.dgvItem.Columns.Add("colUseQty", "已售");
            this.dgvItem.Columns.Add("colOddQty", "剩余");
            this.ClientSize = new System.Drawing.Size(720, 520);
            this.Controls.Add(this.dgvItem);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnExit);
            this.Name = "FrmOutOfStock";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmOutOfStock_Load);
            this.ResumeLayout(false);
        }
    }
}
