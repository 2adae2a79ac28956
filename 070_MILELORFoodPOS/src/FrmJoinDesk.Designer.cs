namespace MILELOR.Food.POS
{
    partial class FrmJoinDesk
    {
        private MILELOR.Food.ControlEx.LabelEx lblDesk;
        private MILELOR.Food.ControlEx.LabelEx lblNumber;
        private MILELOR.Food.ControlEx.TextBoxEx txtNumber;
        private MILELOR.Food.ControlEx.ButtonEx btnOk;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;

        private void InitializeComponent()
        {
            this.lblDesk = new MILELOR.Food.ControlEx.LabelEx();
            this.lblNumber = new MILELOR.Food.ControlEx.LabelEx();
            this.txtNumber = new MILELOR.Food.ControlEx.TextBoxEx();
            this.btnOk = new MILELOR.Food.ControlEx.ButtonEx();
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx();
            this.SuspendLayout();
            this.lblDesk.Name = "lblDesk";
            this.lblDesk.Location = new System.Drawing.Point(30, 60);
            this.lblDesk.Size = new System.Drawing.Size(340, 26);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Location = new System.Drawing.Point(30, 104);
            this.lblNumber.Size = new System.Drawing.Size(80, 24);
            this.lblNumber.Text = "人数";
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Location = new System.Drawing.Point(116, 100);
            this.txtNumber.Size = new System.Drawing.Size(240, 29);
            this.txtNumber.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNumber_KeyDown);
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
            this.Controls.Add(this.lblDesk);
            this.Controls.Add(this.lblNumber);
            this.Controls.Add(this.txtNumber);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmJoinDesk";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmJoinDesk_Load);
            this.ResumeLayout(false);
        }
    }
}
