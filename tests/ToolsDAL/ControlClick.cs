using System;
using System.Drawing;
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

        /// <summary>
        /// A left-button click at a point of the control's client area as Mono hands it to the control's own mouse handling:
        /// WM_LBUTTONDOWN (button held), then WM_LBUTTONUP, to its window procedure.
        /// </summary>
        public static void Mouse(Control ctl, Point at)
        {
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            wndProc.Invoke(ctl, new object[] { Message.Create(ctl.Handle, 0x201, (IntPtr)1, (IntPtr)(at.Y << 16 | at.X)) });
            wndProc.Invoke(ctl, new object[] { Message.Create(ctl.Handle, 0x202, IntPtr.Zero, (IntPtr)(at.Y << 16 | at.X)) });
        }
    }
}
