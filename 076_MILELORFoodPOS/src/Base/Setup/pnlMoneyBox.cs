/*
 * Settings panel whose constructor only builds the designer-made customer-display and cash-drawer
 * controls.
 */
using MILELOR.Food.POS.BLL;
using System.IO.Ports;
using System.Windows.Forms;

namespace MILELOR.Food.POS.Base.Setup
{
    public partial class pnlMoneyBox : UserControl
    {
        public pnlMoneyBox()
        {
            InitializeComponent();
        }

    }
}
