namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmSaleSelItem
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvItem;
        private System.Windows.Forms.Panel pnlButtons;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnOK;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnEsc;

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
            this.dgvItem = new System.Windows.Forms.DataGridView();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnOK = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnEsc = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.SuspendLayout();
            // 
            // dgvItem
            // 
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvItem.BackgroundColor = System.Drawing.Color.White;
            this.dgvItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItem.MultiSelect = false;
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.ReadOnly = true;
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowTemplate.Height = 36;
            this.dgvItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItem.Columns.Add("colSubNo", "商品编码");
            this.dgvItem.Columns.Add("colBarcode", "条码");
            this.dgvItem.Columns.Add("colName", "商品名称");
            this.dgvItem.Columns.Add("colPrice", "售价");
            this.dgvItem.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItem_CellDoubleClick);
            // 
            // btnOK
            // 
            this.btnOK.ButtonText = "确定";
            this.btnOK.Location = new System.Drawing.Point(370, 10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 40);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnEsc
            // 
            this.btnEsc.ButtonText = "取消";
            this.btnEsc.Location = new System.Drawing.Point(480, 10);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(100, 40);
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Controls.Add(this.btnEsc);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Height = 60;
            this.pnlButtons.Name = "pnlButtons";
            // 
            // FrmSaleSelItem
            // 
            this.ClientSize = new System.Drawing.Size(600, 420);
            this.Controls.Add(this.dgvItem);
            this.Controls.Add(this.pnlButtons);
            this.dgvItem.BringToFront();
            this.KeyPreview = true;
            this.Name = "FrmSaleSelItem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
