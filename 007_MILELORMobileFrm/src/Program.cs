/*
 * Starts the program as a single instance: a named mutex built from the executable's path decides
 * whether this process shows FrmMain or tells the user a copy is already running and exits.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using MILELOR.Mobile.Frm;

namespace MILELOR.Mobile.Frm
{
    static class Program
    {
        /// <summary>
        /// 异步设置窗体的显示状态
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll ")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

        /// <summary>
        /// 设置当前窗体的指定
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll ")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            MILELOR.Utility.Log.WriteDebug("启动程序0：");
            bool isRun;
            // Backslashes are removed because Windows reads a backslash in a mutex name as a
            // namespace separator; two launches from the same path produce the same name.
            string procStr = Application.ExecutablePath.Replace("\\", "").Replace("//", "");
            MILELOR.Utility.Log.WriteDebug("启动程序1：" + procStr);
            // isRun is true only when this call created the mutex; the using block keeps it owned
            // until FrmMain's message loop ends.
            using (Mutex mutex = new Mutex(true, procStr, out isRun))
            {
                MILELOR.Utility.Log.WriteDebug("启动程序2：");
                if (isRun)
                {
                    MILELOR.Utility.Log.WriteDebug("启动程序3：");
                    Application.EnableVisualStyles();
                    MILELOR.Utility.Log.WriteDebug("启动程序4：");
                    Application.SetCompatibleTextRenderingDefault(false);
                    MILELOR.Utility.Log.WriteDebug("启动程序5：");
                    Application.Run(new FrmMain());
                }
                else
                {
                    MILELOR.Utility.Log.WriteDebug("启动程序2.1：");
                    MessageBox.Show("示例移动开单助手服务端运行中，请勿重复启动！");
                    Thread.Sleep(1000);
                    // Exit code 1 separates a refused duplicate launch from a normal shutdown.
                    Environment.Exit(1);
                }
            }
        }
    }
}
