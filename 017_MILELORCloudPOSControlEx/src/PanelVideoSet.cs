// Written for the build: the 视频叠加设置 page of the settings screen (FrmSetupNew.pnlVideoSet);
// no part holds it. It carries only the controls that FrmSetupNew reads, writes and hooks.
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// 视频叠加设置
    /// </summary>
    public partial class PanelVideoSet : UserControl
    {
        public PanelVideoSet()
        {
            InitializeComponent();
        }
    }
}
