using System.ComponentModel;
using System.Windows.Forms;

namespace MILELOR.Food.ControlEx
{
    public class ComboBoxEx : ComboBox
    {
        public ComboBoxEx()
        {
        }

        public ComboBoxEx(IContainer container) : this()
        {
            container.Add(this);
        }
    }
}
