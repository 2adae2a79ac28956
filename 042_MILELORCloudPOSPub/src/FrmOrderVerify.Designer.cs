namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmOrderVerify
    {
        private System.ComponentModel.IContainer components = null;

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
            this.SuspendLayout();
            // 
            // FrmOrderVerify
            // 
            this.ClientSize = new System.Drawing.Size(470, 370);
            this.Name = "FrmOrderVerify";
            this.Text = "订单核销";
            this.ResumeLayout(false);
        }
    }
}
