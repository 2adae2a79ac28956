namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmStoreMorePay
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel flpPay;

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
            this.flpPay = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flpPay
            // 
            this.flpPay.AutoScroll = true;
            this.flpPay.Location = new System.Drawing.Point(1, 44);
            this.flpPay.Name = "flpPay";
            this.flpPay.Size = new System.Drawing.Size(468, 325);
            this.flpPay.TabIndex = 0;
            // 
            // FrmStoreMorePay
            // 
            this.ClientSize = new System.Drawing.Size(470, 370);
            this.Controls.Add(this.flpPay);
            this.Name = "FrmStoreMorePay";
            this.Text = "更多支付方式";
            this.Load += new System.EventHandler(this.FrmStoreMorePay_Load);
            this.ResumeLayout(false);
        }
    }
}
