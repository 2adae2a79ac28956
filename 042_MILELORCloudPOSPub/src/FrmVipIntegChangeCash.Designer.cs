namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmVipIntegChangeCash
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblVipNo;
        private System.Windows.Forms.Label lblOldIntegral;
        private System.Windows.Forms.Label lblRule;
        private System.Windows.Forms.Label lblInput;
        private System.Windows.Forms.Label lblMemo;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtIntegral;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtMemo;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnOk;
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
            this.lblOldIntegral = new System.Windows.Forms.Label();
            this.lblRule = new System.Windows.Forms.Label();
            this.lblInput = new System.Windows.Forms.Label();
            this.lblMemo = new System.Windows.Forms.Label();
            this.txtIntegral = new MILELOR.Cloud.POS.ControlEx.TextBoxEx();
            this.txtMemo = new MILELOR.Cloud.POS.ControlEx.TextBoxEx();
            this.btnOk = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnCancel = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.SuspendLayout();
            // 
            // lblVipNo
            // 
            this.lblVipNo.Location = new System.Drawing.Point(20, 15);
            this.lblVipNo.Name = "lblVipNo";
            this.lblVipNo.Size = new System.Drawing.Size(420, 24);
            // 
            // lblOldIntegral
            // 
            this.lblOldIntegral.Location = new System.Drawing.Point(20, 45);
            this.lblOldIntegral.Name = "lblOldIntegral";
            this.lblOldIntegral.Size = new System.Drawing.Size(420, 24);
            // 
            // lblRule
            // 
            this.lblRule.Location = new System.Drawing.Point(20, 75);
            this.lblRule.Name = "lblRule";
            this.lblRule.Size = new System.Drawing.Size(420, 24);
            // 
            // lblInput
            // 
            this.lblInput.Location = new System.Drawing.Point(20, 110);
            this.lblInput.Name = "lblInput";
            this.lblInput.Size = new System.Drawing.Size(90, 24);
            this.lblInput.Text = "返利积分：";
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
            // btnOk
            // 
            this.btnOk.ButtonText = "确定(Enter)";
            this.btnOk.Location = new System.Drawing.Point(90, 185);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 47);
            this.btnOk.TabIndex = 2;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonText = "取消(Esc)";
            this.btnCancel.Location = new System.Drawing.Point(230, 185);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 47);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmVipIntegChangeCash
            // 
            this.ClientSize = new System.Drawing.Size(460, 250);
            this.Controls.Add(this.lblVipNo);
            this.Controls.Add(this.lblOldIntegral);
            this.Controls.Add(this.lblRule);
            this.Controls.Add(this.lblInput);
            this.Controls.Add(this.txtIntegral);
            this.Controls.Add(this.lblMemo);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmVipIntegChangeCash";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "积分转储值";
            this.ResumeLayout(false);
        }
    }
}
