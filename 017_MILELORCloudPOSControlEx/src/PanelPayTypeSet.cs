// Written for the build: the 支付方式设置 page of the settings screen (FrmSetupNew.pnlPayTypeSet);
// no part holds it. It carries only the controls that FrmSetupNew reads, writes and hooks.
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// 支付方式设置
    /// </summary>
    public partial class PanelPayTypeSet : UserControl
    {
        public PanelPayTypeSet()
        {
            InitializeComponent();
        }
    }
}
