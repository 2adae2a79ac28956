namespace MILELOR.Food.POS
{
    partial class FrmTmpItemName
    {
        private MILELOR.Food.ControlEx.LabelEx lblItem;
        private MILELOR.Food.ControlEx.LabelEx lblName;
        private MILELOR.Food.ControlEx.TextBoxEx txtName;
        private MILELOR.Food.ControlEx.ButtonEx btnOk;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;

        private void InitializeComponent()
        {
            this.lblItem = new MILELOR.Food.ControlEx.LabelEx();
            this.lblName = new MILELOR.Food.ControlEx.LabelEx();
            this.txtName = new MILELOR.Food.ControlEx.TextBoxEx();
            this.btnOk = new MILELOR.Food.ControlEx.ButtonEx();
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx();
            this.SuspendLayout();
            this.lblItem.Name = "lblItem";
            this.lblItem.Location = new System.Drawing.Point(30, 60);
            this.lblItem.Size = new System.Drawing.Size(340, 26);
            this.lblName.Name = "lblName";
            this.lblName.Location = new System.Drawing.Point(30, 104);
            this.lblName.Size = new System.Drawing.Size(80, 24);
            this.lblName.Text = "临时菜名";
            this.txtName.Name = "txtName";
            this.txtName.Location = new System.Drawing.Point(116, 100);
            this.txtName.Size = new System.Drawing.Size(240, 29);
            this.txtName.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtName_KeyDown);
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
            this.Controls.Add(this.lblItem);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmTmpItemName";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmTmpItemName_Load);
            this.ResumeLayout(false);
        }
    }
}
