namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmVipIntegral
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblVipNo;
        private System.Windows.Forms.Label lblVipName;
        private System.Windows.Forms.Label lblIntegral;
        private System.Windows.Forms.Label lblInput;
        private System.Windows.Forms.Label lblMemo;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtIntegral;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtMemo;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnAdd;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSub;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnCancel;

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
            this.lblVipNo = new System.Windows.Forms.Label();
            this.lblVipName = new System.Windows.Forms.Label();
            this.lblIntegral = new System.Windows.Forms.Label();
            this.lblInput = new System.Windows.Forms.Label();
            this.lblMemo = new System.Windows.Forms.Label();
            this.txtIntegral = new MILELOR.Cloud.POS.ControlEx.TextBoxEx();
            this.txtMemo = new MILELOR.Cloud.POS.ControlEx.TextBoxEx();
            this.btnAdd = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnSub = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.SuspendLayout();
            // 
            // lblVipNo
            // 
            this.lblVipNo.Location = new System.Drawing.Point(20, 15);
            this.lblVipNo.Name = "lblVipNo";
            this.lblVipNo.Size = new System.Drawing.Size(360, 24);
            // 
            // lblVipName
            // 
            this.lblVipName.Location = new System.Drawing.Point(20, 45);
            this.lblVipName.Name = "lblVipName";
            this.lblVipName.Size = new System.Drawing.Size(360, 24);
            // 
            // lblIntegral
            // 
            this.lblIntegral.Location = new System.Drawing.Point(20, 75);
            this.lblIntegral.Name = "lblIntegral";
            this.lblIntegral.Size = new System.Drawing.Size(360, 24);
            // 
            // lblInput
            // 
            this.lblInput.Location = new System.Drawing.Point(20, 110);
            this.lblInput.Name = "lblInput";
            this.lblInput.Size = new System.Drawing.Size(90, 24);
            this.lblInput.Text = "积分：";
            // 
            // txtIntegral
            // 
            this.txtIntegral.Location = new System.Drawing.Point(110, 107);
            this.txtIntegral.Name = "txtIntegral";
            this.txtIntegral.Size = new System.Drawing.Size(250, 24);
            this.txtIntegral.TabIndex = 0;
            // 
            // lblMemo
            // 
            this.lblMemo.Location = new System.Drawing.Point(20, 145);
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.Size = new System.Drawing.Size(90, 24);
            this.lblMemo.Text = "备注：";
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(110, 142);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(250, 24);
            this.txtMemo.TabIndex = 1;
            // 
            // btnAdd
            // 
            this.btnAdd.ButtonText = "加积分";
            this.btnAdd.Location = new System.Drawing.Point(20, 185);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(110, 47);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnSub
            // 
            this.btnSub.ButtonText = "减积分";
            this.btnSub.Location = new System.Drawing.Point(140, 185);
            this.btnSub.Name = "btnSub";
            this.btnSub.Size = new System.Drawing.Size(110, 47);
            this.btnSub.TabIndex = 3;
            this.btnSub.Click += new System.EventHandler(this.btnSub_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonText = "取消(Esc)";
            this.btnCancel.Location = new System.Drawing.Point(260, 185);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 47);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmVipIntegral
            // 
            this.ClientSize = new System.Drawing.Size(390, 250);
            this.Controls.Add(this.lblVipNo);
            this.Controls.Add(this.lblVipName);
            this.Controls.Add(this.lblIntegral);
            this.Controls.Add(this.lblInput);
            this.Controls.Add(this.txtIntegral);
            this.Controls.Add(this.lblMemo);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnSub);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmVipIntegral";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "会员积分加减";
            this.ResumeLayout(false);
        }
    }
}
