using System;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Utility;

namespace MILELOR.Food.Transfer
{
    /// <summary>
    /// Entry point of the store sync tool, written from its callers: FrmSetup and TransFrmMain call
    /// Application_ApplicationExit before Application.Restart. Laid out like the other Food programs'
    /// Program (one running copy, exceptions logged). It opens TransFrmMain, the main window by
    /// FrmSetup's own word (the main window opens it with isFrmMain true, which TransFrmMain does).
    /// </summary>
    static class Program
    {
        static Mutex appMutex;

        [STAThread]
        static void Main()
        {
            bool createdNew;
            appMutex = new Mutex(true, "MILELOR.Food.Transfer", out createdNew);
            if (!createdNew)
            {
                appMutex.Close();
                appMutex = null;
                MessageBoxEx.Show("警告:程序正在运行中, 请不要重复打开程序!");
                return;
            }
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new TransFrmMain());
        }

        public static void Application_ApplicationExit(object sender, EventArgs e)
        {
            if (appMutex != null)
            {
                appMutex.Close();
                appMutex = null;
            }
        }

        public static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Log.WriteLog(typeof(Program), e.Exception);
        }
    }
}
