namespace MILELOR.Food.POS
{
    partial class FrmFreeOrder
    {
        private MILELOR.Food.ControlEx.LabelEx lblTotal;
        private MILELOR.Food.ControlEx.LabelEx lblFreeAmt;
        private MILELOR.Food.ControlEx.TextBoxEx txtFreeAmt;
        private MILELOR.Food.ControlEx.ButtonEx btnOk;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;

        private void InitializeComponent()
        {
            this.lblTotal = new MILELOR.Food.ControlEx.LabelEx();
            this.lblFreeAmt = new MILELOR.Food.ControlEx.LabelEx();
            this.txtFreeAmt = new MILELOR.Food.ControlEx.TextBoxEx();
            this.btnOk = new MILELOR.Food.ControlEx.ButtonEx();
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx();
            this.SuspendLayout();
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Location = new System.Drawing.Point(30, 60);
            this.lblTotal.Size = new System.Drawing.Size(340, 26);
            this.lblFreeAmt.Name = "lblFreeAmt";
            this.lblFreeAmt.Location = new System.Drawing.Point(30, 104);
            this.lblFreeAmt.Size = new System.Drawing.Size(80, 24);
            this.lblFreeAmt.Text = "免单金额";
            this.txtFreeAmt.Name = "txtFreeAmt";
            this.txtFreeAmt.Location = new System.Drawing.Point(116, 100);
            this.txtFreeAmt.Size = new System.Drawing.Size(240, 29);
            this.txtFreeAmt.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtFreeAmt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFreeAmt_KeyDown);
            this.btnOk.Name = "btnOk";
            this.btnOk.Location = new System.Drawing.Point(90, 170);
            this.btnOk.Size = new System.Drawing.Size(100, 43);
            this.btnOk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnOk.ButtonText = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(210, 170);
            this.btnCancel.Size = new System.Drawing.Size(100, 43);
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnCancel.ButtonText = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.ClientSize = new System.Drawing.Size(400, 250);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.lblFreeAmt);
            this.Controls.Add(this.txtFreeAmt);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmFreeOrder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmFreeOrder_Load);
            this.ResumeLayout(false);
        }
    }
}
