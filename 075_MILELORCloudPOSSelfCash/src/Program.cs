using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.SelfCash
{
    /// <summary>
    /// The self-checkout's start, as its siblings' (055, 019, 043) are: one copy at a time, the trust
    /// check, the exception hooks, the SelfCash trade, the local database, then the shared loading
    /// screen (055's FrmLoading), which opens this edition's login.
    /// </summary>
    static class Program
    {
        private static Mutex appMutex;

        [STAThread]
        static void Main()
        {
            bool createdNew;
            appMutex = new Mutex(true, "MILELOR.Cloud.POS.SelfCash", out createdNew);
            if (!createdNew)
            {
                appMutex.Close();
                appMutex = null;
                MessageBoxEx.Show("警告:程序正在运行中, 请不要重复打开程序!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            if (!new CheckTrustDLL().IsBWTrustLib())
            {
                MessageBoxEx.Show("程序目录BWTrustLib.dll文件不存在或非法，请用安装程序修复！", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += (sender, e) => Log.Error("程序出现异常退出，异常信息为ThreadException：", e.Exception);
            AppDomain.CurrentDomain.UnhandledException += (sender, e) => Log.Error("程序出现异常退出，异常信息为UnhandledException：" + e.ExceptionObject);
            Application.ApplicationExit += Application_ApplicationExit;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            DateTimeEx.SetDateTimeFormat();
            SysPara.Trade = PosTrade.SelfCash;
            Background.SetBackground(PosTrade.SelfCash);
            CreateLocalDB();
            Application.Run(new FrmLoading());
        }

        /// <summary>
        /// Also called by the login when it quits (FrmLogin.KeyEsc): closes the local database
        /// connections, as the retail POS's (064 Program) does, and gives up the one-copy mutex.
        /// </summary>
        public static void Application_ApplicationExit(object sender, EventArgs e)
        {
            if (appMutex != null)
            {
                appMutex.Close();
                appMutex = null;
            }
            DBProxy.CloseDbAll();
        }

        /// <summary>
        /// As 055's: unless PosData holds both Down.pos and Up.pos, unpacks PosData.zip (an update's)
        /// or else PosData.rar (a zip too) into it.
        /// </summary>
        public static void CreateLocalDB()
        {
            string dataPath = Path.Combine(CurProc.ExeDir, "PosData");
            if (File.Exists(Path.Combine(dataPath, "Down.pos")) && File.Exists(Path.Combine(dataPath, "Up.pos"))) return;
            try
            {
                Directory.CreateDirectory(dataPath);
                if (!Zip.UnZip(Path.Combine(CurProc.ExeDir, "PosData.zip"), dataPath))
                    Zip.UnZip(Path.Combine(CurProc.ExeDir, "PosData.rar"), dataPath);
            }
            catch (Exception ex)
            {
                Log.Error("从数据备份文件恢复出错。", ex);
            }
        }
    }
}
