using System.ComponentModel;
using System.Windows.Forms;

namespace MILELOR.Food.ControlEx
{
    public class PictureBoxEx : PictureBox
    {
        public PictureBoxEx()
        {
        }

        public PictureBoxEx(IContainer container) : this()
        {
            container.Add(this);
        }
    }
}
