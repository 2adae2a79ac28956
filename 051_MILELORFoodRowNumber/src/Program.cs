/*
 * Startup entry point for a single-instance WinForms client. Main installs handlers that log, warn
 * and exit on any unhandled exception, then takes a named mutex so that a second copy quits at
 * once. It tests the network, reads the update server address from the first line of the upgrade
 * batch file, and asks the native CheckUpdate routine whether to run that batch file. It then
 * shows the login dialog and opens one of two main forms, passing on the login's ConfigureList.
 * CheckIni and CheckMysql fill SysParam from configuration or from the local service, and
 * ApplicationExit releases the mutex.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.RowNumber.BLL;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Food.RowNumber
{
    static class Program
    {
        #region 程序集更新方式：自动升级
        /// <summary>
        /// Native export from the unmanaged DLL. Main treats a return of 1 as "run the batch
        /// upgrade" and -1 as "check failed"; any other value just continues startup.
        /// </summary>
        [DllImport("BWCheckUpdate.dll")]
        public static extern int CheckUpdate(string aUrl, string aPath);
        #endregion

        /// <summary>
        /// Key/value settings that CheckIni reads by the keys "txtSoftid", "branchNo" and
        /// "txtName". A missing key yields a default pair with a null Value.
        /// </summary>
        public static Dictionary<string, string> ConfigureList;
        /// <summary>
        /// Held for the life of the process so the named mutex stays taken. It is null when this
        /// copy found another instance already running.
        /// </summary>
        private static Mutex appMutex;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                // Handlers are attached before any form exists, so errors raised during startup
                // also reach the log-and-exit path.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                bool app;
                // The out flag is true only when this call created the mutex. If it is false,
                // another instance owns it.
                appMutex = new Mutex(true, "MILELOR.Food.RowNumber", out app);
                if (!app)
                {
                    appMutex.Close();
                    // Setting the field to null keeps Application_ApplicationExit from closing a
                    // mutex this process never owned.
                    appMutex = null;
                    MessageBoxEx.Show("警告:程序正在运行中, 请不要重复打开程序!");
                    return;
                }
                StaticModel.VersionNumber = Common.GetLocalVer(); //获取当前版本号
                StaticModel.Type = Properties.Settings.Default.VersionId; //获取当前版本类型
                SysParam.IsCloudModel = false; //初始化非云端

                if (Common.TestNet())
                {
                    string ServerIpAndPort = string.Empty;
                    // The same batch file is read here for the server address and run by CallBAT
                    // when an upgrade is needed.
                    string pathBAT = Application.StartupPath + "\\升级调用.bat";

                    //获取升级访问地址
                    if (File.Exists(pathBAT))
                    {
                        StreamReader sr = new StreamReader(pathBAT, Encoding.Default);
                        string file = sr.ReadLine();

                        if (file != null)
                        {
                            if ((file.Contains(":")) && file.Contains("/"))
                            {
                                // The first line must contain ':', '/' and at least one '-'. The
                                // text after the first '-' and before any second one is taken, so
                                // "tool-h:1/p" gives "h:1/p". A line with ':' and '/' but no '-'
                                // throws here, and the outer catch ends the process.
                                string[] sArray = file.Split(new char[] { '-' });
                                ServerIpAndPort = sArray[1];
                            }
                        }
                        sr.Close();
                    }
                    // When the batch file is missing or its first line does not match, an empty
                    // address is passed.
                    var ret = CheckUpdate(ServerIpAndPort, Application.StartupPath);
                    if (ret == 1)//需要调用bat文件升级
                    {
                        // This blocks until the batch process exits, and the login dialog only
                        // appears afterwards.
                        CallBAT();
                    }
                    else if (ret == -1)
                    {
                        MessageBoxEx.Show("版本自动检查更新失败！");
                    }
                    DateTimeEx.SetDateTimeFormat();
                    var lgun = new CloudPattern.FrmCloudLogin();
                    lgun.ShowDialog();
                    // If the dialog closes without a login, Main returns without starting a
                    // message loop and the process ends.
                    if (lgun.IsLogin)
                    {
                        // IsFind chooses between the two main forms. Both receive the settings
                        // gathered by the login dialog.
                        if (!lgun.IsFind)
                        {
                            var frmPattern = new fbWaiterPattern();
                            frmPattern.ConfigureList = lgun.ConfigureList;
                            Application.Run(frmPattern);
                        }
                        else
                        {
                            var frmPattern = new FrmCustomerPattern();
                            frmPattern.ConfigureList = lgun.ConfigureList;
                            Application.Run(frmPattern);
                        }
                    }
                }
                else
                {
                    MessageBoxEx.Show("提示:服务无法连接，请配置正确的服务!");
                    // FrmConfig is the only form run when the network test fails.
                    if (SysParam.IsCloudModel == false) Application.Run(new FrmConfig());
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Program), ex);
                MessageBoxEx.Show("系统异常，将自动关闭系统！");
                // Exit code 0 is used here even though startup failed.
                System.Environment.Exit(0);
            }
        }



        /// <summary>
        /// Copies configured identity values into SysParam and asks BizVerifyUntity.CheckCould for
        /// the result. BranchNo is stored whenever it is non-empty, even if verification is
        /// skipped. Verification needs both softId and userId, and any exception is logged and
        /// gives false.
        /// </summary>
        private static bool CheckIni()
        {
            bool result = false;
            try
            {
                var softId = Utils.ToStringEx(ConfigureList.FirstOrDefault(x => x.Key == "txtSoftid").Value);
                var branchNo = Utils.ToStringEx(ConfigureList.FirstOrDefault(x => x.Key == "branchNo").Value);
                var userId = Utils.ToStringEx(ConfigureList.FirstOrDefault(x => x.Key == "txtName").Value);

                // Trimming after the null/empty check turns null into "", so each later comparison
                // only has to test against "".
                softId = string.IsNullOrEmpty(softId) ? "" : softId.Trim();
                userId = string.IsNullOrEmpty(userId) ? "" : userId.Trim();
                branchNo = string.IsNullOrEmpty(branchNo) ? "" : branchNo.Trim();
                Log.WriteDebug("从配置文件中读取到softid:" + softId + ",branchNo:" + branchNo + ",userId:" + userId);
                if (branchNo != "")
                {
                    Log.WriteDebug("branchNo:" + branchNo + "不为空，赋给全局变量");
                    SysParam.BranchNo = branchNo;
                }
                if (softId != "" && userId != "")
                {
                    SysParam.softId = Utils.ToIntEx(softId);
                    SysParam.operId = userId;
                    Log.WriteDebug("根据softid:" + softId + "和userId:" + userId + "验证是否云端");
                    result = BizVerifyUntity.CheckCould(Utils.ToIntEx(softId), userId);
                }
                else
                {
                    Log.WriteDebug("softid:" + softId + "和userId:" + userId + "为空，无法验证");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Program), ex);
            }
            return result;
        }
        /// <summary>
        /// 连接本地服务
        /// </summary>
        /// <returns></returns>
        private static bool CheckMysql()
        {
            bool result = false;
            Log.WriteDebug("判断本地服务是否通畅");
            if (Common.TestMysqlNet())
            {
                Log.WriteDebug("本地服务通畅");
                try
                {
                    // Values are fetched from the local service by the numeric ids passed here. A
                    // value that does not parse as an integer goes through IOEDString.Out before
                    // use, and a numeric value is used as it is.
                    string softId = Common.GetValue(0, Utils.ToStringEx(1006)); //0--softid
                    int tempSoftId;
                    if (!string.IsNullOrWhiteSpace(softId))
                    {
                        if (!(Int32.TryParse(softId, out tempSoftId)))
                            softId = IOEDString.Out(softId, "<SOFTID_KEY_PLACEHOLDER>");
                    }


                    string branchNo = Common.GetValue(0, Utils.ToStringEx(1015));
                    if (!string.IsNullOrWhiteSpace(branchNo))
                    {
                        // The parse only serves as a test, so tempSoftId is reused here and its
                        // parsed value is ignored.
                        if (!(Int32.TryParse(branchNo, out tempSoftId)))
                            branchNo = IOEDString.Out(branchNo, "<BRANCHNO_KEY_PLACEHOLDER>");
                    }
                    softId = string.IsNullOrEmpty(softId) ? "" : softId.Trim();
                    branchNo = string.IsNullOrEmpty(branchNo) ? "" : branchNo.Trim();
                    Log.WriteDebug("从本地服务获取softid:" + softId + ",branchno:" + branchNo);
                    // Unlike CheckIni, this path needs both softId and branchNo. It verifies
                    // through SetIsCould and does not use a user id.
                    if (softId != "" && branchNo != "")
                    {
                        Log.WriteDebug("softid:" + softId + ",branchno:" + branchNo + "不为空，进入验证");
                        SysParam.softId = Utils.ToIntEx(softId);
                        SysParam.BranchNo = branchNo;
                        Log.WriteDebug("根据softid:" + softId + ",branchno:" + branchNo + "获取机构信息验证");
                        result = BizVerifyUntity.SetIsCould(Utils.ToIntEx(softId), branchNo);
                    }
                    else
                    {
                        Log.WriteDebug("softid:" + softId + ",branchno:" + branchNo + "为空，不验证，进入配置文件验证");
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(Program), ex);
                }
            }
            else
            {
                Log.WriteDebug("本地服务不通");
            }
            return result;
        }

        /// <summary>
        /// Runs the upgrade batch file hidden from the startup folder with argument "10" and waits
        /// for it to finish. A missing file or any failure in starting it shows a message and ends
        /// the process.
        /// </summary>
        private static void CallBAT()
        {
            try
            {
                string pathBAT = Application.StartupPath + "\\升级调用.bat";
                if (File.Exists(pathBAT))
                {
                    Process myProcess = new Process();
                    // The file name is relative, so the working directory must be the startup
                    // folder for the batch file to be found.
                    myProcess.StartInfo.WorkingDirectory = Application.StartupPath;
                    myProcess.StartInfo.FileName = "升级调用.bat";
                    myProcess.StartInfo.Arguments = "10";
                    myProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    myProcess.Start();
                    myProcess.WaitForExit();
                }
                else
                {
                    MessageBoxEx.Show("缺少升级文件，请重新下载安装！");
                    System.Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Program), ex);
                MessageBoxEx.Show("升级组件异常，将自动关闭系统!");
                System.Environment.Exit(0);
            }
        }

        /// <summary>
        /// Handles exceptions from any thread that the WinForms ThreadException route does not
        /// cover. It logs, warns and terminates.
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Log.WriteLog(typeof(Program), (Exception)e.ExceptionObject);
            MessageBoxEx.Show("系统异常，将自动关闭系统！");
            System.Environment.Exit(0);
        }

        /// <summary>
        /// Receives UI-thread exceptions because Main set UnhandledExceptionMode.CatchException.
        /// The process is ended instead of being left to continue.
        /// </summary>
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Log.WriteLog(typeof(Program), e.Exception);
            MessageBoxEx.Show("系统异常，将自动关闭系统！");
            System.Environment.Exit(0);
        }

        public static void Application_ApplicationExit(Object sender, EventArgs e)
        {
            // The null check covers the second-instance path, where Main already closed the mutex
            // and cleared the field.
            if (appMutex != null)
            {
                appMutex.Close();
            }
        }
    }
}
