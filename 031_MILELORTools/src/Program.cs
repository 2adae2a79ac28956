/*
 * Starts the WinForms tool as a single instance and chooses its first window from the command
 * line. Main reads a call name, a timeout and print settings from positional arguments. It then
 * takes a named mutex so a second launch exits at once, registers exit and thread-exception
 * handlers, and runs the barcode, label, check or login form. The mutex is kept in a static field
 * so the exit handler can close it. CreateLocalDB unpacks the PosData archive when either local
 * data file is missing.
 */
using System;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Tools
{
    static class Program
    {
        private static System.Threading.Mutex appMutex;
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] param)
        {
            try
            {
                string call = string.Empty;
                int sTimeOut = 0;
                string sMoldName = string.Empty;
                string sPrintName = string.Empty;
                string sPrintDivType = string.Empty;
                string sPrinterType = string.Empty;
                string sSrcID = string.Empty;
                if (param != null && param.Length != 0)
                {
                    call = param[0];
                    // Once any argument is given, indexes 1 to 5 are read without a length check,
                    // so fewer than six arguments throw and end in the catch below.
                    sTimeOut = param[1].ToIntEx();

                    sMoldName = param[2];
                    sPrintName = param[3];
                    sPrinterType = param[4];
                    sPrintDivType = param[5];
                }

                if (param.Length > 5)
                {
                    sSrcID = param[5];
                }
                bool createNew;

                // With initiallyOwned true, the first process owns the mutex. A later launch gets
                // createNew false and returns without showing a window.
                appMutex = new System.Threading.Mutex(true, "MILELOR.Tools", out createNew);
                if (!createNew)
                {
                    return;
                }

                Application.ApplicationExit += new EventHandler(Application_ApplicationExit);  //程序退出释放互斥计数
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);  //捕获非主线程的所有异常，防止报系统错误
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // An unknown call value, or no arguments at all, opens the login form.
                switch (call)
                {
                    case "barcode":
                        Application.Run(new FrmPrintbarCode(sTimeOut, sMoldName, sPrintName, sPrintDivType, sPrinterType));
                        break;
                    case "LabPrint":
                        Application.Run(new FrmPrintLabNew(sTimeOut, sMoldName, sPrintName, sPrintDivType, sPrinterType));
                        break;
                    case "CheckData":
                        Application.Run(new FrmCheckNew(sTimeOut, sMoldName, sPrintName, sPrintDivType, sPrinterType));
                        break;
                    default:
                        Application.Run(new FrmLogin());
                        break;

                }

            }
            catch (Exception er)
            {
                Log.WriteLog(typeof(Program), er);
                MessageBox.Show("程序启动错误，错误为:" + er.Message);
            }


        }

        public static void Application_ApplicationExit(object sender, EventArgs e)
        {
            //程序退出时，必需要调用Close()方法将互斥变量释拖
            if (appMutex != null)
            {
                appMutex.Close();
            }
        }

        public static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {

            // Exceptions on the UI thread are only logged, and the application keeps running.
            Log.WriteLog(typeof(Program), "程序出现异常退出，异常信息为：" + e.Exception);

        }
        public static void CreateLocalDB()
        {
            string sExeDir = System.IO.Path.GetDirectoryName(Application.ExecutablePath);

            try
            {
                // Extraction runs when either file is missing and unpacks the whole archive into
                // PosData; errors are logged, not rethrown.
                if (!System.IO.File.Exists(System.IO.Path.Combine(sExeDir, "PosData", "Down.pos")) ||
                   !System.IO.File.Exists(System.IO.Path.Combine(sExeDir, "PosData", "Up.pos")))
                {
                    MILELOR.Utility.Zip.UnZip(System.IO.Path.Combine(sExeDir, "PosData.rar"), System.IO.Path.Combine(sExeDir, "PosData"));
                }
            }
            catch (Exception er)
            {
                Log.WriteLog(typeof(Program), er);
            }

        }
    }
}
