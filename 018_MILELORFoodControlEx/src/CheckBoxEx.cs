using System.ComponentModel;
using System.Windows.Forms;

namespace MILELOR.Food.ControlEx
{
    public class CheckBoxEx : CheckBox
    {
        public CheckBoxEx()
        {
        }

        public CheckBoxEx(IContainer container) : this()
        {
            container.Add(this);
        }
    }
}
