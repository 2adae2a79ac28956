namespace MILELOR.Food.POS
{
    partial class FrmSnackPay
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
            this.components = new System.ComponentModel.Container();
            this.panelEx1 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.pnlTitle.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(725, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(689, 0);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(50, 25);
            this.lblTitle.Text = "结算";
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.label1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.Location = new System.Drawing.Point(2, -25);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(725, 423);
            this.panelEx1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.FromArgb(151, 151, 151);
            this.label1.Location = new System.Drawing.Point(2, -6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(714, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "_____________________________________________________________________________________________________________________________";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // FrmSnackPay
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(729, 400);
            this.Controls.Add(this.panelEx1);
            this.Name = "FrmSnackPay";
            this.Text = "结算";
            this.Load += new System.EventHandler(this.FrmSnackPay_Load);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private MILELOR.Food.ControlEx.PanelEx panelEx1;
        private System.Windows.Forms.Label label1;
    }
}
