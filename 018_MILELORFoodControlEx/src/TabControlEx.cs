using System.Windows.Forms;

namespace MILELOR.Food.ControlEx
{
    public class TabControlEx : TabControl
    {
    }
}
