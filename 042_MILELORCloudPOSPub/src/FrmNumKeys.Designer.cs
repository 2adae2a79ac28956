namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmNumKeys
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtResult;
        private System.Windows.Forms.Panel pnlNumKey;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnEnter;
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
            this.txtResult = new System.Windows.Forms.TextBox();
            this.pnlNumKey = new System.Windows.Forms.Panel();
            this.btnEnter = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnEsc = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.SuspendLayout();
            // 
            // txtResult
            // 
            this.txtResult.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.txtResult.Location = new System.Drawing.Point(20, 50);
            this.txtResult.Name = "txtResult";
            this.txtResult.Size = new System.Drawing.Size(300, 39);
            this.txtResult.TabIndex = 0;
            // 
            // pnlNumKey: 1-9、0、.、退格
            // 
            this.pnlNumKey.Location = new System.Drawing.Point(20, 100);
            this.pnlNumKey.Name = "pnlNumKey";
            this.pnlNumKey.Size = new System.Drawing.Size(300, 240);
            string[] keys = new string[] { "7", "8", "9", "4", "5", "6", "1", "2", "3", "0", ".", "del" };
            for (int i = 0; i < keys.Length; i++)
            {
                MILELOR.Cloud.POS.ControlEx.Bntex key = new MILELOR.Cloud.POS.ControlEx.Bntex();
                key.ButtonText = keys[i] == "del" ? "←" : keys[i];
                key.Tag = keys[i];
                key.TabStop = false;
                key.Size = new System.Drawing.Size(96, 56);
                key.Location = new System.Drawing.Point(i % 3 * 102, i / 3 * 60);
                key.Click += new System.EventHandler(this.NumKey_Click);
                this.pnlNumKey.Controls.Add(key);
            }
            // 
            // btnEnter
            // 
            this.btnEnter.ButtonText = "确定";
            this.btnEnter.Location = new System.Drawing.Point(20, 350);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(145, 50);
            this.btnEnter.TabStop = false;
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // btnEsc
            // 
            this.btnEsc.ButtonText = "取消";
            this.btnEsc.Location = new System.Drawing.Point(175, 350);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(145, 50);
            this.btnEsc.TabStop = false;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // FrmNumKeys
            // 
            this.ClientSize = new System.Drawing.Size(340, 420);
            this.Controls.Add(this.txtResult);
            this.Controls.Add(this.pnlNumKey);
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.btnEsc);
            this.KeyPreview = true;
            this.Name = "FrmNumKeys";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
