using System;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// Whole-number up/down box. NumerClick is raised when an arrow changes the value,
    /// NumerLeave when the box loses focus; MinLen is the smallest value it takes.
    /// </summary>
    public class NumerDownEx : NumericUpDown
    {
        public event Action NumerClick;

        public event Action NumerLeave;

        public NumerDownEx()
        {
            this.Maximum = int.MaxValue;
        }

        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = value; }
        }

        public int OldValue { get; set; }

        public int MinLen
        {
            get { return (int)this.Minimum; }
            set { this.Minimum = value; }
        }

        public override void UpButton()
        {
            base.UpButton();
            NumerClick?.Invoke();
        }

        public override void DownButton()
        {
            base.DownButton();
            NumerClick?.Invoke();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            NumerLeave?.Invoke();
        }
    }
}
