/*
 * Starts the point-of-sale client. A named mutex lets only one copy run, and the CheckTrustDLL
 * test must pass before startup goes on. Exit and UI-thread exception handlers are then attached,
 * the trade mode is set to js, the local data files are unpacked if missing, and FrmLoading runs
 * the message loop. The mutex stays in a static field until the exit handler closes it.
 */
using System;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pay.WPay;
using System.Threading;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.JS
{
    internal static class Program
    {
        /// <summary>
        /// 程序互斥对象
        /// </summary>
        private static Mutex appMutex;

        /// <summary>
        /// 应用程序的主入口点
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            #region 保证程序只有一个运行实例
            bool createdNew;
            appMutex = new Mutex(true, "MILELOR.Cloud.POS.JS", out createdNew);

            // createdNew is false when another process already holds this name, so this copy
            // releases its handle and quits.
            if (!createdNew)
            {
                //已经有一个实例了，本实例退出
                appMutex.Close();
                appMutex = null;
                MessageBoxEx.Show("警告:程序正在运行中, 请不要重复打开程序!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;   
            }
            #endregion
            //验证加密dll的真实性，防止别人替换
            CheckTrustDLL trusLib = new CheckTrustDLL();
            if (!trusLib.IsBWTrustLib())
            {
                MessageBoxEx.Show("程序目录BWTrustLib.dll文件不存在或非法，请用安装程序修复！", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            else
            {
                string paraName = "";
                //捕获函数释放时的事件
                Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
                // Attached before Application.Run so they cover the message loop; the exception
                // handler only logs and does not end the program.
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Set before the background and the loading form are started.
                Model.SysPara.Trade = Model.PosTrade.js;
                Background.SetBackground(Model.PosTrade.js);
                CreateLocalDB();
                Application.Run(new FrmLoading());
            }
        }

        /// <summary>
        /// 程序退出事件
        /// </summary>
        public static void Application_ApplicationExit(object sender, EventArgs e)
        {
            // The duplicate-instance path sets the field to null; closing here releases the name
            // so a later launch can start.
            if (appMutex != null)
                appMutex.Close();
        }

        public static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Log.WriteLog(typeof(Program), "程序出现异常退出，异常信息为：" + e.Exception);
        }

        public static void CreateLocalDB()
        {
            string applicationPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            try
            {
                // If either Down.pos or Up.pos is missing, the whole PosData.rar is extracted into
                // PosData; when both exist, nothing is unpacked.
                if (!System.IO.File.Exists(System.IO.Path.Combine(applicationPath, "PosData", "Down.pos")) ||
                    !System.IO.File.Exists(System.IO.Path.Combine(applicationPath, "PosData", "Up.pos")))
                {
                    //解压数据文件
                    Utility.Zip.UnZip(System.IO.Path.Combine(applicationPath, "PosData.rar"),
                                         System.IO.Path.Combine(applicationPath, "PosData"));

                }
            }
            catch (Exception ex)
            {
                // Extraction failures are only logged, so startup still goes on to the loading
                // form.
                Log.WriteLog(typeof(Program), ex);
            }
           
        }

    }
}
