namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmComboBox
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cboData;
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
            this.cboData = new System.Windows.Forms.ComboBox();
            this.btnOK = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnEsc = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.SuspendLayout();
            // 
            // cboData
            // 
            this.cboData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboData.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.cboData.Location = new System.Drawing.Point(20, 60);
            this.cboData.Name = "cboData";
            this.cboData.Size = new System.Drawing.Size(360, 33);
            this.cboData.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.ButtonText = "确定";
            this.btnOK.Location = new System.Drawing.Point(170, 120);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 40);
            this.btnOK.TabIndex = 1;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnEsc
            // 
            this.btnEsc.ButtonText = "取消";
            this.btnEsc.Location = new System.Drawing.Point(280, 120);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(100, 40);
            this.btnEsc.TabIndex = 2;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // FrmComboBox
            // 
            this.ClientSize = new System.Drawing.Size(400, 180);
            this.Controls.Add(this.cboData);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnEsc);
            this.KeyPreview = true;
            this.Name = "FrmComboBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
