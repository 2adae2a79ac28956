/*
 * Swaps which of two detail panels fills the print setup area, pnlPrint1 or pnlTDPrint1, whenever
 * the btnTDPrint toggle changes, then refreshes the one now shown.
 */
using System.Windows.Forms;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.POS.Base.Setup
{
    public partial class pnlPrintSetup : UserControl
    {
        public pnlPrintSetup()
        {
            InitializeComponent();
        }

        private void btnTDPrint_CheckedChanged(object sender, CheckedEventArgs e)
        {
            // Both panels dock to fill pnlMain, so exactly one is made visible at a time.
            if (btnTDPrint.Checked)
            {
                pnlPrint1.Visible = false;
                pnlTDPrint1.Visible = true;
                pnlTDPrint1.RefreshData();
            }
            else
            {
                pnlTDPrint1.Visible = false;
                pnlPrint1.Visible = true;
                pnlPrint1.RefreshData();
            }
        }
    }
}
