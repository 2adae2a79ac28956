namespace MILELOR.Food.POS
{
    partial class FrmMenuSet
    {
        private MILELOR.Food.ControlEx.LabelEx lblName;
        private MILELOR.Food.ControlEx.TextBoxEx txtName;
        private MILELOR.Food.ControlEx.LabelEx lblHotKey;
        private MILELOR.Food.ControlEx.TextBoxEx txtHotKey;
        private MILELOR.Food.ControlEx.ButtonEx btnHide;
        private MILELOR.Food.ControlEx.ButtonEx btnUp;
        private MILELOR.Food.ControlEx.ButtonEx btnDown;
        private MILELOR.Food.ControlEx.ButtonEx btnSave;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;

        private void InitializeComponent()
        {
            this.lblName = new MILELOR.Food.ControlEx.LabelEx();
            this.txtName = new MILELOR.Food.ControlEx.TextBoxEx();
            this.lblHotKey = new MILELOR.Food.ControlEx.LabelEx();
            this.txtHotKey = new MILELOR.Food.ControlEx.TextBoxEx();
            this.btnHide = new MILELOR.Food.ControlEx.ButtonEx();
            this.btnUp = new MILELOR.Food.ControlEx.ButtonEx();
            this.btnDown = new MILELOR.Food.ControlEx.ButtonEx();
            this.btnSave = new MILELOR.Food.ControlEx.ButtonEx();
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx();
            this.SuspendLayout();
            this.lblName.Text = "菜单名称";
            this.lblName.Location = new System.Drawing.Point(30, 64);
            this.lblName.Size = new System.Drawing.Size(80, 24);
            this.txtName.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtName.Location = new System.Drawing.Point(116, 60);
            this.txtName.Size = new System.Drawing.Size(240, 29);
            this.lblHotKey.Text = "热键";
            this.lblHotKey.Location = new System.Drawing.Point(30, 104);
            this.lblHotKey.Size = new System.Drawing.Size(80, 24);
            this.txtHotKey.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtHotKey.Location = new System.Drawing.Point(116, 100);
            this.txtHotKey.Size = new System.Drawing.Size(240, 29);
            this.btnHide.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnHide.ButtonText = "隐藏";
            this.btnHide.Location = new System.Drawing.Point(20, 150);
            this.btnHide.Size = new System.Drawing.Size(62, 43);
            this.btnHide.Click += new System.EventHandler(this.btnHide_Click);
            this.btnUp.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnUp.ButtonText = "上移";
            this.btnUp.Location = new System.Drawing.Point(88, 150);
            this.btnUp.Size = new System.Drawing.Size(62, 43);
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            this.btnDown.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnDown.ButtonText = "下移";
            this.btnDown.Location = new System.Drawing.Point(156, 150);
            this.btnDown.Size = new System.Drawing.Size(62, 43);
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            this.btnSave.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnSave.ButtonText = "修改";
            this.btnSave.Location = new System.Drawing.Point(224, 150);
            this.btnSave.Size = new System.Drawing.Size(62, 43);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Default;
            this.btnCancel.ButtonText = "取消";
            this.btnCancel.Location = new System.Drawing.Point(292, 150);
            this.btnCancel.Size = new System.Drawing.Size(62, 43);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.ClientSize = new System.Drawing.Size(376, 210);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblHotKey);
            this.Controls.Add(this.txtHotKey);
            this.Controls.Add(this.btnHide);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmMenuSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmMenuSet_Load);
            this.ResumeLayout(false);
        }
    }
}
