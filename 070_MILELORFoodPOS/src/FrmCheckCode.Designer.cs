namespace MILELOR.Food.POS
{
    partial class FrmCheckCode
    {
        private MILELOR.Food.ControlEx.LabelEx lblDesk;
        private MILELOR.Food.ControlEx.LabelEx lblCode;
        private MILELOR.Food.ControlEx.LabelEx lblInput;
        private MILELOR.Food.ControlEx.TextBoxEx txtCode;
        private MILELOR.Food.ControlEx.ButtonEx btnOk;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;

        private void InitializeComponent()
        {
            this.lblDesk = new MILELOR.Food.ControlEx.LabelEx();
            this.lblCode = new MILELOR.Food.ControlEx.LabelEx();
            this.lblInput = new MILELOR.Food.ControlEx.LabelEx();
            this.txtCode = new MILELOR.Food.ControlEx.TextBoxEx();
            this.btnOk = new MILELOR.Food.ControlEx.ButtonEx();
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx();
            this.SuspendLayout();
            this.lblDesk.Name = "lblDesk";
            this.lblDesk.Location = new System.Drawing.Point(30, 60);
            this.lblDesk.Size = new System.Drawing.Size(340, 26);
            this.lblCode.Name = "lblCode";
            this.lblCode.Location = new System.Drawing.Point(30, 96);
            this.lblCode.Size = new System.Drawing.Size(340, 50);
            this.lblCode.Font = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Bold);
            this.lblInput.Name = "lblInput";
            this.lblInput.Location = new System.Drawing.Point(30, 160);
            this.lblInput.Size = new System.Drawing.Size(80, 24);
            this.lblInput.Text = "结账码";
            this.txtCode.Name = "txtCode";
            this.txtCode.Location = new System.Drawing.Point(116, 156);
            this.txtCode.Size = new System.Drawing.Size(240, 29);
            this.txtCode.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCode_KeyDown);
            this.btnOk.Name = "btnOk";
            this.btnOk.Location = new System.Drawing.Point(90, 220);
            this.btnOk.Size = new System.Drawing.Size(100, 43);
            this.btnOk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnOk.ButtonText = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(210, 220);
            this.btnCancel.Size = new System.Drawing.Size(100, 43);
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnCancel.ButtonText = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.lblDesk);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.lblInput);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmCheckCode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmCheckCode_Load);
            this.ResumeLayout(false);
        }
    }
}
