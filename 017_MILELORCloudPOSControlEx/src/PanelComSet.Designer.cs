namespace MILELOR.Cloud.POS.ControlEx
{
    partial class PanelComSet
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

        /// <summary>
        /// Plain layout: every control the settings screen drives, stacked from the top.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbXzbBaudRate = new System.Windows.Forms.ComboBox();
            this.cmbXzbPortName = new System.Windows.Forms.ComboBox();
            // 
            // cmbXzbBaudRate
            // 
            this.cmbXzbBaudRate.Name = "cmbXzbBaudRate";
            this.cmbXzbBaudRate.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbXzbBaudRate.TabIndex = 0;
            // 
            // cmbXzbPortName
            // 
            this.cmbXzbPortName.Name = "cmbXzbPortName";
            this.cmbXzbPortName.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbXzbPortName.TabIndex = 1;
            // 
            // PanelComSet
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.cmbXzbPortName);
            this.Controls.Add(this.cmbXzbBaudRate);
            this.Name = "PanelComSet";
            this.Size = new System.Drawing.Size(640, 600);
        }

        public System.Windows.Forms.ComboBox cmbXzbBaudRate;
        public System.Windows.Forms.ComboBox cmbXzbPortName;
    }
}
