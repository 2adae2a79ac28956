using System;
using System.Reflection;
using System.Windows.Forms;

namespace BackEnd.Tests
{
    /// <summary>
    /// A click on a control as the user gives it (Control.OnClick), for controls without PerformClick.
    /// </summary>
    internal static class ControlClick
    {
        public static void Click(Control ctl)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ctl, new object[] { EventArgs.Empty });
        }
    }
}
