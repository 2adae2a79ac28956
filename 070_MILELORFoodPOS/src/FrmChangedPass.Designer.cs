namespace MILELOR.Food.POS
{
    partial class FrmChangedPass
    {
        private MILELOR.Food.ControlEx.LabelEx lblOper;
        private MILELOR.Food.ControlEx.LabelEx lblOldPwd;
        private MILELOR.Food.ControlEx.TextBoxEx txtOldPwd;
        private MILELOR.Food.ControlEx.LabelEx lblNewPwd;
        private MILELOR.Food.ControlEx.TextBoxEx txtNewPwd;
        private MILELOR.Food.ControlEx.LabelEx lblNewPwd2;
        private MILELOR.Food.ControlEx.TextBoxEx txtNewPwd2;
        private MILELOR.Food.ControlEx.ButtonEx btnOk;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;

        private void InitializeComponent()
        {
            this.lblOper = new MILELOR.Food.ControlEx.LabelEx();
            this.lblOldPwd = new MILELOR.Food.ControlEx.LabelEx();
            this.txtOldPwd = new MILELOR.Food.ControlEx.TextBoxEx();
            this.lblNewPwd = new MILELOR.Food.ControlEx.LabelEx();
            this.txtNewPwd = new MILELOR.Food.ControlEx.TextBoxEx();
            this.lblNewPwd2 = new MILELOR.Food.ControlEx.LabelEx();
            this.txtNewPwd2 = new MILELOR.Food.ControlEx.TextBoxEx();
            this.btnOk = new MILELOR.Food.ControlEx.ButtonEx();
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx();
            this.SuspendLayout();
            this.lblOper.Name = "lblOper";
            this.lblOper.Location = new System.Drawing.Point(30, 60);
            this.lblOper.Size = new System.Drawing.Size(340, 26);
            this.lblOldPwd.Name = "lblOldPwd";
            this.lblOldPwd.Location = new System.Drawing.Point(30, 100);
            this.lblOldPwd.Size = new System.Drawing.Size(80, 24);
            this.lblOldPwd.Text = "旧密码";
            this.txtOldPwd.Name = "txtOldPwd";
            this.txtOldPwd.Location = new System.Drawing.Point(116, 96);
            this.txtOldPwd.Size = new System.Drawing.Size(240, 29);
            this.txtOldPwd.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtOldPwd.PasswordChar = '*';
            this.lblNewPwd.Name = "lblNewPwd";
            this.lblNewPwd.Location = new System.Drawing.Point(30, 140);
            this.lblNewPwd.Size = new System.Drawing.Size(80, 24);
            this.lblNewPwd.Text = "新密码";
            this.txtNewPwd.Name = "txtNewPwd";
            this.txtNewPwd.Location = new System.Drawing.Point(116, 136);
            this.txtNewPwd.Size = new System.Drawing.Size(240, 29);
            this.txtNewPwd.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtNewPwd.PasswordChar = '*';
            this.lblNewPwd2.Name = "lblNewPwd2";
            this.lblNewPwd2.Location = new System.Drawing.Point(30, 180);
            this.lblNewPwd2.Size = new System.Drawing.Size(80, 24);
            this.lblNewPwd2.Text = "确认密码";
            this.txtNewPwd2.Name = "txtNewPwd2";
            this.txtNewPwd2.Location = new System.Drawing.Point(116, 176);
            this.txtNewPwd2.Size = new System.Drawing.Size(240, 29);
            this.txtNewPwd2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtNewPwd2.PasswordChar = '*';
            this.btnOk.Name = "btnOk";
            this.btnOk.Location = new System.Drawing.Point(90, 230);
            this.btnOk.Size = new System.Drawing.Size(100, 43);
            this.btnOk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnOk.ButtonText = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(210, 230);
            this.btnCancel.Size = new System.Drawing.Size(100, 43);
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnCancel.ButtonText = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.lblOper);
            this.Controls.Add(this.lblOldPwd);
            this.Controls.Add(this.txtOldPwd);
            this.Controls.Add(this.lblNewPwd);
            this.Controls.Add(this.txtNewPwd);
            this.Controls.Add(this.lblNewPwd2);
            this.Controls.Add(this.txtNewPwd2);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmChangedPass";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmChangedPass_Load);
            this.ResumeLayout(false);
        }
    }
}
