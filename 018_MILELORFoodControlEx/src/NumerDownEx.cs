using System.Drawing;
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

        /// <summary>
        /// The designers set a transparent back colour, which the box's inner text box refuses:
        /// the box keeps its own colour then.
        /// </summary>
        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                if (value.A == 255)
                    base.BackColor = value;
            }
        }
    }
}
