/*
 * User control holding item-sale settings: grouped yes/no toggles plus a sold-out sales-policy
 * drop-down, all built by InitializeComponent.
 */
using System.Windows.Forms;

namespace MILELOR.Food.POS.Base.Setup
{
    public partial class pnlItemSet : UserControl
    {
        public pnlItemSet()
        {
            // Creates, positions and docks every group box and toggle before use.
            InitializeComponent();
        }
    }
}
