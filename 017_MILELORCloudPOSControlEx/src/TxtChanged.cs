using System;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// TextBox whose TextChanged is raised only while IsChangedHandler is true, so the form can
    /// set its text without running its own handler.
    /// </summary>
    public class TxtChanged : TextBox
    {
        public bool IsChangedHandler { get; set; } = true;

        protected override void OnTextChanged(EventArgs e)
        {
            if (IsChangedHandler) base.OnTextChanged(e);
        }
    }
}
