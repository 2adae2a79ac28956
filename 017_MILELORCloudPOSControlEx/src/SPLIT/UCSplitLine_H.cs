/*
 * A borderless, light grey UserControl one pixel high, used as a horizontal divider line. TabStop
 * is turned off so that keyboard focus skips it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx.SPLIT
{
    public class UCSplitLine_H : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public UCSplitLine_H()
        {
            InitializeComponent();
            this.TabStop = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// With AutoScaleMode set to None, the form's scaling does not change the default 100x1
        /// size.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(232, 232, 232);
            Name = "UCSplitLine_H";
            Size = new Size(100, 1);
            ResumeLayout(false);
        }
    }
}
