// Written for the build: the 常用功能设置 page of the settings screen (FrmSetupNew.pnlNewMainSet);
// no part holds it. It carries only the controls that FrmSetupNew reads, writes and hooks.
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// 常用功能设置
    /// </summary>
    public partial class PanelNewMainSet : UserControl
    {
        public PanelNewMainSet()
        {
            InitializeComponent();
        }
    }
}
