/*
 * Starts the Windows Forms dish application and lets only one copy run at a time. Exceptions on
 * the UI thread or elsewhere are logged, shown to the user, and then end the process. Before login
 * it reads an update address from the first line of the upgrade batch file and passes it to the
 * native CheckUpdate. A result of 1 runs that batch and waits for it to finish. After a successful
 * login, a missing "comboBoxEx1" setting sends the user through FrmHCJ before the main form runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using MILELOR.Food.ControlEx;
using MILELOR.Food.DesignatedDishes.BLL;
using MILELOR.Utility;
using MILELOR.Food.Model;
using System.IO;
using MILELOR.Food.Model.Static;
using System.Diagnostics;

namespace MILELOR.Food.DesignatedDishes
{

    static class Program
    {
        /// <summary>
        /// CheckINI looks up the keys "txtSoftid" and "txtName" here. If the field is null at that
        /// point, the lookup throws, the exception is caught inside CheckINI, and it returns false.
        /// </summary>
        public static Dictionary<string, string> ConfigureList;
        /// <summary>
        /// 程序唯一性
        /// </summary>
        private static Mutex appMutex;

        /// <summary>
        /// 进程--检查版本号
        /// </summary>
        [System.Runtime.InteropServices.DllImport(@"BWCheckUpdate.dll", EntryPoint = "CheckUpdate")]
        public static extern int CheckUpdate(String aUrl, String aPath);

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                // This routes UI-thread exceptions to Application_ThreadException instead of the
                // default dialog. It must be set before any form is created.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                bool createNew;
                // The calling thread requests ownership of the named mutex. createNew is false
                // when another process already holds that name. Keeping the mutex in a static
                // field keeps it alive for the whole run.
                appMutex = new Mutex(true, "MILELOR.Food.DesignatedDishes", out createNew);//保证唯一性
                if (!createNew)
                {
                    // Closes this process's handle to the mutex before warning the user and
                    // leaving.
                    appMutex.Close();
                    appMutex = null;
                    MessageBoxEx.Show("警告:程序正在运行中, 请不要重复打开程序!");
                    return;
                }

                StaticModel.VersionNumber = Common.GetLocalVer();
                StaticModel.Type = MILELOR.Food.DesignatedDishes.Properties.Settings.Default.VersionId;
                //设置时间格式
                DateTimeEx.SetDateTimeFormat();
                bool flag = true;
                SysParam.IsCloudModel = false;
                if (flag)//登陆
                {
                    #region 自动升级
                    // The path stays empty when the batch file is missing or when its first line
                    // lacks ":" or "/". In that case CheckUpdate receives an empty string.
                    string update_path = "";
                    string batPath = System.Windows.Forms.Application.StartupPath + @"\升级调用.bat";
                    if (File.Exists(batPath))
                    {
                        StreamReader sReader = new StreamReader(batPath, System.Text.Encoding.Default);
                        string batLine = sReader.ReadLine();
                        if (batLine != null)
                        {
                            if (batLine.Contains(":") && batLine.Contains("/"))
                            {
                                // The path is the second '-'-separated piece. For example, a first
                                // line of the form "A-B-C" yields "B".
                                string[] params_ = batLine.Split('-');
                                update_path = params_[1];
                            }
                        }
                        sReader.Close();
                    }
                    // A result of 1 runs the upgrade batch and -1 shows a failure message. Any
                    // other value goes straight on to login.
                    int result = CheckUpdate(update_path, Application.StartupPath);
                    if (result == 1)
                    {
                        CallBAT();
                    }
                    else if (result == -1)
                    {
                        MessageBoxEx.Show("版本自动检查更新失败！");
                    }
                    #endregion                  

                    FrmLogin frmLogin = new FrmLogin();
                    frmLogin.ShowDialog();
                    // If login does not succeed, Main returns without creating the main form.
                    if (frmLogin.IsLogin)
                    {                      
                        //本地配置
                        if (!frmLogin.ConfigureList.ContainsKey("comboBoxEx1"))
                        {
                            // This form must set Find to true, or startup stops here.
                            FrmHCJ frmHCJ = new FrmHCJ();
                            frmHCJ.ShowDialog();
                            if (!frmHCJ.Find)
                            {
                                return;
                            }
                        }
                        Application.Run(new FrmMain());
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Program), ex);
                MessageBoxEx.Show("系统异常，将自动关闭系统！");
                // Exits with code 0 even after an error.
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// 检测配置文件，如果云端关键字一致则云端，否则为单一商户
        /// </summary>
        private static bool CheckINI()
        {
            bool flag = false;
            try
            {
                // An absent key gives a default pair whose Value is null.
                string softid = ConfigureList.FirstOrDefault(x => x.Key == "txtSoftid").Value.ToStringEx();
                string username = ConfigureList.FirstOrDefault(x => x.Key == "txtName").Value.ToStringEx();
                softid = (string.IsNullOrEmpty(softid) ? "" : softid.Trim());
                username = (string.IsNullOrEmpty(username) ? "" : username.Trim());

                Log.WriteDebug("从配置文件中读取到softid:" + softid + ",userId:" + username);
                // Both values must be non-empty after trimming. flag becomes true only if
                // CheckCould returns without throwing.
                if (softid != "" && username != "")
                {
                    Log.WriteDebug("根据softid:" + softid + "和userId:" + username + "验证是否云端");
                    BizVerifyUntity.CheckCould(softid.ToIntEx(), username);
                    flag = true; //云端商户
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Program), ex);
            }
            return flag;
        }

        //升级调用.bat
        private static void CallBAT()
        {
            try
            {
                string batPath = System.Windows.Forms.Application.StartupPath + @"\升级调用.bat";
                if (File.Exists(batPath))
                {
                    Process p = new Process();
                    p.StartInfo.WorkingDirectory = System.Windows.Forms.Application.StartupPath;
                    p.StartInfo.FileName = "升级调用.bat";
                    // The batch runs hidden with the argument "10". WaitForExit blocks startup
                    // until it finishes.
                    p.StartInfo.Arguments = "10";
                    p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    p.Start();
                    p.WaitForExit();
                }
                else
                {
                    // A missing batch file ends the program, because an update was reported but
                    // cannot be applied.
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

        /// <summary>
        /// Handles exceptions raised outside the UI message loop. The handler casts ExceptionObject
        /// to Exception.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Log.WriteLog(typeof(Program), (Exception)e.ExceptionObject);
            MessageBoxEx.Show("系统异常，将自动关闭系统！");
            Environment.Exit(0);
        }

        /// <summary>
        /// Receives UI-thread exceptions because of the CatchException mode set in Main.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Log.WriteLog(typeof(Program), e.Exception);
            MessageBoxEx.Show("系统异常，将自动关闭系统！");
            Environment.Exit(0);
        }
    }
}
