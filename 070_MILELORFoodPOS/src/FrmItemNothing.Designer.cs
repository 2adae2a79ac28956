namespace MILELOR.Food.POS
{
    partial class FrmItemNothing
    {
        private MILELOR.Food.ControlEx.LabelEx lblKey;
        private MILELOR.Food.ControlEx.TextBoxEx txtKey;
        private MILELOR.Food.ControlEx.ButtonEx btnQuery;
        private System.Windows.Forms.DataGridView dgvItem;
        private MILELOR.Food.ControlEx.ButtonEx btnExit;

        private void InitializeComponent()
        {
            this.lblKey = new MILELOR.Food.ControlEx.LabelEx();
            this.txtKey = new MILELOR.Food.ControlEx.TextBoxEx();
            this.btnQuery = new MILELOR.Food.ControlEx.ButtonEx();
            this.dgvItem = new System.Windows.Forms.DataGridView();
            this.btnExit = new MILELOR.Food.ControlEx.ButtonEx();
            this.SuspendLayout();
            this.lblKey.Name = "lblKey";
            this.lblKey.Location = new System.Drawing.Point(20, 64);
            this.lblKey.Size = new System.Drawing.Size(50, 24);
            this.lblKey.Text = "品项";
            this.txtKey.Name = "txtKey";
            this.txtKey.Location = new System.Drawing.Point(76, 60);
            this.txtKey.Size = new System.Drawing.Size(240, 29);
            this.txtKey.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Location = new System.Drawing.Point(330, 54);
            this.btnQuery.Size = new System.Drawing.Size(100, 40);
            this.btnQuery.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnQuery.ButtonText = "查询";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.Location = new System.Drawing.Point(20, 104);
            this.dgvItem.Size = new System.Drawing.Size(680, 340);
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.ReadOnly = true;
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItem.MultiSelect = false;
            this.dgvItem.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvItem.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.btnExit.Name = "btnExit";
            this.btnExit.Location = new System.Drawing.Point(305, 460);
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
            this.Controls.Add(this.lblKey);
            this.Controls.Add(this.txtKey);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.dgvItem);
            this.Controls.Add(this.btnExit);
            this.Name = "FrmItemNothing";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmItemNothing_Load);
            this.ResumeLayout(false);
        }
    }
}
