using System.ComponentModel;
using System.Windows.Forms;

namespace MILELOR.Food.ControlEx
{
    public class RadioButtonEx : RadioButton
    {
        public RadioButtonEx()
        {
        }

        public RadioButtonEx(IContainer container) : this()
        {
            container.Add(this);
        }
    }
}
