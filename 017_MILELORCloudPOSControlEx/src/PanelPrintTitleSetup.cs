// Written for the build: the 小票标题设置 page of the settings screen (FrmSetupNew.pnlPrintTitleSetup);
// no part holds it. It carries only the controls that FrmSetupNew reads, writes and hooks.
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// 小票标题设置
    /// </summary>
    public partial class PanelPrintTitleSetup : UserControl
    {
        public PanelPrintTitleSetup()
        {
            InitializeComponent();
        }
    }
}
