// Written for the build: the 电子秤设置 page of the settings screen (FrmSetupNew.pnlElebalance);
// no part holds it. It carries only the controls that FrmSetupNew reads, writes and hooks.
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// 电子秤设置
    /// </summary>
    public partial class PanelElebalance : UserControl
    {
        public PanelElebalance()
        {
            InitializeComponent();
        }
    }
}
