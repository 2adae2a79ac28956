// Written for the build: the 餐饮/标签打印设置 page of the settings screen (FrmSetupNew.pnlFoodSetup);
// no part holds it. It carries only the controls that FrmSetupNew reads, writes and hooks.
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// 餐饮/标签打印设置
    /// </summary>
    public partial class PanelFoodSetup : UserControl
    {
        public PanelFoodSetup()
        {
            InitializeComponent();
        }
    }
}
