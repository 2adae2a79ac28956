namespace MILELOR.Food.POS
{
    partial class FrmSelOption
    {
        private System.Windows.Forms.ListBox lstOption;
        private MILELOR.Food.ControlEx.ButtonEx btnOK;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;

        private void InitializeComponent()
        {
            this.lstOption = new System.Windows.Forms.ListBox();
            this.btnOK = new MILELOR.Food.ControlEx.ButtonEx();
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx();
            this.SuspendLayout();
            this.lstOption.Name = "lstOption";
            this.lstOption.Location = new System.Drawing.Point(20, 56);
            this.lstOption.Size = new System.Drawing.Size(360, 320);
            this.lstOption.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lstOption.DoubleClick += new System.EventHandler(this.lstOption_DoubleClick);
            this.btnOK.Name = "btnOK";
            this.btnOK.Location = new System.Drawing.Point(90, 396);
            this.btnOK.Size = new System.Drawing.Size(100, 43);
            this.btnOK.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnOK.ButtonText = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(210, 396);
            this.btnCancel.Size = new System.Drawing.Size(100, 43);
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnCancel.ButtonText = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.ClientSize = new System.Drawing.Size(400, 460);
            this.Controls.Add(this.lstOption);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmSelOption";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmSelOption_Load);
            this.ResumeLayout(false);
        }
    }
}
