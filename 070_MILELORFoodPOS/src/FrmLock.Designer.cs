namespace MILELOR.Food.POS
{
    partial class FrmLock
    {
        private MILELOR.Food.ControlEx.LabelEx lblOper;
        private MILELOR.Food.ControlEx.LabelEx lblPwd;
        private MILELOR.Food.ControlEx.TextBoxEx txtPwd;
        private MILELOR.Food.ControlEx.LabelEx lblTip;
        private MILELOR.Food.ControlEx.ButtonEx btnUnLock;

        private void InitializeComponent()
        {
            this.lblOper = new MILELOR.Food.ControlEx.LabelEx();
            this.lblPwd = new MILELOR.Food.ControlEx.LabelEx();
            this.txtPwd = new MILELOR.Food.ControlEx.TextBoxEx();
            this.lblTip = new MILELOR.Food.ControlEx.LabelEx();
            this.btnUnLock = new MILELOR.Food.ControlEx.ButtonEx();
            this.SuspendLayout();
            this.lblOper.Name = "lblOper";
            this.lblOper.Location = new System.Drawing.Point(30, 60);
            this.lblOper.Size = new System.Drawing.Size(340, 26);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Location = new System.Drawing.Point(30, 104);
            this.lblPwd.Size = new System.Drawing.Size(80, 24);
            this.lblPwd.Text = "密码";
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Location = new System.Drawing.Point(116, 100);
            this.txtPwd.Size = new System.Drawing.Size(240, 29);
            this.txtPwd.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPwd_KeyDown);
            this.lblTip.Name = "lblTip";
            this.lblTip.Location = new System.Drawing.Point(30, 136);
            this.lblTip.Size = new System.Drawing.Size(340, 24);
            this.lblTip.ForeColor = System.Drawing.Color.Red;
            this.btnUnLock.Name = "btnUnLock";
            this.btnUnLock.Location = new System.Drawing.Point(150, 170);
            this.btnUnLock.Size = new System.Drawing.Size(100, 43);
            this.btnUnLock.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnUnLock.ButtonText = "解锁";
            this.btnUnLock.Click += new System.EventHandler(this.btnUnLock_Click);
            this.ClientSize = new System.Drawing.Size(400, 250);
            this.Controls.Add(this.lblOper);
            this.Controls.Add(this.lblPwd);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.btnUnLock);
            this.Name = "FrmLock";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmLock_Load);
            this.ResumeLayout(false);
        }
    }
}
