namespace MILELOR.Cloud.POS.ControlEx
{
    partial class PanelPrintTitleSetup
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
            // 
            // PanelPrintTitleSetup
            // 
            this.AutoScroll = true;
            this.Name = "PanelPrintTitleSetup";
            this.Size = new System.Drawing.Size(640, 600);
        }

    }
}
