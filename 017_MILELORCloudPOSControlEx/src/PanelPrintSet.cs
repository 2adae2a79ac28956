// Written for the build: the 小票打印设置 page of the settings screen (FrmSetupNew.PnlPrintSet);
// no part holds it. It carries only the controls that FrmSetupNew reads, writes and hooks.
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// 小票打印设置
    /// </summary>
    public partial class PanelPrintSet : UserControl
    {
        public PanelPrintSet()
        {
            InitializeComponent();
        }
    }
}
