/*
 * Starts the printer application. A named mutex stops a second instance, exception and exit
 * handlers are wired up, and version data is set. A native update check then runs, and a window is
 * chosen by whether the service can be reached. The update address comes from the first line of
 * 升级调用.bat. When CheckUpdate returns 1, that batch file is run and waited on before startup goes
 * on. CheckIni and CheckMysql read the company ID and operator and ask BizVerifyUntity.CheckCould
 * whether cloud mode applies; Main does not call either of them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.Printer.BLL;
using MILELOR.Utility;
using System.Data;
using System.Text;
using MILELOR.Food.ControlEx;
using System.Runtime.InteropServices;
using System.Diagnostics;
using MILELOR.Food.Printer.Properties;
namespace MILELOR.Food.Printer
{
    static class Program
    {
        //配置文件
        public static Dictionary<string, string> ConfigureList;
        /// <summary>
        /// Kept in a static field so the single-instance mutex stays alive for the whole run.
        /// Application_ApplicationExit closes it.
        /// </summary>
        private static Mutex appMutex;
        [DllImport("BWCheckUpdate.dll")]
        extern public static int CheckUpdate(string aUrl, string aPath);
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool bIsFirstInstance = false;
            // Creating the mutex with initial ownership sets bIsFirstInstance to false when
            // another process already holds this name. In that case the handle is closed and Main
            // returns.
            appMutex = new Mutex(true, "MILELOR.Food.Printer", out bIsFirstInstance);
            if (!bIsFirstInstance)
            {
                appMutex.Close();
                appMutex = null;
                MessageBoxEx.Show("警告:程序正在运行中, 请不要重复打开程序!");
                return;
            }
            // This must be set before any form is created. It sends UI-thread exceptions to
            // Application_ThreadException instead of the default error dialog.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            //获取软件版本号
            StaticModel.VersionNumber = BizCommand.GetLocalVer();
            StaticModel.Type = Settings.Default.VersionId;
            SysParam.IsCloudModel = false;
            string startUp = string.Empty;
            string batFilePath = Application.StartupPath + @"\升级调用.bat";
            if (File.Exists(batFilePath))
            {
                StreamReader sr = new StreamReader(batFilePath, System.Text.Encoding.Default);
                string text = sr.ReadLine();
                if (text != null)
                {
                    if (text.Contains(":") && text.Contains("/"))
                    {
                        string[] arr = text.Split('-');
                        if (arr.Length > 1)
                            startUp = arr[1];
                    }
                }
                sr.Close();
            }
            // A result of 1 runs the update batch, -1 shows a failure message, and any other value
            // continues startup silently.
            int intResult = CheckUpdate(startUp, Application.StartupPath);
            if (intResult == 1)
            {
                CallBAT();
            }
            else if (intResult == -1)
            {
                MessageBoxEx.Show("版本自动检查更新失败！");
            }

            DateTimeEx.SetDateTimeFormat();
            if (!SysParam.IsCloudModel)
            {
                // If the service test fails, the user is warned and FrmConfig opens instead of
                // FrmMain.
                if (BizCommand.TestNet())
                    Application.Run(new FrmMain());
                else
                {
                    MessageBoxEx.Show("提示:服务无法连接，请配置正确的服务!");
                    Application.Run(new FrmConfig());
                }
            }
            else
            {
                if (Common.TestAliNet())
                    Application.Run(new FrmLogin());
                else
                    MessageBoxEx.Show("提示:服务无法连接，连接服务器失败!");
            }
        }

        /// <summary>
        /// 检测配置文件
        /// </summary>
        /// <returns></returns>
        private static bool CheckIni()
        {
            bool isResult = false;
            try
            {
                // FirstOrDefault on a dictionary gives a default pair whose Value is null when the
                // key is missing. The two lines below turn that into "".
                string softid = Utils.ToStringEx(ConfigureList.FirstOrDefault(x => x.Key == "softid").Value);
                string userId = Utils.ToStringEx(ConfigureList.FirstOrDefault(x => x.Key == "user").Value);
                softid = string.IsNullOrEmpty(softid) ? "" : softid.Trim();
                userId = string.IsNullOrEmpty(userId) ? "" : userId.Trim();

                Log.WriteDebug("从配置文件中读取到softid:" + softid + ",userId:" + userId);
                // Both values are needed to run the cloud check with source flag false. If either
                // is blank, cloud mode is switched on and the method returns false.
                if (softid != "" && userId != "")
                {
                    Log.WriteDebug("根据softid:" + softid + "和userId:" + userId + "验证是否云端");
                    isResult = BizVerifyUntity.CheckCould(Utils.ToIntEx(softid), userId, false);
                }
                else
                {
                    Log.WriteDebug("由于本地服务不通且配置文件softid:" + softid + "和userId:" + userId + "为空，则设置为云端");
                    SysParam.IsCloudModel = true;//都为空则设置为云端
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Program), ex);
            }
            return isResult;
        }
        private static bool CheckMysql()
        {
            bool isResult = false;
            try
            {
                Log.WriteDebug("正在检测本地服务是否通畅");
                if (Common.TestMysqlNet())
                {
                    Log.WriteDebug("本地服务通畅");
                    string softid = BizCommand.GetValue(Utils.ToStringEx(1006));
                    if (!string.IsNullOrWhiteSpace(softid))
                    {
                        int intNum;
                        // A softid that does not parse as an integer is passed through
                        // IOEDString.Out before use. A numeric softid is used as it is.
                        if (!int.TryParse(softid, out intNum))
                            softid = IOEDString.Out(softid, "<DECRYPTION_KEY>");
                    }                    
                    Log.WriteDebug("从本地服务获取到softid:" + softid);
                    string userId = BizCommand.GetValue(Utils.ToStringEx(1007));
                    Log.WriteDebug("从本地服务获取到userId:" + userId);
                    softid = string.IsNullOrEmpty(softid) ? "" : softid.Trim();
                    userId = string.IsNullOrEmpty(userId) ? "" : userId.Trim();
                    if (softid != "" && userId != "")
                    {
                        // SysParam is filled before CheckCould runs, so these values stay set even
                        // if that check returns false or throws.
                        SysParam.softId = Utils.ToIntEx(softid);
                        SysParam.operId = userId;
                        Log.WriteDebug("根据softid:" + softid + "，userId:" + userId + "从本地服务验证是否云端");
                        isResult = BizVerifyUntity.CheckCould(Utils.ToIntEx(softid), userId, true);
                    }
                    else
                    {
                        Log.WriteDebug("无法从本地服务获取softid和userId");
                    }
                }
                else
                {
                    Log.WriteDebug("本地服务不通");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Program), ex);
            }
            return isResult;
        }
        /// <summary>
        /// Runs the update batch hidden with the argument "10" and blocks until it finishes. If the
        /// batch file is missing or fails to start, a message is shown and the process exits with
        /// code 0.
        /// </summary>
        private static void CallBAT()
        {
            try
            {
                string batFilePath = Application.StartupPath + @"\升级调用.bat";
                if (File.Exists(batFilePath))
                {
                    Process proc = new Process();
                    proc.StartInfo.WorkingDirectory = Application.StartupPath;
                    proc.StartInfo.FileName = "升级调用.bat";
                    proc.StartInfo.Arguments = "10";            //传入参数
                    proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc.Start();
                    proc.WaitForExit();         //等待批处理运行完否则闪退
                }
                else
                {
                    MessageBoxEx.Show("缺少升级文件，请重新下载安装！");
                    Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Program), ex);
                MessageBoxEx.Show("升级组件异常，将自动关闭系统!");
                Environment.Exit(0);
            }
        }
        public static void Application_ApplicationExit(object sender, EventArgs e)
        {
            // appMutex is null only when Main returned early for a second instance, and that path
            // never starts the message loop.
            if (appMutex != null)
            {
                appMutex.Close();
            }
        }
        /// <summary>
        /// Because of the CatchException mode, a UI-thread exception is only logged here and the
        /// application keeps running.
        /// </summary>
        public static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Log.WriteLog(typeof(Program), "程序出现异常退出，异常信息为ThreadException：" + e.Exception);
        }

        public static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // These exceptions are only logged here; the handler does not keep the process from
            // ending.
            Log.WriteLog(typeof(Program), "程序出现异常退出，异常信息为UnhandledException：" + e.ExceptionObject);
        }
    }
}
