/*
 * Starts a single-instance WinForms client. A named mutex blocks a second copy, global handlers
 * log unhandled exceptions, and the mutex is closed on application exit. If BizSystem.TestNet
 * returns true, Main reads a server address from the first line of a batch file in the startup
 * folder and passes it to the native CheckUpdate. When CheckUpdate returns 1, Main runs that batch
 * file and waits for it, then opens FrmMoble. Otherwise Main opens FrmConfig.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS.BLL;
using System.Diagnostics;
using MILELOR.Utility;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.Moble
{
    static class Program
    {
        /// <summary>
        /// Held in a static field so the mutex stays referenced while the app runs;
        /// Application_ApplicationExit closes it.
        /// </summary>
        static Mutex appMutex;

        #region 版本自动检查更新DLL

        /// <summary>
        /// Main treats a result of 1 as "update needed" and -1 as failure; any other value
        /// continues silently.
        /// </summary>
        [DllImport("BWCheckUpdate.dll")]
        public static extern int CheckUpdate(string aUrl, string aPath);

        #endregion

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool createdNew;
            // initiallyOwned is true, so createdNew is false when another process already holds
            // this name.
            appMutex = new Mutex(true, "MILELOR.Food.Moble", out createdNew);
            if (!createdNew)
            {
                appMutex.Close();
                appMutex = null;
                MessageBoxEx.Show("警告:程序正在运行中, 请不要重复打开程序!");
                return;
            }
            // Must run before any control is created; it routes UI-thread exceptions to
            // Application_ThreadException instead of the default dialog.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            StaticModel.VersionNumber = BizCommon.GetLocalVer();
            StaticModel.Type = Properties.Settings.Default.VersionId;

            if (BizSystem.TestNet())
            {
                string Ip = string.Empty;
                string str1 = Application.StartupPath + "\\升级调用.bat";
                if (File.Exists(str1))
                {
                    StreamReader SR = new StreamReader(str1, Encoding.Default);
                    string temps = SR.ReadLine();
                    if (temps != null)
                    {
                        if (temps.Contains(":") && temps.Contains("/"))
                        {
                            // Only the text between the first and second '-' is kept, so "a-b:c/"
                            // yields "b:c/". A line without both ':' and '/' leaves Ip empty.
                            string[] parts = temps.Split('-');
                            if (parts.Length > 1)
                            {
                                Ip = parts[1];
                            }
                        }
                    }
                    SR.Close();
                }
                // Also reached when the batch file is missing, in which case an empty address is
                // passed.
                int x = CheckUpdate(Ip, Application.StartupPath);
                if (x == 1)
                {
                    MessageBoxEx.Show("当前版本过低，稍后将自动升级");
                    // CallBAT blocks until the batch exits, and then FrmMoble still opens.
                    CallBAT();
                }
                else if (x == -1)
                {
                    MessageBoxEx.Show("版本自动检查更新失败！");
                }

                Application.Run(new FrmMoble());
            }
            else
            {
                MessageBoxEx.Show("提示:服务无法连接，请配置正确的服务!");
                Application.Run(new FrmConfig());
            }
        }
        /// <summary>
        /// 调用批处理
        /// </summary>
        static void CallBAT()
        {
            try
            {
                String str1 = Application.StartupPath + "\\升级调用.bat";
                if (File.Exists(str1))
                {
                    Process p = new Process();
                    p.StartInfo.WorkingDirectory = Application.StartupPath;
                    p.StartInfo.FileName = "升级调用.bat";
                    p.StartInfo.Arguments = "10";
                    p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    p.Start();
                    // Waits on the UI thread, so no form is shown until the batch finishes.
                    p.WaitForExit();
                }
                else
                {
                    MessageBoxEx.Show("缺少升级文件，请重新下载安装！");
                    // Environment.Exit ends the process directly, without returning to Main.
                    Environment.Exit(0);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(Program), e);
                MessageBoxEx.Show("升级组件异常，将自动关闭系统!");
                Environment.Exit(0);
            }
        }

        public static void Application_ApplicationExit(object sender, EventArgs e)
        {
            if (appMutex != null)
            {
                appMutex.Close();
            }
        }

        //处理UI线程异常
        public static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Only logs the exception; with CatchException mode the application keeps running.
            Log.WriteLog(typeof(Program), "程序出现异常退出，异常信息为ThreadException：" + Utils.ToStringEx(e.Exception));
        }

        //处理非UI线程异常
        public static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Only logs the exception; the runtime still ends the process after this handler
            // returns.
            Log.WriteLog(typeof(Program), "程序出现异常退出，异常信息为UnhandledException：" + Utils.ToStringEx(e.ExceptionObject));
        }
    }
}
