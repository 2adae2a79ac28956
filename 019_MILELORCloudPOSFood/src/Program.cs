/*
 * Starts the food point-of-sale client: it lets only one instance run, stops if the library check
 * fails, registers exit and UI-thread exception handlers, sets global display, date and trade
 * settings, makes sure the local data files exist, and then shows the loading form. The named
 * mutex is created at startup and closed on exit.
 */
using System;
using System.Windows.Forms;
using System.IO;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Utility;
using System.Threading;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;

namespace MILELOR.Cloud.POS.Food
{
    static class Program
    {
        /// <summary>
        /// Kept in a static field so it stays referenced while the program runs and can be closed
        /// by the exit handler.
        /// </summary>
        static Mutex appMutex;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary> 
        [STAThread]
        static void Main(string[] args)
        {
            Boolean runOne = false;
            // runOne comes back false when a process already holds this name, which means another
            // instance is running.
            appMutex = new Mutex(true, "MILELOR.Cloud.POS.Food", out runOne);
            if (!runOne)
            {
                appMutex.Close();
                appMutex = null;

                MessageBoxEx.Show("警告:程序正在运行中, 请不要重复打开程序!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                return;
            }

            CheckTrustDLL checkTrustDLL = new CheckTrustDLL();
            if (!checkTrustDLL.IsBWTrustLib())
            {
                MessageBoxEx.Show("程序目录BWTrustLib.dll文件不存在或非法，请用安装程序修复！", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                return;
            }
            
            // Both handlers must be registered before Application.Run so that they cover the
            // message loop.
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);	// 应用程序退出
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            Application.EnableVisualStyles();
            // This has to be called before any window is created.
            Application.SetCompatibleTextRenderingDefault(false);
            DateTimeEx.SetDateTimeFormat();
            SysPara.Trade = PosTrade.Food;
            Background.SetBackground(PosTrade.Food);

            // Runs before the loading form so that the data files are in place when it opens.
            CreateLocalDB();
            Application.Run(new FrmLoading());
        }

        // 应用程序退出
        public static void Application_ApplicationExit(object sender, EventArgs e)
        {
            if (appMutex != null)
            {
                appMutex.Close();
            }            
        }

        // 内部线程异常
        public static void Application_ThreadException(object sender, EventArgs e)
        {            
            ThreadExceptionEventArgs te = e as ThreadExceptionEventArgs;
            // Falls back to the raw event arguments when they carry no exception.
            Log.WriteLog(typeof(Program), "程序出现异常退出，异常信息为：" + (te != null && te.Exception != null ? te.Exception.ToString() : Utils.ToStringEx(e)));
        }
      
        //检查数据库 Start
        public static void CreateLocalDB()
        {
            string tempDir = Path.GetDirectoryName(Application.ExecutablePath);
            try
            {
                // If either file is missing, the whole archive is extracted again.
                if (!File.Exists(Path.Combine(tempDir, "PosData", "Down.pos")) || !File.Exists(Path.Combine(tempDir, "PosData", "Up.pos")))
                {
                    Zip.UnZip(Path.Combine(tempDir, "PosData.rar"), Path.Combine(tempDir, "PosData"));
                }
            }
            catch (Exception ex)
            {
                // Extraction errors are only logged, and startup goes on.
                Log.WriteLog(typeof(Program), ex);
            }
        }
        //检查数据库 End      

    }
}
