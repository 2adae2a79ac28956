using System.Windows.Forms;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// Whole-number up/down box.
    /// </summary>
    public class NumerDownEx : NumericUpDown
    {
        public NumerDownEx()
        {
            this.Maximum = int.MaxValue;
        }

        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = value; }
        }
    }
}
