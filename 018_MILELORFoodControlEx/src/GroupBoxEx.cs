using System.ComponentModel;
using System.Windows.Forms;

namespace MILELOR.Food.ControlEx
{
    public class GroupBoxEx : GroupBox
    {
        public GroupBoxEx()
        {
        }

        public GroupBoxEx(IContainer container) : this()
        {
            container.Add(this);
        }
    }
}
