/*
 * Starts the weighing point-of-sale client and hands control to the loading form. Main runs its
 * steps in order: a named mutex keeps a second copy from starting, a library check can stop
 * startup, exception and exit handlers are installed, the trade is set, local data files are
 * restored from a bundled archive if needed, and the payment updater starts in the background. The
 * mutex lives in a static field until the exit handler closes it.
 */
using System;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace MILELOR.Cloud.POS
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            #region 判断重复打开
            bool ret;
            // With initiallyOwned true, ret comes back false when another process already holds
            // this name, so this copy releases its handle and quits before any setup.
            appMutex = new Mutex(true, "MILELOR.Cloud.POS.Weigh", out ret);
            if (ret == false)
            {
                appMutex.Close();
                appMutex = null;
                MessageBoxEx.Show("警告:程序正在运行中, 请不要重复打开程序!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            #endregion

            // A failed check ends startup with a message, before handlers or UI are set up.
            CheckTrustDLL trustDLL = new CheckTrustDLL();
            bool checkTDLL = trustDLL.IsBWTrustLib();
            if (checkTDLL == false)
            {
                MessageBoxEx.Show("程序目录BWTrustLib.dll文件不存在或非法，请用安装程序修复！", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            // CatchException must be set before any form exists; it sends UI-thread exceptions to
            // Application_ThreadException instead of the default error dialog.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

            // These must run before the first window is created, so they come ahead of FrmLoading.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            DateTimeEx.SetDateTimeFormat();
            // 设置行业
            SysPara.Trade = PosTrade.Weigh;
            Background.SetBackground(PosTrade.Weigh);

            // 创建数据文件
            CreateLocalDB();

            // Returns at once, so the loading form opens while the updater is still running.
            VPayUpdate();

            Application.Run(new FrmLoading());
        }

        private static Mutex appMutex;

        /// <summary>
        /// Called when [application exit].
        /// </summary>
        public static void Application_ApplicationExit(object sender, EventArgs e)
        {
            if (appMutex != null)
            {
                // Closing the mutex frees its name, so the next launch passes the duplicate check.
                appMutex.Close();
            }

            KillPro("bwWebDriveSrv");
        }

        /// <summary>
        /// 线程异常处理事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Only logs; under CatchException the message loop keeps running after this handler
            // returns.
            Log.Error("程序出现异常退出，异常信息为ThreadException：" + e.Exception);

            KillPro("bwWebDriveSrv");
        }

        /// <summary>
        /// 创建数据文件
        /// </summary>
        public static void CreateLocalDB()
        {
            //数据目录
            string exeDir = CurProc.ExeDir;
            string dataPath = Path.Combine(exeDir, "PosData");
            bool existFileDown = File.Exists(Path.Combine(dataPath, "Down.pos"));
            bool existFileUp = File.Exists(Path.Combine(dataPath, "Up.pos"));
            // The restore is skipped only when both files exist; for example, Down.pos present
            // with Up.pos missing still unpacks the archive into PosData.
            if (existFileDown && existFileUp)
            {
                //数据文件和备份数据文件都存在。
                //返回
                return;
            }

            //从数据文件恢复
            if (!Directory.Exists(dataPath))
            {
                try
                {
                    // If the directory cannot be created, the restore is abandoned and startup
                    // goes on without data files.
                    Directory.CreateDirectory(dataPath);
                }
                catch (Exception ex)
                {
                    Log.Error("数据目录不存在，创建目录出错。", ex);
                    return;
                }
            }

            //数据备份文件
            string rarFile = Path.Combine(exeDir, "PosData.rar");
            //移动端升级的时候，如果PosData.rar失效，请将rar文件替换zip格式的数据文件
            string zipFile = Path.Combine(exeDir, "PosData.zip");
            // The zip is tried first, and the rar is used when the zip is missing or fails to
            // unpack. If both are missing, nothing is restored and only a log entry is written.
            if (!File.Exists(zipFile))
            {
                Log.Debug("数据备份文件不存在。" + zipFile);
                DoUnZipDataFile(rarFile, dataPath);
                return;
            }

            bool result = DoUnZipDataFile(zipFile, dataPath);
            if (result)
            {
                return;
            }

            DoUnZipDataFile(rarFile, dataPath);
        }

        /// <summary>
        /// Returns true only when Zip.UnZip reports success. A missing archive, a false result or
        /// an exception all give false and are logged, never thrown.
        /// </summary>
        private static bool DoUnZipDataFile(string zipFile, string dataPath)
        {
            if (!File.Exists(zipFile))
            {
                Log.Debug("数据备份文件不存在。" + zipFile);
                return false;
            }

            #region 从数据文件恢复
            try
            {
                bool result = Zip.UnZip(zipFile, dataPath);
                string value = result ? "成功" : "失败";
                Log.Debug("从数据备份文件恢复" + value);

                return result;
            }
            catch (Exception ex)
            {
                Log.Error("从数据备份文件恢复出错。", ex);
                return false;
            }
            #endregion
        }

        /// <summary>
        ///每次启动调用威支付升级程序，更新判断逻辑已经迁至升级程序（如：版本号相同文件列表有变则更新）,下载直连过程在后台，不影响当前使用
        /// </summary>
        private static void VPayUpdate()
        {
            // Fire-and-forget task, so WaitForExit inside VPayUpdateEx blocks only a pool thread;
            // its exceptions are caught there.
            System.Threading.Tasks.Task.Factory.StartNew(VPayUpdateEx);
        }

        private static void VPayUpdateEx()
        {
            string updateName = @"VPUpdate.exe";
            string updateFile = Path.Combine(Application.StartupPath, updateName);
            if (!File.Exists(updateFile))
            {
                Log.Debug("威支付升级程序不存在");
                return;
            }

            try
            {
                string arg = @"-http://res1.downloads.example/down/vpaysdk_service/ -update_pre_download";
                Log.Debug(updateFile + " " + arg);

                Process process = new Process();
                process.StartInfo.UseShellExecute = true;
                process.StartInfo.WorkingDirectory = Application.StartupPath;
                // With UseShellExecute true, the bare file name is resolved against
                // WorkingDirectory, which is why it is set to the startup folder.
                process.StartInfo.FileName = updateName;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.StartInfo.Arguments = arg;
                process.Start();
                process.WaitForExit();
                process.Dispose();
            }
            catch (Exception ex)
            {
                Log.Error("威支付升级异常。", ex);
            }
        }

        private static bool KillPro(string proname)
        {
            return false;
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Only logs; when the exception is terminating, the process still ends after this
            // handler returns.
            Log.Error("程序出现异常退出，异常信息为UnhandledException：" + ((Exception)e.ExceptionObject)?.ToString());

            KillPro("bwWebDriveSrv");
        }
    }
}
