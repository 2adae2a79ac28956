// Written for the build: the 小钻柜显屏设置 page of the settings screen (FrmSetupNew.pnlComSet);
// no part holds it. It carries only the controls that FrmSetupNew reads, writes and hooks.
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// 小钻柜显屏设置
    /// </summary>
    public partial class PanelComSet : UserControl
    {
        public PanelComSet()
        {
            InitializeComponent();
        }
    }
}
