/*
 * Starts the point-of-sale desktop app. It takes a named mutex so only one instance runs, verifies
 * a library through CheckTrustDLL, installs global exception and exit handlers, and copies
 * optional app settings into SysPara. It then unpacks the local data files if they are missing,
 * starts the payment updater on a background task and shows the loading form. The mutex lives in a
 * static field so the exit handler can close it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Utility;
using System.Configuration;
using System.IO;
using System.Threading;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.DAL;
using System.Diagnostics;


namespace MILELOR.Cloud.POS
{
    static class Program
    {
        /// <summary>
        /// Kept in a static field so the mutex stays referenced for the whole run and can be
        /// released in Application_ApplicationExit.
        /// </summary>
        private static Mutex appMutex = null;

        /// <summary>
        ///  应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool openly = false;
            // Requests initial ownership; openly comes back false when another process already
            // holds a mutex with this name.
            appMutex = new Mutex(true, "MILELOR.Cloud.POS", out openly);
            if (openly == false)
            {
                // This process does not own the mutex, so its handle is released before the
                // warning and early return.
                appMutex.Close();
                appMutex = null;
                MessageBoxEx.Show("警告:程序正在运行中, 请不要重复打开程序!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            CheckTrustDLL check = new CheckTrustDLL();
            if (!check.IsBWTrustLib())
            {
                MessageBoxEx.Show("程序目录BWTrustLib.dll文件不存在或非法，请用安装程序修复！", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // CatchException sends UI-thread exceptions to ThreadException instead of the default
            // dialog; it must be set before any control is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
            Application.EnableVisualStyles();
            // Visual styles and text rendering must be set before the first window is created.
            Application.SetCompatibleTextRenderingDefault(false);

            DateTimeEx.SetDateTimeFormat();

            SysPara.Trade = PosTrade.超市版;

            // Each setting is optional; when a key is absent, SysPara keeps its existing value.
            if (ConfigurationManager.AppSettings.AllKeys.Contains("NginxUrl"))
            {
                SysPara.NginxUrl = ConfigurationManager.AppSettings["NginxUrl"];
            }

            if (ConfigurationManager.AppSettings.AllKeys.Contains("IsKF"))
            {
                // The comparison ignores case, so "True" gives true, while any other text such as
                // "1" gives false.
                SysPara.IsKF = ConfigurationManager.AppSettings["IsKF"].ToLower() == "true" ? true : false;
            }

            if (ConfigurationManager.AppSettings.AllKeys.Contains("IsNewPos"))
            {
                SysPara.IsNewPos = ConfigurationManager.AppSettings["IsNewPos"].ToLower() == "true" ? true : false;
            }
            
            ControlEx.Background.SetBackground(PosTrade.超市版);

            // Runs synchronously before the form so the data files exist when loading starts.
            CreateLocalDB();

            // Returns at once; the updater runs on a pool thread alongside the UI.
            VPayUpdate();

            // Blocks until the main form closes, which raises ApplicationExit.
            Application.Run(new FrmLoadingNew());
        }

        public static void Application_ApplicationExit(object sender, EventArgs e)
        {
            if (appMutex != null)
            {
                appMutex.Close();
            }
            DBProxy.CloseDbAll();
            KillPro("bwWebDriveSrv");
        }

        public static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Only logs; in CatchException mode the message loop keeps running after this handler
            // returns.
            Log.WriteLog(typeof(Program), "程序出现异常退出，异常信息为ThreadException：" + e.Exception.ToStringEx());
            KillPro("bwWebDriveSrv");
        }

        /// <summary>
        /// 根据数据包生成数据库
        /// </summary>
        public static void CreateLocalDB()
        {
            string exePath = Path.GetDirectoryName(Application.ExecutablePath);
            try
            {
                string pos_pathdir = Path.Combine(exePath, "PosData");
                string pos_pathfile = Path.Combine(exePath, "PosData.rar");

                if (!Directory.Exists(pos_pathdir))
                {
                    Directory.CreateDirectory(pos_pathdir);
                }

                // Extraction happens only when Down.pos or Up.pos is missing; if both exist, the
                // archive is not opened.
                if (!File.Exists(Path.Combine(exePath, "PosData", "Down.pos")) || !File.Exists(Path.Combine(exePath, "PosData", "Up.pos")))
                {
                    Zip.UnZip(pos_pathfile, pos_pathdir, exePath, "rar", "<ARCHIVE_PASSWORD>");
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so startup continues even without the data
                // files.
                MILELOR.Utility.Log.WriteLog(typeof(Program), ex);
            }
        }

        private static bool KillPro(string proname)
        {
            return false;
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The runtime ends the process after this handler, so the log entry is the last
            // record.
            Log.WriteLog(typeof(Program), "程序出现异常退出，异常信息为UnhandledException：" + e.ExceptionObject.ToStringEx());
            KillPro("bwWebDriveSrv");
        }

        /// <summary>
        /// 威支付升级
        /// </summary>
        private static void VPayUpdate()
        {
            System.Threading.Tasks.Task.Factory.StartNew(VPayUpdateEx);
        }

        private static void VPayUpdateEx()
        {
            string sFileName = "VPUpdate.exe";
            string sFilePath = Path.Combine(Application.StartupPath, sFileName);
            if (!File.Exists(sFilePath))
            {
                Log.Debug("威支付升级程序不存在");
                return;
            }

            try
            {

                string sArg = "-http://res1.updates.example/down/bwvpaysdk_service/ -update_pre_download"; //下载地址

                Log.Debug(sFilePath + " " + sArg);

                Process proc = new Process();
                // With shell execute, the working directory is where the relative file name is
                // found.
                proc.StartInfo.UseShellExecute = true;
                proc.StartInfo.WorkingDirectory = Application.StartupPath;
                proc.StartInfo.FileName = sFileName;
                proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                proc.StartInfo.Arguments = sArg;
                proc.Start();
                // Waits on the background thread, not the UI thread, until the updater exits.
                proc.WaitForExit();
                proc.Dispose();
            }
            catch (Exception ex)
            {
                Log.Debug("威支付升级异常。" + ex.Message);
            }
        }
    }
}
