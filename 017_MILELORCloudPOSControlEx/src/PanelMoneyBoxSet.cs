// Written for the build: the 钱箱客显设置 page of the settings screen (FrmSetupNew.pnlMoneyBoxSet);
// no part holds it. It carries only the controls that FrmSetupNew reads, writes and hooks.
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// 钱箱客显设置
    /// </summary>
    public partial class PanelMoneyBoxSet : UserControl
    {
        public PanelMoneyBoxSet()
        {
            InitializeComponent();
        }
    }
}
