using System.Threading;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// Background work for the controls: runs a method on its own thread and sets a control's
    /// text from any thread.
    /// </summary>
    public static class ControlOp
    {
        public static void StartThread(ThreadStart start)
        {
            Thread thread = new Thread(start);
            thread.IsBackground = true;
            thread.Start();
        }

        public static void SetText(Control control, string text)
        {
            Utils.SetText(control, text);
        }
    }
}
