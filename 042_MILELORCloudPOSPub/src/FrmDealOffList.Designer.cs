namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmDealOffList
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lblTitle = new System.Windows.Forms.Label();
            this.dgvDeal = new System.Windows.Forms.DataGridView();
            this.dgvPay = new System.Windows.Forms.DataGridView();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPay)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(640, 40);
            this.lblTitle.Text = "交班查询";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvDeal
            // 
            this.dgvDeal.AllowUserToAddRows = false;
            this.dgvDeal.AllowUserToDeleteRows = false;
            this.dgvDeal.ReadOnly = true;
            this.dgvDeal.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDeal.MultiSelect = false;
            this.dgvDeal.Columns.Add("deal_no", "交班单号");
            this.dgvDeal.Columns.Add("oper_id", "收银员");
            this.dgvDeal.Columns.Add("start_date", "开始时间");
            this.dgvDeal.Columns.Add("end_date", "结束时间");
            this.dgvDeal.Location = new System.Drawing.Point(10, 50);
            this.dgvDeal.Name = "dgvDeal";
            this.dgvDeal.Size = new System.Drawing.Size(620, 220);
            this.dgvDeal.SelectionChanged += new System.EventHandler(this.dgvDeal_SelectionChanged);
            // 
            // dgvPay
            // 
            this.dgvPay.AllowUserToAddRows = false;
            this.dgvPay.AllowUserToDeleteRows = false;
            this.dgvPay.ReadOnly = true;
            this.dgvPay.Columns.Add("pay_name", "付款方式");
            this.dgvPay.Columns.Add("paysum", "金额");
            this.dgvPay.Location = new System.Drawing.Point(10, 280);
            this.dgvPay.Name = "dgvPay";
            this.dgvPay.Size = new System.Drawing.Size(620, 150);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(530, 440);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 36);
            this.btnClose.Text = "关闭(Esc)";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmDealOffList
            // 
            this.ClientSize = new System.Drawing.Size(640, 486);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.dgvDeal);
            this.Controls.Add(this.dgvPay);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "FrmDealOffList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "交班查询";
            this.Load += new System.EventHandler(this.FrmDealOffList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPay)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.DataGridView dgvDeal;
        private System.Windows.Forms.DataGridView dgvPay;
        private System.Windows.Forms.Button btnClose;
    }
}
